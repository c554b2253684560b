// Stand-in for the commercial BTIS.MetaDraw drawing control: the minimal DXF it writes and the
// LINE and CIRCLE entities it reads back for a picture's size and drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BTIS.MetaDraw
{
	internal static class Dxf
	{
		private static string F(double v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }

		private static void Pair(StringBuilder sb, int code, string value)
		{
			sb.Append(code.ToString().PadLeft(3)).Append("\r\n").Append(value).Append("\r\n");
		}

		private static void Line(StringBuilder sb, Point a, Point b)
		{
			Pair(sb, 0, "LINE"); Pair(sb, 8, "0");
			Pair(sb, 10, F(a.X)); Pair(sb, 20, F(-a.Y)); Pair(sb, 30, "0");
			Pair(sb, 11, F(b.X)); Pair(sb, 21, F(-b.Y)); Pair(sb, 31, "0");
		}

		/// <summary>The HEADER section (with $INSUNITS, which the program patches), then one entity per object.</summary>
		public static string Write(IEnumerable<MDObject> objects, Func<MDObject, Rectangle> bounds)
		{
			StringBuilder sb = new StringBuilder();
			Pair(sb, 0, "SECTION"); Pair(sb, 2, "HEADER");
			Pair(sb, 9, "$ACADVER"); Pair(sb, 1, "AC1009");
			Pair(sb, 9, "$INSUNITS"); Pair(sb, 70, "1");
			Pair(sb, 9, "$MEASUREMENT"); Pair(sb, 70, "1");
			Pair(sb, 0, "ENDSEC");
			Pair(sb, 0, "SECTION"); Pair(sb, 2, "ENTITIES");
			foreach (MDObject o in objects)
			{
				Rectangle r = bounds(o);
				if (o.IsText)
				{
					Pair(sb, 0, "TEXT"); Pair(sb, 8, "0");
					Pair(sb, 10, F(r.X)); Pair(sb, 20, F(-r.Bottom)); Pair(sb, 30, "0");
					Pair(sb, 40, F(Math.Max(1, r.Height))); Pair(sb, 1, o.Text ?? "");
				}
				else if (o.Type == ObjectTypes.Ellipse || o.Type == ObjectTypes.MD_OBJECTTYPE_HOTSPOT)
				{
					Pair(sb, 0, "CIRCLE"); Pair(sb, 8, "0");
					Pair(sb, 10, F(r.X + r.Width / 2.0)); Pair(sb, 20, F(-(r.Y + r.Height / 2.0))); Pair(sb, 30, "0");
					Pair(sb, 40, F(Math.Max(r.Width, r.Height) / 2.0));
				}
				else
				{
					List<Point> p = o.Points.Count >= 2 ? o.Points : new List<Point> { r.Location, new Point(r.Right, r.Y), new Point(r.Right, r.Bottom), new Point(r.X, r.Bottom) };
					bool closed = o.Points.Count < 2 || o.Type == ObjectTypes.Polygon;
					for (int i = 0; i + 1 < p.Count; i++) Line(sb, p[i], p[i + 1]);
					if (closed && p.Count > 2) Line(sb, p[p.Count - 1], p[0]);
				}
			}
			Pair(sb, 0, "ENDSEC");
			Pair(sb, 0, "EOF");
			return sb.ToString();
		}

		/// <summary>The LINE entities of a DXF file, and its CIRCLE entities as 36 segments, with y pointing down as on the page.</summary>
		public static List<PointF[]> Lines(byte[] data)
		{
			string[] t = Encoding.ASCII.GetString(data).Replace("\r", "").Split('\n');
			List<PointF[]> lines = new List<PointF[]>();
			for (int i = 0; i + 1 < t.Length; i += 2)
			{
				string entity = t[i + 1].Trim();
				if (t[i].Trim() != "0" || (entity != "LINE" && entity != "CIRCLE")) continue;
				double[] v = new double[5];
				for (int j = i + 2; j + 1 < t.Length && t[j].Trim() != "0"; j += 2)
				{
					int k = Array.IndexOf(new[] { "10", "20", "11", "21", "40" }, t[j].Trim());
					double d;
					if (k >= 0 && double.TryParse(t[j + 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) v[k] = d;
				}
				if (entity == "LINE") lines.Add(new[] { new PointF((float)v[0], (float)-v[1]), new PointF((float)v[2], (float)-v[3]) });
				else
					for (int n = 0; n < 36; n++)
					{
						double a = n * Math.PI / 18, b = (n + 1) * Math.PI / 18;
						lines.Add(new[] { new PointF((float)(v[0] + v[4] * Math.Cos(a)), (float)-(v[1] + v[4] * Math.Sin(a))), new PointF((float)(v[0] + v[4] * Math.Cos(b)), (float)-(v[1] + v[4] * Math.Sin(b))) });
					}
			}
			return lines;
		}

		public static Rectangle Extent(List<PointF[]> lines)
		{
			if (lines.Count == 0) return new Rectangle(0, 0, 100, 100);
			IEnumerable<PointF> all = lines.SelectMany(l => l);
			float l0 = all.Min(p => p.X), t0 = all.Min(p => p.Y), r0 = all.Max(p => p.X), b0 = all.Max(p => p.Y);
			return Rectangle.FromLTRB((int)Math.Floor(l0), (int)Math.Floor(t0), (int)Math.Ceiling(r0), (int)Math.Ceiling(b0));
		}
	}
}
