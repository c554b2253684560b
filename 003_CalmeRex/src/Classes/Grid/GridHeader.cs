/*
 * Column header cell with the system control background, the given text alignment, and resizing
 * and automatic sorting turned off. A Bitmap argument is shown as the header image with empty
 * text; any other value becomes the caption.
 */
using System.Drawing;

namespace CalmeRex.Classes.Grid
{
    public class GridHeader : SourceGrid.Cells.ColumnHeader
    {

        public GridHeader(object val, DevAge.Drawing.ContentAlignment ca)
            : base(val.GetType() == typeof(Bitmap) ? "" : val)
        {
            SourceGrid.Cells.Views.ColumnHeader view1 = new SourceGrid.Cells.Views.ColumnHeader();

            if (val.GetType() == typeof(Bitmap))
            {
                this.Image = (Bitmap)val;
            }

            view1.BackColor = SystemColors.Control;

            view1.TextAlignment = ca;

            View = view1;
            this.ResizeEnabled = false;
            this.AutomaticSortEnabled = false;
        }
    }
}
