/*
 * Implements a WinForms properties panel that shows and edits the attributes of one MetaDraw
 * object through a PropertyWrapper (pw). Assigning OggettoCorrente loads the object: for each
 * attribute it asks pw whether the property is available, then pushes the value (or a "not
 * available" marker) into a write-only underscore property that fills and enables or disables the
 * matching widgets. User edits run the other way: event handlers translate widget values back into
 * pw setters and raise bModificato. The loading flag stops the guarded handlers from echoing
 * values back while a load is in progress. Pending edits are committed to the drawing through
 * Disegno.NuovoStato when the object changes or the designation dialog closes. Coordinates pass
 * through disDisegno.ToUserData/ToDrawingData when a drawing is set, or are cast directly when it
 * is not.
 */
namespace CalmeRex.Controls {
	using System;
	using System.Globalization;
	
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Text.RegularExpressions;
	
	using BTIS.MetaDraw;

	using SourceGrid;
	using SelvaTec.CustomControls;
	using CalmeRex.Classes;
	using CalmeRex.Classes.Draw;
	using CalmeRex.Classes.Layers;
	using CalmeRex.Classes.Grid;
	using CalmeRex.Classes.Properties;
	using CalmeRex.Classes.Utils;

	using CalmeRex.Forms;

	/// <summary>
	/// Write-only "_X" properties are the display side of each attribute; the public setters for
	/// designation position, box and font are the entry points used from outside.
	/// </summary>
	public class CtrlProprieta : System.Windows.Forms.UserControl {
		/// <summary>
		/// Set by every edit handler and cleared after a full reload or a commit; OggettoCorrente
		/// and button1_Click read it to decide whether to call NuovoStato.
		/// </summary>
		private bool bModificato;
		
		/// <summary>
		/// Maps each enum member name of PECapStyle, PEFillStyle, PELineStyle and PETipoHS to its
		/// translated text; filled in LeggiLingua and read in both directions.
		/// </summary>
		private Hashtable traduzioni;

		/// <summary>
		/// Wraps the object being edited; every read and write of an attribute goes through it.
		/// </summary>
		private Classes.Properties.PropertyWrapper pw;
		/// <summary>
		/// Optional drawing used for unit conversion and for committing states; when null, points
		/// are cast without conversion and no state is committed.
		/// </summary>
		private Classes.Draw.Disegno disDisegno;
		/// <summary>
		/// Font currently shown in the font group, kept so the font dialog can open on it.
		/// </summary>
		private Font font;
		/// <summary>
		/// True while OggettoCorrente is filling the widgets; the guarded handlers return early
		/// while it is set.
		/// </summary>
		private bool loading;

		/// <summary>
		/// Last designation position, passed to the position dialog when it opens.
		/// </summary>
		private MDPosizioneDesignazione mdpdPosDes;
		
		/// <summary>
		/// Last designation-box flag, passed to the position dialog together with mdpdPosDes.
		/// </summary>
		private bool bBoxDesignazione;
		/// <summary>
		/// Last designation font accepted through SetFontDesignazione.
		/// </summary>
		private Font oFontDesignazione;

		/// <summary>
		/// Reports whether edits have been made since the last load or commit.
		/// </summary>
		public bool Modificato {
			get {
				return this.bModificato;
			}
		} 

		/// <summary>
		/// Getting returns pw's object; setting commits pending edits, then reloads every widget
		/// from the new object.
		/// </summary>
		public MetaDraw OggettoCorrente {
			get { return this.pw.CurrentObject; }
			set {
				// Commits edits made to the previous object before pw switches to the new one;
				// without this they would not be recorded as a drawing state.
				if (Modificato && disDisegno != null)
					disDisegno.NuovoStato();

				// Raised before any widget is touched so that SelectedIndex and Value changes made
				// below do not reach the guarded handlers.
				this.loading = true;
				this.pw.CurrentObject = value;

				// Cleared here so that a null object, or a drawing without disDisegno, leaves no
				// stale layer entries.
				this.cbbLayer.Items.Clear();

				// A null object and an object whose Current handle is mdhNull are treated alike:
				// every field shows "not available".
				if (this.OggettoCorrente == null || this.OggettoCorrente.Current == (int) BTIS.MetaDraw.ObjHandle.mdhNull) {
					// "##__##" is the marker the string setters test to disable a field; it is
					// never shown, since they display "" in its place.
					_Descrizione   = _NomeSimbolo = _Note  = _TipoComponente = _CodiceComponente 
						= _Designazione = _Nome = "##__##";
					// An empty Point disables the position and size boxes, so a real value of
					// (0,0) looks the same as a missing one.
					_Dimensione    = _Posizione = new Point();
					Point[] placeholder = null;
                    this._Lunghezza    = this._ListaPunti = placeholder;
					// -1 disables the thickness box and the layer combo.
					_SpessoreLinea  = _Layer = -1;
					_StileRiempimento = _StileLineaCenter = _StileLineaEnd = _StileLineaStart= _TipoHS = _StileLinea 
						= null;
					_ColoreLinea = _ColoreFont = _ColoreRiempimento = SystemColors.Control;
					_Font = null;
					// NaN blanks the angle and font-size labels.
					_Angolo = _DimensioneFont = double.NaN;
					_MostraInDistinta= false;
					_MostraDesignazione = false;
					_MostraTesti = _AbilitaMostraTesti = false;
				} else {
					// Reads are done with the object marked selected; the original flag is saved
					// here and put back in the finally block, even when a read throws.
					bool isSelected = pw.CurrentObject.ObjSelected;
					try {
						pw.CurrentObject.ObjSelected = true;

						// Each line uses the same pattern: take pw's value when
						// IsPropertyAvailable is true for the property, or else the sentinel that
						// makes the setter disable its widget.
						_Nome                = pw.IsPropertyAvailable("NomeGrafico")    ? pw.Nome                         : "";
						_Posizione           = pw.IsPropertyAvailable("Posizione")      ? pw.Posizione[0]                 : new Point();
						_Dimensione          = pw.IsPropertyAvailable("Dimensione")     ? pw.Dimensione[0]                : new Point();
						_ListaPunti          = pw.IsPropertyAvailable("Punti")          ? pw.Punti                        : null;
						_SpessoreLinea       = pw.IsPropertyAvailable("SpessoreLinea")  ? pw.SpessoreLinea                : -1;
						_StileLinea          = pw.IsPropertyAvailable("StileLinea")     ? pw.StileLinea.ToString()        : null;
						// Line colour and fill colour are gated on the style properties, not on
						// separate colour properties, so their buttons follow the style combos.
						_ColoreLinea         = pw.IsPropertyAvailable("StileLinea")     ? pw.ColoreLinea                  : SystemColors.Control;
						_StileLineaStart     = pw.IsPropertyAvailable("StileLineaStart")? pw.StileLineaStart.ToString()   : null;
						_StileLineaEnd       = pw.IsPropertyAvailable("StileLineaEnd")  ? pw.StileLineaEnd.ToString()     : null;
						_StileLineaCenter    = pw.IsPropertyAvailable("StileLineaCenter")?pw.StileLineaCenter.ToString()  : null;
						_StileRiempimento    = pw.IsPropertyAvailable("StileRiempimento")? pw.StileRiempimento.ToString() : null;
						_ColoreRiempimento   = pw.IsPropertyAvailable("StileRiempimento")? pw.ColoreRiempimento        : SystemColors.Control;
						_Font                = pw.IsPropertyAvailable("Font")           ? pw.Font                         : null;
						_ColoreFont          = pw.IsPropertyAvailable("Font")           ? pw.ColoreFont                   : SystemColors.Control;
						_DimensioneFont      = pw.IsPropertyAvailable("DimensioneFont") ? pw.DimensioneFont               : double.NaN;
						_Angolo              = pw.IsPropertyAvailable("Angolo")         ? pw.Angolo                       : double.NaN;
						// _Lunghezza receives the point list itself and derives the length from
						// its first two points.
						_Lunghezza           = pw.IsPropertyAvailable("Lunghezza")      ? pw.Punti              : null;
						// TipoHotSpot is converted to text, which _TipoHS turns back into a combo
						// index.
						_TipoHS              = pw.IsPropertyAvailable ("Connessioni")   ? pw.TipoHotSpot.ToString()       : null;
						_Note                = pw.IsPropertyAvailable("Note")           ? pw.Note                         : "";
						_CodiceComponente    = pw.IsPropertyAvailable("CodiceComponente")? pw.CodiceComponente            : "##__##";
						_TipoComponente      = pw.IsPropertyAvailable("TipoComponente") ? pw.TipoComponente               : "##__##";
						_Designazione        = pw.IsPropertyAvailable("Designazione")   ? pw.Designazione                 : "##__##";
						_Descrizione         = pw.IsPropertyAvailable("Descrizione")    ? pw.Descrizione                  : "##__##";
						_NomeSimbolo         = pw.IsPropertyAvailable("NomeSimbolo")    ? pw.NomeSimbolo                  : "##__##";
						_MostraDesignazione  = pw.IsPropertyAvailable("MostraDes")      ? pw.MostraDesignazione           : false;
						_MostraInDistinta    = pw.IsPropertyAvailable("MostraDistinta") ? pw.MostraInDistinta             : false;
						// Availability of MostraTesti alone decides whether the check box can be
						// used; its value is loaded on the next line.
						_AbilitaMostraTesti  = pw.IsPropertyAvailable("MostraTesti");
						_MostraTesti         = pw.IsPropertyAvailable("MostraTesti")    ? pw.MostraTesti                  : false;
						// When the property is missing, the designation position falls back to
						// TopLeft.
						_PosizioneDesignazione  =(MDPosizioneDesignazione) (pw.IsPropertyAvailable("PosizioneDesignazione") ? pw.PosizioneDesignazione : MDPosizioneDesignazione.MDPD_TopLeft);
						// When the object has no BoxDesignazione property, the user preference is
						// used.
						_BoxDesignazione     = pw.IsPropertyAvailable("BoxDesignazione")?pw.BoxDesignazione               : Preferenze.RiquadroDesignazioni;

						// disDisegno only gates this block; the entries come from
						// ProgramHub.DisegnoCorrente, shown as "Id. Nome" so the Id can be
						// recovered by splitting on '.'.
						if (this.disDisegno != null) {
							this.cbbLayer.Items.Clear();
							foreach (object k in ProgramHub.DisegnoCorrente.ListaLayers.Keys) {
								Layer l = ((Layer)ProgramHub.DisegnoCorrente.ListaLayers[k]);
								// The layer with Id 99 is left out of the list.
								if (l.Id != 99)
									this.cbbLayer.Items.Add(l.Id + ". " + l.Nome);
							}
							// Must run after the list is filled, because _Layer selects an entry
							// by matching the Id prefix of the items.
							_Layer    = pw.IsPropertyAvailable("Layer") ? pw.LayerId : -1;
						}

						// The preview reads style, colour and thickness from pw, so it is drawn
						// only for objects that have a line style.
						if (this.pw.IsPropertyAvailable("StileLinea"))
							this.LinePreview();
					} catch (Exception) {
						// Any exception from a read falls back to the "not available" state;
						// description, symbol name, font size and designation settings keep
						// whatever was loaded before the failure.
						_Note                = _TipoComponente    = _CodiceComponente = _Designazione    = _Nome 
						= "##__##";
						this._Dimensione        = this._Posizione = new Point();
						Point[] placeholder = null;
						this._Lunghezza         = this._ListaPunti= placeholder;
						_SpessoreLinea       = _Layer	= -1;
						_StileRiempimento    = _StileLineaCenter 
						= _StileLineaEnd     = _StileLineaStart	= _TipoHS = _StileLinea = null;
						_ColoreLinea         = _ColoreFont		= _ColoreRiempimento = SystemColors.Control;
						_Font                = null;
						_Angolo              = double.NaN;

						_MostraInDistinta    = false;
						_MostraDesignazione  = false;
						_MostraTesti         = _AbilitaMostraTesti = false;
					} finally {
						pw.CurrentObject.ObjSelected = isSelected;
					}
				}

				// Cleared before bModificato so that later user changes are handled again.
				this.loading = false;
				// Also clears the flag raised by the unguarded handlers (text boxes, check boxes,
				// layer and connection combos) that fired while the fields were being filled.
				bModificato = false;
			}
		}

		//Nome e posizione
		public string _Nome {
			// Disables the name box for the marker and shows an empty text in its place.
			set {
				this.lblNome.Enabled                      = this.txtNome.Enabled = value != "##__##";
				this.txtNome.Text                         = value != "##__##" ? value : "";
			}
		}
		/// <summary>
		/// Empty Point means unavailable; otherwise the point is converted to user units and shown
		/// as "x; y".
		/// </summary>
		public Point _Posizione {
			set {
				this.lblPosizione.Enabled                 = this.txtPosizione.Enabled = value != new Point();
				this.lblPosizione.Text                    = ProgramHub.LanguageItem ("CtrlProprieta.lblPosizione:testo");

				// Objects with a symbol name longer than one character keep their position
				// read-only, even when a position is available.
				if (pw.CurrentObject != null && pw.NomeSimbolo.Length > 1)
					this.txtPosizione.Enabled             = false;

				if (this.disDisegno != null)
					this.txtPosizione.Text                = value != new Point() ? 
						this.PointToString(this.disDisegno.ToUserData(value, true)) : "";
				else
					this.txtPosizione.Text                = value != new Point() ? 
						this.PointToString((PointF) value) : "";
			}
		}
		/// <summary>
		/// Shows the size like the position, but converts with the flag false, which ToUserData
		/// receives separately from the position case.
		/// </summary>
		public Point _Dimensione {
			set {
				this.lblDimensione.Enabled                = this.txtDimensione.Enabled = value != new Point();
				this.lblDimensione.Text                   = ProgramHub.LanguageItem ("CtrlProprieta.lblDimensione:testo");
				if (this.disDisegno != null)
					this.txtDimensione.Text               = value != new Point() ? 
							this.PointToString(this.disDisegno.ToUserData(value, false)) : "";
				else
					this.txtDimensione.Text               = value != new Point() ? 
							this.PointToString((PointF) value) : "";
			}
		}

		//Stili 
		public double _SpessoreLinea {
			// Stored in millimetres; 0.03937007874015748 is 1/25.4, so a drawing in inches shows
			// inches. For example 0.5 mm displays as about 0.02 with the two decimal places of
			// numSpessore.
			set {
				double spessore = value * 0.03937007874015748;
				// Negative values, such as the -1 sentinel, disable the box and show 0.
				this.lblSpessoreLinea.Enabled     = this.numSpessore.Enabled = value >= 0;
				if (ProgramHub.DisegnoCorrente != null && ProgramHub.DisegnoCorrente.UnitaMisura == MDUnitaMisura.MDUM_inch)
					this.numSpessore.Value        = spessore >= 0 ? Convert.ToDecimal(spessore) : 0;
				else
					this.numSpessore.Value        = value >= 0    ? Convert.ToDecimal(value)    : 0;
			}
		}
		/// <summary>
		/// The style name is matched against PELineStyle member names; the combo holds the same
		/// members in declaration order, so the name index equals the item index.
		/// </summary>
		public string _StileLinea {
			set {
				bool isEnabled                    = this.btnColoreLinea.Enabled = this.pcbStileLinea.Enabled = value != null;
				this.lblColoreLinea.Enabled       = this.lblStileLinea.Enabled  = isEnabled;
				// Null shows item 0 and disables the combo; unknown names also map to 0 through
				// GetEnumIndex.
				this.pcbStileLinea.SelectedIndex  = value != null ? GetEnumIndex(typeof(PELineStyle), value) : 0;
			}
		}
		public Color _ColoreLinea {
			set {
				this.btnColoreLinea.BackColor     = value;
			}
		}
		public string _StileRiempimento {
			set {
				bool isEnabled                    = this.btnColoreRiempimento.Enabled = this.pcbStileRiempimento.Enabled = value != null;
				this.lblColoreRiempimento.Enabled = this.lblStileRiempimento.Enabled  = isEnabled;
				this.pcbStileRiempimento.SelectedIndex      = value != null ? GetEnumIndex(typeof(PEFillStyle), value) : 0;
			}
		}
		public Color _ColoreRiempimento {
			set {
				this.btnColoreRiempimento.BackColor = value;
			}
		}
		/// <summary>
		/// The three end-style combos share PECapStyle, so one index lookup works for each of them.
		/// </summary>
		public string _StileLineaStart {
			set {
				this.pcbStileLineaStart.Enabled     = value != null;
				this.pcbStileLineaStart.SelectedIndex = value != null ? GetEnumIndex(typeof(PECapStyle), value) : 0;
			}
		}
		public string _StileLineaEnd {
			set {
				this.pcbStileLineaEnd.Enabled       = value != null;
				this.pcbStileLineaEnd.SelectedIndex = value != null ? GetEnumIndex(typeof(PECapStyle), value) : 0;
			}
		}
		public string _StileLineaCenter {
			set {
				this.pcbStileLineaCentro.Enabled    = value != null;
				this.pcbStileLineaCentro.SelectedIndex = value != null ? GetEnumIndex(typeof(PECapStyle), value) : 0;
			}
		}
		/// <summary>
		/// Rebuilds the point grid: one row per point plus one extra row that holds only the add
		/// button.
		/// </summary>
		public Point[] _ListaPunti {
			set {
				// The grid is cleared before the null check, so an object without points leaves an
				// empty grid.
				this.gridPunti.Rows.Clear();
				this.gridPunti.ColumnsCount = 2;
				// Column 0 takes the grid width minus 40 for the coordinate text; column 1 is a
				// 20-pixel button column.
				this.gridPunti.Columns[0].Width = this.gridPunti.Width - 40;
				this.gridPunti.Columns[1].Width = 20;
				this.lblPunti.Enabled = value != null;
                if (value == null)
                    return;

                // With 3 points this inserts 4 rows: rows 0 to 2 hold the points and row 3 the add
                // button. SettaPunti relies on this trailing row being the only non-point row.
                this.gridPunti.Rows.InsertRange(0, value.Length + 1);

				int i = 0;
				foreach (Point pt in value) {
					if (this.disDisegno != null)
						this.gridPunti[i, 0] = new GridPoint(this.disDisegno.ToUserData(pt, true));
					else
						this.gridPunti[i, 0] = new GridPoint((PointF) pt);

					// The controller links each point cell back to this control, and each remove
					// button carries its row index, which CancellaPunto receives.
					this.gridPunti[i, 0].AddController(new PropertyGridController(gridPunti[i, 0], this));
					this.gridPunti[i, 1] = new PropertyGridRemovePointButton(this, i);
					i++;
				}
				// After the loop i equals value.Length, the extra row.
				this.gridPunti[i, 1] = new PropertyGridAddPointButton(this);
			}
		}

		//Font
		public Font _Font {
			// The label keeps the default size and shows only the family of the chosen font, so
			// large fonts do not grow the panel.
			set {
				this.font = value;
				this.lblFont.Font = this.font == null ? SystemFonts.DefaultFont : new Font(this.font.FontFamily, SystemFonts.DefaultFont.Size);
				this.lblFont.Enabled   = this.btnFont.Enabled = this.btnColoreFont.Enabled = value != null;
			}
		}
		public Color _ColoreFont {
			set {
				this.btnColoreFont.BackColor = value;
			}
		}
		/// <summary>
		/// The value is shown with two decimals and a millimetre suffix; NaN blanks the label.
		/// </summary>
		public double _DimensioneFont {
			set {
				this.lblDimensioneFont.Text           = double.IsNaN(value) ? "" : String.Format("{0:0.00}",value) + " mm";
			}
		}

		//Varie
		public double _Angolo {
			// The value is rounded to two decimals; NaN disables the label and blanks the box.
			set {
				this.lblAngolo.Enabled                = !double.IsNaN(value);
				this.txtAngolo.Text                   = double.IsNaN(value) ? "" : String.Format("{0:0.00}", Math.Round(value, 2));
			}
		}
		/// <summary>
		/// Distance between the first two points only. For example (0,0) and (30,40) give dx -30,
		/// dy -40 and sqrt(900 + 1600) = 50, shown as "50.00". The array must hold at least two
		/// points.
		/// </summary>
		public Point[] _Lunghezza {
			set {
				if (value == null) {
					this.lblLunghezza.Enabled         = false;
					this.txtLunghezza.Text            = "";
				} else {
					this.lblLunghezza.Enabled         = true;
					double diffx;
					double diffy;
					// With a drawing, both points are converted with the size flag (false) before
					// subtracting.
					if (this.disDisegno != null) {
						PointF pt1 = this.disDisegno.ToUserData(value[0], false);
						PointF pt2 = this.disDisegno.ToUserData(value[1], false);
						diffx                         = pt1.X - pt2.X;
						diffy                         = pt1.Y - pt2.Y;
					}
					else {
						diffx                         = value[0].X - value[1].X;
						diffy                         = value[0].Y - value[1].Y;
					}
                    double lung                       = Math.Sqrt(Math.Pow(diffx, 2) + Math.Pow(diffy, 2));
					this.txtLunghezza.Text            = String.Format("{0:0.00}", Math.Round(lung, 2));
				}
			}
		}
		/// <summary>
		/// The text holds a connection count from 1 to 4, and the combo holds "1".."4", so "2"
		/// selects index 1.
		/// </summary>
		public string _TipoHS {
			set {
				this.cbbNConnessioni.Enabled          = value != null ;
				this.cbbNConnessioni.SelectedIndex    = value != null ? Convert.ToInt32(value) - 1 : 0;
			}
		}
		/// <summary>
		/// The show-in-list check box is enabled together with the component code, so only objects
		/// with a component code can toggle it.
		/// </summary>
		public string _CodiceComponente {
			set {
				this.lblCodiceComponente.Enabled      = this.txtCodiceComponente.Enabled  
					                                  = this.chkMostraInElenco.Enabled    = value != "##__##";
				this.txtCodiceComponente.Text         = value != "##__##" ? value : "";
			}
		}
		/// <summary>
		/// Accepts and discards the value; no widget shows the component type.
		/// </summary>
		public string _TipoComponente {
			set {}
		}

		//Designazione
		public string _Designazione {
			// The designation font and position buttons follow the same availability as the
			// designation text.
			set {
				this.lblDesignazione.Enabled          = this.txtDesignazione.Enabled = 
					this.chkMostraDesignazione.Enabled= value != "##__##";
				this.txtDesignazione.Text             = value != "##__##" ? value : "";
				this.btnPosizioneDesignazione.Enabled = value != "##__##";
				this.btnFontDesignazione.Enabled      = value != "##__##";
			}
		}
		/// <summary>
		/// Only stored for the position dialog; no widget shows it.
		/// </summary>
		public MDPosizioneDesignazione _PosizioneDesignazione {
			set {
				this.mdpdPosDes            = value;
			}
		}		

		public bool _BoxDesignazione {
			set {
				this.bBoxDesignazione      = value;
			}
		}

		public string _Note {
			set {
				this.lblNote.Enabled                  = this.txtNote.Enabled = value != "##__##";
				this.txtNote.Text                     = value != "##__##" ? value : "";
			}
		}
		
		public bool _MostraInDistinta {
			set {
				this.chkMostraInElenco.Checked        = value;
			}
		}
		public bool _MostraTesti {
			set {
				this.chkMostraTesti.Checked           = value; 
			}
		}
		public bool _AbilitaMostraTesti {
			set {
				this.chkMostraTesti.Enabled           = value;
			}
		}
		public bool _MostraDesignazione {
			set {
				this.chkMostraDesignazione.Checked    = value;
			}
		}
		public string _NomeSimbolo {
			set {
				this.lblNomeSimbolo.Enabled           = this.txtNomeSimbolo.Enabled = value != "##__##";
				this.txtNomeSimbolo.Text              = value != "##__##" ? value : "";
			}
		}
		public string _Descrizione {
			set {
				this.lblDescrizione.Enabled           = this.txtDescrizione.Enabled = value != "##__##";
				this.txtDescrizione.Text              = value != "##__##" ? value : "";
			}
		}
		/// <summary>
		/// For an item "3. Base" the Id prefix "3" is parsed with Convert.ToInt16 and compared with
		/// the value. The loop does not stop at a match, so the last matching item is selected.
		/// Only values greater than 0 are searched.
		/// </summary>
		public int _Layer {
			set {
				this.cbbLayer.Enabled = value > -1;
				if (value > 0) {
					for (int i=0; i<this.cbbLayer.Items.Count; i++) {
						if (Convert.ToInt16(this.cbbLayer.Items[i].ToString().Split('.')[0]) == value)
							this.cbbLayer.SelectedIndex = i;
					}
				}
				// The combo ends disabled whatever the value.
				this.cbbLayer.Enabled = false;
			}
		}

		/// <summary>
		/// Order matters: the controls must exist before the icons are assigned, pw must exist
		/// before OggettoCorrente is set, and LeggiLingua must fill the combos first so the
		/// SelectedIndex of 0 set by the empty state is valid.
		/// </summary>
		public CtrlProprieta() {
			this.InitializeComponent();

			this.btnPosizioneDesignazione.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["8way.bmp"];
			this.btnFontDesignazione.Image      = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Testo.bmp"];

			this.pw   = new PropertyWrapper();

			LeggiLingua();
			// Starts in the "not available" state; Modificato is still false, so nothing is
			// committed.
			this.OggettoCorrente = null;
		}
		
		/// <summary>
		/// Restitusice l'indice corrispondente alla stringa contenuta in _valore all'interno della 
		/// enumerazione di tipo _tipo.
		/// </summary>
		/// <param name="_tipo">Tipo dell'enumerazione.</param>
		/// <param name="_valore">Valore della variabile di stato.</param>
		/// <returns>Se il valore non viene trovato torna l'indice 0.</returns>
		private int GetEnumIndex(Type _tipo, string _valore) {
			// Enum.GetNames returns names in the same order LeggiLingua uses to fill the combos,
			// which keeps indices aligned.
			string[] enumNames = Enum.GetNames(_tipo);
			for (int i=0; i<enumNames.Length; i++) {
				if (enumNames[i] == _valore)
					return i;
			}
			return 0;
		}

		/// <summary>
		/// Must be called with a drawing for unit conversion, layer listing and NuovoStato to take
		/// effect.
		/// </summary>
		public void SetDisegno(Classes.Draw.Disegno _disDisegno) {
			disDisegno = _disDisegno;
		}

		/// <summary>
		/// Legge le stringhe personalizzate per la lingua corrente.
		/// </summary>
		public void LeggiLingua() {
			// Every label, group, tab and check box text comes from ProgramHub.LanguageItem, keyed
			// as "CtrlProprieta.<control>:testo".
			this.lblAngolo.Text        = ProgramHub.LanguageItem("CtrlProprieta.lblAngolo:testo");
			this.lblCodiceComponente.Text = ProgramHub.LanguageItem("CtrlProprieta.lblCodiceComponente:testo");
			this.lblColoreLinea.Text   = ProgramHub.LanguageItem("CtrlProprieta.lblColoreLinea:testo");
			this.lblColoreRiempimento.Text    = ProgramHub.LanguageItem("CtrlProprieta.lblColoreRiempimento:testo");
			this.lblDescrizione.Text   = ProgramHub.LanguageItem("CtrlProprieta.lblDescrizione:testo");
			this.lblDesignazione.Text  = ProgramHub.LanguageItem("CtrlProprieta.lblDesignazione:testo");
			this.lblDimensione.Text    = ProgramHub.LanguageItem("CtrlProprieta.lblDimensione:testo");
			this.lblDimensioneFont.Text= ProgramHub.LanguageItem("CtrlProprieta.lblDimensioneFont:testo");
			this.lblFont.Text          = ProgramHub.LanguageItem("CtrlProprieta.lblFont:testo");
			this.lblLayer.Text         = ProgramHub.LanguageItem("CtrlProprieta.lblLayer:testo");
			this.lblLunghezza.Text     = ProgramHub.LanguageItem("CtrlProprieta.lblLunghezza:testo");
			this.lblNConnessioni.Text  = ProgramHub.LanguageItem("CtrlProprieta.lblNConnessioni:testo");
			this.lblNome.Text          = ProgramHub.LanguageItem("CtrlProprieta.lblNome:testo");
			this.lblNomeSimbolo.Text   = ProgramHub.LanguageItem("CtrlProprieta.lblNomeSimbolo:testo");
			this.lblNote.Text          = ProgramHub.LanguageItem("CtrlProprieta.lblNote:testo");
			this.lblPosizione.Text     = ProgramHub.LanguageItem("CtrlProprieta.lblPosizione:testo");
			this.lblPunti.Text         = ProgramHub.LanguageItem("CtrlProprieta.lblPunti:testo");
			this.lblSpessoreLinea.Text = ProgramHub.LanguageItem("CtrlProprieta.lblSpessoreLinea:testo");
			this.lblStileLinea.Text    = ProgramHub.LanguageItem("CtrlProprieta.lblStileLinea:testo");
			this.lblStileRiempimento.Text     = ProgramHub.LanguageItem("CtrlProprieta.lblStileRiempimento:testo");

			this.groupComponente.Text  = ProgramHub.LanguageItem("CtrlProprieta.groupComponente:testo");
			this.groupSimbolo.Text     = ProgramHub.LanguageItem("CtrlProprieta.groupSimbolo:testo");
			this.groupStileFont.Text   = ProgramHub.LanguageItem("CtrlProprieta.groupStileFont:testo");
			this.groupStileLinea1.Text = ProgramHub.LanguageItem("CtrlProprieta.groupStileLinea:testo1");
			this.groupStileLinea2.Text = ProgramHub.LanguageItem("CtrlProprieta.groupStileLinea:testo2");
			this.groupStileRiempimento.Text   = ProgramHub.LanguageItem("CtrlProprieta.groupStileRiempimento:testo");

			this.tabPageGeometria.Text = ProgramHub.LanguageItem("CtrlProprieta.tabPageGeometria:testo");
			this.tabPageStile.Text     = ProgramHub.LanguageItem("CtrlProprieta.tabPageStile:testo");
			this.tabPageVarie.Text     = ProgramHub.LanguageItem("CtrlProprieta.tabPageVarie:testo");

			this.chkMostraDesignazione.Text = ProgramHub.LanguageItem("CtrlProprieta.chkMostraDesignazione:testo");
			this.chkMostraInElenco.Text     = ProgramHub.LanguageItem("CtrlProprieta.chkMostraInElenco:testo");
			this.chkMostraTesti.Text        = ProgramHub.LanguageItem("CtrlProprieta.chkMostraTesti:testo");
			
			// The table is reused across calls and cleared first; Hashtable.Add throws if two of
			// the four enums share a member name.
			if (traduzioni == null)
				traduzioni = new Hashtable();
			traduzioni.Clear();
			foreach (string stringa in Enum.GetNames(typeof(PECapStyle))) {
				traduzioni.Add(stringa, ProgramHub.LanguageItem("CtrlProprieta.Enum." + stringa + ":testo"));
			}
			foreach (string stringa in Enum.GetNames(typeof(PEFillStyle))) {
				traduzioni.Add(stringa, ProgramHub.LanguageItem("CtrlProprieta.Enum." + stringa + ":testo"));
			}
			foreach (string stringa in Enum.GetNames(typeof(PELineStyle))) {
				traduzioni.Add(stringa, ProgramHub.LanguageItem("CtrlProprieta.Enum." + stringa + ":testo"));
			}
			foreach (string stringa in Enum.GetNames(typeof(PETipoHS))) {
				traduzioni.Add(stringa, ProgramHub.LanguageItem("CtrlProprieta.Enum." + stringa + ":testo"));
			}
			// Each style combo is rebuilt from translated names; the second argument of
			// PictureComboItem is the item index, which matches the image order of the attached
			// ImageList.
			string[] enumNames = Enum.GetNames(typeof(PELineStyle));
			this.pcbStileLinea.Items.Clear();
			for (int i=0; i<enumNames.Length; i++) {
				this.pcbStileLinea.Items.Add(new PictureComboItem(traduzioni[enumNames[i]].ToString(), i));
			}
			enumNames = Enum.GetNames(typeof(PEFillStyle));
			this.pcbStileRiempimento.Items.Clear();
			for (int i=0; i<enumNames.Length; i++) {
				this.pcbStileRiempimento.Items.Add(new PictureComboItem(traduzioni[enumNames[i]].ToString(), i));
			}
			enumNames = Enum.GetNames(typeof(PECapStyle));
			this.pcbStileLineaStart.Items.Clear();
			this.pcbStileLineaEnd.Items.Clear();
			this.pcbStileLineaCentro.Items.Clear();
			for (int i=0; i<enumNames.Length; i++) {
				this.pcbStileLineaStart.Items.Add(new PictureComboItem(traduzioni[enumNames[i]].ToString(), i));
				this.pcbStileLineaEnd.Items.Add(new PictureComboItem(traduzioni[enumNames[i]].ToString(), i));
				this.pcbStileLineaCentro.Items.Add(new PictureComboItem(traduzioni[enumNames[i]].ToString(), i));
			}
			// Items "1".."4" are added without clearing, unlike the style combos.
			for (int i = 1; i <= 4; i++)
				this.cbbNConnessioni.Items.Add(i.ToString());
			// Widths are recomputed after the translated texts change.
			this.pcbStileLinea.CalcolaDropDownWidth();
			this.pcbStileRiempimento.CalcolaDropDownWidth();
			this.pcbStileLineaStart.CalcolaDropDownWidth();
			this.pcbStileLineaEnd.CalcolaDropDownWidth();
			this.pcbStileLineaCentro.CalcolaDropDownWidth();
		}
		/// <summary>
		/// Returns the translated names of an enum in declaration order.
		/// </summary>
		private string[] GetTraduzione(Type _enumType) {
			string[] enumNames       = Enum.GetNames(_enumType);
			string[] enumTraduzioni  = new string[enumNames.Length];
			for(int i=0; i<enumTraduzioni.Length; i++) {
				enumTraduzioni[i] = traduzioni[enumNames[i]].ToString();
			}
			return enumTraduzioni;
		}
		/// <summary>
		/// Reverse lookup from translated text to enum member name; returns "" when no entry
		/// matches, which Enum.Parse then rejects.
		/// </summary>
		public string GetValoreReale(object _value) {
			foreach (object key in traduzioni.Keys) {
				if (traduzioni[key] == _value)
					return key.ToString();
			}
			return "";
		}
		/// <summary>
		/// Re-assigning OggettoCorrente to itself reloads every widget from pw; any earlier pending
		/// edit is committed by that setter first, and the removal itself is then marked as a new
		/// pending edit.
		/// </summary>
		public void CancellaPunto (int _pointIndex) {
			this.pw.RimuoviPunto(_pointIndex);
			this.OggettoCorrente = this.OggettoCorrente;
			bModificato = true;
		}
		/// <summary>
		/// Same reload-then-flag sequence as CancellaPunto, after pw adds a point.
		/// </summary>
		public void AggiungiPunto() {
			this.pw.AggiungiPunto();
			this.OggettoCorrente = this.OggettoCorrente;
			bModificato = true;
		}
		

		//Controlli
        private void ComboBoxSelectionChange(object sender, EventArgs e) {
			// Programmatic selection during a load must not write back to pw.
			if (this.loading)
				return;

			ComboBox cambio      = ((ComboBox)sender);
			// The combos hold translated text, so the selection is mapped back to the member name
			// before Enum.Parse.
			string selezione = GetValoreReale(cambio.SelectedItem.ToString());
			// Dispatch is by control Name, so renaming a combo in the designer silently stops its
			// updates.
			switch (cambio.Name) {
				case "pcbStileLinea":
					this.pw.StileLinea      = (Classes.Properties.PELineStyle) Enum.Parse(typeof(Classes.Properties.PELineStyle), selezione);
					this.LinePreview();
					break;
				case "pcbStileLineaStart":
					this.pw.StileLineaStart = (Classes.Properties.PECapStyle) Enum.Parse(typeof(Classes.Properties.PECapStyle), selezione);
					break;
				case "pcbStileLineaEnd":
					this.pw.StileLineaEnd   = (Classes.Properties.PECapStyle) Enum.Parse(typeof(Classes.Properties.PECapStyle), selezione);
					break;
				case "pcbStileLineaCentro":
					this.pw.StileLineaCenter= (Classes.Properties.PECapStyle) Enum.Parse(typeof(Classes.Properties.PECapStyle), selezione);
					break;
				case "pcbStileRiempimento":
					this.pw.StileRiempimento= (Classes.Properties.PEFillStyle) Enum.Parse(typeof(Classes.Properties.PEFillStyle), selezione);
					break;
			}
			bModificato = true;
		}
		/// <summary>
		/// Shared by the three colour buttons; the button's BackColor doubles as the stored colour.
		/// </summary>
		private void ButtonColorClick(object sender, EventArgs e) {
			if (this.loading)
				return;

			Button btn             = ((Button)sender);
			// Cancelling the dialog returns before pw or the modified flag is touched.
			using (ColorDialog cd  = new ColorDialog()) {
				cd.Color           = btn.BackColor;
				if (cd.ShowDialog() == DialogResult.OK)
					btn.BackColor  = cd.Color;
				else
					return;
			}
			// Dispatched by button Name, like the combo handler; only a line colour change redraws
			// the preview.
			switch (btn.Name) {
				case "btnColoreLinea":
					this.pw.ColoreLinea       = btn.BackColor;
					this.LinePreview();
					break;
				case "btnColoreRiempimento":
					this.pw.ColoreRiempimento = btn.BackColor;
					break;
				case "btnColoreFont":
					this.pw.ColoreFont        = btn.BackColor;
					break;
			}
			bModificato = true;
		}
		/// <summary>
		/// Cancelling leaves font, label and pw unchanged.
		/// </summary>
		private void BottoneFontClick(object sender, EventArgs e) {
			if (this.loading)
				return;

			using (FontDialog fd = new FontDialog()) {
				fd.Font = this.font;
				if (fd.ShowDialog() != DialogResult.OK)
					return;
				this.font = fd.Font;
			}
			// The label shows the family name in that family, at the default size.
			this.lblFont.Text = this.font == null ? "" : this.font.FontFamily.Name;
			this.lblFont.Font = this.font == null ? SystemFonts.DefaultFont : new Font(this.font.FontFamily, SystemFonts.DefaultFont.Size);
			this.pw.Font  = this.font;			
			bModificato = true;
		}
		/// <summary>
		/// Applies position or size only on Enter and only if the text parses as "x; y"; invalid
		/// text is selected so the user can retype it.
		/// </summary>
		private void TextBoxKeyDown(object sender, KeyEventArgs e) {
			if (this.loading)
				return; 

			TextBox tb = ((TextBox)sender);
			if (e.KeyCode == Keys.Return) {
				if (this.ValidatePoint(tb.Text)) {
					PointF[] pt  = new PointF[1];
					pt[0]        = this.PointFromString(tb.Text);
					// Moving the object changes its points, so the point grid is refreshed after a
					// position change; a size change refreshes nothing.
					switch (tb.Name) {
						case "txtPosizione":
							if (this.disDisegno != null)
								this.pw.Posizione   = this.disDisegno.ToDrawingData(pt, true);
							else
								this.pw.Posizione   = Classes.Utils.GraphicUtils.PointFToPoint(pt);
							this._ListaPunti        = this.pw.IsPropertyAvailable("Punti") ? this.pw.Punti : null;
							break;
						case "txtDimensione":
							if (this.disDisegno != null)
								this.pw.Dimensione  = this.disDisegno.ToDrawingData(pt, false);
							else
								this.pw.Dimensione  = Classes.Utils.GraphicUtils.PointFToPoint(pt);
							break;
					}
					bModificato = true;
				} else
					tb.SelectAll();
			}
		}
		/// <summary>
		/// Accepts digits with at most one dot per coordinate, separated by "; " or ";", for
		/// example "12.5; 3" or "12.5;3". Signs and exponents are rejected.
		/// </summary>
		private bool ValidatePoint(string value) {
			Regex r1 = new Regex(@"^\d*\.?\d*; \d*\.?\d*$");
			if (r1.IsMatch(value))
				return true;

			Regex r2 = new Regex(@"^\d*\.?\d*;\d*\.?\d*$");
			if (r2.IsMatch(value)) {
				int ind      = value.IndexOf(';');
				string x     = value.Substring(0, ind);
				string y     = value.Substring(ind + 1);
				value        = x + "; " + y;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Parses with the invariant culture, so '.' is the decimal mark whatever the system
		/// locale; the split on ';' and Trim accept both separator forms.
		/// </summary>
		private PointF PointFromString(string _stringa) {
			string[] stringaSpezzata = _stringa.Split(new char[1]{';'});
			float x                  = Convert.ToSingle(stringaSpezzata[0].Trim(), CultureInfo.InvariantCulture);
			float y                  = Convert.ToSingle(stringaSpezzata[1].Trim(), CultureInfo.InvariantCulture);
			return new PointF(x, y);
		}
		/// <summary>
		/// Uses the invariant culture and "; ", the format ValidatePoint and PointFromString
		/// accept.
		/// </summary>
		private string PointToString(PointF _pt) {
			return _pt.X.ToString(CultureInfo.InvariantCulture) + "; " + _pt.Y.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// On leaving, invalid text is only selected; it is neither reverted nor applied.
		/// </summary>
		private void TextBoxLeaveFocus(object sender, System.EventArgs e) {
			TextBox tb = ((TextBox)sender);
			if (!this.ValidatePoint(tb.Text))
				tb.SelectAll();
		}
		/// <summary>
		/// Writes all grid points back to pw. It reads RowsCount-1 rows because the last row holds
		/// the add button; with only that row there is nothing to write.
		/// </summary>
		public void SettaPunti() {
			if (this.gridPunti.RowsCount-1 < 1)
				return;
	
			PointF[] values = new PointF[this.gridPunti.RowsCount-1];
			for (int i=0; i<this.gridPunti.RowsCount-1; i++) {
				// Each cell value is expected in the "x; y" form produced by PointToString.
				values[i]   = this.PointFromString(this.gridPunti[i, 0].Value.ToString());
			}
			if (this.disDisegno != null)
				this.pw.Punti   = this.disDisegno.ToDrawingData(values, true);
			else
				this.pw.Punti   = Classes.Utils.GraphicUtils.PointFToPoint(values);
			// Angle and length are derived from the points, so they are refreshed after the write.
			this._Angolo    = this.pw.IsPropertyAvailable("Angolo") ? this.pw.Angolo : double.NaN;
			this._Lunghezza = this.pw.IsPropertyAvailable("Lunghezza") ? this.pw.Punti : null;
		}
		
		/// <summary>
		/// The box shows inches for an inch drawing, so the value is multiplied by 25.4 to store
		/// millimetres; for example 0.02 becomes 0.508.
		/// </summary>
		private void NumericUpDownChange(object sender, EventArgs e) {
			if (this.loading)
				return; 
			double dValore;
			NumericUpDown oValore = (NumericUpDown) sender;
			if (ProgramHub.DisegnoCorrente != null && ProgramHub.DisegnoCorrente.UnitaMisura == MDUnitaMisura.MDUM_inch)
				dValore = Convert.ToDouble(oValore.Value) * 25.4;
			else
				dValore = Convert.ToDouble(oValore.Value);
			this.pw.SpessoreLinea   = dValore;
			this.LinePreview();
			bModificato = true;
		}

		/// <summary>
		/// Draws a horizontal sample line in pictureLinea using pw's current colour, thickness and
		/// style.
		/// </summary>
		private void LinePreview() {
			Bitmap b;
			// The bitmap is created once at the picture size and reused on later calls.
			if (this.pictureLinea.Image == null)
				this.pictureLinea.Image = b = new Bitmap(this.pictureLinea.Width, this.pictureLinea.Height);
			else
				b = (Bitmap) this.pictureLinea.Image; 
			using (Graphics g = Graphics.FromImage(this.pictureLinea.Image)) {
				g.FillRectangle(Brushes.White, 0, 0, b.Width, b.Height);
				// With no object the preview is left white.
				if (this.pw.CurrentObject == null)
					return;
				int height = b.Height/2;
				// One pixel is added to the width so a thickness of 0 still draws a visible line.
				Pen p = new Pen(this.pw.ColoreLinea, (float) this.pw.SpessoreLinea+1);
				switch (this.pw.StileLinea) {
					case Classes.Properties.PELineStyle.LineStyleSolid:
						p.DashStyle = DashStyle.Solid;
						break;
					case Classes.Properties.PELineStyle.LineStyleDash:
						p.DashStyle = DashStyle.Dash;
						break;
					case Classes.Properties.PELineStyle.LineStyleDot:
						p.DashStyle = DashStyle.Dot;
						break;
					case Classes.Properties.PELineStyle.LineStyleDashDot:
						p.DashStyle = DashStyle.DashDot;
						break;
					case Classes.Properties.PELineStyle.LineStyleDashDotDot:
						p.DashStyle = DashStyle.DashDotDot;
						break;
				}
				// Styles not listed in the switch keep the pen's default solid style.
				g.DrawLine(p, 0, height, b.Width, height);
			}
			this.pictureLinea.Refresh();
		}
		/// <summary>
		/// Item text is the connection count itself, so it is parsed directly into TipoHotSpot.
		/// </summary>
		private void cbbNConnessioni_SelectedIndexChanged(object sender, EventArgs e){
			string valoreSelezionato = this.cbbNConnessioni.SelectedItem.ToString();
			this.pw.TipoHotSpot            = Convert.ToInt16(valoreSelezionato);
			bModificato = true;
		}
		private void cbbLayer_SelectedIndexChanged(object sender, EventArgs e){
			// Recovers the layer Id from the "Id. Nome" item text built in OggettoCorrente.
			string[] valoreSelezionato = this.cbbLayer.SelectedItem.ToString().Split(new char[1]{'.'});
			this.pw.LayerId            = Convert.ToInt16(valoreSelezionato[0]);
			bModificato = true;
		}

		private void txtNome_TextChanged(object sender, EventArgs e) {
			this.pw.Nome               = txtNome.Text;
			bModificato = true;
		}
		/// <summary>
		/// Sets both Enabled and Visible on the direct children, so disabling the panel hides its
		/// content.
		/// </summary>
		private void CtrlProprieta_EnabledChanged(object sender, EventArgs e) {
			foreach (Control c in this.Controls) {
				c.Enabled = c.Visible = this.Enabled;
			}
		}
		private void txtNote_TextChanged(object sender, EventArgs e) {
			this.pw.Note               = this.txtNote.Text;
			bModificato = true;
		}
		private void txtDesignazione_TextChanged(object sender, EventArgs e) {
			this.pw.Designazione       = this.txtDesignazione.Text;
			bModificato = true;
		}
		private void chkMostraDesignazione_CheckedChanged(object sender, EventArgs e) {
			this.pw.MostraDesignazione = this.chkMostraDesignazione.Checked;
		}
		private void chkMostraInElenco_CheckedChanged(object sender, EventArgs e) {
			this.pw.MostraInDistinta   = this.chkMostraInElenco.Checked;
			bModificato = true;
		}
		private void chkMostraTesti_CheckedChanged(object sender, EventArgs e) {
			this.pw.MostraTesti        = this.chkMostraTesti.Checked;
			bModificato = true;
		}

		/// <summary>
		/// Opens the designation position dialog with the stored position and box flag; changes
		/// that reach SetPosizioneDesignazione or SetBoxDesignazione before it closes are committed
		/// at once rather than waiting for the next object change.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e) {
			using (FormPosizioneDesignazione oFPD = new FormPosizioneDesignazione(mdpdPosDes, bBoxDesignazione)) {
				oFPD.ShowDialog(this);
			}
			if (Modificato && disDisegno != null) {
				disDisegno.NuovoStato();
				bModificato = false;
			}
		}

		/// <summary>
		/// Writes and flags only when the value differs, so re-applying the same position creates
		/// no pending edit.
		/// </summary>
		public void SetPosizioneDesignazione(Classes.MDPosizioneDesignazione _mdpd) {
			if (this.pw.PosizioneDesignazione != _mdpd) {
				this.pw.PosizioneDesignazione = _mdpd;
				bModificato = true;
				mdpdPosDes = _mdpd;
			}
		}

		/// <summary>
		/// Same change-only rule as SetPosizioneDesignazione, for the box flag.
		/// </summary>
		public void SetBoxDesignazione(bool bBoxDes) {
			if (this.pw.BoxDesignazione != bBoxDes) {
				this.pw.BoxDesignazione = bBoxDes;
				bModificato = true;
				bBoxDesignazione = bBoxDes;
			}
		}

		/// <summary>
		/// Same change-only rule, for the designation font.
		/// </summary>
		public void SetFontDesignazione(Font oFontDes) {
			if (this.pw.FontDesignazione != oFontDes) {
				this.pw.FontDesignazione = oFontDes;
				bModificato = true;
				oFontDesignazione = oFontDes;
			}
		}

		/// <summary>
		/// Sets the step of the thickness box to suit the unit; units other than mm and inch keep
		/// the current step.
		/// </summary>
		public void SetIncrement(MDUnitaMisura mdUMisura) {
			switch (mdUMisura) {
				case MDUnitaMisura.MDUM_mm: {
												// In the decimal bits array the fourth word 131072
												// puts a scale of 2 in bits 16 to 23, so this is
												// 0.05; the inch case below gives 0.01.
												this.numSpessore.Increment = new decimal(new int[] {
																								5,
																								0,
																								0,
																								131072});
					}
					break;
				case MDUnitaMisura.MDUM_inch: {
												  this.numSpessore.Increment = new decimal(new int[] {
																									  1,
																									  0,
																									  0,
																									  131072});
					}
					break;
			}
		}

		/// <summary>
		/// Opens on the current designation font and applies the choice through
		/// SetFontDesignazione, which flags it only if it differs.
		/// </summary>
		private void btnFontDesignazione_Click(object sender, System.EventArgs e) {
			using (FontDialog dlgWinFont = new FontDialog()) {
				dlgWinFont.Font = this.pw.FontDesignazione;
				if (DialogResult.OK == dlgWinFont.ShowDialog(this))
					SetFontDesignazione(dlgWinFont.Font);
			}
		}

	   /// <summary>
	   /// Permette di cambiare il testo del gruppo simbolo da Simbolo a link
	   /// </summary>
	    public void setFinestreVarieLink(bool bIsLink) {
			// In link mode the group title is the literal "Link"; otherwise the translated symbol
			// title is restored.
			groupSimbolo.Text = bIsLink ? "Link" : ProgramHub.LanguageItem("CtrlProprieta.groupSimbolo:testo");
	    }

		/// <summary>
		/// Disposes the designer container, which holds the three image lists.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer container; the image lists are created with it so they are disposed with the
		/// control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabProprieta;
		private System.Windows.Forms.TabPage tabPageStile;
		private System.Windows.Forms.TabPage tabPageGeometria;
		private System.Windows.Forms.TextBox txtNome;
		private System.Windows.Forms.Label lblNome;
		private System.Windows.Forms.TextBox txtPosizione;
		private System.Windows.Forms.Label lblPosizione;
		private System.Windows.Forms.Label lblDimensione;
		private System.Windows.Forms.TextBox txtDimensione;
		private SourceGrid.Grid gridPunti;
		private System.Windows.Forms.Label lblPunti;
		private System.Windows.Forms.TabPage tabPageVarie;
		private System.Windows.Forms.Button btnColoreLinea;
		private System.Windows.Forms.NumericUpDown numSpessore;
		private System.Windows.Forms.Label lblStileLinea;
		private SelvaTec.CustomControls.PictureComboBox pcbStileLinea;
		private System.Windows.Forms.Label lblSpessoreLinea;
		private SelvaTec.CustomControls.PictureComboBox pcbStileLineaCentro;
		private SelvaTec.CustomControls.PictureComboBox pcbStileLineaEnd;
		private SelvaTec.CustomControls.PictureComboBox pcbStileLineaStart;
		private System.Windows.Forms.PictureBox pictureLinea;
		private System.Windows.Forms.Label lblStileRiempimento;
		private System.Windows.Forms.Button btnColoreRiempimento;
		private SelvaTec.CustomControls.PictureComboBox pcbStileRiempimento;
		private System.Windows.Forms.Button btnColoreFont;
		private System.Windows.Forms.Label lblFont;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Label lblNConnessioni;
		private System.Windows.Forms.ImageList ilStileLinea;
		private System.Windows.Forms.ImageList ilStileLineaCap;
		private System.Windows.Forms.ImageList ilStileRiempimento;
		private System.Windows.Forms.ComboBox cbbNConnessioni;
		private System.Windows.Forms.ComboBox cbbLayer;
		private System.Windows.Forms.Label lblLayer;
		private System.Windows.Forms.Label lblAngolo;
		private System.Windows.Forms.TextBox txtAngolo;
		private System.Windows.Forms.Label lblLunghezza;
		private System.Windows.Forms.TextBox txtLunghezza;
		private System.Windows.Forms.GroupBox groupStileRiempimento;
		private System.Windows.Forms.GroupBox groupStileFont;
		private System.Windows.Forms.Label lblColoreRiempimento;
		private System.Windows.Forms.GroupBox groupStileLinea1;
		private System.Windows.Forms.GroupBox groupStileLinea2;
		private System.Windows.Forms.Label lblColoreLinea;
		private System.Windows.Forms.CheckBox chkMostraInElenco;
		private System.Windows.Forms.TextBox txtDesignazione;
		private System.Windows.Forms.Label lblDesignazione;
		private System.Windows.Forms.CheckBox chkMostraDesignazione;
		private System.Windows.Forms.Button btnPosizioneDesignazione;
		private System.Windows.Forms.Label lblDimensioneFont;
		private System.Windows.Forms.GroupBox groupSimbolo;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.TextBox txtNomeSimbolo;
		private System.Windows.Forms.Label lblNomeSimbolo;
		private System.Windows.Forms.GroupBox groupComponente;
		private System.Windows.Forms.TextBox txtCodiceComponente;
		private System.Windows.Forms.TextBox txtDescrizione;
		private System.Windows.Forms.Label lblCodiceComponente;
		private System.Windows.Forms.Label lblDescrizione;
		private System.Windows.Forms.Button btnFontDesignazione;
		private System.Windows.Forms.CheckBox chkMostraTesti;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
		
		/// <summary>
		/// Builds three tabs (geometry, style, misc) inside nested table layouts. It wires
		/// TextBoxKeyDown and TextBoxLeaveFocus to the position and size boxes,
		/// ComboBoxSelectionChange to the five picture combos, and ButtonColorClick to the three
		/// colour buttons. Angle, length, component code, description and symbol name boxes are
		/// read-only, so they only display values.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlProprieta));
			this.tabProprieta = new System.Windows.Forms.TabControl();
			this.tabPageGeometria = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.gridPunti = new SourceGrid.Grid();
			this.lblPosizione = new System.Windows.Forms.Label();
			this.lblPunti = new System.Windows.Forms.Label();
			this.txtAngolo = new System.Windows.Forms.TextBox();
			this.lblAngolo = new System.Windows.Forms.Label();
			this.txtPosizione = new System.Windows.Forms.TextBox();
			this.lblDimensione = new System.Windows.Forms.Label();
			this.txtLunghezza = new System.Windows.Forms.TextBox();
			this.lblLunghezza = new System.Windows.Forms.Label();
			this.txtDimensione = new System.Windows.Forms.TextBox();
			this.tabPageStile = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.groupStileLinea1 = new System.Windows.Forms.GroupBox();
			this.lblColoreLinea = new System.Windows.Forms.Label();
			this.pcbStileLinea = new SelvaTec.CustomControls.PictureComboBox();
			this.ilStileLinea = new System.Windows.Forms.ImageList(this.components);
			this.btnColoreLinea = new System.Windows.Forms.Button();
			this.lblStileLinea = new System.Windows.Forms.Label();
			this.numSpessore = new System.Windows.Forms.NumericUpDown();
			this.lblSpessoreLinea = new System.Windows.Forms.Label();
			this.groupStileFont = new System.Windows.Forms.GroupBox();
			this.lblDimensioneFont = new System.Windows.Forms.Label();
			this.btnFont = new System.Windows.Forms.Button();
			this.lblFont = new System.Windows.Forms.Label();
			this.btnColoreFont = new System.Windows.Forms.Button();
			this.groupStileLinea2 = new System.Windows.Forms.GroupBox();
			this.pcbStileLineaStart = new SelvaTec.CustomControls.PictureComboBox();
			this.ilStileLineaCap = new System.Windows.Forms.ImageList(this.components);
			this.pcbStileLineaCentro = new SelvaTec.CustomControls.PictureComboBox();
			this.pcbStileLineaEnd = new SelvaTec.CustomControls.PictureComboBox();
			this.pictureLinea = new System.Windows.Forms.PictureBox();
			this.groupStileRiempimento = new System.Windows.Forms.GroupBox();
			this.lblColoreRiempimento = new System.Windows.Forms.Label();
			this.pcbStileRiempimento = new SelvaTec.CustomControls.PictureComboBox();
			this.ilStileRiempimento = new System.Windows.Forms.ImageList(this.components);
			this.lblStileRiempimento = new System.Windows.Forms.Label();
			this.btnColoreRiempimento = new System.Windows.Forms.Button();
			this.tabPageVarie = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.groupComponente = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.lblCodiceComponente = new System.Windows.Forms.Label();
			this.txtDescrizione = new System.Windows.Forms.TextBox();
			this.txtCodiceComponente = new System.Windows.Forms.TextBox();
			this.lblDescrizione = new System.Windows.Forms.Label();
			this.groupSimbolo = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.chkMostraTesti = new System.Windows.Forms.CheckBox();
			this.chkMostraDesignazione = new System.Windows.Forms.CheckBox();
			this.chkMostraInElenco = new System.Windows.Forms.CheckBox();
			this.txtNomeSimbolo = new System.Windows.Forms.TextBox();
			this.txtDesignazione = new System.Windows.Forms.TextBox();
			this.lblNomeSimbolo = new System.Windows.Forms.Label();
			this.btnFontDesignazione = new System.Windows.Forms.Button();
			this.lblDesignazione = new System.Windows.Forms.Label();
			this.btnPosizioneDesignazione = new System.Windows.Forms.Button();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.lblNConnessioni = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.cbbNConnessioni = new System.Windows.Forms.ComboBox();
			this.lblLayer = new System.Windows.Forms.Label();
			this.cbbLayer = new System.Windows.Forms.ComboBox();
			this.txtNome = new System.Windows.Forms.TextBox();
			this.lblNome = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.tabProprieta.SuspendLayout();
			this.tabPageGeometria.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tabPageStile.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupStileLinea1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSpessore)).BeginInit();
			this.groupStileFont.SuspendLayout();
			this.groupStileLinea2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureLinea)).BeginInit();
			this.groupStileRiempimento.SuspendLayout();
			this.tabPageVarie.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.groupComponente.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.groupSimbolo.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabProprieta
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.tabProprieta, 2);
			this.tabProprieta.Controls.Add(this.tabPageGeometria);
			this.tabProprieta.Controls.Add(this.tabPageStile);
			this.tabProprieta.Controls.Add(this.tabPageVarie);
			this.tabProprieta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabProprieta.Location = new System.Drawing.Point(3, 29);
			this.tabProprieta.Name = "tabProprieta";
			this.tabProprieta.SelectedIndex = 0;
			this.tabProprieta.Size = new System.Drawing.Size(224, 408);
			this.tabProprieta.TabIndex = 0;
			// 
			// tabPageGeometria
			// 
			this.tabPageGeometria.Controls.Add(this.tableLayoutPanel2);
			this.tabPageGeometria.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeometria.Name = "tabPageGeometria";
			this.tabPageGeometria.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGeometria.Size = new System.Drawing.Size(212, 382);
			this.tabPageGeometria.TabIndex = 1;
			this.tabPageGeometria.Text = "Geometria";
			this.tabPageGeometria.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.lblPosizione, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.gridPunti, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblPunti, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.txtAngolo, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblAngolo, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.txtPosizione, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblDimensione, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.txtLunghezza, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblLunghezza, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.txtDimensione, 1, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 6;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(206, 376);
			this.tableLayoutPanel2.TabIndex = 16;
			// 
			// gridPunti
			// 
			this.gridPunti.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableLayoutPanel2.SetColumnSpan(this.gridPunti, 2);
			this.gridPunti.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPunti.Location = new System.Drawing.Point(3, 120);
			this.gridPunti.Name = "gridPunti";
			this.gridPunti.Size = new System.Drawing.Size(200, 253);
			this.gridPunti.StyleGrid = null;
			this.gridPunti.TabIndex = 10;
			// 
			// lblPosizione
			// 
			this.lblPosizione.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPosizione.AutoSize = true;
			this.lblPosizione.Location = new System.Drawing.Point(3, 6);
			this.lblPosizione.Name = "lblPosizione";
			this.lblPosizione.Size = new System.Drawing.Size(52, 13);
			this.lblPosizione.TabIndex = 1;
			this.lblPosizione.Text = "Posizione";
			// 
			// lblPunti
			// 
			this.lblPunti.AutoSize = true;
			this.lblPunti.Location = new System.Drawing.Point(3, 104);
			this.lblPunti.Name = "lblPunti";
			this.lblPunti.Size = new System.Drawing.Size(31, 13);
			this.lblPunti.TabIndex = 11;
			this.lblPunti.Text = "Punti";
			// 
			// txtAngolo
			// 
			this.txtAngolo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtAngolo.Location = new System.Drawing.Point(71, 81);
			this.txtAngolo.Name = "txtAngolo";
			this.txtAngolo.ReadOnly = true;
			this.txtAngolo.Size = new System.Drawing.Size(132, 20);
			this.txtAngolo.TabIndex = 14;
			// 
			// lblAngolo
			// 
			this.lblAngolo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAngolo.AutoSize = true;
			this.lblAngolo.Location = new System.Drawing.Point(3, 84);
			this.lblAngolo.Name = "lblAngolo";
			this.lblAngolo.Size = new System.Drawing.Size(40, 13);
			this.lblAngolo.TabIndex = 15;
			this.lblAngolo.Text = "Angolo";
			// 
			// txtPosizione
			// 
			this.txtPosizione.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPosizione.Location = new System.Drawing.Point(71, 3);
			this.txtPosizione.Name = "txtPosizione";
			this.txtPosizione.Size = new System.Drawing.Size(132, 20);
			this.txtPosizione.TabIndex = 2;
			this.txtPosizione.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
			this.txtPosizione.Leave += new System.EventHandler(this.TextBoxLeaveFocus);
			// 
			// lblDimensione
			// 
			this.lblDimensione.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDimensione.AutoSize = true;
			this.lblDimensione.Location = new System.Drawing.Point(3, 32);
			this.lblDimensione.Name = "lblDimensione";
			this.lblDimensione.Size = new System.Drawing.Size(62, 13);
			this.lblDimensione.TabIndex = 9;
			this.lblDimensione.Text = "Dimensione";
			// 
			// txtLunghezza
			// 
			this.txtLunghezza.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLunghezza.Location = new System.Drawing.Point(71, 55);
			this.txtLunghezza.Name = "txtLunghezza";
			this.txtLunghezza.ReadOnly = true;
			this.txtLunghezza.Size = new System.Drawing.Size(132, 20);
			this.txtLunghezza.TabIndex = 12;
			// 
			// lblLunghezza
			// 
			this.lblLunghezza.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblLunghezza.AutoSize = true;
			this.lblLunghezza.Location = new System.Drawing.Point(3, 58);
			this.lblLunghezza.Name = "lblLunghezza";
			this.lblLunghezza.Size = new System.Drawing.Size(59, 13);
			this.lblLunghezza.TabIndex = 13;
			this.lblLunghezza.Text = "Lunghezza";
			// 
			// txtDimensione
			// 
			this.txtDimensione.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDimensione.Location = new System.Drawing.Point(71, 29);
			this.txtDimensione.Name = "txtDimensione";
			this.txtDimensione.Size = new System.Drawing.Size(132, 20);
			this.txtDimensione.TabIndex = 6;
			this.txtDimensione.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
			this.txtDimensione.Leave += new System.EventHandler(this.TextBoxLeaveFocus);
			// 
			// tabPageStile
			// 
			this.tabPageStile.Controls.Add(this.tableLayoutPanel3);
			this.tabPageStile.Location = new System.Drawing.Point(4, 22);
			this.tabPageStile.Name = "tabPageStile";
			this.tabPageStile.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageStile.Size = new System.Drawing.Size(212, 382);
			this.tabPageStile.TabIndex = 0;
			this.tabPageStile.Text = "Stile";
			this.tabPageStile.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.groupStileLinea1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.groupStileFont, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.groupStileLinea2, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.groupStileRiempimento, 0, 2);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 4;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(206, 376);
			this.tableLayoutPanel3.TabIndex = 13;
			// 
			// groupStileLinea1
			// 
			this.groupStileLinea1.Controls.Add(this.lblColoreLinea);
			this.groupStileLinea1.Controls.Add(this.pcbStileLinea);
			this.groupStileLinea1.Controls.Add(this.btnColoreLinea);
			this.groupStileLinea1.Controls.Add(this.lblStileLinea);
			this.groupStileLinea1.Controls.Add(this.numSpessore);
			this.groupStileLinea1.Controls.Add(this.lblSpessoreLinea);
			this.groupStileLinea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupStileLinea1.Location = new System.Drawing.Point(3, 3);
			this.groupStileLinea1.Name = "groupStileLinea1";
			this.groupStileLinea1.Size = new System.Drawing.Size(202, 106);
			this.groupStileLinea1.TabIndex = 22;
			this.groupStileLinea1.TabStop = false;
			this.groupStileLinea1.Text = "Linea";
			// 
			// lblColoreLinea
			// 
			this.lblColoreLinea.AutoSize = true;
			this.lblColoreLinea.Location = new System.Drawing.Point(6, 51);
			this.lblColoreLinea.Name = "lblColoreLinea";
			this.lblColoreLinea.Size = new System.Drawing.Size(66, 13);
			this.lblColoreLinea.TabIndex = 12;
			this.lblColoreLinea.Text = "Colore Linea";
			// 
			// pcbStileLinea
			// 
			this.pcbStileLinea.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pcbStileLinea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pcbStileLinea.DropDownWidth = 45;
			this.pcbStileLinea.FormattingEnabled = true;
			this.pcbStileLinea.ImageList = this.ilStileLinea;
			this.pcbStileLinea.Location = new System.Drawing.Point(157, 19);
			this.pcbStileLinea.Name = "pcbStileLinea";
			this.pcbStileLinea.Size = new System.Drawing.Size(39, 21);
			this.pcbStileLinea.TabIndex = 0;
			this.pcbStileLinea.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectionChange);
			// 
			// ilStileLinea
			// 
			this.ilStileLinea.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStileLinea.ImageStream")));
			this.ilStileLinea.TransparentColor = System.Drawing.Color.Transparent;
			this.ilStileLinea.Images.SetKeyName(0, "Line_Solid.bmp");
			this.ilStileLinea.Images.SetKeyName(1, "Line_Dash.bmp");
			this.ilStileLinea.Images.SetKeyName(2, "Line_Dot.bmp");
			this.ilStileLinea.Images.SetKeyName(3, "Line_DashDot.bmp");
			this.ilStileLinea.Images.SetKeyName(4, "Line_DashDotDot.bmp");
			// 
			// btnColoreLinea
			// 
			this.btnColoreLinea.Location = new System.Drawing.Point(157, 46);
			this.btnColoreLinea.Name = "btnColoreLinea";
			this.btnColoreLinea.Size = new System.Drawing.Size(39, 23);
			this.btnColoreLinea.TabIndex = 6;
			this.btnColoreLinea.UseVisualStyleBackColor = true;
			this.btnColoreLinea.Click += new System.EventHandler(this.ButtonColorClick);
			// 
			// lblStileLinea
			// 
			this.lblStileLinea.AutoSize = true;
			this.lblStileLinea.Location = new System.Drawing.Point(6, 22);
			this.lblStileLinea.Name = "lblStileLinea";
			this.lblStileLinea.Size = new System.Drawing.Size(56, 13);
			this.lblStileLinea.TabIndex = 3;
			this.lblStileLinea.Text = "Stile Linea";
			// 
			// numSpessore
			// 
			this.numSpessore.DecimalPlaces = 2;
			this.numSpessore.Location = new System.Drawing.Point(130, 75);
			this.numSpessore.Name = "numSpessore";
			this.numSpessore.Size = new System.Drawing.Size(66, 20);
			this.numSpessore.TabIndex = 5;
			this.numSpessore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numSpessore.ValueChanged += new System.EventHandler(this.NumericUpDownChange);
			// 
			// lblSpessoreLinea
			// 
			this.lblSpessoreLinea.AutoSize = true;
			this.lblSpessoreLinea.Location = new System.Drawing.Point(6, 77);
			this.lblSpessoreLinea.Name = "lblSpessoreLinea";
			this.lblSpessoreLinea.Size = new System.Drawing.Size(80, 13);
			this.lblSpessoreLinea.TabIndex = 11;
			this.lblSpessoreLinea.Text = "Spessore Linea";
			// 
			// groupStileFont
			// 
			this.groupStileFont.Controls.Add(this.lblDimensioneFont);
			this.groupStileFont.Controls.Add(this.btnFont);
			this.groupStileFont.Controls.Add(this.lblFont);
			this.groupStileFont.Controls.Add(this.btnColoreFont);
			this.groupStileFont.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupStileFont.Location = new System.Drawing.Point(3, 250);
			this.groupStileFont.Name = "groupStileFont";
			this.groupStileFont.Size = new System.Drawing.Size(202, 123);
			this.groupStileFont.TabIndex = 21;
			this.groupStileFont.TabStop = false;
			this.groupStileFont.Text = "Font";
			// 
			// lblDimensioneFont
			// 
			this.lblDimensioneFont.AutoSize = true;
			this.lblDimensioneFont.Location = new System.Drawing.Point(6, 53);
			this.lblDimensioneFont.Name = "lblDimensioneFont";
			this.lblDimensioneFont.Size = new System.Drawing.Size(19, 13);
			this.lblDimensioneFont.TabIndex = 19;
			this.lblDimensioneFont.Text = "11";
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(156, 19);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(40, 23);
			this.btnFont.TabIndex = 15;
			this.btnFont.Text = "...";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.BottoneFontClick);
			// 
			// lblFont
			// 
			this.lblFont.AutoSize = true;
			this.lblFont.Location = new System.Drawing.Point(6, 24);
			this.lblFont.Name = "lblFont";
			this.lblFont.Size = new System.Drawing.Size(28, 13);
			this.lblFont.TabIndex = 16;
			this.lblFont.Text = "Font";
			// 
			// btnColoreFont
			// 
			this.btnColoreFont.Location = new System.Drawing.Point(156, 48);
			this.btnColoreFont.Name = "btnColoreFont";
			this.btnColoreFont.Size = new System.Drawing.Size(40, 23);
			this.btnColoreFont.TabIndex = 18;
			this.btnColoreFont.UseVisualStyleBackColor = true;
			this.btnColoreFont.Click += new System.EventHandler(this.ButtonColorClick);
			// 
			// groupStileLinea2
			// 
			this.groupStileLinea2.Controls.Add(this.pcbStileLineaStart);
			this.groupStileLinea2.Controls.Add(this.pcbStileLineaCentro);
			this.groupStileLinea2.Controls.Add(this.pcbStileLineaEnd);
			this.groupStileLinea2.Controls.Add(this.pictureLinea);
			this.groupStileLinea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupStileLinea2.Location = new System.Drawing.Point(3, 115);
			this.groupStileLinea2.Name = "groupStileLinea2";
			this.groupStileLinea2.Size = new System.Drawing.Size(202, 46);
			this.groupStileLinea2.TabIndex = 23;
			this.groupStileLinea2.TabStop = false;
			this.groupStileLinea2.Text = "Terminatori";
			// 
			// pcbStileLineaStart
			// 
			this.pcbStileLineaStart.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pcbStileLineaStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pcbStileLineaStart.DropDownWidth = 45;
			this.pcbStileLineaStart.FormattingEnabled = true;
			this.pcbStileLineaStart.ImageList = this.ilStileLineaCap;
			this.pcbStileLineaStart.Location = new System.Drawing.Point(6, 16);
			this.pcbStileLineaStart.Name = "pcbStileLineaStart";
			this.pcbStileLineaStart.Size = new System.Drawing.Size(39, 21);
			this.pcbStileLineaStart.TabIndex = 8;
			this.pcbStileLineaStart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectionChange);
			// 
			// ilStileLineaCap
			// 
			this.ilStileLineaCap.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStileLineaCap.ImageStream")));
			this.ilStileLineaCap.TransparentColor = System.Drawing.Color.Transparent;
			this.ilStileLineaCap.Images.SetKeyName(0, "Cap_None.bmp");
			this.ilStileLineaCap.Images.SetKeyName(1, "Cap_Rectangle.bmp");
			this.ilStileLineaCap.Images.SetKeyName(2, "Cap_Diamond.bmp");
			this.ilStileLineaCap.Images.SetKeyName(3, "Cap_Ellipse.bmp");
			this.ilStileLineaCap.Images.SetKeyName(4, "Cap_OpenArrow.bmp");
			this.ilStileLineaCap.Images.SetKeyName(5, "Cap_StealthArrow.bmp");
			this.ilStileLineaCap.Images.SetKeyName(6, "Cap_FillArrow.bmp");
			this.ilStileLineaCap.Images.SetKeyName(7, "Cap_Cross.bmp");
			// 
			// pcbStileLineaCentro
			// 
			this.pcbStileLineaCentro.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pcbStileLineaCentro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pcbStileLineaCentro.DropDownWidth = 45;
			this.pcbStileLineaCentro.FormattingEnabled = true;
			this.pcbStileLineaCentro.ImageList = this.ilStileLineaCap;
			this.pcbStileLineaCentro.Location = new System.Drawing.Point(81, 16);
			this.pcbStileLineaCentro.Name = "pcbStileLineaCentro";
			this.pcbStileLineaCentro.Size = new System.Drawing.Size(39, 21);
			this.pcbStileLineaCentro.TabIndex = 10;
			this.pcbStileLineaCentro.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectionChange);
			// 
			// pcbStileLineaEnd
			// 
			this.pcbStileLineaEnd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pcbStileLineaEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pcbStileLineaEnd.DropDownWidth = 45;
			this.pcbStileLineaEnd.FormattingEnabled = true;
			this.pcbStileLineaEnd.ImageList = this.ilStileLineaCap;
			this.pcbStileLineaEnd.Location = new System.Drawing.Point(156, 16);
			this.pcbStileLineaEnd.Name = "pcbStileLineaEnd";
			this.pcbStileLineaEnd.Size = new System.Drawing.Size(39, 21);
			this.pcbStileLineaEnd.TabIndex = 9;
			this.pcbStileLineaEnd.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectionChange);
			// 
			// pictureLinea
			// 
			this.pictureLinea.BackColor = System.Drawing.Color.White;
			this.pictureLinea.Location = new System.Drawing.Point(6, 16);
			this.pictureLinea.Name = "pictureLinea";
			this.pictureLinea.Size = new System.Drawing.Size(190, 21);
			this.pictureLinea.TabIndex = 7;
			this.pictureLinea.TabStop = false;
			// 
			// groupStileRiempimento
			// 
			this.groupStileRiempimento.Controls.Add(this.lblColoreRiempimento);
			this.groupStileRiempimento.Controls.Add(this.pcbStileRiempimento);
			this.groupStileRiempimento.Controls.Add(this.lblStileRiempimento);
			this.groupStileRiempimento.Controls.Add(this.btnColoreRiempimento);
			this.groupStileRiempimento.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupStileRiempimento.Location = new System.Drawing.Point(3, 167);
			this.groupStileRiempimento.Name = "groupStileRiempimento";
			this.groupStileRiempimento.Size = new System.Drawing.Size(202, 77);
			this.groupStileRiempimento.TabIndex = 20;
			this.groupStileRiempimento.TabStop = false;
			this.groupStileRiempimento.Text = "Riempimento";
			// 
			// lblColoreRiempimento
			// 
			this.lblColoreRiempimento.AutoSize = true;
			this.lblColoreRiempimento.Location = new System.Drawing.Point(6, 51);
			this.lblColoreRiempimento.Name = "lblColoreRiempimento";
			this.lblColoreRiempimento.Size = new System.Drawing.Size(101, 13);
			this.lblColoreRiempimento.TabIndex = 15;
			this.lblColoreRiempimento.Text = "Colore Riempimento";
			// 
			// pcbStileRiempimento
			// 
			this.pcbStileRiempimento.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pcbStileRiempimento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pcbStileRiempimento.DropDownWidth = 45;
			this.pcbStileRiempimento.FormattingEnabled = true;
			this.pcbStileRiempimento.ImageList = this.ilStileRiempimento;
			this.pcbStileRiempimento.Location = new System.Drawing.Point(157, 19);
			this.pcbStileRiempimento.Name = "pcbStileRiempimento";
			this.pcbStileRiempimento.Size = new System.Drawing.Size(39, 21);
			this.pcbStileRiempimento.TabIndex = 13;
			this.pcbStileRiempimento.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectionChange);
			// 
			// ilStileRiempimento
			// 
			this.ilStileRiempimento.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStileRiempimento.ImageStream")));
			this.ilStileRiempimento.TransparentColor = System.Drawing.Color.Transparent;
			this.ilStileRiempimento.Images.SetKeyName(0, "Fill_Solid.bmp");
			this.ilStileRiempimento.Images.SetKeyName(1, "Fill_Transparent.bmp");
			this.ilStileRiempimento.Images.SetKeyName(2, "Fill_Horizontal.bmp");
			this.ilStileRiempimento.Images.SetKeyName(3, "Fill_Vertical.bmp");
			this.ilStileRiempimento.Images.SetKeyName(4, "Fill_Diagonal.bmp");
			this.ilStileRiempimento.Images.SetKeyName(5, "Fill_DiagonalBack.bmp");
			this.ilStileRiempimento.Images.SetKeyName(6, "Fill_Cross.bmp");
			this.ilStileRiempimento.Images.SetKeyName(7, "Fill_DiagonalCross.bmp");
			// 
			// lblStileRiempimento
			// 
			this.lblStileRiempimento.AutoSize = true;
			this.lblStileRiempimento.Location = new System.Drawing.Point(6, 22);
			this.lblStileRiempimento.Name = "lblStileRiempimento";
			this.lblStileRiempimento.Size = new System.Drawing.Size(91, 13);
			this.lblStileRiempimento.TabIndex = 12;
			this.lblStileRiempimento.Text = "Stile Riempimento";
			// 
			// btnColoreRiempimento
			// 
			this.btnColoreRiempimento.Location = new System.Drawing.Point(157, 46);
			this.btnColoreRiempimento.Name = "btnColoreRiempimento";
			this.btnColoreRiempimento.Size = new System.Drawing.Size(39, 23);
			this.btnColoreRiempimento.TabIndex = 14;
			this.btnColoreRiempimento.UseVisualStyleBackColor = true;
			this.btnColoreRiempimento.Click += new System.EventHandler(this.ButtonColorClick);
			// 
			// tabPageVarie
			// 
			this.tabPageVarie.Controls.Add(this.tableLayoutPanel4);
			this.tabPageVarie.Location = new System.Drawing.Point(4, 22);
			this.tabPageVarie.Name = "tabPageVarie";
			this.tabPageVarie.Size = new System.Drawing.Size(216, 382);
			this.tabPageVarie.TabIndex = 2;
			this.tabPageVarie.Text = "Varie";
			this.tabPageVarie.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.lblNConnessioni, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.txtNote, 0, 5);
			this.tableLayoutPanel4.Controls.Add(this.groupComponente, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.lblNote, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.cbbNConnessioni, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.groupSimbolo, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.lblLayer, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.cbbLayer, 1, 1);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 6;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(216, 382);
			this.tableLayoutPanel4.TabIndex = 15;
			// 
			// groupComponente
			// 
			this.groupComponente.AutoSize = true;
			this.groupComponente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.SetColumnSpan(this.groupComponente, 2);
			this.groupComponente.Controls.Add(this.tableLayoutPanel5);
			this.groupComponente.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupComponente.Location = new System.Drawing.Point(3, 203);
			this.groupComponente.Name = "groupComponente";
			this.groupComponente.Size = new System.Drawing.Size(210, 71);
			this.groupComponente.TabIndex = 14;
			this.groupComponente.TabStop = false;
			this.groupComponente.Text = "Componente";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.lblCodiceComponente, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.txtDescrizione, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.txtCodiceComponente, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.lblDescrizione, 0, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 2;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.Size = new System.Drawing.Size(204, 52);
			this.tableLayoutPanel5.TabIndex = 8;
			// 
			// lblCodiceComponente
			// 
			this.lblCodiceComponente.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCodiceComponente.AutoSize = true;
			this.lblCodiceComponente.Location = new System.Drawing.Point(3, 6);
			this.lblCodiceComponente.Name = "lblCodiceComponente";
			this.lblCodiceComponente.Size = new System.Drawing.Size(40, 13);
			this.lblCodiceComponente.TabIndex = 0;
			this.lblCodiceComponente.Text = "Codice";
			// 
			// txtDescrizione
			// 
			this.txtDescrizione.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDescrizione.Location = new System.Drawing.Point(71, 29);
			this.txtDescrizione.Name = "txtDescrizione";
			this.txtDescrizione.ReadOnly = true;
			this.txtDescrizione.Size = new System.Drawing.Size(130, 20);
			this.txtDescrizione.TabIndex = 7;
			// 
			// txtCodiceComponente
			// 
			this.txtCodiceComponente.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCodiceComponente.Location = new System.Drawing.Point(71, 3);
			this.txtCodiceComponente.Name = "txtCodiceComponente";
			this.txtCodiceComponente.ReadOnly = true;
			this.txtCodiceComponente.Size = new System.Drawing.Size(130, 20);
			this.txtCodiceComponente.TabIndex = 1;
			// 
			// lblDescrizione
			// 
			this.lblDescrizione.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDescrizione.AutoSize = true;
			this.lblDescrizione.Location = new System.Drawing.Point(3, 32);
			this.lblDescrizione.Name = "lblDescrizione";
			this.lblDescrizione.Size = new System.Drawing.Size(62, 13);
			this.lblDescrizione.TabIndex = 6;
			this.lblDescrizione.Text = "Descrizione";
			// 
			// groupSimbolo
			// 
			this.groupSimbolo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.SetColumnSpan(this.groupSimbolo, 2);
			this.groupSimbolo.Controls.Add(this.tableLayoutPanel6);
			this.groupSimbolo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupSimbolo.Location = new System.Drawing.Point(3, 57);
			this.groupSimbolo.Name = "groupSimbolo";
			this.groupSimbolo.Size = new System.Drawing.Size(210, 140);
			this.groupSimbolo.TabIndex = 13;
			this.groupSimbolo.TabStop = false;
			this.groupSimbolo.Text = "Simbolo";
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 3;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.Controls.Add(this.lblNomeSimbolo, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.txtNomeSimbolo, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.lblDesignazione, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.txtDesignazione, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.chkMostraDesignazione, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.chkMostraTesti, 0, 3);
			this.tableLayoutPanel6.Controls.Add(this.chkMostraInElenco, 0, 4);
			this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 2, 2);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 5;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.Size = new System.Drawing.Size(204, 121);
			this.tableLayoutPanel6.TabIndex = 11;
			// 
			// chkMostraTesti
			// 
			this.chkMostraTesti.AutoSize = true;
			this.tableLayoutPanel6.SetColumnSpan(this.chkMostraTesti, 2);
			this.chkMostraTesti.Location = new System.Drawing.Point(3, 78);
			this.chkMostraTesti.Name = "chkMostraTesti";
			this.chkMostraTesti.Size = new System.Drawing.Size(84, 17);
			this.chkMostraTesti.TabIndex = 10;
			this.chkMostraTesti.Text = "Mostra Testi";
			this.chkMostraTesti.UseVisualStyleBackColor = true;
			this.chkMostraTesti.CheckedChanged += new System.EventHandler(this.chkMostraTesti_CheckedChanged);
			// 
			// chkMostraDesignazione
			// 
			this.chkMostraDesignazione.AutoSize = true;
			this.tableLayoutPanel6.SetColumnSpan(this.chkMostraDesignazione, 2);
			this.chkMostraDesignazione.Location = new System.Drawing.Point(3, 55);
			this.chkMostraDesignazione.Name = "chkMostraDesignazione";
			this.chkMostraDesignazione.Size = new System.Drawing.Size(125, 17);
			this.chkMostraDesignazione.TabIndex = 7;
			this.chkMostraDesignazione.Text = "Mostra Designazione";
			this.chkMostraDesignazione.UseVisualStyleBackColor = true;
			this.chkMostraDesignazione.CheckedChanged += new System.EventHandler(this.chkMostraDesignazione_CheckedChanged);
			// 
			// chkMostraInElenco
			// 
			this.chkMostraInElenco.AutoSize = true;
			this.tableLayoutPanel6.SetColumnSpan(this.chkMostraInElenco, 3);
			this.chkMostraInElenco.Location = new System.Drawing.Point(3, 101);
			this.chkMostraInElenco.Name = "chkMostraInElenco";
			this.chkMostraInElenco.Size = new System.Drawing.Size(165, 17);
			this.chkMostraInElenco.TabIndex = 4;
			this.chkMostraInElenco.Text = "Mostra In Elenco Componenti";
			this.chkMostraInElenco.UseVisualStyleBackColor = true;
			this.chkMostraInElenco.CheckedChanged += new System.EventHandler(this.chkMostraInElenco_CheckedChanged);
			// 
			// txtNomeSimbolo
			// 
			this.tableLayoutPanel6.SetColumnSpan(this.txtNomeSimbolo, 2);
			this.txtNomeSimbolo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNomeSimbolo.Location = new System.Drawing.Point(80, 3);
			this.txtNomeSimbolo.Name = "txtNomeSimbolo";
			this.txtNomeSimbolo.ReadOnly = true;
			this.txtNomeSimbolo.Size = new System.Drawing.Size(121, 20);
			this.txtNomeSimbolo.TabIndex = 5;
			// 
			// txtDesignazione
			// 
			this.tableLayoutPanel6.SetColumnSpan(this.txtDesignazione, 2);
			this.txtDesignazione.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDesignazione.Location = new System.Drawing.Point(80, 29);
			this.txtDesignazione.Name = "txtDesignazione";
			this.txtDesignazione.Size = new System.Drawing.Size(121, 20);
			this.txtDesignazione.TabIndex = 3;
			this.txtDesignazione.TextChanged += new System.EventHandler(this.txtDesignazione_TextChanged);
			// 
			// lblNomeSimbolo
			// 
			this.lblNomeSimbolo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblNomeSimbolo.AutoSize = true;
			this.lblNomeSimbolo.Location = new System.Drawing.Point(3, 6);
			this.lblNomeSimbolo.Name = "lblNomeSimbolo";
			this.lblNomeSimbolo.Size = new System.Drawing.Size(35, 13);
			this.lblNomeSimbolo.TabIndex = 4;
			this.lblNomeSimbolo.Text = "Nome";
			// 
			// btnFontDesignazione
			// 
			this.btnFontDesignazione.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFontDesignazione.Location = new System.Drawing.Point(3, 3);
			this.btnFontDesignazione.Name = "btnFontDesignazione";
			this.btnFontDesignazione.Size = new System.Drawing.Size(24, 24);
			this.btnFontDesignazione.TabIndex = 9;
			this.btnFontDesignazione.UseVisualStyleBackColor = true;
			this.btnFontDesignazione.Click += new System.EventHandler(this.btnFontDesignazione_Click);
			// 
			// lblDesignazione
			// 
			this.lblDesignazione.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDesignazione.AutoSize = true;
			this.lblDesignazione.Location = new System.Drawing.Point(3, 32);
			this.lblDesignazione.Name = "lblDesignazione";
			this.lblDesignazione.Size = new System.Drawing.Size(71, 13);
			this.lblDesignazione.TabIndex = 2;
			this.lblDesignazione.Text = "Designazione";
			// 
			// btnPosizioneDesignazione
			// 
			this.btnPosizioneDesignazione.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPosizioneDesignazione.Location = new System.Drawing.Point(33, 3);
			this.btnPosizioneDesignazione.Name = "btnPosizioneDesignazione";
			this.btnPosizioneDesignazione.Size = new System.Drawing.Size(24, 24);
			this.btnPosizioneDesignazione.TabIndex = 8;
			this.btnPosizioneDesignazione.UseVisualStyleBackColor = true;
			this.btnPosizioneDesignazione.Click += new System.EventHandler(this.button1_Click);
			// 
			// txtNote
			// 
			this.tableLayoutPanel4.SetColumnSpan(this.txtNote, 2);
			this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNote.Location = new System.Drawing.Point(3, 293);
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNote.Size = new System.Drawing.Size(210, 86);
			this.txtNote.TabIndex = 12;
			this.txtNote.TextChanged += new System.EventHandler(this.txtNote_TextChanged);
			// 
			// lblNConnessioni
			// 
			this.lblNConnessioni.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblNConnessioni.AutoSize = true;
			this.lblNConnessioni.Location = new System.Drawing.Point(3, 7);
			this.lblNConnessioni.Name = "lblNConnessioni";
			this.lblNConnessioni.Size = new System.Drawing.Size(78, 13);
			this.lblNConnessioni.TabIndex = 5;
			this.lblNConnessioni.Text = "N. Connessioni";
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(3, 277);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(30, 13);
			this.lblNote.TabIndex = 11;
			this.lblNote.Text = "Note";
			// 
			// cbbNConnessioni
			// 
			this.cbbNConnessioni.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbbNConnessioni.FormattingEnabled = true;
			this.cbbNConnessioni.Location = new System.Drawing.Point(87, 3);
			this.cbbNConnessioni.Name = "cbbNConnessioni";
			this.cbbNConnessioni.Size = new System.Drawing.Size(126, 21);
			this.cbbNConnessioni.TabIndex = 7;
			this.cbbNConnessioni.SelectedIndexChanged += new System.EventHandler(this.cbbNConnessioni_SelectedIndexChanged);
			// 
			// lblLayer
			// 
			this.lblLayer.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblLayer.AutoSize = true;
			this.lblLayer.Location = new System.Drawing.Point(3, 34);
			this.lblLayer.Name = "lblLayer";
			this.lblLayer.Size = new System.Drawing.Size(33, 13);
			this.lblLayer.TabIndex = 8;
			this.lblLayer.Text = "Layer";
			// 
			// cbbLayer
			// 
			this.cbbLayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbbLayer.FormattingEnabled = true;
			this.cbbLayer.Location = new System.Drawing.Point(87, 30);
			this.cbbLayer.Name = "cbbLayer";
			this.cbbLayer.Size = new System.Drawing.Size(126, 21);
			this.cbbLayer.TabIndex = 9;
			this.cbbLayer.SelectedIndexChanged += new System.EventHandler(this.cbbLayer_SelectedIndexChanged);
			// 
			// txtNome
			// 
			this.txtNome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNome.Location = new System.Drawing.Point(44, 3);
			this.txtNome.Name = "txtNome";
			this.txtNome.Size = new System.Drawing.Size(183, 20);
			this.txtNome.TabIndex = 1;
			this.txtNome.TextChanged += new System.EventHandler(this.txtNome_TextChanged);
			// 
			// lblNome
			// 
			this.lblNome.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblNome.AutoSize = true;
			this.lblNome.Location = new System.Drawing.Point(3, 6);
			this.lblNome.Name = "lblNome";
			this.lblNome.Size = new System.Drawing.Size(35, 13);
			this.lblNome.TabIndex = 2;
			this.lblNome.Text = "Nome";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.lblNome, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tabProprieta, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtNome, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(230, 440);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.Controls.Add(this.btnFontDesignazione, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.btnPosizioneDesignazione, 1, 0);
			this.tableLayoutPanel7.Location = new System.Drawing.Point(141, 55);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 1;
			this.tableLayoutPanel6.SetRowSpan(this.tableLayoutPanel7, 2);
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.Size = new System.Drawing.Size(60, 30);
			this.tableLayoutPanel7.TabIndex = 15;
			// 
			// CtrlProprieta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CtrlProprieta";
			this.Size = new System.Drawing.Size(230, 440);
			this.EnabledChanged += new System.EventHandler(this.CtrlProprieta_EnabledChanged);
			this.tabProprieta.ResumeLayout(false);
			this.tabPageGeometria.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tabPageStile.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupStileLinea1.ResumeLayout(false);
			this.groupStileLinea1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSpessore)).EndInit();
			this.groupStileFont.ResumeLayout(false);
			this.groupStileFont.PerformLayout();
			this.groupStileLinea2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureLinea)).EndInit();
			this.groupStileRiempimento.ResumeLayout(false);
			this.groupStileRiempimento.PerformLayout();
			this.tabPageVarie.ResumeLayout(false);
			this.tabPageVarie.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.groupComponente.ResumeLayout(false);
			this.groupComponente.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.groupSimbolo.ResumeLayout(false);
			this.groupSimbolo.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
