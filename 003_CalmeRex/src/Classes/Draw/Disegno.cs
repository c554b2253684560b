/*
 * Part of the Disegno user control, which wraps a MetaDraw drawing (mdisegno) and keeps side
 * tables in step with it: a link table, a product list, and the lists of deleted links and
 * products. MetaDraw is driven through its Current handle: a FindObjectTags or ObjMove call moves
 * Current onto a found object or onto MD_INVALID_HANDLE. For that reason several methods save
 * Current, reset it to the background handle between searches, and put it back afterwards.
 * UndoRedo pauses undo recording, steps the history, and then rebuilds the link table and product
 * list from what the drawing actually contains. FromLiteDataString and ToLiteDataString convert
 * both tables to and from one delimited string, and the hot-spot and designation methods
 * reposition helper objects relative to their symbols.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using CalmeRex.Forms;
using CalmeRex.DBInterface;
using CalmeRex.Classes.Utils;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using BTIS.MetaDraw;
using System.Runtime.InteropServices;

namespace CalmeRex.Classes.Draw
    {
    public partial class Disegno: UserControl
        {
        #region Campi e proprietà

        #region Campi liste operazioni


        #endregion

        #region Campi stato


        #endregion

        #region Campi mouse

        /// <summary>
        /// Backing field for the MousePos property; it is stored and returned as given, with no
        /// coordinate conversion.
        /// </summary>
        private Point pMousePos;

        #endregion

        #region Campi nuova riga


        #endregion

        private string nome;
        private System.IO.FileInfo fileInfo;
        private string idDisegno;
        private string autore;
        private int ultimaModifica;
        private MDFormato formato;
        private Size dimensioneFoglio;
        private MDUnitaMisura unitaMisura;
        private MDScalaSimboli scalaSimboli;
        private bool grigliaVisibile;
        private CalmeRex.Classes.Draw.Cartiglio cCartiglio;
        private bool cartiglioVisibile;
        private bool elencoComponentiVisibile;
        private bool marginiVisibili;
        private CalmeRex.Classes.Draw.Griglia dimensioneGriglia;
        private CalmeRex.Classes.Draw.Griglia grigliaEffettiva;
        private CalmeRex.Classes.Draw.Margini dimensioneMargini;
        private bool defaultUndoGrouping;
        private bool bZoomMouse;
        System.Collections.ArrayList currentHandleList;
        private int iIdLayerCorrente;
        private ObjHandle ohInizioLink;
        private bool working;
        private bool dragged;
        private double ratio;
        /// <summary>
        /// Scale factor applied to raggioHS when hot-spot centres are turned into bounds locations
        /// and back, in SpostaHotSpots and AggiornaHotSpots.
        /// </summary>
        private double scala;
        private ObjHandle ultimoOggetto;
        private ObjHandle ultimoOggettoCreato;
        private ObjHandle ultimoLinkAperto;
        private Articoli prodottoDaAssegnare;
        private System.Drawing.Graphics gBackBuffer;
        private Bitmap bmpBackBuffer;
        private IntPtr srcDC;
        private IntPtr bmpDC;
        /// <summary>
        /// Set together with mdisegno.UndoGrouping by AbilitaUndoGrouping and
        /// DisabilitaUndoGrouping, so it records the grouping state that was last requested.
        /// </summary>
        private bool bKeepUndoGrouping;
        private MDAzioneDisegno action;
        PrintWrapper pw;
        private Object oOggettoDaInserire;
        private Size sizDimensioniOggettoDaInserire;
        private RigaAggiuntivaCartiglio[] aoRigheAggiuntiveCartiglio;
        private bool bVisualizzaTestiSimboli;
        private Rectangle rectBoundsGriglia;
        private IContainer components = null;
        private MetaDraw mdisegno;
        private StatusStrip barraStato;
        private ToolStripStatusLabel barraStatoLayer;
        private ToolStripStatusLabel barraStatoCoordinate;
        private ToolStripStatusLabel baraStatoAzione;
        private ContextMenuStrip cmMenu;
        private ToolStripMenuItem contextTaglia;
        private ToolStripMenuItem contextCopia;
        private ToolStripMenuItem contextIncolla;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem contextRaggruppa;
        private ToolStripMenuItem contextSepara;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem contextRuota;
        private ToolStripMenuItem contextRiflettiOrizzontale;
        private ToolStripMenuItem contextRuota90Orario;
        private ToolStripMenuItem contextRiflettiVerticale;
        private ToolStripMenuItem contextAllinea;
        private ToolStripSeparator separatoreMarcaHotspot;
        private ToolStripMenuItem contextProprieta;
        private ToolStripMenuItem contextAssegnaProdotto;
        private ToolStripMenuItem contextModello3D;
        private ToolStripMenuItem contextVisualizza3D;
        private ToolStripMenuItem contextRiceviEmail3D;
        private ToolStripMenuItem contextDownload3D;
        private ToolStripMenuItem contextDataSheet;
        private ToolStripMenuItem contextRuota90Antiorario;
        private ToolStripMenuItem contextRuota180;
        private ToolStripMenuItem contextAllineaOrizzontale;
        private ToolStripMenuItem contextAllineaOrizzontaleAlto;
        private ToolStripMenuItem contextAllineaOrizzontaleCentro;
        private ToolStripMenuItem contextAllineaOrizzontaleBasso;
        private ToolStripMenuItem contextAllineaVerticale;
        private ToolStripMenuItem contextAllineaVerticaleSinistra;
        private ToolStripMenuItem contextAllineaVerticaleCentro;
        private ToolStripMenuItem contextAllineaVerticaleDestra;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem contextMarca;
        private ToolStripMenuItem contextArco;
        private ToolStripSeparator separatoreArco;
        private ToolStripMenuItem contextModificaArco;

        #endregion

        #region Funzioni native

        /// <summary>
        /// Win32 cursor functions: set and read the screen cursor position, and synthesise mouse
        /// input.
        /// </summary>
        [DllImport( "user32.dll" )]
        private static extern bool SetCursorPos( int X, int Y );

        [DllImport( "user32.dll" )]
        private static extern bool GetCursorPos( out System.Drawing.Point lpPoint );

        [DllImport( "user32.dll" )]
        private static extern void mouse_event( uint dwFlags, uint dx, uint dy, uint dwData, int dwExtraInfo );

        /// <summary>
        /// Copies a rectangle of pixels from one device context to another; dwRop selects the
        /// raster operation used to combine source and destination.
        /// </summary>
        [DllImport( "gdi32.dll" )]
        private static extern bool BitBlt( IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop );

        /// <summary>
        /// Returns the device context of a window; every handle obtained here has to be released
        /// with ReleaseDC.
        /// </summary>
        [DllImport( "User32.dll" )]
        public static extern IntPtr GetDC( IntPtr hWnd );

        [DllImport( "User32.dll" )]
        public static extern int ReleaseDC( IntPtr hWnd, IntPtr hDC );

        #endregion

        #region Metodi pubblici

        /// <summary>
        /// Before refreshing, makes sure Current points at something valid by falling back to the
        /// background handle when no object is current.
        /// </summary>
        public void NuovoStato()
            {
            if( mdisegno.Current == ObjHandle.MD_INVALID_HANDLE ) mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
            mdisegno.Refresh();
            }
        /// <summary>
        /// Moves one step through the history. Only the sign of p_iSpostamento counts: any positive
        /// value redoes one step, and any negative value undoes one step. A value of zero changes
        /// no history but still rebuilds the tables and empties the selection. IsWorking guards
        /// against re-entry, for example another request handled during Application.DoEvents.
        /// </summary>
        public void UndoRedo( int p_iSpostamento )
            {
                if( !IsWorking )
                    {
                    IsWorking = true;
                    // Undo levels are set to 0 while the tables are rebuilt, so the edits made
                    // during restoration are not recorded as new undo steps. RiprendiUndo turns
                    // recording back on at the end.
                    this.InterrompiUndo();
                    Application.DoEvents();
                    // Undo and Redo are applied with a valid Current, so an invalid handle is
                    // replaced by the background handle first.
                    if( mdisegno.Current == ObjHandle.MD_INVALID_HANDLE ) mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                    if( p_iSpostamento > 0 )
                        mdisegno.Redo( 1 );
                    if( p_iSpostamento < 0 )
                        mdisegno.Undo( 1 );
                    // The history step can bring back or remove objects, so the link table and
                    // product list are rebuilt against the drawing. The selection is then emptied.
                    this.RipristinaTabellaLinks();
                    this.RipristinaListaProdotti();
                    this.SvuotaSelezione();
                    this.RiprendiUndo();
                    IsWorking = false;
                    }
                }

        ///<summary>
        /// Inserisce i links eliminati e rimuove quelli inseriti nelle operazioni di undo-redo
        ///</summary>
        private void RipristinaTabellaLinks()
            {
            // Works in two passes. The first re-adds every entry of slLinkEliminati through
            // AggiungiTableLink. The second drops every link whose ID tag is not found on any
            // layer. For example, a deleted link L5 is first re-added; if the undo restored its
            // object, the search finds it and L5 stays, otherwise CancellaDaLink removes it again.
            ObjHandle sCurrentBeforeRestore = mdisegno.Current;
            // When nothing valid is current, the background handle becomes both the working handle
            // and the value restored at the end.
            if( mdisegno.Current == ObjHandle.MD_INVALID_HANDLE )
                {
                mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                sCurrentBeforeRestore = ObjHandle.MD_BACKGROUND_HANDLE;
                }
            // Reinserisce nella link table i links eliminati
            foreach( object o in HashTableUtil.alGetFromHT(slLinkEliminati.Keys) )
                {
                this.AggiungiTableLink( o.ToString(), (Link)slLinkEliminati[o] );
                // AggiungiTableLink may move Current, so it is reset before the next entry.
                mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                }

            mdisegno.Current = sCurrentBeforeRestore;
            // Elimina dalla link table i links non più presenti nel disegno
            foreach( object o in HashTableUtil.alGetFromHT(htListaLink.Keys) )
                {
                // FindObjectTags leaves Current on the match, or on MD_INVALID_HANDLE when no
                // object on any layer carries this ID.
                mdisegno.FindObjectTags( "ID", o.ToString(), FindTagsFlags.FROM_ALL_LAYERS );
                if( mdisegno.Current == ObjHandle.MD_INVALID_HANDLE )
                    {
                    // The second argument is false on this call from the restore path.
                    this.CancellaDaLink( o.ToString(), false );
                    }
                mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                }

            // Puts back the handle that was current before the restore, so callers see the same
            // current object.
            mdisegno.Current = sCurrentBeforeRestore;
            }

        ///<summary>
        /// Inserisce/rimuove i simboli eliminati nelle operazioni di undo-redo/ cercando tra quelli eliminati
        /// e quelli attualmente presenti
        ///</summary>
        private void RipristinaListaProdotti()
            {
            // Mirrors RipristinaTabellaLinks for products, but the first pass is conditional. A
            // deleted product moves back into ListaProdotti only if an object with its ID is
            // present again. The second pass moves products whose object is gone into
            // slListaProdottiEliminati.
            ObjHandle sCurrentBeforeRestore = mdisegno.Current;
            if( mdisegno.Current == ObjHandle.MD_INVALID_HANDLE )
                {
                mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                sCurrentBeforeRestore = ObjHandle.MD_BACKGROUND_HANDLE;
                }
            // Reinserisce nella lista dei prodotti i prodotti eliminati di nuovo presenti nel disegno
            foreach( object o in HashTableUtil.alGetFromHT(slListaProdottiEliminati.Keys) )
                {
                mdisegno.FindObjectTags( "ID", o.ToString(), FindTagsFlags.FROM_ALL_LAYERS );
                if( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE )
                    {
                    ListaProdotti.Add( o, slListaProdottiEliminati[o] );
                    slListaProdottiEliminati.Remove( o );
                    }
                mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                }

            mdisegno.Current = sCurrentBeforeRestore;
            // Elimina dalla lista dei prodotti i prodotti non più presenti nel disegno
            foreach( object o in HashTableUtil.alGetFromHT((ICollection)ListaProdotti.Keys) )
                {
                // Keys starting with COMP_MANUALE_ are not checked against the drawing, so these
                // entries stay in the list whatever the drawing contains.
                if( !o.ToString().StartsWith( "COMP_MANUALE_" ) )
                    {
                    mdisegno.FindObjectTags( "ID", o.ToString(), FindTagsFlags.FROM_ALL_LAYERS );
                    if( mdisegno.Current == ObjHandle.MD_INVALID_HANDLE )
                        {
                        // Any older entry with the same key is removed first, because Add on a
                        // keyed collection throws when the key already exists. The newest product
                        // data therefore replaces it.
                        if( slListaProdottiEliminati.ContainsKey( o ) )
                            {
                            slListaProdottiEliminati.Remove( o );
                            }
                        slListaProdottiEliminati.Add( o, ListaProdotti[o] );
                        ListaProdotti.Remove( o );
                        }
                    mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                    }
                }

            mdisegno.Current = sCurrentBeforeRestore;
            }

        /// <summary>
        /// Inizializza la linktable e la listaprodotti con il contenuto della stringa
        /// formattata dalla funzione ToLiteDataString()
        /// </summary>
        /// <param name="p_sDataString">La stringa da convertire</param>
        private void FromLiteDataString( string p_sDataString )
            {
            // Expected format: a link section and a product section separated by '§', with entries
            // in each section separated by ';'. A link entry is id>start>end and a product entry
            // is id>text. For example, "A1>S1>E1;§P1>xyz;" yields link A1 from S1 to E1 and
            // product P1 built from "xyz".
            htListaLink.Clear();
            listaProdotti.Clear();

            // A string without '§' has no convert[1], so the second section throws
            // IndexOutOfRangeException.
            string[] convert = p_sDataString.Split( '§' );
            string[] elements = convert[0].Split( ';' );
            for( int i = 0; i < elements.Length; i++ )
                {
                // Empty pieces are skipped. These include the one after the trailing ';' that
                // ToLiteDataString writes, and the single piece of an empty section.
                if( elements[i].Length > 0 )
                    {
                    // An entry with fewer than three '>'-separated parts throws on point[1] or
                    // point[2]. Parts after the third are ignored.
                    string[] point = elements[i].Split( '>' );
                    Link l = new Link( point[1], point[2] );
                    htListaLink.Add( point[0], l );
                    }
                }
            elements = convert[1].Split( ';' );
            for( int j = 0; j < elements.Length; j++ )
                {
                if( elements[j].Length > 0 )
                    {
                    string[] prod = elements[j].Split( '>' );
                    // Only the text between the first and second '>' reaches the Articoli
                    // constructor. Product text that contains '>' or ';' therefore does not
                    // survive a round trip.
                    listaProdotti.Add( prod[0], new Articoli( prod[1] ) );
                    }
                }
            }

        /// <summary>
        /// Converte la link table e la lista dei prodotti presenti nel disegno in un unica stringa
        /// </summary>
        /// <returns>La stringa formattata</returns>
        private string ToLiteDataString()
            {
            // Produces the format read by FromLiteDataString. A link is written only if an object
            // with its ID is found in the drawing, while every product is written. Current is not
            // restored afterwards: it is left on the outcome of the last link search.
            string s = "";
            foreach( object o in htListaLink.Keys )
                {
                Link l = (Link)htListaLink[o];
                mdisegno.FindObjectTags( "ID", o.ToString(), FindTagsFlags.FROM_ALL_LAYERS );
                if( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE )
                    s += o.ToString() + ">" + l.Start + ">" + l.End + ";";
                }
            s += "§";
            foreach( object o in listaProdotti.Keys )
                {
                Articoli a = (Articoli)listaProdotti[o];
                s += o.ToString() + ">" + a.ToString() + ";";
                }
            return s;
            }

        /// <summary>
        /// Abilita l'undo e ripristina i livelli originali
        /// </summary>
        public void AbilitaUndo()
            {
            // 20 is also the value RiprendiUndo restores, so the two methods keep undo at the same
            // depth.
            mdisegno.UndoAvailable = 20;
            mdisegno.RedoAvailable = 20;
            mdisegno.UndoLevels = 20;
            }

        /// <summary>
        /// Disabilita l'undo e azzera i livelli
        /// </summary>
        public void DisabilitaUndo()
            {
            // Unlike InterrompiUndo, this also clears the available undo and redo counts, not only
            // the recording depth.
            mdisegno.UndoAvailable = 0;
            mdisegno.RedoAvailable = 0;
            mdisegno.UndoLevels = 0;
            }

        /// <summary>
        /// Interrompi creazione di operazioni undo
        /// </summary>
        public void InterrompiUndo()
            {
            // Only UndoLevels changes, so the undo and redo steps already available are kept while
            // recording is paused.
            mdisegno.UndoLevels = 0;
            }

        /// <summary>
        /// Riprende la creazione di operazioni undo
        /// </summary>
        public void RiprendiUndo()
            {
            mdisegno.UndoLevels = 20;
            }
        public void AbilitaUndoGrouping()
            {
            // Turns on undo grouping in the control and records the request in bKeepUndoGrouping.
            mdisegno.UndoGrouping = true;
            bKeepUndoGrouping = true;
            }
        public void DisabilitaUndoGrouping()
            {
            mdisegno.UndoGrouping = false;
            bKeepUndoGrouping = false;
            }

        #endregion

        #region Metodi privati

        #region Array oggetti

        /// <summary>
        /// Moves every hot spot of each selected symbol to the position given by its CENTRO tag,
        /// which is stored relative to the symbol's top-left corner. New location = symbol location
        /// + CENTRO − raggioHS·scala on each axis. For example, a symbol at (100,50), a CENTRO of
        /// (10,20) and raggioHS·scala = 4 put the hot spot at (106,66). Events are suppressed
        /// during the move and re-enabled on both exit paths.
        /// </summary>
        private void SpostaHotSpots()
            {
            SvuotaSelezione();
            IsRaiseEventEnabled = false;
            try
                {
                foreach( ObjHandle o in alListaSimboliSelezionati )
                    {
                    mdisegno.Current = o;
                    if( ( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE ) && ( mdisegno.Current != ObjHandle.MD_BACKGROUND_HANDLE ) )
                        {
                        string tag = mdisegno.get_ObjTags( "ID" ).ToString();
                        System.Drawing.Point p = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD ).Location;
                        // Hot spots are found by the user-defined tag ID equal to "SHS_" plus the
                        // symbol's ID. The FIRST_ENUM/NEXT_ENUM walk ends when Current becomes
                        // invalid.
                        mdisegno.FindObjectTags( "ID", "SHS_" + tag, FindTagsFlags.IS_USER_DEF_TAG );
                        mdisegno.ObjMove( ObjMove.FIRST_ENUM );
                        while( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE )
                            {
                            // The symbol itself can turn up in the enumeration and is skipped
                            // without being moved.
                            if( mdisegno.Current == o )
                                {
                                mdisegno.ObjMove( ObjMove.NEXT_ENUM );
                                continue;
                                }
                            // Each moved hot spot is recorded once, even when several symbols
                            // share it.
                            if( !alListaHotSpotSpostati.Contains( mdisegno.Current ) )
                                alListaHotSpotSpostati.Add( mdisegno.Current );
                            System.Drawing.Point ps = GraphicUtils.XYToPoint( mdisegno.get_ObjTags( "CENTRO" ).ToString() );
                            ps.X -= (int)( raggioHS * scala );
                            ps.Y -= (int)( raggioHS * scala );
                            ps.Offset( p );
                            System.Drawing.Rectangle r = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD );
                            // Only the location is replaced, so the hot spot keeps its width and
                            // height.
                            r.Location = ps;
                            mdisegno.ObjSetBounds( r, CoordType.MD_PAGE_COORD );
                            mdisegno.ObjMove( ObjMove.NEXT_ENUM );
                            }
                        SvuotaSelezione();
                        mdisegno.Current = ObjHandle.MD_BACKGROUND_HANDLE;
                        }
                    }
                IsRaiseEventEnabled = true;
                }
            catch( Exception ex )
                {
                IsRaiseEventEnabled = true;
                throw ex;
                }
            }
        /// <summary>
        /// Places each designation object (ID "DES_" plus the symbol's ID) next to its symbol, on
        /// the side named by the symbol's PosizioneDes tag. The first pass covers every symbol in
        /// the link table. The second covers the selected symbols, so selected symbols outside the
        /// link table follow the same rule. The designation keeps its size; only X and Y change.
        /// </summary>
        private void SpostaDesignazioni()
            {
            SvuotaSelezione();
            IsRaiseEventEnabled = false;
            try
                {
                foreach( string tag in htListaLink.Keys )
                    {
                    mdisegno.FindObjectTags( "ID", tag, FindTagsFlags.FROM_ALL_LAYERS );
                    if( ( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE ) && ( mdisegno.Current != ObjHandle.MD_BACKGROUND_HANDLE ) )
                        {
                        System.Drawing.Rectangle r1 = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD );
                        // Symbols without a PosizioneDes tag are left alone in this pass.
                        if( mdisegno.get_ObjTags( "PosizioneDes" ) == null ) continue;
                        // Enum.Parse throws ArgumentException when the tag text is not a
                        // MDPosizioneDesignazione name.
                        MDPosizioneDesignazione posizione = (MDPosizioneDesignazione)Enum.Parse( typeof( MDPosizioneDesignazione ), mdisegno.get_ObjTags( "PosizioneDes" ).ToString() );
                        mdisegno.FindObjectTags( "ID", "DES_" + tag, FindTagsFlags.FROM_ALL_LAYERS );
                        if( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE )
                            {
                            System.Drawing.Rectangle r = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD );
                            // Integer arithmetic throughout. For example, with MDPD_Top, symbol
                            // bounds (100,50,40,20) and a 30×10 designation: X = 100 + 40/2 − 30/2
                            // = 105 and Y = 50 − 10 = 40, so the designation sits centred directly
                            // above the symbol. A value not listed in the switch writes the bounds
                            // back unchanged.
                            switch( posizione )
                                {
                                case MDPosizioneDesignazione.MDPD_TopLeft:
                                    r.X = r1.Left - r.Width;
                                    r.Y = r1.Top - r.Height;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Top:
                                    r.X = r1.Left + r1.Width / 2 - r.Width / 2;
                                    r.Y = r1.Top - r.Height;
                                    break;
                                case MDPosizioneDesignazione.MDPD_TopRight:
                                    r.X = r1.Right;
                                    r.Y = r1.Top - r.Height;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Right:
                                    r.X = r1.Right;
                                    r.Y = r1.Top + r1.Height / 2 - r.Height / 2;
                                    break;
                                case MDPosizioneDesignazione.MDPD_BottomRight:
                                    r.X = r1.Right;
                                    r.Y = r1.Bottom;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Bottom:
                                    r.X = r1.Left + r1.Width / 2 - r.Width / 2;
                                    r.Y = r1.Bottom;
                                    break;
                                case MDPosizioneDesignazione.MDPD_BottomLeft:
                                    r.X = r1.Left - r.Width;
                                    r.Y = r1.Bottom;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Left:
                                    r.X = r1.Left - r.Width;
                                    r.Y = r1.Top + r1.Height / 2 - r.Height / 2;
                                    break;
                                }
                            mdisegno.ObjSetBounds( r, CoordType.MD_PAGE_COORD );
                            }
                        }
                    }
                foreach( ObjHandle o in alListaSimboliSelezionati )
                    {
                    mdisegno.Current = o;
                    if( ( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE ) && ( mdisegno.Current != ObjHandle.MD_BACKGROUND_HANDLE ) )
                        {
                        string tag = mdisegno.get_ObjTags( "ID" ).ToString();
                        System.Drawing.Rectangle r1 = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD );
                        // In this pass the PosizioneDes tag is not checked for null, so every
                        // selected symbol must carry it; otherwise ToString throws.
                        MDPosizioneDesignazione posizione = (MDPosizioneDesignazione)Enum.Parse( typeof( MDPosizioneDesignazione ), mdisegno.get_ObjTags( "PosizioneDes" ).ToString() );
                        mdisegno.FindObjectTags( "ID", "DES_" + tag, FindTagsFlags.FROM_ALL_LAYERS );
                        if( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE )
                            {
                            System.Drawing.Rectangle r = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD );
                            // Same eight placement rules as in the first pass.
                            switch( posizione )
                                {
                                case MDPosizioneDesignazione.MDPD_TopLeft:
                                    r.X = r1.Left - r.Width;
                                    r.Y = r1.Top - r.Height;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Top:
                                    r.X = r1.Left + r1.Width / 2 - r.Width / 2;
                                    r.Y = r1.Top - r.Height;
                                    break;
                                case MDPosizioneDesignazione.MDPD_TopRight:
                                    r.X = r1.Right;
                                    r.Y = r1.Top - r.Height;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Right:
                                    r.X = r1.Right;
                                    r.Y = r1.Top + r1.Height / 2 - r.Height / 2;
                                    break;
                                case MDPosizioneDesignazione.MDPD_BottomRight:
                                    r.X = r1.Right;
                                    r.Y = r1.Bottom;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Bottom:
                                    r.X = r1.Left + r1.Width / 2 - r.Width / 2;
                                    r.Y = r1.Bottom;
                                    break;
                                case MDPosizioneDesignazione.MDPD_BottomLeft:
                                    r.X = r1.Left - r.Width;
                                    r.Y = r1.Bottom;
                                    break;
                                case MDPosizioneDesignazione.MDPD_Left:
                                    r.X = r1.Left - r.Width;
                                    r.Y = r1.Top + r1.Height / 2 - r.Height / 2;
                                    break;
                                }
                            mdisegno.ObjSetBounds( r, CoordType.MD_PAGE_COORD );
                            }
                        }
                    }
                IsRaiseEventEnabled = true;
                }
            catch( Exception ex )
                {
                IsRaiseEventEnabled = true;
                throw ex;
                }
            }
        /// <summary>
        /// Inverse of SpostaHotSpots: for each hot spot of the selected symbols, it stores CENTRO =
        /// hot-spot location + raggioHS·scala − symbol location. For example, a hot spot at
        /// (106,66), a symbol at (100,50) and raggioHS·scala = 4 give (10,20), which SpostaHotSpots
        /// maps back to (106,66).
        /// </summary>
        private void AggiornaHotSpots()
            {
            SvuotaSelezione();
            // The list is rebuilt from scratch. Unlike SpostaHotSpots, entries are added here
            // without a duplicate check.
            alListaHotSpotSpostati.Clear();
            foreach( ObjHandle o in alListaSimboliSelezionati )
                {
                mdisegno.Current = o;
                // The ID tag is read without the invalid or background check used in
                // SpostaHotSpots, so every selected handle must be a real tagged object.
                string tag = mdisegno.get_ObjTags( "ID" ).ToString();
                System.Drawing.Point p = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD ).Location;
                // The symbol location is negated so that the Offset below subtracts it.
                p.X = -p.X;
                p.Y = -p.Y;
                mdisegno.FindObjectTags( "ID", "SHS_" + tag, FindTagsFlags.IS_USER_DEF_TAG );
                mdisegno.ObjMove( ObjMove.FIRST_ENUM );
                while( mdisegno.Current != ObjHandle.MD_INVALID_HANDLE )
                    {
                    if( mdisegno.Current == o )
                        {
                        mdisegno.ObjMove( ObjMove.NEXT_ENUM );
                        continue;
                        }
                    alListaHotSpotSpostati.Add( mdisegno.Current );
                    System.Drawing.Point ps = mdisegno.ObjGetBounds( CoordType.MD_PAGE_COORD ).Location;
                    ps.X += (int)( raggioHS * scala );
                    ps.Y += (int)( raggioHS * scala );
                    ps.Offset( p );
                    mdisegno.set_ObjTags( "CENTRO", GraphicUtils.PointToXY( ps ) );
                    mdisegno.ObjMove( ObjMove.NEXT_ENUM );
                    }
                SvuotaSelezione();
                }
            }
        #endregion
        /// <summary>
        /// Last mouse position as assigned by its setter; reading it performs no conversion.
        /// </summary>
        public System.Drawing.Point MousePos
            {
            get
                {
                return pMousePos;
                }
            set
                {
                pMousePos = value;
                }
            }
        #endregion
        }
    }
