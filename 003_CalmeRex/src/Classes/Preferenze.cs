/*
 * Holds application-wide user preferences in static fields behind plain get/set properties, and
 * fills them from the Data.Preferences.xml file in the user data folder. ParsePropertiesXml must
 * run before the properties are read, because until then the strings and fonts are null and the
 * flags are false. Optional entries that are missing or cannot be parsed fall back to built-in
 * defaults. Entries read without a guard (cursor mode, grid visibility, the proxy switch) let the
 * parsing exception reach the caller. SalvaImpostazioniProxy writes back only the proxy group and
 * reloads the file first, so the other stored values stay as they are on disk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using CalmeRex.Classes.Utils;
using SelvaTec.XmlEngine;

namespace CalmeRex.Classes
{
    /// <summary>
    /// Everything is static, so every reader in the process shares one set of values, and a change
    /// made through a setter is seen at once by all callers.
    /// </summary>
    class Preferenze
    {
        // identità
        static private string nomeUtente;
        static private string pathLogoAzienda;
        static private string lingua;

        static private MDUnitaMisura oUMisura;

        static MDPreferenzeModoCursore modoCursore;
        static private bool grigliaVisibile;
        static private bool bRiquadroDesignazioni;
        static private bool bVisualizzaTestiSimboli;
        static private bool bVisualizzaCodiceLinkInDistinta;
        static private Font oFontDesignazioni;
        static private Font oFontDisegno;

        static private bool bSalvaAuto;
        static private bool bSalvaBackground;
        /// <summary>
        /// Minutes between automatic saves; Progetto.SetTimer multiplies it by 60000, and a value
        /// of 0 or less leaves the auto-save timer stopped.
        /// </summary>
        static private int iAutoSaveTime;

        // configura invio errori
        static private string sEmail;

        // configura i formati per l'esportazione cad
        static private string sFormatoCad;

        #region "proxy"
        static private bool bUseProxy;
        /// <summary>
        /// True only when the loaded file has a ProxyServer node, which tells a file with no proxy
        /// group apart from one whose proxy group is present but disabled.
        /// </summary>
        static private bool bProxyServerChoosen;
        static private string sProxyHost;
        static private string sProxyPort;
        static private string sProxyUser;
        static private string sProxyDomain;
        static private string sProxyPassword;

        #endregion "proxy"

        static public string NomeUtente { get { return nomeUtente; } set { nomeUtente = value; } }
        static public string PathLogoAzienda { get { return pathLogoAzienda; } set { pathLogoAzienda = value; } }
        static public string Lingua { get { return lingua; } set { lingua = value; } }

        static public MDUnitaMisura UMisura { get { return oUMisura; } set { oUMisura = value; } }

        static public MDPreferenzeModoCursore ModoCursore { get { return modoCursore; } set { modoCursore = value; } }
        static public bool GrigliaVisibile { get { return grigliaVisibile; } set { grigliaVisibile = value; } }

        private static int m = 5;

        static public int M { get { return m; } set { m = value; } }

        static public string PathApri { get { return pathApri; } set { pathApri = value; } }
        static public string PathSalva { get { return pathSalva; } set { pathSalva = value; } }

        static public bool RiquadroDesignazioni { get { return bRiquadroDesignazioni; } set { bRiquadroDesignazioni = value; } }
        static public bool VisualizzaTestiSimboli { get { return bVisualizzaTestiSimboli; } set { bVisualizzaTestiSimboli = value; } }
        static public bool VisualizzaLinkInDistinta { get { return bVisualizzaCodiceLinkInDistinta; } set { bVisualizzaCodiceLinkInDistinta = value; } }

        static public Font FontDesignazioni { get { return oFontDesignazioni; } set { oFontDesignazioni = value; } }
        static public Font FontDisegno { get { return oFontDisegno; } set { oFontDisegno = value; } }

        static public bool SalvaBackground { get { return bSalvaBackground; } set { bSalvaBackground = value; } }
        static public bool SalvaAuto { get { return bSalvaAuto; } set { bSalvaAuto = value; } }
        static public int AutoSaveTime { get { return iAutoSaveTime; } set { iAutoSaveTime = value; } }

        static public string Email { get { return sEmail; } set { sEmail = value; } }

        static public string FormatoCad { get { return sFormatoCad; } set { sFormatoCad = value; } }


        static public bool UseProxy { get { return bUseProxy; } set { bUseProxy = value; } }
        static public bool ProxyServerChoosen { get { return bProxyServerChoosen; } set { bProxyServerChoosen = value; } }
        static public string ProxyHost { get { return sProxyHost; } set { sProxyHost = value; } }
        static public string ProxyPort { get { return sProxyPort; } set { sProxyPort = value; } }
        static public string ProxyDomain { get { return sProxyDomain; } set { sProxyDomain = value; } }
        static public string ProxyUser { get { return sProxyUser; } set { sProxyUser = value; } }
        static public string ProxyPassword { get { return sProxyPassword; } set { sProxyPassword = value; } }


        static private string pathApri;
        static private string pathSalva;

        /// <summary>
        /// Reads every preference from the XML file into the static fields, one after another; a
        /// throw partway through leaves the fields before it updated and the rest unchanged.
        /// </summary>
        static public void ParsePropertiesXml()
        {
            SelvaTec.XmlEngine.XmlEngine oXmlEngine = new SelvaTec.XmlEngine.XmlEngine(); 
            // The load sits outside any try, so a missing or unreadable file throws here before
            // any field is touched.
            oXmlEngine.LoadDocument(Path.Combine(ProgramHub.PathUserData, "Data.Preferences.xml"));

            nomeUtente = oXmlEngine.Get("NomeUtente:value");
            pathLogoAzienda = oXmlEngine.Get("LogoAzienda:value");
            lingua = oXmlEngine.Get("Lingua:value");

            // se viene trovata una traduzione per la lingua personalizza la scelta...
            foreach (KeyValuePair<string, string> language in Constants.htGetLanguageHT())
            {
                // Each language key whose file exists in the application data folder overwrites
                // the value read from XML. If several exist, the last one in the table's
                // enumeration order wins, and the stored choice survives only when none exist.
                if (File.Exists(Path.Combine(ProgramHub.PathApplicationData, language.Key)))
                {
                    lingua = language.Key;
                }
            }
            // Enum.Parse needs the stored text to name an MDPreferenzeModoCursore member exactly
            // (case-sensitive), otherwise it throws and the exception is not caught here.
            modoCursore = (MDPreferenzeModoCursore)Enum.Parse(typeof(MDPreferenzeModoCursore), oXmlEngine.Get("ModoCursore:value"));
            grigliaVisibile = Convert.ToBoolean(oXmlEngine.Get("GrigliaVisibile:value"));

            System.ComponentModel.TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            // Fonts are rebuilt from their stored string form by FontUtil rather than by the
            // TypeConverter obtained on the line above.
            oFontDesignazioni = FontUtil.oConvertStringToFont(oXmlEngine.Get("FontDesignazioni:value").ToString());
            oFontDisegno = FontUtil.oConvertStringToFont(oXmlEngine.Get("FontDisegno:value").ToString());
            try
            {
                // Each of these three flags has its own guard, so one bad value does not affect
                // the others; the fallback is false here and true for the next two.
                bRiquadroDesignazioni = Convert.ToBoolean(oXmlEngine.Get("RiquadroDesignazioni:value"));
            }
            catch
            {
                bRiquadroDesignazioni = false;
            }
            try
            {
                bVisualizzaTestiSimboli = Convert.ToBoolean(oXmlEngine.Get("VisualizzaTestiSimboli:value"));
            }
            catch
            {
                bVisualizzaTestiSimboli = true;
            }
            try
            {
                bVisualizzaCodiceLinkInDistinta = Convert.ToBoolean(oXmlEngine.Get("VisualizzaLinkInDistinta:value"));
            }
            catch
            {
                bVisualizzaCodiceLinkInDistinta = true;
            }
            pathApri = oXmlEngine.Get("PathApri:value");
            pathSalva = oXmlEngine.Get("PathSalva:value");

            // salvataggio automatico
            try
            {
                // One try covers all three values, so any failure resets all three to defaults,
                // even those already parsed: SalvaAuto "False" with AutoSaveTime "abc" ends as
                // true, true, 10, and the stored False is lost.
                bSalvaAuto = Convert.ToBoolean(oXmlEngine.Get("SalvaAuto:value"));
                bSalvaBackground = Convert.ToBoolean(oXmlEngine.Get("SalvaBackground:value"));
                iAutoSaveTime = Convert.ToInt32(oXmlEngine.Get("AutoSaveTime:value"));
            }
            catch (Exception)
            {
                bSalvaAuto = true;
                bSalvaBackground = true;
                iAutoSaveTime = 10;
            }

            // configura invio errori
            if (XMLUtils.bCheckIfXMLNodeExist(oXmlEngine.Document, "Email"))
            {
                // The node's presence is checked first instead of catching an exception; an absent
                // Email node gives an empty string.
                sEmail = oXmlEngine.Get("Email:value");
            }
            else
            {
                sEmail = "";
            }

            // formato cad
            if (XMLUtils.bCheckIfXMLNodeExist(oXmlEngine.Document, "FormatoCad"))
            {
                sFormatoCad = oXmlEngine.Get("FormatoCad:value");
            }
            else
            {
                sFormatoCad = "";
            }

            if (XMLUtils.bCheckIfXMLNodeExist(oXmlEngine.Document, "ProxyServer"))
            {
                // The proxy switch is converted without a guard, so an unparseable value throws
                // even though the node exists.
                bUseProxy = Convert.ToBoolean(oXmlEngine.Get("ProxyServer.UseProxy:value"));
                sProxyHost = oXmlEngine.Get("ProxyServer.ProxyHost:value");
                sProxyPort = oXmlEngine.Get("ProxyServer.ProxyPort:value");
                sProxyDomain = oXmlEngine.Get("ProxyServer.ProxyDomain:value");
                sProxyUser = oXmlEngine.Get("ProxyServer.ProxyUser:value");
                sProxyPassword = oXmlEngine.Get("ProxyServer.ProxyPassword:value");
                // Marked as chosen whenever the group exists, whatever the individual values
                // contain.
                ProxyServerChoosen = true;
            }
            else
            {
                // With no ProxyServer node, every proxy value is reset, so stale values from an
                // earlier load cannot remain.
                ProxyServerChoosen = false;
                UseProxy = false;
                ProxyHost = "";
                ProxyUser = "";
                ProxyPassword = "";
                ProxyPort = "";
                ProxyDomain = "";
            }
        }

        /// <summary>
        /// Persists only the six proxy values into the preferences file; the other properties are
        /// not written by this method.
        /// </summary>
        public static void SalvaImpostazioniProxy()
        {
            SelvaTec.XmlEngine.XmlEngine oXmlEngine = new SelvaTec.XmlEngine.XmlEngine();

            string sFilename = Path.Combine(ProgramHub.PathUserData, "Data.Preferences.xml");
            // The existing file is reloaded rather than a new document created, so every other
            // node is kept exactly as it was on disk.
            oXmlEngine.LoadDocument(sFilename);

            oXmlEngine.Set("ProxyServer.UseProxy:value", Preferenze.UseProxy);
            oXmlEngine.Set("ProxyServer.ProxyDomain:value", Preferenze.ProxyDomain);
            oXmlEngine.Set("ProxyServer.ProxyHost:value", Preferenze.ProxyHost);
            oXmlEngine.Set("ProxyServer.ProxyPort:value", Preferenze.ProxyPort);
            oXmlEngine.Set("ProxyServer.ProxyUser:value", Preferenze.ProxyUser);
            oXmlEngine.Set("ProxyServer.ProxyPassword:value", Preferenze.ProxyPassword);

            try
            {
                // A failed save is ignored silently, so the in-memory proxy values stay changed
                // while the file keeps the old ones.
                oXmlEngine.SaveDocument(sFilename);
            }
            catch (Exception)
            {
            }
        }
    }
}
