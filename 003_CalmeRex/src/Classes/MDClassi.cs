/*
 * Defines the enums used across CalmeRex.Classes for actions, drawing modes, errors, formats,
 * scales, transforms and zoom. Most are byte-based, except MDErrori, which is uint, and MDHotSpot
 * and MDPosizioneDesignazione, which default to int. Where only the first member has a value, the
 * rest count up by one, so inserting a member renumbers every member after it.
 */
namespace CalmeRex.Classes
{
	/////////////////////////////////////////////////////////////////
	// ENUMERATIVI
	/////////////////////////////////////////////////////////////////

	public enum MDAction : byte
	{
		/// <summary>
		/// Counting from 0, DiagramNew is 7, SymbolNew is 9 and ChangeLanguage is 21.
		/// </summary>
		ProjectNew = 0,
		ProjectLoad,
		ProjectClose,
		DrawingNew,
		DrawingLoad,
		DrawingSwitch,
		DrawingClose,
		DiagramNew,
		DiagramLoad,
		SymbolNew,
		SymbolSwitch,
		PropertiesShow,
		PropertiesRefresh,
		PropertiesHide,
		PropertiesDrawing,
		PropertiesProject,
		SelectMode,
		SelectModeForce,
		InsertSymbol,
		InsertBitmap,
		InsertHotSpot,
		ChangeLanguage
	};

	public enum MDAzioneDisegno : byte
	{
		/// <summary>
		/// MDAD_Null is 0, which is also the value of an unset field of this type.
		/// </summary>
		MDAD_Null = 0,
		MDAD_InsertSymbol,
		MDAD_InsertBitmap,
		MDAD_InsertHotSpot,
		MDAD_InsertDxf,
		MDAD_CreateLink,
		MDAD_AttributeCopy,
		MDAD_InsertText
	};

	public enum MDDimensioneGriglia : byte
	{
		MDDG_Small = 0,
		MDDG_Medium,
		MDDG_Big,
		MDDG_User
	};

	/// <summary>
	/// Matches CalmeRex.Ciclogramma.MDErrori member for member, but an edit here is not carried
	/// over there. The values are above int.MaxValue, so the uint base is needed.
	/// </summary>
	public enum MDErrori : uint
	{
		MDR_E_NOTIMP = 2147768792,
		MDR_E_INVALIDOBJTYPE = 2147768793,
		MDR_E_INVALIDHANDLE = 2147768794,
		MDR_E_INVALIDINDEX = 2147768795,
		MDR_E_INVALIDPARAM = 2147768796,
		MDR_E_INVALIDPICTYPE = 2147768797,
		MDR_E_INVALIDFONT = 2147768798,
		MDR_E_INVALIDARRAY = 2147768799,
		MDR_E_INVALIDOBJECT = 2147768800,
		MDR_E_INVALIDCONTAINER = 2147768801,
		MDR_E_INVALIDPROPERTY = 2147768802,
		MDR_E_INVALIDLINK = 2147768803,
		MDR_E_NOTTEXT = 2147768807,
		MDR_E_CANTUNGROUP = 2147768808,
		MDR_E_CANTSETPROPERTY = 2147768809,
		MDR_E_NOPICTURE = 2147768812,
		MDR_E_NOSELECTION = 2147768813,
		MDR_E_NOTCONTAINER = 2147768814,
		MDR_E_INVALIDTAGINDEX = 2147768815,
		MDR_E_DUPLICATENAME = 2147768816,
		MDR_E_INVOBJTYPE = 2147768817,
		MDR_E_FILENOTFOUND = 2147768818,
		MDR_E_CANTDELETE = 2147768842,
		MDR_E_CANTOPEN = 2147768843
	}

	public enum MDFormato : byte
	{
		/// <summary>
		/// MDF_CUSTOM (0) is the default value. From there A0H is 1 and A0V is 2, continuing up to
		/// A4V at 10, and MDF_SYMBOL is 11.
		/// </summary>
		MDF_CUSTOM = 0,
		MDF_A0H,
		MDF_A0V,
		MDF_A1H,
		MDF_A1V,
		MDF_A2H,
		MDF_A2V,
		MDF_A3H,
		MDF_A3V,
		MDF_A4H,
		MDF_A4V,
		MDF_SYMBOL
	}

	public enum MDHotSpot
	{
		/// <summary>
		/// Each numbered member's value equals its suffix; for example, MDHS_HotSpot_3 is 3.
		/// </summary>
		MDHS_None = 0,
		MDHS_HotSpot_1,
		MDHS_HotSpot_2,
		MDHS_HotSpot_3,
		MDHS_HotSpot_4
	}

	public enum MDIncollaSpeciale : byte
	{
		MDIS_OggettoGrafico = 0,
		MDIS_Delta,
		MDIS_Attributi,
		MDIS_DaMenu
	}

	public enum MDMessagebox : byte
	{
		MDM_Warning = 0,
		MDM_Info,
		MDM_Error,
		MDM_Question,
		MDM_Confirm
	}

	public enum MDMove : byte
	{
		MDM_1Up = 0,
		MDM_1Down,
		MDM_TopMost,
		MDM_Background,
		MDM_ChangeLayer
	}

	public enum MDPosizioneDesignazione
	{
		/// <summary>
		/// There are no explicit values here: TopLeft is 0 and the names run clockwise to Left at
		/// 7.
		/// </summary>
		MDPD_TopLeft,
		MDPD_Top,
		MDPD_TopRight,
		MDPD_Right,
		MDPD_BottomRight,
		MDPD_Bottom,
		MDPD_BottomLeft,
		MDPD_Left
	}

	public enum MDPreferenzeModoCursore : byte
	{
		MDP_None = 0,
		MDP_Select
	}

	public enum MDScalaLinee : byte
	{
		/// <summary>
		/// Values follow the order of declaration, so MDLS_2x is 1, MDLS_05x is 3 and MDLS_025x is
		/// 4.
		/// </summary>
		MDLS_1x = 0,
		MDLS_2x,
		MDLS_4x,
		MDLS_05x,
		MDLS_025x
	}

	public enum MDScalaSimboli : byte
	{
		MDSS_1x = 0,
		MDSS_2x,
		MDSS_4x,
		MDSS_05x,
		MDSS_025x
	}

	public enum MDTransform : byte
	{
		MDT_Null = 0,
		MDT_Rotate90CW,
		MDT_Rotate90CCW,
		MDT_Rotate180,
		MDT_RotateFree,
		MDT_FlipHorizontal,
		MDT_FlipVertical,
		MDT_HAlignTop,
		MDT_HAlignCenter,
		MDT_HAlignBottom,
		MDT_VAlignLeft,
		MDT_VAlignCenter,
		MDT_VAlignRight
	}

	public enum MDUnitaMisura : byte
	{
		MDUM_mm = 0,
		MDUM_inch
	}

	public enum MDZoom : byte
	{
		MDZ_In = 0,
		MDZ_Out,
		MDZ_All,
		MDZ_Border,
		MDZ_11,
		MDZ_User,
		MDZ_Print
	}

}
