namespace CalmeRex.Classes.Layers
{
	/// <summary>
	/// Classe di supporto per la gestione di un Layer.
	/// </summary>
	public class Layer
	{
		/// <summary>
		/// Identificativo univoco del Layer.
		/// </summary>
		private int iId;

		/// <summary>
		/// Nome visualizzato all'utente per la gestione del Layer.
		/// </summary>
		private string sNome;

		/// <summary>
		/// Indica se gli oggetti contenuti nel Layer sono visibili o nascosti all'utente.
		/// </summary>
		private bool bVisibile;
		


		/// <summary>
		/// Identificativo univoco del Layer.
		/// </summary>
		public int Id
		{
			get
			{
				return this.iId;
			}
		}
		/// <summary>
		/// Nome visualizzato all'utente per la gestione del Layer.
		/// </summary>
		public string Nome
		{
			get
			{
				return this.sNome;
			}
			set
			{
				this.sNome = value;
			}
		}
		/// <summary>
		/// Indica se gli oggetti contenuti nel Layer sono visibili o nascosti all'utente.
		/// </summary>
		public bool Visibile
		{
			get
			{
				return this.bVisibile;
			}
			set
			{
				this.bVisibile = value;
			}
		}



		/// <summary>
		/// Costruttore della classe.
		/// </summary>
		/// <param name="_iId">Identificativo univoco del Layer.</param>
		/// <param name="_sNome">Stringa utilizzata per indicare all'utente il contenuto del Layer.</param>
		public Layer(int _iId, string _sNome)
		{
			this.iId = _iId;
			this.sNome = _sNome;
			// A new layer starts visible.
			this.bVisibile = true;
		}
	}
}
