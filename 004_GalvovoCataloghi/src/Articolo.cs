namespace Galvovo.Cataloghi
{
	/// <summary>
	/// BO che incapsula i concetti di un articolo
	/// </summary>
	public class Articolo
	{
		/// <summary>
		/// Fields are set only by the constructor, so an Articolo is read-only once built.
		/// </summary>
		private int _id;
		private string _codart;
		private string _desc;
		private string _um;
		private decimal _plist;
		private decimal _costo;


		/// <summary>
		/// Id Articolo
		/// </summary>
		public int IdArticolo{
			get{
				return _id; 
			}
		}

		/// <summary>
		/// Codice dell'articolo
		/// </summary>
		public string CodiceArticolo{
			get{
				return _codart; 
			}
		}

		/// <summary>
		/// Descrizione dell'articolo
		/// </summary>
		public string Descrizione{
			get{
				return _desc; 
			}
		}

		/// <summary>
		/// Unità di misura dell'articolo
		/// </summary>
		public string UnitaMisura{
			get{
				return _um; 
			}
		}

		/// <summary>
		/// Prezzo di listino dell'articolo
		/// </summary>
		public decimal PrezzoListino{
			get{
				return _plist; 
			}
		}

		/// <summary>
		/// Costo medio ponderato dell'articolo
		/// </summary>
		public decimal Costo{
			get{
				return _costo; 
			}
		}

		/// <summary>
		/// Costruttore
		/// </summary>
		/// <param name="id">idarticolo</param>
		/// <param name="ca">codice articolo</param>
		/// <param name="d">descrizione</param>
		/// <param name="u">unità di misura</param>
		/// <param name="p">prezzo di listino</param>
		/// <param name="c">costo medio</param>
		public Articolo(int id, string ca,string d, string u, decimal p, decimal c)
		{
			//__init
			_id=id;
			// Strings and amounts are stored as given, with no null or range check.
			_codart=ca;
			_desc=d;
			_um=u;
			_plist=p;
			_costo=c;
		}
	}
}
