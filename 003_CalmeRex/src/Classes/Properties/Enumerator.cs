#region using directives
using System.Windows.Forms;
#endregion

namespace CalmeRex.Classes.Properties
{
	/// <summary>
	/// Stati consentiti per il flag CapFlags
	/// </summary>
	public enum PECapFlag : int
	{
		/// <summary>
		/// CapFlagInverted is 8 rather than 1, so it can be combined with other bit values.
		/// </summary>
		CapFlagNone = 0,
		CapFlagInverted = 8
	}

	/// <summary>
	/// Stati consentiti per CapStyle
	/// </summary>
	public enum PECapStyle : int
	{
		/// <summary>
		/// Values are not sequential and 3, 8 and 9 are unused; casting an arbitrary int can give
		/// an unnamed value.
		/// </summary>
		CapStyleNone = 0,
		CapStyleCross = 10,
		CapStyleDiamond = 2,
		CapStyleEllipse = 4,
		CapStyleRectangle = 1,
		CapStyleOpenArrow = 5,
		CapStyleFillArrow = 7,
		CapStyleStealthArrow = 6
	}

	/// <summary>
	/// Stati consentiti per FillStyle
	/// </summary>
	public enum PEFillStyle : int
	{
		FillStyleSolid = 0,
		FillStyleTransparent = 1,
		FillStyleHorizontal = 2,
		FillStyleVertical = 3,
		FillStyleFDiagonal = 4,
		FillStyleBDiagonal = 5,
		FillStyleCross = 6,
		FillStyleDiagCross = 7
	}

	/// <summary>
	/// Stati consentiti per LineStyle
	/// </summary>
	public enum PELineStyle : int
	{
		LineStyleSolid = 0,
		LineStyleDash = 1,
		LineStyleDot = 2,
		LineStyleDashDot = 3,
		LineStyleDashDotDot = 4
	}

	/// <summary>
	/// Stati consentiti per la tipologia di hot-spot associata all'HotSpotColor
	/// </summary>
	public enum PETipoHS : int
	{
		/// <summary>
		/// There is no zero member, so a default PETipoHS holds an unnamed value.
		/// </summary>
		HS_1 = 1,
		HS_2 = 2,
		HS_3 = 3,
		HS_4 = 4
	}
}
