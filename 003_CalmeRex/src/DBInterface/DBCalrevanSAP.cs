/*
 * Builds OLE DB connection strings and Jet/ACE SQL text that treat worksheets of an Excel workbook
 * as tables, and runs that SQL. Each query builder gets a sheet reference such as "[Articles_IT$]
 * AS db1" from the table-name helpers, then formats column constants and escaped values into a
 * SELECT on that alias. The caller runs the text through CreateDataReader or CreateDataTable. On
 * any exception these show a message box and return null. Sheet names carry a language suffix, and
 * the builders without a language argument always read the English sheets.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace CalmeRex.DBInterface
{
	public class DBCalrevanSAP : DBCalrevan
	{
		#region Source Data
		/// <summary>
		/// Workbook name handed to the base constructor; its extension decides the provider chosen
		/// in DBConnectionString.
		/// </summary>
		private const string sFilename = "EasySchemeDB.xlsx";
		private const string providerXLS = "Microsoft.Jet.OLEDB.4.0";
		private const string propertiesXLS = "Excel 8.0;HDR=YES";
		private const string providerXLSX = "Microsoft.ACE.OLEDB.12.0";
		private const string propertiesXLSX = "Excel 12.0 Xml;HDR=YES";
		/// <summary>
		/// Jet/ACE address a worksheet as "[Name$]". {0} is the sheet name with its language suffix
		/// and {1} the alias that qualifies every column in the query.
		/// </summary>
		private const string sSheetString = "[{0}$] AS {1}";
		/// <summary>
		/// Correlation aliases for sheets; db2 lets the configurables-and-series UNION name its
		/// second sheet separately.
		/// </summary>
		private const string dbName1 = "db1";
		private const string dbName2 = "db2";
		private const string dbName3 = "db3";
		private const string sLanguageItalian = "_IT";
		private const string sLanguageEnglish = "_EN";
		
		
		private const string sTableStructureSheet = "Structure";
		private const string sStructureColFamilyID = "ID";
		private const string sStructureColIndustrialCode = "IndustrialCode";
		private const string sStructureColProductCode = "ProductCode";
		private const string sStructureColConfigurable = "Configurable";
		private const string sStructureColDescription = "Description";

		private const string sTableArticlesSheet = "Articles";

		private const string sTableSeriesSheet = "Series";

		private const string sTableConfigurablesSheet = "Configurables";

		private const string sRecordsColRecordID = "ID";
		private const string sRecordsColProductCode = "ProductCode";
		private const string sRecordsColDescriptionShort = "DescriptionShort";
		private const string sRecordsColDescriptionLong = "DescriptionLong";
		private const string sRecordsColPneumaticSymbol1 = "PneumaticSymbol1";
		private const string sRecordsColPneumaticSymbolPath1 = "PneumaticSymbolPath1";
		private const string sRecordsColPneumaticSymbolFile1 = "PneumaticSymbolFile1";
		private const string sRecordsColPneumaticSymbol2 = "PneumaticSymbol2";
		private const string sRecordsColPneumaticSymbolPath2 = "PneumaticSymbolPath2";
		private const string sRecordsColPneumaticSymbolFile2 = "PneumaticSymbolFile2";
		private const string sRecordsColFamilyID = "FamilyID";
		private const string sRecordsColConfigurableType = "ConfigurableType";
		private const string sRecordsColConfigurableVersion = "ConfigurableVersion";
		private const string sRecordsColConfigurableExecution = "ConfigurableExecution";
		private const string sRecordsColCompanyID = "CompanyID";
		private const string sRecordsColIndustrialCode = "IndustrialCode";
		private const string sRecordsColSeriesID = "SeriesID";

		private const string sTableCompositesSheet = "Composites";

		private const string sCompositesColRecordID = "ID";
		private const string sCompositesColProductCode = "ProductCode";
		private const string sCompositesColDescription = "Description";
		private const string sCompositesColPneumaticSymbol1 = "PneumaticSymbol1";
		private const string sCompositesColPneumaticSymbolPath1 = "PneumaticSymbolPath1";
		private const string sCompositesColPneumaticSymbolFile1 = "PneumaticSymbolFile1";

		/// <summary>
		/// Only this exact code selects the Italian sheets; every other language value, null
		/// included, falls through to the English ones.
		/// </summary>
		private const string sLanguageCodeItalian = "I";
		#endregion

		#region Properties
		protected override string DBConnectionString
		{
			get
			{
				// The provider and extended properties depend only on the file extension: ".xls"
				// gets Jet 4.0 with "Excel 8.0", and anything else gets ACE 12.0 with "Excel 12.0
				// Xml". HDR=YES makes the first row of each sheet supply the column names used in
				// the queries.
				OleDbConnectionStringBuilder m_StringBuilder = new OleDbConnectionStringBuilder();
				m_StringBuilder.Clear();
				string m_Extension = Path.GetExtension(filename).ToLower();
				
				m_StringBuilder.Provider = (m_Extension == ".xls") ? providerXLS : providerXLSX;
				m_StringBuilder.DataSource = DBName;

				m_StringBuilder.Add("Extended Properties", (m_Extension == ".xls") ? propertiesXLS : propertiesXLSX);
				return m_StringBuilder.ConnectionString;
			}
		}
		protected override string TableCodeSymbols
		{
			// Full workbook path built from the folder and file name kept by the base class.
			get { return System.IO.Path.Combine(path, filename); }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// The workbook name is fixed; callers supply only the folder.
		/// </summary>
		public DBCalrevanSAP(string _path)
			: base(_path, sFilename)
		{
		}

		#endregion

		#region Table Names

		/// <summary>
		/// Picks the Structure sheet by language, e.g. ("db1", "I") gives "[Structure_IT$] AS db1"
		/// and ("db1", "E") gives "[Structure_EN$] AS db1".
		/// </summary>
		private string GetTableStructureSheetFromLanguage(string _dbName, string _language)
		{
			if (_language == sLanguageCodeItalian)
				return string.Format(sSheetString, sTableStructureSheet + sLanguageItalian, _dbName);
			else
				return string.Format(sSheetString, sTableStructureSheet + sLanguageEnglish, _dbName);
		}

		private string GetTableArticlesSheetFromLanguage(string _dbName, string _language)
		{
			return GetTableNameSheetFromLanguage(sTableArticlesSheet, _dbName, _language);
		}

		private string GetTableArticlesSheet(string _dbName)
		{
			return GetTableNameSheet(sTableArticlesSheet, _dbName);
		}

		private string GetTableSeriesSheetFromLanguage(string _dbName, string _language)
		{
			return GetTableNameSheetFromLanguage(sTableSeriesSheet, _dbName, _language);
		}

		private string GetTableSeriesSheet(string _dbName)
		{
			return GetTableNameSheet(sTableSeriesSheet, _dbName);
		}

		private string GetTableConfigurablesSheetFromLanguage(string _dbName, string _language)
		{
			return GetTableNameSheetFromLanguage(sTableConfigurablesSheet, _dbName, _language);
		}

		private string GetTableConfigurablesSheet(string _dbName)
		{
			return GetTableNameSheet(sTableConfigurablesSheet, _dbName);
		}

		private string GetTableCompositesSheetFromLanguage(string _dbName, string _language)
		{
			return GetTableNameSheetFromLanguage(sTableCompositesSheet, _dbName, _language);
		}

		private string GetTableCompositesSheet(string _dbName)
		{
			return GetTableNameSheet(sTableCompositesSheet, _dbName);
		}

		/// <summary>
		/// Shared by the language-aware helpers above; the suffix is "_IT" only when the code
		/// equals "I", otherwise "_EN".
		/// </summary>
		private string GetTableNameSheetFromLanguage(string _tableName, string _dbName, string _language)
		{
			if (_language == sLanguageCodeItalian)
				return string.Format(sSheetString, _tableName + sLanguageItalian, _dbName);
			else
				return string.Format(sSheetString, _tableName + sLanguageEnglish, _dbName);
		}

		/// <summary>
		/// Always returns the English sheet, e.g. ("Series", "db1") gives "[Series_EN$] AS db1".
		/// </summary>
		private string GetTableNameSheet(string _tableName, string _dbName)
		{
			return string.Format(sSheetString, _tableName + sLanguageEnglish, _dbName);
			
		}
		#endregion

		#region Queries

		/*
		 *	Doubles single quotes so a value stays inside its SQL string literal
		 */
		private static string EscapeSql(string _value)
		{
			// Example: "O'Brien" becomes "O''Brien". A null value stays null, and string.Format
			// renders it as empty text.
			return _value == null ? null : _value.Replace("'", "''");
		}

		protected override void CreateConnection()
		{
			// Only the object is created here; no connection string is assigned.
			connection = new OleDbConnection();
		}
		/*
		 *	Restituisce un DataReader
		 */
		protected override DbDataReader CreateDataReader(string _cmdText, DbConnection _connection)
		{
			// ExecuteReader needs the connection already open, and the returned reader stays bound
			// to it. If the connection is not an OleDbConnection, the cast yields null and the
			// command fails inside this try. Any exception ends in the message box and a null
			// return, so callers must test for null.
			try
			{
				//OleDb
				OleDbCommand command = new OleDbCommand(_cmdText, _connection as OleDbConnection);
				return command.ExecuteReader();
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("Exception found in CreateDataReader SAP: {0}{1}Command: {2}", ex.Message, System.Environment.NewLine, _cmdText));
				return null;
			}
		}

		protected override DataTable CreateDataTable(string _cmdText, DbConnection _connection)
		{
			try
			{
				// Fill opens and closes the connection itself when it is closed, so this path
				// needs no open connection. Failures give the same message box and null result as
				// CreateDataReader.
				OleDbDataAdapter adapter = new OleDbDataAdapter(_cmdText, _connection as OleDbConnection);
				
				DataTable dataTable = new DataTable();
				adapter.Fill(dataTable);
				return dataTable;
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("Exception found in CreateDataTable SAP: {0}{1}Command: {2}",ex.Message, System.Environment.NewLine, _cmdText));
				return null;
			}
		}
		#endregion
		#region Funzioni


		protected override string GetCmdTextFamilies(string _Language)
		{
			// Example for English: "SELECT db1.[ID], db1.[IndustrialCode], db1.[Description],
			// db1.[Configurable] FROM [Structure_EN$] AS db1 ORDER BY db1.[IndustrialCode];".
			return string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}], {1}.[{5}] FROM {0} ORDER BY {1}.[{3}];",

			GetTableStructureSheetFromLanguage(dbName1, _Language),
			dbName1,
			sStructureColFamilyID,
			sStructureColIndustrialCode,
			sStructureColDescription,
			sStructureColConfigurable);
		}

		protected override string GetCmdTextArticlesWithFamilyFromIndustrialCode(string _Language ,string _Filter, string _IndustrialCode)
		{
			// The industrial code is a prefix match: code "AB1" yields "Like 'AB1%'", so any
			// IndustrialCode starting with AB1 qualifies.
			string sCmdText = string.Format(

			"SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}], {1}.[{5}], {1}.[{6}] FROM {0} WHERE {1}.[{7}] Like '{8}%'",

			GetTableArticlesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColRecordID,
			sRecordsColCompanyID,
			sRecordsColProductCode,
			sRecordsColDescriptionLong,
			sRecordsColFamilyID,
			sRecordsColIndustrialCode,
			EscapeSql(_IndustrialCode));

			// _Filter must not be null, because .Length is read directly; an empty string adds no
			// clause. Filter "valve" appends " AND (db1.[ProductCode] like '%valve%' OR
			// db1.[DescriptionLong] like '%valve%')". Placeholder {3} serves both LIKE terms.
			if (_Filter.Length > 0)
			{
				sCmdText += string.Format(" AND ({0}.[{1}] like '%{3}%' OR {0}.[{2}] like '%{3}%')",
				dbName1,
				sRecordsColProductCode,
				sRecordsColDescriptionLong,
				EscapeSql(_Filter));
			}
			// The terminator is added last because the optional filter clause may follow the
			// WHERE.
			sCmdText += ";";
			return sCmdText;
		}
		protected override string GetCmdTextArticlesWithSymbolFromSymbolFile(string _Language, string _SymbolFile, string _Filter)
		{
			// The symbol file is matched exactly against PneumaticSymbolFile1.
			string sCmdText = string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.[{5}]='{6}'",

			GetTableArticlesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColRecordID,
			sRecordsColProductCode,
			sRecordsColDescriptionLong,
			sRecordsColPneumaticSymbolFile1,
			EscapeSql(_SymbolFile));

			if (_Filter.Length > 0)
			{
				sCmdText += string.Format(" AND ({0}.[{1}] like '%{3}%' OR {0}.[{2}] LIKE '%{3}%')",
				dbName1,
				sRecordsColProductCode,
				sRecordsColDescriptionLong,
				EscapeSql(_Filter));
			}

			// Grouping on every selected column collapses identical rows, and results are sorted
			// by article ID.
			sCmdText += string.Format(" GROUP BY {0}.[{1}], {0}.[{2}], {0}.[{3}] ORDER BY {0}.[{1}];",

			dbName1,
			sRecordsColRecordID,
			sRecordsColProductCode,
			sRecordsColDescriptionLong);

			return sCmdText;
		}
		protected override string GetCmdTextArticlesWithVirtualSymbol(string _Language, string _filesimbolo, string _Filter)
		{
			// Selects articles whose trimmed PneumaticSymbolFile1 is NULL, i.e. with no symbol
			// file in that cell. The grouping and filter work as in the symbol-file query above.
			string sCmdText = string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE (TRIM({1}.[{5}]) IS NULL)",

			GetTableArticlesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColRecordID,
			sRecordsColProductCode,
			sRecordsColDescriptionLong,
			sRecordsColPneumaticSymbolFile1);

			if (_Filter.Length > 0)
			{
				sCmdText += string.Format(" AND ({0}.[{1}] like '%{3}%' OR {0}.[{2}] Like '%{3}%')",
				dbName1,
				sRecordsColProductCode,
				sRecordsColDescriptionLong,
				EscapeSql(_Filter));
			}

			sCmdText += string.Format(" GROUP BY {0}.[{1}], {0}.[{2}], {0}.[{3}] ORDER BY {0}.[{1}];",

			dbName1,
			sRecordsColRecordID,
			sRecordsColProductCode,
			sRecordsColDescriptionLong);

			return sCmdText;
		}

		protected override string GetCmdTextSymbolsFromIDArticle(string _Language, int _IDArticle)
		{
			// PneumaticSymbol2 is aliased as PneumaticSymbol1 so both SELECTs produce one column
			// under that name, which the ORDER BY uses. UNION drops duplicates, so an article with
			// the same symbol in both columns yields one row. The integer ID goes in unquoted,
			// e.g. 42 gives "[ID]=42".
			return string.Format(

			"SELECT {1}.[{3}] AS {2} FROM {0} WHERE {1}.[{4}]={5}" +
			" UNION SELECT {1}.[{2}] FROM {0} WHERE {1}.[{4}]={5} ORDER BY [{2}] DESC",

			GetTableArticlesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColPneumaticSymbol1,
			sRecordsColPneumaticSymbol2,
			sRecordsColRecordID,
			_IDArticle);
		}
		protected override string GetCmdTextFamilyIDFromIndustrialCode(string _Language, string _IndustrialCode)
		{
			// Looks up a family ID by an exact IndustrialCode match in the Structure sheet.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",

			GetTableStructureSheetFromLanguage(dbName1, _Language),
			dbName1,
			sStructureColFamilyID,
			sStructureColIndustrialCode,
			EscapeSql(_IndustrialCode));
		}
		protected override string GetCmdTextArticleWithSymbolFromIDArticle(string _Language, int _IDArticle)
		{
			// Columns come back in the order ProductCode, DescriptionLong, PneumaticSymbolPath1,
			// PneumaticSymbolFile1; readers that use ordinals depend on it.
			return string.Format(

			"SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}], {1}.[{5}] FROM {0} WHERE {1}.[{6}]={7}",

			GetTableArticlesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColProductCode,
			sRecordsColDescriptionLong,
			sRecordsColPneumaticSymbolPath1,
			sRecordsColPneumaticSymbolFile1,
			sRecordsColRecordID,
			_IDArticle);
		}
		protected override string GetCmdTextArticleFromIDArticle(string _Language, int _IDArticle)
		{
			return string.Format(

			"SELECT {1}.[{2}], {1}.[{3}] FROM {0} WHERE {1}.[{4}]={5}",

			GetTableArticlesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColProductCode,
			sRecordsColDescriptionLong,
			sRecordsColRecordID,
			_IDArticle);
		}
		protected override string GetCmdTextIDFamilyFromIDArticle(int _IDArticle)
		{
			// No language argument, so this always reads "[Articles_EN$]".
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]={4};",

			GetTableArticlesSheet(dbName1),
			dbName1,
			sRecordsColFamilyID,
 			sRecordsColRecordID,
			_IDArticle);
		}

		//compositi
		protected override string GetCmdTextArticlesCompositesFromSymbolFile(string _Language, string _SymbolFile)
		{
			// GROUP BY on the three selected columns removes duplicate composite rows for the same
			// symbol file.
			return string.Format(

			"SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.[{5}]='{6}' GROUP BY {1}.[{2}], {1}.[{3}], {1}.[{4}];",

			GetTableCompositesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sCompositesColRecordID,
			sCompositesColProductCode,
			sCompositesColDescription,
			sCompositesColPneumaticSymbolFile1,
			EscapeSql(_SymbolFile));
		}
		protected override string GetCmdTextArticleCompositesFromIDComposites(string _Language, int _ID)
		{
			// The ID column comes from the records constant, whose value "ID" equals the
			// composites ID column.
			return string.Format(

			"SELECT {1}.[{2}], {1}.[{3}] FROM {0} WHERE {1}.[{4}]={5};",

			GetTableCompositesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sCompositesColProductCode,
			sCompositesColDescription,
			sRecordsColRecordID,
			_ID);
		}

		//configurable
		protected override string GetCmdTextArticlesConfigurableFromSymbolFile(string _Language, string _SymbolFile)
		{
			// Returns SeriesID, ProductCode and DescriptionLong. Column names in WHERE and GROUP
			// BY are unbracketed, which works because none contain spaces.
			return string.Format(

			"SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.{5}='{6}' GROUP BY {1}.{2}, {1}.{3}, {1}.{4};",

			GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
			dbName1, 
			sRecordsColSeriesID, 
			sRecordsColProductCode, 
			sRecordsColDescriptionLong, 
			sRecordsColPneumaticSymbolFile1,
			EscapeSql(_SymbolFile));
		}
		protected override string GetCmdTextArticleSeriesFromSymbolFile(string _Language, string _SymbolFile)
		{
			// Same shape as the configurables query, but reads the Series sheet.
			return string.Format(

			"SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.{5}='{6}' GROUP BY {1}.{2}, {1}.{3}, {1}.{4};",

			GetTableSeriesSheetFromLanguage(dbName1, _Language),
			dbName1, 
			sRecordsColSeriesID, 
			sRecordsColProductCode, 
			sRecordsColDescriptionLong, 
			sRecordsColPneumaticSymbolFile1,
			EscapeSql(_SymbolFile));
		}
		protected override string GetCmdTextArticleConfigurablesAndSeriesFromSymbolFile(string _Language, string _SymbolFile)
		{
			// Format slot {0} is the Configurables sheet under alias db1 and {2} the Series sheet
			// under alias db2. The same three columns and symbol-file test apply to each. UNION
			// merges both sets into one list without duplicate rows.
			return string.Format(

			"SELECT {1}.[{4}], {1}.[{5}], {1}.[{6}] FROM {0} WHERE {1}.{7}='{8}' GROUP BY {1}.{4}, {1}.{5}, {1}.{6}" +
			" UNION SELECT {3}.[{4}], {3}.[{5}], {3}.[{6}] FROM {2} WHERE {3}.{7}='{8}' GROUP BY {3}.{4}, {3}.{5}, {3}.{6};",

			GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
			dbName1, 
			GetTableSeriesSheetFromLanguage(dbName2, _Language),
			dbName2, 
			sRecordsColSeriesID, 
			sRecordsColProductCode, 
			sRecordsColDescriptionLong, 
			sRecordsColPneumaticSymbolFile1,
			EscapeSql(_SymbolFile));
		}
		protected override string GetCmdTextIDFamilyFromIDSeries(string _IDSeries)
		{
			// Always reads the English Series sheet; SeriesID is compared as text.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",

			GetTableSeriesSheet(dbName1),
			dbName1,
			sRecordsColFamilyID,
			sRecordsColSeriesID,
			EscapeSql(_IDSeries));
		}
		protected override string GetCmdTextProductCodeFromIDFamily(int _IDFamily)
		{
			// FamilyID is compared as text padded to four digits: 7 becomes '0007' and 123 becomes
			// '0123'. PadLeft never truncates, so 12345 stays '12345'.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",

			GetTableSeriesSheet(dbName1),
			dbName1,
			sRecordsColProductCode,
			sRecordsColFamilyID,
			_IDFamily.ToString().PadLeft(4,'0'));
		}
		protected override string GetCmdTextSymbolFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type, string _Execution, string _Version)
		{
			// Placeholders pair each column with its value: SeriesID with {7}, ConfigurableType
			// with {8}, ConfigurableExecution with {9}, ConfigurableVersion with {10}. All four
			// must match exactly.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{7}' AND {1}.[{4}]='{8}' AND {1}.[{5}]='{9}' AND {1}.[{6}]='{10}';",

			GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColPneumaticSymbol1,
			sRecordsColSeriesID,
			sRecordsColConfigurableType,
			sRecordsColConfigurableExecution,
			sRecordsColConfigurableVersion,
			EscapeSql(_SeriesID),
			EscapeSql(_Type),
			EscapeSql(_Execution),
			EscapeSql(_Version));
		}
		protected override string GetCmdTextSymbolFromIDSeries(string _Language, string _SeriesID)
		{
			// Returns PneumaticSymbol1 from the Series sheet for an exact SeriesID.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",

			GetTableSeriesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColPneumaticSymbol1,
			sRecordsColSeriesID,
			EscapeSql(_SeriesID));
		}
		protected override string GetCmdTextSymbolFromIndustrialCodeAndConfigurableParameters(string _Language, string _IndustrialCode, string _Type, string _Execution, string _Version)
		{
			// Same four-way exact match as the series variant, but keyed on IndustrialCode instead
			// of SeriesID.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{7}' AND {1}.[{4}]='{8}' AND {1}.[{5}]='{9}' AND {1}.[{6}]='{10}';",

			GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
			dbName1, 
			sRecordsColPneumaticSymbol1, 
			sRecordsColIndustrialCode, 
			sRecordsColConfigurableType, 
			sRecordsColConfigurableExecution, 
			sRecordsColConfigurableVersion,
			EscapeSql(_IndustrialCode),
			EscapeSql(_Type),
			EscapeSql(_Execution),
			EscapeSql(_Version));
		}
		protected override string GetCmdTextSymbolFromIndustrialCode(string _Language, string _IndustrialCode)
		{
			// Reads the Series sheet, not Configurables, keyed on an exact IndustrialCode match.
			return string.Format(

			"SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",

			GetTableSeriesSheetFromLanguage(dbName1, _Language),
			dbName1,
			sRecordsColPneumaticSymbol1,
			sRecordsColIndustrialCode,
			EscapeSql(_IndustrialCode));
		}
		protected override string GetCmdTextIDFromIDSeriesAndConfigurableParameters(string _Language, string _ID, string _Type, string _Execution, string _Version)
		{
			return string.Empty;
		}
		#endregion


 
	}
}
