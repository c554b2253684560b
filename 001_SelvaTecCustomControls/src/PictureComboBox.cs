/*
 * A combo box that paints its own entries, drawing an image-list picture at the left of each
 * PictureComboItem and shifting every entry's text right by the image width. PictureComboItem
 * supplies a per-entry image index, bold flag and color, and other objects are drawn through
 * ToString. The caller runs CalcolaDropDownWidth after filling Items so the drop-down widens to
 * fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaTec.CustomControls
{
	public class PictureComboBox : System.Windows.Forms.ComboBox
	{
		private ImageList imageList=new ImageList();

		public ImageList ImageList
		{
			set{imageList=value;}
			get{return(imageList);}
		}

		public PictureComboBox()
		{
			base.DrawMode=DrawMode.OwnerDrawFixed;
		}

		public void CalcolaDropDownWidth()
		{
			// A vertical scroll bar shows only when there are more items than MaxDropDownItems, so
			// its width is counted only then.
			int sbWidth=(Items.Count>base.MaxDropDownItems? SystemInformation.VerticalScrollBarWidth : 0);
			Graphics cgGraphics=this.CreateGraphics();
			int curWidth=0;
			foreach (object z in Items)
			{
				curWidth=(int)cgGraphics.MeasureString(z.ToString(),this.Font).Width+sbWidth;
				if(z.GetType()==typeof(SelvaTec.CustomControls.PictureComboItem))
					curWidth+=imageList.ImageSize.Width;
				if(curWidth>base.DropDownWidth)base.DropDownWidth=curWidth;
			}
			base.DropDownWidth+=10;
		}
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();
			if(e.Index<0)
				e.Graphics.DrawString(base.Text,e.Font,new SolidBrush(e.ForeColor),e.Bounds.Left+imageList.ImageSize.Width,e.Bounds.Top);
			else
			{
				if(base.Items[e.Index].GetType()==typeof(SelvaTec.CustomControls.PictureComboItem))
				{
					PictureComboItem cbi=(PictureComboItem)Items[e.Index];
					// Transparent is the item's default and means "use the control's color".
					Color c = (cbi.ForeColor!=System.Drawing.Color.Transparent? cbi.ForeColor : e.ForeColor);
					Font f = (cbi.Bold? new Font(e.Font,System.Drawing.FontStyle.Bold) : e.Font);
					// -1 means no image, and an index past the end of the list also draws none.
					if(cbi.ImageIndex!=-1 && imageList.Images.Count>cbi.ImageIndex)
						imageList.Draw(e.Graphics,e.Bounds.Left,e.Bounds.Top,cbi.ImageIndex);
					e.Graphics.DrawString(cbi.Text,f,new SolidBrush(c),e.Bounds.Left+imageList.ImageSize.Width,e.Bounds.Top);
				}					
				else
					e.Graphics.DrawString(base.Items[e.Index].ToString(),e.Font,new SolidBrush(e.ForeColor),e.Bounds.Left+imageList.ImageSize.Width,e.Bounds.Top);
			}
			base.OnDrawItem (e);
		}

	}
}
