/*
 * Cell that shows only the given image and holds no value.
 */
using SourceGrid.Cells;
using SourceGrid.Cells.Editors;

namespace CalmeRex.Classes.Grid
{
    class GridImage:Cell
    {
        public GridImage(System.Drawing.Image img)
        {
            this.Image = img;
        }
    }
}
