/*
 * A control that fills its whole area with BackColor and then paints its Text turned a quarter
 * turn, so it reads bottom to top. The Text and TextAlign setters store values in fields and
 * invalidate, and resizing also invalidates, so each change repaints. Only the horizontal part of
 * TextAlign (left, center or right) is used, and it places the text along the control's height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTec.CustomControls
{
    #region VerticalLabel Class
    public class VerticalLabel : System.Windows.Forms.Control
    {
        private string labelText;
        private ContentAlignment labelTextAlign;
        private System.ComponentModel.Container components = null;
  
        public VerticalLabel()
        {
            InitializeComponent();
        }
  
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
  
        #region Component Designer generated code
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Size = new System.Drawing.Size(24, 100);
        }
        #endregion
  
        protected override void OnPaint(PaintEventArgs e)
        {
            Color c = this.BackColor;
            Pen pn    = new Pen(c, 0);
            SolidBrush sb = new SolidBrush(c);
            SolidBrush sbText = new SolidBrush(this.ForeColor);
            
            base.OnPaint(e);
  
            float w = Size.Width;
            float h = Size.Height;
            
            e.Graphics.DrawRectangle(pn, 0, 0, w, h);
            e.Graphics.FillRectangle(sb, 0, 0, w, h);

            float offsetX = 0;
            float offsetY = h;
            // Moving the origin to the bottom-left and rotating 270 degrees makes drawing x run up
            // the control and y run right, so X below is a distance up from the bottom.
            e.Graphics.TranslateTransform(offsetX, offsetY);
            e.Graphics.RotateTransform(270);

            // X stays 0 for the Left alignments, so the text starts at the bottom edge.
            float X=0;

            if (labelTextAlign == ContentAlignment.BottomCenter || labelTextAlign == ContentAlignment.MiddleCenter ||labelTextAlign == ContentAlignment.TopCenter)
            {
                SizeF stringSize=e.Graphics.MeasureString(labelText,this.Font);
                // For example, a height of 100 and a text width of 40 give X = 30, so the text
                // spans 30 to 70 up from the bottom.
                X=(this.Size.Height-stringSize.Width)/2;

            }

            if (labelTextAlign == ContentAlignment.BottomRight || labelTextAlign == ContentAlignment.MiddleRight ||labelTextAlign == ContentAlignment.TopRight)
            {
                SizeF stringSize=e.Graphics.MeasureString(labelText,this.Font);
                // The text ends at the top edge, and text longer than the height gives a negative
                // X.
                X=this.Size.Height-stringSize.Width;
            
            }

            e.Graphics.DrawString(labelText, this.Font, sbText, X, 0);
        }
  
        protected override void OnResize(EventArgs e)
        {
            // The text position depends on the current height, so it must be recomputed after a
            // resize.
            Invalidate();
            base.OnResize(e);
        }
  
        [CategoryAttribute("Verticallabel"), 
        DescriptionAttribute("Text is displayed vertiaclly in container")]
        public override string Text
        {
            get
            {
                return labelText;
            }
            set
            {
                labelText = value;
                Invalidate();
            }
        }

        [CategoryAttribute("Verticallabel"), 
        DescriptionAttribute("Text Alignment")]
        public ContentAlignment TextAlign
        {
            get
            {
                return labelTextAlign;
            }
            set
            {
                labelTextAlign = value;
                Invalidate();
            }
        }
    }
    #endregion
}
