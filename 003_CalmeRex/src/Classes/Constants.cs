/*
 * Holds program-wide constants: file extensions, unit conversion factors, DXF header fragments,
 * style, auto-save and undo defaults, web link templates and product family identifiers. It also
 * builds the table of translation files. asKeyLanguage lists culture codes, asXmlLanguageFiles
 * derives one file name per code at the same index, and htGetLanguageHT passes both arrays to
 * HashTableUtil to pair them. aiIdFamDisabilitate returns the three family identifiers defined in
 * the Identificativi Famiglie region.
 */
using System.Collections.Generic;
using CalmeRex.Classes.Utils;

namespace CalmeRex.Classes
{
    public static class Constants
    {
        public const string MDRAW_FILE_EXT = ".mddraw";
        public const string MDRAW_DIAGRAM_EXT = ".MDdiag";
        public const string MDRAW_SYMBOL_EXT = ".mdsmb";
        public const double INCH_TO_MM = 25.4;
        /// <summary>
        /// This is 1/25.4, the reciprocal of INCH_TO_MM; for example 50.8 mm × 0.03937007874015748
        /// = 2 inches.
        /// </summary>
        public const double MM_TO_INCH = 0.03937007874015748;
        public const string DXF_TEMP_FILE = "Temp.dxf";
        /// <summary>
        /// Each unit fragment spans a header variable name, its " 70" group code and value, and the
        /// group code line that introduces the next variable, so the whole text can be looked up as
        /// one string.
        /// </summary>
        public const string DXF_HEADER = "HEADER\r\n  9\r\n";
        public const string DXF_UMISURA = "$INSUNITS";
        public const string DXF_UMISURA_MM = "$INSUNITS\r\n 70\r\n4\r\n  9\r\n";
        public const string DXF_UMISURA_INCHES =
            "$INSUNITS\r\n 70\r\n1\r\n  9\r\n";
        public const string DXF_DIMAUNIT = "$DIMAUNIT";
        public const string DXF_DIMAUNIT_DEGREE =
            "$DIMAUNIT\r\n 70\r\n1\r\n 9\r\n";
        public const string DXF_DIMAUNIT_RADIANS =
            "$DIMAUNIT\r\n 70\r\n3\r\n 9\r\n";

        #region Style Config
        public const int MIN_DESIGNATION_SIZE = 5;
        public const int MAX_DESIGNATION_SIZE = 20;
        public const bool DEFAULT_BOX_DESIGNATION = false;
        public const MDPosizioneDesignazione DEFAULT_POS_DESIGNATION = MDPosizioneDesignazione.MDPD_TopLeft;

        public const bool DEFAULT_AUTO_SAVE = true;
        public const bool DEFAULT_BACKGORUND_SAVE = true;
        public const int DEFAULT_AUTO_SAVE_TIME = 10;

        public const bool DEFAULT_VISUALIZZA_LINK_DISTINTA_OPT = true;

        public const string ROOT_TREE_SIMBOLI_MWORK = "ROOT_SYM_MWORK";
        public const string ROOT_TREE_SIMBOLI_UTENTE = "ROOT_SYM_USER";

        public const string DEFAULT_FONT_CHAR = "Arial";
        #endregion

        #region Simboli
        public const int MAX_NUM_RIGHE_AGG_CARTIGLIO = 10;
        public const bool DEFAULT_VISUALIZZA_TESTI_SIMBOLI_OPT = true;
        #endregion

        #region 3D
        /// <summary>
        /// Tokens written as ##NAME## are placeholders for runtime values. This template and
        /// LINK_XML_DOWNLOAD end with "part=", so the part identifier is appended directly after
        /// them.
        /// </summary>
        public const string LINK_3D_PART1 =
            "https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=preview&format=PARTjava&firm=examplefirm&server_type=SUPPLIER_EXTERNAL_examplefirm&language=##LANGUAGE##&part=";
        public const string LINK_3D_EMAIL_PART1 = "https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=generate&server_type=SUPPLIER_EXTERNAL_examplefirm";
        public const string LINK_DATASHEET_PART1 = "http://media.examplefirm.example/catalogo-ita/index.html";
        public const string LINK_GET_MIDENT = "https://webapi.partcommunity.com/cgi-bin/vbshtmlcgi.exe?script=$CADENAS_DATA/23d-libs/examplefirm/assistant/vbs/search.vbb&language=##LANGUAGE##&code=##CODE_ART##&fam=##ID_FAM##&catalog=examplefirm";
        public const string LINK_XML_DOWNLOAD = "https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=download&format=##CAD_QUALIFIER##&firm=examplefirm&server_type=SUPPLIER_EXTERNAL_examplefirm&language=##LANGUAGE##&downloadFlags=ZIP&ok_url=%3C%25download_xml%25%3E&part="; 
        public const string LINK_DOWNLOAD_ZIP = "https://webapi.partcommunity.com/partserver/preview/##ORDERNO##/##ZIPFILE##";
        public const string LINK_GET_FORMATI = "https://webapi.partcommunity.com/cadqualifier.asp?firm=examplefirm";
        public const string FAM_CILINDRI_ELETTRICI_START = "E";
        public const string DIRECT_EXIT_ERROR = "X_EXIT_X";
        #endregion

        #region Undo
        public const int UNDO_AVAILABLE = 20;
        public const int UNDO_LEVELS = 20;
        #endregion

        #region Identificativi Famiglie
        public const int ID_FAM_EB80_CNFG = 1336;
        public const int ID_FAM_EB80_BASI_VALVOLE_MOD_INTERMEDIO = 1368;
        public const int ID_FAM_EB80_CNFG_BASI_VALVOLE_MOD_INTERMEDIO = 1369;
        #endregion

        /// <summary>
        /// Order matters: asXmlLanguageFiles builds its file names by index from this array, so
        /// both stay aligned. A new code must be a culture name .NET recognizes, otherwise
        /// GetCultureInfo throws CultureNotFoundException.
        /// </summary>
        private static readonly string[] asKeyLanguage =
        {
            "en", "it"
        };

        /// <summary>
        /// Array contenente i nomi dei file Xml contenenti le traduzioni disponibili
        /// </summary>
        private static string[] asXmlLanguageFiles
        {
            get
            {
                // Rebuilt on every access. For example, "it" gives EnglishName "Italian", so the
                // file name is "Language.Italian.xml", and "en" gives "Language.English.xml".
                string[] asToRet = new string[asKeyLanguage.Length];
                for (int i = 0; i < asKeyLanguage.Length; i++)
                    asToRet[i] = "Language." + System.Globalization.CultureInfo.GetCultureInfo(asKeyLanguage[i]).EnglishName + ".xml";
                return asToRet;
            }
        }

        /// <summary>
        /// Dizionario con i nomi dei file Xml delle traduzioni (poco sopra definiti) come dati, 
        /// e l'identificativo della cultura (en, it) come chiave
        /// </summary>
        public static IDictionary<string,string> htGetLanguageHT()
        {
            // Both arrays always have the same length, because asXmlLanguageFiles creates exactly
            // one file name per entry of asKeyLanguage.
            return HashTableUtil.htGetFromAl<string, string>(asKeyLanguage, asXmlLanguageFiles);
        }

        // Famiglie disabilitate
        public static int[] aiIdFamDisabilitate
        {
            get
            {
                // A new array is created on each get, so a caller that changes its copy does not
                // alter the list seen by other callers.
                return new int[]
                    {
                        ID_FAM_EB80_CNFG, 
                        ID_FAM_EB80_BASI_VALVOLE_MOD_INTERMEDIO, 
                        ID_FAM_EB80_CNFG_BASI_VALVOLE_MOD_INTERMEDIO
                    };
            }
        }
    }
}
