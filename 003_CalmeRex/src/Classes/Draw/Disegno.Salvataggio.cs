/*
 * Wraps a MetaDraw drawing surface (mdisegno) in a user control and handles its metadata, its
 * persistence and some cleanup of the drawing. Settings are kept in fields and pushed to the
 * control through property setters. The name, sheet, grid, margins, links, products, layers and
 * title-block data are packed into one '§'-separated string. SetDataString stores that string as
 * the "__DATASTRING" tag on the initial object, and Apri reads it back from that tag through
 * FromDataString after loading the .mddraw file. Salva and SalvaDisegnoConNome follow a fixed
 * order: save the selection, empty it, remove OVERLAP_ objects, write the data string, call
 * SaveData, then restore the selection. IsWorking guards that sequence and turns redraw off while
 * it runs.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes.Layers;
using BTIS.MetaDraw;
using CalmeRex.Classes.Utils;
using CalmeRex.DBInterface;
using CalmeRex.Properties;

namespace CalmeRex.Classes.Draw
{

    public partial class Disegno : UserControl
    {
        #region COSTANTI
       
        // Unita di misura nel MetaDraw
        private int					unita					    = 100;
        // Raggio del link nel caso di sgancio
        private int					raggioHS						= 50;
        // Numero layers per la visualizzazione dei tag
        private int					numeroLayers				= 8;
        // Colore della linea di link //Dà colore all'oggetto disegnato
			private Color coloreCollegamento = Color.Black;
        //Colore della griglia
			private Color coloreGriglia = Color.Gainsboro; 
        
        // Proprietà settate per l'oggetto
        private BTIS.MetaDraw.ScrollBarStyle 	defaultScrollBars		= BTIS.MetaDraw.ScrollBarStyle.mdsbsHoriVert;
        /// <summary>
        /// MetaDraw measures in centimetres, and the constructor converts sheet and grid sizes
        /// through unita against this unit.
        /// </summary>
        private BTIS.MetaDraw.ScaleUnits 			defaultScaleUnits		= BTIS.MetaDraw.ScaleUnits.mduCentimeter;
        /// <summary>
        /// The constructor uses this twice: 1200 becomes OrigWidth/OrigHeight, and 1200 * unita
        /// (1200 * 100 = 120000) becomes PicWidth/PicHeight.
        /// </summary>
        private int 					defaultPicSize 				= 1200;
        private BTIS.MetaDraw.PictureFlags 	defaultPictureFlags		= BTIS.MetaDraw.PictureFlags.mdpfPreview;
        private bool					defaultHotSpots				= true;
        private bool					defaultGridAlign			= true;
        /// <summary>
        /// Passed to MetaDraw as UndoLevels in the constructor.
        /// </summary>
        private int						defaultUndoLevels			= 20;
        private bool					defaultZoomCentering		= true;
		/// <summary>
		/// The default zoom for ordinary drawings; the constructor replaces it with
		/// defaultZoomFactorSimboli when the control is built for a symbol.
		/// </summary>
		private float						defaultZoomFactor			= 1.0f;
		private float						defaultZoomFactorSimboli	= 1f;

        #endregion

        #region VARIABILI
       
        private ArrayList					alOperazioni			= new ArrayList();
        private int						iIndiceStato			= -1;
        
        private string					NL						= Convert.ToChar(10).ToString() + Convert.ToChar(13).ToString();

        // Dati del disegno
        //proprietà borderles(mi dava problemi negli update form)
        private string						text					= "";
        //fine proprietà borderless
        
        private CalmeRex.Forms.ProgressForm			frmProgress = new CalmeRex.Forms.ProgressForm();
       
        private ArrayList					alListaSimboliSelezionati = new ArrayList();
        /// <summary>
        /// CercaLinkDiretti reads this as the set of hotspot handles whose neighbours it must
        /// search for a snap link; handles in it are also kept out of the candidate list.
        /// </summary>
        private ArrayList					alListaHotSpotSpostati	= new ArrayList();
        private ArrayList					alListaLinkModificati	= new ArrayList();
        /// <summary>
        /// Emptied each time Azione is set to MDAD_CreateLink, so a new link never starts with
        /// points from an earlier one.
        /// </summary>
        private ArrayList					alListaPuntiLink			= new ArrayList();
        
        //Contiene tutti i link del disegno nella forma ObjHS-ObjHS = <Link>
        private Hashtable					htListaLink				= new Hashtable();
        
        //Lista dei layers utilizzara nella gestione dei livelli del disegno
        private SortedList				slListaLayer			= new SortedList();
        
        private ArrayList					handleList				= new ArrayList();
       
        private ArrayList					handleDXF				= new ArrayList();
     
        private ArrayList					handleDaChiudere		= new ArrayList();
      
        private ArrayList					simboliChiusi			= new ArrayList();
        //Lista dei link da tagliare alla fine del disegno
        private ArrayList					linkTagliati			= new ArrayList();
        
        //Lista dei link eliminati nella sessione di lavoro
        private SortedList				slLinkEliminati			= new SortedList();
        
        //Lista dei prodotti contenuti nel disegno
        private HashList<object, object>  	listaProdotti 			= new HashList<object, object>();
        
        //Lista dei prodotti eliminati nella sessione di lavoro
        private SortedList				slListaProdottiEliminati = new SortedList();
        
        private Hashtable 				datiHotSpot				= new Hashtable();
        
        //Flag per impostare il redraw del disegno
        //false: non esegue il redraw |  true: esegue sempre il redraw (default)
        private bool						raiseEvents 			= true;
        
        //Punto di partenza del movimento del MetaDraw
        private Point						ultimoPunto 			= Point.Empty;
        
        /// <summary>
        /// Exposed through sDxfFullPath.
        /// </summary>
        private string						sDxfPath 				= "";
        
        /// <summary>
        /// Exposed through NomeSimboloSelezionato, with PathSimboloSelezionato below as its
        /// companion.
        /// </summary>
        private string						sNomeSimboloSelezionato = "";
        private string						sPathSimboloSelezionato = "";

        #endregion

        #region PROPRIETA'

        #region UTILI

            /// <summary>
            /// Text reads and writes only the private text field and does not call the base
            /// control's Text.
            /// </summary>
            public override string Text
			{
				get{ return text; }
				set{ text = value; }
			}

			/// <summary>
			/// Calls the protected Dispose(true) and then suppresses finalization; Chiudi calls
			/// this only while IsDisposed is false.
			/// </summary>
			public void Dispose() 
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
     
		#endregion

        #region DATI DISEGNO
        
            //Nome disegno
            public string Nome
            {
                get { return nome; }
                // The old name is kept in s so the project's drawing list can swap it for the new
                // one. Only the first entry whose value is this control is handled, and then the
                // setter returns. When the control appears in neither dictionary, only the field
                // changes.
                set 
                { 
                    string s = nome;
                    nome = value;
                    if (IsEditorSimboli)
                    {
                        // In the symbol editor only the layout tree is renamed; symbols are not
                        // entered in the project's Disegni list.
                        foreach (object key in ProgramHub.EditorSimboli.Keys)
                        {
                            if ((Disegno)ProgramHub.EditorSimboli[key] == this)
                            {
                                ProgramHub.FormProgramma.LayoutMD.CambiaNomeDisegno(this);
                                return;
                            }
                        }
                    }
                    else
                    {
                        foreach (var key in ProgramHub.DisegniAperti.Keys)
                        {
                            if ((Disegno)ProgramHub.DisegniAperti[key] == this)
                            {
                                // Remove then Add keeps exactly one entry for the drawing under
                                // its new name in the project's list.
                                ProgramHub.ProgettoCorrente.Disegni.Remove(s);
                                ProgramHub.ProgettoCorrente.Disegni.Add(nome);
                                ProgramHub.FormProgramma.LayoutMD.CambiaNomeDisegno(this);
                                return;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Apri and bCheckFileName assign this; SalvaDisegnoConNome builds its save path from
            /// its own arguments instead.
            /// </summary>
            public FileInfo File
            {
                get { return fileInfo; }
                set { fileInfo = value; }
            }

            //ID del disegno
			public String ID
			{
                get { return idDisegno; }
                set { idDisegno = value; }
			}
            //Autore del disegno
            public string Autore
            {
                get { return autore; }
                set  { autore = value; }
            }
            //Ultima modifica
            public int UltimaModifica
            {
                get { return ultimaModifica; }
                set { ultimaModifica = value; }
            }
            //Formato del disegno
            public MDFormato Formato
            {
                get { return formato; }
                set { formato = value; }
            }
            //Dimensione del disegno
            public Size DimensioneFoglio
            {
                get { return dimensioneFoglio; }
                set { dimensioneFoglio = value; }
            }
            //Unita del disegno
            public MDUnitaMisura UnitaMisura
            {
                get { return unitaMisura; }
                set { unitaMisura = value; }
            }
            //Scala di visione del disegno nel caso di un simbolo
            public MDScalaSimboli ScalaSimboli
            {
                get { return scalaSimboli; }
                set { scalaSimboli = value; }
            }
            //Griglia Vix/not
            public bool GrigliaVisibile
            {
                get { return grigliaVisibile; }
                set 
                { 
                    grigliaVisibile = value;
                    // The stored flag is what ToDataString writes, and MostraGriglia applies it to
                    // the surface.
                    MostraGriglia();
                }
            }
            //Cartiglio istanza
            public Cartiglio Cartiglio
            {
                get { return cCartiglio; }
            }
            //Cartiglio Vix/not
            public bool CartiglioVisibile
            {
                get { return cartiglioVisibile; }
                set 
                { 
                    cartiglioVisibile = value;
                    MostraCartiglio();
                    MostraInfoAggiuntive();
                }
            }
            //Elenco componenti Vix/not
            public bool ElencoComponentiVisibile
            {
                get { return elencoComponentiVisibile; }
                set
                { 
                    elencoComponentiVisibile = value;
                    MostraElencoComponenti(); 
                }
            }
            //Margini Vix/not
            public bool MarginiVisibili
            {
                get { return marginiVisibili; }
                set 
                { 
                    marginiVisibili = value;
                    MostraSquadratura();
                }
            }
            //Larghezza del foglio nel MetaDraw
            public int mainContainerPicWidth
            {
                // The getter first moves MetaDraw's current pointer with mdomMstPtr, so PicWidth
                // is read from that object and the pointer stays moved afterwards.
                get
                {
                    mdisegno.ObjMove(ObjMove.mdomMstPtr);
                    return mdisegno.PicWidth;
                }
                // Zero and negative widths are ignored, and the previous PicWidth stays in place.
                set 
                { 
                    if (value > 0)
                    {
                        mdisegno.ObjMove(ObjMove.mdomMstPtr);
                        mdisegno.PicWidth = value;  
                    }
                }
            }
            //Altezza del foglio nel MetaDraw
            public int mainContainerPicHeight
            {
                get
                { 
                    mdisegno.ObjMove(ObjMove.mdomMstPtr);
                    return mdisegno.PicHeight;
                }
                // Like the width setter, a value of zero or less is ignored.
                set 
                { 
                    if (value > 0)
                    {
                        mdisegno.ObjMove(ObjMove.mdomMstPtr);
                        mdisegno.PicHeight = value;
                    }
                }
            }
            //Dimensioni delle griglia
            public Griglia DimensioneGriglia
            {
				// The grid is stored in internal units and returned in metres by multiplying by
				// ratio and dividing by Scala and Preferenze.M. This is the exact inverse of the
				// setter's conversion, so with Scala 2 and ratio 1 a 0.5 m grid is stored as 0.5 *
				// M * 2 and read back as 0.5.
				get
				{
	                return new Griglia((double)dimensioneGriglia.Width * ratio / Scala / Preferenze.M,
	                                   (double)dimensioneGriglia.Height * ratio / Scala / Preferenze.M);
				}
				// The first assignment only serves the zero test. A width or height of 0 replaces
				// both sides with 0.25 m in internal units and leaves GrigliaEffettiva untouched.
				// Otherwise both sides are converted, and GrigliaEffettiva receives the metre
				// values again, which updates the MetaDraw grid.
				set
				{
					dimensioneGriglia = value; // misurazione in metri
			        if (dimensioneGriglia.Width == 0 || dimensioneGriglia.Height == 0)
			          dimensioneGriglia = new Griglia(0.25 * Preferenze.M * Scala / ratio,
							0.25 * Preferenze.M * Scala / ratio);
			        else
			        {
			          dimensioneGriglia = new Griglia(value.Width * Preferenze.M * Scala / ratio,
			                         value.Height * Preferenze.M * Scala / ratio);
			          GrigliaEffettiva = new Griglia(dimensioneGriglia.Width * ratio / Scala / Preferenze.M,
			                         dimensioneGriglia.Height * ratio / Scala / Preferenze.M);
			        }

				}
			}

            /// <summary>
            /// Setting this converts metres into MetaDraw grid units as value * unita * ratio, so
            /// 0.25 m with ratio 1 gives 25. The int cast drops any fraction, so 0.254 m also gives
            /// 25.
            /// </summary>
            public Griglia GrigliaEffettiva
            {
                get
                {
                    return grigliaEffettiva;
                }
                set
                {
                    grigliaEffettiva = value;

                    mdisegno.GridHeight = (int)(value.Height * unita * ratio);
                    mdisegno.GridWidth = (int)(value.Width * unita * ratio);


                    // non account for fractions of mm units
                    // break the image and effect the whole range
                    mdisegno.GridAlign = !mdisegno.GridAlign; // off
                    // The two toggles leave GridAlign as it was; they exist only to make the
                    // control re-apply the new grid size.
                    mdisegno.GridAlign = !mdisegno.GridAlign;  // on
                    MostraGriglia();
                }
            }

            //Dimensioni dei margini
            public Margini DimensioneMargini
            {
                get { return dimensioneMargini; }
                set { dimensioneMargini = value; }
            }

            /// <summary>
            /// Setting this to true also turns MetaDraw redraw off, and setting it back to false
            /// turns redraw on. Salva returns at once while it is true, so a second save cannot
            /// start in the middle of one.
            /// </summary>
            public bool IsWorking
            {
                get { return working; }
                set
                {
                    working = value;
                    mdisegno.Redraw = !working;
                }
            }

            /// <summary>
            /// This writes the same Redraw switch as IsWorking, so whichever setter ran last
            /// decides whether the surface repaints.
            /// </summary>
            public bool IsRaiseEventEnabled
            {
                get{ return raiseEvents; }
                set
                {
                    raiseEvents = value;
                    mdisegno.Redraw = raiseEvents;
                }
            }

            public bool IsEditorSimboli
            {
                // Derived from formato, which FromDataString restores from the saved string, so a
                // loaded symbol file is recognised as a symbol editor.
                get { return (formato == MDFormato.MDF_SYMBOL); }
            }
            
            public bool IsUltimoOggettoDisponibile
            {
                // Zero means no last object is recorded.
                get { return (ultimoOggetto != 0); }
            }
    
            /// <summary>
            /// True only when exactly one object is selected and that first selected object carries
            /// a "Prodotto" tag. Reading this moves the MetaDraw current pointer to the first
            /// selected object.
            /// </summary>
            public bool IsProdottoLegato
            {
                get 
                {
                    if (mdisegno.get_ObjCount(BTIS.MetaDraw.ObjHandle.mdhSelect) != 1)
                        return false;

                    mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.mdomFrstPtr);
                    return (mdisegno.get_ObjTags("Prodotto") != null);
                }
            }

            //Restituisce il numero di oggetti selezionati
            public int NSelezionati
            {
                // Counts the selection set on each read; no count is cached.
                get { return mdisegno.get_ObjCount(ObjHandle.mdhSelect); }
            }

            //Restituisce l'oggetto MetaDraw
            public BTIS.MetaDraw.MetaDraw FoglioDisegno
            {
                // Returns the same control as PannelloMetaDraw.
                get { return mdisegno; }
            }

            public BTIS.MetaDraw.MetaDraw PannelloMetaDraw
            {
                get { return mdisegno; }
            }

            public SortedList ListaLayers
            {
                get { return slListaLayer; }
            }

            public Layer LayerCorrente
            {
                // Looks up the current id in the layer list; the SortedList indexer yields null
                // for a missing key, and the cast lets that null through.
                get { return (Layer)slListaLayer[iIdLayerCorrente]; }
            }

            public int IdLayerCorrente
            {
                get { return iIdLayerCorrente; }
                set { iIdLayerCorrente = value; }
            }

            /// <summary>
            /// Id of the layer with that name; the current layer when no layer has it.
            /// </summary>
            public int IdLayer(string sNome)
            {
                // Linear search, so the first layer with a matching name wins. An unknown name
                // returns the current layer's id instead of an error value.
                foreach (Layer oLayer in slListaLayer.Values)
                    if (oLayer.Nome == sNome)
                        return oLayer.Id;
                return iIdLayerCorrente;
            }

            public double Ratio
            {
                get { return ratio; }
            }

            public double Scala
            {
                get { return scala; }
            }

            /// <summary>
            /// Keys beginning "COMP_MANUALE_" or "COMP_MULTI_" hold plain strings; all other keys
            /// hold Articoli objects, and ToDataString relies on that split when it casts.
            /// </summary>
            public IDictionary<object, object> ListaProdotti
            {
                get { return listaProdotti; }
            }

            public ToolStripStatusLabel BarraStato
            {
                get { return baraStatoAzione; }
            }

        #endregion

        #region VARIABILI DI ACCESSO

            //Unita di misura nel metaDraw
            public int UnitaMD
            {
                // The same factor used to scale the sheet in the constructor and the grid in
                // GrigliaEffettiva.
                get { return unita; }
            }

            //azione da eseguire nel disegno
            public MDAzioneDisegno Azione
            {
                // Insert actions clear the back buffer and show a cross cursor. MDAD_Null restores
                // the arrow and removes temporary link paths through PulisciLinkPath. CreateLink
                // and AttributeCopy load their own cursor images. Any other action leaves the
                // cursor as it was.
                set 
                { 
                    //l'undo risulta disabilitato quando si pone in azioni diverse da null / zoom / info
                    RiprendiUndo();

                    action = value;
                    if (action == MDAzioneDisegno.MDAD_InsertBitmap
                        || action == MDAzioneDisegno.MDAD_InsertHotSpot
                        || action == MDAzioneDisegno.MDAD_InsertDxf
                        || action == MDAzioneDisegno.MDAD_InsertSymbol)
                    {
                        PulisciBackBuffer();
                        mdisegno.MousePointer = BTIS.MetaDraw.MousePointer.mdmpCross; 
                    }
                    else if (action == MDAzioneDisegno.MDAD_Null)
                    {
                        mdisegno.MousePointer = BTIS.MetaDraw.MousePointer.mdmpArrow;
                        PulisciLinkPath();
                    }

                    if (action == MDAzioneDisegno.MDAD_CreateLink)
                    {
                        mdisegno.MousePointer = BTIS.MetaDraw.MousePointer.mdmpUserCursor;
                        mdisegno.MouseCursor = new BTIS.MetaDraw.MDPicture(Resources.link);
                        // Zero clears the link's start hotspot, so the next click is taken as a
                        // new start.
                        ohInizioLink = 0;
                        alListaPuntiLink.Clear();
                    }
                    
                    if (action == MDAzioneDisegno.MDAD_AttributeCopy)
                    {
                        mdisegno.MousePointer = BTIS.MetaDraw.MousePointer.mdmpUserCursor;
                        mdisegno.MouseCursor = new BTIS.MetaDraw.MDPicture(Resources.pasteSpecial);
                    }
                }
            }

            //Nome del simbolo selezionato
            public string NomeSimboloSelezionato 
            {
                get{ return sNomeSimboloSelezionato; }
                set { sNomeSimboloSelezionato = value; }
            }

            //Path del simbolo selezionato
            public string PathSimboloSelezionato
            {
                get { return sPathSimboloSelezionato; }
                set { sPathSimboloSelezionato = value; }
            }

            //Nome dell'oggetto da inserire nel disegno
            public object OggettoDaInserire
            {
                get { return oOggettoDaInserire; }
                set { oOggettoDaInserire = value; }
            }

            //Dimensioni da dare all'oggetto bitmap
            public System.Drawing.Size DimensioniOggettoDaInserire
            {
                get { return sizDimensioniOggettoDaInserire; }
                set { sizDimensioniOggettoDaInserire = value; }
            }

            //Percorso del dxf da inserire
            public string sDxfFullPath
            {
                get { return sDxfPath; }
                set { sDxfPath = value; }
            }

            public bool IsOggettoSelezionatoHotSpot
            {
                get 
                {
                    if (mdisegno.get_ObjCount(ObjHandle.mdhSelect) != 1)
                        return false;

                    mdisegno.ObjMove(ObjMove.mdomFrstPtr);
                    return (mdisegno.get_ObjTags("NumeroConnessioniMax") != null);
                }
            }

			#endregion
        #endregion

        #region COSTRUTTORE

        /// <summary>
        /// _bSimbolo chooses between the symbol editor (grid on, symbol zoom) and an ordinary
        /// drawing. Only ordinary drawings get a Cartiglio here, and ToDataString and
        /// FromDataString both use it.
        /// </summary>
        public Disegno(bool _bSimbolo)
		{
			InitializeComponent();

			// Posiziono il MetaDraw rispetto al Form : angolo alto sinistro
			this.mdisegno.Location = new Point(0,0);

			//dimensioni del disegno
			mdisegno.ScrollBars = defaultScrollBars;			// Scrollbar orizzonatali e verticali
			mdisegno.ScaleUnits = defaultScaleUnits;			// Unita di misura in : centimetri
			// Original size is 1200 in centimetre units, and the picture is 1200 * 100 = 120000
			// internal units.
			mdisegno.OrigWidth  = mdisegno.OrigHeight = defaultPicSize;
			mdisegno.PicWidth   = mdisegno.PicHeight = defaultPicSize * unita;
			// The first grid step equals the hotspot snap radius, 50; GrigliaEffettiva replaces it
			// once a grid size is assigned.
			mdisegno.GridHeight = mdisegno.GridWidth = this.raggioHS;
			mdisegno.GridAlign  = defaultGridAlign;
			mdisegno.EditMode   = 0;
			mdisegno.PictureOptions = defaultPictureFlags;
			mdisegno.HotSpots = defaultHotSpots;
			mdisegno.UndoLevels = defaultUndoLevels;
			mdisegno.UndoGrouping = defaultUndoGrouping;
			// Both availability counts are set to the same value as defaultUndoLevels.
			mdisegno.UndoAvailable = 20;
			mdisegno.RedoAvailable = 20;
			mdisegno.ZoomCentering = defaultZoomCentering;
			mdisegno.ZoomFactor				= defaultZoomFactor;
			mdisegno.ScrollMouse = ScrollType.mdsmButton3;     //Scrolla quando premi il bottone 3 [rotella]
			mdisegno.WarningForUnsupportedOperatingSystem = false;

			// For a symbol, grigliaVisibile is set on the field directly, so MostraGriglia is not
			// called at construction.
			if (_bSimbolo)
			{
				grigliaVisibile = true;
				mdisegno.ZoomFactor				= defaultZoomFactorSimboli;
			}
			else
				cCartiglio = new Cartiglio();

            //Abilito il tasto Incolla se ci sono oggetti copiati in memoria
            if (ProgramHub.IncollaDisponibile == true)
                contextIncolla.Enabled = true;

            // Ten title-block rows; the tenth-row limit in FromDataString and the loop in
            // ToDataString both follow this array's length.
            aoRigheAggiuntiveCartiglio = new RigaAggiuntivaCartiglio[10];
            InizializzaRigheInfoCartiglio();
		}

        /// <summary>
        /// Resets each of the ten extra title-block rows to empty text and hidden. Apri calls it
        /// again before parsing, so rows a file does not supply stay blank.
        /// </summary>
        private void InizializzaRigheInfoCartiglio()
        {
            for (int i = 0; i < aoRigheAggiuntiveCartiglio.Length; i++)
            {
                aoRigheAggiuntiveCartiglio[i].sRiga = "";
                aoRigheAggiuntiveCartiglio[i].bView = false;
            }
        }

        #endregion

        #region METODI

            //Funzione che apre un file di MetaDraw
            public void Apri(string _filebase)
            {
                // The file is looked up by name in the current project folder with the .mddraw
                // extension; the caller passes the name without extension.
                File = new FileInfo(ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + _filebase + ".mddraw");
                mdisegno.Redraw = false;
                mdisegno.LoadData(File.FullName);
                mdisegno.ScrollMouse = ScrollType.mdsmButton3; //Scrolla quando premi il bottone 3 [rotella]
                mdisegno.WarningForUnsupportedOperatingSystem = false;
                // The data string lives as a tag on the initial object, so the pointer must be
                // there before get_ObjTags below reads "__DATASTRING".
                mdisegno.Current = ObjHandle.mdhInitial;
                mdisegno.Redraw = true;
                aoRigheAggiuntiveCartiglio = new RigaAggiuntivaCartiglio[10];
                InizializzaRigheInfoCartiglio();


                // Restores name, sheet, grid, links, products and layers from the tag written by
                // SetDataString at the last save. The menu check that follows reads the grid flag
                // that this call just loaded.
                FromDataString((string)mdisegno.get_ObjTags("__DATASTRING"));
                ProgramHub.FormProgramma.SetMenuCheckStatus("VisualizzaGriglia", GrigliaVisibile);
                ProgramHub.SetDiagramTerminatorSize(mdisegno, 0.4f);
            }

			/// <summary>
			/// Builds the default layers: id 99 named "Interni" plus ids 1 to numeroLayers (8),
			/// then makes layer 1 current. SortedList.Add throws if any of these ids is already
			/// present.
			/// </summary>
			public void GeneraLayers()
			{
				//Aggiungo layer Standard!!
				slListaLayer.Add(99, new Layer(99, "Interni"));
				for(int i = 1; i <= numeroLayers; i++)
				{
                    slListaLayer.Add(i, new Layer(i, "Layer " + i));
				}
                iIdLayerCorrente = 1;
			}
        
            //Funzione che restituisce la stringa dati del disegno [separatore : §]
            public string ToDataString()
            {
                //String
                string sDataString = "";
                // Fields are separated by '§', list items by ';', and parts of an item by '>'.
                // Slot order is fixed: 0 name, 1 author, 2 last change, 3 format, 4 sheet, 5 unit,
                // 6 symbol scale, 7 to 10 visibility flags, 11 grid, 12 margins, 13 links, 14
                // products, 15 layers, 16 title block, 17 empty, 18 extra rows, 19 symbol-text
                // flag, 20 empty.
                sDataString += nome + "§";
                sDataString += autore + "§";
                sDataString += ultimaModifica + "§";
				sDataString += formato.ToString() + "§";
                sDataString += dimensioneFoglio.Width + ";" + dimensioneFoglio.Height + "§";
                sDataString += unitaMisura.ToString() + "§";
                sDataString += scalaSimboli.ToString() + "§";
                sDataString += grigliaVisibile.ToString() + "§";
                sDataString += cartiglioVisibile.ToString() + "§";
                sDataString += elencoComponentiVisibile.ToString() + "§";
                sDataString += marginiVisibili.ToString() + "§";
                sDataString += dimensioneGriglia.Width + ";" + dimensioneGriglia.Height + "§";
                sDataString += dimensioneMargini.Left + ";" + dimensioneMargini.Top + ";" + dimensioneMargini.Right + ";" + dimensioneMargini.Bottom + "§";

                object key;
                //Formato : IdLink>>Inizio>>Fine
                foreach (var currentKey in htListaLink.Keys)
                {
                    // A link is written only when searching for its ID tag leaves a current
                    // object, so links whose object is no longer found are dropped from the saved
                    // string.
                    key = currentKey;
                    Link link = (Link)htListaLink[key];
                    
                    mdisegno.FindObjectTags("ID", key.ToString(), FindTagsFlags.mdftCompareNE);
                    if (mdisegno.Current != ObjHandle.mdhNull)
                        sDataString += key + ">" + link.Start + ">" + link.End + ";"; 
                }
                sDataString += "§";

                //Salvo le informazioni relative agli eventuali prodotti del disegno
                //Formato : Idobjbs>>IdProdotto
                foreach (var currentKey in listaProdotti.Keys) 
                {
                    key = currentKey;
						// Manual and multi components are stored as their string value. Every
						// other entry is cast to Articoli and written with ToString, and
						// FromDataString rebuilds it with new Articoli(string), so those two must
						// stay in step.
						if (key.ToString().StartsWith("COMP_MANUALE_") || key.ToString().StartsWith("COMP_MULTI_"))
						{
							string compString = listaProdotti[key].ToString();
							sDataString += (key + ">" + compString + ";");
						}
						else
						{
	                    Articoli p = (Articoli)listaProdotti[key];
	                    sDataString += (key + ">" + p.ToString() + ";");
						}
                }

                sDataString += "§";

                //Salvo le informazioni relative ai layer del disegno
                //Formato : IdLayer>>Nome>>Visibilita
                foreach (var currentKey in slListaLayer.Keys)
                {
                    key = currentKey;
                    Layer layer = (Layer)slListaLayer[key];
                    // Each layer is written as id>name>visibility, and FromDataString parses the
                    // three parts back in that order.
                    sDataString += layer.Id + ">" + layer.Nome + ">" + layer.Visibile.ToString() + ";";
                }

                sDataString += "§";
                // The Cartiglio's own string fills slot 16; the second '§' then closes slot 17,
                // which stays empty.
                sDataString += Cartiglio.ToDataString();
                sDataString += "§";
                sDataString += "§";
                for (int i = 0; i < aoRigheAggiuntiveCartiglio.Length; i++ )
                    sDataString += aoRigheAggiuntiveCartiglio[i].sRiga + ">" + aoRigheAggiuntiveCartiglio[i].bView.ToString() + ";";
                sDataString += "§";
                // Slot 19 holds the symbol-text flag as True or False; the final '§' leaves slot
                // 20 empty.
                sDataString += VisualizzaTestiSimboli + "§";
                sDataString += "§";//Slot inutilizzato nella versione 2007
                return sDataString;
            }

            //Funzione che setta la stringa dati del disegno
            public void FromDataString(string datastring)
            {
                // Indices follow the layout written by ToDataString. Slots 0 to 16 are read
                // unconditionally, while 18 and 19 are read only when present, so shorter strings
                // written without them still load.
                string[] vars = datastring.Split('§');

                // The field is assigned directly, so the Nome setter and its renaming of the
                // project list do not run during a load.
                nome = vars[0];
                autore = vars[1];
                ultimaModifica = Convert.ToInt16(vars[2]);
                formato = (MDFormato)(Enum.Parse(typeof(MDFormato), vars[3]));
                string[] arrayWidhtHeight = vars[4].Split(';');
                dimensioneFoglio = new Size();
                dimensioneFoglio.Width = Convert.ToInt32(arrayWidhtHeight[0]);
                dimensioneFoglio.Height = Convert.ToInt32(arrayWidhtHeight[1]);
                unitaMisura = (MDUnitaMisura)(Enum.Parse(typeof(MDUnitaMisura), vars[5]));
                scalaSimboli = (MDScalaSimboli)(Enum.Parse(typeof(MDScalaSimboli), vars[6]));
                grigliaVisibile = Convert.ToBoolean(vars[7]);
                cartiglioVisibile = Convert.ToBoolean(vars[8]);
                elencoComponentiVisibile = Convert.ToBoolean(vars[9]);
                marginiVisibili = Convert.ToBoolean(vars[10]);
                arrayWidhtHeight = vars[11].Split(';');
                dimensioneGriglia = new CalmeRex.Classes.Draw.Griglia();
                dimensioneGriglia.Width = Convert.ToDouble(arrayWidhtHeight[0]);
                dimensioneGriglia.Height = Convert.ToDouble(arrayWidhtHeight[1]);
                arrayWidhtHeight = vars[12].Split(';');
                dimensioneMargini = new Margini();
                dimensioneMargini.Left = Convert.ToDouble(arrayWidhtHeight[0]);
                dimensioneMargini.Top = Convert.ToDouble(arrayWidhtHeight[1]);
                dimensioneMargini.Right = Convert.ToDouble(arrayWidhtHeight[2]);
                dimensioneMargini.Bottom = Convert.ToDouble(arrayWidhtHeight[3]);

                //Salvo le informazioni relative ai Link
                String[] mappaLink = vars[13].Split(';');
                for (int i = 0; i < mappaLink.Length; i++)
                {
                    // Each list ends with ';', so the last split element is empty and is skipped;
                    // an empty slot yields no entries at all.
                    if (mappaLink[i].Length != 0)
                    {
                        string[] infoLink = mappaLink[i].Split('>');
                        Link link = new Link(infoLink[1], infoLink[2]);
                        htListaLink.Add(infoLink[0], link);
                    }
                }

                //Salvo le informazioni di tutti gli oggetti del disegno
                String[] listaProdConsArray = vars[14].Split(';');
                for (int i = 0; i < listaProdConsArray.Length; i++)
                {
                    if (listaProdConsArray[i].Length != 0)
                    {
                        string[] infoProdCons = listaProdConsArray[i].Split('>');
							// Uses the same prefix rule as ToDataString, so a manual or multi
							// component returns as a string and any other key as an Articoli.
							if (infoProdCons[0].StartsWith("COMP_MANUALE_") || infoProdCons[0].StartsWith("COMP_MULTI_"))
							{
								listaProdotti.Add(infoProdCons[0], infoProdCons[1]);
							}
							else
							{
	                        Articoli p = new Articoli(infoProdCons[1]);
	                        listaProdotti.Add(infoProdCons[0], p);
							}
                    }
                }


                //Salvo le informazioni relative ai layer del disegno
                String[] infoLayers = vars[15].Split(';');
                for (int i = 0; i < infoLayers.Length; i++)
                {
                    if (infoLayers[i].Length != 0)
                    {
                        string[] infoLayer = infoLayers[i].Split('>');
                        // Hashtable and SortedList Add throw on a key that is already present, so
                        // a layer id or link id repeated in the string stops the load.
                        Layer layer = new Layer(Convert.ToInt16(infoLayer[0]), infoLayer[1]);
                        layer.Visibile = Convert.ToBoolean(infoLayer[2]);
                        slListaLayer.Add(layer.Id, layer);
                    }
                }

                // Slot 16 is handed whole to the Cartiglio, which parses its own format.
                Cartiglio.FromDataString(vars[16]);

                //
                // compatibilità con le versioni precedenti
                //
                if (vars.Length > 18)
                {
                    // At most ten rows are read, to match the array. An entry that does not split
                    // into exactly two parts is skipped and keeps its blank start value. A row
                    // whose flag is not a valid boolean is reset to empty and hidden.
                    String[] arrayRighe = vars[18].Split(';');
                    for (int i = 0; i < arrayRighe.Length && i < 10; i++)
                    {
                        string[] arrayRiga = arrayRighe[i].Split('>');
                        if (arrayRiga.Length == 2)
                        {
                            try
                            {
                                aoRigheAggiuntiveCartiglio[i].sRiga = arrayRiga[0];
                                aoRigheAggiuntiveCartiglio[i].bView = Convert.ToBoolean(arrayRiga[1]);
                            }
                            catch (Exception)
                            {
                                aoRigheAggiuntiveCartiglio[i].sRiga = "";
                                aoRigheAggiuntiveCartiglio[i].bView = false;
                            }
                        }
                    }
                }

                // A missing slot 19 leaves VisualizzaTestiSimboli unchanged, and a value that is
                // not a boolean turns it on.
                if (vars.Length > 19)
                {
                    bool vis;
                    if (Boolean.TryParse(vars[19], out vis))
                        VisualizzaTestiSimboli = vis;
                    else
                        VisualizzaTestiSimboli = true;
                }

                // Layer 1 becomes current on every load, whatever layer was active before the
                // save.
                iIdLayerCorrente = 1;
            }

            public void Chiudi()
            {
 				if (!IsDisposed)
	                Dispose();
			}

            //Salva il disegno corrente
            public void Salva(bool _feedback)
            {
                //Creo il path del file corrente
                string sPathAndFileDraw = ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + nome + ".mddraw";

                //Creo il path del file di back-up
                string sPathAndFileBak = ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + nome + ".bak";

                //Il disegno sta gia' effettuando un salvataggio. Non effettuare il secondo salvataggo
                if (IsWorking)
                    return;

                // The backup is rotated before anything is written. The selection is then saved
                // and emptied, overlap helper objects are removed, and the data string is
                // refreshed, in that order, so the file is written with fresh metadata and without
                // overlaps. Any failure inside shows a message instead of propagating.
                if (mdisegno != null)
                {
                    IsWorking = true; //Tra i due salvataggi dovrebbe scattare un avvento del timer che salva...
                    AggiornaFileBackUp(sPathAndFileDraw, sPathAndFileBak);

                    try
                    {
                        //Salvo la selezione corrente per lavorare sui link con una selezione vuota
                        SalvaSelezione();
                        // The selection must be empty before the drawing is changed and written;
                        // RipristinaSelezione puts it back once SaveData has finished.
                        SvuotaSelezione();
                        RimuoviOverlap();
                        // Must come before SalvaDisegno so that the "__DATASTRING" tag in the file
                        // matches the current fields.
                        SetDataString();
                        SalvaDisegno(sPathAndFileDraw, _feedback);
                        RipristinaSelezione();
                    }
                    catch(Exception)
                    {
                        ProgramHub.Alert("MessageBox.salvataggioDisegno:testoKo", MDMessagebox.MDM_Info);
                    }
                    IsWorking = false;
                }
            }

            //Salva il file simbolo con un nome scelto dall'utente
            public string sOpenFormSalvaSimboloConNome()
            {
                // Returns the full .mdsmb path in the user symbol folder under application data,
                // or an empty string when the dialog returns no name.
                string sPath = "";

                IsWorking = true;
                //Prendo la directory dove memorizzare il simbolo creato e scappato dall'utente
                string dir = ProgramHub.PathApplicationData + "\\" + ProgramHub.DirSimboliUtente;

                //Filtro di ricerca del file
				string sFilter = ProgramHub.LanguageItem("FiltriFile.MDsimbolo:filtro");

                //Inizializzo il form per la ricerca del file dove salvare il simbolo
                using (CalmeRex.Forms.FormSalvaConNome formSalvaConNome = new CalmeRex.Forms.FormSalvaConNome(dir, sFilter))
                {
                    //Apro il form di Salvataggio Simbolo
                    formSalvaConNome.ShowDialog(this);

                    //Ottengo il nome del file di salvataggio, se non c'è nome il file non viene creato
                    if (!formSalvaConNome.sGetFileName().Equals(""))
                   sPath = dir + @"\" + formSalvaConNome.sGetFileName() + ".mdsmb";
                }//end using
                return sPath;
            }

            //Apre il form di salvataggio disegno con un nome scelto dall'utente
            public void OpenFormSalvaDisegnoConNome()
            {
                IsWorking = true;

                //Prendo la directory dove memorizzare il disegno
				string dir = ProgramHub.ProgettoCorrente.Directory.FullName;

                //Filtro di ricerca del file
				string sFilter = ProgramHub.LanguageItem("FiltriFile.MDdisegno:filtro");

                //Inizializzo il form per la ricerca del file dove salvare il disegno
                using (CalmeRex.Forms.FormSalvaConNome formSalvaConNome = new CalmeRex.Forms.FormSalvaConNome(dir, sFilter))
                {
                    //Apro il form di Salvataggio Disegno
                    formSalvaConNome.ShowDialog(this);
                }//end using
                // A cancelled dialog saves nothing, and the flag set above is cleared.
                IsWorking = false;

            }

            //Effettua dei Check sul Nome del file di salvataggio
            public bool bCheckFileName(string sNome, string sDir, string sFileExtension)
            {
                // Returns false only when sDir does not exist; otherwise it either returns true or
                // throws an exception carrying a localized message.
                bool bRes = false;

                if (Directory.Exists(sDir))
                {
                    string sFileName = "";
                    // Replace removes every occurrence of the extension, so "plan.mddraw" and
                    // "plan" both give "plan".
                    sFileName = sNome.Replace(sFileExtension, "");

                    //creo il path del nuovo file
                    string sPathNuovoFile = sDir + "\\" + sFileName + sFileExtension;

                    // For .mdsmb an existing file is not rejected here, so a symbol file may be
                    // overwritten; other extensions throw when the target already exists.
                    if (!sFileExtension.Equals(".mdsmb"))
                    {
                        if (System.IO.File.Exists(sPathNuovoFile))
                            throw new Exception(ProgramHub.LanguageItem("FormSalvaConNome.errors:FileEsistente"));
                    }

                    //Controllo se il Simbolo che si sta salvando è anche salvato come Standard
                        if (FileUtil.bIsFileInDir((sNome + sFileExtension), (ProgramHub.PathEseguibile + "\\" + ProgramHub.DirSimboliESK)))
                            throw new Exception(ProgramHub.LanguageItem("FormSalvaConNome.errors:SimboloEsistente") + ProgramHub.DirSimboliESKLabel);

                    //Controllo se il Simbolo che si sta salvando è anche salvato come Utente
                        if (FileUtil.bIsFileInDir((sNome + sFileExtension), (ProgramHub.PathApplicationData + "\\" + ProgramHub.DirSimboliUtente)))
                            throw new Exception(ProgramHub.LanguageItem("FormSalvaConNome.errors:SimboloEsistente") + ProgramHub.DirSimboliUtenteLabel);

                    //Assegano il File alla propieta' File
                    File = new FileInfo(sPathNuovoFile);

                    // An empty name gives a path ending in the bare extension, for example
                    // dir\.mddraw, whose Name equals ".mddraw", so it is rejected. File has
                    // already been set to that path when the exception is thrown.
                    if (File.Name.Equals(sFileExtension))
                        throw new Exception(ProgramHub.LanguageItem("FormSalvaConNome.errors:InvaliFileName"));

                    bRes = true;
                }
                return bRes;
            }

            //Salva il Disegno con il nome scelto dall'utente
            public void SalvaDisegnoConNome(string sNome, string sDir, bool bFeedback)
            {
                // Exceptions from bCheckFileName, such as an existing file or symbol, reach the
                // caller; only a missing directory leads to the optional alert.
                try
                {
                    if (bCheckFileName(sNome, sDir, ".mddraw") == true)
                    {
                        string sFileName = "";
                        sFileName = sNome.Replace(".mddraw", "");

                        //creo il path del nuovo file
                        string sPathAndFileName = sDir + "\\" + sFileName + ".mddraw";

                        //Salvo la selezione corrente per lavorare sui link con una selezione vuota
                        SalvaSelezione();
                        SvuotaSelezione();
                        // The rename below sets the nome field directly, so the Nome setter's
                        // removal of the old entry from the project list does not run. It also
                        // writes the data string before SaveData, so the file stores the new name.
                        RimuoviOverlap();

                        //Cambio il nome del disegno corrente
                        CambiaNomeDisegno(sFileName);

                        //Salvo il file del disegno
                        SalvaDisegno(sPathAndFileName, bFeedback);
                        // After the file is written, the name is added to the project list, the
                        // project data is reloaded and the project file is saved.
                        RipristinaSelezione();

                        ProgramHub.ProgettoCorrente.Disegni.Add(sFileName);
                        ProgramHub.ControlloProgetto.CaricaDatiProgetto();
                        ProgramHub.ProgettoCorrente.Salva(true, false);
                    }
                    else
                    {
                        if (bFeedback == true)
                            ProgramHub.Alert("MessageBox.salvataggioDisegno:testoKo", MDMessagebox.MDM_Info);
                    }
                }
                catch (Exception ex)
                {
                    IsWorking = false;
                    throw ex;
                }
                // When an exception is thrown, IsWorking is cleared in the catch block before it
                // is rethrown.
                IsWorking = false;
            }

            /// <summary>
            /// Moves the pointer to the initial object before SaveData, as Apri and SalvaStato also
            /// do. The confirmation message appears only when bFeedBack is true.
            /// </summary>
            public void SalvaDisegno(string sPathAndFile, bool bFeedBack)
            {
                mdisegno.Current = ObjHandle.mdhInitial;
                mdisegno.SaveData(sPathAndFile);

                if (bFeedBack)
                    ProgramHub.Alert("MessageBox.salvataggioDisegno:testo", MDMessagebox.MDM_Info);
            }
            #endregion

            #region METODI INTERNI
           
                //Cambia il nome del disegno corrente
                private void CambiaNomeDisegno(string sNuovoNome)
                {
                    //Setto il nome del disegno con quello nuovo
                    nome = sNuovoNome;

                    //Cambio il nome anche sulla TreeView degli object
                    ProgramHub.FormProgramma.LayoutMD.CambiaNomeDisegno(this);

                    //refresh del cartiglio
                    RefreshCartiglio();

                    //refresh dei dati stringa
                    SetDataString();
                }

                /// <summary>
                /// The tag is written only when moving to the initial object leaves a current
                /// object; otherwise the string is built and then discarded.
                /// </summary>
                private void SetDataString()
                {
                    //Salvo il dataString del disegno corrente
                    string datastring = ToDataString();
                    mdisegno.Current = BTIS.MetaDraw.ObjHandle.mdhInitial;
                    if (mdisegno.Current != BTIS.MetaDraw.ObjHandle.mdhNull)
                        mdisegno.set_ObjTags("__DATASTRING", datastring);
                }

                //Rimuove tutti gli oggetti di Overlap del disegno
                private void RimuoviOverlap()
                {
                    // Searches for objects whose ID starts with "OVERLAP_", then removes the
                    // object at the first pointer and re-reads the first pointer each time. The
                    // loop ends only when MetaDraw reports no current object.
                    mdisegno.Current = ObjHandle.mdhInitial;
                    mdisegno.FindObjectTags("ID", "OVERLAP_", FindTagsFlags.mdftStartsWithNE);
                    mdisegno.ObjMove(ObjMove.mdomFrstPtr);
                    while (mdisegno.Current != ObjHandle.mdhNull)
                    {
                        mdisegno.RemoveObject(mdisegno.Current);
                        mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.mdomFrstPtr);
                    }
                }

               //Salva lo stato corrente del disegno su memoria rendendolo persistente alla cancellazione del disegno
                private void SalvaStato(System.IO.MemoryStream p_ms)
                {
                    // Writes the whole drawing into the caller's stream instead of a file; the
                    // caller owns the stream and its position.
                    mdisegno.Current = ObjHandle.mdhInitial;
                    mdisegno.SaveData(p_ms);
                }

                //Aggiorna il file di back-up del disegno prima del salvataggio
                private void AggiornaFileBackUp(string sPathAndFileDraw, string sPathAndFileBak)
                {
                    // Every failure in here, except a failed copy, is swallowed by the outer
                    // catch, so the save that follows still runs.
                    try
                    {
                        FileInfo fileBak = new FileInfo(sPathAndFileBak);
                        FileInfo fileDraw = new FileInfo(sPathAndFileDraw);

                        // With no drawing file yet, for example on the first save, no backup is
                        // attempted.
                        if (fileDraw.Exists)
                        {
                            // Files of 15000 bytes or less are never copied to the backup; a
                            // warning is shown and any existing .bak stays as it was.
                            if (fileDraw.Length > 15000)
                            {
                                //Conservo il back-up precedente finche' il nuovo non e' completo
                                if (fileBak.Exists)
                                {
                                    // The old backup is moved aside to ".bak_old", and fileBak now
                                    // refers to that copy so it can be deleted below once the new
                                    // backup is confirmed.
                                    fileBak.CopyTo(sPathAndFileBak + "_old", true);
                                    fileBak.Delete();
                                    fileBak = new FileInfo(sPathAndFileBak + "_old");
                                }

                                try
                                {
                                    // A failed copy, for example a locked .bak, only shows a
                                    // warning, and the check below then keeps the _old copy.
                                    fileDraw.CopyTo(sPathAndFileBak, true);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.SovrascritturaBakFileInUso:testo"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }

                                // The _old copy is deleted only when the new .bak exists with
                                // exactly the drawing's length. With a 20000-byte drawing and a
                                // 20000-byte .bak it is removed; with any mismatch it stays on
                                // disk.
                                FileInfo nuovoBak = new FileInfo(sPathAndFileBak);
                                if (nuovoBak.Exists && nuovoBak.Length == fileDraw.Length && fileBak.Exists)
                                    fileBak.Delete();
                            }
                            else
                            {
                                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.SovrascritturaBakNonConsentita:testo"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                //Collega gli hotspot spostati con quelli vicini entro il raggio di aggancio
                private void CercaLinkDiretti()
                {
                    // Redraw stays off until the end, and the catch block re-enables it before
                    // rethrowing, so a failure does not leave the surface frozen.
                    SvuotaSelezione();
                    IsRaiseEventEnabled = false;
                    ArrayList alHotSpot = new ArrayList();
                    try
                    {
                        // Walks the HS_ hotspots found by the search. Each one is deselected after
                        // it is read, so moving to the next selected object eventually ends at
                        // mdhNull. Only hotspots not in the moved list become candidates.
                        mdisegno.FindObjectTags("ID", "HS_", FindTagsFlags.mdftStartsWithNE);
                        while (mdisegno.Current != ObjHandle.mdhNull)
                        {
                            mdisegno.ObjMove(ObjMove.mdomFrstPtr);
                            if (!alListaHotSpotSpostati.Contains(mdisegno.Current))
                                alHotSpot.Add(mdisegno.Current);
                            mdisegno.ObjSelected = false;
                            mdisegno.ObjMove(ObjMove.mdomNextSel);
                        }

                        foreach (ObjHandle hotSpotSpostato in alListaHotSpotSpostati)
                        {
                            mdisegno.Current = ohInizioLink = hotSpotSpostato;
                            if (mdisegno.Current != ObjHandle.mdhNull)
                            {
                                // Positions are compared as the top-left corners of the bounds in
                                // picture coordinates.
                                Point puntoInizio = mdisegno.ObjGetBounds(CoordType.mdctPicture).Location;
                                foreach (ObjHandle hotSpot in alHotSpot)
                                {
                                    mdisegno.Current = hotSpot;
                                    if (mdisegno.Current != ohInizioLink)
                                    {
                                        Point puntoFine = mdisegno.ObjGetBounds(CoordType.mdctPicture).Location;
                                        // Uses a square window rather than a circle: both offsets
                                        // must be within raggioHS * scala. With scala 2 the limit
                                        // is 100, so corners at (1000,1000) and (1080,950) differ
                                        // by 80 and 50 and get linked.
                                        if (Math.Abs(puntoInizio.X - puntoFine.X) <= raggioHS * scala
                                            && Math.Abs(puntoInizio.Y - puntoFine.Y) <= raggioHS * scala)
                                        {
                                            // CreaCollegamento links from ohInizioLink to the
                                            // current hotspot; break keeps it to at most one new
                                            // link per moved hotspot, to the first candidate that
                                            // matches.
                                            CreaCollegamento();
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Setting Azione to MDAD_Null also restores the arrow cursor and removes
                        // temporary link paths before redraw resumes.
                        SvuotaSelezione();
                        ohInizioLink = ObjHandle.mdhNull;
                        Azione = MDAzioneDisegno.MDAD_Null;
                        IsRaiseEventEnabled = true;
                    }
                    catch (Exception)
                    {
                        IsRaiseEventEnabled = true;
                        throw;
                    }
                }

                //Rimuove dal disegno i percorsi temporanei dei link
                private void PulisciLinkPath()
                {
                    // The selection is saved and emptied first, so the search and removals below
                    // do not disturb what the user had selected; it is restored at the end.
                    SalvaSelezione();
                    SvuotaSelezione();
                    // Finds the objects tagged LINKPATH and removes them one at a time through the
                    // first pointer until none is current.
                    mdisegno.FindObjectTags("LINKPATH", true, FindTagsFlags.mdftStartsWithNE);
                    mdisegno.ObjMove(ObjMove.mdomFrstPtr);
                    while (mdisegno.Current != ObjHandle.mdhNull)
                    {
                        mdisegno.RemoveObject(mdisegno.Current);
                        mdisegno.ObjMove(ObjMove.mdomFrstPtr);
                    }
                    RipristinaSelezione();
                }

        #endregion
    }
}
