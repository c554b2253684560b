// Stand-in for the commercial BTIS.MetaDraw drawing control, which no registry serves. It keeps
// the drawing's objects in memory and does plainly what the program asks of it: the Current
// cursor and ObjMove, objects with their geometry, styles and tags, find by tag, groups, links,
// undo, SaveData/LoadData in its own binary format, a clipboard between controls, painting,
// TIFF and a minimal DXF, and drawing one object by mouse in the drawing modes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BTIS.MetaDraw
{
	public partial class MetaDraw : Control, ISupportInitialize
	{
		private const int PAGE = 5, SELECTION = 2, CURRENT = 3, FOUND = 4, ALL = 1, LINE_TEMPLATE = 7, TEXT_TEMPLATE = 8;
		// A string tag matches from its start under the default and the case-exact flags, so a
		// symbol's ID finds its numbered hotspots ("SHS_SYM_x" finds "SHS_SYM_x_0").
		private const int FindPrefix = 0x21, FindNextFlag = 0x2, FindSelect = 0x4000;

		private readonly List<MDObject> _objects = new List<MDObject>();
		private readonly Dictionary<int, MDObject> _byHandle = new Dictionary<int, MDObject>();
		private readonly MDObject _page = new MDObject { Handle = PAGE, Type = ObjectTypes.ObjContainer };
		private readonly MDObject _lineTemplate = new MDObject { Handle = LINE_TEMPLATE, Type = ObjectTypes.Line };
		private readonly MDObject _textTemplate = new MDObject { Handle = TEXT_TEMPLATE, Type = ObjectTypes.Text };
		private List<MDObject> _found = new List<MDObject>();
		private List<MDObject> _walk = new List<MDObject>();
		private bool _walkSelection;
		private int _current, _nextHandle = 11;
		private byte[] _pendingPicture;
		private Rectangle _pendingPictureBounds;
		private readonly LinkedList<byte[]> _undo = new LinkedList<byte[]>();
		private readonly Stack<byte[]> _redo = new Stack<byte[]>();
		private bool _grouping, _groupSaved, _redraw = true;
		private static byte[] _clipboard;
		private static float _clipboardPerMm;

		public MetaDraw()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = Color.White;
			PicWidth = PicHeight = 10000;
			ZoomFactor = 1;
			UndoLevels = 20;
			HitSensitivity = 4;
			GridWidth = GridHeight = 100;
			GridColor = Color.LightGray;
			_textTemplate.LineStyle = LineStyle.Invisible;
			_textTemplate.FillStyle = _lineTemplate.FillStyle = FillStyle.Transparent;
		}

		public void BeginInit() { }
		public void EndInit() { }

		#region Events
		public event ChangeEventHandler Change;
		public event HotSpotEventHandler OnHotSpot;
		public event HitObjectEventHandler HitObject;

		private void RaiseChange(ChangeType type, int current)
		{
			_current = current;
			if (Change != null) Change(this, new ChangeEventArgs(type));
		}
		#endregion

		#region Objects and the cursor
		private MDObject Obj(int h)
		{
			MDObject o;
			if (h > 10) return _byHandle.TryGetValue(h, out o) ? o : null;
			switch (h)
			{
				case PAGE: return _page;
				case SELECTION: return AllObjects().FirstOrDefault(x => x.Selected); // the selection handle acts on the selected object
				case LINE_TEMPLATE: return _lineTemplate;
				case TEXT_TEMPLATE: return _textTemplate;
				default: return null;
			}
		}

		private MDObject Cur { get { return Obj(_current); } }

		private IEnumerable<MDObject> AllObjects() { return _objects.SelectMany(o => o.Flatten()); }
		private List<MDObject> Selected() { return AllObjects().Where(o => o.Selected).ToList(); }

		private List<MDObject> ListOf(MDObject o) { return o == null || o.Parent == null ? _objects : o.Parent.Children; }

		private void Register(MDObject o)
		{
			foreach (MDObject x in o.Flatten())
			{
				if (x.Handle <= 10 || _byHandle.ContainsKey(x.Handle)) x.Handle = _nextHandle++;
				else _nextHandle = Math.Max(_nextHandle, x.Handle + 1);
				_byHandle[x.Handle] = x;
			}
		}

		private void Unregister(MDObject o) { foreach (MDObject x in o.Flatten()) _byHandle.Remove(x.Handle); }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ObjHandle Current
		{
			// Read back, the selection handle names the selected object it acts on.
			get { MDObject o = Cur; return _current == SELECTION && o != null ? o.Handle : _current; }
			set { _current = value; }
		}

		public void ObjMove(ObjMove how)
		{
			MDObject cur = Cur;
			List<MDObject> list;
			int i;
			switch ((int)how)
			{
				case 1: // first of the list Current names: the selection, the last find, or the objects beside Current
				case 4:
					// Still on the first object a find made current: the walk goes over what it found.
					bool found = _current == FOUND || (_found.Count > 0 && cur == _found[0]);
					// Past the end of a walk of the selection, the next walk goes over the selection again.
					_walkSelection = _current == SELECTION || (_current == 0 && _walkSelection);
					list = _walkSelection ? Selected() : found ? _found.Where(o => _byHandle.ContainsKey(o.Handle)).ToList()
						: cur != null && cur.Handle > 10 ? ListOf(cur) : _objects;
					_walk = new List<MDObject>(list);
					_current = list.Count == 0 ? 0 : ((int)how == 1 ? list[0] : list[list.Count - 1]).Handle;
					break;
				case 2:
				case 3:
					list = cur != null && _walk.Contains(cur) ? _walk : ListOf(cur);
					i = cur == null ? -1 : list.IndexOf(cur);
					if (i < 0) i = (int)how == 2 ? -1 : list.Count;
					i += (int)how == 2 ? 1 : -1;
					_current = i >= 0 && i < list.Count ? list[i].Handle : 0;
					break;
				case 5:
				case 6:
					list = cur == null ? new List<MDObject>() : cur.Handle == PAGE ? _objects : cur.Children;
					_walk = new List<MDObject>(list);
					_current = list.Count == 0 ? 0 : ((int)how == 5 ? list[0] : list[list.Count - 1]).Handle;
					break;
				case 7:
				case 10:
				case 11:
					// Next selected goes on from Current only inside a walk of the selection; from an
					// object deselected on the way, at the next one of the walk still selected.
					bool walking = _walkSelection && cur != null && _walk.Contains(cur);
					list = Selected();
					if ((int)how == 10) i = 0;
					else if ((int)how == 11) i = list.Count - 1;
					else i = !walking ? 0 : list.Contains(cur) ? list.IndexOf(cur) + 1 : list.IndexOf(_walk.Skip(_walk.IndexOf(cur) + 1).FirstOrDefault(o => o.Selected));
					_walk = list;
					_walkSelection = true;
					_current = i >= 0 && i < list.Count ? list[i].Handle : 0;
					break;
				case 8:
					_current = cur == null || cur.Parent == null ? PAGE : cur.Parent.Handle;
					break;
				case 9:
					_current = PAGE;
					break;
				case 13: // back to the selected object; with none selected Current stays
				case 14: // the first selected object, outside any walk of the selection
					List<MDObject> sel = Selected();
					if (sel.Count > 0 || (int)how == 14) _current = sel.Count > 0 ? sel[0].Handle : 0;
					if ((int)how == 14) _walkSelection = false;
					break;
			}
		}

		[Browsable(false)]
		public ObjectTypes ObjType
		{
			get { MDObject o = Cur; return o == null ? ObjectTypes.OT_NULL : o.Type; }
			set
			{
				MDObject o = Cur;
				if (o == null) return;
				// An ellipse made a polygon or polyline keeps its outline as points.
				if (o.Type == ObjectTypes.Ellipse && HasPoints(value) && o.Points.Count == 0)
					for (int i = 0; i < 36; i++)
						o.Points.Add(new Point(o.Bounds.X + (int)Math.Round(o.Bounds.Width / 2.0 * (1 + Math.Cos(i * Math.PI / 18))), o.Bounds.Y + (int)Math.Round(o.Bounds.Height / 2.0 * (1 + Math.Sin(i * Math.PI / 18)))));
				o.Type = value;
				Invalidate();
			}
		}

		public int get_ObjCount(ObjHandle which)
		{
			switch ((int)which)
			{
				case ALL: return AllObjects().Count();
				case SELECTION: return Selected().Count;
				case CURRENT: return Cur != null && _current > 10 ? 1 : 0;
				case FOUND: return _found.Count(o => _byHandle.ContainsKey(o.Handle));
				case PAGE: return _objects.Count;
				default: MDObject c = Obj(which); return c == null ? 0 : c.Children.Count;
			}
		}

		private MDObject NewObject(ObjectTypes t, Rectangle r)
		{
			MDObject o = new MDObject { Type = t, Bounds = r };
			bool text = o.IsText;
			o.CopyStyle(text ? _textTemplate : _lineTemplate);
			if (o.IsPicture && _pendingPicture != null) { o.Picture = _pendingPicture; _pendingPicture = null; }
			return o;
		}

		private void Insert(MDObject o)
		{
			SaveUndo();
			Register(o);
			_objects.Add(o);
			_current = o.Handle;
			Invalidate();
		}

		public void AddObject(ObjectTypes t) { AddObject(t, Rectangle.Empty); }
		public void AddObject(ObjectTypes t, Point p) { AddObject(t, new Rectangle(p, Size.Empty)); }
		public void AddObject(ObjectTypes t, Rectangle r) { Insert(NewObject(t, Normal(r))); }
		public void AddObject(ObjectTypes t, int x1, int y1, int x2, int y2)
		{
			MDObject o = NewObject(t, Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2)));
			if (HasPoints(t)) { o.Points.Add(new Point(x1, y1)); o.Points.Add(new Point(x2, y2)); }
			Insert(o);
		}

		private static Rectangle Normal(Rectangle r)
		{
			return Rectangle.FromLTRB(Math.Min(r.Left, r.Right), Math.Min(r.Top, r.Bottom), Math.Max(r.Left, r.Right), Math.Max(r.Top, r.Bottom));
		}

		private static bool HasPoints(ObjectTypes t)
		{
			switch (t)
			{
				case ObjectTypes.Line: case ObjectTypes.PolyLine: case ObjectTypes.OTFreehand: case ObjectTypes.Polygon:
				case ObjectTypes.Bezier: case ObjectTypes.BezierArc: case ObjectTypes.Link: case ObjectTypes.Dim: case ObjectTypes.OT_ARCPOL:
					return true;
				default: return false;
			}
		}

		private void Detach(MDObject o)
		{
			ListOf(o).Remove(o);
			Unregister(o);
			foreach (MDObject l in AllObjects().Where(x => x.LinkFrom == o.Handle || x.LinkTo == o.Handle).ToList())
				if (l != o && _byHandle.ContainsKey(l.Handle)) Detach(l);
		}

		public void RemoveObject(ObjHandle h)
		{
			List<MDObject> gone;
			switch ((int)h)
			{
				case SELECTION: gone = Selected(); break;
				case CURRENT: gone = Cur != null && _current > 10 ? new List<MDObject> { Cur } : new List<MDObject>(); break;
				case FOUND: gone = _found.ToList(); break;
				default: MDObject o = Obj(h); gone = o != null && o.Handle > 10 ? new List<MDObject> { o } : new List<MDObject>(); break;
			}
			if (gone.Count == 0) return;
			SaveUndo();
			foreach (MDObject o in gone)
				if (_byHandle.ContainsKey(o.Handle)) Detach(o);
			if (!_byHandle.ContainsKey(_current) && _current > 10) _current = 0;
			Invalidate();
		}

		public void Clear()
		{
			_objects.Clear();
			_byHandle.Clear();
			_found.Clear();
			_walk.Clear();
			_page.Tags.Clear();
			_current = 0;
			_undo.Clear();
			_redo.Clear();
			Invalidate();
		}

		[Browsable(false)]
		public ObjHandle LinkLabel
		{
			get { MDObject o = Cur; return o == null ? 0 : o.Label; }
			set { MDObject o = Cur; if (o != null) o.Label = value; }
		}

		[Browsable(false)]
		public int ObjNumber { get { return _current; } }

		public void ObjectsHitTest(Point p, HitTestFlags f) { ObjectsHitTest(p.X, p.Y, f); }
		public void ObjectsHitTest(int x, int y, HitTestFlags f)
		{
			MDObject hit = HitTest(new Point(x, y));
			_current = hit == null ? 0 : hit.Handle;
		}

		// Client coordinates; of the visible top-level objects whose bounds, widened by
		// HitSensitivity pixels, hold the point, the smallest (so a frame round the sheet does not
		// hide what lies on it), the topmost among equals; one whose own bounds hold the point keeps
		// it from a smaller one below that only the widening reaches (a hotspot over a link's end).
		// A link is not hit on the objects it joins.
		private MDObject HitTest(Point client)
		{
			Point p = ClientToLogic(client);
			int tol = (int)Math.Ceiling(HitSensitivity / Scale) + 1;
			MDObject hit = null;
			long best = long.MaxValue;
			bool inside = false;
			for (int i = _objects.Count - 1; i >= 0; i--)
			{
				MDObject o = _objects[i];
				Rectangle b = BoundsOf(o);
				bool own = b.Contains(p);
				b.Inflate(tol, tol);
				long area = (long)b.Width * b.Height;
				if (o.Type == ObjectTypes.Link && new[] { Obj(o.LinkFrom), Obj(o.LinkTo) }.Any(e => e != null && BoundsOf(e).Contains(p))) continue;
				if (o.Visible && b.Contains(p) && area < best && (own || !inside)) { hit = o; best = area; inside = own; }
			}
			return hit;
		}

		[Browsable(false)]
		public int ObjLinkCount { get { return LinksOf(_current).Count; } }

		public ObjHandle get_ObjLinks(int index)
		{
			List<MDObject> l = LinksOf(_current);
			return index >= 0 && index < l.Count ? l[index].Handle : 0;
		}

		private List<MDObject> LinksOf(int h)
		{
			return AllObjects().Where(o => o.Type == ObjectTypes.Link && (o.LinkFrom == h || o.LinkTo == h)).ToList();
		}

		public void CreateLink(ObjHandle from, ObjHandle to, LinkType type)
		{
			MDObject a = Obj(from), b = Obj(to);
			if (a == null || b == null) throw new CMetaDrawException(CMetaDrawException.InvalidHandle, "Invalid handle");
			MDObject l = NewObject(ObjectTypes.Link, Rectangle.Empty);
			l.LinkFrom = a.Handle;
			l.LinkTo = b.Handle;
			UpdateLink(l);
			Insert(l);
		}

		private Point Centre(Rectangle r) { return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); }

		private void UpdateLink(MDObject l)
		{
			MDObject a = Obj(l.LinkFrom), b = Obj(l.LinkTo);
			if (a == null || b == null) return;
			l.Points.Clear();
			l.Points.Add(Centre(BoundsOf(a)));
			l.Points.Add(Centre(BoundsOf(b)));
			l.FitBoundsToPoints();
		}
		#endregion

		#region Tags
		public object get_ObjTags(string name)
		{
			MDObject o = Cur;
			object v;
			return o != null && name != null && o.Tags.TryGetValue(name, out v) ? v : null;
		}

		public void set_ObjTags(string name, object value)
		{
			MDObject o = Cur;
			if (o == null || name == null) return;
			if (value == null) o.Tags.Remove(name);
			else o.Tags[name] = value;
		}

		/// <summary>
		/// Finds the objects, inside groups too, whose tag matches: true matches any value, a string
		/// matches exactly, or as a prefix with the flags that ask for one. Current goes to the first
		/// match (with FindNext, to the match after Current) and the count is returned.
		/// </summary>
		public int FindObjectTags(string name, object value, FindTagsFlags flags)
		{
			int f = (int)flags;
			List<MDObject> matches = new List<MDObject>();
			foreach (MDObject o in AllObjects())
			{
				object v;
				if (!o.Tags.TryGetValue(name, out v) || v == null) continue;
				bool ok;
				if (value is bool && (bool)value) ok = !(v is bool) || (bool)v;
				else if (value is string)
					ok = (f & FindPrefix) != 0 ? v.ToString().StartsWith((string)value, StringComparison.Ordinal) : v.ToString() == (string)value;
				else ok = Equals(v, value) || (value != null && value.ToString() == v.ToString());
				if (ok) matches.Add(o);
			}
			// Selecting finds select whole objects (not the shapes inside a matched symbol) and, as
			// setting ObjSelected, raise no event.
			if ((f & FindSelect) != 0)
			{
				foreach (MDObject o in matches) if (o.Parent == null) o.Selected = true;
				Invalidate();
			}
			if ((f & FindNextFlag) != 0)
			{
				int i = matches.IndexOf(Cur) + 1;
				_current = i > 0 && i < matches.Count ? matches[i].Handle : 0;
				return i > 0 ? matches.Count - i : 0;
			}
			_found = matches;
			_current = matches.Count > 0 ? matches[0].Handle : 0;
			return matches.Count;
		}
		#endregion

		#region Geometry of the current object
		private Rectangle BoundsOf(MDObject o)
		{
			if (o == _page) return _pendingPicture != null ? _pendingPictureBounds : new Rectangle(0, 0, PicWidth, PicHeight);
			if (o.Type == ObjectTypes.Link) UpdateLink(o);
			return o.Bounds;
		}

		public Rectangle ObjGetBounds(CoordType ct)
		{
			MDObject o = Cur;
			if (o == null) return Rectangle.Empty;
			return o.Collapsed ? Rectangle.Empty : BoundsOf(o);
		}

		public void ObjSetBounds(Rectangle r, CoordType ct)
		{
			MDObject o = Cur;
			if (o == null || o.Handle <= 10) return;
			SaveUndo();
			// Empty bounds hide the object where it is; bounds set again bring it back into them.
			o.Collapsed = r.IsEmpty;
			if (!o.Collapsed) o.Fit(Normal(r));
			Invalidate();
		}

		[Browsable(false)] public int ObjTop { get { return ObjGetBounds(0).Top; } }
		[Browsable(false)] public int ObjLeft { get { return ObjGetBounds(0).Left; } }
		[Browsable(false)] public int ObjRight { get { return ObjGetBounds(0).Right; } }
		[Browsable(false)] public int ObjBottom { get { return ObjGetBounds(0).Bottom; } }

		public object ObjGetParams(int start, int count) { return ObjGetParams(start, count, 0); }
		public object ObjGetParams(int start, int count, CoordType ct)
		{
			MDObject o = Cur;
			List<Point> pts = o == null ? new List<Point>() : o.Points;
			if (count == 0) return pts.Count;
			if (count < 0 || start + count > pts.Count) count = Math.Max(0, pts.Count - start);
			return pts.Skip(start).Take(count).ToArray();
		}

		public void ObjSetParams(int start, int count, object points) { ObjSetParams(start, count, points, 0); }
		public void ObjSetParams(int start, int count, object points, SetParamsFlags f)
		{
			MDObject o = Cur;
			if (o == null || o.Handle <= 10) return;
			SaveUndo();
			Point[] pts = points as Point[];
			if (pts == null)
			{
				// No points and a negative count remove the vertex at start.
				if (start >= 0 && start < o.Points.Count) o.Points.RemoveAt(start);
			}
			else
			{
				if (count < 0) count = pts.Length;
				for (int i = 0; i < Math.Min(count, pts.Length); i++)
				{
					if (start + i < o.Points.Count) o.Points[start + i] = pts[i];
					else o.Points.Add(pts[i]);
				}
			}
			// Arcs and pies keep their bounds: their points only mark where they start and end.
			if (o.Type != ObjectTypes.Arc && o.Type != ObjectTypes.Pie) o.FitBoundsToPoints();
			Invalidate();
		}

		[Browsable(false)]
		public float ObjRotation
		{
			get { MDObject o = Cur; return o == null ? 0 : o.Rotation; }
			set { MDObject o = Cur; if (o != null) o.Rotation = value; }
		}

		[Browsable(false)]
		public int ObjResolution
		{
			get { MDObject o = Cur; return o == null ? 1440 : o.Resolution; }
			set { MDObject o = Cur; if (o != null) o.Resolution = value; }
		}

		private List<MDObject> Targets()
		{
			List<MDObject> l = _objects.Where(o => o.Selected).ToList();
			if (l.Count == 0 && Cur != null && _current > 10) l.Add(Cur);
			return l;
		}

		public void MoveObjects(Point delta, MoveFlags f) { MoveObjects(delta.X, delta.Y, f); }
		public void MoveObjects(int dx, int dy, MoveFlags f)
		{
			List<MDObject> l = Targets();
			if (l.Count == 0) return;
			SaveUndo();
			if ((f & MoveFlags.MF_ABSOLUTE) != 0)
			{
				Rectangle u = Union(l);
				dx -= u.X;
				dy -= u.Y;
			}
			foreach (MDObject o in l) o.Offset(dx, dy);
			Invalidate();
		}

		private Rectangle Union(IEnumerable<MDObject> l)
		{
			Rectangle u = Rectangle.Empty;
			bool first = true;
			foreach (MDObject o in l) { u = first ? BoundsOf(o) : Rectangle.Union(u, BoundsOf(o)); first = false; }
			return u;
		}

		public void RotateObjects(Point center, float angle, CoordType ct)
		{
			List<MDObject> l = Targets();
			if (l.Count == 0) return;
			SaveUndo();
			double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
			foreach (MDObject o in l)
				o.Transform(p => new Point(center.X + (int)Math.Round((p.X - center.X) * cos - (p.Y - center.Y) * sin),
					center.Y + (int)Math.Round((p.X - center.X) * sin + (p.Y - center.Y) * cos)));
			Invalidate();
		}
		#endregion

		#region State flags
		[Browsable(false)]
		public bool ObjSelected
		{
			get { MDObject o = Cur; return o != null && o.Selected; }
			set
			{
				MDObject o = Cur;
				// Cleared on the selection handle, the whole selection is cleared.
				if (_current == SELECTION && !value) foreach (MDObject x in Selected()) x.Selected = false;
				else if (o != null && o.Handle > 10) o.Selected = value;
				Invalidate();
			}
		}

		[Browsable(false)]
		public bool ObjVisible
		{
			get { MDObject o = Cur; return o != null && o.Visible; }
			set { MDObject o = Cur; if (o != null) o.Visible = value; Invalidate(); }
		}

		[Browsable(false)]
		public bool ObjOpened
		{
			get { MDObject o = Cur; return o != null && o.Opened; }
			set { MDObject o = Cur; if (o != null) o.Opened = value; }
		}

		[Browsable(false)]
		public ObjHotSpot ObjHotSpot
		{
			get { MDObject o = Cur; return o == null ? 0 : o.HotSpot; }
			set { MDObject o = Cur; if (o != null) o.HotSpot = value; }
		}

		[Browsable(false)]
		public ObjStatus ObjStatus
		{
			get { MDObject o = Cur; return o == null ? 0 : o.Status; }
			set { MDObject o = Cur; if (o != null) o.Status = value; }
		}
		#endregion

		#region Styles of the current object (of the template for the next drawn object)
		// The page's styles are those of the next objects drawn.
		private MDObject StyleTarget { get { MDObject o = Cur; return o == null || o == _page ? _lineTemplate : o; } }
		private void Restyle(Action<MDObject> set) { set(StyleTarget); Invalidate(); }

		[Browsable(false)] public TextVAlign TextVAlign { get { return StyleTarget.TextVAlign; } set { Restyle(o => o.TextVAlign = value); } }
		[Browsable(false)] public TextHAlign TextHAlign { get { return StyleTarget.TextHAlign; } set { Restyle(o => o.TextHAlign = value); } }
		[Browsable(false)] public TextStyle TextStyle { get { return StyleTarget.TextStyle; } set { Restyle(o => o.TextStyle = value); } }
		[Browsable(false)] public float FontSize { get { return StyleTarget.FontSize; } set { Restyle(o => o.FontSize = value); } }
		[Browsable(false)] public float FontWidth { get { return StyleTarget.FontWidth; } set { Restyle(o => o.FontWidth = value); } }
		[Browsable(false)] public string FontName { get { return StyleTarget.FontName; } set { Restyle(o => o.FontName = value); } }
		[Browsable(false)] public bool FontBold { get { return StyleTarget.Bold; } set { Restyle(o => o.Bold = value); } }
		[Browsable(false)] public bool FontItalic { get { return StyleTarget.Italic; } set { Restyle(o => o.Italic = value); } }
		[Browsable(false)] public bool FontStrikethru { get { return StyleTarget.Strikethru; } set { Restyle(o => o.Strikethru = value); } }
		[Browsable(false)] public bool FontUnderline { get { return StyleTarget.Underline; } set { Restyle(o => o.Underline = value); } }
		[Browsable(false)] public float LineWidth { get { return StyleTarget.LineWidth; } set { Restyle(o => o.LineWidth = value); } }
		[Browsable(false)] public Color LineColor { get { return StyleTarget.LineColor; } set { Restyle(o => o.LineColor = value); } }
		[Browsable(false)] public LineStyle LineStyle { get { return StyleTarget.LineStyle; } set { Restyle(o => o.LineStyle = value); } }
		[Browsable(false)] public Color FillColor { get { return StyleTarget.FillColor; } set { Restyle(o => o.FillColor = value); } }
		[Browsable(false)] public FillStyle FillStyle { get { return StyleTarget.FillStyle; } set { Restyle(o => o.FillStyle = value); } }
		[Browsable(false)] public Color TextColor { get { return StyleTarget.TextColor; } set { Restyle(o => o.TextColor = value); } }

		/// <summary>The text of the current object, not the control's caption.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new string Text
		{
			get { MDObject o = Cur; return o == null ? null : o.Text; }
			set { MDObject o = Cur; if (o != null) o.Text = value; Invalidate(); }
		}

		public void set_LinkStyle(LinkIndex end, LinkStyle style) { MDObject o = Cur; if (o != null) o.LinkStyles[(int)end & 3] = style; }
		public LinkStyle get_LinkStyle(LinkIndex end) { MDObject o = Cur; return o == null ? 0 : o.LinkStyles[(int)end & 3]; }
		public void set_LinkFlags(LinkIndex end, LinkFlags flags) { MDObject o = Cur; if (o != null) o.LinkFlags[(int)end & 3] = flags; }
		public LinkFlags get_LinkFlags(LinkIndex end) { MDObject o = Cur; return o == null ? 0 : o.LinkFlags[(int)end & 3]; }
		public void set_LinkLength(LinkIndex end, float length) { MDObject o = Cur; if (o != null) o.LinkLengths[(int)end & 3] = length; }
		public void set_LinkWidth(LinkIndex end, float width) { MDObject o = Cur; if (o != null) o.LinkWidths[(int)end & 3] = width; }
		#endregion

		#region Page, view and interaction settings (kept as set)
		private float _zoom = 1;
		// Kept to thousandths (a percentage with one decimal), so steps of 0.2 land on 0.2 exactly.
		[Browsable(false)] public float ZoomFactor { get { return _zoom; } set { _zoom = value > 0 ? Math.Max(0.001f, (float)Math.Round(value, 3)) : 1; Invalidate(); } }
		private EditMode _editMode;
		// Another mode ends a polyline or polygon being drawn.
		[Browsable(false)] public EditMode EditMode { get { return _editMode; } set { _editMode = value; if (_building != null) EndBuilding(); } }
		[Browsable(false)] public int PicWidth { get; set; }
		[Browsable(false)] public int PicHeight { get; set; }
		[Browsable(false)] public bool Redraw { get { return _redraw; } set { _redraw = value; if (value) Invalidate(); } }
		[Browsable(false)] public bool GridAlign { get; set; }
		[Browsable(false)] public ScaleUnits ScaleUnits { get; set; }
		[Browsable(false)] public PictureFlags PictureOptions { get; set; }
		[Browsable(false)] public float OrigWidth { get; set; }
		[Browsable(false)] public float OrigHeight { get; set; }
		[Browsable(false)] public float PicXOfs { get; set; }
		[Browsable(false)] public float PicYOfs { get; set; }
		[Browsable(false)] public MousePointer MousePointer { get; set; }
		[Browsable(false)] public EditFlags EditFlags { get; set; }
		[Browsable(false)] public bool HotSpots { get; set; }
		[Browsable(false)] public bool WarningForUnsupportedOperatingSystem { get; set; }
		[Browsable(false)] public int GridHeight { get; set; }
		[Browsable(false)] public int GridWidth { get; set; }
		[Browsable(false)] public ExportFlags ExportOptions { get; set; }
		[Browsable(false)] public ScrollBarStyle ScrollBars { get; set; }
		[Browsable(false)] public GridView GridShow { get; set; }
		[Browsable(false)] public int PicLeft { get; set; }
		[Browsable(false)] public int PicTop { get; set; }
		[Browsable(false)] public EventMasks EventMask { get; set; }
		[Browsable(false)] public MDPicture MouseCursor { get; set; }
		[Browsable(false)] public bool ZoomCentering { get; set; }
		[Browsable(false)] public AutoScaleMode AutoScale { get; set; }
		[Browsable(false)] public bool ShowInvisible { get; set; }
		[Browsable(false)] public int HitSensitivity { get; set; }
		[Browsable(false)] public ScrollType ScrollMouse { get; set; }
		[Browsable(false)] public float PicXSize { get; set; }
		[Browsable(false)] public float PicYSize { get; set; }
		[Browsable(false)] public GridStyle GridStyle { get; set; }
		[Browsable(false)] public Color GridColor { get; set; }
		[Browsable(false)] public bool ScrollCheck { get; set; }
		[Browsable(false)] public int ClipTop { get; set; }
		[Browsable(false)] public int ClipLeft { get; set; }
		[Browsable(false)] public int ClipWidth { get; set; }
		[Browsable(false)] public int ClipHeight { get; set; }
		[Browsable(false)] public int ClientWidth { get { return ClientSize.Width; } }
		[Browsable(false)] public int ClientHeight { get { return ClientSize.Height; } }
		#endregion

		#region Coordinates
		// Client pixels per logical unit: the page is OrigWidth scale units wide in PicWidth logical units.
		private float Scale
		{
			get
			{
				float unitsPerLogic = OrigWidth > 0 && PicWidth > 0 ? OrigWidth / PicWidth : 0.01f;
				float pixelsPerUnit = ScaleUnits == ScaleUnits.Pixels ? 1f : ScaleUnits == ScaleUnits.mduCentimeter ? 96f / 2.54f : 96f / 25.4f;
				return unitsPerLogic * pixelsPerUnit * ZoomFactor;
			}
		}

		public int ClientToLogicX(int x) { return (int)Math.Round(x / Scale + PicXOfs); }
		public int ClientToLogicY(int y) { return (int)Math.Round(y / Scale + PicYOfs); }
		public Point ClientToLogic(Point p) { return new Point(ClientToLogicX(p.X), ClientToLogicY(p.Y)); }
		public int LogicToClientX(int x) { return (int)Math.Round((x - PicXOfs) * Scale); }
		public int LogicToClientY(int y) { return (int)Math.Round((y - PicYOfs) * Scale); }
		public Point LogicToClient(Point p) { return new Point(LogicToClientX(p.X), LogicToClientY(p.Y)); }
		#endregion

		#region Undo and redo
		[Browsable(false)] public int UndoLevels { get; set; }

		/// <summary>While set, the changes that follow undo as one step.</summary>
		[Browsable(false)]
		public bool UndoGrouping
		{
			get { return _grouping; }
			set { _grouping = value; _groupSaved = false; }
		}

		/// <summary>Steps that can be undone; setting 0 forgets them.</summary>
		[Browsable(false)]
		public int UndoAvailable
		{
			get { return _undo.Count; }
			set { if (value == 0) _undo.Clear(); }
		}

		[Browsable(false)]
		public int RedoAvailable
		{
			get { return _redo.Count; }
			set { if (value == 0) _redo.Clear(); }
		}

		private void SaveUndo()
		{
			if (UndoLevels <= 0 || (_grouping && _groupSaved)) return;
			_groupSaved = _grouping;
			_undo.AddLast(Snapshot());
			while (_undo.Count > UndoLevels) _undo.RemoveFirst();
			_redo.Clear();
		}

		private byte[] Snapshot() { using (MemoryStream ms = new MemoryStream()) { WriteObjects(ms, _objects, false); return ms.ToArray(); } }

		private void Restore(byte[] data)
		{
			_objects.Clear();
			_byHandle.Clear();
			using (MemoryStream ms = new MemoryStream(data))
				foreach (MDObject o in ReadObjects(ms, false)) { Register(o); _objects.Add(o); }
			_current = 0;
			Invalidate();
		}

		public void Undo(int steps)
		{
			for (int i = 0; i < steps && _undo.Count > 0; i++)
			{
				_redo.Push(Snapshot());
				Restore(_undo.Last.Value);
				_undo.RemoveLast();
			}
		}

		public void Redo(int steps)
		{
			for (int i = 0; i < steps && _redo.Count > 0; i++)
			{
				_undo.AddLast(Snapshot());
				Restore(_redo.Pop());
			}
		}
		#endregion

		#region Persistence, pictures and the clipboard
		private const int Magic = 0x4D444431;

		private void WriteObjects(Stream s, IList<MDObject> objects, bool withPage)
		{
			BinaryWriter w = new BinaryWriter(s);
			w.Write(Magic);
			w.Write(withPage);
			if (withPage)
			{
				w.Write(PicWidth); w.Write(PicHeight); w.Write(OrigWidth); w.Write(OrigHeight);
				w.Write((int)ScaleUnits); w.Write(GridWidth); w.Write(GridHeight);
				MDObject.WriteTags(w, _page.Tags);
			}
			w.Write(objects.Count);
			foreach (MDObject o in objects) o.Write(w);
			w.Flush();
		}

		private List<MDObject> ReadObjects(Stream s, bool toPage)
		{
			BinaryReader r = new BinaryReader(s);
			if (r.ReadInt32() != Magic) throw new CMetaDrawException(CMetaDrawException.InvalidHandle, "Not a drawing of this control");
			if (r.ReadBoolean())
			{
				int pw = r.ReadInt32(), ph = r.ReadInt32();
				float ow = r.ReadSingle(), oh = r.ReadSingle();
				int su = r.ReadInt32(), gw = r.ReadInt32(), gh = r.ReadInt32();
				Dictionary<string, object> tags = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				MDObject.ReadTags(r, tags);
				if (toPage)
				{
					PicWidth = pw; PicHeight = ph; OrigWidth = ow; OrigHeight = oh; ScaleUnits = (ScaleUnits)su; GridWidth = gw; GridHeight = gh;
					_page.Tags = tags;
				}
			}
			int n = r.ReadInt32();
			List<MDObject> l = new List<MDObject>();
			for (int i = 0; i < n; i++) l.Add(MDObject.Read(r));
			return l;
		}

		public void SaveData(string path)
		{
			try { using (FileStream fs = File.Create(path)) SaveData(fs); }
			catch (IOException e) { throw new CMetaDrawException(CMetaDrawException.FileInUse, e.Message); }
		}

		public void SaveData(Stream s) { WriteObjects(s, _objects, true); }

		public void LoadData(string path)
		{
			using (FileStream fs = File.OpenRead(path))
			{
				Clear();
				foreach (MDObject o in ReadObjects(fs, true)) { Register(o); _objects.Add(o); }
			}
			Invalidate();
		}

		// Objects pasted in keep their tags; they get new handles, and links follow their ends.
		private void PasteObjects(byte[] data)
		{
			if (data == null) return;
			List<MDObject> l;
			using (MemoryStream ms = new MemoryStream(data)) l = ReadObjects(ms, false);
			SaveUndo();
			foreach (MDObject o in AllObjects()) o.Selected = false;
			Dictionary<int, int> map = new Dictionary<int, int>();
			foreach (MDObject o in l)
				foreach (MDObject x in o.Flatten()) { int old = x.Handle; x.Handle = _nextHandle++; map[old] = x.Handle; _byHandle[x.Handle] = x; }
			foreach (MDObject o in l)
			{
				foreach (MDObject x in o.Flatten())
				{
					int h;
					if (map.TryGetValue(x.LinkFrom, out h)) x.LinkFrom = h;
					if (map.TryGetValue(x.LinkTo, out h)) x.LinkTo = h;
					if (map.TryGetValue(x.Label, out h)) x.Label = h;
				}
				o.Selected = true;
				_objects.Add(o);
				_current = o.Handle;
			}
			Invalidate();
		}

		public void CopyToClipboard(ClipboardFormat f, PictureSource src)
		{
			// The selection; otherwise the current object, or the whole page when none is current.
			List<MDObject> l = src == PictureSource.MD_SOURCE_OBJECTS ? Selected().Where(o => o.Parent == null || !o.Parent.Selected).ToList()
				: Cur != null && Cur.Handle > 10 ? new List<MDObject> { Cur } : _objects;
			if (l.Count == 0) l = _objects;
			using (MemoryStream ms = new MemoryStream()) { WriteObjects(ms, l, false); _clipboard = ms.ToArray(); }
			_clipboardPerMm = OrigWidth > 0 && PicWidth > 0 ? TextLogicPerMm : 0;
		}

		// Objects copied from a page of another scale come in at this page's: the geometry in its
		// units per millimetre, the texts at their sizes.
		public void PasteFromClipboard(ClipboardFormat f, PictureSource src)
		{
			int n = _objects.Count;
			PasteObjects(_clipboard);
			float k = _clipboardPerMm > 0 && OrigWidth > 0 && PicWidth > 0 ? TextLogicPerMm / _clipboardPerMm : 1;
			if (k != 1) foreach (MDObject o in _objects.Skip(n)) o.Transform(p => new Point((int)Math.Round(p.X * k), (int)Math.Round(p.Y * k)));
		}

		/// <summary>A copy of the current object; set, it is added to this control and becomes current.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object PictureClip
		{
			get
			{
				MDObject o = Cur;
				if (o == null || o.Handle <= 10) return null;
				using (MemoryStream ms = new MemoryStream()) { WriteObjects(ms, new List<MDObject> { o }, false); return ms.ToArray(); }
			}
			set { PasteObjects(value as byte[]); }
		}

		public void LoadPicture(object source, PictureSource src) { LoadPicture(source, src, PictureType.mdAutoDetect); }

		/// <summary>
		/// Loads a DXF or an image; the next picture object added takes it, and until then the page
		/// shows it and has its size. A bitmap source is placed at once as a selected picture object.
		/// </summary>
		public void LoadPicture(object source, PictureSource src, PictureType type)
		{
			string path = source as string;
			if (string.IsNullOrEmpty(path) && !(source is Image))
			{
				_pendingPicture = null;
				Invalidate();
				return;
			}
			Rectangle size;
			byte[] data = PictureData(source, out size);
			if (src == PictureSource.CF_BITMAP)
			{
				foreach (MDObject o in AllObjects()) o.Selected = false;
				MDObject p = NewObject(ObjectTypes.ObjPicture, size);
				p.Picture = data;
				p.Selected = true;
				Insert(p);
				return;
			}
			_pendingPicture = data;
			_pendingPictureBounds = size;
			Invalidate();
		}

		private byte[] PictureData(object source, out Rectangle size)
		{
			string path = source as string;
			if (path != null && Path.GetExtension(path).Equals(".dxf", StringComparison.OrdinalIgnoreCase))
			{
				byte[] data = File.ReadAllBytes(path);
				size = Dxf.Extent(Dxf.Lines(data));
				return data;
			}
			using (Image img = path != null ? Image.FromStream(new MemoryStream(File.ReadAllBytes(path))) : (Image)((Image)source).Clone())
			using (MemoryStream ms = new MemoryStream())
			{
				img.Save(ms, ImageFormat.Png);
				size = new Rectangle(0, 0, (int)(img.Width / Scale * ZoomFactor), (int)(img.Height / Scale * ZoomFactor));
				return ms.ToArray();
			}
		}

		/// <summary>Writes a TIFF drawn as the screen is, or a minimal DXF of the objects.</summary>
		public void SavePicture(string path, PictureSource src, PictureType type)
		{
			try
			{
				if (type == PictureType.MD_PICTURETYPE_DXF)
					File.WriteAllText(path, Dxf.Write(AllObjects().Where(o => o.Visible && !o.IsGroup), BoundsOf), System.Text.Encoding.ASCII);
				else
				{
					// The selection's extent (the page without one) at 200 dots per inch of the
					// program's millimetre, or the screen as it is; 1 bit deep for the bilevel type.
					List<MDObject> sel = Selected();
					Rectangle area = src == PictureSource.mddsSelection && sel.Count > 0 ? Union(sel) : new Rectangle(0, 0, PicWidth, PicHeight);
					if (src == PictureSource.MD_SOURCE_SCREEN) area = Rectangle.FromLTRB(ClientToLogicX(0), ClientToLogicY(0), ClientToLogicX(ClientSize.Width), ClientToLogicY(ClientSize.Height));
					float s = Math.Min(200 / 25.4f / TextLogicPerMm, 8000f / Math.Max(1, Math.Max(area.Width, area.Height)));
					using (Bitmap bmp = new Bitmap(Math.Max(1, (int)(area.Width * s)), Math.Max(1, (int)(area.Height * s))))
					{
						using (Graphics g = Graphics.FromImage(bmp))
						{
							g.Clear(Color.White);
							g.ScaleTransform(s, s);
							g.TranslateTransform(-area.X, -area.Y);
							DrawAll(g, s, false);
						}
						if (type == PictureType.mddtTiff1Bit) Tiff1Bit.Write(path, bmp, (int)Math.Round(s * TextLogicPerMm * 25.4f));
						else bmp.Save(path, ImageFormat.Tiff);
					}
				}
			}
			catch (IOException e) { throw new CMetaDrawException(CMetaDrawException.FileInUse, e.Message); }
		}

		/// <summary>
		/// Draws the drawing into a printer's Graphics from the page's corner, at its real size in the
		/// program's millimetres: a whole page (ExportUnits) is fitted to the paper when larger, a
		/// drawing fitted to the sheet (ExportScaleToFit) takes the zoom the program worked out.
		/// </summary>
		public void ExportDC(Graphics g)
		{
			RectangleF paper = g.VisibleClipBounds;
			GraphicsUnit unit = g.PageUnit;
			// A printer's or a preview's page unit is Display, hundredths of an inch.
			float perInch = unit == GraphicsUnit.Display ? 100 : g.DpiX;
			if (paper.Width <= 0 || paper.Height <= 0)
			{
				// Mono's printer Graphics has no clip bounds, and places text in points whatever the
				// page unit: drawn in points, on the default paper.
				g.PageUnit = GraphicsUnit.Point;
				perInch = 72;
				System.Drawing.Printing.PaperSize size = new System.Drawing.Printing.PrinterSettings().DefaultPageSettings.PaperSize;
				paper = new RectangleF(0, 0, size.Width * 0.72f, size.Height * 0.72f);
			}
			float s = perInch / 25.4f / TextLogicPerMm;
			if ((ExportOptions & ExportFlags.ExportUnits) != 0 && PicWidth > 0 && PicHeight > 0)
				s = Math.Min(s, Math.Min(paper.Width / PicWidth, paper.Height / PicHeight));
			else if ((ExportOptions & ExportFlags.ExportScaleToFit) != 0) s *= ZoomFactor;
			GraphicsState st = g.Save();
			g.ScaleTransform(s, s);
			DrawAll(g, s, false);
			g.Restore(st);
			g.PageUnit = unit;
		}
		#endregion

		#region Actions
		public void Action(Actions a)
		{
			List<MDObject> sel = Targets();
			switch (a)
			{
				case Actions.Group:
					sel = sel.Where(o => o.Parent == null).ToList();
					if (sel.Count == 0) return;
					SaveUndo();
					MDObject g = NewObject(ObjectTypes.Group, Union(sel));
					int at = sel.Max(o => _objects.IndexOf(o)) - sel.Count + 1;
					foreach (MDObject o in sel) { _objects.Remove(o); o.Parent = g; o.Selected = false; g.Children.Add(o); }
					Register(g);
					_objects.Insert(Math.Max(0, at), g);
					g.Selected = true;
					_current = g.Handle;
					break;
				case Actions.Ungroup:
					SaveUndo();
					foreach (MDObject grp in sel.Where(o => o.IsGroup && o.Parent == null))
					{
						int i = _objects.IndexOf(grp);
						_objects.Remove(grp);
						_byHandle.Remove(grp.Handle);
						foreach (MDObject c in grp.Children) { c.Parent = null; c.Selected = true; }
						_objects.InsertRange(i, grp.Children);
						grp.Children.Clear();
					}
					// Current names the released objects, which a walk from MD_First then visits.
					_current = SELECTION;
					break;
				case Actions.Top:
				case Actions.SendToBack:
					SaveUndo();
					foreach (MDObject o in a == Actions.Top ? sel : Enumerable.Reverse(sel).ToList())
					{
						List<MDObject> l = ListOf(o);
						l.Remove(o);
						if (a == Actions.Top) l.Add(o); else l.Insert(0, o);
					}
					break;
				case Actions.ED_MOVEUP:
				case Actions.ED_MOVEDOWN:
					SaveUndo();
					foreach (MDObject o in sel)
					{
						List<MDObject> l = ListOf(o);
						int i = l.IndexOf(o), j = a == Actions.ED_MOVEUP ? i + 1 : i - 1;
						if (j >= 0 && j < l.Count) { l[i] = l[j]; l[j] = o; }
					}
					break;
				case Actions.RotateLeft:
				case Actions.RotateRight:
				case Actions.FlipX:
				case Actions.FlipY:
					if (sel.Count == 0) return;
					SaveUndo();
					Point c0 = Centre(Union(sel));
					Func<Point, Point> f;
					// As the program's own point maths reads them: RotateLeft turns clockwise on the screen
					// (y grows downwards), FlipY (ED_FLIPRIGHT) mirrors left to right, FlipX top to bottom.
					if (a == Actions.RotateLeft) f = p => new Point(c0.X - (p.Y - c0.Y), c0.Y + (p.X - c0.X));
					else if (a == Actions.RotateRight) f = p => new Point(c0.X + (p.Y - c0.Y), c0.Y - (p.X - c0.X));
					else if (a == Actions.FlipY) f = p => new Point(2 * c0.X - p.X, p.Y);
					else f = p => new Point(p.X, 2 * c0.Y - p.Y);
					foreach (MDObject o in sel) o.Transform(f);
					break;
			}
			Invalidate();
		}
		#endregion
	}
}
