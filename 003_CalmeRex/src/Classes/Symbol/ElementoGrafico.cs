using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace CalmeRex.Classes.Symbol
{
	/// <summary>
	/// Oggetto di utilizzo interno per la gestione degli elementi grafici di un simbolo.
	/// </summary>
	internal class ElementoGrafico
	{
		/// <summary>
		/// Tipologia dell'oggetto.
		/// </summary>
		private BTIS.MetaDraw.ObjectTypes oTipoOggetto;

		/// <summary>
		/// Lista di punti che identificano l'oggetto geometricamente.
		/// </summary>
		private ArrayList aPunti;

		/// <summary>
		/// Dimensioni del Bounds dell'oggetto.
		/// </summary>
		private Rectangle rectBounds;

		/// <summary>
		/// Spessore della linea che compone l'oggetto.
		/// </summary>
		private object fSpessoreLinea;

		/// <summary>
		/// Stile della linea che compone l'oggetto.
		/// </summary>
		private object eStileLinea;

		/// <summary>
		/// Stile di riempimento dell'oggetto.
		/// </summary>
		private object eStileRiempimento;

		/// <summary>
		/// Testo dell'oggetto.
		/// </summary>
		private object sTesto;

		/// <summary>
		/// Font utilizzato per la scrittura del testo.
		/// </summary>
		private object fntFont;

		/// <summary>
		/// Colore della linea dell'oggetto.
		/// </summary>
		private object colColoreLinea;

		/// <summary>
		/// Colore di riempimento dell'oggetto.
		/// </summary>
		private object colColoreRiempimento;

		/// <summary>
		/// Colore utilizzato per la scrittura del testo.
		/// </summary>
		private object colColoreFont;



		/// <summary>
		/// Tipologia dell'oggetto.
		/// </summary>
		public BTIS.MetaDraw.ObjectTypes TipoOggetto
		{
			get
			{
				return this.oTipoOggetto;
			}
			set
			{
				this.oTipoOggetto = value;
			}
		}
		/// <summary>
		/// Lista di punti che identificano l'oggetto geometricamente.
		/// </summary>
		public ArrayList Punti
		{
			get
			{
				return this.aPunti;
			}
		}
		/// <summary>
		/// Dimensioni del Bounds dell'oggetto.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				return this.rectBounds;
			}
			set
			{
				this.rectBounds = value;
			}
		}
		/// <summary>
		/// Spessore della linea che compone l'oggetto.
		/// </summary>
		public float SpessoreLinea
		{
			get
			{
				// A null width reads as 0; any other stored value goes through Convert.ToSingle,
				// so a non-numeric object throws here.
				if(this.fSpessoreLinea != null) return Convert.ToSingle(this.fSpessoreLinea);
				else return 0;
			}
			set
			{
				this.fSpessoreLinea = value;
			}
		}
		/// <summary>
		/// Stile della linea che compone l'oggetto.
		/// </summary>
		public object StileLinea
		{
			get
			{
				if(this.eStileLinea != null) return this.eStileLinea;
				else return "";
			}
			set
			{
				// The cast throws if the value is not a LineStyle. Arrow and line-end flags are
				// cleared with XOR only after checking they are set, so an absent flag is never
				// toggled on.
				BTIS.MetaDraw.LineStyle eStile = (BTIS.MetaDraw.LineStyle)value;
				//Elimino eventuali proprietÓ non gestite di stile della linea
				if(Convert.ToBoolean(eStile & BTIS.MetaDraw.LineStyle.ArrowAtEnd))
					eStile = eStile ^ BTIS.MetaDraw.LineStyle.ArrowAtEnd;
				if(Convert.ToBoolean(eStile & BTIS.MetaDraw.LineStyle.ArrowAtEndFilled))
					eStile = eStile ^ BTIS.MetaDraw.LineStyle.ArrowAtEndFilled;
				if(Convert.ToBoolean(eStile & BTIS.MetaDraw.LineStyle.ArrowAtStart))
					eStile = eStile ^ BTIS.MetaDraw.LineStyle.ArrowAtStart;
				if(Convert.ToBoolean(eStile & BTIS.MetaDraw.LineStyle.ArrowAtStartFilled))
					eStile = eStile ^ BTIS.MetaDraw.LineStyle.ArrowAtStartFilled;
				if(Convert.ToBoolean(eStile & BTIS.MetaDraw.LineStyle.LineEnd))
					eStile = eStile ^ BTIS.MetaDraw.LineStyle.LineEnd;
				this.eStileLinea = eStile;
			}
		}
		/// <summary>
		/// Stile di riempimento dell'oggetto.
		/// </summary>
		public object StileRiempimento
		{
			get
			{
				if(this.eStileRiempimento != null) return this.eStileRiempimento;
				else return "";
			}
			set
			{
				this.eStileRiempimento = value;
			}
		}
		/// <summary>
		/// Testo dell'oggetto.
		/// </summary>
		public object Testo
		{
			get
			{
				if(this.sTesto != null) return this.sTesto;
				else return "";
			}
			set
			{
				this.sTesto = value;
			}
		}
		/// <summary>
		/// Font utilizzato per la scrittura del testo.
		/// </summary>
		public object Font
		{
			get
			{
				// Unset reads as an empty string. Otherwise the font is serialized as
				// "family;size;bold;italic;underline;strikeout", the field order
				// Simbolo.DrawToMetaDraw reads back by index.
				if(this.fntFont == null) return "";
				Font f = (Font)this.fntFont;
				return f.FontFamily.Name + ";" + f.Size + ";" + f.Bold.ToString() + ";" + f.Italic.ToString() + ";" + f.Underline.ToString() + ";" + f.Strikeout.ToString();
			}
			set
			{
				this.fntFont = value;
			}
		}
		/// <summary>
		/// Colore della linea dell'oggetto.
		/// </summary>
		public object ColoreLinea
		{
			get
			{
				return this.colColoreLinea;
			}
			set
			{
				this.colColoreLinea = value;
			}
		}
		/// <summary>
		/// Colore di riempimento dell'oggetto.
		/// </summary>
		public object ColoreRiempimento
		{
			get
			{
				return this.colColoreRiempimento;
			}
			set
			{
				this.colColoreRiempimento = value;
			}
		}
		/// <summary>
		/// Colore utilizzato per la scrittura del testo.
		/// </summary>
		public object ColoreFont
		{
			get
			{
				return this.colColoreFont;
			}
			set
			{
				this.colColoreFont = value;
			}
		}



		/// <summary>
		/// Costruttore.
		/// </summary>
		public ElementoGrafico()
		{
			// BezierArc is only the starting type; callers are expected to set the real one.
			this.oTipoOggetto = BTIS.MetaDraw.ObjectTypes.BezierArc;
			this.aPunti = new ArrayList();
			this.eStileLinea = null;
			this.eStileRiempimento = null;
			this.sTesto = null;
			this.fntFont = null;
			this.colColoreLinea = null;
			this.colColoreRiempimento = null;
			this.colColoreFont = null;
		}



		/// <summary>
		/// Builds the stored geometry string, moved by (_dX,_dY). "A;cx,cy;r;start;sweep" for arcs
		/// and pies, "P;x,y;..." for point lists, and "B;x,y,w,h" when the point list produced
		/// nothing.
		/// </summary>
		public string GetDatiGeometria(int _dX, int _dY)
		{
			string sTmp = "";
			Point ptPrec=new Point(int.MinValue, int.MinValue);
			if(this.TipoOggetto == BTIS.MetaDraw.ObjectTypes.Arc || this.TipoOggetto == BTIS.MetaDraw.ObjectTypes.Pie)
			{
				sTmp = "A;";
				// Arcs need at least three stored points: [0] is the centre, [1].X the radius, and
				// [2].X and [2].Y the start and sweep angles. Only the centre is offset.
				Point pt1 = (Point)this.Punti[0];
				pt1.Offset(_dX, _dY);
				sTmp += pt1.X + "," + pt1.Y + ";";
				sTmp += ((Point)this.Punti[1]).X + ";";
				sTmp += ((Point)this.Punti[2]).X + ";" + ((Point)this.Punti[2]).Y + ";";
			}
			else
			{
				sTmp = "P;";
				foreach(Point p in this.Punti)
				{
					// Point is a struct, so this Offset acts on the loop copy held in p.
					p.Offset(_dX, _dY);
					// A repeated consecutive point is dropped only when there are more than two
					// points, so a two-point line keeps both ends even if they coincide. The first
					// point is never dropped because ptPrec starts at int.MinValue.
					if(!(p.X==ptPrec.X && p.Y==ptPrec.Y && this.Punti.Count>2)) sTmp += p.X + "," + p.Y + ";";
					ptPrec=p;
				}
				// Length 2 means only "P;" was written, i.e. no points; the bounds rectangle is
				// stored instead, offset but not resized.
				if(sTmp.Length==2) sTmp = "B;" + (this.Bounds.X+_dX) + "," + (this.Bounds.Y+_dY) + "," + this.Bounds.Width + "," + this.Bounds.Height + ";";
			}
			// Removes the trailing ';'.
			return sTmp.Substring(0, sTmp.Length-1);
		}
	}
}
