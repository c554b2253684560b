/*
 * Cell holding a Font object, with its value typed as Font.
 */
using SourceGrid.Cells;
using System.Drawing;

namespace CalmeRex.Classes.Grid
{
    class GridFont:Cell
    {
        public GridFont(System.Drawing.Font _font) : base(_font, typeof(System.Drawing.Font))
        {
        }
    }
}
