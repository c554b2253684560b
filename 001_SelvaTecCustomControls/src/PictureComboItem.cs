/*
 * Carries what PictureComboBox needs to paint one entry: text, image index, bold flag, color and a
 * tag. The defaults mean a plain entry: no image (-1), regular weight, and Transparent color so
 * the combo's own color is used.
 */
namespace SelvaTec.CustomControls
{
	public class PictureComboItem
	{
		private System.Drawing.Color forecolor=System.Drawing.Color.Transparent;
		private	int imageindex=-1;
		private bool bold=false;
		/// <summary>
		/// The combo's drawing code never reads Tag; it is kept for the caller.
		/// </summary>
		private object tag=null;
		private string text=null;

		public System.Drawing.Color ForeColor 
		{ 
			set{forecolor=value;} 
			get{return(forecolor);} 
		}
		public int ImageIndex 
		{ 
			set{imageindex=value;} 
			get{return(imageindex);} 
		}
		public bool Bold
		{ 
			set{bold=value;} 
			get{return(bold);} 
		}
		public object Tag 
		{ 
			set{tag=value;} 
			get{return(tag);} 
		}
		public string Text 
		{ 
			set{text=value;} 
			get{return(text);} 
		}

		public PictureComboItem()
		{
		}
		public PictureComboItem(string _text)
		{
			text=_text;
		}
		public PictureComboItem(string _text,int _imageIndex)
		{
			this.text=_text;
			this.imageindex=_imageIndex;
		}

		public PictureComboItem(string _text,int _imageIndex,bool _bold)
		{
			this.text=_text;
			this.imageindex=_imageIndex;
			this.bold=_bold;
		}
		public PictureComboItem(string _text,int _imageIndex,bool _bold,System.Drawing.Color _foreColor)
		{
			this.text=_text;
			this.imageindex=_imageIndex;
			this.bold=_bold;
			this.forecolor=_foreColor;
		}
		public PictureComboItem(string _text,int _imageIndex,bool _bold,System.Drawing.Color _foreColor, object _tag)
		{
			this.text=_text;
			this.imageindex=_imageIndex;
			this.bold=_bold;
			this.forecolor=_foreColor;
			this.tag=_tag;
		}
		/// <summary>
		/// CalcolaDropDownWidth measures this text, and the combo box displays entries by it; a
		/// null Text returns null.
		/// </summary>
		public override string ToString()
		{
			return(text);
		}
	}
}
