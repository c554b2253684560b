/*
 * Converts colors, points and rectangles to and from comma-separated text, converts between
 * integer and floating-point coordinates, and measures how wide a string is drawn. On any failure
 * the parsers return Color.Black, Point.Empty or Rectangle.Empty, so a bad string cannot be told
 * apart from a stored black or zero value.
 */
using System;
using System.Drawing;

namespace CalmeRex.Classes.Utils
{
    class GraphicUtils
    {
        /// <summary>
        /// "255,128,0" gives Color.FromArgb(255, 128, 0). Null input, fewer than three parts,
        /// non-numeric parts or values outside 0..255 (rejected by FromArgb) all give Black; extra
        /// parts are ignored.
        /// </summary>
        public static Color RGBToColor(string _rgb)
        {
            try
            {
                string[] sRgb = _rgb.Split(new char[] { ',' });
                int r = Convert.ToInt16(sRgb[0]);
                int g = Convert.ToInt16(sRgb[1]);
                int b = Convert.ToInt16(sRgb[2]);
                return Color.FromArgb(r, g, b);
            }
            catch (Exception)
            {
            }
            return Color.Black;
        }

        public static string ColorToRGB(Color _colore)
        {
            // Alpha is not written, so a color converted to text and back comes back fully opaque.
            return _colore.R.ToString() + "," + _colore.G + "," + _colore.B;
        }

        public static Point XYToPoint(string _xy)
        {
            try
            {
                string[] xy = _xy.Split(new char[] { ',' });
                int x = Convert.ToInt32(xy[0]);
                int y = Convert.ToInt32(xy[1]);
                return new Point(x, y);
            }
            catch (Exception)
            {
            }

            return Point.Empty;
        }

        public static string PointToXY(Point _pt)
        {
            return _pt.X + "," + _pt.Y;
        }

        public static Rectangle XYWHToRectangle(string _xywh)
        {
            try
            {
                string[] xywh = _xywh.Split(new char[] { ',' });
                int x = Convert.ToInt32(xywh[0]);
                int y = Convert.ToInt32(xywh[1]);
                int w = Convert.ToInt32(xywh[2]);
                int h = Convert.ToInt32(xywh[3]);
                return new Rectangle(x, y, w, h);
            }
            catch (Exception)
            {
            }

            return Rectangle.Empty;
        }

        public static Point PointFToPoint(PointF _pf)
        {
            // The casts truncate toward zero: (2.7, -1.7) becomes (2, -1).
            return new Point((int)_pf.X, (int)_pf.Y);
        }

        public static Point[] PointFToPoint(PointF[] _pfs)
        {
            Point[] pts = new Point[_pfs.Length];
            for (int i = 0; i < _pfs.Length; i++)
            {
                pts[i] = PointFToPoint(_pfs[i]);
            }

            return pts;
        }

        public static PointF PointToPointF(Point _pt)
        {
            return new PointF(_pt.X, _pt.Y);
        }

        public static PointF[] PointToPointF(Point[] _pts)
        {
            PointF[] pfs = new PointF[_pts.Length];
            for (int i = 0; i < _pts.Length; i++)
            {
                pfs[i] = PointToPointF(_pts[i]);
            }

            return pfs;
        }

        /// <summary>
        /// Measures the whole text as one character range inside a 1000×1000 layout box and returns
        /// its right edge plus one, truncated to an int. Text wider than the box wraps, so longer
        /// strings report about that width at most.
        /// </summary>
        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            StringFormat format = new StringFormat();
            RectangleF rect = new RectangleF(0, 0, 1000, 1000);

            System.Drawing.CharacterRange[] ranges = { new System.Drawing.CharacterRange(0, text.Length) };

            format.SetMeasurableCharacterRanges(ranges);

            rect = graphics.MeasureCharacterRanges(text, font, rect, format)[0].GetBounds(graphics);

            return (int)(rect.Right + 1.0f);
        }
    }
}
