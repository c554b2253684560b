/*
 * Cell showing a point as "X; Y" text, e.g. (3, 4) gives "3; 4".
 */
using System.Drawing;

namespace CalmeRex.Classes.Grid
{
    class GridPoint:SourceGrid.Cells.Cell
    {
        public GridPoint(PointF _pt):base(_pt.X + "; " + _pt.Y, typeof(string))
        {
        }
    }
}
