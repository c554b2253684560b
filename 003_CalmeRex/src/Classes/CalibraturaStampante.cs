/*
 * Loads six printer calibration integers from an XML file into static properties that the rest of
 * the program can read or overwrite. ParsePrinterXml picks the file from the user data folder,
 * falling back to the executable folder, then fills each property from its "AreaUtile" key. Until
 * it runs, every value stays at zero.
 */
using System;
using System.IO;
using SelvaTec.XmlEngine;

namespace CalmeRex.Classes
{
    class CalibraturaStampante
    {
        /// <summary>
        /// Backing fields shared across the whole process and defaulting to 0; setting a property
        /// replaces the value for every reader.
        /// </summary>
        private static int iSuperiore;
        private static int iSinistro;
        private static int iInferiore;
        private static int iDestro;
        private static int iOrizzontale;
        private static int iVerticale;

        public static int Superiore
        {
            get { return iSuperiore; }
            set { iSuperiore = value; }
        }

        public static int Sinistro
        {
            get { return iSinistro; }
            set { iSinistro = value; }
        }

        public static int Inferiore
        {
            get { return iInferiore; }
            set { iInferiore = value; }
        }

        public static int Destro
        {
            get { return iDestro; }
            set { iDestro = value; }
        }

        public static int Orizzontale
        {
            get { return iOrizzontale; }
            set { iOrizzontale = value; }
        }

        public static int Verticale
        {
            get { return iVerticale; }
            set { iVerticale = value; }
        }

        public static void ParsePrinterXml()
        {
            XmlEngine objXml = new XmlEngine();
            // The per-user copy takes precedence. The fallback path is not checked for existence
            // before LoadDocument is called.
            string sXmlPath = Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml");
            if (!File.Exists(sXmlPath))
            {
                sXmlPath = Path.Combine(ProgramHub.PathEseguibile, "Data.Printer.xml");
            }
            objXml.LoadDocument(sXmlPath);

            // Convert.ToInt16 limits each value to 16 bits, so a number outside -32768..32767
            // throws OverflowException and non-numeric text throws FormatException. Properties
            // already assigned keep their new values when a later line throws.
            Superiore = Convert.ToInt16(objXml.Get("AreaUtile:superiore"));
            Sinistro = Convert.ToInt16(objXml.Get("AreaUtile:sinistro"));
            Inferiore = Convert.ToInt16(objXml.Get("AreaUtile:inferiore"));
            Destro = Convert.ToInt16(objXml.Get("AreaUtile:destro"));
            Orizzontale = Convert.ToInt16(objXml.Get("AreaUtile:orizzontale"));
            Verticale = Convert.ToInt16(objXml.Get("AreaUtile:verticale"));
        }
    }
}
