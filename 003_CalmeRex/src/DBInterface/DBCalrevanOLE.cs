/*
 * Implements the database layer over Excel workbooks read through OLE DB. It supplies the
 * connection string, the connection object and command execution for the DBCalrevan overrides, and
 * builds Jet/ACE SQL text for each lookup. Each GetCmdText method puts worksheet references from
 * the GetTable...Sheet helpers into a query and names columns through the column constants. Those
 * helpers combine a sheet name, an optional language suffix and an alias (db1, db2 or db3). String
 * inputs pass through EscapeSql or SqlValue before they are spliced into the text. Several lookups
 * return an empty string instead of a query, and errors while running a command become a message
 * box and a null result.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;

namespace CalmeRex.DBInterface
{
    /// <summary>
    /// Excel-backed DBCalrevan; the members path, filename, DBName and connection used below are
    /// not declared here and come from the base class.
    /// </summary>
    public class DBCalrevanOLE : DBCalrevan
    {
		#region Databases

		/// <summary>
		/// Jet provider and properties for legacy .xls workbooks; HDR=YES makes the first row of
		/// each sheet supply the column names that the sCol constants match.
		/// </summary>
		private const string 	providerXLS						= "Microsoft.Jet.OLEDB.4.0";			// XLS
		private const string 	propertiesXLS					= "Excel 8.0;HDR=YES";					// XLS
		/// <summary>
		/// ACE provider and properties, used for every extension other than .xls.
		/// </summary>
		private const string 	providerXLSX					= "Microsoft.ACE.OLEDB.12.0";			// XLSX
		private const string 	propertiesXLSX					= "Excel 12.0 Xml;HDR=YES";				// XLSX
		
		/// <summary>
		/// OPENROWSET clause that opens a workbook read-only through the ACE provider: {0} is the
		/// full file path, wrapped in double quotes, and {1} is the alias. The sheet name is fixed
		/// inside the template, so only the path and the alias vary.
		/// </summary>
		private const string	OpenDataSourceString 			= "OPENROWSET('Microsoft.ACE.OLEDB.12.0', 'Excel 12.0 Xml; HDR=Yes; ReadOnly=True; Database=\"{0}\";', [Foglio1$]) AS {1}";
		/// <summary>
		/// Sheet reference inside the already open workbook: brackets plus a trailing $ address a
		/// worksheet by name in Excel OLE DB SQL, and {1} is the alias the columns are qualified
		/// with. Example: sheet D1 with alias db1 gives [D1$] AS db1.
		/// </summary>
		private const string	SheetString						= "[{0}$] AS {1}";

		/// <summary>
		/// Table aliases passed to the sheet helpers. Each query assigns them afresh, so db1 is B00
		/// in one query and SIM_ARTICOLI, BD1 or COMPOSTI in another.
		/// </summary>
		private const string 	dbName1 = "db1";
		private const string 	dbName2 = "db2";
		private const string 	dbName3 = "db3";
		
		#endregion


		#region tables and columns

		// Columns

		private const string 	sColIDFamily 					= "ID_FAM";
        /// <summary>
        /// Column headers as they appear in the first row of the sheets; queries always qualify
        /// them with an alias, for example db1.ID_ART.
        /// </summary>
        private const string 	sColIDArticle 					= "ID_ART";
        private const string 	sColIDCompany					= "ID_AZIENDA";
        private const string 	sColIDSerie						= "ID_SERIE";

        private const string 	sColIDComposite					= "ID_COMP";
        private const string 	sColIDFile						= "ID_FILE";
        private const string 	sColIDItem						= "ID_ITEM";
        private const string 	sColIDData						= "ID_DATO";
        private const string 	sColIDLink						= "ID_LEGAME";
        private const string 	sColIDAttribute					= "ID_ATTR";
        private const string 	sColIDAttributeLink				= "ID_ATTR_LINK";
        private const string 	sColIDAttribute1				= "ID_ATT1";
        private const string 	sColIDAttribute2				= "ID_ATT2";
        private const string 	sColIDAttribute3				= "ID_ATT3";
        private const string 	sColIDValue						= "ID_VALORE";
        private const string 	sColIDValueLink					= "ID_VALORE_LINK";
        private const string 	sColIDValue1					= "ID_VAL1";
        private const string 	sColIDValue2					= "ID_VAL2";
        private const string 	sColIDValue3					= "ID_VAL3";

        private const string 	sColCode						= "CODICE";
        private const string 	sColFile						= "FILE";
        private const string 	sColSubCode						= "SUB_CODICE";
        private const string 	sColIndCode						= "COD_IND";
        private const string 	sColArticleCode					= "COD_ART";
        private const string 	sColDescription					= "DESCRI";
        private const string 	sColDescription2				= "DESCRIZIONE";
        private const string 	sColDescriptionLong				= "DESCRI_LUNGA";
        private const string 	sColCompType					= "TIPO_COMP";

        private const string 	sColFileType					= "TIPO_FILE";
        private const string 	sColFilePath					= "PATH_FILE";
        private const string 	sColFileName					= "NOME_FILE";

        private const string 	sColTitle						= "TITOLO";

        private const string 	sColVariableData				= "DATO_VARIABILE";

        private const string 	sColLength						= "LUNGHEZZA";
        private const string 	sColFillChars					= "FIL_CHR";
        private const string 	sColOrder						= "ORDINE";

        private const string 	sColFlag1						= "FLAG1";

        // Tables

        private const string 	sTableCodeSymbols				= "Estratto_EZScheme_20210913.xlsx";

        /// <summary>
        /// Workbook file names used by the OPENROWSET helpers; the helpers that take a language
        /// append it directly after the whole name.
        /// </summary>
        private const string	sTableB00Filename				= "B00.xlsx";
		private const string	sTableBD1Filename				= "BD1.xlsx";
		private const string	sTableC00Filename				= "C00.xlsx";
		private const string	sTableCD1Filename				= "CD1.xlsx";
		private const string	sTableD1Filename				= "D1.xlsx";
		private const string	sTableK1Filename				= "K1.xlsx";
		private const string	sTableKBDFilename				= "KBD.xlsx";
		private const string	sTableKL1Filename				= "KL1.xlsx";
		private const string	sTableKLMFilename				= "KLM.xlsx";
		private const string	sTableKLM2Filename				= "KLM2.xlsx";
		private const string	sTableL1Filename				= "L1.xlsx";
		private const string	sTableM1Filename				= "M1.xlsx";

		private const string	sTableCompositeFilename			= "COMPOSTI.xlsx";
		
        private const string	sTableCodeSymbolsFilename		= "SIM_ARTICOLI.xlsx";
        private const string	sTableCodeConfigurableFilename	= "SIM_CONFIGURA.xlsx";
        private const string	sTableCodeSerieFilename			= "SIM_SERIE.xlsx";
        
        /// <summary>
        /// Sheet names. The helpers for B00, CD1, D1, K1, L1 and M1 append the language, so each
        /// language is its own sheet; the others are shared by all languages.
        /// </summary>
        private const string	sTableB00Sheet					= "B00";
		private const string	sTableBD1Sheet					= "BD1";
		private const string	sTableC00Sheet					= "C00";
		private const string	sTableCD1Sheet					= "CD1";
		private const string	sTableD1Sheet					= "D1";
		private const string	sTableK1Sheet					= "K1";
		private const string	sTableKBDSheet					= "KBD";
		private const string	sTableKL1Sheet					= "KL1";
		private const string	sTableKLMSheet					= "KLM";
		private const string	sTableKLM2Sheet					= "KLM2";
		private const string	sTableL1Sheet					= "L1";
		private const string	sTableM1Sheet					= "M1";

		private const string	sTableCompositeSheet			= "COMPOSTI";

		private const string	sTableCodeSymbolsSheet			= "SIM_ARTICOLI";
		private const string	sTableCodeConfigurableSheet		= "SIM_CONFIGURA";
		private const string	sTableCodeSerieSheet			= "SIM_SERIE";

		#endregion


		/// <summary>
		/// Holds no state of its own; both arguments go straight to the base constructor.
		/// </summary>
		public DBCalrevanOLE(string _path, string _filename) : base(_path, _filename)
        {
        }

        /// <summary>
        /// Generates the connection string of the database
        /// </summary>
        protected override string DBConnectionString
        {
            get
            {
                OleDbConnectionStringBuilder sb = new OleDbConnectionStringBuilder();
            	sb.Clear();
                // The extension test ignores case, so .XLS selects Jet, while .xlsx, .xlsm or no
                // extension at all falls to the ACE branch.
                if (Path.GetExtension(filename).ToLower() == ".xls")
            	{
            		sb.Provider = providerXLS;
            		sb.DataSource = DBName;
            		sb.Add("Extended Properties", propertiesXLS);
            	}
            	else
            	{
            		sb.Provider = providerXLSX;
            		sb.DataSource = DBName;
            		sb.Add("Extended Properties", propertiesXLSX);
            	}

                return sb.ConnectionString;
            }
        }

        /// <summary>
        /// Returns the path of the table of the code symbols
        /// </summary>
        protected override string TableCodeSymbols
        {
            get 
            {
                // Full path of the code-symbol workbook inside the database folder; unlike the
                // sheet helpers, this gives a file path with no alias.
                return Path.Combine(path, sTableCodeSymbols);
            }
        }

        protected override void CreateConnection()
        {
            // Created empty; nothing in this method sets a connection string or opens the
            // connection.
            connection = new OleDbConnection();
        }

        protected override DbDataReader CreateDataReader(string _cmdText, System.Data.Common.DbConnection _connection)
        {
            try
            {
                // The as cast gives null for any connection that is not an OleDbConnection.
                // ExecuteReader then throws, as it does on a closed connection, and the catch
                // below turns that into a null result.
                OleDbCommand commOLE = new OleDbCommand(_cmdText, _connection as OleDbConnection);
                // The open reader is returned to the caller, who owns it and must close it before
                // the connection can run another command.
                return commOLE.ExecuteReader();
            }
            catch (Exception e)
            {
	            // The message includes the full command text, so a malformed query can be read
	            // directly from the dialog.
	            MessageBox.Show(string.Format("Exception found in CreateDataReader OLE: {0}{1}Command: {2}", e.Message, Environment.NewLine, _cmdText));
                // Callers get null instead of an exception and have to test for it.
                return null;
            }
        }

        protected override DataTable CreateDataTable(string _cmdText, System.Data.Common.DbConnection _connection)
        {
            try
            {
                // The adapter opens a closed connection for Fill and closes it again, and leaves
                // an already open one open.
                OleDbDataAdapter oldbda = new OleDbDataAdapter(_cmdText, _connection as OleDbConnection);
                DataTable dataTable = new DataTable();

                oldbda.Fill(dataTable);
                return dataTable;
            }
            catch (Exception e)
            {
		            // Same handling as CreateDataReader: message box with the command text, then a
		            // null table.
		            MessageBox.Show(string.Format("Exception found in CreateDataTable OLE: {0}{1}Command: {2}", e.Message, Environment.NewLine, _cmdText));
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal: O'Neil becomes
        /// O''Neil. Null stays null, and string.Format renders a null argument as empty text.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// Emits numbers bare and everything else as a quoted literal. NumberStyles.Float allows a
        /// sign, a decimal point, an exponent and surrounding blanks but no thousands separator. So
        /// " 42 " gives 42, "1e3" gives 1000, "1,5" gives '1,5' and "A15" gives 'A15'. Null fails
        /// the parse and yields '' because concatenation treats null as empty.
        /// </summary>
        private static string SqlValue(string _value)
        {
            decimal number;
            if (decimal.TryParse(_value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "'" + EscapeSql(_value) + "'";
        }

        /// <summary>
        /// Lists every family in the language's D1 sheet, ordered by industrial code. With language
        /// L the text is SELECT db1.ID_FAM, db1.COD_IND, db1.DESCRI, db1.TIPO_COMP FROM [D1L$] AS
        /// db1 ORDER BY db1.COD_IND;
        /// </summary>
        protected override string GetCmdTextFamilies(string _LINGUA)
        {
            string TableD1 = GetTableD1Sheet(_LINGUA, dbName1);

            return string.Format("SELECT {1}.{2}, {1}.{3}, {1}.{4}, {1}.{5} FROM {0} ORDER BY {1}.{3};",
                TableD1,
                dbName1, 
                sColIDFamily, 
                sColIndCode, 
                sColDescription, 
                sColCompType);
        }
        /// <summary>
        /// Articles with their family, joining B00 (db1) to BD1 (db3) on ID_ART and BD1 to D1 (db2)
        /// on ID_FAM. The nested join is written in brackets, as Jet SQL needs for more than two
        /// tables. Only families whose industrial code starts with ffam are kept.
        /// </summary>
        protected override string GetCmdTextArticlesWithFamilyFromIndustrialCode(string _LINGUA, string Filtro, string ffam)
        {
            string TableB00 = GetTableB00Sheet(_LINGUA, dbName1);
            string TableD1 = GetTableD1Sheet(_LINGUA, dbName2);
            string TableBD1 = GetTableBD1Sheet(dbName3);

            string _cmdText = string.Format("SELECT {3}.{6}, {3}.{7}, {3}.{8}, {3}.{9}, {5}.{10} " +
                "FROM {1} INNER JOIN ({0} INNER JOIN {2} " +
                "ON {3}.{11}={5}.{11}) " +
                "ON {4}.{10}={5}.{10} WHERE {4}.{12} Like '{13}%'",
                TableB00, 
                TableD1, 
                TableBD1, 
                dbName1, 
                dbName2, 
                dbName3,	//5
                sColIDArticle, 
                sColIDCompany, 
                sColArticleCode,
                sColDescriptionLong, 
                sColIDFamily,	//10
                sColIDArticle, 
                sColIndCode,
                EscapeSql(ffam));

            // Filtro must not be null, because its Length is read. A non-empty filter adds a
            // substring match on article code or long description. This second format uses only
            // {3}, {8}, {9} and {13}; the other arguments keep the indexes in step with the first
            // format.
            if (Filtro.Length > 0)
            {
                _cmdText += string.Format(" AND ({3}.{8} like '%{13}%' OR {3}.{9} like '%{13}%')",
                TableB00, 
                TableD1, 
                TableBD1,
                dbName1, 
                dbName2, 
                dbName3,
                sColIDArticle, 
                sColIDCompany,
                sColArticleCode,
                sColDescriptionLong,
                sColIDFamily,	//10
                sColIDArticle, 
                EscapeSql(ffam),
                EscapeSql(Filtro));
            }

            _cmdText += ";";

            return _cmdText;
        }
        /// <summary>
        /// Articles from B00 (db1) that have a row in SIM_ARTICOLI (db2) whose language-specific
        /// file column equals _filesimbolo. FLAG1 &lt;&gt; '0' drops articles flagged with 0.
        /// </summary>
        protected override string GetCmdTextArticlesWithSymbolFromSymbolFile(string _LINGUA, string _filesimbolo, string _Filtro)
        {
            string FIELD_FILE = GetTableFieldFile(_LINGUA);
            string TableB00 = GetTableB00Sheet(_LINGUA, dbName1);
            string TableSIM = GetTableCodeSymbolsSheet(dbName2);

            string _cmdText = string.Format("SELECT {2}.{4}, {2}.{5}, {2}.{6} "
                + "FROM {1} INNER JOIN {0} ON {3}.{4}={2}.{4} "
                    + "WHERE ({3}.{7}='{8}') AND "
                    + "({2}.{9}<>'0')", TableB00, TableSIM, dbName1, dbName2, sColIDArticle, sColArticleCode, sColDescriptionLong, FIELD_FILE, EscapeSql(_filesimbolo), sColFlag1);

            // _Filtro must not be null. A non-empty value adds a substring match on code or long
            // description.
            if (_Filtro.Length > 0)
            {
                _cmdText += string.Format(" AND({2}.{4} like '%{5}%' OR {2}.{6} Like '%{5}%')",
                TableB00, TableSIM, dbName1, dbName2, sColArticleCode, EscapeSql(_Filtro), sColDescriptionLong);
            }

            // Grouping on all three selected columns collapses the repeats that appear when one
            // article has several matching symbol rows. Jet requires every selected column in a
            // GROUP BY.
            _cmdText += string.Format(" GROUP BY {2}.{4}, {2}.{5}, {2}.{6} ORDER BY {2}.{5};", TableB00, TableSIM, dbName1, dbName2, sColIDArticle, sColArticleCode, sColDescriptionLong);

            return _cmdText;
        }
        /// <summary>
        /// Articles in B00 (db1) that have no row at all in SIM_ARTICOLI (db2), found through a
        /// correlated NOT EXISTS on ID_ART. The symbol file argument is not part of this text.
        /// </summary>
        protected override string GetCmdTextArticlesWithVirtualSymbol(string _LINGUA, string _filesimbolo, string _Filtro)
        {
            string FIELD_FILE = GetTableFieldFile(_LINGUA);
            string TableB00 = GetTableB00Sheet(_LINGUA, dbName1);
            string TableSIM = GetTableCodeSymbolsSheet(dbName2);

            string _cmdText = string.Format("SELECT {2}.{4}, {2}.{5}, {2}.{6}" 
                + " FROM {0} WHERE NOT EXISTS (SELECT {3}.{4} FROM {1} WHERE {3}.{4}={2}.{4})", TableB00, TableSIM, dbName1, dbName2, sColIDArticle, sColArticleCode, sColDescriptionLong, FIELD_FILE);

            // The filter and grouping match GetCmdTextArticlesWithSymbolFromSymbolFile, so both
            // lists come back in the same shape and order.
            if (_Filtro.Length > 0)
            {
                _cmdText += string.Format(" AND({2}.{4} like '%{5}%' OR {2}.{6} Like '%{5}%')",
                TableB00, TableSIM, dbName1, dbName2, sColArticleCode, EscapeSql(_Filtro), sColDescriptionLong);
            }

            _cmdText += string.Format(" GROUP BY {2}.{4}, {2}.{5}, {2}.{6} ORDER BY {2}.{5};", TableB00, TableSIM, dbName1, dbName2, sColIDArticle, sColArticleCode, sColDescriptionLong);

            return _cmdText;
        }
        /// <summary>
        /// Path and file columns for one article from SIM_ARTICOLI. Both column names depend on the
        /// language, the sheet does not, and IDart goes in unquoted.
        /// </summary>
        protected override string GetCmdTextSymbolsFromIDArticle(string _LINGUA, int IDart)
        {
            string TableSIM = GetTableCodeSymbolsSheet(dbName1);
            string FIELD_PATH = GetTableFieldPath(_LINGUA);
            string FIELD_FILE = GetTableFieldFile(_LINGUA);

            string _cmdText = string.Format("SELECT {1}.{2}, {1}.{3} "
                + "FROM {0} WHERE {1}.{4}={5};", TableSIM, dbName1, FIELD_PATH, FIELD_FILE, sColIDArticle, IDart);

            return _cmdText;
        }
        /// <summary>
        /// Family id for an exact industrial code in the language's D1 sheet, unlike the prefix
        /// match in GetCmdTextArticlesWithFamilyFromIndustrialCode.
        /// </summary>
        protected override string GetCmdTextFamilyIDFromIndustrialCode(string _LINGUA, string Codice)
        {
            string TableD1 = GetTableD1Sheet(_LINGUA, dbName1);

            string _cmdText = string.Format("SELECT {1}.{2} " +
                "FROM {0} WHERE {1}.{3}='{4}';",
                TableD1, dbName1, sColIDFamily, sColIndCode, EscapeSql(Codice));

            return _cmdText;
        }

        /// <summary>
        /// Code and long description from B00 plus symbol path and file from SIM_ARTICOLI for one
        /// article. The inner join means an article without a symbol row returns nothing.
        /// </summary>
        protected override string GetCmdTextArticleWithSymbolFromIDArticle(string _LINGUA, int _ID)
        {
            string TableB00 = GetTableB00Sheet(_LINGUA, dbName1);
            string TableSIM = GetTableCodeSymbolsSheet(dbName2);
            string FIELD_PATH = GetTableFieldPath(_LINGUA);
            string FIELD_FILE = GetTableFieldFile(_LINGUA);

            string _cmdText = string.Format("SELECT {2}.{4}, {2}.{5}, {3}.{6}, {3}.{7} "
                + "FROM {0} INNER JOIN {1} ON {2}.{8}={3}.{8} "
                    + "WHERE {2}.{8}={9};", TableB00, TableSIM, dbName1, dbName2, sColArticleCode, sColDescriptionLong, FIELD_PATH, FIELD_FILE, sColIDArticle, _ID);
            return _cmdText;
        }
        /// <summary>
        /// Code and long description of one article from the language's B00 sheet, without any
        /// symbol data.
        /// </summary>
        protected override string GetCmdTextArticleFromIDArticle(string _LINGUA, int _ID)
        {
            string TableB00 = GetTableB00Sheet(_LINGUA, dbName1);

            string _cmdText = string.Format("SELECT {1}.{2}, {1}.{3}"
                + " FROM {0} WHERE {1}.{4}={5};", TableB00, dbName1, sColArticleCode, sColDescriptionLong, sColIDArticle, _ID);
            return _cmdText;
        }
        /// <summary>
        /// BD1 has no language suffix, so this family lookup by article id reads the same sheet for
        /// all languages.
        /// </summary>
        protected override string GetCmdTextIDFamilyFromIDArticle(int _idart)
        {
            string TableBD1 = GetTableBD1Sheet(dbName1);

            string _cmdText = string.Format("SELECT {1}.{2}" 
                + " FROM {0} WHERE {1}.{3}={4};", TableBD1, dbName1, sColIDFamily, sColIDArticle, _idart);

            return _cmdText;
        }


        /// <summary>
        /// Composites tied to one symbol file, read from COMPOSTI. The sheet is shared by all
        /// languages, but the description and file columns are chosen per language. GROUP BY
        /// removes duplicate rows.
        /// </summary>
        protected override string GetCmdTextArticlesCompositesFromSymbolFile(string _LINGUA, string _filesimbolo)
        {
            string TableComp = GetTableCompositeSheet(dbName1);
            string FIELD_DESC = GetTableFieldDescription(_LINGUA);
            string FIELD_FILE = GetTableFieldFile(_LINGUA);

            string _cmdText = string.Format("SELECT {1}.{2}, {1}.{3}, {1}.{4}"
                + " FROM {0} WHERE {1}.{5}='{6}' GROUP BY {1}.{2}, {1}.{3}, {1}.{4};", 
	            TableComp, dbName1, sColIDComposite, sColCode, FIELD_DESC, FIELD_FILE, EscapeSql(_filesimbolo));
            return _cmdText;
        }
        /// <summary>
        /// Code and language-specific description of one composite, selected by ID_COMP.
        /// </summary>
        protected override string GetCmdTextArticleCompositesFromIDComposites(string _LINGUA, int _ID)
        {
            string FIELD_DESC = GetTableFieldDescription(_LINGUA);
            string TableComp = GetTableCompositeSheet(dbName1);

            string _cmdText = string.Format("SELECT {1}.{2}, {1}.{3}"
                + " FROM {0} WHERE {1}.{4}={5};", TableComp, dbName1, sColCode, FIELD_DESC, sColIDComposite, _ID);
            return _cmdText;
        }

        /// <summary>
        /// Series of configurable articles: SIM_CONFIGURA (db2) is joined to the language's K1
        /// sheet (db1) on ID_SERIE and filtered by the symbol file column. Grouping on ID_SERIE,
        /// CODICE and DESCRIZIONE gives one row per series.
        /// </summary>
        protected override string GetCmdTextArticlesConfigurableFromSymbolFile(string _LINGUA, string _filesimbolo)
        {
            string TableK1 = GetTableK1Sheet(_LINGUA, dbName1);
            string TableSIMConf = GetTableCodeConfigurableSheet(dbName2);
            string FIELD_PATH = GetTableFieldPath(_LINGUA);
            string FIELD_FILE = GetTableFieldFile(_LINGUA);

            string _cmdText = string.Format("SELECT {2}.{4}, {2}.{5}, {2}.{6} " +
                "FROM {1} INNER JOIN {0} " +
                "ON {3}.{7}={2}.{7} " +
                	"WHERE {3}.{8}='{9}' " +
                	"GROUP BY {2}.{4}, {2}.{5}, {2}.{6};",
                TableK1, TableSIMConf, dbName1, dbName2, sColIDSerie, sColCode, sColDescription2, sColIDSerie, FIELD_FILE, EscapeSql(_filesimbolo));

            return _cmdText;
        }

        /// <summary>
        /// Same query shape as GetCmdTextArticlesConfigurableFromSymbolFile, but joined to
        /// SIM_SERIE instead of SIM_CONFIGURA.
        /// </summary>
        protected override string GetCmdTextArticleSeriesFromSymbolFile(string _LINGUA, string _filesimbolo)
        {
            string TableK1 = GetTableK1Sheet(_LINGUA, dbName1);
            string TableSIMSeries = GetTableCodeSerieSheet(dbName2);
            string FIELD_PATH = GetTableFieldPath(_LINGUA);
            string FIELD_FILE = GetTableFieldFile(_LINGUA);

            string _cmdText = string.Format("SELECT {2}.{4}, {2}.{5}, {2}.{6} " +
                "FROM {1} INNER JOIN {0} " +
                "ON {3}.{7}={2}.{7} " +
                	"WHERE {3}.{8}='{9}' " +
                	"GROUP BY {2}.{4}, {2}.{5}, {2}.{6};",
                TableK1, TableSIMSeries, dbName1, dbName2, sColIDSerie, sColCode, sColDescription2, sColIDSerie, FIELD_FILE, EscapeSql(_filesimbolo));

            return _cmdText;
        }

        /// <summary>
        /// Returns an empty command text; this class builds no query for this lookup.
        /// </summary>
        protected override string GetCmdTextArticleConfigurablesAndSeriesFromSymbolFile(string _Language, string _SymbolFile)
        {
            return string.Empty;
        }

        /// <summary>
        /// Reads ID_ITEM from the shared KBD sheet. The series id arrives as text, so SqlValue
        /// decides its form: "15" gives ID_SERIE=15 and "A15" gives ID_SERIE='A15'.
        /// </summary>
        protected override string GetCmdTextIDFamilyFromIDSeries(string _SeriesID)
        {
            string TableKBD = GetTableKBDSheet(dbName1);

            string _cmdText = string.Format("SELECT {1}.{2}" +
                " FROM {0} WHERE {1}.{3}={4};", TableKBD, dbName1, sColIDItem, sColIDSerie, SqlValue(_SeriesID));

            return _cmdText;
        }

        /// <summary>
        /// Empty command text, like the remaining lookups below.
        /// </summary>
        protected override string GetCmdTextProductCodeFromIDFamily(int _idserie)
        {
            return string.Empty;
        }

        protected override string GetCmdTextSymbolFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type, string _Execution, string _Version)
        {
            return string.Empty;
        }

        protected override string GetCmdTextSymbolFromIDSeries(string _Language, string _SeriesID)
        {
            return string.Empty;
        }

        protected override string GetCmdTextSymbolFromIndustrialCodeAndConfigurableParameters(string _Language, string _IndustrialCode, string _Type, string _Execution, string _Version)
        {
            return string.Empty;
        }

        protected override string GetCmdTextSymbolFromIndustrialCode(string _Language, string _IndustrialCode)
        {
            return string.Empty;
        }

        protected override string GetCmdTextIDFromIDSeriesAndConfigurableParameters(string _Language, string _ID, string _Type, string _Execution, string _Version)
        {
            return string.Empty;
        }

        #region Path and format of files

        /// <summary>
        /// Builds an OPENROWSET clause for the B00 workbook. The file name is the constant followed
        /// directly by _language, joined to the database folder and bound to alias _db.
        /// </summary>
        private string GetTableB00Filename(string _language, string _db)
        {
        	string filename = string.Format("{0}{1}", sTableB00Filename, _language);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        /// <summary>
        /// The OPENROWSET helpers that take no language read one workbook for all languages; only
        /// the alias changes.
        /// </summary>
        private string GetTableBD1Filename(string _db)
        {
        	string filename = string.Format("{0}", sTableBD1Filename);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableC00Filename(string _db)
        {
        	string filename = sTableC00Filename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableCD1Filename(string _language, string _db)
        {
        	string filename = string.Format("{0}{1}", sTableCD1Filename, _language);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableD1Filename(string _language, string _db)
        {
        	string filename = string.Format("{0}{1}", sTableD1Filename, _language);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableK1Filename(string _language, string _db)
        {
        	string filename = string.Format("{0}{1}", sTableK1Filename, _language);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableKBDFilename(string _db)
        {
        	string filename = sTableKBDFilename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableKL1Filename(string _db)
        {
        	string filename = sTableKL1Filename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableKLMFilename(string _db)
        {
        	string filename = sTableKLMFilename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableKLM2Filename(string _db)
        {
        	string filename = sTableKLM2Filename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableL1Filename(string _language, string _db)
        {
        	string filename = string.Format("{0}{1}", sTableL1Filename, _language);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableM1Filename(string _language, string _db)
        {
        	string filename = string.Format("{0}{1}", sTableM1Filename, _language);
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableCompositeFilename(string _db)
        {
        	string filename = sTableCompositeFilename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableCodeSymbolsFilename(string _db)
        {
            string filename = sTableCodeSymbolsFilename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableCodeConfigurableFilename(string _db)
        {
            string filename = sTableCodeConfigurableFilename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        private string GetTableCodeSerieFilename(string _db)
        {
            string filename = sTableCodeSerieFilename;
            return string.Format(OpenDataSourceString, Path.Combine(path, filename), _db);
        }
        /// <summary>
        /// Sheet reference for the current workbook. For example, language L and alias db1 give
        /// [B00L$] AS db1, so a missing language sheet shows up only when the query runs.
        /// </summary>
        private string GetTableB00Sheet(string _language, string _db)
        {
        	string sheetname = string.Format("{0}{1}", sTableB00Sheet, _language);
            return string.Format(SheetString, sheetname, _db);
        }
        /// <summary>
        /// Sheet helpers without a language always name the same sheet; the argument only chooses
        /// the alias.
        /// </summary>
        private string GetTableBD1Sheet(string _db)
        {
        	string sheetname = string.Format("{0}", sTableBD1Sheet);
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableC00Sheet(string _db)
        {
        	string sheetname = sTableC00Sheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableCD1Sheet(string _language, string _db)
        {
        	string sheetname = string.Format("{0}{1}", sTableCD1Sheet, _language);
            return string.Format(SheetString, sheetname, _db);
        }
        /// <summary>
        /// D1 follows the same pattern as B00: with language L and alias db2 it gives [D1L$] AS
        /// db2.
        /// </summary>
        private string GetTableD1Sheet(string _language, string _db)
        {
        	string sheetname = string.Format("{0}{1}", sTableD1Sheet, _language);
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableK1Sheet(string _language, string _db)
        {
        	string sheetname = string.Format("{0}{1}", sTableK1Sheet, _language);
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableKBDSheet(string _db)
        {
        	string sheetname = sTableKBDSheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableKL1Sheet(string _db)
        {
        	string sheetname = sTableKL1Sheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableKLMSheet(string _db)
        {
        	string sheetname = sTableKLMSheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableKLM2Sheet(string _db)
        {
        	string sheetname = sTableKLM2Sheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableL1Sheet(string _language, string _db)
        {
        	string sheetname = string.Format("{0}{1}", sTableL1Sheet, _language);
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableM1Sheet(string _language, string _db)
        {
        	string sheetname = string.Format("{0}{1}", sTableM1Sheet, _language);
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableCompositeSheet(string _db)
        {
        	string sheetname = sTableCompositeSheet;
            return string.Format(SheetString, sheetname, _db);
        }
        /// <summary>
        /// SIM_ARTICOLI is shared by all languages; the symbol queries instead pick their path and
        /// file columns per language.
        /// </summary>
        private string GetTableCodeSymbolsSheet(string _db)
        {
            string sheetname = sTableCodeSymbolsSheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableCodeConfigurableSheet(string _db)
        {
            string sheetname = sTableCodeConfigurableSheet;
            return string.Format(SheetString, sheetname, _db);
        }
        private string GetTableCodeSerieSheet(string _db)
        {
            string sheetname = sTableCodeSerieSheet;
            return string.Format(SheetString, sheetname, _db);
        }
        #endregion
    }
}
