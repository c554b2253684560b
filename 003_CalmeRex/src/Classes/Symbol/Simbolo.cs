/*
 * Reads a symbol stored in an XmlEngine, loaded either from a file path or from an engine already
 * loaded, and draws it in three ways. DrawToGraphics paints a preview on a GDI+ Graphics, with a
 * scale derived from the target width. DrawToMetaDraw rebuilds each item as a MetaDraw object,
 * scaled by a factor and moved by an offset. Both read "itemCount", then the "item_i.*" fields,
 * whose geometry string starts with B (bounds), P (points) or A (centre, radius, start, sweep),
 * the format ElementoGrafico.GetDatiGeometria writes. DrawHotSpot adds one filled ellipse for each
 * "hotspot_i" entry. After construction the engine is only read.
 */
using System;
using BTIS.MetaDraw;
using SelvaTec.XmlEngine;
using CalmeRex.Classes.Utils;
using System.Windows.Forms;
using System.Drawing;

namespace CalmeRex.Classes.Symbol
{
	/// <summary>
	/// Simbolo grafico utilizzabile in un documento.
	/// </summary>
	internal class Simbolo
	{
		/// <summary>
		/// Istanza XmlEngine interna per la gestione dei dati del simbolo.
		/// </summary>
		private XmlEngine xengine;

		/// <summary>
		/// True se Simbolo di NoSymComp per la gestione del Simboli per l'applicazione
		/// </summary>
		private bool bNoSymComp;
		

		/// <summary>
		/// Costruttore e caricamento del file del simbolo.
		/// </summary>
		/// <param name="_file">Path assoluto del simbolo.</param>
		public Simbolo(string _file)
		{
			this.xengine = new XmlEngine();
			this.xengine.LoadDocument(_file);
			// The flag is true only when the document's BaseURI ends with the localized text for
			// "MenuSimboli:NomeCompNoSymb" followed by ".mdsmb". For example, a localized text "X"
			// matches a URI ending in "X.mdsmb", with case-sensitive comparison.
			this.bNoSymComp = this.xengine.Document.BaseURI.EndsWith(ProgramHub.LanguageItem("MenuSimboli:NomeCompNoSymb")+".mdsmb");
		}
		/// <summary>
		/// Costruttore per l'inizializzazione dell'xmlengine.
		/// </summary>
		public Simbolo(XmlEngine _xengine)
		{
			//Caricamento oggetto xengine
			this.xengine = _xengine;
			// This is the same test as in the file constructor, so the flag depends on the BaseURI
			// that the supplied engine's document already carries.
			this.bNoSymComp = this.xengine.Document.BaseURI.EndsWith(ProgramHub.LanguageItem("MenuSimboli:NomeCompNoSymb")+".mdsmb");
		}
		/// <summary>
		/// Restituisce true se è il simbolo di NoSymComp
		/// </summary>
		public bool IsSymNoSymComp
		{
			get
			{
				return this.bNoSymComp;
			}
		}



		/// <summary>
		/// Disegna il simbolo utilizzando il grafico di base.
		/// </summary>
		/// <param name="_g">Oggetto grafico su cui effettuare il disegno.</param>
		public void DrawToGraphics(Graphics _g, Size _size, Point _ptOffset)
		{
			// The symbol's extent in its own coordinates comes from "maxCoords" and sets the
			// preview scale.
			Point ptMaxSize = GraphicUtils.XYToPoint(this.xengine.Get("maxCoords:value"));
			int iNumeroOggetti = Convert.ToInt32(this.xengine.Get("itemCount:value"));
			// Both branches divide the target width, so _size.Height is used only by the
			// background fill. For example, maxCoords 200,100 or 100,200 into a width of 50 both
			// give m = 0.25.
			float m = (ptMaxSize.X>ptMaxSize.Y ? (float)_size.Width/(float)ptMaxSize.X : (float)_size.Width/(float)ptMaxSize.Y);
			_g.FillRectangle(Brushes.Transparent, 0, 0, _size.Width, _size.Height);
			for(int i=0; i<iNumeroOggetti; i++)
			{
				//Recupero dati geometrici
				string sCampoXml = "item_" + i;
				string sTipoOggetto = this.xengine.Get(sCampoXml + ".tipo:value");
				string sGeometria = this.xengine.Get(sCampoXml + ".geometria:value");
				string sStileLinea = this.xengine.Get(sCampoXml + ".stileLinea:value");
				string sColoreLinea = this.xengine.Get(sCampoXml + ".coloreLinea:value");
				string sStileRiempimento = this.xengine.Get(sCampoXml + ".stileRiempimento:value");
				string sColoreRiempimento = this.xengine.Get(sCampoXml + ".coloreRiempimento:value");
				string sTesto = this.xengine.Get(sCampoXml + ".testo:value");
				string sFont = this.xengine.Get(sCampoXml + ".font:value");
				string sColoreFont = this.xengine.Get(sCampoXml + ".coloreFont:value");
				// The type is parsed by enum name, and Enum.Parse throws for a name that is not in
				// ObjectTypes, which ends the whole drawing.
				ObjectTypes oTipo = (BTIS.MetaDraw.ObjectTypes)Enum.Parse(typeof(BTIS.MetaDraw.ObjectTypes), sTipoOggetto);
				// When the XML fields are empty, the defaults are a solid black line and a solid
				// black fill.
				BTIS.MetaDraw.LineStyle eStileLinea = BTIS.MetaDraw.LineStyle.Solid;
				BTIS.MetaDraw.FillStyle eStileRiempimento = BTIS.MetaDraw.FillStyle.Solid;
				Color colColoreLinea = Color.Black;
				Color colColoreRiempimento = Color.Black;
				Brush yBrush=null;
				Pen p=null;
				// Text items build no pen or brush, and colColoreLinea is reused at 655 as the
				// text colour.
				if(oTipo!=BTIS.MetaDraw.ObjectTypes.Text)
				{
					//Assegno i colori alle variabili di supporto
					if(sStileLinea != "") eStileLinea = (BTIS.MetaDraw.LineStyle)Enum.Parse(typeof(BTIS.MetaDraw.LineStyle), sStileLinea);
					if(sColoreLinea != "") colColoreLinea = GraphicUtils.RGBToColor(sColoreLinea);
					if(sStileRiempimento != "") eStileRiempimento = (BTIS.MetaDraw.FillStyle)Enum.Parse(typeof(BTIS.MetaDraw.FillStyle), sStileRiempimento);
					if(sColoreRiempimento != "") colColoreRiempimento = GraphicUtils.RGBToColor(sColoreRiempimento);
					// Pen(Color) has width 1, and a line style that matches no case below keeps
					// the pen's default solid DashStyle.
					p = new Pen(colColoreLinea);
					switch(eStileLinea)
					{
						case BTIS.MetaDraw.LineStyle.Solid:
							p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
							break;
						case BTIS.MetaDraw.LineStyle.Dash:
							p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
							break;
						case BTIS.MetaDraw.LineStyle.Dot:
							p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
							break;
						case BTIS.MetaDraw.LineStyle.DashDot:
							p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
							break;
						case BTIS.MetaDraw.LineStyle.DashDotDot:
							p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
							break;
					}
					// A fill style that matches no case, such as FillStyle.Empty, leaves yBrush
					// null, so the shape is only outlined.
					switch(eStileRiempimento)
					{
						case BTIS.MetaDraw.FillStyle.Solid:
							yBrush = new SolidBrush(colColoreRiempimento);
							break;
						case BTIS.MetaDraw.FillStyle.Horizontal:
							// Every hatch draws the fill colour on a white background.
							yBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightHorizontal, colColoreRiempimento, Color.White);
							break;
						case BTIS.MetaDraw.FillStyle.Vertical:
							yBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightVertical, colColoreRiempimento, Color.White);
							break;
						case BTIS.MetaDraw.FillStyle.UpwardDiagonal:
							yBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, colColoreRiempimento, Color.White);
							break;
						case BTIS.MetaDraw.FillStyle.DownwardDiagonal:
							yBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal, colColoreRiempimento, Color.White);
							break;
						case BTIS.MetaDraw.FillStyle.Cross:
							yBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.SmallGrid, colColoreRiempimento, Color.White);
							break;
						case BTIS.MetaDraw.FillStyle.DiagonalCross:
							yBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DiagonalCross, colColoreRiempimento, Color.White);
							break;
					}
				}
				else
				{
					if(sColoreFont != "") colColoreLinea = GraphicUtils.RGBToColor(sColoreFont);
				}
				// The first token is the geometry tag and the rest are data, so ptPoints gets one
				// slot per data token. For example, "P;0,0;10,0;10,10" gives 4 tokens and 3
				// points, while "A;5,5;3;0;90" gives 4 slots of which only the first is used.
				string[] arrGeometria = sGeometria.Split(';');
				Rectangle rect = Rectangle.Empty;
				Point[] ptPoints = new Point[arrGeometria.Length-1];
				int iRaggio = 0;
				int iInizioArco = 0;
				int iEstensioneArco = 0;
				if(arrGeometria[0] == "B")
				{
					//Formato geometria: B;TLPointX,TLPointY,W,H
					rect = GraphicUtils.XYWHToRectangle(arrGeometria[1]);
					// Each value is multiplied by m and then truncated by the int cast. With m =
					// 0.25, "B;40,20,80,40" becomes 10,5,20,10.
					rect.X = (int)(rect.X*m);
					rect.Y = (int)(rect.Y*m);
					rect.Width = (int)(rect.Width*m);
					rect.Height = (int)(rect.Height*m);
				}
				else if(arrGeometria[0] == "P")
				{
					//Formato geometria: LineaPoligonale;p1X,p1Y;p2X,p2Y;...;pN,pN
					for(int j=1; j<arrGeometria.Length; j++)
					{
						ptPoints[j-1] = GraphicUtils.XYToPoint(arrGeometria[j]);
						ptPoints[j-1].X = (int)(ptPoints[j-1].X*m);
						ptPoints[j-1].Y = (int)(ptPoints[j-1].Y*m);
					}
				}
				else if(arrGeometria[0] == "A")
				{
					//Formato geometria: Arco/Pie;CenterX,CenterY;Radius;StartAngle;SweepAngle
					ptPoints[0] = GraphicUtils.XYToPoint(arrGeometria[1]);
					ptPoints[0].X = (int)(ptPoints[0].X*m);
					ptPoints[0].Y = (int)(ptPoints[0].Y*m);
					// The radius is scaled, but the start and sweep angles stay in degrees as
					// stored.
					iRaggio = Convert.ToInt32(arrGeometria[2]);
					iRaggio = (int)(iRaggio*m);
					iInizioArco = Convert.ToInt32(arrGeometria[3]);
					iEstensioneArco = Convert.ToInt32(arrGeometria[4]);
				}
				// The dispatch uses the object type, not the geometry tag. rect is filled only by
				// B geometry and ptPoints only by P or A, so a Rectangle, Ellipse or Text item
				// needs B geometry to get a non-empty rect.
				switch(oTipo)
				{
					case BTIS.MetaDraw.ObjectTypes.BezierArc:
					case BTIS.MetaDraw.ObjectTypes.PolyLine:
						// BezierArc is previewed as straight segments, the same as PolyLine.
						_g.DrawLines(p, ptPoints);
						break;
					case BTIS.MetaDraw.ObjectTypes.Bezier:
						// GDI+ DrawBeziers needs 3n+1 points (4, 7, 10 and so on) and throws
						// otherwise.
						_g.DrawBeziers(p, ptPoints);
						break;
					case BTIS.MetaDraw.ObjectTypes.Polygon:
						// The fill comes before the outline so the outline stays on top, and an
						// empty point list skips both.
						if(yBrush!=null && ptPoints.Length!=0) _g.FillPolygon(yBrush, ptPoints);
						if(ptPoints.Length==0) break;
                        _g.DrawPolygon(p, ptPoints);
						break;
					case BTIS.MetaDraw.ObjectTypes.Rectangle:
						if(yBrush!=null) _g.FillRectangle(yBrush, rect.X, rect.Y, rect.Width, rect.Height);
						_g.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
						break;
					case BTIS.MetaDraw.ObjectTypes.Ellipse:
						if(yBrush!=null) _g.FillEllipse(yBrush, rect.X, rect.Y, rect.Width, rect.Height);
						_g.DrawEllipse(p, rect.X, rect.Y, rect.Width, rect.Height);
						break;
					case BTIS.MetaDraw.ObjectTypes.Text:
						// The font string follows ElementoGrafico.Font's
						// "family;size;bold;italic;underline;strikeout" layout and is converted by
						// FontUtil. The text is laid out inside rect.
						_g.DrawString(sTesto, FontUtil.oConvertStringToFont(sFont), new SolidBrush(colColoreLinea), rect);
						break;
					case BTIS.MetaDraw.ObjectTypes.Arc:
						// GDI+ measures angles clockwise with y pointing down. Starting at
						// -(start+sweep) with a positive sweep draws the stored counter-clockwise
						// arc. For start 30 and sweep 60, drawing starts at -90 and sweeps to -30,
						// which is 30° to 90° counter-clockwise on screen.
						int iAngoloRotazione = - (iInizioArco + iEstensioneArco);
						// The bounding square has side 2r and is centred on the scaled centre, and
						// a radius that scales to 0 draws nothing.
						if(iRaggio!=0) _g.DrawArc(p, new Rectangle(ptPoints[0].X-iRaggio, ptPoints[0].Y-iRaggio, iRaggio*2, iRaggio*2), (float)iAngoloRotazione, (float)iEstensioneArco);
						break;
					case BTIS.MetaDraw.ObjectTypes.Pie:
						iAngoloRotazione = - (iInizioArco + iEstensioneArco);
						if(iRaggio!=0)
						{
							// As with polygons, the fill is drawn before the outline.
							if(yBrush!=null) _g.FillPie(yBrush, new Rectangle(ptPoints[0].X-iRaggio, ptPoints[0].Y-iRaggio, iRaggio*2, iRaggio*2), (float)iAngoloRotazione, (float)iEstensioneArco);
							_g.DrawPie(p, new Rectangle(ptPoints[0].X-iRaggio, ptPoints[0].Y-iRaggio, iRaggio*2, iRaggio*2), (float)iAngoloRotazione, (float)iEstensioneArco);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Disegna il simbolo all'interno di un contenitore MetaDraw.
		/// </summary>
		/// <param name="_md">Oggetto MetaDraw su cui effettuare il disegno.</param>
		/// <param name="_dScala">Fattore di scala del disegno da applicare al simbolo.</param>
		/// <param name="_ptOffset">Punto di inserimento del disegno su MetaGraph.</param>
		/// <returns>True se il disegno Ŕ composto da piu oggetti altrimenti false.</returns>
		public bool DrawToMetaDraw(MetaDraw _md, double _dScala, Point _ptOffset)
		{
			int iNumeroOggetti = Convert.ToInt32(this.xengine.Get("itemCount:value"));
			// Each property set later in the loop is written right after AddObject, so it goes to
			// the object just added.
			_md.Current = BTIS.MetaDraw.ObjHandle.Model;
			for(int i=0; i<iNumeroOggetti; i++)
			{
				//Recupero dati geometrici
				string sCampoXml = "item_" + i;
				string sTipoOggetto = this.xengine.Get(sCampoXml + ".tipo:value");
				string sGeometria = this.xengine.Get(sCampoXml + ".geometria:value");
				string sSpessoreLinea = this.xengine.Get(sCampoXml + ".spessoreLINEASBAGLIATOAPPOSTA:value");
				string sStileLinea = this.xengine.Get(sCampoXml + ".stileLinea:value");
				string sColoreLinea = this.xengine.Get(sCampoXml + ".coloreLinea:value");
				string sStileRiempimento = this.xengine.Get(sCampoXml + ".stileRiempimento:value");
				string sColoreRiempimento = this.xengine.Get(sCampoXml + ".coloreRiempimento:value");
				string sTesto = this.xengine.Get(sCampoXml + ".testo:value");
				string sFont = this.xengine.Get(sCampoXml + ".font:value");
				string sColoreFont = this.xengine.Get(sCampoXml + ".coloreFont:value");
				//Aggiungo l'oggetto
				_md.AddObject((BTIS.MetaDraw.ObjectTypes)Enum.Parse(typeof(BTIS.MetaDraw.ObjectTypes), sTipoOggetto));
				//Spessore linea
				try
				{
					// Convert.ToSingle throws on empty or non-numeric text. The catch then uses 0
					// when there is no current drawing, and otherwise 0.1 × Preferenze.M × the
					// drawing's Scala.
					_md.LineWidth = Convert.ToSingle(sSpessoreLinea);
				}
				catch(Exception)
				{
					if(ProgramHub.DisegnoCorrente == null)
						_md.LineWidth = 0;
					else
						_md.LineWidth = Convert.ToSingle(0.1*Preferenze.M*ProgramHub.DisegnoCorrente.Scala);
				}
				string[] arrGeometria = sGeometria.Split(';');
				Rectangle rect = Rectangle.Empty;
				if(arrGeometria[0] == "B")
				{
					//Formato geometria: B;TLPointX,TLPointY,W,H
					rect = GraphicUtils.XYWHToRectangle(arrGeometria[1]);
					// Here the factor is the caller's _dScala, not a scale derived from the target
					// size, and each result is truncated to int.
					rect.X = (int)(rect.X*_dScala);
					rect.Y = (int)(rect.Y*_dScala);
					rect.Width = (int)(rect.Width*_dScala);
					rect.Height = (int)(rect.Height*_dScala);
				}
				else if(arrGeometria[0] == "P")
				{
					//Formato geometria: LineaPoligonale;p1X,p1Y;p2X,p2Y;...;pN,pN
					Point[] ptPoints = new Point[arrGeometria.Length-1];
					for(int j=1; j<arrGeometria.Length; j++)
					{
						ptPoints[j-1] = GraphicUtils.XYToPoint(arrGeometria[j]);
						ptPoints[j-1].X = (int)(ptPoints[j-1].X*_dScala);
						ptPoints[j-1].Y = (int)(ptPoints[j-1].Y*_dScala);
					}
					// The scaled points are loaded into the object, and its logical bounds become
					// rect so that step 823 moves it the same way as B geometry.
					_md.ObjSetParams(0, ptPoints.Length, ptPoints, 0);
					rect = _md.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
				}
				else if(arrGeometria[0] == "A")
				{
					//Formato geometria: Arco/Pie;CenterX,CenterY;Radius;StartAngle;SweepAngle
					Point ptCenter = GraphicUtils.XYToPoint(arrGeometria[1]);
					ptCenter.X = (int)(ptCenter.X*_dScala);
					ptCenter.Y = (int)(ptCenter.Y*_dScala);
					int iRaggio = Convert.ToInt32(arrGeometria[2]);
					iRaggio = (int)(iRaggio*_dScala);
					int iInizioArco = Convert.ToInt32(arrGeometria[3]);
					int iEstensioneArco = Convert.ToInt32(arrGeometria[4]);
					// A provisional r×r box set before the endpoints are loaded; the real bounds
					// are read back from MetaDraw at 815.
					Rectangle rectArco = new Rectangle(ptCenter.X, ptCenter.Y - iRaggio, iRaggio, iRaggio);
					double iRad1 = (double)(iInizioArco/180.0*Math.PI);
					double iRad2 = (double)(iEstensioneArco/180.0*Math.PI);
					Point[] ptPoints = new Point[2];
					// Each endpoint uses the angle 2π−a, which flips the angle for screen y
					// pointing down. With centre 0,0, r 10, start 0 and sweep 90, the points are
					// (10,0) and (0,-10), the second one above the centre.
					ptPoints[0] = new Point(ptCenter.X + (int)(Math.Cos(2*Math.PI-iRad1)*iRaggio), ptCenter.Y + (int)(Math.Sin(2*Math.PI-iRad1)*iRaggio));
					ptPoints[1] = new Point(ptCenter.X + (int)(Math.Cos(2*Math.PI-(iRad1+iRad2))*iRaggio), ptCenter.Y + (int)(Math.Sin(2*Math.PI-(iRad1+iRad2))*iRaggio));
					_md.ObjSetBounds(rectArco, 0);
					_md.ObjSetParams(0, 2, ptPoints, 0);
					rectArco = _md.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
					//Modifico i tag dell'arco
					_md.set_ObjTags("OffsetCentro", GraphicUtils.PointToXY(new Point(ptCenter.X-rectArco.Left, ptCenter.Y-rectArco.Top)));
					_md.set_ObjTags("Alpha", iInizioArco);
					_md.set_ObjTags("Delta", iEstensioneArco);
					_md.set_ObjTags("Raggio", iRaggio);
					rect = _md.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
				}
				// All geometry kinds are moved to the insertion point here, and the shifted bounds
				// are applied again.
				rect.Offset(_ptOffset);
				_md.ObjSetBounds(rect, 0);
				// Each style or colour is assigned only when its field is non-empty, so empty
				// fields leave MetaDraw's current value unchanged.
				if(sStileLinea != "") _md.LineStyle = (BTIS.MetaDraw.LineStyle)Enum.Parse(typeof(BTIS.MetaDraw.LineStyle), sStileLinea);
				if(sColoreLinea != "") _md.LineColor = GraphicUtils.RGBToColor(sColoreLinea);
				if(sStileRiempimento != "") _md.FillStyle = (BTIS.MetaDraw.FillStyle)Enum.Parse(typeof(BTIS.MetaDraw.FillStyle), sStileRiempimento);
				if(sColoreRiempimento != "") _md.FillColor = GraphicUtils.RGBToColor(sColoreRiempimento);
				// This block runs after the style settings above and overrides them: the text is
				// transparent, with no fill and an invisible line, so only the string is drawn.
				if(sTesto != "")
				{
					_md.TextStyle = BTIS.MetaDraw.TextStyle.Transparent;
					_md.FillStyle = BTIS.MetaDraw.FillStyle.Empty;
					_md.LineStyle = BTIS.MetaDraw.LineStyle.Invisible;
					_md.LineColor = Color.Transparent;
					_md.Text = sTesto;
				}
				if(sFont != "")
				{
					//Modella il font
					string[] arrFontInfo = sFont.Split(';');
					// The size is scaled, so "Arial;10;True;False;False;False" at scale 2 gives
					// size 20 and bold. The size is parsed with the current culture, the same
					// culture ElementoGrafico.Font used to write it.
					float iFontSize = (float)(Convert.ToSingle(arrFontInfo[1]) * _dScala);
					// If creating the named font throws, the code falls back to Arial at the same
					// size.
					try
					{
						_md.Font = new Font(arrFontInfo[0], iFontSize);
						_md.FontName = arrFontInfo[0];
					
					}
					catch
					{
						_md.Font = new Font("Arial", iFontSize);
						_md.FontName = "Arial";
					}
					_md.FontSize = iFontSize;
					// The flags are only ever set to true, and "False" leaves them as they are.
					if(arrFontInfo[2] == "True") _md.FontBold = true;
					if(arrFontInfo[3] == "True") _md.FontItalic = true;
					if(arrFontInfo[4] == "True") _md.FontUnderline = true;
					if(arrFontInfo[5] == "True") _md.FontStrikethru = true;
					// The bounds are set again after the font is applied.
					_md.ObjSetBounds(rect, 0);
				}
				if(sColoreFont != "")
					_md.TextColor = GraphicUtils.RGBToColor(sColoreFont);
				// Symbol shapes are tagged with the "Simboli" layer when a current drawing
				// exists.
				if(ProgramHub.DisegnoCorrente != null)
					_md.set_ObjTags("Layer", (int)ProgramHub.DisegnoCorrente.IdLayer("Simboli"));
				// Each added object is left selected. The return value is true for two or more
				// items and false for one or none.
				_md.ObjSelected = true;
			}
			return (iNumeroOggetti>1);
		}
		/// <summary>
		/// Disegna l'HotSpot del simbolo.
		/// </summary>
		/// <param name="_md">Oggetto MetaDraw su cui effettuare il disegno.</param>
		/// <param name="_dScala">Fattore di scala del disegno da applicare al simbolo.</param>
		/// <param name="_ptOffset">Punto di inserimento del disegno su MetaGraph.</param>
		public void DrawHotSpot(MetaDraw _md, int _iRaggioHotSpot, double _dScala, Point _ptOffset, string _sIdSimbolo, int _layerId)
		{
			int iNumeroHotSpot = Convert.ToInt32(xengine.Get("hotSpotCount:value"));
			// The radius is scaled and truncated, so 4 at scale 1.5 gives 6.
			int iRaggioHotSpot = (int)(_iRaggioHotSpot * _dScala);
			_md.Current = BTIS.MetaDraw.ObjHandle.Model;
			for(int i=0; i<iNumeroHotSpot; i++)
			{
				// Punto di centro dell'HotSpot
				Point ptCentroHotSpot = GraphicUtils.XYToPoint(xengine.Get("hotspot_" + i + ".centro:value"));
				ptCentroHotSpot.X = (int)(ptCentroHotSpot.X*_dScala);
				ptCentroHotSpot.Y = (int)(ptCentroHotSpot.Y*_dScala);
				_md.AddObject(BTIS.MetaDraw.ObjectTypes.Ellipse);
				_md.LineWidth = 0;
				_md.LineColor = Color.Black;
				_md.LineStyle = BTIS.MetaDraw.LineStyle.Solid;
				_md.FillStyle = BTIS.MetaDraw.FillStyle.Solid;
				_md.FillColor = ProgramHub.ColoreHotSpot;
				// A square of side 2r around the scaled centre, then moved by the insertion
				// offset.
				Rectangle rect = new Rectangle(ptCentroHotSpot.X - iRaggioHotSpot, ptCentroHotSpot.Y - iRaggioHotSpot, iRaggioHotSpot*2, iRaggioHotSpot*2);
				rect.Offset(_ptOffset);
				_md.ObjSetBounds(rect, 0);
				// The ID is "HS_i" without a symbol id, and otherwise "SHS_<id>_i", so id "7" with
				// i = 2 gives "SHS_7_2".
				if(_sIdSimbolo == null) _md.set_ObjTags("ID", "HS_" + i);
				else _md.set_ObjTags("ID", "SHS_" + _sIdSimbolo + "_" + i);
				_md.set_ObjTags("Layer", _layerId);
				// Each hotspot starts with 0 connections used and allows at most 1.
				_md.set_ObjTags("NumeroConnessioniUtilizzate", 0);
				_md.set_ObjTags("NumeroConnessioniMax", 1);
				// CENTRO holds the scaled centre before the offset is added. For centre 10,20 at
				// scale 1 with offset 100,100, the tag is "10,20" while the ellipse is centred at
				// 110,120.
				_md.set_ObjTags("CENTRO", ptCentroHotSpot.X + "," + ptCentroHotSpot.Y);
				// Each hotspot is sent to the back, so it sits behind everything already drawn,
				// and later hotspots go behind earlier ones.
				_md.Action(BTIS.MetaDraw.Actions.SendToBack);
			}
		}
	}
}
