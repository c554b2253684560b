// Stand-in for the commercial BTIS.MetaDraw drawing control: the enumerations the program uses.
// Every spelling the code writes exists; spellings of one concept share a value, except those that
// one switch of the program puts side by side. A file whose walk reads in its own way gets
// its spellings mapped to what that walk needs (Disegno.Modifica.cs walks from MDEND with MDNEXT, Distinta.cs
// from OBJ_LAST and OBJ_PREV over every object with OBJ_NEXT, Ciclogramma.cs from MD_OM_FIRST, where
// MD_OM_LAST leaves it); Disegno.ProprietaEProdotti.cs gives MD_Device bounds in page units.
namespace BTIS.MetaDraw
{
	public enum ObjMove { FIRST_ENUM = 1, First = 1, MDEND = 1, MDFIRST = 1, MD_First = 1, MD_OM_FIRST = 1, OM_FIRST = 1, ObjMoveFirst = 1, MDNEXT = 2, MD_ListNext = 2, MD_Next = 2, MD_NextSibling = 2, MD_OM_NEXT = 2, NEXT_ENUM = 2, Next = 2, NextVisible = 2, OBJ_NEXT = 2, OM_NEXT = 2, ObjMoveNext = 2, hNEXT = 2, OBJ_PREV = 1, OM_PREV = 3, OM_Previous = 3, mdToPrevious = 3, MD_OM_LAST = 15, OBJ_LAST = 4, OM_LAST = 11, ObjMoveBottom = 4, mdToLast = 4, Child = 5, FirstChild = 5, MD_Child = 5, MD_Children = 5, ObjMoveHomeFirst = 5, hFIRSTIN = 5, MD_OM_NEXT_SELECTED = 7, NextSelected = 7, OM_Next = 7, mdomNextSel = 7, ObjMoveUp = 8, Parent = 8, mdomMstPtr = 9, FirstSelected = 10, MD_OM_FIRST_SELECTED = 10, OM_First = 10, mdomFrstPtr = 14, mdToLastSelected = 11, AliasTarget = 12, Current = 12, MDPREV = 12, MD_ZoomReset = 12, OM_CLEAR = 12, OM_EDGE = 12, MD_Back = 13 }
	public enum ObjectTypes { OT_NULL = 0, Line = 1, MDLINE = 1, MDOT_Line = 1, MD_OBJECTTYPE_LINE = 1, OTLine = 1, mdObjLine = 1, mdotLine = 1, MDOT_Polyline = 2, MDPOLY = 2, OB_POLYLINE = 2, OTPoly = 2, OT_POLYLINE = 2, PolyLine = 2, mdotPoly = 2, MDFREEHAND = 3, OTFreehand = 3, ClosedPoly = 4, MDOT_Polygon = 4, MDPOLYGON = 4, OB_POLYGON = 4, OTPolygon = 4, Polygon = 4, Box = 5, MDOT_Rectangle = 5, MDRECTANGLE = 5, MD_OBJECTTYPE_RECTANGLE = 5, OB_RECTANGLE = 5, OTRectangle = 5, Rect = 5, Rectangle = 5, mdObjRect = 5, Circle = 6, Ellipse = 6, MDELLIPSE = 6, MDOT_Ellipse = 6, MD_OBJECTTYPE_ELLIPSE = 6, OTEllipse = 6, OT_ELLIPSE = 6, mdotEllipse = 6, Arc = 7, MDARC = 7, MDOT_Arc = 7, OTArc = 7, OT_ARC = 7, MDOT_Pie = 8, MDPIE = 8, OTEllipseWithSector = 8, Pie = 8, Bezier = 9, OTBezier = 9, BezierArc = 10, MD_BezierArc = 10, MDOT_Text = 11, MDTEXT = 11, MD_OBJECTTYPE_TEXT = 11, OB_TEXT = 11, ODT_INVTEXT = 11, OTText = 11, ObjText = 11, Text = 11, vSMDTEXT = 11, OTTagText = 12, Group = 13, MD_Group = 13, OB_GROUP = 13, ObjGroup = 13, mdotGroup = 13, MDOT_Container = 14, ObjContainer = 14, vSMDSECTION = 14, MDOT_Symbol = 15, Symbol = 15, mdotSymbol = 15, MDPATH = 16, Link = 17, MDCONNECT = 17, Dim = 18, OTDimension = 18, mdotDimension = 18, OTImage = 19, ObjPicture = 19, mdObjPicture = 19, OT_METAFILE = 20, MDOT_OLE = 21, OTOle = 21, MD_OBJECTTYPE_HOTSPOT = 22, mdotSymbolText = 23, MDOT_Unknown = 24, MDOT_PCB = 25, MDOT_360 = 26, MDOT_Pixel = 27, OT_ARCPOL = 28, MD_ArcDisplay = 29 }
	public enum CoordType { CO_PAPER = 0, CT_DOC = 0, CT_INTERNAL = 0, CT_USER = 0, CT_World = 0, Logical = 0, MDDOCCOORD = 0, MD_COORD_LOGIC = 0, MD_Coordinate = 0, MD_PAGE_COORD = 0, Page = 0, Persist = 0, ctMetric = 0, mdPicCoord = 0, mdctPicture = 0, mddcPage = 0, CoordClient = 0, MD_Device = 0, MD_COORD_NOTEXTSCALE = 2 }
	[System.Flags]
	public enum FindTagsFlags { FT_WILDCARD = 0x4001, IS_USER_DEF_TAG = 1, MD_TagHasString = 0x4001, mdGtSubstring = 0x4001, mdftStartsWithNE = 0x4001, FindNext = 2, Hidden = 4, Default = 9, Visible = 0x10, IdcaseExact = 0x20, MD_TAGS_CASE_SENSITIVE = 0x20, MD_TagExact = 0x20, mdftCompareNE = 0x20, FTF_RECURSE = 0x40, FT_TEXTCHILD = 0x40, FT_REPORT_FOUND = 0x80, FindBookmark = 0x80, MDFINDOBJNONE = 0x80, FTF_String = 0x100, FT_BOOLEAN = 0x100, MDFC_Attribute = 0x100, MD_TagIsData = 0x100, mdGtAnyValue = 0x100, Deleted = 0x200, ObjAbsent = 0x400, FROM_ALL_LAYERS = 0x800, MDFINDWAIT = 0x800, Exists = 0x4001 }
	public enum TextVAlign { TVA_TOP = 0, Top = 0, VA_TOP = 0, mdvTop = 0, Center = 1, MD_TEXT_VALIGN_CENTER = 1, MIDDLE = 1, TVA_MIDDLE = 1, Bottom = 2, TVA_BOTTOM = 2, MD_TEXT_VALIGN_BASELINE = 3 }
	public enum TextHAlign { Left = 0, THA_LEFT = 0, Center = 1, MD_TEXT_HALIGN_CENTER = 1, THA_CENTER = 1, Right = 2, THA_RIGHT = 2 }
	[System.Flags]
	public enum LineStyle { Default = 0, LST_SOLID = 0, LS_SOLID = 0, MD_LINESTYLE_SOLID = 0, Solid = 0, mdLSolid = 0, Dash = 1, Dot = 2, MD_LINESTYLE_DOT = 2, DashDot = 3, DashDotDot = 4, Invisible = 5, Transparent = 6, ArrowAtStart = 0x10, ArrowAtStartFilled = 0x20, ArrowAtEnd = 0x40, ArrowAtEndFilled = 0x80, MD_LINESTYLE_START_ROUND = 0x100, MD_LINESTYLE_END_ROUND = 0x200, LineEnd = 0x400, JoinMiter = 0x800, LineStyle_Custom = 0x1000, LineStyle_Connector = 0x2000 }
	public enum TextStyle { Normal = 0, Null = 0, TS_None = 0, TXS_NORMAL = 0, mdTxtRegular = 0, TXS_BOLD = 1, mdTxtBold = 1, Box = 2, TS_BoxedBig = 2, Opaque = 4, Transparent = 8 }
	public enum Actions { MD_ACTION_NULL = 1, ACT_EDIT_GROUP = 1, ACT_GROUP = 1, Group = 1, mdObjGroup = 1, ACT_EDIT_UNGROUP = 2, MDUNGROUP = 2, Ungroup = 2, ACT_ZORDER_TOPMOST = 3, ED_MOVEFOREMOST = 3, Top = 3, ED_MOVEREARMOST = 4, SendToBack = 4, ED_MOVEUP = 5, ED_MOVEDOWN = 6, MD_ACTION_REFRESH = 7, Refresh = 7, RotateLeft = 8, RotateRight = 9, ED_FLIPRIGHT = 10, FlipY = 10, ED_FLIPDOWN = 11, FlipX = 11, ACT_MODE_PEN = 12 }
	public enum EditMode { Edit = 0, MDMODIFY = 0, MD_EDITMODE_SELECT = 0, Select = 0, MD_EDITMODE_NONE = 1, ReadOnly = 1, View = 1, DrawLine = 2, MD_EDITMODE_LINE = 2, MD_EDITMODE_POLYLINE = 3, Polyline = 3, Polygon = 4, DrawRectangle = 5, MD_EDITMODE_RECTANGLE = 5, DrawEllipse = 6, MD_EDITMODE_ELLIPSE = 6, DrawBezier = 7, DrawArc = 8, DrawPie = 9, DrawText = 10, MD_EDITMODE_TEXT = 10, EM_ZOOM_AREA = 11, MD_EDITMODE_ZOOM = 11, DrawQuote = 12, NormalText = 13 }
	public enum LinkIndex { LI_Start = 0, LinkDefault = 0, MDLI_Start = 0, MD_LINKINDEX_START = 0, Start = 0, End = 1, LI_End = 1, MDLI_End = 1, MD_LINKINDEX_END = 1, mddmEndArrow = 1, Center = 2, LI_Third = 2, MDLI_Center = 2, MD_LINKINDEX_MIDDLE = 2, MD_LINKINDEX_ROUTE = 3 }
	public enum FillStyle { FS_BROOSOLID = 0, MDSOLID = 0, Opaque = 0, Solid = 0, mdFillSolid = 0, Empty = 1, MD_FILLSTYLE_TRANSPARENT = 1, Transparent = 1, mdFillTransparent = 1, Horizontal = 2, Vertical = 3, UpwardDiagonal = 4, DownwardDiagonal = 5, Cross = 6, DiagonalCross = 7 }
	public enum PictureSource { MD_SOURCE_OBJECTS = 0, PICT_FROMSELECTION = 0, mddsSelection = 0, CF_FILE = 1, PICT_FROMFILE = 1, PS_FILE = 1, mdFromFile = 1, MD_SOURCE_BACKGROUND = 2, MD_SOURCE_PAGE = 3, mddsPicture = 3, MDVIEW = 4, MD_SOURCE_SCREEN = 4, Clipboard = 5, CF_BITMAP = 6, MDLAYERS = 7 }
	public enum ChangeType { AfterSelect = 1, MD_CHANGE_SELECTED = 1, AfterDeselect = 2, MD_CHANGE_DESELECTED = 2, InsertObject = 3, MD_CHANGE_NEWOBJECT = 3, AfterInsert = 4, MD_CHANGE_MOVED = 5, Move = 5, MoveComplete = 6, Change = 7, MD_CHANGE_RESIZED = 7, OwnerDrawObject = 8, Opened = 9, MD_CHANGE_NEWLINK = 10 }
	[System.Flags]
	public enum SetParamsFlags { None = 0, SPF_Nothing = 0, SF_PTS = 1 }
	[System.Flags]
	public enum ExportFlags { MD_EXPORTFLAG_TEXTASTEXT = 1, MD_EXPORTFLAG_NOBACKGROUND = 2, ExportScaleToFit = 4, ExportClipped = 8, ExportLandscape = 0x10, ExportUnits = 0x20 }
	[System.Flags]
	public enum MoveFlags { MD_MOVEFLAG_UNDO = 1, MD_MOVEFLAG_NOTEXTSCALE = 2, MF_ABSOLUTE = 4 }
	[System.Flags]
	public enum PictureFlags { MD_PICTUREFLAG_NOBACKGROUND = 1, mddrsfTransparent = 1, MD_PICTUREFLAG_EXPORTTEXT = 2, MD_PICTUREFLAG_EXPORTLINKS = 4, PF_LOADREDLINE = 8, mdpfPreview = 0x10, PF_DefaultEdit = 0x20, PF_NOSCALE = 0x40 }
	public enum ClipboardFormat { MDMETAONLY = 0, MD_PASTEFROM_METADRAW = 0, MD_PASTEFROM_METASTYLE = 0, CF_METAFILE_1 = 1, MetaFile = 1 }
	public enum MousePointer { MD_POINTER_ARROW = 0, MP_ARROW = 0, mdmpArrow = 0, MD_POINTER_CROSS = 1, mdmpCross = 1, Custom = 2, mdmpUserCursor = 2 }
	[System.Flags]
	public enum EditFlags { PermitRedit = 1, MD_EDITFLAG_ROTATE = 2, MD_EDITFLAG_TEXTEDIT = 4, PermitCopy = 8, EF_DISABLEALLGROUPS = 0x10 }
	[System.Flags]
	public enum HitTestFlags { SEARCH_ANY = 0, SHOW_UNEDITABLE = 1, MD_HitId = 2 }
	public enum PictureType { mdAutoDetect = 0, MD_PICTURETYPE_DXF = 1, mddtDXF = 1, MD_PICTURETYPE_TIFF = 2, mddtTiff1Bit = 2 }
	public enum LinkStyle { MD_LINKSTYLE_NONE = 0, MD_LINKSTYLE_ORTHOGONAL = 1, Both = 2 }
	public enum ScaleUnits { MD_UNITS_MM = 0, MM = 0, Pixels = 1, SCALE_PIXELS = 1, mduCentimeter = 2 }
	[System.Flags]
	public enum LinkFlags { LinkFlags_None = 0, OVERREX_ARROW_V_LEVEL4 = 1 }
	public enum GridView { MD_GRID_HIDE = 0, MD_GRID_SHOW = 1 }
	public enum ObjZone { Selection = 2, All = 4 }
	public enum EventMasks { MDE_NATIVE_CONTROL_EVENTS = 0, MDE_SEND_ALL_EVENTS = 1, MD_EVENTMASK_ALL = 1 }
	public enum ScrollBarStyle { SBS_SIMPLE = 0, MD_SCROLLBARS_AUTO = 1, mdsbsHoriVert = 1 }
	public enum AutoScaleMode { MD_AUTOSCALE_NONE = 0, SCALE_OFF = 0 }
	public enum ObjHotSpot { MD_OBJHOTSPOT_ALL = 1 }
	public enum ScrollType { mdsmButton3 = 1 }
	public enum GridStyle { MD_GRIDSTYLE_DOTS = 1 }
	public enum HotSpot { MD_HOTSPOT_ENTER = 1 }
	public enum LinkType { MD_LINKTYPE_LINE = 0 }
	[System.Flags]
	public enum ObjStatus { Selectable = 1 }
}
