// Stand-in for the commercial BTIS.MetaDraw drawing control: plain painting of the objects and
// the mouse: a click selects, a drag moves the selection, and in a drawing mode a press, drag and
// release adds one object of that mode's type.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BTIS.MetaDraw
{
	public partial class MetaDraw
	{
		private Point? _press, _drag;
		private bool _moving;
		private MDObject _hotspot, _building;
		private TextBox _editor;

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			if (!_redraw) return;
			float s = Scale;
			GraphicsState st = g.Save();
			g.ScaleTransform(s, s);
			g.TranslateTransform(-PicXOfs, -PicYOfs);
			if (GridShow == GridView.MD_GRID_SHOW && GridWidth > 0 && GridHeight > 0 && PicWidth / GridWidth < 400 && PicHeight / GridHeight < 400)
				using (Brush b = new SolidBrush(GridColor))
					for (int x = 0; x <= PicWidth; x += GridWidth)
						for (int y = 0; y <= PicHeight; y += GridHeight)
							g.FillRectangle(b, x, y, 1.5f / s, 1.5f / s);
			DrawAll(g, s, true);
			if (_press.HasValue && _drag.HasValue && !_moving)
				using (Pen p = new Pen(Color.Gray, 1 / s) { DashStyle = DashStyle.Dash })
					g.DrawRectangle(p, Rect(_press.Value, _drag.Value));
			g.Restore(st);
			base.OnPaint(e);
		}

		private static Rectangle Rect(Point a, Point b) { return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y)); }

		// Draws in logical units; s is the pixels per logical unit of the target.
		private void DrawAll(Graphics g, float s, bool marks)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			if (_pendingPicture != null) DrawPicture(g, _pendingPicture, _pendingPictureBounds, s);
			foreach (MDObject o in _objects) Draw(g, o, s, marks);
		}

		private float LogicPerMm
		{
			get
			{
				float unitsPerLogic = OrigWidth > 0 && PicWidth > 0 ? OrigWidth / PicWidth : 0.01f;
				float mmPerUnit = ScaleUnits == ScaleUnits.Pixels ? 25.4f / 96f : ScaleUnits == ScaleUnits.mduCentimeter ? 10f : 1f;
				return 1f / (unitsPerLogic * mmPerUnit);
			}
		}

		private float TextLogicPerMm { get { return OrigWidth > 0 && PicWidth > 0 ? PicWidth / OrigWidth : LogicPerMm; } }

		private void Draw(Graphics g, MDObject o, float s, bool marks)
		{
			if ((!o.Visible && !ShowInvisible) || o.Collapsed) return;
			Rectangle r = BoundsOf(o);
			int dash = (int)o.LineStyle & 0xF;
			using (Pen pen = new Pen(o.LineColor, Math.Max(o.LineWidth * LogicPerMm * 0.1f, 1 / s)))
			using (Brush fill = new SolidBrush(o.FillColor))
			{
				if (dash == 1) pen.DashStyle = DashStyle.Dash;
				else if (dash == 2) pen.DashStyle = DashStyle.Dot;
				else if (dash == 3) pen.DashStyle = DashStyle.DashDot;
				else if (dash == 4) pen.DashStyle = DashStyle.DashDotDot;
				bool line = dash != 5, filled = o.FillStyle != FillStyle.Transparent;
				Point[] pts = o.Points.ToArray();
				switch (o.Type)
				{
					case ObjectTypes.Rectangle:
						if (filled) g.FillRectangle(fill, r);
						if (line) g.DrawRectangle(pen, r);
						break;
					case ObjectTypes.Ellipse:
					case ObjectTypes.MD_OBJECTTYPE_HOTSPOT:
						if (filled) g.FillEllipse(fill, r);
						if (line) g.DrawEllipse(pen, r);
						break;
					case ObjectTypes.Arc:
					case ObjectTypes.Pie:
						if (r.Width <= 0 || r.Height <= 0) break;
						// With its two end points, an arc runs counter-clockwise on the ellipse centred at
						// the bounds' bottom-left corner, with the bounds' width and height as radii.
						Rectangle e = r;
						float start = o.Type == ObjectTypes.Arc ? 180 : 270, sweep = o.Type == ObjectTypes.Arc ? 180 : 90;
						if (pts.Length >= 2)
						{
							e = new Rectangle(r.Left - r.Width, r.Top, 2 * r.Width, 2 * r.Height);
							start = (float)(Math.Atan2((pts[0].Y - r.Bottom) / (double)r.Height, (pts[0].X - r.Left) / (double)r.Width) * 180 / Math.PI);
							sweep = (float)(Math.Atan2((pts[1].Y - r.Bottom) / (double)r.Height, (pts[1].X - r.Left) / (double)r.Width) * 180 / Math.PI) - start;
							while (sweep >= 0) sweep -= 360;
						}
						if (o.Type == ObjectTypes.Pie && filled) g.FillPie(fill, e, start, sweep);
						if (o.Type == ObjectTypes.Pie && line) g.DrawPie(pen, e, start, sweep);
						else if (line) g.DrawArc(pen, e, start, sweep);
						break;
					case ObjectTypes.Polygon:
						if (pts.Length > 2) { if (filled) g.FillPolygon(fill, pts); if (line) g.DrawPolygon(pen, pts); }
						break;
					default:
						if (o.IsText) DrawText(g, o, r);
						else if (o.IsPicture) { if (o.Picture != null) DrawPicture(g, o.Picture, r, s); else g.DrawRectangle(pen, r); }
						else if (o.IsGroup) foreach (MDObject c in o.Children) Draw(g, c, s, false);
						else if (line && pts.Length >= 2) g.DrawLines(pen, pts);
						else if (line) g.DrawLine(pen, r.Location, new Point(r.Right, r.Bottom));
						break;
				}
			}
			if (marks && o.Selected)
			{
				float m = 5 / s;
				using (Brush b = new SolidBrush(Color.Blue))
					foreach (Point p in new[] { r.Location, new Point(r.Right, r.Y), new Point(r.X, r.Bottom), new Point(r.Right, r.Bottom) })
						g.FillRectangle(b, p.X - m / 2, p.Y - m / 2, m, m);
			}
		}

		private void DrawText(Graphics g, MDObject o, Rectangle r)
		{
			if (string.IsNullOrEmpty(o.Text)) return;
			FontStyle fs = (o.Bold || o.TextStyle == TextStyle.TXS_BOLD ? FontStyle.Bold : 0) | (o.Italic ? FontStyle.Italic : 0)
				| (o.Underline ? FontStyle.Underline : 0) | (o.Strikethru ? FontStyle.Strikeout : 0);
			// Font points are of the program's millimetre, the page's logical width over its original width
			// whatever the scale units (a drawing's title block has 100 units per mm, a diagram 1).
			float em = Math.Max(0.01f, o.FontSize * 25.4f / 72f * TextLogicPerMm);
			using (Font f = new Font(o.FontName ?? "Arial", em, fs, GraphicsUnit.Pixel))
			using (Brush b = new SolidBrush(o.TextColor))
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = o.TextHAlign == TextHAlign.Center ? StringAlignment.Center : o.TextHAlign == TextHAlign.Right ? StringAlignment.Far : StringAlignment.Near;
				sf.LineAlignment = o.TextVAlign == TextVAlign.Center ? StringAlignment.Center : o.TextVAlign == TextVAlign.Top ? StringAlignment.Near : StringAlignment.Far;
				if (r.Width <= 0 || r.Height <= 0)
				{
					SizeF size = g.MeasureString(o.Text, f);
					r = new Rectangle(r.X, r.Y, (int)size.Width + 1, (int)size.Height + 1);
				}
				if (o.TextStyle == TextStyle.Box) using (Pen p = new Pen(o.LineColor)) g.DrawRectangle(p, r);
				// Placed by hand at a point: Mono's printer Graphics drops text laid out in a rectangle.
				SizeF t = g.MeasureString(o.Text, f);
				float x = sf.Alignment == StringAlignment.Center ? r.X + (r.Width - t.Width) / 2 : sf.Alignment == StringAlignment.Far ? r.Right - t.Width : r.X;
				float y = sf.LineAlignment == StringAlignment.Center ? r.Y + (r.Height - t.Height) / 2 : sf.LineAlignment == StringAlignment.Far ? r.Bottom - t.Height : r.Y;
				g.DrawString(o.Text, f, b, x, y);
			}
		}

		private void DrawPicture(Graphics g, byte[] data, Rectangle r, float s)
		{
			if (data.Length > 4 && data[0] == 0x89 && data[1] == (byte)'P')
			{
				using (MemoryStream ms = new MemoryStream(data))
				using (Image img = Image.FromStream(ms))
					g.DrawImage(img, r);
				return;
			}
			List<PointF[]> lines = Dxf.Lines(data);
			Rectangle ext = Dxf.Extent(lines);
			float sx = ext.Width == 0 ? 1 : (float)r.Width / ext.Width, sy = ext.Height == 0 ? 1 : (float)r.Height / ext.Height;
			using (Pen p = new Pen(Color.Black, 1 / s))
				foreach (PointF[] l in lines)
					g.DrawLine(p, r.X + (l[0].X - ext.X) * sx, r.Y + (l[0].Y - ext.Y) * sy, r.X + (l[1].X - ext.X) * sx, r.Y + (l[1].Y - ext.Y) * sy);
		}
		#endregion

		#region Mouse and keys
		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
		}

		private int Mode { get { return (int)EditMode; } }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			CommitEditor();
			if (e.Button == MouseButtons.Left && Mode != 1)
			{
				_press = _drag = ClientToLogic(e.Location);
				_moving = false;
				if (Mode == 0)
				{
					MDObject hit = HitTest(e.Location);
					bool add = (ModifierKeys & (Keys.Shift | Keys.Control)) != 0;
					if (hit != null)
					{
						if (!add && !hit.Selected) foreach (MDObject o in AllObjects()) o.Selected = false;
						hit.Selected = add ? !hit.Selected : true;
						_moving = hit.Selected;
						if (HitObject != null) { _current = hit.Handle; HitObject(this, new HitObjectEventArgs()); }
						RaiseChange(hit.Selected ? ChangeType.AfterSelect : ChangeType.AfterDeselect, hit.Selected ? SELECTION : hit.Handle);
						_current = hit.Handle;
					}
					else if (Selected().Count > 0)
					{
						foreach (MDObject o in AllObjects()) o.Selected = false;
						RaiseChange(ChangeType.AfterDeselect, 0);
					}
				}
				Invalidate();
			}
			else if (e.Button == MouseButtons.Left && HitObject != null)
			{
				// With editing off a click still tells the owner which object it hit.
				MDObject hit = HitTest(e.Location);
				if (hit != null) { _current = hit.Handle; HitObject(this, new HitObjectEventArgs()); }
			}
			base.OnMouseDown(e);
		}

		// A double click ends a polyline or polygon being drawn, or opens the object under the mouse.
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			if (_building != null) { EndBuilding(); base.OnMouseDoubleClick(e); return; }
			MDObject hit = e.Button == MouseButtons.Left && Mode == 0 ? HitTest(e.Location) : null;
			if (hit != null)
			{
				hit.Opened = true;
				RaiseChange(ChangeType.Opened, hit.Handle);
			}
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_press.HasValue) { _drag = ClientToLogic(e.Location); Invalidate(); }
			else if (HotSpots && OnHotSpot != null)
			{
				MDObject hit = HitTest(e.Location);
				if (hit != null && hit.Type != ObjectTypes.MD_OBJECTTYPE_HOTSPOT && hit.HotSpot == 0) hit = null;
				if (hit != _hotspot)
				{
					if (_hotspot != null && _byHandle.ContainsKey(_hotspot.Handle)) { _current = _hotspot.Handle; OnHotSpot(this, new HotSpotEventArgs(0)); }
					_hotspot = hit;
					if (hit != null) { _current = hit.Handle; OnHotSpot(this, new HotSpotEventArgs(HotSpot.MD_HOTSPOT_ENTER)); }
					Invalidate();
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_press.HasValue && e.Button == MouseButtons.Left)
			{
				Point a = _press.Value, b = ClientToLogic(e.Location);
				_press = _drag = null;
				if (_moving)
				{
					if (a != b) { MoveObjects(b.X - a.X, b.Y - a.Y, 0); RaiseChange(ChangeType.Move, SELECTION); }
				}
				else if (Mode == 11 && a != b) Zoom(Rect(a, b));
				else if (Mode == 3 || Mode == 4) AddVertex(Snap(a), Snap(b));
				else if (Mode > 1) Draw(a, b);
				_moving = false;
				Invalidate();
			}
			base.OnMouseUp(e);
		}

		private void Zoom(Rectangle r)
		{
			if (r.Width == 0 || r.Height == 0) return;
			ZoomFactor *= Math.Min(ClientSize.Width / (r.Width * Scale), ClientSize.Height / (r.Height * Scale));
			PicXOfs = r.X;
			PicYOfs = r.Y;
		}

		private static readonly Dictionary<int, ObjectTypes> ModeTypes = new Dictionary<int, ObjectTypes>
		{
			{ 2, ObjectTypes.Line }, { 3, ObjectTypes.PolyLine }, { 4, ObjectTypes.Polygon }, { 5, ObjectTypes.Rectangle },
			{ 6, ObjectTypes.Ellipse }, { 7, ObjectTypes.Bezier }, { 8, ObjectTypes.Arc }, { 9, ObjectTypes.Pie },
			{ 10, ObjectTypes.Text }, { 12, ObjectTypes.Dim }, { 13, ObjectTypes.Text }
		};

		// One object of the drawing mode's type, from the press to the release point.
		private void Draw(Point a, Point b)
		{
			ObjectTypes t;
			if (!ModeTypes.TryGetValue(Mode, out t)) return;
			a = Snap(a);
			b = Snap(b);
			if (HasPoints(t)) AddObject(t, a.X, a.Y, b.X, b.Y);
			else AddObject(t, Rect(a, b));
			MDObject o = Cur;
			if (o.IsText) { o.Text = ""; OpenEditor(o); }
			RaiseChange(ChangeType.InsertObject, o.Handle);
			// The object is finished at once; a text once its text is typed (CommitEditor).
			if (!o.IsText && _byHandle.ContainsKey(o.Handle)) RaiseChange(ChangeType.AfterInsert, o.Handle);
			if (_byHandle.ContainsKey(o.Handle)) _current = o.Handle;
		}

		private Point Snap(Point p)
		{
			if (!GridAlign || GridWidth <= 0 || GridHeight <= 0) return p;
			return new Point((int)Math.Round((double)p.X / GridWidth) * GridWidth, (int)Math.Round((double)p.Y / GridHeight) * GridHeight);
		}

		// A polyline or polygon takes a point at each click (a drag gives its first side) until a double click.
		private void AddVertex(Point a, Point b)
		{
			if (_building == null || !_byHandle.ContainsKey(_building.Handle))
			{
				AddObject(ModeTypes[Mode], a.X, a.Y, b.X, b.Y);
				_building = Cur;
				return;
			}
			_building.Points.Add(b);
			_building.FitBoundsToPoints();
			_current = _building.Handle;
		}

		private void EndBuilding()
		{
			MDObject o = _building;
			_building = null;
			for (int i = o.Points.Count - 1; i > 0; i--) if (o.Points[i] == o.Points[i - 1]) o.Points.RemoveAt(i);
			o.FitBoundsToPoints();
			RaiseChange(ChangeType.InsertObject, o.Handle);
			if (_byHandle.ContainsKey(o.Handle)) RaiseChange(ChangeType.AfterInsert, o.Handle);
			if (_byHandle.ContainsKey(o.Handle)) _current = o.Handle;
			Invalidate();
		}

		// A plain in-place box for the text of a new text object.
		private void OpenEditor(MDObject o)
		{
			Rectangle r = BoundsOf(o);
			_editor = new TextBox { Location = LogicToClient(r.Location), Width = Math.Max(80, LogicToClientX(r.Right) - LogicToClientX(r.X)), Tag = o };
			_editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CommitEditor(); };
			_editor.Leave += (s, e) => CommitEditor();
			Controls.Add(_editor);
			_editor.Focus();
		}

		private void CommitEditor()
		{
			TextBox box = _editor;
			if (box == null) return;
			_editor = null;
			MDObject o = (MDObject)box.Tag;
			o.Text = box.Text;
			Controls.Remove(box);
			box.Dispose();
			if (_byHandle.ContainsKey(o.Handle)) RaiseChange(ChangeType.Change, o.Handle);
			if (_byHandle.ContainsKey(o.Handle)) RaiseChange(ChangeType.AfterInsert, o.Handle);
			Invalidate();
		}
		#endregion
	}
}
