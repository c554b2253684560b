/*
 * Declares plain value structs of public fields, with no methods or validation. Each copy is
 * independent, and unset fields read as zero, false or null.
 */
namespace CalmeRex.DBInterface
{
	#region using directives
	#endregion

	public struct Accessori
	{
		public int NUM;
		public int ID;
		public string POSIZIONE;
		/// <summary>
		/// LUNGHEZZA is a string here but an int in Parametri, so moving it between the two needs a
		/// conversion.
		/// </summary>
		public string LUNGHEZZA;
		public string CATEGORIA;
		public string MISURA;
	}

	public struct Famiglie
	{
		public int ID;
		public string CODICE;
		public string DESCRIZIONE;
		public string ICONA;
		public string SIMBOLO;
	}

	public struct Generali
	{
		public string Lingua;
		public string Path;
		public string Database;
		public string PathIco;
		public string ProductCode;
		public int IDfamiglia;
		public int IDparametro;
		public int IDvalore;
	}

	public struct Parametri
	{
		public int NUM;
		public int ID;
		public string DESCRIZIONE;
		public bool VARIABILE;
		public int LUNGHEZZA;
		public string FILLCHAR;
	}

	public struct Selezioni
	{
		public int IDPARAMETRO;
		public int IDVALORE;
		public string CODICE;
		public string SUB_CODICE;
		public string DESCRIZIONE;
		public string INPUT;
	}

	public struct Serie
	{
		public int ID;
		public string CODICE;
		public string DESCRIZIONE;
	}

	public struct Valori
	{
		public int ID;
		public string CODICE;
		public string SUB_CODICE;
		public string DESCRIZIONE;
		/// <summary>
		/// VISIBILE is a string, unlike the bool VARIABILE in Parametri, so the type does not limit
		/// which values it can hold.
		/// </summary>
		public string VISIBILE;
	}
}
