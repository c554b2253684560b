/*
 * Holds four strings per custom symbol. Each copy of the struct is independent, and unset fields
 * are null.
 */
namespace CalmeRex.CustomDB
{
	public struct oCustomSymbol
	{
		public string sCodice;
		public string sNome;
		public string sDescr;
		public string sPathRel;
	}
}
