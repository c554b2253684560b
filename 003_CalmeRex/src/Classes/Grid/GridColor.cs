/*
 * Button cell that shows a colour as a small swatch and lets the user pick another. The
 * constructor draws the swatch and attaches a button controller; a click opens a colour dialog,
 * stores the pick in the field and cell value, and redraws.
 */
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells.Controllers;

using Button = SourceGrid.Cells.Button;

namespace CalmeRex.Classes.Grid
{
    public class GridColor : Button
    {
        //The color shown in the cell
        private Color color;

        public GridColor(Color _color)
            : base(_color)
        {
            color = _color;
            drawColor();

            SourceGrid.Cells.Controllers.Button btn = new SourceGrid.Cells.Controllers.Button();
            btn.Executed += Button_Click;
            AddController(btn);
        }

        void Button_Click(object sender, System.EventArgs e)
        {
            using (var dialog = new ColorDialog())
            {
                //Open the dialog on the current color
                dialog.FullOpen = true;
                dialog.Color = color;
                dialog.ShowDialog();
                // The dialog result is not checked; after a cancel the dialog still holds the
                // colour set above, so the value stays the same.
                this.Value = color = dialog.Color;
            }
            drawColor();
        }

        void drawColor()
        {
            //Create new image with desired color and assign it to img
            Bitmap img = new Bitmap(12,12);
            using (Graphics graph = Graphics.FromImage(img))
            {
                graph.FillRectangle(new SolidBrush(color), 0, 0, img.Width, img.Height);
                graph.DrawRectangle(Pens.Black, 0, 0, img.Width, img.Height);
            }
            this.Image = img;
        }
    }
}
