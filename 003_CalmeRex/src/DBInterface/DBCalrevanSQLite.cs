/*
 * Builds SQLite query text for a product catalogue and runs it through ADO.NET, filling in the
 * connection, execution and query-text hooks of DBCalrevan. Most GetCmdText methods address a
 * table through the "[Name_XX] AS alias" form made by the sheet-name helpers and prefix each
 * column with that alias. The structure and industrial-code queries name the Structure_,
 * Articles_, Series_ or Configurables_ tables directly. String values placed in WHERE clauses pass
 * through SqlLiteral before going inside single quotes, while integer IDs are written as bare
 * digits. CreateDataReader and CreateDataTable run the resulting text on the connection made by
 * CreateConnection; on an exception they show a message box and return null.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace CalmeRex.DBInterface
{
    /// <summary>
    /// SQLite back end of DBCalrevan. The language code "I" selects the Italian tables, and any
    /// other value, including null, selects the English ones.
    /// </summary>
    public class DBCalrevanSQLite : DBCalrevan
    {
        /// <summary>
        /// File name handed to the base constructor; TableCodeSymbols combines it with the base
        /// path.
        /// </summary>
        private const string sFilename = "EasySchemeDB.db";
        /// <summary>
        /// Pattern for a bracketed table name plus alias. For example, ("Articles_IT", "db1") gives
        /// "[Articles_IT] AS db1", and the queries then write columns as db1.[Column].
        /// </summary>
        private const string sTableString = "[{0}] AS {1}";

        /// <summary>
        /// Aliases used inside the generated SQL. db2 appears only in the configurables-and-series
        /// UNION, where the second table needs its own alias.
        /// </summary>
        private const string dbName1 = "db1";
        private const string dbName2 = "db2";

        /// <summary>
        /// Suffixes appended to sheet base names, such as Series + _EN, giving Series_EN.
        /// </summary>
        private const string sLanguageItalian = "_IT";
        private const string sLanguageEnglish = "_EN";

        /// <summary>
        /// Base table names. The real table is the base name plus a language suffix.
        /// </summary>
        private const string sTableArticlesSheet         = "Articles";
        private const string sTableSeriesSheet           = "Series";
        private const string sTableConfigurablesSheet    = "Configurables";

        /// <summary>
        /// Column names shared by the Articles, Series and Configurables sheets. Each query uses
        /// only some of them.
        /// </summary>
        private const string sRecordsColRecordID                 = "ID";
        private const string sRecordsColProductCode              = "ProductCode";
        private const string sRecordsColDescriptionShort         = "DescriptionShort";
        private const string sRecordsColDescriptionLong          = "DescriptionLong";
        private const string sRecordsColPneumaticSymbol1         = "PneumaticSymbol1";
        private const string sRecordsColPneumaticSymbolPath1     = "PneumaticSymbolPath1";
        private const string sRecordsColPneumaticSymbolFile1     = "PneumaticSymbolFile1";
        private const string sRecordsColPneumaticSymbol2         = "PneumaticSymbol2";
        private const string sRecordsColPneumaticSymbolPath2     = "PneumaticSymbolPath2";
        private const string sRecordsColPneumaticSymbolFile2     = "PneumaticSymbolFile2";
        private const string sRecordsColFamilyID                 = "FamilyID";
        private const string sRecordsColConfigurableType         = "ConfigurableType";
        private const string sRecordsColConfigurableVersion      = "ConfigurableVersion";
        private const string sRecordsColConfigurableExecution    = "ConfigurableExecution";
        private const string sRecordsColCompanyID                = "CompanyID";
        private const string sRecordsColSeriesID                 = "SeriesID";

        /// <summary>
        /// Composites table and its columns. This sheet has a single Description column instead of
        /// the short and long pair.
        /// </summary>
        private const string sTableCompositesSheet     = "Composites";
        private const string sCompositesColRecordID                 = "ID";
        private const string sCompositesColProductCode              = "ProductCode";
        private const string sCompositesColDescription              = "Description";
        private const string sCompositesColPneumaticSymbol1         = "PneumaticSymbol1";
        private const string sCompositesColPneumaticSymbolPath1     = "PneumaticSymbolPath1";
        private const string sCompositesColPneumaticSymbolFile1     = "PneumaticSymbolFile1";

        /// <summary>
        /// Full file path built from the base path and filename members.
        /// </summary>
        protected override string TableCodeSymbols
        {
            get { return Path.Combine(path, filename); }
        }

        /// <summary>
        /// The database file name is fixed. Only the directory varies, and the base class receives
        /// it.
        /// </summary>
        public DBCalrevanSQLite(string _path) : base(_path, sFilename) { }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, so O'Neil becomes
        /// O''Neil. Null comes back as null, and string.Format writes a null argument as empty
        /// text, so the literal becomes ''.
        /// </summary>
        private static string SqlLiteral(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the bare suffix without an underscore. The direct-table queries supply the
        /// underscore themselves, as in "Structure_{0}".
        /// </summary>
        private string GetTableSuffixFromLanguage(string _language)
        {
            return _language == "I"?"IT":"EN";
        }
        /// <summary>
        /// The paired helpers below only fix the base table name. The ...FromLanguage forms follow
        /// the language code, while the plain forms always use the English table.
        /// </summary>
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
        /// "I" gives the _IT table and any other code gives _EN. For example, ("Series", "db1",
        /// "I") gives "[Series_IT] AS db1".
        /// </summary>
        private string GetTableNameSheetFromLanguage(string _tableName, string _dbName, string _language)
        {
            return _language == "I" ? string.Format(sTableString, _tableName + sLanguageItalian, _dbName) :
                                      string.Format(sTableString,  _tableName + sLanguageEnglish, _dbName);
        }
        /// <summary>
        /// Always uses the English table, for lookups whose columns are read without regard to
        /// language.
        /// </summary>
        private string GetTableNameSheet(string _tableName, string _dbName)
        {
            return string.Format(sTableString, _tableName + sLanguageEnglish, _dbName);
        }

        protected override void CreateConnection()
        {
            // Only creates the connection object. The connection string comes from
            // DBConnectionString.
            connection = new SQLiteConnection();
        }

        /// <summary>
        /// The database file, opened read-only: the catalogue is never written.
        /// </summary>
        protected override string DBConnectionString
        {
            // DataSource is the base member DBName. The builder handles the quoting of that value
            // inside the connection string.
            get { return new SQLiteConnectionStringBuilder { DataSource = DBName, ReadOnly = true }.ConnectionString; }
        }

        /// <summary>
        /// ExecuteReader needs the connection to be open already. If _connection is not a
        /// SQLiteConnection, the cast yields null and the resulting exception is caught here.
        /// </summary>
        protected override DbDataReader CreateDataReader(string _cmdText, DbConnection _connection)
        {
            try
            {
                return new SQLiteCommand(_cmdText, _connection as SQLiteConnection).ExecuteReader();
            }
            catch (System.Exception _e)
            {
                // Any failure, such as bad SQL or a closed connection, is shown to the user
                // together with the command text. The method then returns null, so callers must
                // check for null before reading.
                MessageBox.Show(string.Format("Exception found in CreateDataReader SAP: {0}{1}Command: {2}", _e.Message, System.Environment.NewLine, _cmdText));
                return null;
            }
        }

        protected override DataTable CreateDataTable(string _cmdText, DbConnection _connection)
        {
            try
            {
                // The adapter's Fill opens a closed connection itself and closes it again
                // afterwards, so this path does not need an open connection.
                SQLiteDataAdapter _adapter = new SQLiteDataAdapter(_cmdText, _connection as SQLiteConnection);
                DataTable _dataTable = new DataTable();
                _adapter.Fill(_dataTable);
                return _dataTable;
            }
            catch (System.Exception _e)
            {
                MessageBox.Show(string.Format("Exception found in CreateDataTable SAP: {0}{1}Command: {2}", _e.Message, System.Environment.NewLine, _cmdText));
                // Returns null on failure, the same as CreateDataReader, never a partial table.
                return null;
            }
        }
        protected override string GetCmdTextFamilies(string _Language)
        {
            // Lists every family in Structure_IT or Structure_EN, sorted by IndustrialCode.
            return string.Format("SELECT FamilyID, IndustrialCode, Description, Configurable FROM Structure_{0} ORDER BY IndustrialCode;", GetTableSuffixFromLanguage(_Language));
        }

        protected override string GetCmdTextArticlesWithFamilyFromIndustrialCode(string _Language, string _Filter, string _IndustrialCode)
        {
            // Joins articles to Article_Structure on ProductCode and keeps rows whose
            // IndustrialCode starts with the given code, so code "12" matches "12", "123" and
            // "12A". DISTINCT applies to the whole row, so identical rows produced by the join
            // collapse to one.
            string sCmd = string.Format("SELECT DISTINCT(Articles.ID), Articles.CompanyID, Articles.ProductCode, Articles.DescriptionLong, Articles.FamilyID FROM Articles_{0} AS Articles " +
                                        "JOIN Article_Structure ON Articles.ProductCode = Article_Structure.ProductCode " +
                                        "WHERE IndustrialCode Like '{1}%'", GetTableSuffixFromLanguage(_Language), SqlLiteral(_IndustrialCode));
            // An empty filter adds no condition. A non-empty filter matches its text anywhere in
            // the product code or long description. _Filter must not be null, because Length is
            // read directly.
            if (_Filter.Length > 0)
            {
                sCmd += string.Format(" AND (Articles.ProductCode like '%{0}%' OR DescriptionLong like '%{0}%')", SqlLiteral(_Filter));
            }
            sCmd += ';';
            return sCmd;
        }

        /// <summary>
        /// Finds articles whose first or second symbol file equals _SymbolFile exactly, in the
        /// language's Articles table.
        /// </summary>
        protected override string GetCmdTextArticlesWithSymbolFromSymbolFile(string _Language, string _SymbolFile, string _Filter)
        {
            string sCmdText = string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} " +
                                            "WHERE ({1}.[{5}]='{7}' OR  {1}.[{6}]='{7}')",
                                             GetTableArticlesSheetFromLanguage(dbName1, _Language),
                                             dbName1,
                                             sRecordsColRecordID,
                                             sRecordsColProductCode,
                                             sRecordsColDescriptionLong,
                                             sRecordsColPneumaticSymbolFile1,
                                             sRecordsColPneumaticSymbolFile2,
                                             SqlLiteral(_SymbolFile));
            // The optional filter adds a substring match on the product code or long description,
            // ANDed with the symbol condition, which is already wrapped in parentheses.
            if (_Filter.Length > 0)
            {
                sCmdText += string.Format(" AND ({0}.[{1}] like '%{3}%' OR {0}.[{2}] LIKE '%{3}%')",
                                          dbName1,
                                          sRecordsColProductCode,
                                          sRecordsColDescriptionLong,
                                          SqlLiteral(_Filter));
            }
            // GROUP BY on every selected column removes duplicate rows, and the result is ordered
            // by record ID.
            sCmdText += string.Format(" GROUP BY {0}.[{1}], {0}.[{2}], {0}.[{3}] ORDER BY {0}.[{1}];",
                                      dbName1,
                                      sRecordsColRecordID,
                                      sRecordsColProductCode,
                                      sRecordsColDescriptionLong);
            return sCmdText;
        }

        /// <summary>
        /// Same as the previous query, except that only PneumaticSymbolFile1 is compared and the
        /// second symbol file is ignored.
        /// </summary>
        protected override string GetCmdTextArticlesWithVirtualSymbol(string _Language, string _SymbolFile, string _Filter)
        {
            string sCmdText = string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} " +
                                            "WHERE {1}.[{5}]='{6}'",
                                            GetTableArticlesSheetFromLanguage(dbName1, _Language),
                                            dbName1,
                                            sRecordsColRecordID,
                                            sRecordsColProductCode,
                                            sRecordsColDescriptionLong,
                                            sRecordsColPneumaticSymbolFile1,
                                            SqlLiteral(_SymbolFile));
            if (_Filter.Length > 0)
            {
                sCmdText += string.Format(" AND ({0}.[{1}] like '%{3}%' OR {0}.[{2}] Like '%{3}%')", dbName1, sRecordsColProductCode, sRecordsColDescriptionLong, SqlLiteral(_Filter));
            }
            sCmdText += string.Format(" GROUP BY {0}.[{1}], {0}.[{2}], {0}.[{3}] ORDER BY {0}.[{1}];", dbName1, sRecordsColRecordID, sRecordsColProductCode, sRecordsColDescriptionLong);
            return sCmdText;
        }

        /// <summary>
        /// Returns up to two rows for one article: PneumaticSymbol2 and PneumaticSymbol1, both
        /// under the column name PneumaticSymbol1. UNION drops a duplicate, so equal symbols give
        /// one row. SQLite sorts NULL lowest, so with DESC an empty symbol comes last.
        /// </summary>
        protected override string GetCmdTextSymbolsFromIDArticle(string _Language, int _IDArticle)
        {
            return string.Format("SELECT {1}.[{3}] AS {2} FROM {0} WHERE {1}.[{4}]={5} " +
                                 "UNION SELECT {1}.[{2}] FROM {0} WHERE {1}.[{4}]={5} " +
                                 "ORDER BY [{2}] DESC",
                                 GetTableArticlesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 sRecordsColPneumaticSymbol1,
                                 sRecordsColPneumaticSymbol2,
                                 sRecordsColRecordID,
                                 _IDArticle);
        }
        protected override string GetCmdTextFamilyIDFromIndustrialCode(string _Language, string _IndustrialCode)
        {
            // Exact match on IndustrialCode, unlike the prefix match used when listing articles.
            return string.Format("SELECT FamilyID FROM Structure_{0} WHERE IndustrialCode='{1}';", GetTableSuffixFromLanguage(_Language), SqlLiteral(_IndustrialCode));
        }
        protected override string GetCmdTextArticleWithSymbolFromIDArticle(string _Language, int _IDArticle)
        {
            // Columns come back in this order: product code, long description, symbol path 1,
            // symbol file 1.
            return string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}], {1}.[{5}] FROM {0} WHERE {1}.[{6}]={7}",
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
            // Columns come back in this order: product code, then long description.
            return string.Format("SELECT {1}.[{2}], {1}.[{3}] FROM {0} WHERE {1}.[{4}]={5}",
                                                           GetTableArticlesSheetFromLanguage(dbName1, _Language),
                                                           dbName1,
                                                           sRecordsColProductCode,
                                                           sRecordsColDescriptionLong,
                                                           sRecordsColRecordID,
                                                           _IDArticle);
        }
        protected override string GetCmdTextIDFamilyFromIDArticle(int _IDArticle)
        {
            // Reads FamilyID from the English Articles table whatever the language. The integer ID
            // is inserted unquoted.
            return string.Format("SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]={4};",
                                 GetTableArticlesSheet(dbName1),
                                 dbName1,
                                 sRecordsColFamilyID,
                                 sRecordsColRecordID,
                                 _IDArticle);
        }

        protected override string GetCmdTextArticlesCompositesFromSymbolFile(string _Language, string _SymbolFile)
        {
            // Composites matched on symbol file 1. Grouping by every selected column removes
            // duplicates.
            return string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.[{5}]='{6}' GROUP BY {1}.[{2}], {1}.[{3}], {1}.[{4}];",
                                 GetTableCompositesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 sCompositesColRecordID,
                                 sCompositesColProductCode,
                                 sCompositesColDescription,
                                 sCompositesColPneumaticSymbolFile1,
                                 SqlLiteral(_SymbolFile));
        }
        protected override string GetCmdTextArticleCompositesFromIDComposites(string _Language,  int _ID)
        {
            // Looks up one composite by its numeric ID.
            return string.Format("SELECT {1}.[{2}], {1}.[{3}] FROM {0} WHERE {1}.[{4}]={5};",
                                 GetTableCompositesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 sCompositesColProductCode,
                                 sCompositesColDescription,
                                 sCompositesColRecordID,
                                 _ID);
        }

        protected override string GetCmdTextArticlesConfigurableFromSymbolFile(string _Language, string _SymbolFile)
        {
            // Selects SeriesID, not ID, from the Configurables table. The WHERE and GROUP BY
            // columns have no brackets, which works because these names need no quoting.
            return string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.{5}='{6}' GROUP BY {1}.{2}, {1}.{3}, {1}.{4};",
                                 GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 sRecordsColSeriesID,
                                 sRecordsColProductCode,
                                 sRecordsColDescriptionLong,
                                 sRecordsColPneumaticSymbolFile1,
                                 SqlLiteral(_SymbolFile));
        }

        protected override string GetCmdTextArticleSeriesFromSymbolFile(string _Language, string _SymbolFile)
        {
            // Same shape as the configurables query, but reads the Series table.
            return string.Format("SELECT {1}.[{2}], {1}.[{3}], {1}.[{4}] FROM {0} WHERE {1}.{5}='{6}' GROUP BY {1}.{2}, {1}.{3}, {1}.{4};",
                                 GetTableSeriesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 sRecordsColSeriesID,
                                 sRecordsColProductCode,
                                 sRecordsColDescriptionLong,
                                 sRecordsColPneumaticSymbolFile1,
                                 SqlLiteral(_SymbolFile));
        }

        protected override string GetCmdTextArticleConfigurablesAndSeriesFromSymbolFile(string _Language, string _SymbolFile)
        {
            // Combines the configurables query (alias db1) and the series query (alias db2) with
            // UNION. Both sides share placeholders {4}-{8}, so they select the same three columns
            // and match the same symbol file. UNION also removes rows that appear in both tables.
            return string.Format("SELECT {1}.[{4}], {1}.[{5}], {1}.[{6}] FROM {0} WHERE {1}.{7}='{8}' GROUP BY {1}.{4}, {1}.{5}, {1}.{6} " +
                                 "UNION SELECT {3}.[{4}], {3}.[{5}], {3}.[{6}] FROM {2} WHERE {3}.{7}='{8}' GROUP BY {3}.{4}, {3}.{5}, {3}.{6};",
                                 GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 GetTableSeriesSheetFromLanguage(dbName2, _Language),
                                 dbName2,
                                 sRecordsColSeriesID,
                                 sRecordsColProductCode,
                                 sRecordsColDescriptionLong,
                                 sRecordsColPneumaticSymbolFile1,
                                 SqlLiteral(_SymbolFile));
        }

        protected override string GetCmdTextIDFamilyFromIDSeries(string _IDSeries)
        {
            // SeriesID is compared as text. The English Series table is always used.
            return string.Format("SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",
                                 GetTableSeriesSheet(dbName1),
                                 dbName1,
                                 sRecordsColFamilyID,
                                 sRecordsColSeriesID,
                                 SqlLiteral(_IDSeries));
        }

        protected override string GetCmdTextProductCodeFromIDFamily(int _IDFamily)
        {
            // FamilyID is compared as text padded to four digits: 7 becomes '0007' and 123 becomes
            // '0123'. Values with four or more digits, such as 12345, stay unchanged.
            return string.Format("SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",
                                 GetTableSeriesSheet(dbName1),
                                 dbName1,
                                 sRecordsColProductCode,
                                 sRecordsColFamilyID,
                                 _IDFamily.ToString().PadLeft(4, '0'));
        }
        protected override string GetCmdTextSymbolFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type, string _Execution, string _Version)
        {
            // Placeholders {7} to {10} hold SeriesID, type, execution and version. They must keep
            // the same order as the column placeholders {3} to {6}, or the values land in the
            // wrong columns.
            return string.Format("SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{7}' AND {1}.[{4}]='{8}' AND {1}.[{5}]='{9}' AND {1}.[{6}]='{10}';",
                                                        GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
                                                        dbName1,
                                                        sRecordsColPneumaticSymbol1,
                                                        sRecordsColSeriesID,
                                                        sRecordsColConfigurableType,
                                                        sRecordsColConfigurableExecution,
                                                        sRecordsColConfigurableVersion,
                                                        SqlLiteral(_SeriesID),
                                                        SqlLiteral(_Type),
                                                        SqlLiteral(_Execution),
                                                        SqlLiteral(_Version));
        }
        protected override string GetCmdTextSymbolFromIDSeries(string _Language, string _SeriesID)
        {
            // First pneumatic symbol of a series, looked up by SeriesID in the language's Series
            // table.
            return string.Format("SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{4}';",
                                               GetTableSeriesSheetFromLanguage(dbName1, _Language),
                                               dbName1,
                                               sRecordsColPneumaticSymbol1,
                                               sRecordsColSeriesID,
                                               SqlLiteral(_SeriesID));
        }
        protected override string GetCmdTextSymbolFromIndustrialCodeAndConfigurableParameters(string _Language, string _IndustrialCode, string _Type, string _Execution, string _Version)
        {
            // Uses the unaliased Configurables_XX table and filters on IndustrialCode plus the
            // three configurable parameters. The arguments follow the order of the placeholders:
            // code, type, execution, version.
            return string.Format("SELECT PneumaticSymbol1 FROM Configurables_{0} WHERE IndustrialCode='{1}' AND ConfigurableType='{2}' AND ConfigurableExecution='{3}' AND ConfigurableVersion='{4}';"
                               , GetTableSuffixFromLanguage(_Language), SqlLiteral(_IndustrialCode), SqlLiteral(_Type), SqlLiteral(_Execution), SqlLiteral(_Version));
        }
        protected override string GetCmdTextSymbolFromIndustrialCode(string _Language, string _IndustrialCode)
        {
            // First pneumatic symbol for an industrial code, taken from the language's Series_XX
            // table.
            return string.Format("SELECT PneumaticSymbol1 FROM Series_{0} WHERE IndustrialCode='{1}';"
                               , GetTableSuffixFromLanguage(_Language), SqlLiteral(_IndustrialCode));
        }
        protected override string GetCmdTextIDFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type, string _Execution, string _Version)
        {
            // Returns the record ID instead of the symbol, using the same four conditions as the
            // symbol lookup by series and configurable parameters.
            return string.Format("SELECT {1}.[{2}] FROM {0} WHERE {1}.[{3}]='{7}' AND {1}.[{4}]='{8}' AND {1}.[{5}]='{9}' AND {1}.[{6}]='{10}';",
                                 GetTableConfigurablesSheetFromLanguage(dbName1, _Language),
                                 dbName1,
                                 sRecordsColRecordID,
                                 sRecordsColSeriesID,
                                 sRecordsColConfigurableType,
                                 sRecordsColConfigurableExecution,
                                 sRecordsColConfigurableVersion,
                                 SqlLiteral(_SeriesID),
                                 SqlLiteral(_Type),
                                 SqlLiteral(_Execution),
                                 SqlLiteral(_Version));
        }
    }
}
