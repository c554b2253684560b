using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;


namespace CalmeRex.DBInterface
{
	/// <summary>
	/// Factory per la connessione al database dei simboli
	/// utilizzato dal CalmeRex
	/// </summary>
	public abstract class DBCalrevan
	{
		#region strutture dati
		/// <summary>
		/// Struttura per contenere le informazioni di famiglia
		/// </summary>
		public struct FamilyItem
		{
			/// <summary>
			/// This is 0 when the column is null or cannot be converted to Int32.
			/// </summary>
			public int IDFamily;					// ID della famiglia
			public string IndustrialCode;			// Codice della famiglia
			public string Description;				// Descrizione della famiglia
			public string ComponentType;			// Tipo componente
		}

		/// <summary>
		/// Struttura per contenere le informazioni di codice simbolo
		/// </summary>
		public struct Symbol2Item
		{
			/// <summary>
			/// This is true only when the reader existed and returned at least one row. It is the
			/// way to tell "not found" apart from an article whose fields are all empty.
			/// </summary>
			public bool hasRows;					// Indica se ha trovato righe nel dataset
			public string Codice;					// Codice dell'articolo alla quale appartiene il simbolo
			public string Descrizione;				// Descrizione dell'articolo alla quale appartiene il simbolo
			/// <summary>
			/// The path is combined by callers with a base folder. An empty value means the column
			/// was null or missing.
			/// </summary>
			public string path;						// Path del file, relativo alla cartella di base
			public string file;						// Nome del file
		}

		/// <summary>
		/// Struttura per contenere codice e descrizione di un articolo
		/// </summary>
		public struct SymbolItem
		{
			/// <summary>
			/// This has the same meaning as in Symbol2Item. It stays false when the reader is null.
			/// </summary>
			public bool hasRows;					// Indica se ha trovato righe nel dataset
			public string Codice;					// IndustrialCode
			public string Descrizione;				// Descrizione dell'articolo alla quale appartiene il simbolo
		}
		#endregion


		#region Attributi
		protected readonly string path;
		protected readonly string filename;
		/// <summary>
		/// Created by the concrete class in CreateConnection. Every query method uses this single
		/// shared connection, which must already be open.
		/// </summary>
		protected DbConnection connection;					// Collegamento al database

		/// <summary>
		/// Restituisce il nome del database
		/// </summary>
		protected string DBName
		{
			get
			{
				try
				{
					// Path.Combine throws on null arguments or invalid path characters. In that
					// case the name becomes an empty string rather than an exception, leaving the
					// connection-string builder to handle an empty database name.
					return Path.Combine(path, filename);
				}
				catch(Exception)
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Restituisce la stringa di connessione
		/// </summary>
		protected abstract string DBConnectionString { get; }		
		#endregion


		#region Compoenenti astratti
		/// <summary>
		/// Nome della tabella da utilizzare
		/// </summary>
		protected abstract string TableCodeSymbols { get; }
		#endregion


		#region Costruttore
		/// <summary>
		/// Costruttore
		/// </summary>
		public DBCalrevan(string _path, string _filename)
		{
			// The fields must be set before CreateConnection, because a concrete override may read
			// DBName or DBConnectionString while it builds the connection.
			path = _path;
			filename = _filename;
			// This is a virtual call from the base constructor. It runs before the derived
			// constructor body, so the override must not depend on fields that the derived class
			// initialises there.
			CreateConnection();
		}
		#endregion


		#region Metodi astratti
		/// <summary>
		/// Crea la connessione in base al sistema
		/// </summary>
		protected abstract void CreateConnection();

		/// <summary>
		/// Crea il DataReader per leggere il database
		/// </summary>
		protected abstract DbDataReader CreateDataReader(string _cmdText, DbConnection _connection);

		/// <summary>
		/// Crea il Datatable per leggere il database
		/// </summary>
		protected abstract DataTable CreateDataTable(string _cmdText, DbConnection _connection);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo GetFamilies
		/// </summary>
		protected abstract string GetCmdTextFamilies(string _Language);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo
		/// GetArticlesWithFamilyFromIndustrialCode
		/// </summary>
		protected abstract string GetCmdTextArticlesWithFamilyFromIndustrialCode(string _Language, string _Filter, string ffam);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticlesWithSymbolFromSymbolFile
		/// </summary>
		protected abstract string GetCmdTextArticlesWithSymbolFromSymbolFile(string _Language, string _filesimbolo, string _Filter);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticlesWithVirtualSymbol
		/// </summary>
		protected abstract string GetCmdTextArticlesWithVirtualSymbol(string _Language, string _filesimbolo, string _Filter);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetSymbolsFromArticleID
		/// </summary>
		protected abstract string GetCmdTextSymbolsFromIDArticle(string _Language, int _ArticleID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetFamilyIDFromIndustrialCode
		/// </summary>
		protected abstract string GetCmdTextFamilyIDFromIndustrialCode(string _Language, string Codice);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticleWithSymbolFromIDArticle
		/// </summary>
		protected abstract string GetCmdTextArticleWithSymbolFromIDArticle(string _Language, int _ID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticleFromIDArticle
		/// </summary>
		protected abstract string GetCmdTextArticleFromIDArticle(string _Language, int _ID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetIDFamilyFromIDArticle
		/// </summary>
		protected abstract string GetCmdTextIDFamilyFromIDArticle(int _idart);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticlesCompositesFromSymbolFile
		/// </summary>
		protected abstract string GetCmdTextArticlesCompositesFromSymbolFile(string _Language, string _filesimbolo);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticleCompositesFromIDComposites
		/// </summary>
		protected abstract string GetCmdTextArticleCompositesFromIDComposites(string _Language, int _ID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticlesConfigurableFromSymbolFile
		/// </summary>
		protected abstract string GetCmdTextArticlesConfigurableFromSymbolFile(string _Language, string _SymbolFile);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticlesSeriesFromSymbolFile
		/// </summary>
		protected abstract string GetCmdTextArticleSeriesFromSymbolFile(string _Language, string _SymbolFile);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetArticlesConfigurablesAndSeriesFromSymbolFile
		/// </summary>
		protected abstract string GetCmdTextArticleConfigurablesAndSeriesFromSymbolFile(string _Language, string _SymbolFile);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetFamilyIDFromSeriesID
		/// </summary>
		protected abstract string GetCmdTextIDFamilyFromIDSeries(string _SeriesID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetProductCodeFromFamilyID
		/// </summary>
		protected abstract string GetCmdTextProductCodeFromIDFamily(int _SeriesID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetSymbolFromIDSeriesAndConfigurableParameters
		/// </summary>
		protected abstract string GetCmdTextSymbolFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type, string _Execution, string _Version);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo
		/// GetSymbolFromIDSeries
		/// </summary>
		protected abstract string GetCmdTextSymbolFromIDSeries(string _Language, string _SeriesID);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetSymbolFromIndustrialCodeAndConfigurableParameters
		/// </summary>
		protected abstract string GetCmdTextSymbolFromIndustrialCodeAndConfigurableParameters(string _Language, string _IndustrialCode, string _Type, string _Execution, string _Version);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetSymbolFromIndustrialCode
		/// </summary>
		protected abstract string GetCmdTextSymbolFromIndustrialCode(string _Language, string _IndustrialCode);

		/// <summary>
		/// Restituisce la stringa di comando per il metodo 
		/// GetIDFromIDSeriesAndConfigurableParameters
		/// </summary>
		protected abstract string GetCmdTextIDFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type, string _Execution, string _Version);
		#endregion


		#region Metodi
		/// <summary>
		/// Apre il database
		/// </summary>
		public void Open()
		{
			// The connection string is assigned on every Open, so it is read from
			// DBConnectionString at open time, not at construction.
			connection.ConnectionString = DBConnectionString;
			connection.Open();
		}

		/// <summary>
		/// Chiude il database
		/// </summary>
		public void Close()
		{
			// Close also disposes the connection, so this instance cannot be opened again after
			// Close.
			connection.Close();
			connection.Dispose();
		}
		#endregion


		#region Articles Metodi


		#region Originati dal file di simboli CalmeRex


		/// <summary>
		/// Restituisce l'elenco delle famiglie nella lingua indicata
		/// </summary>
		/// <returns>Lista delle famiglie</returns>
		public List<FamilyItem> GetFamilies(string _Language)
		{
			// An empty list is returned when the reader is null or the query gives no rows. Each
			// field is guarded separately, so one bad column does not drop the whole row.
			List<FamilyItem> families = new List<FamilyItem>();
			string cmdtext = GetCmdTextFamilies(_Language);
			// CreateDataReader may return null. Every reader method guards against that, and the
			// using statement accepts a null reference without throwing.
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null)
				{
					while (dr.Read())
					{
						FamilyItem item = new FamilyItem();
						// Convert.ToInt32 accepts any numeric or numeric-string column type. An
						// overflowing or non-numeric value becomes 0, the same as DB null, so 0 is
						// never a real family ID to callers.
						try { item.IDFamily = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr.GetValue(0)); }
						catch (Exception) { item.IDFamily = 0; }

						try { item.IndustrialCode = dr.IsDBNull(1) ? string.Empty : dr.GetString(1); }
						catch (Exception) { item.IndustrialCode = string.Empty; }

						try { item.Description = dr.IsDBNull(2) ? string.Empty : dr.GetString(2); }
						catch (Exception) { item.Description = string.Empty; }

						// The families query does not supply a component type, so it is always
						// empty for items built here.
						item.ComponentType = string.Empty;
						families.Add(item);
					}
				}
			}
			return families;
		}

		/// <summary>
		/// Restituisce l'elenco dei simboli associati all'articolo
		/// </summary>
		/// <returns>Lista dei simboli</returns>
		public List<string> GetSymbolsFromArticleID(string _Language, int _ArticleID)
		{
			List<string> symbols = new List<string>();
			// Zero and negative IDs are treated as invalid and return an empty list without
			// querying the database.
			if (_ArticleID <= 0)
				return symbols;
			string cmdtext = GetCmdTextSymbolsFromIDArticle(_Language, _ArticleID);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null)
				{
					while (dr.Read())
					{
						try
						{
							// A null or non-string column value throws here, and the empty catch
							// skips just that row. Empty strings are left out as well, so the list
							// holds only non-empty symbol names in reader order.
							string symbol = dr.GetString(0);
							if (!string.IsNullOrEmpty(symbol))
								symbols.Add(symbol);
						}
						catch
						{
						}
					}
				}
			}
			return symbols;
		}

		/// <summary>
		/// Restituisce il codice ID di famiglia in base al codice
		/// industriale e alla lingua
		/// </summary>
		/// <returns>Restituisce l'ID di famiglia</returns>
		public int GetFamilyIDFromIndustrialCode(string _Language, string Codice)
		{
			int idfamily = 0;
			string cmdtext = GetCmdTextFamilyIDFromIndustrialCode(_Language, Codice);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null)
				{
					// The result of Read is not checked. When there are no rows, the column access
					// throws and the catch turns it into 0, so "not found" and a null ID both come
					// back as 0.
					dr.Read();

                    try { idfamily = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr.GetValue(0)); }
                    catch (Exception) { idfamily = 0; }
				}
			}
			return idfamily;
		}

		/// <summary>
		/// Restituisce l'articolo con il relativo simbolo in base all'ID dell'articolo
		/// </summary>
		public Symbol2Item GetArticleWithSymbolFromIDArticle(string _Language, int _ArticleID)
		{
			// Every string field is set to empty before the query, so a caller can read them
			// without null checks even when no row matches or the reader is null.
			Symbol2Item item = new Symbol2Item();
			item.Codice = string.Empty;
			item.Descrizione = string.Empty;
			item.path = string.Empty;
			item.file = string.Empty;
			item.hasRows = false;
			string cmdtext = GetCmdTextArticleWithSymbolFromIDArticle(_Language, _ArticleID);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null)
				{
					// Only the first row is read. Any further rows that match the same article ID
					// are ignored.
					item.hasRows = dr.HasRows;
					if (dr.HasRows)
					{
						dr.Read();
                        try { item.Codice = dr.IsDBNull(0) ? string.Empty : dr.GetString(0); }
                        catch (Exception) { item.Codice = string.Empty; }

                        try { item.Descrizione = dr.IsDBNull(1) ? string.Empty : dr.GetString(1); }
                        catch (Exception) { item.Descrizione = string.Empty; }

                        try { item.path = dr.IsDBNull(2) ? string.Empty : dr.GetString(2); }
                        catch (Exception) { item.path = string.Empty; }

                        try { item.file = dr.IsDBNull(3) ? string.Empty : dr.GetString(3); }
                        catch (Exception) { item.file = string.Empty; }
					}
				}
			}
			return item;
		}

		/// <summary>
		/// Restituisce l'articolo in base al codice id
		/// </summary>
		public Symbol2Item GetArticleFromIDArticle(string _Language, int _ID)
		{
			Symbol2Item item = new DBCalrevan.Symbol2Item();
			item.Codice = string.Empty;
			item.Descrizione = string.Empty;
			string cmdtext = GetCmdTextArticleFromIDArticle(_Language, _ID);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null)
				{
					// hasRows is set only when a reader exists. If the reader is null, the default
					// struct leaves it false, and path and file keep their default null values
					// because this method never assigns them.
					item.hasRows = dr.HasRows;
					if (dr.HasRows)
					{
						dr.Read();
                        try { item.Codice = dr.IsDBNull(0) ? string.Empty : dr.GetString(0); }
                        catch (Exception) { item.Codice = string.Empty; }

                        try { item.Descrizione = dr.IsDBNull(1) ? string.Empty : dr.GetString(1); }
                        catch (Exception) { item.Descrizione = string.Empty; }
					}
				}
			}
			return item;
		}


		/// <summary>
		/// Restituisce il Family ID in base all'ID dell'articolo
		/// </summary>
		/// <returns>Restituisce il Family ID</returns>
		public int GetIDFamilyFromIDArticle(int _idart)
		{
			// Three results are possible. -1 means no row was found or the reader was null, 0
			// means the value was DB null or could not be converted, and any other number is the
			// family ID read from the first column.
			int idfamily = -1;
			string cmdtext = GetCmdTextIDFamilyFromIDArticle(_idart);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null && dr.HasRows)
				{
					dr.Read();
                    try { idfamily = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr.GetValue(0)); }
                    catch (Exception) { idfamily = 0; }
				}
			}
			return idfamily;
		}

		/// <summary>
		/// Restituisce la tabella degli articoli composite interagendo
		/// su MCSYMBOLSLIST FILESYMBOLSTYPE (Symbol File)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetArticlesCompositesFromSymbolFile(string _Language, string _filesimbolo,
			ref string _CmdTextPrevious)
		{
			string cmdtext = GetCmdTextArticlesCompositesFromSymbolFile(_Language, _filesimbolo);
			// A null return means the generated command text equals the one the caller last ran,
			// so the caller should keep the table it already has. The caller owns the cached text
			// through the ref parameter, and it is updated only when a new table is built.
			if (cmdtext == _CmdTextPrevious)
				return null;
			// The cached text is stored before the query runs, so if CreateDataTable throws, the
			// next call with the same arguments returns null instead of retrying.
			_CmdTextPrevious = cmdtext;
			return CreateDataTable(cmdtext, connection);
		}

		/// <summary>
		/// Restituisce codice e descrizione dell'articolo composite
		/// in base al suo ID
		/// </summary>
		/// <returns>SymbolItem</returns>
		public SymbolItem GetArticleCompositesFromIDComposites(string _Language, int _ID)
		{
			SymbolItem toreturn = new SymbolItem();
			string cmdtext = GetCmdTextArticleCompositesFromIDComposites(_Language, _ID);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				// The defaults are set inside the using block but before the null check, so the
				// strings are empty even when CreateDataReader returns null.
				toreturn.Codice = string.Empty;
				toreturn.Descrizione = string.Empty;
				if (dr != null)
				{
					toreturn.hasRows = dr.HasRows;
					if (dr.HasRows)
					{
						dr.Read();
                        try { toreturn.Codice = dr.IsDBNull(0) ? string.Empty : dr.GetString(0); }
                        catch (Exception) { toreturn.Codice = string.Empty; }

                        try { toreturn.Descrizione = dr.IsDBNull(1) ? string.Empty : dr.GetString(1); }
                        catch (Exception) { toreturn.Descrizione = string.Empty; }
					}
				}
			}
			return toreturn;
		}


		/// <summary>
		/// Restituisce la tabella degli articoli configurables che hanno simboli
		/// interagendo su MCSYMBOLSLIST FILESYMBOLSTYPE (Symbol File)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetArticlesConfigurableFromSymbolFile(string _Language, string _SymbolFile,
			ref string _CmdTextPrevious)
		{
			string cmdtext = GetCmdTextArticlesConfigurableFromSymbolFile(_Language, _SymbolFile);
			if (cmdtext == _CmdTextPrevious)
				return null;
			_CmdTextPrevious = cmdtext;
			return CreateDataTable(cmdtext, connection);
		}

        
        /// <summary>
        /// Restituisce la tabella degli articoli di serie che hanno simboli
        /// interagendo su MCSYMBOLSLIST FILESYMBOLSTYPE (Symbol File)
        /// </summary>
        public DataTable GetArticlesSeriesFromSymbolFile(string _Language, string _SymbolFile, ref string _CmdTextPrevious)
        {
            string cmdtext = GetCmdTextArticleSeriesFromSymbolFile(_Language, _SymbolFile);
            if (cmdtext == _CmdTextPrevious)
                return null;
            _CmdTextPrevious = cmdtext;
            return CreateDataTable(cmdtext, connection);
        }


		/// <summary>
		/// Restituisce la tabella degli articoli di serie e configurables che hanno simboli
		/// interagendo su MCSYMBOLSLIST FILESYMBOLSTYPE (Symbol File)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetArticlesConfigurablesAndSeriesFromSymbolFile(string _Language, string _SymbolFile,
			ref string _CmdTextPrevious)
		{
			string cmdtext = GetCmdTextArticleConfigurablesAndSeriesFromSymbolFile(_Language, _SymbolFile);
			if (cmdtext == _CmdTextPrevious)
				return null;
			_CmdTextPrevious = cmdtext;
			return CreateDataTable(cmdtext, connection);
		}

		/// <summary>
		/// Restituisce la tabella degli articoli dal file di simboli
		/// interagendo su MCSYMBOLSLIST FILESYMBOLSTYPE (Symbol File)
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetArticlesWithSymbolFromSymbolFile(string _Language, string _filesimbolo, string _Filtro,
			ref string _CmdTextPrevious)
		{
			string cmdtext = GetCmdTextArticlesWithSymbolFromSymbolFile(_Language, _filesimbolo, _Filtro);
			if (cmdtext == _CmdTextPrevious)
				return null;
			_CmdTextPrevious = cmdtext;
			return CreateDataTable(cmdtext, connection);
		}


		/// <summary>
		/// Restituisce la tabella degli articoli che hanno simboli
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetArticlesWithVirtualSymbol(string _Language, string _Filtro, string _filesimbolo,
			ref string _CmdTextPrevious)
		{
			// The filter and symbol-file arguments are passed to
			// GetCmdTextArticlesWithVirtualSymbol in the opposite order from this method's
			// parameter list: symbol file first, then filter.
			string cmdtext = GetCmdTextArticlesWithVirtualSymbol(_Language, _filesimbolo, _Filtro);
			if (cmdtext == _CmdTextPrevious)
				return null;
			_CmdTextPrevious = cmdtext;
			return CreateDataTable(cmdtext, connection);
		}


		/// <summary>
		/// Restituisce la tabella degli articoli dalla famiglia selezionata
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetArticlesWithFamilyFromIndustrialCode(string _Language, string _Filtro, string _IndustrialCode,
			ref string _CmdTextPrevious)
		{
			// The industrial code goes to the parameter that the abstract signature names ffam, so
			// it acts as the family selector in the concrete query text.
			string cmdtext = GetCmdTextArticlesWithFamilyFromIndustrialCode(_Language, _Filtro, _IndustrialCode);
			if (cmdtext == _CmdTextPrevious)
				return null;
			_CmdTextPrevious = cmdtext;
			return CreateDataTable(cmdtext, connection);
		}
		#endregion


		/// <summary>
		/// Restituisce l'ID della famiglia in base all'ID della serie
		/// </summary>
        public int GetFamilyIDFromSeriesID(string _SeriesID)
        {
			// Unlike GetIDFamilyFromIDArticle, a missing row here gives 0, the same value as a
			// null or unconvertible ID.
			int idfamily = 0;
			string cmdtext = GetCmdTextIDFamilyFromIDSeries(_SeriesID);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null && dr.HasRows)
				{
					dr.Read();
					try { idfamily = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr.GetValue(0)); }
					catch (Exception) { idfamily = 0; }
				}
			}
			return idfamily;
        }

        /// <summary>
        /// Restituisce il codice prodotto in base all'ID della famiglia
        /// </summary>
        public string GetProductCodeFromFamilyID(int _FamilyID)
        {
            string productcode = string.Empty;
            string cmdtext = GetCmdTextProductCodeFromIDFamily(_FamilyID);
            using (DbDataReader dr = CreateDataReader(cmdtext, connection))
            {
                if (dr != null && dr.HasRows)
                {
                    dr.Read();
                    // The cast needs the column to hold a string. Any other type throws and comes
                    // back as an empty product code, indistinguishable from DB null or no row.
                    try { productcode = dr.IsDBNull(0) ? string.Empty : (string) dr.GetValue(0); }
                    catch (Exception) { productcode = string.Empty; }
                }
            }
            return productcode;
        }

        /// <summary>
        /// Restituisce il codice industriale del simbolo in base ai parametri configurabili
        /// </summary>
        public string GetSymbolFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type,
			string _Execution, string _Version)
		{
			string simbolo = string.Empty;
            string cmdtext = GetCmdTextSymbolFromIDSeriesAndConfigurableParameters(_Language, _SeriesID, _Type,
                _Execution, _Version);
            using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null && dr.HasRows)
				{
					dr.Read();
					try
					{
						object val = dr.GetValue(0);
						// The value is read twice, once into val and again for the cast. Only the
						// cast result is used, and a non-string column value ends up as an empty
						// string.
						simbolo = dr.IsDBNull(0) ? string.Empty : (string) dr.GetValue(0);
					}
					catch
					{
						simbolo = string.Empty;
					}
				}
			}
			return simbolo;
        }


        /// <summary>
        /// Restituisce il codice industriale del simbolo in base all'ID della serie
        /// </summary>
        public string GetSymbolFromIDSeries(string _Language, string _SeriesID)
        {
            string simbolo = string.Empty;
            string cmdtext = GetCmdTextSymbolFromIDSeries(_Language, _SeriesID);
            using (DbDataReader dr = CreateDataReader(cmdtext, connection))
            {
                if (dr != null && dr.HasRows)
                {
                    dr.Read();
                    try
                    {
                        object val = dr.GetValue(0);
                        simbolo = dr.IsDBNull(0) ? string.Empty : (string)dr.GetValue(0);
                    }
                    catch
                    {
                        simbolo = string.Empty;
                    }
                }
            }
            return simbolo;
        }

        /// <summary>
		/// Restituisce il codice industriale del simbolo in base ai parametri configurabili
		/// </summary>
		public string GetSymbolFromIndustrialCodeAndConfigurableParameters(string _Language, string _IndustrialCode, 
			string _Type, string _Execution, string _Version)
		{
			string simbolo = string.Empty;
			string cmdtext = GetCmdTextSymbolFromIndustrialCodeAndConfigurableParameters(_Language, _IndustrialCode, _Type, 
				_Execution, _Version);
			using (DbDataReader dr = CreateDataReader(cmdtext, connection))
			{
				if (dr != null && dr.HasRows)
				{
					dr.Read();
					try
					{
						object val = dr.GetValue(0);
						simbolo = dr.IsDBNull(0) ? string.Empty : (string)dr.GetValue(0);
					}
					catch
					{
						simbolo = string.Empty;
					}
				}
			}
			return simbolo;
		}

        /// <summary>
        /// Restituisce il codice industriale del simbolo in base al codice industriale dell'articolo
        /// </summary>
        public string GetSymbolFromIndustrialCode(string _Language, string _IndustrialCode)
        {
            string simbolo = string.Empty;
            string cmdtext = GetCmdTextSymbolFromIndustrialCode(_Language, _IndustrialCode);
            using (DbDataReader dr = CreateDataReader(cmdtext, connection))
            {
                if (dr != null && dr.HasRows)
                {
                    dr.Read();
                    try
                    {
                        object val = dr.GetValue(0);
                        simbolo = dr.IsDBNull(0) ? string.Empty : (string)dr.GetValue(0);
                    }
                    catch
                    {
                        simbolo = string.Empty;
                    }
                }
            }
            return simbolo;
        }

        /// <summary>
        /// Restituisce l'ID della riga selezionata
        /// </summary>
        public int GetIDFromIDSeriesAndConfigurableParameters(string _Language, string _SeriesID, string _Type,
            string _Execution, string _Version)
        {
            int toreturn = 0;
            string cmdtext = GetCmdTextIDFromIDSeriesAndConfigurableParameters(_Language, _SeriesID, _Type, _Execution,
                _Version);
            using (DbDataReader dr = CreateDataReader(cmdtext, connection))
            {
                if (dr != null && dr.HasRows)
                {
                    dr.Read();
                    // There is no DB-null check here. A null value makes Convert.ToInt32 return 0,
                    // and a failed conversion also gives 0, so 0 covers no row, null and bad data
                    // alike.
                    try { toreturn = Convert.ToInt32(dr.GetValue(0)); }
                    catch (Exception) { toreturn = 0; }
                }
            }
            return toreturn;
        }

		#endregion


		#region Restituzione di stringhe composte
		/// <summary>
		/// Restituisce il nome del campo Path opportuno a seconda della lingua
		/// PATH, PATH_D, PATH_E, PATH_F, PATH_S
		/// </summary>
		protected string GetTableFieldPath(string _Language)
		{
			string name = "PATH";
			// Italian uses the bare field name. Any other code is added as a suffix, for example
			// "D" gives "PATH_D". A null language gives "PATH_" because string.Format writes null
			// as empty.
			if (_Language == "I")
				return name;
			return string.Format("{0}_{1}", name, _Language);

		}

		/// <summary>
		/// Restituisce il nome del campo File opportuno a seconda della lingua
		/// FILE, FILE_D, FILE_E, FILE_F, FILE_S
		/// </summary>
		protected string GetTableFieldFile(string _Language)
		{
			string name = "FILE";
			// The same suffix rule as the path field applies, for example "E" gives "FILE_E".
			if (_Language == "I")
				return name;
			return string.Format("{0}_{1}", name, _Language);
		}


		/// <summary>
		/// Restituisce il nome del campo usato per la descrizione a seconda della lingua
		/// DESCRIZIONE, DESCRIZIONE_D, DESCRIZIONE_E, DESCRIZIONE_F, DESCRIZIONE_S
		/// </summary>
		protected string GetTableFieldDescription(string _Language)
		{
			// The result follows the same pattern, base name plus "_" plus the language code
			// unless the language is "I", for example "F" gives "DESCRIZIONE_F".
			string name = "DESCRIZIONE";
			if (_Language == "I")
				return name;
			return string.Format("{0}_{1}", name, _Language);
		}
		#endregion
	}
}
