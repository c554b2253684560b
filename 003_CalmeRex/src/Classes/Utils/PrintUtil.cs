/*
 * Stores a paper size as text of name, width and height separated by semicolons, and parses that
 * text back. Writing shows any error in a message box and returns an empty string; reading returns
 * null on a wrong field count or any error.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CalmeRex.Classes.Utils
{
    static class PrintUtil
    {
        static char[] cSplitter = { ';' };

        public static string sConvertPrinterSizeToString(PaperSize pSizeToConvert)
        {
            string sReturn = "";

            try
            {
                string sName = pSizeToConvert.PaperName;
                string sH = pSizeToConvert.Height.ToString();
                string sW = pSizeToConvert.Width.ToString();

                sReturn = sName + cSplitter[0].ToString() + sW + cSplitter[0].ToString() + sH;
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message);
            }

            return sReturn;
        }

        public static PaperSize oConvertStringToPaperSize(string sPaperSize)
        {
            PaperSize pReturn = null;

            try
            {
                string[] sAppo = sPaperSize.Split(cSplitter);

                if (sAppo.Length == 3)
                {
                    string sName = sAppo[0];
                    int iH = Convert.ToInt16(sAppo[1]);
                    // Fields are passed on in written order, so the second field becomes the width
                    // again; numbers beyond the Int16 range throw and give null.
                    int iW = Convert.ToInt16(sAppo[2]);

                    pReturn = new PaperSize(sName, iH, iW);
                }
            }
            catch (Exception)
            {
                pReturn = null;
            }

            return pReturn;
        }
    }
}
