/*
 * A ListView that paints each item itself: the item text at the top-left of its bounds, then a
 * black outline around those bounds.
 */
using System.Windows.Forms;

namespace SelvaTec.CustomControls
{
    public class BoxedListView : ListView
    {
        
        public BoxedListView()
            : base()
        { 
            // Without OwnerDraw the base control paints items and OnDrawItem is not called.
            OwnerDraw = true; 
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.Graphics.DrawString(e.Item.Text, e.Item.Font, 
                new System.Drawing.SolidBrush(e.Item.ForeColor),
                e.Bounds.Location);
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, e.Bounds);
        } 
    }
}
