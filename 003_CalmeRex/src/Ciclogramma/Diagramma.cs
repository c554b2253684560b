/*
 * Declares an error-code enum and a struct of public layout fields with no methods or checks. Any
 * code that holds a Diagramma reads and writes these values directly and must keep them consistent
 * itself.
 */
using System.Windows.Forms;
using BTIS.MetaDraw;

namespace CalmeRex.Ciclogramma
{
	/// <summary>
	/// Same names and values as CalmeRex.Classes.MDErrori, but a distinct type in another
	/// namespace, so values need an explicit cast to move between the two.
	/// </summary>
	public enum MDErrori : uint
	{
		/// <summary>
		/// Every value here is above int.MaxValue (2147483647), so the enum needs the uint base. An
		/// unchecked cast to int would turn these values negative.
		/// </summary>
		MDR_E_NOTIMP		= 2147768792,
		MDR_E_INVALIDOBJTYPE= 2147768793,
		MDR_E_INVALIDHANDLE = 2147768794,
		MDR_E_INVALIDINDEX	= 2147768795,
		MDR_E_INVALIDPARAM	= 2147768796,
		MDR_E_INVALIDPICTYPE= 2147768797,
		MDR_E_INVALIDFONT	= 2147768798,
		MDR_E_INVALIDARRAY	= 2147768799,
		MDR_E_INVALIDOBJECT	= 2147768800,
		MDR_E_INVALIDCONTAINER=2147768801,
		MDR_E_INVALIDPROPERTY=2147768802,
		MDR_E_INVALIDLINK	= 2147768803,
		/// <summary>
		/// The numbering jumps from 2147768803 to 2147768807, so a uint cast from that gap matches
		/// no named member.
		/// </summary>
		MDR_E_NOTTEXT		= 2147768807,
		MDR_E_CANTUNGROUP	= 2147768808,
		MDR_E_CANTSETPROPERTY=2147768809,
		MDR_E_NOPICTURE		= 2147768812,
		MDR_E_NOSELECTION	= 2147768813,
		MDR_E_NOTCONTAINER	= 2147768814,
		MDR_E_INVALIDTAGINDEX=2147768815,
		MDR_E_DUPLICATENAME	= 2147768816,
		MDR_E_INVOBJTYPE	= 2147768817,
		MDR_E_FILENOTFOUND	= 2147768818,
		MDR_E_CANTDELETE	= 2147768842,
		MDR_E_CANTOPEN		= 2147768843
	}

	/// <summary>
	/// Assigning or passing a Diagramma copies all of its fields. A default instance has zero
	/// numbers, false flags and a null title.
	/// </summary>
	public struct Diagramma
	{

		public string TitoloCiclogramma;

		public int NumeroRighe;
		public int NumeroColonne;
		public bool Squadratura;

		public bool TitoliOrizzontali;
		public bool TitoliVerticali;
		public bool LabelOrizzontali;
		public bool LabelVerticali;
		public int Hrow;
		public int HrowDivider;
		public int Wcolumns;
		public int gridx;
		public int gridy;

		public int MargineSQ;
		public int MargineBO;

		public int W1;
		public int W2;
		public int W3;
		public int H1;
		public int H2;
		public int H3;
		public int H4;

		public int raggioHS;

		public int Wfoglio;
		public int Hfoglio;
	}

}
