// Stand-in for the commercial BTIS.MetaDraw drawing control: one drawing object in memory, and
// the plain binary form in which SaveData, the clipboard and undo keep objects.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace BTIS.MetaDraw
{
	internal class MDObject
	{
		public int Handle;
		public ObjectTypes Type;
		public Rectangle Bounds;
		public List<Point> Points = new List<Point>();
		public string Text;
		public Color LineColor = Color.Black, FillColor = Color.White, TextColor = Color.Black;
		public float LineWidth = 1, FontSize = 10, FontWidth, Rotation;
		public LineStyle LineStyle;
		public FillStyle FillStyle;
		public TextStyle TextStyle;
		public TextHAlign TextHAlign;
		public TextVAlign TextVAlign;
		public string FontName = "Arial";
		public bool Bold, Italic, Underline, Strikethru;
		public bool Visible = true, Selected, Opened, Collapsed;
		public ObjStatus Status;
		public ObjHotSpot HotSpot;
		public int Resolution = 1440;
		public int LinkFrom, LinkTo, Label;
		public LinkStyle[] LinkStyles = new LinkStyle[4];
		public LinkFlags[] LinkFlags = new LinkFlags[4];
		public float[] LinkLengths = new float[4], LinkWidths = new float[4];
		public byte[] Picture;
		public MDObject Parent;
		public List<MDObject> Children = new List<MDObject>();
		public Dictionary<string, object> Tags = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public bool IsText { get { return Type == ObjectTypes.Text || Type == ObjectTypes.OTTagText || Type == ObjectTypes.mdotSymbolText; } }
		public bool IsGroup { get { return Type == ObjectTypes.Group || Type == ObjectTypes.ObjContainer || Type == ObjectTypes.Symbol || Type == ObjectTypes.MDPATH; } }
		public bool IsPicture { get { return Type == ObjectTypes.ObjPicture || Type == ObjectTypes.OT_METAFILE || Type == ObjectTypes.OTOle || Type == ObjectTypes.MDOT_Pixel; } }

		public IEnumerable<MDObject> Flatten()
		{
			yield return this;
			foreach (MDObject c in Children)
				foreach (MDObject o in c.Flatten())
					yield return o;
		}

		/// <summary>Copies the styles a template object gives to the objects drawn after it.</summary>
		public void CopyStyle(MDObject from)
		{
			LineColor = from.LineColor; FillColor = from.FillColor; TextColor = from.TextColor;
			LineWidth = from.LineWidth; LineStyle = from.LineStyle; FillStyle = from.FillStyle;
			TextStyle = from.TextStyle; TextHAlign = from.TextHAlign; TextVAlign = from.TextVAlign;
			FontName = from.FontName; FontSize = from.FontSize; FontWidth = from.FontWidth;
			Bold = from.Bold; Italic = from.Italic; Underline = from.Underline; Strikethru = from.Strikethru;
		}

		/// <summary>Bounds follow the points of objects that have them.</summary>
		public void FitBoundsToPoints()
		{
			if (Points.Count == 0) return;
			int l = int.MaxValue, t = int.MaxValue, r = int.MinValue, b = int.MinValue;
			foreach (Point p in Points) { l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y); }
			Bounds = Rectangle.FromLTRB(l, t, r, b);
		}

		public void Offset(int dx, int dy)
		{
			Bounds.Offset(dx, dy);
			for (int i = 0; i < Points.Count; i++) Points[i] = new Point(Points[i].X + dx, Points[i].Y + dy);
			foreach (MDObject c in Children) c.Offset(dx, dy);
		}

		/// <summary>Maps every point through f; the bounds become those of the mapped corners.</summary>
		public void Transform(Func<Point, Point> f)
		{
			for (int i = 0; i < Points.Count; i++) Points[i] = f(Points[i]);
			Point a = f(Bounds.Location), b = f(new Point(Bounds.Right, Bounds.Bottom));
			Bounds = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
			foreach (MDObject c in Children) c.Transform(f);
		}

		/// <summary>Moves and scales the object, its points and its children into new bounds.</summary>
		public void Fit(Rectangle to)
		{
			Rectangle from = Bounds;
			double sx = from.Width == 0 ? 1 : (double)to.Width / from.Width;
			double sy = from.Height == 0 ? 1 : (double)to.Height / from.Height;
			Func<Point, Point> f = p => new Point(to.X + (int)Math.Round((p.X - from.X) * sx), to.Y + (int)Math.Round((p.Y - from.Y) * sy));
			for (int i = 0; i < Points.Count; i++) Points[i] = f(Points[i]);
			// Text scales with its box.
			if (IsText && from.Height != 0 && to.Height != 0) FontSize *= (float)sy;
			foreach (MDObject c in Children) c.Fit(Rectangle.FromLTRB(f(c.Bounds.Location).X, f(c.Bounds.Location).Y, f(new Point(c.Bounds.Right, c.Bounds.Bottom)).X, f(new Point(c.Bounds.Right, c.Bounds.Bottom)).Y));
			Bounds = to;
		}

		public void Write(BinaryWriter w)
		{
			w.Write(Handle); w.Write((int)Type);
			w.Write(Bounds.X); w.Write(Bounds.Y); w.Write(Bounds.Width); w.Write(Bounds.Height);
			w.Write(Points.Count);
			foreach (Point p in Points) { w.Write(p.X); w.Write(p.Y); }
			w.Write(Text != null); if (Text != null) w.Write(Text);
			w.Write(LineColor.ToArgb()); w.Write(FillColor.ToArgb()); w.Write(TextColor.ToArgb());
			w.Write(LineWidth); w.Write(FontSize); w.Write(FontWidth); w.Write(Rotation);
			w.Write((int)LineStyle); w.Write((int)FillStyle); w.Write((int)TextStyle); w.Write((int)TextHAlign); w.Write((int)TextVAlign);
			w.Write(FontName ?? ""); w.Write(Bold); w.Write(Italic); w.Write(Underline); w.Write(Strikethru);
			w.Write(Visible); w.Write(Selected); w.Write(Opened); w.Write((int)Status); w.Write((int)HotSpot); w.Write(Resolution);
			w.Write(LinkFrom); w.Write(LinkTo); w.Write(Label);
			for (int i = 0; i < 4; i++) { w.Write((int)LinkStyles[i]); w.Write((int)LinkFlags[i]); w.Write(LinkLengths[i]); w.Write(LinkWidths[i]); }
			w.Write(Picture == null ? -1 : Picture.Length); if (Picture != null) w.Write(Picture);
			WriteTags(w, Tags);
			w.Write(Children.Count);
			foreach (MDObject c in Children) c.Write(w);
		}

		public static MDObject Read(BinaryReader r)
		{
			MDObject o = new MDObject();
			o.Handle = r.ReadInt32(); o.Type = (ObjectTypes)r.ReadInt32();
			o.Bounds = new Rectangle(r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
			int n = r.ReadInt32();
			for (int i = 0; i < n; i++) o.Points.Add(new Point(r.ReadInt32(), r.ReadInt32()));
			if (r.ReadBoolean()) o.Text = r.ReadString();
			o.LineColor = Color.FromArgb(r.ReadInt32()); o.FillColor = Color.FromArgb(r.ReadInt32()); o.TextColor = Color.FromArgb(r.ReadInt32());
			o.LineWidth = r.ReadSingle(); o.FontSize = r.ReadSingle(); o.FontWidth = r.ReadSingle(); o.Rotation = r.ReadSingle();
			o.LineStyle = (LineStyle)r.ReadInt32(); o.FillStyle = (FillStyle)r.ReadInt32(); o.TextStyle = (TextStyle)r.ReadInt32();
			o.TextHAlign = (TextHAlign)r.ReadInt32(); o.TextVAlign = (TextVAlign)r.ReadInt32();
			o.FontName = r.ReadString(); o.Bold = r.ReadBoolean(); o.Italic = r.ReadBoolean(); o.Underline = r.ReadBoolean(); o.Strikethru = r.ReadBoolean();
			o.Visible = r.ReadBoolean(); o.Selected = r.ReadBoolean(); o.Opened = r.ReadBoolean();
			o.Status = (ObjStatus)r.ReadInt32(); o.HotSpot = (ObjHotSpot)r.ReadInt32(); o.Resolution = r.ReadInt32();
			o.LinkFrom = r.ReadInt32(); o.LinkTo = r.ReadInt32(); o.Label = r.ReadInt32();
			for (int i = 0; i < 4; i++) { o.LinkStyles[i] = (LinkStyle)r.ReadInt32(); o.LinkFlags[i] = (LinkFlags)r.ReadInt32(); o.LinkLengths[i] = r.ReadSingle(); o.LinkWidths[i] = r.ReadSingle(); }
			int len = r.ReadInt32(); if (len >= 0) o.Picture = r.ReadBytes(len);
			ReadTags(r, o.Tags);
			n = r.ReadInt32();
			for (int i = 0; i < n; i++) { MDObject c = Read(r); c.Parent = o; o.Children.Add(c); }
			return o;
		}

		// Tag values keep their .NET type: the program unboxes them with direct casts.
		public static void WriteTags(BinaryWriter w, Dictionary<string, object> tags)
		{
			w.Write(tags.Count);
			foreach (KeyValuePair<string, object> t in tags)
			{
				w.Write(t.Key);
				object v = t.Value;
				// An enum keeps its number; unboxing gives it back as the enum.
				if (v is Enum) v = Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
				TypeCode code = v == null ? TypeCode.Empty : System.Type.GetTypeCode(v.GetType());
				if (code == TypeCode.Object || code == TypeCode.DBNull) { code = TypeCode.String; v = v.ToString(); }
				w.Write((int)code);
				switch (code)
				{
					case TypeCode.Empty: break;
					case TypeCode.DateTime: w.Write(((DateTime)v).ToBinary()); break;
					case TypeCode.Char: w.Write((char)v); break;
					default: w.Write(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)); break;
				}
			}
		}

		public static void ReadTags(BinaryReader r, Dictionary<string, object> tags)
		{
			int n = r.ReadInt32();
			for (int i = 0; i < n; i++)
			{
				string key = r.ReadString();
				TypeCode code = (TypeCode)r.ReadInt32();
				object v;
				switch (code)
				{
					case TypeCode.Empty: v = null; break;
					case TypeCode.DateTime: v = DateTime.FromBinary(r.ReadInt64()); break;
					case TypeCode.Char: v = r.ReadChar(); break;
					default: v = Convert.ChangeType(r.ReadString(), code, System.Globalization.CultureInfo.InvariantCulture); break;
				}
				tags[key] = v;
			}
		}
	}
}
