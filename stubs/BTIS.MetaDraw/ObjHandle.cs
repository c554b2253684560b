// Stand-in for the commercial BTIS.MetaDraw drawing control: the object handle.
// Real objects are numbered from 11; 10 and below are the special handles: 0 no object,
// 1 all objects, 2 the selection, 3 the current object, 4 the last FindObjectTags result,
// 5 the page (its count is that of the top-level objects), 7 and 8 the line and text templates.
using System;

namespace BTIS.MetaDraw
{
	/// <summary>
	/// Wraps an int object handle in a value type that converts implicitly to and from int, so
	/// handles and plain numbers can be mixed in comparisons and calls. Equality, hashing, ordering
	/// and text all use only that int, so the many named static handles below are interchangeable
	/// wherever they share a value; most share 0, 2 or 5.
	/// </summary>
	[Serializable]
	public struct ObjHandle : IComparable
	{
		private readonly int _value;

		public ObjHandle(int value) { _value = value; }

		public static readonly ObjHandle Null = new ObjHandle(0);
		public static readonly ObjHandle Disable = new ObjHandle(0);
		public static readonly ObjHandle Empty = new ObjHandle(0);
		public static readonly ObjHandle mdhNull = new ObjHandle(0);
		public static readonly ObjHandle mdohNil = new ObjHandle(0);
		public static readonly ObjHandle MD_Null = new ObjHandle(0);
		public static readonly ObjHandle OH_Nothing = new ObjHandle(0);
		public static readonly ObjHandle hNIL = new ObjHandle(0);
		public static readonly ObjHandle None = new ObjHandle(0);
		public static readonly ObjHandle objNone = new ObjHandle(0);
		public static readonly ObjHandle MD_INVALID_HANDLE = new ObjHandle(0);
		public static readonly ObjHandle MD_HANDLE_HIT = new ObjHandle(0);
		public static readonly ObjHandle HERROR = new ObjHandle(0);
		public static readonly ObjHandle mdHandleInvalid = new ObjHandle(0);
		public static readonly ObjHandle WorkArea = new ObjHandle(0);
		public static readonly ObjHandle MD_Client = new ObjHandle(0);
		public static readonly ObjHandle MDLAYERS = new ObjHandle(0);
		public static readonly ObjHandle OH_Last = new ObjHandle(0);
		public static readonly ObjHandle MD_HANDLE_SELECT = new ObjHandle(2);
		public static readonly ObjHandle SelList = new ObjHandle(2);
		public static readonly ObjHandle mdhSelect = new ObjHandle(2);
		public static readonly ObjHandle MDSELECTED = new ObjHandle(2);
		public static readonly ObjHandle MD_Selected = new ObjHandle(2);
		public static readonly ObjHandle ObjSelected = new ObjHandle(2);
		public static readonly ObjHandle CURRENT_SHAPE = new ObjHandle(2);
		public static readonly ObjHandle OH_SELECTION = new ObjHandle(2);
		public static readonly ObjHandle OH_Ungrouped = new ObjHandle(2);
		public static readonly ObjHandle OH_CURRENT = new ObjHandle(3);
		public static readonly ObjHandle mdHandleCurrent = new ObjHandle(2);
		public static readonly ObjHandle mdHandleNext = new ObjHandle(5); // counted from the page (RefreshDisegno): its objects
		public static readonly ObjHandle All = new ObjHandle(4);
		public static readonly ObjHandle mdohObjTag = new ObjHandle(4);
		public static readonly ObjHandle MD_HANDLE_PAGE = new ObjHandle(5);
		public static readonly ObjHandle MD_BACKGROUND_HANDLE = new ObjHandle(5);
		public static readonly ObjHandle mdHandleFirst = new ObjHandle(5);
		public static readonly ObjHandle mdhInitial = new ObjHandle(5);
		public static readonly ObjHandle OH_PAGE = new ObjHandle(5);
		public static readonly ObjHandle objFirst = new ObjHandle(5);
		public static readonly ObjHandle ObjFirst = new ObjHandle(5);
		public static readonly ObjHandle Dwg = new ObjHandle(5);
		public static readonly ObjHandle CurrentDC3 = new ObjHandle(5);
		public static readonly ObjHandle Model = new ObjHandle(5);
		public static readonly ObjHandle OH_EDIT = new ObjHandle(5);
		public static readonly ObjHandle MD_All = new ObjHandle(5);
		public static readonly ObjHandle hComp = new ObjHandle(5);
		public static readonly ObjHandle OH_VARIABLES = new ObjHandle(5);
		public static readonly ObjHandle MDGROUPS = new ObjHandle(5);
		public static readonly ObjHandle ObjLine = new ObjHandle(7);
		public static readonly ObjHandle ObjText = new ObjHandle(8);

		public static implicit operator ObjHandle(int value) { return new ObjHandle(value); }
		public static implicit operator int(ObjHandle handle) { return handle._value; }
		public static bool operator ==(ObjHandle a, ObjHandle b) { return a._value == b._value; }
		public static bool operator !=(ObjHandle a, ObjHandle b) { return a._value != b._value; }
		public override bool Equals(object obj) { return obj is ObjHandle && ((ObjHandle)obj)._value == _value; }
		public override int GetHashCode() { return _value; }
		public int CompareTo(object obj) { return _value.CompareTo(((ObjHandle)obj)._value); }
		public override string ToString() { return _value.ToString(); }
	}
}
