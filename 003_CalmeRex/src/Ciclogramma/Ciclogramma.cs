using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using BTIS.MetaDraw;
using Darwen.Windows.Forms.Controls.Docking;
using Darwen.Windows.Forms.Controls.Docking.Serialization;
using CalmeRex.Classes;
using CalmeRex.Classes.Symbol;
using CalmeRex.Controls;
using MDHUB = CalmeRex.Classes.ProgramHub;
using CalmeRex.Layouts;
using CalmeRex.Forms;

namespace CalmeRex.Ciclogramma
{
	/// <summary>
	/// Classe del diagramma funzionale a ciclogramma dei presidi
	/// </summary>
	public class Ciclogramma: Form
	{
		#region variabili

		#region dichiarazione componenti

		/// <summary>
		/// Canvas that holds every object of the diagram; almost every method below works on
		/// whichever object its Current property names, so each step sets Current before it reads
		/// or writes object properties such as ObjLeft, Text or FontSize.
		/// </summary>
		private MetaDraw disegno;
		private ToolStrip toolStrip1;
		private ToolStripButton Tool_Nuovo;
		private ToolStripButton Tool_Apri;
		private ToolStripButton Tool_Salva;
		private ToolStripButton Tool_Stampa;
		private ToolStripSeparator Tool_Separatore_1;
		private MenuStrip menu;
		private ToolStripMenuItem nuovoToolStripMenuItem;
		private ToolStripMenuItem nuovoToolStripMenuItem1;
		private ToolStripMenuItem apriToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem salvaToolStripMenuItem;
		private ToolStripMenuItem salvaColNomeToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem esportaDisegnoDXFToolStripMenuItem;
		private ToolStripMenuItem esportaImmagineTIFFToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem impostaPaginaToolStripMenuItem;
		private ToolStripMenuItem anteprimaDiStampaToolStripMenuItem;
		private ToolStripMenuItem stampaToolStripMenuItem;
		private ToolStripMenuItem esciToolStripMenuItem;
		private ToolStripMenuItem modificaToolStripMenuItem;
		private ToolStripMenuItem annullaToolStripMenuItem;
		private ToolStripMenuItem ripristinaToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem tagliaToolStripMenuItem;
		private ToolStripMenuItem copiaToolStripMenuItem;
		private ToolStripMenuItem incollaToolStripMenuItem;
		private ToolStripMenuItem cancellaToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem passoGrigliaToolStripMenuItem;
		private ToolStripMenuItem parametriDisegnoToolStripMenuItem;
		private ToolStripMenuItem strumentiToolStripMenuItem;
		private ToolStripMenuItem selezionaToolStripMenuItem;
		private ToolStripMenuItem lineaToolStripMenuItem;
		private ToolStripMenuItem polilineaToolStripMenuItem;
		private ToolStripMenuItem connessioneToolStripMenuItem;
		private ToolStripMenuItem rettangoloQuadratoToolStripMenuItem;
		private ToolStripMenuItem ellisseCerchioToolStripMenuItem;
		private ToolStripMenuItem testoToolStripMenuItem;
		private ToolStripMenuItem visualizzaToolStripMenuItem;
		private ToolStripMenuItem grigliaToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripMenuItem zoom11ToolStripMenuItem;
		private ToolStripMenuItem zoomToolStripMenuItem;
		private ToolStripMenuItem zoomToolStripMenuItem1;
		private ToolStripMenuItem zoomTuttoToolStripMenuItem;
		private ToolStripMenuItem zoomManualeToolStripMenuItem;
		private ToolStripMenuItem aiutoToolStripMenuItem;
		private ToolStripMenuItem mostraGuidaToolStripMenuItem;
		private ToolStripLabel ToolLabel;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripSeparator Tool_Separatore_3;
		private ToolStripButton Tool_Taglia;
		private ToolStripButton Tool_Copia;
		private ToolStripButton Tool_Incolla;
		private ToolStripSeparator Tool_Separatore_4;
		private ToolStripButton Tool_EsportaDXF;
		private ToolStripButton Tool_EsportaTIF;
		private ToolStripSeparator Tool_Separatore_6;
		private ToolStripButton Tool_Anteprima;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton Tool_uscita;
		private ToolStripButton Tool_Annulla;
		private ToolStripButton Tool_Ripristina;
		private ToolStripSeparator Tool_Separatore_5;
		private ToolStripButton Tool_Cancella;
		private ToolStripSeparator Tool_Separatore_7;
		private ToolStripButton Tool_PassoGriglia;
		private ToolStripButton Tool_Selezione;
		private ToolStripButton Tool_Linea;
		private ToolStripButton Tool_Polilinea;
		private ToolStripButton Tool_Rettangolo;
		private ToolStripButton Tool_Hot;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton Tool_Ellisse;
		private ToolStripButton Tool_Testo;
		private ToolStripButton Tool_Segnale;
		private ToolStripButton Tool_Snap;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton Tool_ZoomPIU;
		private ToolStripButton Tool_ZoomMENO;
		private ToolStripButton Tool_ZoomAll;
		private ToolStripButton Tool_ZoomFinestra;
		private ToolStripButton Tool_Zoom1;
		private ToolStripButton Tool_ImpostaPagina;
		
		/// <summary>
		/// Docking layout that receives the symbol panel and the property panel in the constructor
		/// and the canvas itself in Load; its arrangement is read from, and written back to,
		/// Data.Docking.Ciclogramma.xml in the executable folder.
		/// </summary>
		private LayoutCiclogramma layoutCiclogramma1;

		#endregion

		/// <summary>
		/// Parameters of the diagram: cylinder and phase counts, visibility flags, grid step and
		/// all sizes; CalcolaFoglio fills in the size fields, and Tool_parametri_Click replaces the
		/// whole instance with the one returned by the Parametri dialog.
		/// </summary>
		public Diagramma Diagramma;

		//STRINGE DI SUPPORTO
		String PATH     = "";
		/// <summary>
		/// Bare file name inside PATH; empty means the diagram has no file yet, which makes
		/// Tool_Salva_Click fall through to save-as. Full paths are always rebuilt as PATH + "\\" +
		/// FILENAME.
		/// </summary>
		String FILENAME = "";
	
		//Variabili di stato operativo
		Boolean DisegnoAperto = false;
		/// <summary>
		/// True while the hotspot or signal tool is active; disegno_HitObject links hotspots and
		/// disegno_OnHotSpot highlights them only in this state, and hnd then holds the last
		/// hotspot hit in the current chain.
		/// </summary>
		Boolean Traccia = false;
		/// <summary>
		/// Set by every canvas Change event and cleared only after a successful save; FormClosing
		/// uses it both to ask about saving and to decide whether a diagram opened from a drawing
		/// is copied back silently.
		/// </summary>
		Boolean DisegnoModificato = false;
		
		//Variabili di Lavoro
		ObjHandle hnd;
		/// <summary>
		/// Print helper bound to the canvas and created in Load; the page setup, preview and print
		/// handlers use it without checking, so they depend on Load having run.
		/// </summary>
		PrintWrapper pw;

		//Aree del disegno
		Rectangle Foglio;
		/// <summary>
		/// Sheet areas computed by CalcolaFoglio in logical units, nested from the outside in:
		/// Foglio holds Squadratura with a MargineSQ gap, Squadratura holds Bordo with a MargineBO
		/// gap, and Bordo is divided into the header, the top label and title strips, the left
		/// title and label strips and the Griglia cell area.
		/// </summary>
		Rectangle Squadratura;
		Rectangle Bordo;
		Rectangle Griglia;
		Rectangle Intestazione;
		Rectangle TitoliSX;
		Rectangle TitoliTOP;
		Rectangle LabelSX;
		Rectangle LabelTOP;

		/// <summary>
		/// Property panel; the Change handler points it at the canvas after moves, resizes and
		/// selections so it follows the current object.
		/// </summary>
		private CtrlProprieta                         ctrlProprieta       ;
		/// <summary>
		/// Symbol panel, constructed with a reference back to this form and docked next to the
		/// property panel.
		/// </summary>
		private CtrlSimboliCiclogramma                ctrlSimboliCiclogramma;
		
		/// <summary>
		/// Area passed in by the caller and handed unchanged to DisegnoCorrente.IncollaDiagramma
		/// when the diagram is pasted back into the drawing.
		/// </summary>
		Rectangle rectBounds;
		/// <summary>
		/// True when the form was opened from a drawing; FormClosing then copies an unmodified
		/// diagram back without asking.
		/// </summary>
		bool bDaDisegno;
		
		/// <summary>
		/// Pending insertion mode read by disegno_MouseDown and disegno_MouseMove; the Azione
		/// setter also updates cursor and preview buffer, while Tool_Hot_Click and
		/// Tool_Segnale_Click write this field directly.
		/// </summary>
		MDAzioneDisegno action;
		object oggettoDaInserire;
		System.Drawing.Size dimensioniOggettoDaInserire;
		/// <summary>
		/// Preview buffer for symbol insertion: bmpBackBuffer stores the screen pixels under the
		/// dotted rectangle, srcDC is the canvas window DC and bmpDC the bitmap DC; all are created
		/// on the first MouseMove of an insertion and released together by PulisciBackBuffer.
		/// </summary>
		private Graphics gBackBuffer;
		private Bitmap bmpBackBuffer;
		private IntPtr srcDC;
		private IntPtr bmpDC;
		/// <summary>
		/// Client position of the previous preview rectangle, where MouseMove puts the saved pixels
		/// back before drawing at the new position.
		/// </summary>
		private Point ultimoPunto;

		#endregion
		
		#region Funzioni di inserimento da controllo SimboliPalazzina
		
		/// <summary>
		/// carica un simbolo nell'area di disegno all'esatta posizione del cursore
		/// </summary>
		public void AggiungiSimbolo(SelvaTec.XmlEngine.XmlEngine xengine, int left, int top)
		{
			// Any existing selection is cleared first so the freshly drawn symbol is not mixed
			// with earlier selected objects; with nothing selected this step is skipped.
			if (disegno.get_ObjCount(ObjHandle.MD_HANDLE_SELECT) > 0)
			{
				disegno.Current = ObjHandle.MD_HANDLE_SELECT;
				disegno.ObjSelected = false;
			}
			
			// The symbol is built from the XML engine supplied by the caller and drawn at the
			// logical point left, top; the canvas action is reset only when DrawToMetaDraw reports
			// success.
			Simbolo simbolo = new Simbolo(xengine);
			

			Point puntoInCui = new Point(left, top);
			if(simbolo.DrawToMetaDraw(disegno, 1, puntoInCui))
				disegno.Action(Actions.MD_ACTION_NULL);
			
		}
		
		#endregion

		#region Backgraund buffer dei simboli
		
		/// <summary>
		/// Setting an insertion action (hotspot or symbol) discards any preview buffer left from an
		/// earlier insertion and switches to a cross cursor; setting Null restores the arrow, and
		/// any other value only changes the field.
		/// </summary>
		public MDAzioneDisegno Azione
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
				if(action == MDAzioneDisegno.MDAD_InsertHotSpot || action == MDAzioneDisegno.MDAD_InsertSymbol)
				{
					PulisciBackBuffer();
					disegno.MousePointer = BTIS.MetaDraw.MousePointer.MD_POINTER_CROSS;
				}
				else if(action == MDAzioneDisegno.MDAD_Null)
					disegno.MousePointer = BTIS.MetaDraw.MousePointer.MD_POINTER_ARROW;
			}
		}

		/// <summary>
		/// Action da intraprendere con l'oggetto da inserire: è di due tipi
		/// 1 - Simbolo -> da prensentare nel tipo di oggetto SelvaTec.XmlEngine.XmlEngine
		/// 2 - Hotspot -> nessun tipo di passaggio ne creazione di un oggetto di tipo X
		/// </summary>
		public object OggettoDaInserire
		{
			get
			{
				return oggettoDaInserire;
			}
			set
			{
				oggettoDaInserire = value;
			}
		}
		
		/// <summary>
		/// dimensioni dell'oggetto da inserire in pixel
		/// </summary>
		public System.Drawing.Size DimensioniOggettoDaInserire
		{
			get
			{
				return dimensioniOggettoDaInserire;
			}
			set
			{
				dimensioniOggettoDaInserire = value;
			}
		}
		
		/// <summary>
		/// controllo delle proprietà dell'oggetto corrente
		/// </summary>
		public CtrlProprieta ControlloProprieta
		{
			get
			{
				return ctrlProprieta;
			}
		}
		
		#endregion

		#region chiamate alle API gdi32 e User32

		/// <summary>
		/// Copia le immagini da una device grafica ad un altra (equivalente al BitBlt di windows)
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="BitBlt")]
		private static extern bool BitBlt(IntPtr hdcDest,int nXDest,int nYDest,int nWidth,int nHeight,IntPtr hdcSrc,int nXSrc,int nYSrc,int dwRop);

		/// <summary>
		/// Retrieves a handle to a device context (DC) for the client area of a specified window or for the entire screen. You can use the returned handle in subsequent GDI functions to draw in the DC.
		/// </summary>
		/// <param name="hWnd">Handle to the window whose DC is to be retrieved. If this value is NULL, GetDC retrieves the DC for the entire screen.</param>
		/// <returns>The handle to the DC for the specified window's client area indicates success.  NULL indicates failure</returns>
		[DllImport("User32.dll",EntryPoint="GetDC")]
		public static extern IntPtr GetDC(IntPtr hWnd);
		
		/// <summary>
		/// Releases a device context freeing it for use by other applications.
		/// </summary>
		/// <param name="hWnd">Handle to the window whose device context is to be released.</param>
		/// <param name="hDC">Handle to the DC to be released.</param>
		/// <returns>1 indicates success. 0 indicates that the DC was not released</returns>
		[DllImport("User32.dll",EntryPoint="ReleaseDC")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		
		#endregion
		
		#region Costruttore

		/// <summary>
		/// Cancella first collects every selected handle here and only then removes objects, so the
		/// walk over the selection runs on an unchanged canvas.
		/// </summary>
		private System.Collections.ArrayList handleList = new System.Collections.ArrayList();

		ObjHandle[] Obj    = new ObjHandle[10];
		ObjHandle[] ObjTO  = new ObjHandle[33];
		ObjHandle[] ObjTV  = new ObjHandle[17];
		ObjHandle[] ObjLO  = new ObjHandle[33];
		ObjHandle[] ObjLV1 = new ObjHandle[17];
		ObjHandle[] ObjLV2 = new ObjHandle[17];
		ObjHandle[] ObjRI  = new ObjHandle[33];
		ObjHandle[] ObjCO  = new ObjHandle[33];
		ObjHandle[] ObjHS  = new ObjHandle[1200];

		/// <summary>
		/// Language code read in LoadLanguage; Disegna writes Italian phase and cylinder titles
		/// only when it equals "I" and English ones otherwise.
		/// </summary>
		private string lingua = "";

		/// <summary>
		/// Costruttore pubblico del diagramma funzionale
		/// </summary>
		/// <param name="Rpath"></param>
		public Ciclogramma(String Rpath, bool p_bDaDisegno, Rectangle p_rectBounds)
		{
			// Controls must exist before LoadLanguage assigns their texts, so the designer setup
			// runs first.
			InitializeComponent();
			LoadLanguage();
			
			bDaDisegno = p_bDaDisegno;
			rectBounds = p_rectBounds;
			DisegnoModificato = false;
			
			// Both panels are created and placed in the layout before the saved docking
			// arrangement, if any, is applied to it.
			ctrlProprieta = new CalmeRex.Controls.CtrlProprieta();
			ctrlSimboliCiclogramma = new CtrlSimboliCiclogramma(this);
			layoutCiclogramma1.SetPannelli(ctrlSimboliCiclogramma , ctrlProprieta);
			
			// The saved layout is applied only when its file exists; FormClosing writes it on
			// every close, so from the second opening on the last arrangement is restored.
			if(File.Exists(CalmeRex.Classes.ProgramHub.PathEseguibile + "\\Data.Docking.Ciclogramma.xml"))
			{
				DockingControlsPersister.Deserialize(layoutCiclogramma1, CalmeRex.Classes.ProgramHub.PathEseguibile + "\\Data.Docking.Ciclogramma.xml");
			}
			
			//Determina i parametri del costruttore
			//Se il parametro è una cartella esistente allora è un PATH
			PATH = ProgramHub.PathEseguibile;
			// Rpath may be empty, an existing folder or a file path: an empty value keeps the
			// executable folder, a folder becomes PATH with no file, and anything else is split by
			// FileInfo, so folder\\cycle.MDdiag gives PATH as the full folder path and F as
			// cycle.MDdiag.
			FILENAME = "";
			String F = "";
			if(Rpath.Length > 0)
			{
				if(Directory.Exists(Rpath))
				{
					PATH = Rpath;
					F = "";
				}
				else
				{
					FileInfo FI = new FileInfo(Rpath);
					PATH = FI.DirectoryName;
					F = FI.Name;
				}
			}
	
			//Se ci sono più di 1 caratteri allora il paramentro è un FILENAME
			if (F.Length > 1)
			{
				// A name is kept only when longer than one character and present under PATH;
				// otherwise FILENAME stays empty and Load builds a new default diagram instead of
				// reading a file.
				if (File.Exists(PATH + "\\" + F))
					FILENAME = F;
				else
					FILENAME = "";
			}
			else 
				FILENAME = "";
		}
		
		#endregion

		#region LoadLanguage

		/// <summary>
		/// Replaces designer texts and tooltips with ProgramHub language items keyed as
		/// Ciclogramma.&lt;control&gt;:testo or :tip; controls without a tip key keep their
		/// designer tooltip.
		/// </summary>
		private void LoadLanguage()
		{
			//toolStrip
			this.toolStrip1.Text = MDHUB.LanguageItem("Ciclogramma.toolStrip1:testo");
			this.Tool_Nuovo.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Nuovo:testo");
			this.Tool_Nuovo.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Nuovo:tip");
			this.Tool_Apri.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Apri:testo");
			this.Tool_Apri.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Apri:tip");
			this.Tool_Salva.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Salva:testo");
			this.Tool_Salva.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Salva:tip");
			this.Tool_EsportaDXF.Text = MDHUB.LanguageItem("Ciclogramma.Tool_EsportaDXF:testo");
			this.Tool_EsportaDXF.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_EsportaDXF:tip");
			this.Tool_EsportaTIF.Text = MDHUB.LanguageItem("Ciclogramma.Tool_EsportaTIF:testo");
			this.Tool_EsportaTIF.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_EsportaTIF:tip");
			this.Tool_ImpostaPagina.Text = MDHUB.LanguageItem("Ciclogramma.Tool_ImpostaPagina:testo");
			this.Tool_ImpostaPagina.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_ImpostaPagina:tip");
			this.Tool_Anteprima.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Anteprima:testo");
			this.Tool_Anteprima.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Anteprima:tip");
			this.Tool_Stampa.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Stampa:testo");
			this.Tool_Stampa.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Stampa:tip");
			this.Tool_uscita.Text = MDHUB.LanguageItem("Ciclogramma.Tool_uscita:testo");
			this.Tool_uscita.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_uscita:tip");
			this.Tool_Annulla.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Annulla:testo");
			this.Tool_Annulla.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Annulla:tip");
			this.Tool_Ripristina.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Ripristina:testo");
			this.Tool_Ripristina.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Ripristina:tip");
			this.Tool_Taglia.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Taglia:testo");
			this.Tool_Copia.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Copia:testo");
			this.Tool_Incolla.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Incolla:testo");
			this.Tool_Cancella.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Cancella:testo");
			this.Tool_Cancella.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Cancella:tip");
			this.Tool_PassoGriglia.Text = MDHUB.LanguageItem("Ciclogramma.Tool_PassoGriglia:testo");
			this.Tool_PassoGriglia.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_PassoGriglia:tip");
			
			this.Tool_Selezione.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Selezione:testo");
			this.Tool_Linea.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Linea:testo");
			this.Tool_Linea.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Linea:tip");
			this.Tool_Polilinea.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Polilinea:testo");
			this.Tool_Polilinea.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Polilinea:tip");
			this.Tool_Rettangolo.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Rettangolo:testo");
			this.Tool_Rettangolo.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Rettangolo:tip");
			this.Tool_Ellisse.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Ellisse:testo");
			this.Tool_Ellisse.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Ellisse:tip");
			this.Tool_Testo.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Testo:testo");
			this.Tool_Testo.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Testo:tip");
			this.Tool_Hot.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Hot:testo");
			this.Tool_Hot.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Hot:tip");
			this.Tool_Segnale.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Segnale:testo");
			this.Tool_Segnale.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Segnale:tip");
			this.Tool_Snap.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Snap:testo");
			this.Tool_Snap.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_Snap:tip");
			this.Tool_ZoomPIU.Text = MDHUB.LanguageItem("Ciclogramma.Tool_ZoomPIU:testo");
			this.Tool_ZoomMENO.Text = MDHUB.LanguageItem("Ciclogramma.Tool_ZoomMENO:testo");
			this.Tool_ZoomAll.Text = MDHUB.LanguageItem("Ciclogramma.Tool_ZoomAll:testo");
			this.Tool_ZoomAll.ToolTipText = MDHUB.LanguageItem("Ciclogramma.Tool_ZoomAll:tip");
			this.Tool_ZoomFinestra.Text = MDHUB.LanguageItem("Ciclogramma.Tool_ZoomFinestra:testo");
			this.Tool_Zoom1.Text = MDHUB.LanguageItem("Ciclogramma.Tool_Zoom1:testo");
			this.ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.ToolLabel:testo");
			
			 //menu.
			this.menu.Text = MDHUB.LanguageItem("Ciclogramma.menu:testo");
			this.nuovoToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.nuovoToolStripMenuItem:testo");
			this.nuovoToolStripMenuItem1.Text = MDHUB.LanguageItem("Ciclogramma.nuovoToolStripMenuItem1:testo");
			this.apriToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.apriToolStripMenuItem:testo");
			this.salvaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.salvaToolStripMenuItem:testo");
			this.salvaColNomeToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.salvaColNomeToolStripMenuItem:testo");
			this.esportaDisegnoDXFToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.esportaDisegnoDXFToolStripMenuItem:testo");
			this.esportaImmagineTIFFToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.esportaImmagineTIFFToolStripMenuItem:testo");
			this.impostaPaginaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.impostaPaginaToolStripMenuItem:testo");
			this.anteprimaDiStampaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.anteprimaDiStampaToolStripMenuItem:testo");
			this.stampaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.stampaToolStripMenuItem:testo");
			this.esciToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.esciToolStripMenuItem:testo");
			this.modificaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.modificaToolStripMenuItem:testo");
			this.annullaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.annullaToolStripMenuItem:testo");
			this.ripristinaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.ripristinaToolStripMenuItem:testo");
			this.tagliaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.tagliaToolStripMenuItem:testo");
			this.copiaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.copiaToolStripMenuItem:testo");
			this.incollaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.incollaToolStripMenuItem:testo");
			this.cancellaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.cancellaToolStripMenuItem:testo");
			this.passoGrigliaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.passoGrigliaToolStripMenuItem:testo");
			this.parametriDisegnoToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.parametriDisegnoToolStripMenuItem:testo");
			this.strumentiToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.strumentiToolStripMenuItem:testo");
			this.selezionaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.selezionaToolStripMenuItem:testo");
			this.lineaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.lineaToolStripMenuItem:testo");
			this.polilineaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.polilineaToolStripMenuItem:testo");
			this.connessioneToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.connessioneToolStripMenuItem:testo");
			this.rettangoloQuadratoToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.rettangoloQuadratoToolStripMenuItem:testo");
			this.ellisseCerchioToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.ellisseCerchioToolStripMenuItem:testo");
			this.testoToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.testoToolStripMenuItem:testo");
			this.visualizzaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.visualizzaToolStripMenuItem:testo");
			this.grigliaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.grigliaToolStripMenuItem:testo");
			this.zoom11ToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.zoom11ToolStripMenuItem:testo");
			this.zoomToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.zoomToolStripMenuItem:testo");
			this.zoomToolStripMenuItem1.Text = MDHUB.LanguageItem("Ciclogramma.zoomToolStripMenuItem1:testo");
			this.zoomTuttoToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.zoomTuttoToolStripMenuItem:testo");
			this.zoomManualeToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.zoomManualeToolStripMenuItem:testo");
			this.aiutoToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.aiutoToolStripMenuItem:testo");
			this.mostraGuidaToolStripMenuItem.Text = MDHUB.LanguageItem("Ciclogramma.mostraGuidaToolStripMenuItem:testo");
			
			this.Text = MDHUB.LanguageItem("Ciclogramma:testo");
			// Must be set before the first Disegna call, because Disegna picks the language of the
			// titles it creates from it; Load runs after the constructor, so this holds.
			this.lingua = MDHUB.LanguageItem("DBInterface.Generale.SiglaLingua:name");
		}
		#endregion
		
		#region Eventi: Load FormClosing
		/// <summary>
		/// Evento di presentazione dell'oggetto diagramma funzionale
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Ciclogramma_Load(object sender, EventArgs e)
		{
			// Order matters here: pw needs the canvas, a FILENAME accepted by the constructor
			// makes LeggeDisegno read PATH\\FILENAME, and otherwise NuovoDisegno builds the
			// default 4 cylinder by 8 phase grid.
			DisegnoAperto = false;
			Traccia = false;
			this.connessioneToolStripMenuItem.Visible = false;
			pw = new PrintWrapper(disegno);
			
			if (FILENAME.Length > 0)
				LeggeDisegno(null);
			else
			{
				FILENAME = "";
				NuovoDisegno();
				disegno.WarningForUnsupportedOperatingSystem = false;
			}
			
			// The designer adds the canvas to the form hidden; it is handed to the docking layout
			// and shown only after the diagram has been built or loaded.
			layoutCiclogramma1.AggiungiDiagramma(disegno);
			disegno.Visible = true;
		}
		
		/// <summary>
		/// Evento che si verfica alla chiusura
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Ciclogramma_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Prima di chiudere controlla se il Disegno è modificato
			//e ne richiede il salvataggio
			bool bSalvato = false;
			bool bCopia   = false;
			
			
			//Recupera il nome originario
			String fileName = "";
			// Full path of this diagram, also used as the NomeFile tag value that marks its copy
			// inside the current drawing; bCopia is true when the drawing already holds such a
			// copy.
			fileName = PATH + "\\" + FILENAME;
			
			bCopia   = MDHUB.bCheckExistsByTag("NomeFile", fileName);
			
			// A modified diagram asks whether to save; answering yes saves, or opens save-as when
			// the diagram has no name, and counts as saved. An unmodified diagram counts as saved
			// without asking.
			if (DisegnoModificato)
			{
				DialogResult result = MDHUB.Alert("MessageBox.diagrammaModificato:testo",CalmeRex.Classes.MDMessagebox.MDM_Confirm);
				if (result == DialogResult.Yes)
				{
					Tool_Salva_Click(null, null);
					bSalvato = true;
				}
			}
			else
				bSalvato = true;
			//
			//Se il disegno non è ancora presente come copia ed è salvato chiede se copiarlo nel disegno;
			//se è aperto dal disegno e non è modificato ne riporta la copia nel disegno
			//

			if (MDHUB.DisegnoCorrente != null && MDHUB.DisegnoCorrente.IsEditorSimboli == false)
			{
				// Copying back needs a current drawing that is not the symbol editor. A saved
				// diagram with no copy yet is copied after confirmation, provided the current
				// layer is visible; otherwise a diagram opened from a drawing and left unmodified
				// is copied back silently, again only onto a visible layer.
				if (bCopia == false && bSalvato == true && MDHUB.Alert("MessageBox.copiaDiagramma:testo",CalmeRex.Classes.MDMessagebox.MDM_Confirm) == DialogResult.Yes)
				{
					if(MDHUB.DisegnoCorrente.LayerCorrente.Visibile)
						CopiaDiagramma();
					else
						MessageBox.Show(MDHUB.LanguageItem("ErrorMessage.LayerInvisibile:testo"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
				else if (bDaDisegno && DisegnoModificato == false)
				{
					if(MDHUB.DisegnoCorrente.LayerCorrente.Visibile)
						CopiaDiagramma();
				}
			}
			
			// The docking arrangement is written on every close, whatever was chosen about saving
			// and copying.
			DockingControlsPersister.Serialize(layoutCiclogramma1, CalmeRex.Classes.ProgramHub.PathEseguibile + "\\Data.Docking.Ciclogramma.xml");
		}
		
		#endregion
		
		#region Funzioni di gestione del foglio

		/// <summary>
		/// Crea un nuovo diagramma con i parametri di default
		/// </summary>
		private void NuovoDisegno()
		{
			// Handle arrays are zeroed so Disegna creates every fixed object afresh instead of
			// reusing handles from the previous diagram; the defaults give 4 cylinders, 8 phases,
			// every frame and label shown and a 20-unit grid.
			FILENAME = "";
			AzzeraArray();
			Diagramma.TitoloCiclogramma = MDHUB.LanguageItem("Ciclogramma.TitoloCiclogramma:testo");
			Diagramma.NumeroRighe = 4;
			Diagramma.NumeroColonne = 8;
			Diagramma.Squadratura = true;
			Diagramma.TitoliOrizzontali = true;
			Diagramma.TitoliVerticali = true;
			Diagramma.LabelOrizzontali = true;
			Diagramma.LabelVerticali = true;
			Diagramma.gridy = 20;
			Diagramma.gridx = 20;
			DisegnoAperto = true;
			// CalcolaFoglio fixes the rectangles and sheet size, CancellaFoglio empties and
			// configures the canvas, DimensionaFoglio sizes the page from Wfoglio and Hfoglio, and
			// only then can Disegna place objects inside those rectangles.
			CalcolaFoglio();
			CancellaFoglio();
			DimensionaFoglio();
			SettaGriglia();
			CalcolaZoom();
			Disegna();
			Tool_Selezione_Click(null, null);
		}

		/// <summary>
		/// Calcola le dimensioni e le aree del foglio in base al numero di righe e colonne
		/// </summary>
		private void CalcolaFoglio()
		{
			// Every size is a constant in logical units, millimetres once CancellaFoglio sets the
			// scale; only NumeroRighe and NumeroColonne change the result.
			Diagramma.MargineSQ = 50;
			Diagramma.MargineBO = 50;
			Diagramma.Hrow = 150;
			Diagramma.HrowDivider = 50;
			Diagramma.Wcolumns = 200;
			Diagramma.W1 = 150;
			Diagramma.W2 = 50;
			Diagramma.W3 = 50;
			Diagramma.H1 = 140;
			Diagramma.H2 = 40;
			Diagramma.H3 = 40;
			Diagramma.H4 = 40;
			Diagramma.raggioHS = 6;

			int larghezzaGriglia = Diagramma.Wcolumns * Diagramma.NumeroColonne;
			// Each cylinder takes an Hrow band and neighbouring cylinders are separated by an
			// HrowDivider gap, so the defaults of 4 cylinders and 8 phases give a grid of 1600 ×
			// 750 (4 × 150 + 3 × 50).
			int altezzaGriglia = Diagramma.NumeroRighe * Diagramma.Hrow + (Diagramma.NumeroRighe - 1) * Diagramma.HrowDivider;
			int larghezzaBordo = larghezzaGriglia + Diagramma.W1 + Diagramma.W2 + Diagramma.W3;
			// Around the grid, W1 + W2 sit on the left and W3 on the right, H1 + H2 + H3 above and
			// H4 below; with the defaults the border is 1850 × 1010, the frame 1950 × 1110 and the
			// sheet 2050 × 1210.
			int altezzaBordo = altezzaGriglia + Diagramma.H1 + Diagramma.H2 + Diagramma.H3 + Diagramma.H4;
			int larghezzaSquadratura = larghezzaBordo + Diagramma.MargineBO * 2;
			int altezzaSquadratura = altezzaBordo + Diagramma.MargineBO * 2;
			Diagramma.Wfoglio = larghezzaSquadratura + Diagramma.MargineSQ * 2;
			Diagramma.Hfoglio = altezzaSquadratura + Diagramma.MargineSQ * 2;

			int xFoglio = 0;
			int yFoglio = 0;
			int xSquadratura = xFoglio + Diagramma.MargineSQ;
			int ySquadratura = yFoglio + Diagramma.MargineSQ;
			int xBordo = xSquadratura + Diagramma.MargineBO;
			int yBordo = ySquadratura + Diagramma.MargineBO;
			int xGriglia = xBordo + Diagramma.W1 + Diagramma.W2;
			// Origins nest the same way, starting from the sheet at 0,0: with the defaults the
			// border starts at 100,100 and the grid at 300,320.
			int yGriglia = yBordo + Diagramma.H1 + Diagramma.H2 + Diagramma.H3;

			Foglio = new Rectangle(xFoglio, yFoglio, Diagramma.Wfoglio, Diagramma.Hfoglio);
			Squadratura = new Rectangle(xSquadratura, ySquadratura, larghezzaSquadratura, altezzaSquadratura);
			Bordo = new Rectangle(xBordo, yBordo, larghezzaBordo, altezzaBordo);
			Griglia = new Rectangle(xGriglia, yGriglia, larghezzaGriglia, altezzaGriglia);
			Intestazione = new Rectangle(xBordo, yBordo, larghezzaBordo, Diagramma.H1);
			// The left strips start at the grid's top edge and reach the bottom of the border; the
			// top strips start at the grid's left edge, below the H1 header.
			TitoliSX = new Rectangle(xBordo, yBordo + (Diagramma.H1 + Diagramma.H2 + Diagramma.H3), Diagramma.W1, altezzaBordo - (Diagramma.H1 + Diagramma.H2 + Diagramma.H3));
			LabelSX = new Rectangle(xBordo + Diagramma.W1, TitoliSX.Top, Diagramma.W2, TitoliSX.Height);
			LabelTOP = new Rectangle(xBordo + Diagramma.W1 + Diagramma.W2, yBordo + Diagramma.H1, larghezzaBordo - Diagramma.W1, Diagramma.H2);
			TitoliTOP = new Rectangle(LabelTOP.Left, yBordo + Diagramma.H1 + Diagramma.H2, larghezzaBordo - Diagramma.W1, Diagramma.H3);
		}

		/// <summary>
		/// Azzera il disegno e ne imposta i parametri di lavoro
		/// </summary>
		private void CancellaFoglio()
		{
			disegno.Clear();
			disegno.PicWidth = 0;
			disegno.PicHeight = 0;
			disegno.PicLeft = 0;
			disegno.PicTop = 0;
			disegno.LoadPicture("", PictureSource.MD_SOURCE_BACKGROUND);
			disegno.ScaleUnits = ScaleUnits.MD_UNITS_MM;
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			disegno.AutoScale = BTIS.MetaDraw.AutoScaleMode.MD_AUTOSCALE_NONE;
			disegno.ScrollBars = ScrollBarStyle.MD_SCROLLBARS_AUTO;
			disegno.UndoLevels = 127;
			// The complement of rotate and text edit leaves every other edit flag on, so users can
			// move and resize objects but not rotate them or edit text in place.
			disegno.EditFlags = ~(EditFlags.MD_EDITFLAG_ROTATE | EditFlags.MD_EDITFLAG_TEXTEDIT);
			disegno.EventMask = EventMasks.MD_EVENTMASK_ALL;
			disegno.HotSpots = false;
			disegno.ShowInvisible = false;
			disegno.PictureOptions = PictureFlags.MD_PICTUREFLAG_NOBACKGROUND;
			disegno.Clear();
		}

		/// <summary>
		/// Dimensiona l'area di disegno sul foglio
		/// </summary>
		private void DimensionaFoglio()
		{
			// The page follows the sheet computed by CalcolaFoglio; the int casts drop any
			// fractional part of OrigWidth and OrigHeight.
			disegno.OrigWidth = Diagramma.Wfoglio;
			disegno.OrigHeight = Diagramma.Hfoglio;
			disegno.PicWidth = (int) disegno.OrigWidth;
			disegno.PicHeight = (int) disegno.OrigHeight;
		}

		/// <summary>
		/// Imposta la griglia del disegno
		/// </summary>
		private void SettaGriglia()
		{
			// The grid step comes from Diagramma.gridx and gridy, so this runs again after the
			// grid dialog, a new diagram or a parameter change; snapping is switched on each time.
			disegno.GridShow = GridView.MD_GRID_SHOW;
			disegno.GridAlign = true;
			disegno.GridStyle = GridStyle.MD_GRIDSTYLE_DOTS;
			disegno.GridHeight = Diagramma.gridy;
			disegno.GridWidth = Diagramma.gridx;
			disegno.GridColor = Color.Green;
		}

		private void CalcolaZoom()
		{
			// Fixed starting zoom that ignores sheet and window size; Zoom all computes a fitted
			// factor instead.
			disegno.ZoomFactor = 0.15f;
		}

		/// <summary>
		/// Disegna o aggiorna gli oggetti fissi del ciclogramma: foglio, squadratura, griglia,
		/// intestazione, colonne, righe, hotspot, titoli ed etichette
		/// </summary>
		private void Disegna()
		{
			// Each block below follows one rule: when the slot is 0 the object is created, tagged
			// with Nome, Tipo and Indice and styled; otherwise its handle is made current and only
			// its bounds or visibility are refreshed, so reruns after a parameter change add only
			// what is missing.
			int passo = 0;
			int indice = 0;
			int x = 0;
			int y = 0;
			int altezza = 0;
			int larghezza = 0;
			// Fonts are twice the height of their strip; with the defaults both titles and labels
			// get 80, since H3 and H2 are both 40.
			int fontTitoli = TitoliTOP.Height * 2;
			int fontLabel = LabelTOP.Height * 2;
			int ultimaRiga = Diagramma.NumeroRighe + (Diagramma.NumeroRighe - 1);

			//Foglio
			if ((int) Obj[1] == 0)
			{
				// The sheet outline shares the Squadratura flag with the frame, so both are shown
				// or hidden together.
				disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_RECTANGLE, Foglio);
				Obj[1] = disegno.Current;
				disegno.set_ObjTags("Nome", "Foglio");
				disegno.set_ObjTags("Tipo", "Fisso");
				disegno.set_ObjTags("Indice", "1");
				disegno.FillStyle = FillStyle.MD_FILLSTYLE_TRANSPARENT;
				disegno.LineWidth = 20;
				disegno.LineColor = Color.BlueViolet;
				disegno.LineStyle = LineStyle.MD_LINESTYLE_SOLID;
				disegno.ObjVisible = Diagramma.Squadratura;
			}
			else
			{
				disegno.Current = Obj[1];
				disegno.ObjSetBounds(Foglio, CoordType.MD_COORD_LOGIC);
				disegno.ObjVisible = Diagramma.Squadratura;
			}

			//Squadratura
			if ((int) Obj[2] == 0)
			{
				disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_RECTANGLE, Squadratura);
				Obj[2] = disegno.Current;
				disegno.set_ObjTags("Nome", "Squadratura");
				disegno.set_ObjTags("Tipo", "Fisso");
				disegno.set_ObjTags("Indice", "2");
				disegno.FillStyle = FillStyle.MD_FILLSTYLE_TRANSPARENT;
				disegno.LineWidth = 3;
				disegno.LineColor = Color.Black;
				disegno.LineStyle = LineStyle.MD_LINESTYLE_SOLID;
				disegno.ObjVisible = Diagramma.Squadratura;
			}
			else
			{
				disegno.Current = Obj[2];
				disegno.ObjSetBounds(Squadratura, CoordType.MD_COORD_LOGIC);
				disegno.ObjVisible = Diagramma.Squadratura;
			}

			//Griglia
			if ((int) Obj[3] == 0)
			{
				disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_RECTANGLE, Griglia);
				Obj[3] = disegno.Current;
				disegno.set_ObjTags("Nome", "Griglia");
				disegno.set_ObjTags("Tipo", "Fisso");
				disegno.set_ObjTags("Indice", "3");
				disegno.FillStyle = FillStyle.MD_FILLSTYLE_TRANSPARENT;
				disegno.LineWidth = 1;
				disegno.LineColor = Color.Gray;
				disegno.LineStyle = LineStyle.MD_LINESTYLE_SOLID;
			}
			else
			{
				disegno.Current = Obj[3];
				disegno.ObjSetBounds(Griglia, CoordType.MD_COORD_LOGIC);
			}

			//Intestazione
			if ((int) Obj[4] == 0)
			{
				disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_TEXT, Intestazione);
				Obj[4] = disegno.Current;
				disegno.Text = Diagramma.TitoloCiclogramma;
				disegno.set_ObjTags("Nome", "Intestazione");
				disegno.set_ObjTags("Tipo", "Fisso");
				disegno.set_ObjTags("Indice", "4");
				disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
				disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
				disegno.ObjSetBounds(Intestazione, CoordType.MD_COORD_LOGIC);
				// Header font follows the header height, e.g. 280 for H1 = 140, and the title text
				// is rewritten on every run so a renamed diagram updates here.
				disegno.FontSize = Intestazione.Height * 2;
			}
			else
			{
				disegno.Current = Obj[4];
				disegno.Text = Diagramma.TitoloCiclogramma;
				disegno.ObjSetBounds(Intestazione, CoordType.MD_COORD_LOGIC);
				disegno.FontSize = Intestazione.Height * 2;
			}

			//Colonne
			for (int colonna = 0; colonna <= Diagramma.NumeroColonne; colonna++)
			{
				x = Griglia.Left + Diagramma.Wcolumns * colonna;
				if ((int) ObjCO[colonna] == 0)
				{
					disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_LINE, x, Griglia.Top, x, Griglia.Bottom);
					ObjCO[colonna] = disegno.Current;
					disegno.set_ObjTags("Nome", "Colonna" + string.Format("{0:0#}", colonna));
					disegno.set_ObjTags("Tipo", "Colonna");
					disegno.set_ObjTags("Indice", Convert.ToString(colonna));
					disegno.LineWidth = 1;
					disegno.LineStyle = LineStyle.MD_LINESTYLE_DOT;
					disegno.LineColor = Color.Gray;
				}
				else
				{
					disegno.Current = ObjCO[colonna];
					// An existing column keeps its current x, which the user may have dragged, and
					// only its vertical span is reset to the grid's top and height.
					disegno.ObjSetBounds(new Rectangle(disegno.ObjLeft, Griglia.Top, 0, Griglia.Height), CoordType.MD_COORD_LOGIC);
				}
			}

			//Righe: per ogni cilindro una riga superiore ed una inferiore
			y = Griglia.Top;
			// Row lines are created at y values accumulated from the grid top, one line per
			// cylinder edge.
			for (int riga = 0; riga <= ultimaRiga; riga++)
			{
				if ((int) ObjRI[riga] == 0)
				{
					disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_LINE, Griglia.Left, y, Griglia.Right, y);
					ObjRI[riga] = disegno.Current;
					disegno.set_ObjTags("Nome", "Riga" + string.Format("{0:0#}", riga));
					disegno.set_ObjTags("Tipo", "Riga");
					disegno.set_ObjTags("Indice", Convert.ToString(riga));
					disegno.LineWidth = 1;
					disegno.LineStyle = LineStyle.MD_LINESTYLE_DOT;
					disegno.LineColor = Color.Gray;
				}
				else
				{
					disegno.Current = ObjRI[riga];
					// An existing row keeps its current y and only its horizontal span is reset to
					// the grid's left edge and width.
					disegno.ObjSetBounds(new Rectangle(Griglia.Left, disegno.ObjTop, Griglia.Width, 0), CoordType.MD_COORD_LOGIC);
				}

				passo = Diagramma.HrowDivider;
				// Even lines are cylinder tops followed by an Hrow band and odd lines are bottoms
				// followed by a divider, so with the defaults the lines fall at 320, 470, 520,
				// 670, 720 and so on.
				if (riga % 2 == 0)
					passo = Diagramma.Hrow;
				y += passo;
			}

			//Hotspot agli incroci di righe e colonne
			for (int riga = 0; riga <= ultimaRiga; riga++)
			{
				// Crossing coordinates are read back from the line objects rather than recomputed,
				// so new hotspots follow lines that were moved; hotspots that already exist are
				// left untouched.
				disegno.Current = ObjRI[riga];
				y = disegno.ObjTop;
				for (int colonna = 0; colonna <= Diagramma.NumeroColonne; colonna++)
				{
					disegno.Current = ObjCO[colonna];
					x = disegno.ObjLeft;
					indice = riga * 32 + colonna;
					if ((int) ObjHS[indice] == 0)
					{
						// Each grid hotspot is a circle of radius raggioHS (6) centred on the
						// crossing and reacts as a hotspot over its whole area; its Indice tag is
						// its slot number.
						disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_ELLIPSE, x - Diagramma.raggioHS, y - Diagramma.raggioHS, x + Diagramma.raggioHS, y + Diagramma.raggioHS);
						ObjHS[indice] = disegno.Current;
						disegno.ObjHotSpot = ObjHotSpot.MD_OBJHOTSPOT_ALL;
						disegno.LineColor = Color.Red;
						disegno.set_ObjTags("Nome", "HS" + string.Format("{0:0#}", riga) + string.Format("{0:0#}", colonna));
						disegno.set_ObjTags("Tipo", "HotSpot");
						disegno.set_ObjTags("Indice", Convert.ToString(indice));
					}
				}
			}

			//Etichette superiori delle colonne
			y = LabelTOP.Top;
			// Column labels read T 0 … T n, are Wcolumns wide and centred on their column line; an
			// existing label only has its visibility refreshed.
			altezza = Diagramma.H2;
			for (int colonna = 0; colonna <= Diagramma.NumeroColonne; colonna++)
			{
				if ((int) ObjLO[colonna] == 0)
				{
					disegno.Current = ObjCO[colonna];
					larghezza = Diagramma.Wcolumns;
					x = disegno.ObjLeft;
					disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_TEXT, 0, 0, 0, 0);
					ObjLO[colonna] = disegno.Current;
					disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
					disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
					disegno.FontSize = fontLabel;
					disegno.Text = "T " + Convert.ToString(colonna);
					disegno.set_ObjTags("Nome", "LabelUp" + string.Format("{0:0#}", colonna));
					disegno.set_ObjTags("Tipo", "Label");
					disegno.set_ObjTags("Indice", Convert.ToString(colonna));
					disegno.ObjSetBounds(new Rectangle(x - larghezza / 2, y, larghezza, altezza), CoordType.MD_COORD_LOGIC);
					disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
					disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
					disegno.FontSize = fontLabel;
					disegno.ObjVisible = Diagramma.LabelOrizzontali;
				}
				else
				{
					disegno.Current = ObjLO[colonna];
					disegno.ObjVisible = Diagramma.LabelOrizzontali;
				}
			}

			//Titoli delle fasi
			y = TitoliTOP.Top;
			altezza = Diagramma.H3;
			// Phase titles sit between line colonna and colonna + 1, so there is one fewer title
			// than column lines, and each width is the current gap between the two lines.
			for (int colonna = 0; colonna < Diagramma.NumeroColonne; colonna++)
			{
				if ((int) ObjTO[colonna] == 0)
				{
					disegno.Current = ObjCO[colonna];
					x = disegno.ObjLeft;
					disegno.Current = ObjCO[colonna + 1];
					larghezza = disegno.ObjLeft - x;
					disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_TEXT, 0, 0, 0, 0);
					ObjTO[colonna] = disegno.Current;
					disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
					disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
					disegno.FontSize = fontTitoli;
					// Phase numbers start at 1, so the title in slot 0 reads Phase 1 or Fase 1.
					disegno.Text = "Phase " + Convert.ToString(colonna + 1);
					if (lingua == "I")
						disegno.Text = "Fase " + Convert.ToString(colonna + 1);
					disegno.set_ObjTags("Nome", "TitleUp" + string.Format("{0:0#}", colonna));
					disegno.set_ObjTags("Tipo", "Label");
					disegno.set_ObjTags("Indice", Convert.ToString(colonna));
					disegno.ObjSetBounds(new Rectangle(x, y, larghezza, altezza), CoordType.MD_COORD_LOGIC);
					disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
					disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
					disegno.FontSize = fontTitoli;
					disegno.ObjVisible = Diagramma.TitoliOrizzontali;
				}
				else
				{
					disegno.Current = ObjTO[colonna];
					disegno.ObjVisible = Diagramma.TitoliOrizzontali;
				}
			}

			//Titoli dei cilindri
			x = TitoliSX.Left;
			// Only even lines start a cylinder; its title spans from that line down to the next
			// one, and cylinders are lettered from character 64 + indice, so cylinder 1 is A and
			// cylinder 4 is D.
			larghezza = Diagramma.W1;
			indice = 1;
			for (int riga = 0; riga <= ultimaRiga; riga++)
			{
				if (riga % 2 == 0)
				{
					disegno.Current = ObjRI[riga];
					y = disegno.ObjTop;
					disegno.Current = ObjRI[riga + 1];
					altezza = disegno.ObjTop - y;
					if ((int) ObjTV[indice] == 0)
					{
						disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_TEXT, 0, 0, 0, 0);
						ObjTV[indice] = disegno.Current;
						disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
						disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
						disegno.FontSize = fontTitoli;
						disegno.Text = "Cyl. " + Convert.ToString((char) (64 + indice));
						if (lingua == "I")
							disegno.Text = "Cil. " + Convert.ToString((char) (64 + indice));
						disegno.set_ObjTags("Nome", "TitleLeft" + string.Format("{0:0#}", riga));
						disegno.set_ObjTags("Tipo", "Label");
						disegno.set_ObjTags("Indice", Convert.ToString(indice));
						disegno.ObjSetBounds(new Rectangle(x, y, larghezza, altezza), CoordType.MD_COORD_LOGIC);
						disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
						disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
						disegno.FontSize = fontTitoli;
						disegno.ObjVisible = Diagramma.TitoliVerticali;
					}
					else
					{
						disegno.Current = ObjTV[indice];
						disegno.ObjVisible = Diagramma.TitoliVerticali;
					}
					indice++;
				}
			}

			//Etichette 1 / 0 dei cilindri
			x = LabelSX.Left;
			// The loop stops before ultimaRiga, which is always odd, so each cylinder gets a 1
			// label centred on its top line and a 0 label centred on its bottom line, indexed from
			// 0.
			larghezza = Diagramma.W2;
			altezza = Diagramma.H2;
			indice = 0;
			for (int riga = 0; riga < ultimaRiga; riga++)
			{
				if (riga % 2 == 0)
				{
					if ((int) ObjLV1[indice] == 0)
					{
						disegno.Current = ObjRI[riga];
						y = disegno.ObjTop - altezza / 2;
						disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_TEXT, 0, 0, 0, 0);
						ObjLV1[indice] = disegno.Current;
						disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
						disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
						disegno.FontSize = fontLabel;
						disegno.Text = "1";
						disegno.set_ObjTags("Nome", "Label1Left" + string.Format("{0:0#}", indice));
						disegno.set_ObjTags("Tipo", "Label");
						disegno.set_ObjTags("Indice", Convert.ToString(indice));
						disegno.ObjSetBounds(new Rectangle(x, y, larghezza, altezza), CoordType.MD_COORD_LOGIC);
						disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
						disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
						disegno.FontSize = fontLabel;
						disegno.ObjVisible = Diagramma.LabelVerticali;

						disegno.Current = ObjRI[riga + 1];
						y = disegno.ObjTop - altezza / 2;
						disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_TEXT, 0, 0, 0, 0);
						ObjLV2[indice] = disegno.Current;
						disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
						disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
						disegno.FontSize = fontLabel;
						disegno.Text = "0";
						disegno.set_ObjTags("Nome", "Label2Left" + string.Format("{0:0#}", riga));
						disegno.set_ObjTags("Tipo", "Label");
						disegno.set_ObjTags("Indice", Convert.ToString(indice));
						disegno.ObjSetBounds(new Rectangle(x, y, larghezza, altezza), CoordType.MD_COORD_LOGIC);
						disegno.TextHAlign = TextHAlign.MD_TEXT_HALIGN_CENTER;
						disegno.TextVAlign = TextVAlign.MD_TEXT_VALIGN_CENTER;
						disegno.FontSize = fontLabel;
						disegno.ObjVisible = Diagramma.LabelVerticali;
					}
					else
					{
						// Existing 1/0 labels only have visibility refreshed; when a row moves,
						// CheckRiga is what repositions them.
						disegno.Current = ObjLV1[indice];
						disegno.ObjVisible = Diagramma.LabelVerticali;
						disegno.Current = ObjLV2[indice];
						disegno.ObjVisible = Diagramma.LabelVerticali;
					}
					indice++;
				}
			}
		}

		private void ViewHotSpot(bool visibili)
		{
			int indice = 0;
			for (int riga = 0; riga <= Diagramma.NumeroRighe + (Diagramma.NumeroRighe - 1); riga++)
			{
				for (int colonna = 0; colonna <= Diagramma.NumeroColonne; colonna++)
				{
					indice = riga * 32 + colonna;
					if ((int) ObjHS[indice] == 10)
					{
						disegno.Current = ObjHS[indice];
						disegno.ObjVisible = true;
						disegno.Action(Actions.MD_ACTION_REFRESH);
					}
				}
			}
		}

		/// <summary>
		/// Cancella gli oggetti selezionati che non fanno parte della struttura del diagramma
		/// </summary>
		private void Cancella()
		{
			// Removes only selected objects with no Nome tag; every fixed object created by
			// Disegna has one, so grid lines, titles, labels and hotspots stay while user-drawn
			// shapes go.
			handleList.Clear();
			if (!DisegnoAperto)
				return;
			if ((int) disegno.Current == 0)
				return;

			// Handles are gathered by walking the selection with FIRST_SELECTED and NEXT_SELECTED,
			// and removed in a second pass.
			int numeroSelezionati = disegno.get_ObjCount(ObjHandle.MD_HANDLE_SELECT);
			disegno.ObjMove(ObjMove.MD_OM_FIRST_SELECTED);
			for (int i = 0; i < numeroSelezionati; i++)
			{
				handleList.Add(disegno.Current);
				disegno.ObjMove(ObjMove.MD_OM_NEXT_SELECTED);
			}

			if (numeroSelezionati > 0)
			{
				for (int i = 0; i < numeroSelezionati; i++)
				{
					disegno.Current = (ObjHandle) handleList[i];
					if (disegno.get_ObjTags("Nome") == null)
						disegno.RemoveObject((ObjHandle) handleList[i]);
					// Current is returned to the page after each object is checked.
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
				}
			}
		}

		/// <summary>
		/// Mantiene la colonna spostata tra le colonne adiacenti e ricolloca hotspot, titoli ed etichette
		/// </summary>
		private void CheckColonna()
		{
			float fontSize = 0f;
			string nome = "";
			int indice = -1;
			int successiva = -1;
			int precedente = -1;
			int x = 0;
			int y = 0;
			int xPrecedente = 0;
			int xSuccessiva = 0;
			int dx = 0;
			int dy = 0;
			int indiceHS = 0;
			int xColonna = 0;
			int yRiga = 0;
			// The grid width is the smallest gap kept between the moved line and a neighbour.
			int passo = disegno.GridWidth;
			TextHAlign hAlign;
			TextVAlign vAlign;

			nome = disegno.get_ObjTags("Nome").ToString();
			if (nome == null)
				return;
			if (nome.Length < 1)
				return;
			indice = Convert.ToInt16(disegno.get_ObjTags("Indice"));
			if (indice < 1)
				return;
			if (indice > Diagramma.NumeroColonne)
				return;
			if (Convert.ToInt16(nome.Substring(nome.Length - 2)) < 0)
				return;

			successiva = indice + 1;
			precedente = indice - 1;

			disegno.Current = ObjCO[indice];
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			x = disegno.ObjLeft;
			// Straightens the line back to the full grid height at its current x, since a resize
			// may have changed its length.
			disegno.ObjSetBounds(new Rectangle(x, Griglia.Top, 0, Griglia.Height), CoordType.MD_COORD_LOGIC);
			x = disegno.ObjLeft;
			y = disegno.ObjTop;

			disegno.Current = ObjCO[precedente];
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			xPrecedente = disegno.ObjLeft;

			disegno.Current = ObjCO[successiva];
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			xSuccessiva = disegno.ObjLeft;
			int ySuccessiva = disegno.ObjTop;

			// A line dragged past its right neighbour is pulled back to one grid step left of it,
			// and past the left neighbour to one step right; with neighbours at 500 and 900, a 20
			// grid and the line at 950, dx = 900 - 20 - 950 = -70 and it ends at 880. Otherwise dx
			// stays 0.
			if (x > xSuccessiva)
				dx = xSuccessiva - passo - x;
			if (x < xPrecedente)
				dx = xPrecedente + passo - x;
			// dy realigns the line's top with the top of the next line.
			dy = ySuccessiva - y;

			// The clamp and all following repositioning form a single undo group, so one undo
			// restores the whole edit.
			disegno.UndoGrouping = true;
			disegno.Current = ObjCO[indice];
			disegno.MoveObjects(dx, dy, MoveFlags.MD_MOVEFLAG_UNDO);
			x = disegno.ObjLeft;

			disegno.Current = ObjCO[indice];
			xColonna = disegno.ObjLeft;

			// This column's hotspot on each row line is re-centred on the column's new x and on
			// the row's current y.
			for (int riga = 0; riga <= Diagramma.NumeroRighe + (Diagramma.NumeroRighe - 1); riga++)
			{
				disegno.Current = ObjRI[riga];
				yRiga = disegno.ObjTop;
				indiceHS = riga * 32 + indice;
				disegno.Current = ObjHS[indiceHS];
				disegno.ObjSetBounds(new Rectangle(xColonna - Diagramma.raggioHS, yRiga - Diagramma.raggioHS, Diagramma.raggioHS * 2, Diagramma.raggioHS * 2), CoordType.MD_COORD_LOGIC);
			}

			//Titolo della fase a destra della colonna
			disegno.Current = ObjTO[indice];
			// Font size and alignment are captured before ObjSetBounds and put back after it; the
			// phase to the right of the line spans from the line to the next one.
			fontSize = disegno.FontSize;
			hAlign = disegno.TextHAlign;
			vAlign = disegno.TextVAlign;
			disegno.ObjSetBounds(new Rectangle(x, TitoliTOP.Top, xSuccessiva - x, TitoliTOP.Height), CoordType.MD_COORD_NOTEXTSCALE);
			disegno.TextHAlign = hAlign;
			disegno.TextVAlign = vAlign;
			disegno.FontSize = fontSize;

			//Titolo della fase a sinistra della colonna
			disegno.Current = ObjTO[indice - 1];
			// The phase to the left spans from the previous line to this one.
			fontSize = disegno.FontSize;
			hAlign = disegno.TextHAlign;
			vAlign = disegno.TextVAlign;
			disegno.ObjSetBounds(new Rectangle(xPrecedente, TitoliTOP.Top, x - xPrecedente, TitoliTOP.Height), CoordType.MD_COORD_NOTEXTSCALE);
			disegno.TextHAlign = hAlign;
			disegno.TextVAlign = vAlign;
			disegno.FontSize = fontSize;

			//Etichetta della colonna
			disegno.Current = ObjLO[indice];
			// The column label is shifted horizontally so its centre lands on the column: for a
			// 200-wide label at left 400 and a column at 560, the shift is 560 - 400 - 100 = 60.
			fontSize = disegno.FontSize;
			hAlign = disegno.TextHAlign;
			vAlign = disegno.TextVAlign;
			disegno.MoveObjects(x - disegno.ObjLeft - (disegno.ObjRight - disegno.ObjLeft) / 2, 0, MoveFlags.MD_MOVEFLAG_UNDO | MoveFlags.MD_MOVEFLAG_NOTEXTSCALE);
			disegno.TextHAlign = hAlign;
			disegno.TextVAlign = vAlign;
			disegno.FontSize = fontSize;

			disegno.UndoGrouping = false;
		}

		/// <summary>
		/// Mantiene la riga spostata tra le righe adiacenti e ricolloca hotspot, titoli ed etichette
		/// </summary>
		private void CheckRiga()
		{
			// Row counterpart of CheckColonna: with a moved row line current, it keeps the line
			// one grid height from its neighbours, re-centres that row's hotspots on the current
			// column x values and refits the owning cylinder's title and its 1 and 0 labels, all
			// in one undo group.
			float fontSize = 0f;
			string nome = "";
			int indice = -1;
			int numero = -1;
			int successiva = -1;
			int precedente = -1;
			int x = 0;
			int y = 0;
			int yPrecedente = 0;
			int ySuccessiva = 0;
			int dy = 0;
			int dx = 0;
			int colonna = 0;
			int xOggetto = 0;
			int yOggetto = 0;
			int larghezza = 0;
			int altezza = 0;
			int passo = disegno.GridHeight;
			TextHAlign hAlign;
			TextVAlign vAlign;

			nome = disegno.get_ObjTags("Nome").ToString();
			if (nome == null)
				return;
			if (nome.Length < 1)
				return;
			indice = Convert.ToInt16(disegno.get_ObjTags("Indice"));
			if (indice < 1 || indice > Diagramma.NumeroRighe + Diagramma.NumeroRighe)
				return;
			// The two-digit suffix of the Nome tag, e.g. Riga05 gives 5, selects the hotspot slots
			// numero * 32 through numero * 32 + NumeroColonne.
			numero = Convert.ToInt16(nome.Substring(nome.Length - 2));
			if (numero < 0)
				return;

			successiva = indice + 1;
			precedente = indice - 1;

			disegno.Current = ObjRI[indice];
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			y = disegno.ObjTop;
			disegno.ObjSetBounds(new Rectangle(Griglia.Left, y, Griglia.Width, 0), CoordType.MD_COORD_LOGIC);
			x = disegno.ObjLeft;
			y = disegno.ObjTop;

			disegno.Current = ObjRI[precedente];
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			yPrecedente = disegno.ObjTop;

			disegno.Current = ObjRI[successiva];
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			int xSuccessiva = disegno.ObjLeft;
			ySuccessiva = disegno.ObjTop;

			// With neighbours at 470 and 670, a 20 grid and the line dragged to 440, dy = 470 + 20
			// - 440 = 50, so it ends at 490; inside the range dy stays 0.
			if (y > ySuccessiva)
				dy = ySuccessiva - passo - y;
			if (y < yPrecedente)
				dy = yPrecedente + passo - y;
			// dx realigns the line's left end with the left end of the next line.
			dx = xSuccessiva - x;

			disegno.UndoGrouping = true;
			disegno.Current = ObjRI[indice];
			disegno.MoveObjects(dx, dy, MoveFlags.MD_MOVEFLAG_UNDO);

			disegno.Current = ObjRI[indice];
			yOggetto = disegno.ObjTop;

			//Hotspot della riga
			colonna = 0;
			// Hotspots are visited column by column, each moved to that column's current x on the
			// row's new y.
			for (int indiceHS = numero * 32; indiceHS <= numero * 32 + Diagramma.NumeroColonne; indiceHS++)
			{
				disegno.Current = ObjCO[colonna];
				xOggetto = disegno.ObjLeft;
				disegno.Current = ObjHS[indiceHS];
				disegno.ObjSetBounds(new Rectangle(xOggetto - Diagramma.raggioHS, yOggetto - Diagramma.raggioHS, Diagramma.raggioHS * 2, Diagramma.raggioHS * 2), CoordType.MD_COORD_LOGIC);
				colonna++;
			}

			// Odd indices are cylinder bottoms and even ones tops. A bottom gives cylinder indice
			// - (indice - 1) / 2 and label pair indice - (indice + 1) / 2, so 3 gives cylinder 2,
			// pair 1; a top gives indice / 2 + 1 and indice - indice / 2, so 2 also gives cylinder
			// 2, pair 1.
			if (indice % 2 != 0)
			{
				//Riga inferiore del cilindro
				int cilindro = indice - (indice - 1) / 2;
				xOggetto = TitoliSX.Left;
				// The title spans from the top line indice - 1 down to the moved bottom line, and
				// the 1 and 0 labels are re-centred on those two lines.
				larghezza = Diagramma.W1;
				disegno.Current = ObjRI[indice - 1];
				yOggetto = disegno.ObjTop;
				disegno.Current = ObjRI[indice];
				altezza = disegno.ObjTop - yOggetto;
				disegno.Current = ObjTV[cilindro];
				fontSize = disegno.FontSize;
				hAlign = disegno.TextHAlign;
				vAlign = disegno.TextVAlign;
				disegno.ObjSetBounds(new Rectangle(xOggetto, yOggetto, larghezza, altezza), CoordType.MD_COORD_NOTEXTSCALE);
				disegno.TextHAlign = hAlign;
				disegno.TextVAlign = vAlign;
				disegno.FontSize = fontSize;

				int etichetta = indice - (indice + 1) / 2;
				xOggetto = LabelSX.Left;
				larghezza = Diagramma.W2;
				altezza = Diagramma.H2;
				disegno.Current = ObjRI[indice - 1];
				yOggetto = disegno.ObjTop - altezza / 2;
				disegno.Current = ObjLV1[etichetta];
				fontSize = disegno.FontSize;
				hAlign = disegno.TextHAlign;
				vAlign = disegno.TextVAlign;
				disegno.ObjSetBounds(new Rectangle(xOggetto, yOggetto, larghezza, altezza), CoordType.MD_COORD_NOTEXTSCALE);
				disegno.TextHAlign = hAlign;
				disegno.TextVAlign = vAlign;
				disegno.FontSize = fontSize;

				disegno.Current = ObjRI[indice];
				yOggetto = disegno.ObjTop - altezza / 2;
				disegno.Current = ObjLV2[etichetta];
				fontSize = disegno.FontSize;
				hAlign = disegno.TextHAlign;
				vAlign = disegno.TextVAlign;
				disegno.ObjSetBounds(new Rectangle(xOggetto, yOggetto, larghezza, altezza), CoordType.MD_COORD_NOTEXTSCALE);
				disegno.TextHAlign = hAlign;
				disegno.TextVAlign = vAlign;
				disegno.FontSize = fontSize;
			}
			else
			{
				//Riga superiore del cilindro
				int cilindro = indice / 2 + 1;
				// The title spans from the moved top line down to the bottom line indice + 1, and
				// the labels are re-centred on the same pair.
				xOggetto = TitoliSX.Left;
				larghezza = Diagramma.W1;
				disegno.Current = ObjRI[indice];
				yOggetto = disegno.ObjTop;
				disegno.Current = ObjRI[indice + 1];
				altezza = disegno.ObjTop - yOggetto;
				disegno.Current = ObjTV[cilindro];
				fontSize = disegno.FontSize;
				hAlign = disegno.TextHAlign;
				vAlign = disegno.TextVAlign;
				disegno.ObjSetBounds(new Rectangle(xOggetto, yOggetto, larghezza, altezza), CoordType.MD_COORD_NOTEXTSCALE);
				disegno.TextHAlign = hAlign;
				disegno.TextVAlign = vAlign;
				disegno.FontSize = fontSize;

				int etichetta = indice - indice / 2;
				xOggetto = LabelSX.Left;
				larghezza = Diagramma.W2;
				altezza = Diagramma.H2;
				disegno.Current = ObjRI[indice];
				yOggetto = disegno.ObjTop - altezza / 2;
				disegno.Current = ObjLV1[etichetta];
				fontSize = disegno.FontSize;
				hAlign = disegno.TextHAlign;
				vAlign = disegno.TextVAlign;
				disegno.ObjSetBounds(new Rectangle(xOggetto, yOggetto, larghezza, altezza), CoordType.MD_COORD_NOTEXTSCALE);
				disegno.TextHAlign = hAlign;
				disegno.TextVAlign = vAlign;
				disegno.FontSize = fontSize;

				disegno.Current = ObjRI[indice + 1];
				yOggetto = disegno.ObjTop - altezza / 2;
				disegno.Current = ObjLV2[etichetta];
				fontSize = disegno.FontSize;
				hAlign = disegno.TextHAlign;
				vAlign = disegno.TextVAlign;
				disegno.ObjSetBounds(new Rectangle(xOggetto, yOggetto, larghezza, altezza), CoordType.MD_COORD_NOTEXTSCALE);
				disegno.TextHAlign = hAlign;
				disegno.TextVAlign = vAlign;
				disegno.FontSize = fontSize;
			}

			disegno.UndoGrouping = false;
		}

		/// <summary>
		/// Deseleziona tutti gli strumenti
		/// </summary>
		private void ResetButton1()
		{
			// Each tool handler calls this first and then checks its own button; it also leaves
			// tracing and canvas hotspot response off until the hotspot or signal tool turns them
			// back on.
			Tool_Selezione.Checked = false;
			Tool_Linea.Checked = false;
			Tool_Polilinea.Checked = false;
			Tool_Rettangolo.Checked = false;
			Tool_Ellisse.Checked = false;
			Tool_Testo.Checked = false;
			Tool_Hot.Checked = false;
			Tool_Segnale.Checked = false;
			Tool_ZoomFinestra.Checked = false;
			ViewHotSpot(false);
			Traccia = false;
			disegno.HotSpots = false;
		}

		/// <summary>
		/// Rimuove gli oggetti di righe e colonne che eccedono i nuovi parametri del diagramma
		/// </summary>
		private void Cancellazione(int allaColonna, int allaRiga)
		{
			// Runs when the parameter dialog shrinks the diagram, after Diagramma already holds
			// the new counts; each removed handle is zeroed so a later Disegna recreates the slot
			// if the diagram grows again.
			ObjHandle oggetto = 0;
			int indice = 0;

			for (int colonna = Diagramma.NumeroColonne + 1; colonna <= 32; colonna++)
			{
				oggetto = ObjCO[colonna];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjCO[colonna] = 0;
				}
				oggetto = ObjLO[colonna];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjLO[colonna] = 0;
				}
				oggetto = ObjTO[colonna - 1];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjTO[colonna - 1] = 0;
				}
			}

			// The new last line is 2 × NumeroRighe - 1, so lines from 2 × NumeroRighe up to 32 are
			// removed.
			for (int riga = Diagramma.NumeroRighe + (Diagramma.NumeroRighe - 1) + 1; riga <= 32; riga++)
			{
				oggetto = ObjRI[riga];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjRI[riga] = 0;
				}
			}

			// Cylinder titles are indexed from 1 and their labels from 0, hence the cilindro - 1
			// offset.
			for (int cilindro = Diagramma.NumeroRighe + 1; cilindro <= 16; cilindro++)
			{
				oggetto = ObjTV[cilindro];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjTV[cilindro] = 0;
				}
				oggetto = ObjLV1[cilindro - 1];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjLV1[cilindro - 1] = 0;
				}
				oggetto = ObjLV2[cilindro - 1];
				if ((int) oggetto != 0)
				{
					disegno.RemoveObject(oggetto);
					ObjLV2[cilindro - 1] = 0;
				}
			}

			// Hotspot slots are scanned with the same riga * 32 + colonna layout used by Disegna.
			for (int riga = Diagramma.NumeroRighe - 1; riga <= 32; riga++)
			{
				for (int colonna = 0; colonna <= 32; colonna++)
				{
					indice = riga * 32 + colonna;
					oggetto = ObjHS[indice];
					if ((int) oggetto != 0)
					{
						disegno.RemoveObject(oggetto);
						ObjHS[indice] = 0;
					}
				}
			}

			for (int colonna = Diagramma.NumeroColonne - 1; colonna <= 32; colonna++)
			{
				for (int riga = 0; riga <= 32; riga++)
				{
					indice = riga * 32 + colonna;
					oggetto = ObjHS[indice];
					if ((int) oggetto != 0)
					{
						disegno.RemoveObject(oggetto);
						ObjHS[indice] = 0;
					}
				}
			}
		}

		/// <summary>
		/// Calcola lo zoom necessario a rendere visibili tutti gli oggetti del disegno
		/// </summary>
		private float CalculateZoom()
		{
			// Builds a bounding box of all objects whose handle is above 10, with minima starting
			// at 0, then scales the current zoom by the ratio of the visible client extent to that
			// box.
			ObjHandle corrente = 0;
			int maxX = 0;
			int minX = 0;
			int maxY = 0;
			int minY = 0;

			corrente = disegno.Current;
			disegno.PicXOfs = 0f;
			disegno.PicYOfs = 0f;
			disegno.ObjMove(ObjMove.MD_OM_FIRST);
			disegno.ObjMove(ObjMove.MD_OM_LAST);
			while ((int) disegno.Current > 10)
			{
				if (disegno.ObjRight > maxX)
					maxX = disegno.ObjRight;
				if (disegno.ObjBottom > maxY)
					maxY = disegno.ObjBottom;
				if (disegno.ObjLeft < minX)
					minX = disegno.ObjLeft;
				if (disegno.ObjTop < minY)
					minY = disegno.ObjTop;
				disegno.ObjMove(ObjMove.MD_OM_NEXT);
			}
			// The original current object is put back so the zoom command does not change it.
			disegno.Current = corrente;

			// Visible edges are converted to logical units and truncated to multiples of 10, e.g.
			// 137 becomes 130.
			int sinistra = disegno.ClientToLogicX(disegno.Bounds.Left);
			sinistra -= sinistra % 10;
			int destra = disegno.ClientToLogicX(disegno.Bounds.Right);
			destra -= destra % 10;
			int alto = disegno.ClientToLogicY(disegno.Bounds.Top);
			alto -= alto % 10;
			int basso = disegno.ClientToLogicY(disegno.Bounds.Bottom);
			basso -= basso % 10;

			// With 1000 logical units visible at zoom 0.15 and objects spanning 2000, zoomX is
			// 0.075; the smaller axis is taken and reduced by 2% as a margin.
			float zoomX = (destra - sinistra) * disegno.ZoomFactor / (maxX - minX);
			float zoomY = (basso - alto) * disegno.ZoomFactor / (maxY - minY);
			return Math.Min(zoomX, zoomY) * 0.98f;
		}

		/// <summary>
		/// Calcola lo zoom per far stare il foglio nella pagina di stampa predefinita
		/// </summary>
		private float CalcZoomPreview()
		{
			float larghezzaPagina = 0f;
			float altezzaPagina = 0f;
			float larghezzaFoglio = 0f;
			float altezzaFoglio = 0f;
			PrintDocument documento = new PrintDocument();

			// PaperSize is in hundredths of an inch, so × 0.254 gives millimetres: an 827 × 1169
			// page is about 210 × 297 mm, and against the default 2050 × 1210 sheet the result is
			// min(0.1025, 0.245) × 0.98, about 0.100.
			larghezzaPagina = documento.DefaultPageSettings.PaperSize.Width * 0.254f;
			altezzaPagina = documento.DefaultPageSettings.PaperSize.Height * 0.254f;
			larghezzaFoglio = disegno.OrigWidth;
			altezzaFoglio = disegno.OrigHeight;

			float zoomX = larghezzaPagina / larghezzaFoglio;
			float zoomY = altezzaPagina / altezzaFoglio;
			return Math.Min(zoomX, zoomY) * 0.98f;
		}

		/// <summary>
		/// Carica il diagramma dal file indicato (o dal file corrente se nullo)
		/// </summary>
		public void LeggeDisegno(string nome)
		{
			// Null reads PATH\\FILENAME; any other value is a full path and leaves PATH and
			// FILENAME unchanged here, which Tool_Apri_Click updates after the call.
			if (nome == null)
				nome = PATH + "\\" + FILENAME;

			// DisegnoAperto is false while the canvas is reset and loaded; LeggeDatiDisegno then
			// refills the handle arrays and parameters from tags, so the following Disegna reuses
			// the loaded objects and adds only missing ones.
			DisegnoAperto = false;
			disegno.PicWidth = 0;
			disegno.PicHeight = 0;
			disegno.ScaleUnits = ScaleUnits.MD_UNITS_MM;
			disegno.PicLeft = 0;
			disegno.PicTop = 0;
			disegno.LoadPicture("", PictureSource.MD_SOURCE_BACKGROUND);
			disegno.Clear();
			disegno.LoadData(nome);
			disegno.WarningForUnsupportedOperatingSystem = false;
			disegno.HotSpots = true;
			disegno.Redraw = true;
			disegno.Visible = true;
			DisegnoAperto = true;
			LeggeDatiDisegno();
			CalcolaFoglio();
			Disegna();
			Tool_Selezione_Click(null, null);
		}

		/// <summary>
		/// Memorizza i parametri del diagramma nei tag della pagina
		/// </summary>
		private void SalvaDatiDisegno()
		{
			// Parameters become string tags on the page object, the counterpart of the end of
			// LeggeDatiDisegno; it runs before every SaveData so the file carries them.
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			disegno.set_ObjTags("TitoloCiclogramma", Convert.ToString(Diagramma.TitoloCiclogramma));
			disegno.set_ObjTags("NumeroRighe", Convert.ToString(Diagramma.NumeroRighe));
			disegno.set_ObjTags("NumeroColonne", Convert.ToString(Diagramma.NumeroColonne));
			disegno.set_ObjTags("Squadratura", Convert.ToString(Diagramma.Squadratura));
			disegno.set_ObjTags("TitoliOrizzontali", Convert.ToString(Diagramma.TitoliOrizzontali));
			disegno.set_ObjTags("TitoliVerticali", Convert.ToString(Diagramma.TitoliVerticali));
			disegno.set_ObjTags("LabelOrizzontali", Convert.ToString(Diagramma.LabelOrizzontali));
			disegno.set_ObjTags("LabelVerticali", Convert.ToString(Diagramma.LabelVerticali));
			disegno.set_ObjTags("gridy", Convert.ToString(Diagramma.gridy));
			disegno.set_ObjTags("gridx", Convert.ToString(Diagramma.gridx));
		}

		private void AzzeraArray()
		{
			// One loop up to the largest size zeroes every handle array, each guarded by its own
			// length of 10, 17, 33 or 1200.
			for (int i = 0; i < 1200; i++)
			{
				if (i < 10)
					Obj[i] = 0;
				if (i < 17)
				{
					ObjTV[i] = 0;
					ObjLV1[i] = 0;
					ObjLV2[i] = 0;
				}
				if (i < 33)
				{
					ObjRI[i] = 0;
					ObjCO[i] = 0;
					ObjTO[i] = 0;
					ObjLO[i] = 0;
				}
				ObjHS[i] = 0;
			}
		}

		/// <summary>
		/// Ricostruisce i riferimenti agli oggetti del diagramma e ne legge i parametri dai tag
		/// </summary>
		private void LeggeDatiDisegno()
		{
			// Walks the objects with handles above 10 and files each one into its array by the
			// Tipo tag, at the slot given by Indice; Label objects are told apart by the prefix of
			// Nome.
			string nome = "";
			string indice = "";
			string tipo = "";
			int numero = 0;

			disegno.Redraw = true;
			disegno.Refresh();
			AzzeraArray();
			disegno.ObjMove(ObjMove.MD_OM_FIRST);
			disegno.ObjMove(ObjMove.MD_OM_LAST);
			while ((int) disegno.Current > 10)
			{
				nome = "";
				tipo = "";
				indice = "";
				numero = -1;
				if (disegno.get_ObjTags("Tipo") != null)
					tipo = disegno.get_ObjTags("Tipo").ToString();
				if (disegno.get_ObjTags("Nome") != null)
					nome = disegno.get_ObjTags("Nome").ToString();
				if (disegno.get_ObjTags("Indice") != null)
					indice = disegno.get_ObjTags("Indice").ToString();
				if (indice.Length > 0)
					numero = Convert.ToInt16(indice);

				// An object needs both a Tipo of more than one character and an Indice, so
				// untagged user objects are skipped.
				if (numero >= 0 && tipo.Length > 1)
				{
					switch (tipo)
					{
						case "Fisso":
							// For Fisso objects only the first one found for a slot is kept.
							if ((int) Obj[numero] == 0)
								Obj[numero] = disegno.Current;
							break;
						case "Colonna":
							ObjCO[numero] = disegno.Current;
							break;
						case "Riga":
							ObjRI[numero] = disegno.Current;
							break;
						case "HotSpot":
							ObjHS[numero] = disegno.Current;
							break;
						case "Label":
							if (nome.Contains("LabelUp"))
								ObjLO[numero] = disegno.Current;
							if (nome.Contains("TitleUp"))
								ObjTO[numero] = disegno.Current;
							if (nome.Contains("TitleLeft"))
								ObjTV[numero] = disegno.Current;
							if (nome.Contains("Label1Left"))
								ObjLV1[numero] = disegno.Current;
							if (nome.Contains("Label2Left"))
								ObjLV2[numero] = disegno.Current;
							break;
					}
				}
				disegno.ObjMove(ObjMove.MD_OM_NEXT);
			}

			// Parameters come from the page tags written by SalvaDatiDisegno; a missing tag is
			// read as null, which Convert turns into an empty title, 0 or false.
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			Diagramma.TitoloCiclogramma = Convert.ToString(disegno.get_ObjTags("TitoloCiclogramma"));
			Diagramma.NumeroRighe = Convert.ToInt32(disegno.get_ObjTags("NumeroRighe"));
			Diagramma.NumeroColonne = Convert.ToInt32(disegno.get_ObjTags("NumeroColonne"));
			Diagramma.Squadratura = Convert.ToBoolean(disegno.get_ObjTags("Squadratura"));
			Diagramma.TitoliOrizzontali = Convert.ToBoolean(disegno.get_ObjTags("TitoliOrizzontali"));
			Diagramma.TitoliVerticali = Convert.ToBoolean(disegno.get_ObjTags("TitoliVerticali"));
			Diagramma.LabelOrizzontali = Convert.ToBoolean(disegno.get_ObjTags("LabelOrizzontali"));
			Diagramma.LabelVerticali = Convert.ToBoolean(disegno.get_ObjTags("LabelVerticali"));
			Diagramma.gridy = Convert.ToInt32(disegno.get_ObjTags("gridy"));
			Diagramma.gridx = Convert.ToInt32(disegno.get_ObjTags("gridx"));
		}

		#endregion

		#region Eventi dei comandi

		private void Tool_Nuovo_Click(object sender, EventArgs e)
		{
			// Starts a default diagram straight away, without asking whether to save the current
			// one.
			NuovoDisegno();
		}

		private void Tool_Apri_Click(object sender, EventArgs e)
		{
			// Path of the diagram open now, captured before the dialog so the optional save writes
			// there even though PATH and FILENAME change afterwards.
			string fileCorrente = PATH + "\\" + FILENAME;
			using (OpenFileDialog dialogo = new OpenFileDialog())
			{
				dialogo.Filter = MDHUB.LanguageItem("FiltriFile.MDdiagramma:filtro");
				if (PATH.Length > 0)
					dialogo.InitialDirectory = PATH;
				dialogo.ShowDialog(this);
				// An empty name means no file was chosen.
				if (dialogo.FileName == "")
					return;

				// Yes saves the current diagram first, No opens without saving, Cancel aborts.
				DialogResult risposta = MessageBox.Show(MDHUB.LanguageItem("MessageBox.apriDisegno:testo"), MDHUB.LanguageItem("CommonText.Attenzione:testo"), MessageBoxButtons.YesNoCancel);
				this.Cursor = Cursors.WaitCursor;
				if (risposta == DialogResult.Cancel)
				{
					this.Cursor = Cursors.Default;
					return;
				}
				if (risposta == DialogResult.Yes)
				{
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
					SalvaDatiDisegno();
					disegno.SaveData(fileCorrente);
				}
				// PATH and FILENAME switch to the opened file only after it has been loaded.
				LeggeDisegno(dialogo.FileName);
				FileInfo fiAperto = new FileInfo(dialogo.FileName);
				PATH = fiAperto.DirectoryName;
				FILENAME = fiAperto.Name;
			}
			this.Cursor = Cursors.Default;
		}

		private void Tool_Salva_Click(object sender, EventArgs e)
		{
			// Without a file name this delegates to save-as and returns, so DisegnoModificato is
			// cleared there instead.
			if (FILENAME == "")
			{
				Tool_SalvaColNome_Click(null, null);
				return;
			}
			if (!DisegnoAperto)
				return;

			ViewHotSpot(false);
			string nomeFile = PATH + "\\" + FILENAME;
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			// Page tags are refreshed just before SaveData so the file holds the current
			// parameters.
			SalvaDatiDisegno();
			disegno.SaveData(nomeFile);
			DisegnoModificato = false;
			MessageBox.Show(MDHUB.LanguageItem("Ciclogramma.disegnoSalvato:testo"), MDHUB.LanguageItem("Ciclogramma.disegnoSalvato:titolo"));
			this.Cursor = Cursors.Default;
		}

		private void Tool_SalvaColNome_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;

			// The name from FormSalvaConNome is used without extension and always saved in PATH
			// with .MDdiag appended; names of one character or fewer save nothing.
			string percorso = PATH;
			string filtro = MDHUB.LanguageItem("FiltriFile.MDdiagramma:filtro");
			using (FormSalvaConNome form = new FormSalvaConNome(percorso, filtro))
			{
				form.ShowDialog(this);
				string nomeFile = form.sGetFileName();
				if (nomeFile.Length > 1)
				{
					nomeFile = PATH + "\\" + nomeFile + ".MDdiag";
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
					SalvaDatiDisegno();
					disegno.SaveData(nomeFile);
					MessageBox.Show(MDHUB.LanguageItem("Ciclogramma.disegnoSalvato:testo"), MDHUB.LanguageItem("Ciclogramma.disegnoSalvato:titolo"));
					FileInfo fi = new FileInfo(nomeFile);
					FILENAME = fi.Name;
					// The project's diagram list gets the name without extension, so cycle.MDdiag
					// is listed as cycle.
					MDHUB.ProgettoCorrente.Diagrammi.Add(fi.Name.Replace(fi.Extension, ""));
					DisegnoModificato = false;
				}
			}
			this.Cursor = Cursors.Default;
		}

		private void Tool_EsportaDXF_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;

			using (SaveFileDialog dialogo = new SaveFileDialog())
			{
				dialogo.Filter = "Formato di interscambio DXF|*.DXF";
				if (PATH.Length > 0)
					dialogo.InitialDirectory = PATH;
				dialogo.FileName = "SenzaTitolo.DXF";
				if (dialogo.ShowDialog(this) == DialogResult.OK)
				{
					// Export writes the page as DXF with text kept as text and links included;
					// these picture and export options stay set on the canvas afterwards.
					disegno.PictureOptions = PictureFlags.MD_PICTUREFLAG_EXPORTTEXT | PictureFlags.MD_PICTUREFLAG_NOBACKGROUND | PictureFlags.MD_PICTUREFLAG_EXPORTLINKS;
					disegno.ExportOptions = ExportFlags.MD_EXPORTFLAG_TEXTASTEXT | ExportFlags.MD_EXPORTFLAG_NOBACKGROUND;
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
					disegno.SavePicture(dialogo.FileName, PictureSource.MD_SOURCE_PAGE, PictureType.MD_PICTURETYPE_DXF);
					MessageBox.Show("Disegno esportato", "Salva file");
				}
			}
		}

		private void Tool_EsportaTIF_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;

			using (SaveFileDialog dialogo = new SaveFileDialog())
			{
				if (PATH.Length > 0)
					dialogo.InitialDirectory = PATH;
				dialogo.Filter = "Formato immagine|*.TIF";
				dialogo.FileName = "SenzaTitolo.TIF";
				if (dialogo.ShowDialog(this) == DialogResult.OK)
				{
					disegno.ExportOptions = ExportFlags.MD_EXPORTFLAG_TEXTASTEXT | ExportFlags.MD_EXPORTFLAG_NOBACKGROUND;
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
					// The TIFF is taken from the screen source, unlike the DXF export which uses
					// the page source.
					disegno.SavePicture(dialogo.FileName, PictureSource.MD_SOURCE_SCREEN, PictureType.MD_PICTURETYPE_TIFF);
					MessageBox.Show(MDHUB.LanguageItem("Ciclogramma.disegnoSalvato:testo"), MDHUB.LanguageItem("Ciclogramma.disegnoSalvato:titolo"));
				}
			}
		}

		private void Tool_ImpostaPagina_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			pw.ShowPageSettings();
		}

		private void Tool_Anteprima_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			// Zoom is set to fit the sheet on the default paper before previewing, and stays at
			// that value afterwards.
			float zoom = CalcZoomPreview();
			disegno.ZoomFactor = zoom;
			pw.ShowPreview();
		}

		private void Tool_Stampa_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			// Printing uses the same fitted zoom as the preview.
			float zoom = CalcZoomPreview();
			disegno.ZoomFactor = zoom;
			pw.ShowPrintDialog();
		}

		private void Tool_uscita_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Tool_Annulla_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// Undo and redo act one level at a time and only when the canvas reports one
			// available; CancellaFoglio keeps up to 127 levels.
			if (disegno.UndoAvailable > 0)
				disegno.Undo(1);
		}

		private void Tool_Ripristina_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			if (disegno.RedoAvailable > 0)
				disegno.Redo(1);
		}

		private void Tool_Taglia_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			disegno.Current = ObjHandle.MD_HANDLE_SELECT;
			// Cut copies the selection and then runs Cancella, so tagged structural objects are
			// copied but stay on the sheet.
			disegno.CopyToClipboard(ClipboardFormat.MD_PASTEFROM_METASTYLE, PictureSource.MD_SOURCE_OBJECTS);
			Cancella();
		}

		private void Tool_Copia_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			disegno.Current = ObjHandle.MD_HANDLE_SELECT;
			disegno.CopyToClipboard(ClipboardFormat.MD_PASTEFROM_METASTYLE, PictureSource.MD_SOURCE_OBJECTS);
		}

		private void Tool_Incolla_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// Paste reads the MetaDraw clipboard format.
			disegno.PasteFromClipboard(ClipboardFormat.MD_PASTEFROM_METADRAW, PictureSource.MD_SOURCE_OBJECTS);
		}

		private void Tool_Cancella_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			Cancella();
		}

		private void Tool_PassoGriglia_Click(object sender, EventArgs e)
		{
			// The dialog starts from the canvas grid; its values go into Diagramma whatever the
			// dialog result and are applied by SettaGriglia.
			using (Griglia dialogo = new Griglia(disegno.GridWidth, disegno.GridHeight))
			{
				dialogo.ShowDialog(this);
				Diagramma.gridx = dialogo.gxm;
				Diagramma.gridy = dialogo.gym;
			}
			SettaGriglia();
		}

		private void Tool_parametri_Click(object sender, EventArgs e)
		{
			// Old counts are kept to detect a reduction; the dialog works on Diagramma and its
			// result replaces it.
			int colonnePrecedenti = Diagramma.NumeroColonne;
			int righePrecedenti = Diagramma.NumeroRighe;
			using (Parametri dialogo = new Parametri(Diagramma))
			{
				dialogo.ShowDialog(this);
				Diagramma = dialogo.DiagrammaModificato;
				dialogo.Dispose();
			}

			// Only a reduction removes objects; growth is handled by Disegna creating the missing
			// slots. The canvas is not cleared, so moved lines and user drawing stay.
			if (Diagramma.NumeroColonne < colonnePrecedenti || Diagramma.NumeroRighe < righePrecedenti)
			{
				Cancellazione(colonnePrecedenti, righePrecedenti);
				disegno.Redraw = true;
			}
			CalcolaFoglio();
			DimensionaFoglio();
			SettaGriglia();
			CalcolaZoom();
			Disegna();
			Tool_Selezione_Click(null, null);
		}

		private void Tool_Selezione_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Traccia = false;
			// Besides switching to selection, this forgets the last hotspot in hnd, so a later
			// signal session starts a new chain.
			hnd = 0;
			Tool_Selezione.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_SELECT;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:selezione");
		}

		private void Tool_Linea_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Tool_Linea.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_LINE;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:linea");
		}

		private void Tool_Polilinea_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Tool_Polilinea.Checked = true;
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			disegno.EditMode = EditMode.MD_EDITMODE_POLYLINE;
			// Link styles are set with the page current: orthogonal routing with no start or end
			// terminators.
			disegno.set_LinkStyle(LinkIndex.MD_LINKINDEX_ROUTE, LinkStyle.MD_LINKSTYLE_ORTHOGONAL);
			disegno.set_LinkStyle(LinkIndex.MD_LINKINDEX_START, LinkStyle.MD_LINKSTYLE_NONE);
			disegno.set_LinkStyle(LinkIndex.MD_LINKINDEX_END, LinkStyle.MD_LINKSTYLE_NONE);
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:polilinea");
		}

		private void Tool_Rettangolo_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Tool_Rettangolo.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_RECTANGLE;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:rettangolo");
		}

		private void Tool_Ellisse_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Tool_Ellisse.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_ELLIPSE;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:cerchio");
		}

		private void Tool_Testo_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Tool_Testo.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_TEXT;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:testo");
		}

		private void Tool_Hot_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			// Writes the action field directly, so cursor and preview buffer are not touched as
			// the Azione setter would; clicks then add hotspot circles in disegno_MouseDown.
			action = MDAzioneDisegno.MDAD_InsertHotSpot;
			disegno.EditMode = EditMode.MD_EDITMODE_SELECT;
			Tool_Hot.Checked = true;
			disegno.HotSpots = true;
			Traccia = true;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:connettore");
			ViewHotSpot(true);
		}

		private void Tool_Segnale_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// Clears any insertion and edit mode so clicks only hit objects; with Traccia on,
			// disegno_HitObject joins each hit hotspot to the previous one.
			action = MDAzioneDisegno.MDAD_Null;
			ResetButton1();
			Tool_Segnale.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_NONE;
			disegno.HotSpots = true;
			Traccia = true;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:collegamento");
			ViewHotSpot(true);
		}

		private void Tool_Snap_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// The button mirrors GridAlign after each click; since SettaGriglia switches snapping
			// on, the first click after it turns snapping off.
			if (!disegno.GridAlign)
			{
				Tool_Snap.Checked = true;
				disegno.GridAlign = true;
			}
			else
			{
				Tool_Snap.Checked = false;
				disegno.GridAlign = false;
			}
		}

		private void Tool_Griglia_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			if (disegno.GridShow == GridView.MD_GRID_HIDE)
			{
				disegno.GridShow = GridView.MD_GRID_SHOW;
				grigliaToolStripMenuItem.Checked = true;
			}
			else
			{
				disegno.GridShow = GridView.MD_GRID_HIDE;
				grigliaToolStripMenuItem.Checked = false;
			}
			disegno.Refresh();
		}

		private void Tool_ZoomPIU_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// Each step scales by 1.2 or 0.8, so + followed by - does not return to the start:
			// 0.15 becomes 0.18 and then 0.144.
			disegno.ZoomFactor = disegno.ZoomFactor + disegno.ZoomFactor * 0.2f;
		}

		private void Tool_ZoomMENO_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			disegno.ZoomFactor = disegno.ZoomFactor - disegno.ZoomFactor * 0.2f;
		}

		private void Tool_ZoomTutto_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// Replaces the zoom with the fitted value from CalculateZoom.
			disegno.ZoomFactor = CalculateZoom();
		}

		private void Tool_ZoomFinestra_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			ResetButton1();
			Tool_ZoomFinestra.Checked = true;
			disegno.EditMode = EditMode.MD_EDITMODE_ZOOM;
			ToolLabel.Text = MDHUB.LanguageItem("Ciclogramma.toolLabel:zoom");
		}

		private void Tool_Zoom1_Click(object sender, EventArgs e)
		{
			if (!DisegnoAperto)
				return;
			// Fixed factor of 0.1, regardless of window or sheet size.
			disegno.ZoomFactor = 0.1f;
		}

		private void Tool_Help_Click(object sender, EventArgs e)
		{
			// The main window's help, which also opens it where Mono cannot start a document.
			MDHUB.CmdAiuto();
		}

		#endregion

		#region Eventi del disegno

		private void disegno_Change(object sender, ChangeEventArgs e)
		{
			// Every change marks the diagram modified before the early returns, including plain
			// selection changes.
			DisegnoModificato = true;
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			// While the hotspot tool is active none of the tag-based handling below runs.
			if (Tool_Hot.Checked)
				return;

			try
			{
				string tipo = "";
				int indice = -1;
				if (disegno.get_ObjTags("Tipo") != null)
					tipo = Convert.ToString(disegno.get_ObjTags("Tipo"));
				if (disegno.get_ObjTags("Indice") != null)
					indice = Convert.ToInt16(disegno.get_ObjTags("Indice"));

				switch (e.Type)
				{
					case ChangeType.MD_CHANGE_NEWOBJECT:
						// After a new object or link, the cursor preference can send the user back
						// to selection instead of keeping the tool.
						if (Preferenze.ModoCursore == MDPreferenzeModoCursore.MDP_Select)
							Tool_Selezione_Click(null, null);
						break;

					case ChangeType.MD_CHANGE_MOVED:
					case ChangeType.MD_CHANGE_RESIZED:
						// Moving or resizing a column or row line triggers the neighbour clamp and
						// the repositioning of its dependent objects.
						if (tipo == "Colonna")
							CheckColonna();
						if (tipo == "Riga")
							CheckRiga();
						disegno.get_ObjCount(ObjHandle.MD_HANDLE_SELECT);
						ControlloProprieta.OggettoCorrente = disegno;
						break;

					case ChangeType.MD_CHANGE_SELECTED:
						//Gli oggetti fissi e le righe/colonne di bordo non sono selezionabili
						if (tipo == "Fisso"
						    || (tipo == "HotSpot" && indice > 0)
						    || (tipo == "Riga" && indice == 0)
						    || (tipo == "Riga" && indice == Diagramma.NumeroRighe + (Diagramma.NumeroRighe - 1))
						    || (tipo == "Colonna" && indice == 0)
						    || (tipo == "Colonna" && indice == Diagramma.NumeroColonne))
						{
							// Fixed objects, hotspots with an index above 0, and the first and
							// last row and column lines are deselected at once, so the outer frame
							// of the grid cannot be dragged.
							disegno.ObjSelected = false;
							Tool_Selezione_Click(null, null);
						}
						disegno.get_ObjCount(ObjHandle.MD_HANDLE_SELECT);
						ControlloProprieta.OggettoCorrente = disegno;
						break;

					case ChangeType.MD_CHANGE_DESELECTED:
						break;

					case ChangeType.MD_CHANGE_NEWLINK:
						if (Preferenze.ModoCursore == MDPreferenzeModoCursore.MDP_Select)
							Tool_Selezione_Click(null, null);
						break;
				}
			}
			catch (CMetaDrawException ex)
			{
				// One specific MetaDraw error code is ignored; any other is shown with its code as
				// the caption.
				if (ex.Code != -2147198502)
					MessageBox.Show(ex.Message, ex.Code.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void disegno_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape works even without an open diagram: it returns to select mode and ends the
			// current hotspot chain.
			if (e.KeyCode == Keys.Escape)
			{
				disegno.EditMode = EditMode.MD_EDITMODE_SELECT;
				Traccia = false;
				hnd = 0;
			}
			if (!DisegnoAperto)
				return;
			if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
				return;
			if (disegno.get_ObjCount(ObjHandle.MD_HANDLE_SELECT) == 0)
				return;

			string tipo = "";
			if (disegno.get_ObjTags("Tipo") != null)
				tipo = disegno.get_ObjTags("Tipo").ToString();

			//Righe e colonne non si spostano con le frecce
			bool spostabile = !tipo.Contains("Riga") && !tipo.Contains("Colonna");

			// Arrow keys move objects by 10 logical units with undo; row and column lines are
			// excluded so CheckRiga and CheckColonna stay in control of them. Delete goes through
			// Cancella, which keeps tagged objects.
			switch (e.KeyCode)
			{
				case Keys.Down:
					if (spostabile)
						disegno.MoveObjects(new Point(0, 10), MoveFlags.MD_MOVEFLAG_UNDO);
					break;
				case Keys.Up:
					if (spostabile)
						disegno.MoveObjects(new Point(0, -10), MoveFlags.MD_MOVEFLAG_UNDO);
					break;
				case Keys.Left:
					if (spostabile)
						disegno.MoveObjects(new Point(-10, 0), MoveFlags.MD_MOVEFLAG_UNDO);
					break;
				case Keys.Right:
					if (spostabile)
						disegno.MoveObjects(new Point(10, 0), MoveFlags.MD_MOVEFLAG_UNDO);
					break;
				case Keys.Delete:
					Cancella();
					break;
			}
			disegno.get_ObjCount(ObjHandle.MD_HANDLE_SELECT);
		}

		private void disegno_HitObject(object sender, HitObjectEventArgs e)
		{
			// Only active while tracing. The hit object becomes the new chain end in hnd; when a
			// previous end exists, a red line link is created from it to the hit object and the
			// two centres are stored on the link.
			if (Traccia)
			{
				ObjHandle colpito = disegno.Current;
				if ((int) disegno.Current == 0 || disegno.Current == ObjHandle.MD_HANDLE_HIT)
					return;
				if (disegno.get_ObjTags("Indice") != null)
					Convert.ToInt16(disegno.get_ObjTags("Indice"));

				//Collega l'hotspot precedente a quello appena colpito
				if ((int) hnd != 0)
				{
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
					disegno.Current = hnd;
					// A centre is ObjLeft and ObjTop plus 6, the default hotspot radius, so a
					// circle whose box starts at 494 gives 500.
					int x1 = disegno.ObjLeft + 6;
					int y1 = disegno.ObjTop + 6;
					disegno.Current = colpito;
					int x2 = disegno.ObjLeft + 6;
					int y2 = disegno.ObjTop + 6;
					disegno.Current = ObjHandle.MD_HANDLE_PAGE;
					disegno.ObjSelected = false;
					disegno.CreateLink(hnd, colpito, LinkType.MD_LINKTYPE_LINE);
					disegno.LineStyle = (LineStyle.MD_LINESTYLE_START_ROUND | LineStyle.MD_LINESTYLE_END_ROUND);
					disegno.LineStyle = LineStyle.MD_LINESTYLE_SOLID;
					disegno.LineColor = Color.Red;
					disegno.LineWidth = 12;
					disegno.set_LinkStyle(LinkIndex.MD_LINKINDEX_END, LinkStyle.MD_LINKSTYLE_NONE);
					disegno.set_LinkStyle(LinkIndex.MD_LINKINDEX_MIDDLE, LinkStyle.MD_LINKSTYLE_NONE);
					disegno.ObjGetBounds(CoordType.MD_COORD_LOGIC);
					// These tags are what CopiaDiagramma reads when it redraws links as plain
					// lines.
					disegno.set_ObjTags("x1", Convert.ToString(x1));
					disegno.set_ObjTags("y1", Convert.ToString(y1));
					disegno.set_ObjTags("x2", Convert.ToString(x2));
					disegno.set_ObjTags("y2", Convert.ToString(y2));
				}
				hnd = colpito;
			}
		}

		private void disegno_OnHotSpot(object sender, HotSpotEventArgs e)
		{
			// Fills red on entering a hotspot while tracing and white in every other case, showing
			// which hotspot a click would link.
			if (e.State == HotSpot.MD_HOTSPOT_ENTER && Traccia)
				disegno.FillColor = Color.Red;
			else
				disegno.FillColor = Color.White;
		}

		private void disegno_MouseDown(object sender, MouseEventArgs e)
		{
			if (!DisegnoAperto)
				return;

			// The click is converted to logical coordinates; only the left button acts, and only
			// in one of the two insertion modes.
			Point punto = disegno.ClientToLogic(e.Location);
			disegno.Current = ObjHandle.MD_HANDLE_PAGE;
			if (e.Button == MouseButtons.Left)
			{
				if (action == MDAzioneDisegno.MDAD_InsertSymbol)
				{
					// Symbol insertion needs OggettoDaInserire to hold an XmlEngine; it is
					// one-shot, since Azione returns to Null after placing, which also restores
					// the arrow cursor.
					AggiungiSimbolo((SelvaTec.XmlEngine.XmlEngine) OggettoDaInserire, punto.X, punto.Y);
					disegno.Refresh();
					Azione = MDAzioneDisegno.MDAD_Null;
				}
				else if (action == MDAzioneDisegno.MDAD_InsertHotSpot)
				{
					int passo = 0;
					int quoziente = 0;
					int allineato = 0;

					//Allinea il punto alla griglia
					if (disegno.GridAlign)
					{
						// With snap on, each coordinate is rounded to the nearest grid step, with
						// exact halves rounding down: on a 20 grid x = 113 gives 120 and x = 110
						// gives 100.
						passo = disegno.GridWidth;
						int restoX = punto.X % passo;
						quoziente = punto.X / passo;
						allineato = quoziente * passo;
						if (restoX > passo / 2)
							allineato = (quoziente + 1) * passo;
						punto.X = allineato;

						passo = disegno.GridHeight;
						int restoY = punto.Y % passo;
						quoziente = punto.Y / passo;
						allineato = quoziente * passo;
						if (restoY > passo / 2)
							allineato = (quoziente + 1) * passo;
						punto.Y = allineato;
					}

					// The snapped point is the circle's top-left corner, so its centre lies one
					// radius right of and below it, unlike grid hotspots which are centred on the
					// crossing.
					disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_ELLIPSE, punto.X, punto.Y, punto.X + Diagramma.raggioHS * 2, punto.Y + Diagramma.raggioHS * 2);
					disegno.ObjHotSpot = ObjHotSpot.MD_OBJHOTSPOT_ALL;
					disegno.LineColor = Color.Red;
				}
			}
		}

		#endregion
		
		#region Funzioni di Operazione sul disegno

		/// <summary>
		/// aggiorna gli oggetti di tipo Simbolo di MDHUB.DisegnoCorrente per l'inserimento del codice del diagramma
		/// </summary>
		public void CopiaDiagramma()
		{
			// Works on this canvas itself: it removes any earlier copy tagged with this path from
			// the drawing, replaces hotspot objects by red lines rebuilt from their x1..y2 tags,
			// sets terminator sizes, tags with NomeFile, then hands the objects to the current
			// drawing through the clipboard.
			string FullPathName  = PATH + "\\" + FILENAME;
			
			//Prima cancella dal disegno le eventuali componenti
			//esistenti di questo diagramma.
			MDHUB.RemoveObjectByTag("NomeFile",FullPathName, FindTagsFlags.MD_TAGS_CASE_SENSITIVE);

			//Dal disegno copiato individua e sostituisci
			//gli hotspot con linee del tipo Start Round mm 1.2x1.2
			int i = 0;
			ObjHandle obj1, obj2;
			// Coordinate arrays are filled from index 1, with i counting the hotspot objects
			// found.
			int[] x1p = new int[300];
			int[] y1p = new int[300];
			int[] x2p = new int[300];
			int[] y2p = new int[300];

			disegno.ObjMove(ObjMove.MD_OM_FIRST);
			int B = disegno.ObjBottom;
			disegno.ObjMove(ObjMove.MD_OM_LAST);

			while ((int) disegno.Current != 0)
			{
				if (disegno.ObjType == ObjectTypes.MD_OBJECTTYPE_HOTSPOT && i < 300)
				{
					//Recupera la posizione dell'HS
					i++;
					obj1 = disegno.Current;
					String Val = Convert.ToString(disegno.get_ObjTags("x1"));
					x1p[i] = Convert.ToInt32(Val);
					Val = Convert.ToString(disegno.get_ObjTags("y1"));
					y1p[i] = Convert.ToInt32(Val);
					Val = Convert.ToString(disegno.get_ObjTags("x2"));
					x2p[i] = Convert.ToInt32(Val);
					Val = Convert.ToString(disegno.get_ObjTags("y2"));
					y2p[i] = Convert.ToInt32(Val);

					//Cancella
					disegno.ObjMove(ObjMove.MD_OM_NEXT);
					// The walk moves to the next object before removing the current one, so it
					// carries on from a handle that still exists.
					obj2 = disegno.Current;
					disegno.RemoveObject(obj1);
					disegno.Current = obj2;
				}
				else
					disegno.ObjMove(ObjMove.MD_OM_NEXT);
			}

			//Ora piazza i nuovi oggetti
			disegno.ObjMove(ObjMove.MD_OM_FIRST);
			disegno.LineStyle = (LineStyle.MD_LINESTYLE_START_ROUND | LineStyle.MD_LINESTYLE_END_ROUND);
			disegno.LineStyle = LineStyle.MD_LINESTYLE_SOLID;
			disegno.LineColor = System.Drawing.Color.Red;
			disegno.LineWidth = 12;
			for(int j = 1 ;j <= i; j++)
			{
				disegno.AddObject(ObjectTypes.MD_OBJECTTYPE_LINE ,x1p[j] ,y1p[j] ,x2p[j] ,y2p[j]);
			}
			
			//Setta le dimensioni dei Terminatori
			i = 0;
			disegno.ObjMove(ObjMove.MD_OM_FIRST);
			disegno.ObjMove(ObjMove.MD_OM_LAST);
			while ((int) disegno.Current != 0)
			{
				disegno.ObjSelected = true;
				// Every object is selected and given a terminator size of 0.001 through
				// ProgramHub.
				MDHUB.SetTerminatorSize(disegno, disegno.Current, 0.001f);
				disegno.ObjMove(ObjMove.MD_OM_NEXT);
				i++;
			}
			disegno.Action(Actions.MD_ACTION_NULL);
			
			//Setta il nome del disegno su questo oggetto
			//in modo da poterlo identificare nel caso di cancellazione o update
			disegno.set_ObjTags("NomeFile", FullPathName);
			
			//copia nella clipboard e passa alla funzione
			disegno.CopyToClipboard(ClipboardFormat.MD_PASTEFROM_METASTYLE, PictureSource.MD_SOURCE_OBJECTS);
			// The current drawing pastes from the clipboard filled just above, inside rectBounds;
			// the clipboard is cleared afterwards.
			MDHUB.DisegnoCorrente.IncollaDiagramma(this.rectBounds);
			//azzera la clipboard
			Clipboard.Clear();
		}
		
		/// <summary>
		/// Rilascia il buffer di sfondo usato durante l'inserimento dei simboli
		/// </summary>
		public void PulisciBackBuffer()
		{
			// Releases the window DC and the bitmap DC taken in MouseMove and drops the buffer, so
			// the next preview captures fresh pixels; with no buffer it does nothing.
			if(bmpBackBuffer != null)
			{
				ReleaseDC(disegno.Handle, srcDC);
				gBackBuffer.ReleaseHdc(bmpDC);

				gBackBuffer.Dispose();
				bmpBackBuffer = null;
			}
		}

		private void disegno_MouseMove(object sender, MouseEventArgs e)
		{
			//converte le coordinate in coordinate metadraw
			Point p = disegno.ClientToLogic(e.Location);
			// During symbol insertion a dotted red rectangle of the symbol's size follows the
			// pointer, and the pixels under the previous rectangle are put back first so no trail
			// remains.
			if(action == MDAzioneDisegno.MDAD_InsertSymbol)
			{
				int width_bitmap = 0;
				int height_bitmap = 0;

				Point area_disegno_mdraw = disegno.PointToScreen(new Point(disegno.Left, disegno.Top));
				Pen pen;
				if(action == MDAzioneDisegno.MDAD_InsertSymbol)
				{
					//Se le dimensioni del simbolo da inserire sono maggiori dell'area di disegno allora
					//le limito all'area di disegno
					int picwidth = disegno.LogicToClientX(disegno.PicWidth);
					int picheight = disegno.LogicToClientY(disegno.PicHeight);
			
					// Symbol size in logical units is scaled to client pixels by the page's
					// client-to-logical ratio, then capped at the page's client size; a 400-unit
					// symbol on a 2000-unit page shown 600 pixels wide gives 120 pixels.
					width_bitmap = DimensioniOggettoDaInserire.Width * picwidth / disegno.PicWidth;
					height_bitmap = DimensioniOggettoDaInserire.Height * picheight/ disegno.PicHeight;
					if(width_bitmap > picwidth)
						width_bitmap = picwidth;
					if(height_bitmap > picheight)
						height_bitmap = picheight;

				}

				// The buffer is 4 pixels larger than the rectangle and captured from 2 pixels up
				// and left of the pointer, so the outline's edge pixels are included.
				if(bmpBackBuffer == null)
				{
					bmpBackBuffer = new Bitmap(width_bitmap+4, height_bitmap+4);
					gBackBuffer = Graphics.FromImage(bmpBackBuffer);
					srcDC = GetDC(disegno.Handle);
					bmpDC = gBackBuffer.GetHdc();
					BitBlt(bmpDC, 0, 0, bmpBackBuffer.Width, bmpBackBuffer.Height , srcDC, e.X-2, e.Y-2, 0xCC0020);
				}
				else
				{
					// Puts the saved pixels back at the previous position, then saves the pixels
					// at the new position before drawing there.
					BitBlt(srcDC, ultimoPunto.X-2, ultimoPunto.Y-2, bmpBackBuffer.Width, bmpBackBuffer.Height , bmpDC, 0, 0, 0xCC0020);
					BitBlt(bmpDC, 0, 0, bmpBackBuffer.Width, bmpBackBuffer.Height , srcDC, e.X-2, e.Y-2, 0xCC0020);
				}

				pen = new System.Drawing.Pen(System.Drawing.Color.Red);
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				
				// The rectangle is drawn straight onto the canvas window, outside MetaDraw, so it
				// is not part of the drawing.
				Graphics g2 = Graphics.FromHwnd(disegno.Handle);
				g2.DrawRectangle(pen,e.X, e.Y, width_bitmap, height_bitmap);
				g2.Dispose();

				ultimoPunto = e.Location;
			}
		}
		#endregion

		#region codice automatico generato dal designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ciclogramma));
			ToolStripProfessionalRenderer myRenderer = new ToolStripProfessionalRenderer();
			this.toolStrip1 = new ToolStrip();
			this.Tool_Nuovo = new ToolStripButton();
			this.Tool_Apri = new ToolStripButton();
			this.Tool_Salva = new ToolStripButton();
			this.Tool_Separatore_1 = new ToolStripSeparator();
			this.Tool_EsportaDXF = new ToolStripButton();
			this.Tool_EsportaTIF = new ToolStripButton();
			this.Tool_Separatore_3 = new ToolStripSeparator();
			this.Tool_ImpostaPagina = new ToolStripButton();
			this.Tool_Anteprima = new ToolStripButton();
			this.Tool_Stampa = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.Tool_uscita = new ToolStripButton();
			this.Tool_Separatore_4 = new ToolStripSeparator();
			this.Tool_Annulla = new ToolStripButton();
			this.Tool_Ripristina = new ToolStripButton();
			this.Tool_Separatore_5 = new ToolStripSeparator();
			this.Tool_Taglia = new ToolStripButton();
			this.Tool_Copia = new ToolStripButton();
			this.Tool_Incolla = new ToolStripButton();
			this.Tool_Cancella = new ToolStripButton();
			this.Tool_Separatore_7 = new ToolStripSeparator();
			this.Tool_PassoGriglia = new ToolStripButton();
			this.Tool_Separatore_6 = new ToolStripSeparator();
			this.Tool_Selezione = new ToolStripButton();
			this.Tool_Linea = new ToolStripButton();
			this.Tool_Polilinea = new ToolStripButton();
			this.Tool_Rettangolo = new ToolStripButton();
			this.Tool_Ellisse = new ToolStripButton();
			this.Tool_Testo = new ToolStripButton();
			this.Tool_Hot = new ToolStripButton();
			this.Tool_Segnale = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.Tool_Snap = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.Tool_ZoomPIU = new ToolStripButton();
			this.Tool_ZoomMENO = new ToolStripButton();
			this.Tool_ZoomAll = new ToolStripButton();
			this.Tool_ZoomFinestra = new ToolStripButton();
			this.Tool_Zoom1 = new ToolStripButton();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.ToolLabel = new ToolStripLabel();
			this.disegno = new BTIS.MetaDraw.MetaDraw();
			this.menu = new MenuStrip();
			this.nuovoToolStripMenuItem = new ToolStripMenuItem();
			this.nuovoToolStripMenuItem1 = new ToolStripMenuItem();
			this.apriToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.salvaToolStripMenuItem = new ToolStripMenuItem();
			this.salvaColNomeToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.esportaDisegnoDXFToolStripMenuItem = new ToolStripMenuItem();
			this.esportaImmagineTIFFToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.impostaPaginaToolStripMenuItem = new ToolStripMenuItem();
			this.anteprimaDiStampaToolStripMenuItem = new ToolStripMenuItem();
			this.stampaToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem5 = new ToolStripSeparator();
			this.esciToolStripMenuItem = new ToolStripMenuItem();
			this.modificaToolStripMenuItem = new ToolStripMenuItem();
			this.annullaToolStripMenuItem = new ToolStripMenuItem();
			this.ripristinaToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.tagliaToolStripMenuItem = new ToolStripMenuItem();
			this.copiaToolStripMenuItem = new ToolStripMenuItem();
			this.incollaToolStripMenuItem = new ToolStripMenuItem();
			this.cancellaToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem6 = new ToolStripSeparator();
			this.passoGrigliaToolStripMenuItem = new ToolStripMenuItem();
			this.parametriDisegnoToolStripMenuItem = new ToolStripMenuItem();
			this.strumentiToolStripMenuItem = new ToolStripMenuItem();
			this.selezionaToolStripMenuItem = new ToolStripMenuItem();
			this.lineaToolStripMenuItem = new ToolStripMenuItem();
			this.polilineaToolStripMenuItem = new ToolStripMenuItem();
			this.connessioneToolStripMenuItem = new ToolStripMenuItem();
			this.rettangoloQuadratoToolStripMenuItem = new ToolStripMenuItem();
			this.ellisseCerchioToolStripMenuItem = new ToolStripMenuItem();
			this.testoToolStripMenuItem = new ToolStripMenuItem();
			this.visualizzaToolStripMenuItem = new ToolStripMenuItem();
			this.grigliaToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem7 = new ToolStripSeparator();
			this.zoom11ToolStripMenuItem = new ToolStripMenuItem();
			this.zoomToolStripMenuItem = new ToolStripMenuItem();
			this.zoomToolStripMenuItem1 = new ToolStripMenuItem();
			this.zoomTuttoToolStripMenuItem = new ToolStripMenuItem();
			this.zoomManualeToolStripMenuItem = new ToolStripMenuItem();
			this.aiutoToolStripMenuItem = new ToolStripMenuItem();
			this.mostraGuidaToolStripMenuItem = new ToolStripMenuItem();
			this.layoutCiclogramma1 = new LayoutCiclogramma();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.disegno)).BeginInit();
			this.menu.SuspendLayout();
			this.SuspendLayout();
			//
			// toolStrip1
			//
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.Tool_Nuovo,
			this.Tool_Apri,
			this.Tool_Salva,
			this.Tool_Separatore_1,
			this.Tool_EsportaDXF,
			this.Tool_EsportaTIF,
			this.Tool_Separatore_3,
			this.Tool_ImpostaPagina,
			this.Tool_Anteprima,
			this.Tool_Stampa,
			this.toolStripSeparator3,
			this.Tool_uscita,
			this.Tool_Separatore_4,
			this.Tool_Annulla,
			this.Tool_Ripristina,
			this.Tool_Separatore_5,
			this.Tool_Taglia,
			this.Tool_Copia,
			this.Tool_Incolla,
			this.Tool_Cancella,
			this.Tool_Separatore_7,
			this.Tool_PassoGriglia,
			this.Tool_Separatore_6,
			this.Tool_Selezione,
			this.Tool_Linea,
			this.Tool_Polilinea,
			this.Tool_Rettangolo,
			this.Tool_Ellisse,
			this.Tool_Testo,
			this.Tool_Hot,
			this.Tool_Segnale,
			this.toolStripSeparator2,
			this.Tool_Snap,
			this.toolStripSeparator1,
			this.Tool_ZoomPIU,
			this.Tool_ZoomMENO,
			this.Tool_ZoomAll,
			this.Tool_ZoomFinestra,
			this.Tool_Zoom1,
			this.toolStripSeparator5,
			this.ToolLabel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(960, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			//
			// Tool_Nuovo
			//
			this.Tool_Nuovo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Nuovo.Image = (System.Drawing.Image)(resources.GetObject("Tool_Nuovo.Image"));
			this.Tool_Nuovo.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Nuovo.Name = "Tool_Nuovo";
			this.Tool_Nuovo.Size = new System.Drawing.Size(23, 22);
			this.Tool_Nuovo.Text = "Nuovo";
			this.Tool_Nuovo.ToolTipText = "Apre un nuovo documento";
			this.Tool_Nuovo.Click += new System.EventHandler(this.Tool_Nuovo_Click);
			//
			// Tool_Apri
			//
			this.Tool_Apri.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Apri.Image = (System.Drawing.Image)(resources.GetObject("Tool_Apri.Image"));
			this.Tool_Apri.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Apri.Name = "Tool_Apri";
			this.Tool_Apri.Size = new System.Drawing.Size(23, 22);
			this.Tool_Apri.Text = "Apri";
			this.Tool_Apri.ToolTipText = "Apre un documento esistente";
			this.Tool_Apri.Click += new System.EventHandler(this.Tool_Apri_Click);
			//
			// Tool_Salva
			//
			this.Tool_Salva.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Salva.Image = (System.Drawing.Image)(resources.GetObject("Tool_Salva.Image"));
			this.Tool_Salva.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Salva.Name = "Tool_Salva";
			this.Tool_Salva.Size = new System.Drawing.Size(23, 22);
			this.Tool_Salva.Text = "Salva";
			this.Tool_Salva.ToolTipText = "Salva il disegno attuale";
			this.Tool_Salva.Click += new System.EventHandler(this.Tool_Salva_Click);
			//
			// Tool_Separatore_1
			//
			this.Tool_Separatore_1.Name = "Tool_Separatore_1";
			this.Tool_Separatore_1.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_EsportaDXF
			//
			this.Tool_EsportaDXF.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_EsportaDXF.Image = (System.Drawing.Image)(resources.GetObject("Tool_EsportaDXF.Image"));
			this.Tool_EsportaDXF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_EsportaDXF.Name = "Tool_EsportaDXF";
			this.Tool_EsportaDXF.Size = new System.Drawing.Size(23, 22);
			this.Tool_EsportaDXF.Text = "Esporta DXF";
			this.Tool_EsportaDXF.ToolTipText = "Esporta in formato di interscambio DXF";
			this.Tool_EsportaDXF.Click += new System.EventHandler(this.Tool_EsportaDXF_Click);
			//
			// Tool_EsportaTIF
			//
			this.Tool_EsportaTIF.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_EsportaTIF.Image = (System.Drawing.Image)(resources.GetObject("Tool_EsportaTIF.Image"));
			this.Tool_EsportaTIF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_EsportaTIF.Name = "Tool_EsportaTIF";
			this.Tool_EsportaTIF.Size = new System.Drawing.Size(23, 22);
			this.Tool_EsportaTIF.Text = "Esporta TIF";
			this.Tool_EsportaTIF.ToolTipText = "Esporta in formato grafico TIF";
			this.Tool_EsportaTIF.Click += new System.EventHandler(this.Tool_EsportaTIF_Click);
			//
			// Tool_Separatore_3
			//
			this.Tool_Separatore_3.Name = "Tool_Separatore_3";
			this.Tool_Separatore_3.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_ImpostaPagina
			//
			this.Tool_ImpostaPagina.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_ImpostaPagina.Image = (System.Drawing.Image)(resources.GetObject("Tool_ImpostaPagina.Image"));
			this.Tool_ImpostaPagina.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_ImpostaPagina.Name = "Tool_ImpostaPagina";
			this.Tool_ImpostaPagina.Size = new System.Drawing.Size(23, 22);
			this.Tool_ImpostaPagina.Text = "Imposta pagina";
			this.Tool_ImpostaPagina.ToolTipText = "Imposta la pagina di stampa";
			this.Tool_ImpostaPagina.Click += new System.EventHandler(this.Tool_ImpostaPagina_Click);
			//
			// Tool_Anteprima
			//
			this.Tool_Anteprima.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Anteprima.Image = (System.Drawing.Image)(resources.GetObject("Tool_Anteprima.Image"));
			this.Tool_Anteprima.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Anteprima.Name = "Tool_Anteprima";
			this.Tool_Anteprima.Size = new System.Drawing.Size(23, 22);
			this.Tool_Anteprima.Text = "Anteprima";
			this.Tool_Anteprima.ToolTipText = "Anteprima di stampa";
			this.Tool_Anteprima.Click += new System.EventHandler(this.Tool_Anteprima_Click);
			//
			// Tool_Stampa
			//
			this.Tool_Stampa.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Stampa.Image = (System.Drawing.Image)(resources.GetObject("Tool_Stampa.Image"));
			this.Tool_Stampa.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Stampa.Name = "Tool_Stampa";
			this.Tool_Stampa.Size = new System.Drawing.Size(23, 22);
			this.Tool_Stampa.Text = "Stampa";
			this.Tool_Stampa.ToolTipText = "Stampa la pagina corrente";
			this.Tool_Stampa.Click += new System.EventHandler(this.Tool_Stampa_Click);
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_uscita
			//
			this.Tool_uscita.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_uscita.Image = (System.Drawing.Image)(resources.GetObject("Tool_uscita.Image"));
			this.Tool_uscita.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_uscita.Name = "Tool_uscita";
			this.Tool_uscita.Size = new System.Drawing.Size(23, 22);
			this.Tool_uscita.Text = "Uscita";
			this.Tool_uscita.ToolTipText = "Uscita dal programma";
			this.Tool_uscita.Click += new System.EventHandler(this.Tool_uscita_Click);
			//
			// Tool_Separatore_4
			//
			this.Tool_Separatore_4.Name = "Tool_Separatore_4";
			this.Tool_Separatore_4.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_Annulla
			//
			this.Tool_Annulla.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Annulla.Image = (System.Drawing.Image)(resources.GetObject("Tool_Annulla.Image"));
			this.Tool_Annulla.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Annulla.Name = "Tool_Annulla";
			this.Tool_Annulla.Size = new System.Drawing.Size(23, 22);
			this.Tool_Annulla.Text = "Annulla";
			this.Tool_Annulla.ToolTipText = "Annulla l\'ultima operazione";
			this.Tool_Annulla.Click += new System.EventHandler(this.Tool_Annulla_Click);
			//
			// Tool_Ripristina
			//
			this.Tool_Ripristina.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Ripristina.Image = (System.Drawing.Image)(resources.GetObject("Tool_Ripristina.Image"));
			this.Tool_Ripristina.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Ripristina.Name = "Tool_Ripristina";
			this.Tool_Ripristina.Size = new System.Drawing.Size(23, 22);
			this.Tool_Ripristina.Text = "Ripristina";
			this.Tool_Ripristina.ToolTipText = "Ripristina l\'operazione annullata";
			this.Tool_Ripristina.Click += new System.EventHandler(this.Tool_Ripristina_Click);
			//
			// Tool_Separatore_5
			//
			this.Tool_Separatore_5.Name = "Tool_Separatore_5";
			this.Tool_Separatore_5.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_Taglia
			//
			this.Tool_Taglia.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Taglia.Image = (System.Drawing.Image)(resources.GetObject("Tool_Taglia.Image"));
			this.Tool_Taglia.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_Taglia.Name = "Tool_Taglia";
			this.Tool_Taglia.Size = new System.Drawing.Size(23, 22);
			this.Tool_Taglia.Text = "Taglia";
			this.Tool_Taglia.Click += new System.EventHandler(this.Tool_Taglia_Click);
			//
			// Tool_Copia
			//
			this.Tool_Copia.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Copia.Image = (System.Drawing.Image)(resources.GetObject("Tool_Copia.Image"));
			this.Tool_Copia.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_Copia.Name = "Tool_Copia";
			this.Tool_Copia.Size = new System.Drawing.Size(23, 22);
			this.Tool_Copia.Text = "Copia";
			this.Tool_Copia.Click += new System.EventHandler(this.Tool_Copia_Click);
			//
			// Tool_Incolla
			//
			this.Tool_Incolla.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Incolla.Image = (System.Drawing.Image)(resources.GetObject("Tool_Incolla.Image"));
			this.Tool_Incolla.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tool_Incolla.Name = "Tool_Incolla";
			this.Tool_Incolla.Size = new System.Drawing.Size(23, 22);
			this.Tool_Incolla.Text = "Incolla";
			this.Tool_Incolla.Click += new System.EventHandler(this.Tool_Incolla_Click);
			//
			// Tool_Cancella
			//
			this.Tool_Cancella.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Cancella.Image = (System.Drawing.Image)(resources.GetObject("Tool_Cancella.Image"));
			this.Tool_Cancella.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Cancella.Name = "Tool_Cancella";
			this.Tool_Cancella.Size = new System.Drawing.Size(23, 22);
			this.Tool_Cancella.Text = "Cancella";
			this.Tool_Cancella.ToolTipText = "Cancella l\'oggetto selezionato";
			this.Tool_Cancella.Click += new System.EventHandler(this.Tool_Cancella_Click);
			//
			// Tool_Separatore_7
			//
			this.Tool_Separatore_7.Name = "Tool_Separatore_7";
			this.Tool_Separatore_7.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_PassoGriglia
			//
			this.Tool_PassoGriglia.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_PassoGriglia.Image = (System.Drawing.Image)(resources.GetObject("Tool_PassoGriglia.Image"));
			this.Tool_PassoGriglia.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_PassoGriglia.Name = "Tool_PassoGriglia";
			this.Tool_PassoGriglia.Size = new System.Drawing.Size(23, 22);
			this.Tool_PassoGriglia.Text = "Passo griglia";
			this.Tool_PassoGriglia.ToolTipText = "Permette di selezionare il passo della griglia";
			this.Tool_PassoGriglia.Click += new System.EventHandler(this.Tool_PassoGriglia_Click);
			//
			// Tool_Separatore_6
			//
			this.Tool_Separatore_6.Name = "Tool_Separatore_6";
			this.Tool_Separatore_6.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_Selezione
			//
			this.Tool_Selezione.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Selezione.Image = (System.Drawing.Image)(resources.GetObject("Tool_Selezione.Image"));
			this.Tool_Selezione.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Selezione.Name = "Tool_Selezione";
			this.Tool_Selezione.Size = new System.Drawing.Size(23, 22);
			this.Tool_Selezione.Text = "Selettore";
			this.Tool_Selezione.Click += new System.EventHandler(this.Tool_Selezione_Click);
			//
			// Tool_Linea
			//
			this.Tool_Linea.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Linea.Image = (System.Drawing.Image)(resources.GetObject("Tool_Linea.Image"));
			this.Tool_Linea.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Linea.Name = "Tool_Linea";
			this.Tool_Linea.Size = new System.Drawing.Size(23, 22);
			this.Tool_Linea.Text = "Linea";
			this.Tool_Linea.ToolTipText = "Permette di inserire Linee";
			this.Tool_Linea.Click += new System.EventHandler(this.Tool_Linea_Click);
			//
			// Tool_Polilinea
			//
			this.Tool_Polilinea.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Polilinea.Image = (System.Drawing.Image)(resources.GetObject("Tool_Polilinea.Image"));
			this.Tool_Polilinea.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Polilinea.Name = "Tool_Polilinea";
			this.Tool_Polilinea.Size = new System.Drawing.Size(23, 22);
			this.Tool_Polilinea.Text = "Polilinea";
			this.Tool_Polilinea.ToolTipText = "Permette di inserire linee spezzate";
			this.Tool_Polilinea.Click += new System.EventHandler(this.Tool_Polilinea_Click);
			//
			// Tool_Rettangolo
			//
			this.Tool_Rettangolo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Rettangolo.Image = (System.Drawing.Image)(resources.GetObject("Tool_Rettangolo.Image"));
			this.Tool_Rettangolo.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Rettangolo.Name = "Tool_Rettangolo";
			this.Tool_Rettangolo.Size = new System.Drawing.Size(23, 22);
			this.Tool_Rettangolo.Text = "Rettangolo";
			this.Tool_Rettangolo.ToolTipText = "Permette di inserire rettangoli e/o quadrati";
			this.Tool_Rettangolo.Click += new System.EventHandler(this.Tool_Rettangolo_Click);
			//
			// Tool_Ellisse
			//
			this.Tool_Ellisse.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Ellisse.Image = (System.Drawing.Image)(resources.GetObject("Tool_Ellisse.Image"));
			this.Tool_Ellisse.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Ellisse.Name = "Tool_Ellisse";
			this.Tool_Ellisse.Size = new System.Drawing.Size(23, 22);
			this.Tool_Ellisse.Text = "Ellisse";
			this.Tool_Ellisse.ToolTipText = "Permette di inserire Cerchi e/o ellissi";
			this.Tool_Ellisse.Click += new System.EventHandler(this.Tool_Ellisse_Click);
			//
			// Tool_Testo
			//
			this.Tool_Testo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Testo.Image = (System.Drawing.Image)(resources.GetObject("Tool_Testo.Image"));
			this.Tool_Testo.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Testo.Name = "Tool_Testo";
			this.Tool_Testo.Size = new System.Drawing.Size(23, 22);
			this.Tool_Testo.Text = "Testo";
			this.Tool_Testo.ToolTipText = "Permette di inserire oggetti di testo";
			this.Tool_Testo.Click += new System.EventHandler(this.Tool_Testo_Click);
			//
			// Tool_Hot
			//
			this.Tool_Hot.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Hot.Image = (System.Drawing.Image)(resources.GetObject("Tool_Hot.Image"));
			this.Tool_Hot.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Hot.Name = "Tool_Hot";
			this.Tool_Hot.Size = new System.Drawing.Size(23, 22);
			this.Tool_Hot.Text = "toolStripButton1";
			this.Tool_Hot.ToolTipText = "Permette di generare un punto di connessione";
			this.Tool_Hot.Click += new System.EventHandler(this.Tool_Hot_Click);
			//
			// Tool_Segnale
			//
			this.Tool_Segnale.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Segnale.Image = (System.Drawing.Image)(resources.GetObject("Tool_Segnale.Image"));
			this.Tool_Segnale.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Segnale.Name = "Tool_Segnale";
			this.Tool_Segnale.Size = new System.Drawing.Size(23, 22);
			this.Tool_Segnale.Text = "Segnale";
			this.Tool_Segnale.ToolTipText = "Permette di inserire linee di segnale";
			this.Tool_Segnale.Click += new System.EventHandler(this.Tool_Segnale_Click);
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_Snap
			//
			this.Tool_Snap.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Snap.Image = (System.Drawing.Image)(resources.GetObject("Tool_Snap.Image"));
			this.Tool_Snap.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Snap.Name = "Tool_Snap";
			this.Tool_Snap.Size = new System.Drawing.Size(23, 22);
			this.Tool_Snap.Text = "Snap";
			this.Tool_Snap.ToolTipText = "Attiva / disattiva la funzione di allineamento alla griglia";
			this.Tool_Snap.Click += new System.EventHandler(this.Tool_Snap_Click);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			// Tool_ZoomPIU
			//
			this.Tool_ZoomPIU.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_ZoomPIU.Image = (System.Drawing.Image)(resources.GetObject("Tool_ZoomPIU.Image"));
			this.Tool_ZoomPIU.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_ZoomPIU.Name = "Tool_ZoomPIU";
			this.Tool_ZoomPIU.Size = new System.Drawing.Size(23, 22);
			this.Tool_ZoomPIU.Text = "Ingrandisci";
			this.Tool_ZoomPIU.Click += new System.EventHandler(this.Tool_ZoomPIU_Click);
			//
			// Tool_ZoomMENO
			//
			this.Tool_ZoomMENO.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_ZoomMENO.Image = (System.Drawing.Image)(resources.GetObject("Tool_ZoomMENO.Image"));
			this.Tool_ZoomMENO.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_ZoomMENO.Name = "Tool_ZoomMENO";
			this.Tool_ZoomMENO.Size = new System.Drawing.Size(23, 22);
			this.Tool_ZoomMENO.Text = "Rimpicciolisci";
			this.Tool_ZoomMENO.Click += new System.EventHandler(this.Tool_ZoomMENO_Click);
			//
			// Tool_ZoomAll
			//
			this.Tool_ZoomAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_ZoomAll.Image = (System.Drawing.Image)(resources.GetObject("Tool_ZoomAll.Image"));
			this.Tool_ZoomAll.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_ZoomAll.Name = "Tool_ZoomAll";
			this.Tool_ZoomAll.Size = new System.Drawing.Size(23, 22);
			this.Tool_ZoomAll.Text = "Zoom tutto";
			this.Tool_ZoomAll.ToolTipText = "Zoom per rendere visibile tutto il disegno";
			this.Tool_ZoomAll.Click += new System.EventHandler(this.Tool_ZoomTutto_Click);
			//
			// Tool_ZoomFinestra
			//
			this.Tool_ZoomFinestra.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_ZoomFinestra.Image = (System.Drawing.Image)(resources.GetObject("Tool_ZoomFinestra.Image"));
			this.Tool_ZoomFinestra.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_ZoomFinestra.Name = "Tool_ZoomFinestra";
			this.Tool_ZoomFinestra.Size = new System.Drawing.Size(23, 22);
			this.Tool_ZoomFinestra.Text = "Zoom";
			this.Tool_ZoomFinestra.Click += new System.EventHandler(this.Tool_ZoomFinestra_Click);
			//
			// Tool_Zoom1
			//
			this.Tool_Zoom1.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.Tool_Zoom1.Image = (System.Drawing.Image)(resources.GetObject("Tool_Zoom1.Image"));
			this.Tool_Zoom1.ImageTransparentColor = System.Drawing.Color.Black;
			this.Tool_Zoom1.Name = "Tool_Zoom1";
			this.Tool_Zoom1.Size = new System.Drawing.Size(23, 22);
			this.Tool_Zoom1.Text = "Zoom 1:1";
			this.Tool_Zoom1.Click += new System.EventHandler(this.Tool_Zoom1_Click);
			//
			// toolStripSeparator5
			//
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			//
			// ToolLabel
			//
			this.ToolLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ToolLabel.Name = "ToolLabel";
			this.ToolLabel.Size = new System.Drawing.Size(44, 22);
			this.ToolLabel.Text = "Label";
			//
			// disegno
			//
			this.disegno.Location = new System.Drawing.Point(119, 338);
			this.disegno.Name = "disegno";
			this.disegno.Size = new System.Drawing.Size(166, 89);
			this.disegno.TabIndex = 1;
			this.disegno.TextVAlign = BTIS.MetaDraw.TextVAlign.MD_TEXT_VALIGN_BASELINE;
			this.disegno.Visible = false;
			this.disegno.Change += new BTIS.MetaDraw.ChangeEventHandler(this.disegno_Change);
			this.disegno.OnHotSpot += new BTIS.MetaDraw.HotSpotEventHandler(this.disegno_OnHotSpot);
			this.disegno.MouseMove += new MouseEventHandler(this.disegno_MouseMove);
			this.disegno.MouseDown += new System.Windows.Forms.MouseEventHandler(this.disegno_MouseDown);
			this.disegno.HitObject += new BTIS.MetaDraw.HitObjectEventHandler(this.disegno_HitObject);
			this.disegno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.disegno_KeyDown);
			//
			// menu
			//
			this.menu.Items.AddRange(new ToolStripItem[] {
			this.nuovoToolStripMenuItem,
			this.modificaToolStripMenuItem,
			this.strumentiToolStripMenuItem,
			this.visualizzaToolStripMenuItem,
			this.aiutoToolStripMenuItem});
			this.menu.Location = new System.Drawing.Point(0, 0);
			this.menu.Name = "menu";
			this.menu.Size = new System.Drawing.Size(960, 24);
			this.menu.TabIndex = 2;
			this.menu.Text = "menuStrip1";
			//
			// nuovoToolStripMenuItem
			//
			this.nuovoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.nuovoToolStripMenuItem1,
			this.apriToolStripMenuItem,
			this.toolStripMenuItem1,
			this.salvaToolStripMenuItem,
			this.salvaColNomeToolStripMenuItem,
			this.toolStripMenuItem2,
			this.esportaDisegnoDXFToolStripMenuItem,
			this.esportaImmagineTIFFToolStripMenuItem,
			this.toolStripMenuItem3,
			this.impostaPaginaToolStripMenuItem,
			this.anteprimaDiStampaToolStripMenuItem,
			this.stampaToolStripMenuItem,
			this.toolStripMenuItem5,
			this.esciToolStripMenuItem});
			this.nuovoToolStripMenuItem.Name = "nuovoToolStripMenuItem";
			this.nuovoToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.nuovoToolStripMenuItem.Text = "File";
			//
			// nuovoToolStripMenuItem1
			//
			this.nuovoToolStripMenuItem1.Name = "nuovoToolStripMenuItem1";
			this.nuovoToolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
			this.nuovoToolStripMenuItem1.Text = "Nuovo";
			this.nuovoToolStripMenuItem1.Click += new System.EventHandler(this.Tool_Nuovo_Click);
			//
			// apriToolStripMenuItem
			//
			this.apriToolStripMenuItem.Name = "apriToolStripMenuItem";
			this.apriToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.apriToolStripMenuItem.Text = "Apri";
			this.apriToolStripMenuItem.Click += new System.EventHandler(this.Tool_Apri_Click);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(191, 6);
			//
			// salvaToolStripMenuItem
			//
			this.salvaToolStripMenuItem.Name = "salvaToolStripMenuItem";
			this.salvaToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.salvaToolStripMenuItem.Text = "Salva";
			this.salvaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Salva_Click);
			//
			// salvaColNomeToolStripMenuItem
			//
			this.salvaColNomeToolStripMenuItem.Name = "salvaColNomeToolStripMenuItem";
			this.salvaColNomeToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.salvaColNomeToolStripMenuItem.Text = "Salva col nome ..";
			this.salvaColNomeToolStripMenuItem.Click += new System.EventHandler(this.Tool_SalvaColNome_Click);
			//
			// toolStripMenuItem2
			//
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(191, 6);
			//
			// esportaDisegnoDXFToolStripMenuItem
			//
			this.esportaDisegnoDXFToolStripMenuItem.Name = "esportaDisegnoDXFToolStripMenuItem";
			this.esportaDisegnoDXFToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.esportaDisegnoDXFToolStripMenuItem.Text = "Esporta disegno DXF";
			this.esportaDisegnoDXFToolStripMenuItem.Click += new System.EventHandler(this.Tool_EsportaDXF_Click);
			//
			// esportaImmagineTIFFToolStripMenuItem
			//
			this.esportaImmagineTIFFToolStripMenuItem.Name = "esportaImmagineTIFFToolStripMenuItem";
			this.esportaImmagineTIFFToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.esportaImmagineTIFFToolStripMenuItem.Text = "Esporta immagine TIFF";
			this.esportaImmagineTIFFToolStripMenuItem.Click += new System.EventHandler(this.Tool_EsportaTIF_Click);

			//
			// toolStripMenuItem3
			//
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(191, 6);
			//
			// impostaPaginaToolStripMenuItem
			//
			this.impostaPaginaToolStripMenuItem.Name = "impostaPaginaToolStripMenuItem";
			this.impostaPaginaToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.impostaPaginaToolStripMenuItem.Text = "Imposta pagina";
			this.impostaPaginaToolStripMenuItem.Click += new System.EventHandler(this.Tool_ImpostaPagina_Click);
			//
			// anteprimaDiStampaToolStripMenuItem
			//
			this.anteprimaDiStampaToolStripMenuItem.Name = "anteprimaDiStampaToolStripMenuItem";
			this.anteprimaDiStampaToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.anteprimaDiStampaToolStripMenuItem.Text = "Anteprima di stampa";
			this.anteprimaDiStampaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Anteprima_Click);
			//
			// stampaToolStripMenuItem
			//
			this.stampaToolStripMenuItem.Name = "stampaToolStripMenuItem";
			this.stampaToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.stampaToolStripMenuItem.Text = "Stampa";
			this.stampaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Stampa_Click);
			//
			// toolStripMenuItem5
			//
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(191, 6);
			//
			// esciToolStripMenuItem
			//
			this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
			this.esciToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.esciToolStripMenuItem.Text = "Esci";
			this.esciToolStripMenuItem.Click += new System.EventHandler(this.Tool_uscita_Click);
			//
			// modificaToolStripMenuItem
			//
			this.modificaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.annullaToolStripMenuItem,
			this.ripristinaToolStripMenuItem,
			this.toolStripMenuItem4,
			this.tagliaToolStripMenuItem,
			this.copiaToolStripMenuItem,
			this.incollaToolStripMenuItem,
			this.cancellaToolStripMenuItem,
			this.toolStripMenuItem6,
			this.passoGrigliaToolStripMenuItem,
			this.parametriDisegnoToolStripMenuItem});
			this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
			this.modificaToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
			this.modificaToolStripMenuItem.Text = "Modifica";
			//
			// annullaToolStripMenuItem
			//
			this.annullaToolStripMenuItem.Name = "annullaToolStripMenuItem";
			this.annullaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.annullaToolStripMenuItem.Text = "Annulla";
			this.annullaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Annulla_Click);
			//
			// ripristinaToolStripMenuItem
			//
			this.ripristinaToolStripMenuItem.Name = "ripristinaToolStripMenuItem";
			this.ripristinaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.ripristinaToolStripMenuItem.Text = "Ripristina";
			this.ripristinaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Ripristina_Click);
			//
			// toolStripMenuItem4
			//
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(168, 6);
			//
			// tagliaToolStripMenuItem
			//
			this.tagliaToolStripMenuItem.Name = "tagliaToolStripMenuItem";
			this.tagliaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.tagliaToolStripMenuItem.Text = "Taglia";
			this.tagliaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Taglia_Click);
			//
			// copiaToolStripMenuItem
			//
			this.copiaToolStripMenuItem.Name = "copiaToolStripMenuItem";
			this.copiaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.copiaToolStripMenuItem.Text = "Copia";
			this.copiaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Copia_Click);
			//
			// incollaToolStripMenuItem
			//
			this.incollaToolStripMenuItem.Name = "incollaToolStripMenuItem";
			this.incollaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.incollaToolStripMenuItem.Text = "Incolla";
			this.incollaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Incolla_Click);
			//
			// cancellaToolStripMenuItem
			//
			this.cancellaToolStripMenuItem.Name = "cancellaToolStripMenuItem";
			this.cancellaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.cancellaToolStripMenuItem.Text = "Cancella";
			this.cancellaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Cancella_Click);
			//
			// toolStripMenuItem6
			//
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(168, 6);
			//
			// passoGrigliaToolStripMenuItem
			//
			this.passoGrigliaToolStripMenuItem.Name = "passoGrigliaToolStripMenuItem";
			this.passoGrigliaToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.passoGrigliaToolStripMenuItem.Text = "Passo griglia";
			this.passoGrigliaToolStripMenuItem.Click += new System.EventHandler(this.Tool_PassoGriglia_Click);
			//
			// parametriDisegnoToolStripMenuItem
			//
			this.parametriDisegnoToolStripMenuItem.Name = "parametriDisegnoToolStripMenuItem";
			this.parametriDisegnoToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.parametriDisegnoToolStripMenuItem.Text = "Parametri disegno";
			this.parametriDisegnoToolStripMenuItem.Click += new System.EventHandler(this.Tool_parametri_Click);
			//
			// strumentiToolStripMenuItem
			//
			this.strumentiToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.selezionaToolStripMenuItem,
			this.lineaToolStripMenuItem,
			this.polilineaToolStripMenuItem,
			this.connessioneToolStripMenuItem,
			this.rettangoloQuadratoToolStripMenuItem,
			this.ellisseCerchioToolStripMenuItem,
			this.testoToolStripMenuItem});
			this.strumentiToolStripMenuItem.Name = "strumentiToolStripMenuItem";
			this.strumentiToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
			this.strumentiToolStripMenuItem.Text = "Strumenti";
			//
			// selezionaToolStripMenuItem
			//
			this.selezionaToolStripMenuItem.Name = "selezionaToolStripMenuItem";
			this.selezionaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.selezionaToolStripMenuItem.Text = "Seleziona";
			this.selezionaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Selezione_Click);
			//
			// lineaToolStripMenuItem
			//
			this.lineaToolStripMenuItem.Name = "lineaToolStripMenuItem";
			this.lineaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.lineaToolStripMenuItem.Text = "Linea";
			this.lineaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Linea_Click);
			//
			// polilineaToolStripMenuItem
			//
			this.polilineaToolStripMenuItem.Name = "polilineaToolStripMenuItem";
			this.polilineaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.polilineaToolStripMenuItem.Text = "Polilinea";
			this.polilineaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Polilinea_Click);
			//
			// connessioneToolStripMenuItem
			//
			this.connessioneToolStripMenuItem.Name = "connessioneToolStripMenuItem";
			this.connessioneToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.connessioneToolStripMenuItem.Text = "Connessione";
			this.connessioneToolStripMenuItem.Click += new System.EventHandler(this.Tool_Segnale_Click);
			//
			// rettangoloQuadratoToolStripMenuItem
			//
			this.rettangoloQuadratoToolStripMenuItem.Name = "rettangoloQuadratoToolStripMenuItem";
			this.rettangoloQuadratoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.rettangoloQuadratoToolStripMenuItem.Text = "Rettangolo-Quadrato";
			this.rettangoloQuadratoToolStripMenuItem.Click += new System.EventHandler(this.Tool_Rettangolo_Click);
			//
			// ellisseCerchioToolStripMenuItem
			//
			this.ellisseCerchioToolStripMenuItem.Name = "ellisseCerchioToolStripMenuItem";
			this.ellisseCerchioToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.ellisseCerchioToolStripMenuItem.Text = "Ellisse-Cerchio";
			this.ellisseCerchioToolStripMenuItem.Click += new System.EventHandler(this.Tool_Ellisse_Click);
			//
			// testoToolStripMenuItem
			//
			this.testoToolStripMenuItem.Name = "testoToolStripMenuItem";
			this.testoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.testoToolStripMenuItem.Text = "Testo";
			this.testoToolStripMenuItem.Click += new System.EventHandler(this.Tool_Testo_Click);
			//
			// visualizzaToolStripMenuItem
			//
			this.visualizzaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.grigliaToolStripMenuItem,
			this.toolStripMenuItem7,
			this.zoom11ToolStripMenuItem,
			this.zoomToolStripMenuItem,
			this.zoomToolStripMenuItem1,
			this.zoomTuttoToolStripMenuItem,
			this.zoomManualeToolStripMenuItem});
			this.visualizzaToolStripMenuItem.Name = "visualizzaToolStripMenuItem";
			this.visualizzaToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
			this.visualizzaToolStripMenuItem.Text = "Visualizza";
			//
			// grigliaToolStripMenuItem
			//
			this.grigliaToolStripMenuItem.Checked = true;
			this.grigliaToolStripMenuItem.CheckState = CheckState.Checked;
			this.grigliaToolStripMenuItem.Name = "grigliaToolStripMenuItem";
			this.grigliaToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.grigliaToolStripMenuItem.Text = "Griglia";
			this.grigliaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Griglia_Click);
			//
			// toolStripMenuItem7
			//
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(151, 6);
			//
			// zoom11ToolStripMenuItem
			//
			this.zoom11ToolStripMenuItem.Name = "zoom11ToolStripMenuItem";
			this.zoom11ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.zoom11ToolStripMenuItem.Text = "Zoom 1:1";
			this.zoom11ToolStripMenuItem.Click += new System.EventHandler(this.Tool_Zoom1_Click);
			//
			// zoomToolStripMenuItem
			//
			this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
			this.zoomToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.zoomToolStripMenuItem.Text = "Zoom +";
			this.zoomToolStripMenuItem.Click += new System.EventHandler(this.Tool_ZoomPIU_Click);
			//
			// zoomToolStripMenuItem1
			//
			this.zoomToolStripMenuItem1.Name = "zoomToolStripMenuItem1";
			this.zoomToolStripMenuItem1.Size = new System.Drawing.Size(154, 22);
			this.zoomToolStripMenuItem1.Text = "Zoom -";
			this.zoomToolStripMenuItem1.Click += new System.EventHandler(this.Tool_ZoomMENO_Click);
			//
			// zoomTuttoToolStripMenuItem
			//
			this.zoomTuttoToolStripMenuItem.Name = "zoomTuttoToolStripMenuItem";
			this.zoomTuttoToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.zoomTuttoToolStripMenuItem.Text = "Zoom tutto";
			this.zoomTuttoToolStripMenuItem.Click += new System.EventHandler(this.Tool_ZoomTutto_Click);
			//
			// zoomManualeToolStripMenuItem
			//
			this.zoomManualeToolStripMenuItem.Name = "zoomManualeToolStripMenuItem";
			this.zoomManualeToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.zoomManualeToolStripMenuItem.Text = "Zoom manuale";
			this.zoomManualeToolStripMenuItem.Click += new System.EventHandler(this.Tool_ZoomFinestra_Click);
			//
			// aiutoToolStripMenuItem
			//
			this.aiutoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.mostraGuidaToolStripMenuItem});
			this.aiutoToolStripMenuItem.Name = "aiutoToolStripMenuItem";
			this.aiutoToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.aiutoToolStripMenuItem.Text = "Aiuto";
			//
			// mostraGuidaToolStripMenuItem
			//
			this.mostraGuidaToolStripMenuItem.Name = "mostraGuidaToolStripMenuItem";
			this.mostraGuidaToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.mostraGuidaToolStripMenuItem.Text = "Mostra Guida";
			this.mostraGuidaToolStripMenuItem.Click += new System.EventHandler(this.Tool_Help_Click);

			//
			// layoutCiclogramma1
			//
			this.layoutCiclogramma1.Dock = DockStyle.Fill;
			this.layoutCiclogramma1.Location = new System.Drawing.Point(0, 49);
			this.layoutCiclogramma1.Name = "layoutCiclogramma1";
			myRenderer.RoundedEdges = true;
			this.layoutCiclogramma1.Renderer = myRenderer;
			this.layoutCiclogramma1.Size = new System.Drawing.Size(960, 593);
			this.layoutCiclogramma1.TabIndex = 3;
			//
			// Ciclogramma
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(960, 642);
			this.Controls.Add(this.disegno);
			this.Controls.Add(this.layoutCiclogramma1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menu);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MainMenuStrip = this.menu;
			this.Name = "Ciclogramma";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Ciclogramma";
			this.WindowState = FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Ciclogramma_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Ciclogramma_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.disegno)).EndInit();
			this.menu.ResumeLayout(false);
			this.menu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion

		#endregion
	}
}
