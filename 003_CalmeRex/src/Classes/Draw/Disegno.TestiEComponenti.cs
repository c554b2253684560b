/*
 * Places, restyles, reorders and shows or hides objects on the MetaDraw surface `mdisegno`, which
 * works through a single cursor: each method sets `Current` to a handle, checks that it is
 * non-zero, then reads or writes that object's properties. `VisualizzaTesti`,
 * `VisualizzaTesti_ALL` and `ImpostaVisibilitaInDistinta` put the caller's `Current` back when
 * they finish. `SetPosizioneDesignazione`, `SetFont` and `MoveToFront` leave it on the handle they
 * were given. `Dispose` tears down the surface and every working list, and `InitializeComponent`
 * builds the surface, status bar and context menu. The remaining types are small holders for undo
 * entries, copied objects, saved drawing state, grid size and margins.
 */
namespace CalmeRex.Classes.Draw
{
    using BTIS.MetaDraw;
    using CalmeRex.DBInterface;
    using CalmeRex.Properties;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

     public partial class Disegno : UserControl
    {


        /// <summary>
        /// Keeps the label's own width and height and moves it just outside `rectMainObject`,
        /// touching the chosen side or corner. It also sets text alignment so the text hugs the
        /// main object. Example for `MDPD_Top`: main Left=100 and Width=40, label Width=20 and
        /// Height=10, main Top=50, giving X=100+20-10=110 and Y=40, so the label is centred above.
        /// Integer division rounds odd widths down. A position matching no case writes back the
        /// bounds unchanged and leaves alignment as it was.
        /// </summary>
        public void SetPosizioneDesignazione(MDPosizioneDesignazione mdPosDes,
            System.Drawing.Rectangle rectMainObject, ObjHandle ohHandle)
        {
            Rectangle rectDesignazione = System.Drawing.Rectangle.Empty;
            mdisegno.Current = ohHandle;
            if (mdisegno.Current != 0)
            {
                // Bounds are read and written with `CoordType.Persist`, so the arithmetic needs no
                // coordinate conversion.
                rectDesignazione = mdisegno.ObjGetBounds(CoordType.Persist);
                switch (mdPosDes)
                {
                    case MDPosizioneDesignazione.MDPD_TopLeft:
                        rectDesignazione.X = rectMainObject.Left - rectDesignazione.Width;
                        rectDesignazione.Y = rectMainObject.Top - rectDesignazione.Height;
                        mdisegno.TextVAlign = TextVAlign.Bottom;
                        mdisegno.TextHAlign = TextHAlign.Right;
                        break;
                    case MDPosizioneDesignazione.MDPD_Top:
                        rectDesignazione.X = rectMainObject.Left +
                            (rectMainObject.Width / 2) - (rectDesignazione.Width / 2);
                        rectDesignazione.Y = rectMainObject.Top - rectDesignazione.Height;
                        mdisegno.TextVAlign = TextVAlign.Bottom;
                        mdisegno.TextHAlign = TextHAlign.Center;
                        break;
                    case MDPosizioneDesignazione.MDPD_TopRight:
                        rectDesignazione.X = rectMainObject.Right;
                        rectDesignazione.Y = rectMainObject.Top - rectDesignazione.Height;
                        mdisegno.TextVAlign = TextVAlign.Bottom;
                        mdisegno.TextHAlign = TextHAlign.Left;
                        break;
                    case MDPosizioneDesignazione.MDPD_Right:
                        rectDesignazione.X = rectMainObject.Right;
                        rectDesignazione.Y = rectMainObject.Top +
                            (rectMainObject.Height / 2) - (rectDesignazione.Height / 2);
                        mdisegno.TextVAlign = TextVAlign.Center;
                        mdisegno.TextHAlign = TextHAlign.Left;
                        break;
                    case MDPosizioneDesignazione.MDPD_BottomRight:
                        rectDesignazione.X = rectMainObject.Right;
                        rectDesignazione.Y = rectMainObject.Bottom;
                        mdisegno.TextVAlign = TextVAlign.Top;
                        mdisegno.TextHAlign = TextHAlign.Left;
                        break;
                    case MDPosizioneDesignazione.MDPD_Bottom:
                        rectDesignazione.X = rectMainObject.Left +
                            (rectMainObject.Width / 2) - (rectDesignazione.Width / 2);
                        rectDesignazione.Y = rectMainObject.Bottom;
                        mdisegno.TextVAlign = TextVAlign.Top;
                        mdisegno.TextHAlign = TextHAlign.Center;
                        break;
                    case MDPosizioneDesignazione.MDPD_BottomLeft:
                        rectDesignazione.X = rectMainObject.Left - rectDesignazione.Width;
                        rectDesignazione.Y = rectMainObject.Bottom;
                        mdisegno.TextVAlign = TextVAlign.Top;
                        mdisegno.TextHAlign = TextHAlign.Right;
                        break;
                    case MDPosizioneDesignazione.MDPD_Left:
                        rectDesignazione.X = rectMainObject.Left - rectDesignazione.Width;
                        rectDesignazione.Y = rectMainObject.Top +
                            (rectMainObject.Height / 2) - (rectDesignazione.Height / 2);
                        mdisegno.TextVAlign = TextVAlign.Center;
                        mdisegno.TextHAlign = TextHAlign.Right;
                        break;
                }
                mdisegno.ObjSetBounds(rectDesignazione, CoordType.Persist);
            }
        }

        /// <summary>
        /// Keeps the text object's top-left corner fixed while its size follows the new font. The
        /// steps save the text and location, empty the text, apply every font attribute, shrink the
        /// bounds to zero size and restore the text. Then the size MetaDraw now reports is moved
        /// back to the saved location. Zero handles and non-text objects are ignored.
        /// </summary>
        public void SetFont(ObjHandle ohTextObj, System.Drawing.Font fFont)
        {
            mdisegno.Current = ohTextObj;
            {
                if (mdisegno.Current != 0 && mdisegno.ObjType == ObjectTypes.Text)
                {
                    System.Drawing.Rectangle bound = mdisegno.ObjGetBounds(CoordType.Persist);
                    bound.Height = 0;
                    bound.Width = 0;
                    string sTxt = mdisegno.Text;
                    System.Drawing.Point pPos = bound.Location;
                    mdisegno.Text = "";
                    mdisegno.FontName = fFont.Name;

                    mdisegno.FontSize = fFont.Size;
                    mdisegno.FontBold = fFont.Bold;
                    mdisegno.FontItalic = fFont.Italic;
                    mdisegno.FontStrikethru = fFont.Strikeout;
                    mdisegno.FontUnderline = fFont.Underline;
                    mdisegno.ObjSetBounds(bound, CoordType.Persist);
                    mdisegno.Text = sTxt;
                    // Re-reads the bounds after the text is restored, so the final rectangle uses
                    // the size computed with the new font, not the old one.
                    bound = mdisegno.ObjGetBounds(CoordType.Persist);
                    bound.Location = pPos;
                    mdisegno.ObjSetBounds(bound, CoordType.Persist);
                }
            }

        }



        /// <summary>
        /// The object is selected only for the `Top` action and ends deselected whatever its
        /// selection state was before.
        /// </summary>
        private void MoveToFront(ObjHandle oh)
        {
            mdisegno.Current = oh;
            if (mdisegno.Current != 0)
            {
                mdisegno.ObjSelected = true;
                mdisegno.Action(Actions.Top);
                mdisegno.ObjSelected = false;
            }
        }

        /// <summary>
        /// Gets every handle, keeps the symbols returned by `alGetListaSimboli`, stores the choice
        /// in each symbol's `MostraTesti` tag and then toggles its texts. `Current` is restored
        /// afterwards because `VisualizzaTesti` restores only its own starting value.
        /// </summary>
        public void VisualizzaTesti_ALL(bool bVisualizza)
        {
            ObjHandle currentBackup = mdisegno.Current;
            System.Collections.ArrayList arrH = alGetListaHandles(mdisegno);
            ArrayList arSimboli = alGetListaSimboli(arrH);

            foreach (ObjHandle id in arSimboli)
            {
                mdisegno.Current = id;
                if (mdisegno.Current != 0)
                {
                    mdisegno.set_ObjTags("MostraTesti", bVisualizza);
                    VisualizzaTesti(id, bVisualizza);
                }
            }

            mdisegno.Current = currentBackup;
        }


        /// <summary>
        /// Two similar names: `ohBakup` is the caller's cursor, restored at the end, and `ohBackup`
        /// is the symbol itself, used as the loop's stopping point. Non-symbol handles change
        /// nothing.
        /// </summary>
        public void VisualizzaTesti(ObjHandle oh, bool bVisualizza)
        {
            // salvo il puntatore
            ObjHandle ohBakup = mdisegno.Current;
            mdisegno.Current = oh;

            if (mdisegno.Current != 0 && mdisegno.ObjType == ObjectTypes.Symbol)
            {
                object objID = mdisegno.get_ObjTags("ID");
                if (objID != null && ProgramHub.DisegnoCorrente.sGetIdType(objID.ToString()).Equals("SYM_") == true)
                {
                    // For IDs of type `SYM_`, the walk starts from the alias target instead of the
                    // handle passed in.
                    mdisegno.ObjMove(ObjMove.AliasTarget);
                }

                ObjHandle ohBackup = mdisegno.Current;
                mdisegno.ObjMove(ObjMove.Next);
                mdisegno.ObjMove(ObjMove.FirstChild); // data area

                // Each pass sets the visibility of a text object it is on, then moves with
                // `ObjMove.Parent`. The walk stops on reaching the starting symbol or when the
                // handle value is 10 or less.
                while ((int)mdisegno.Current > 10) // fino a che non diventano dettagli
                {
                    if (mdisegno.ObjType == ObjectTypes.Text)
                    {
                        if (bVisualizza)
                        {
                            mdisegno.ObjVisible = true;
                        }
                        else
                        {
                            mdisegno.ObjVisible = false;
                        }
                    }
                    if (mdisegno.Current == ohBackup)
                        break;

                    mdisegno.ObjMove(ObjMove.Parent);
                }


            }
            mdisegno.Current = ohBakup;
        }


        /// <summary>
        /// Only changes the `Visibile` flag of the product entry. The drawing object itself is left
        /// untouched. It acts only when the object's ID is of type `SYM_` and is a key in
        /// `ListaProdotti`.
        /// </summary>
        public void ImpostaVisibilitaInDistinta(ObjHandle oh, bool bVisualizza)
        {
            // salvo il puntatore
            ObjHandle ohBakup = mdisegno.Current;
            mdisegno.Current = oh;

            if (mdisegno.Current != 0)
            {
                object objID = mdisegno.get_ObjTags("ID");
                if (objID != null && ProgramHub.DisegnoCorrente.sGetIdType(objID.ToString()).Equals("SYM_") == true &&
                    ListaProdotti.ContainsKey(objID))
                {
                    // nascondo nella distinta materiali se è un accessorio
                    ((Articoli)(ProgramHub.DisegnoCorrente.ListaProdotti[objID])).Visibile = bVisualizza;
                }
            }
            // Rispristino il puntatore precedente
            mdisegno.Current = ohBakup;
        }


        /// <summary>
        /// Order matters: designer components first, then the surface (back buffer, cursor, undo,
        /// contents, disposal), then the working lists, then the base control. Setting `mdisegno`
        /// to null makes a second call skip the surface teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Se non si pulisce il mio mdisegno, genera un errore.
            if (mdisegno != null)
            {
                // :::: pulisco il backbuffer
                PulisciBackBuffer();

                // :::: rimuovo tutto
                mdisegno.Current = (ObjHandle)5;
                // Undo is turned off before `Clear` empties the surface.
                mdisegno.UndoAvailable = 0;
                mdisegno.Clear();
                mdisegno.Dispose();
                mdisegno = null;
            }
            // pulisco la lista delle operazioni
            alOperazioni.Clear();

            alListaSimboliSelezionati.Clear();

            alListaHotSpotSpostati.Clear();
            alListaLinkModificati.Clear();

            // pulisco la lista dei punti di un link
            alListaPuntiLink.Clear();
            htListaLink.Clear();
            slListaLayer.Clear();
            // pulisco la lista degli handle che ho generato per la copia
            handleList.Clear();
            // pulisco la lista dei handle dei link eliminati
            slLinkEliminati.Clear();
            // pulisco la lista delle linee dxf
            handleDXF.Clear();

            handleDaChiudere.Clear();
            simboliChiusi.Clear();
            linkTagliati.Clear();
            //pulisco la lista dei prodotti
            listaProdotti.Clear();
            slListaProdottiEliminati.Clear();
            datiHotSpot.Clear();


            aoRigheAggiuntiveCartiglio = null;

            base.Dispose(disposing);

            // Forces a full collection and blocks until pending finalizers have run, so disposing
            // the control can take noticeable time.
            GC.Collect();
            GC.WaitForPendingFinalizers();

        }

        /// <summary>
        /// Creates the MetaDraw surface and wires its mouse, keyboard and change events to the
        /// `disegno_*` handlers. It also builds the status bar with layer, coordinate and action
        /// labels, and the context menu. Paste, group, separate, mark, assign-product and
        /// data-sheet entries start disabled, and the 3D submenu starts hidden and disabled. Menu
        /// texts come from `ProgramHub.LanguageItem` once, at creation, except the two arc entries,
        /// which use literal text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mdisegno = new BTIS.MetaDraw.MetaDraw();
            this.barraStato = new System.Windows.Forms.StatusStrip();
            this.barraStatoLayer = new System.Windows.Forms.ToolStripStatusLabel();
            this.barraStatoCoordinate = new System.Windows.Forms.ToolStripStatusLabel();
            this.baraStatoAzione = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextArco = new System.Windows.Forms.ToolStripMenuItem();
            this.contextModificaArco = new System.Windows.Forms.ToolStripMenuItem();
            this.separatoreArco = new System.Windows.Forms.ToolStripSeparator();
            this.contextTaglia = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCopia = new System.Windows.Forms.ToolStripMenuItem();
            this.contextIncolla = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextRaggruppa = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSepara = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextRuota = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRuota90Orario = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRuota90Antiorario = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRuota180 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRiflettiOrizzontale = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRiflettiVerticale = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllinea = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaOrizzontale = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaOrizzontaleAlto = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaOrizzontaleCentro = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaOrizzontaleBasso = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaVerticale = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaVerticaleSinistra = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaVerticaleCentro = new System.Windows.Forms.ToolStripMenuItem();
            this.contextAllineaVerticaleDestra = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMarca = new System.Windows.Forms.ToolStripMenuItem();
            this.separatoreMarcaHotspot = new System.Windows.Forms.ToolStripSeparator();
            this.contextAssegnaProdotto = new System.Windows.Forms.ToolStripMenuItem();
            this.contextModello3D = new System.Windows.Forms.ToolStripMenuItem();
            this.contextVisualizza3D = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRiceviEmail3D = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDownload3D = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDataSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.contextProprieta = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mdisegno)).BeginInit();
            this.barraStato.SuspendLayout();
            this.cmMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mdisegno
            // 
            this.mdisegno.Location = new System.Drawing.Point(3, 0);
            this.mdisegno.Name = "mdisegno";
            this.mdisegno.Size = new System.Drawing.Size(405, 286);
            this.mdisegno.TabIndex = 0;
            this.mdisegno.TextVAlign = BTIS.MetaDraw.TextVAlign.Center;
            this.mdisegno.Change += new BTIS.MetaDraw.ChangeEventHandler(this.disegno_Change);
            this.mdisegno.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.disegno_MouseWheel);
            this.mdisegno.MouseDown += new System.Windows.Forms.MouseEventHandler(this.disegno_MouseDown);
            this.mdisegno.MouseMove += new System.Windows.Forms.MouseEventHandler(this.disegno_MouseMove);
            this.mdisegno.KeyUp += new System.Windows.Forms.KeyEventHandler(this.disegno_KeyUp);
            this.mdisegno.MouseEnter += new System.EventHandler(this.mdisegno_MouseEnter);
            this.mdisegno.MouseUp += new System.Windows.Forms.MouseEventHandler(this.disegno_MouseUp);
            this.mdisegno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.disegno_KeyDown);
            this.mdisegno.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.disegno_DoubleClick);
            // 
            // barraStato
            // 
            this.barraStato.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.barraStatoLayer,
            this.barraStatoCoordinate,
            this.baraStatoAzione});
            this.barraStato.Location = new System.Drawing.Point(0, 302);
            this.barraStato.Name = "barraStato";
            this.barraStato.Size = new System.Drawing.Size(427, 22);
            this.barraStato.TabIndex = 4;
            this.barraStato.Text = "statusStrip1";
            // 
            // barraStatoLayer
            // 
            this.barraStatoLayer.Name = "barraStatoLayer";
            this.barraStatoLayer.Size = new System.Drawing.Size(0, 17);
            // 
            // barraStatoCoordinate
            // 
            this.barraStatoCoordinate.Name = "barraStatoCoordinate";
            this.barraStatoCoordinate.Size = new System.Drawing.Size(0, 17);
            // 
            // baraStatoAzione
            // 
            this.baraStatoAzione.Name = "baraStatoAzione";
            this.baraStatoAzione.Size = new System.Drawing.Size(0, 17);
            // 
            // cmMenu
            // 
            this.cmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextArco,
            this.contextModificaArco,
            this.separatoreArco,
            this.contextTaglia,
            this.contextCopia,
            this.contextIncolla,
            this.toolStripMenuItem1,
            this.contextRaggruppa,
            this.contextSepara,
            this.toolStripMenuItem2,
            this.contextRuota,
            this.contextRiflettiOrizzontale,
            this.contextRiflettiVerticale,
            this.contextAllinea,
            this.toolStripSeparator1,
            this.contextMarca,
            this.separatoreMarcaHotspot,
            this.contextAssegnaProdotto,
            this.contextModello3D,
            this.contextDataSheet});
            this.cmMenu.Name = "cmMenu";
            this.cmMenu.Size = new System.Drawing.Size(233, 320);
            this.cmMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmMenu_Opening);
            // 
            // contextArco
            // 
            this.contextArco.Name = "contextArco";
            this.contextArco.Size = new System.Drawing.Size(232, 22);
            this.contextArco.Text = "Converti in Arco...";
            this.contextArco.Click += new System.EventHandler(this.contextArco_Click);
            // 
            // contextModificaArco
            // 
            this.contextModificaArco.Name = "contextModificaArco";
            this.contextModificaArco.Size = new System.Drawing.Size(232, 22);
            this.contextModificaArco.Text = "Modifica Arco...";
            this.contextModificaArco.Click += new System.EventHandler(this.contextModificaArco_Click);
            // 
            // separatoreArco
            // 
            this.separatoreArco.Name = "separatoreArco";
            this.separatoreArco.Size = new System.Drawing.Size(229, 6);
            // 
            // contextTaglia
            // 
            this.contextTaglia.Name = "contextTaglia";
            this.contextTaglia.Size = new System.Drawing.Size(232, 22);
            this.contextTaglia.Text = ProgramHub.LanguageItem("MouseMenu.Taglia:testo");
            this.contextTaglia.Click += new System.EventHandler(this.contextTaglia_Click);
            // 
            // contextCopia
            // 
            this.contextCopia.Name = "contextCopia";
            this.contextCopia.Size = new System.Drawing.Size(232, 22);
            this.contextCopia.Text = ProgramHub.LanguageItem("MouseMenu.Copia:testo");
            this.contextCopia.Click += new System.EventHandler(this.contextCopia_Click);
            // 
            // contextIncolla
            // 
            this.contextIncolla.Enabled = false;
            this.contextIncolla.Name = "contextIncolla";
            this.contextIncolla.Size = new System.Drawing.Size(232, 22);
            this.contextIncolla.Text = ProgramHub.LanguageItem("MouseMenu.Incolla:testo");
            this.contextIncolla.Click += new System.EventHandler(this.contextIncolla_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(229, 6);
            // 
            // contextRaggruppa
            // 
            this.contextRaggruppa.Enabled = false;
            this.contextRaggruppa.Name = "contextRaggruppa";
            this.contextRaggruppa.Size = new System.Drawing.Size(232, 22);
            this.contextRaggruppa.Text = ProgramHub.LanguageItem("MouseMenu.Raggruppa:testo");
            this.contextRaggruppa.Click += new System.EventHandler(this.contextRaggruppa_Click);
            // 
            // contextSepara
            // 
            this.contextSepara.Enabled = false;
            this.contextSepara.Name = "contextSepara";
            this.contextSepara.Size = new System.Drawing.Size(232, 22);
            this.contextSepara.Text = ProgramHub.LanguageItem("MouseMenu.Separa:testo");
            this.contextSepara.Click += new System.EventHandler(this.contextSepara_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(229, 6);
            // 
            // contextRuota
            // 
            this.contextRuota.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextRuota90Orario,
            this.contextRuota90Antiorario,
            this.contextRuota180});
            this.contextRuota.Name = "contextRuota";
            this.contextRuota.Size = new System.Drawing.Size(232, 22);
            this.contextRuota.Text = ProgramHub.LanguageItem("MouseMenu.Ruota:testo");
            // 
            // contextRuota90Orario
            // 
            this.contextRuota90Orario.Name = "contextRuota90Orario";
            this.contextRuota90Orario.Size = new System.Drawing.Size(173, 22);
            this.contextRuota90Orario.Text = ProgramHub.LanguageItem("MouseMenu.Ruota90Orario:testo");
            this.contextRuota90Orario.Click += new System.EventHandler(this.contextRuota90Orario_Click);
            // 
            // contextRuota90Antiorario
            // 
            this.contextRuota90Antiorario.Name = "contextRuota90Antiorario";
            this.contextRuota90Antiorario.Size = new System.Drawing.Size(173, 22);
            this.contextRuota90Antiorario.Text = ProgramHub.LanguageItem("MouseMenu.Ruota90Antiorario:testo");
            this.contextRuota90Antiorario.Click += new System.EventHandler(this.contextRuota90Antiorario_Click);
            // 
            // contextRuota180
            // 
            this.contextRuota180.Name = "contextRuota180";
            this.contextRuota180.Size = new System.Drawing.Size(173, 22);
            this.contextRuota180.Text = ProgramHub.LanguageItem("MouseMenu.Ruota180:testo");
            this.contextRuota180.Click += new System.EventHandler(this.contextRuota180_Click);
            // 
            // contextRiflettiOrizzontale
            // 
            this.contextRiflettiOrizzontale.Name = "contextRiflettiOrizzontale";
            this.contextRiflettiOrizzontale.Size = new System.Drawing.Size(232, 22);
            this.contextRiflettiOrizzontale.Text = ProgramHub.LanguageItem("MouseMenu.RiflettiOrizzontale:testo");
            this.contextRiflettiOrizzontale.Click += new System.EventHandler(this.contextRiflettiOrizzontale_Click);
            // 
            // contextRiflettiVerticale
            // 
            this.contextRiflettiVerticale.Name = "contextRiflettiVerticale";
            this.contextRiflettiVerticale.Size = new System.Drawing.Size(232, 22);
            this.contextRiflettiVerticale.Text = ProgramHub.LanguageItem("MouseMenu.RiflettiVerticale:testo");
            this.contextRiflettiVerticale.Click += new System.EventHandler(this.contextRiflettiVerticale_Click);
            // 
            // contextAllinea
            // 
            this.contextAllinea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextAllineaOrizzontale,
            this.contextAllineaVerticale});
            this.contextAllinea.Name = "contextAllinea";
            this.contextAllinea.Size = new System.Drawing.Size(232, 22);
            this.contextAllinea.Text = ProgramHub.LanguageItem("MouseMenu.Allinea:testo");
            // 
            // contextAllineaOrizzontale
            // 
            this.contextAllineaOrizzontale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextAllineaOrizzontaleAlto,
            this.contextAllineaOrizzontaleCentro,
            this.contextAllineaOrizzontaleBasso});
            this.contextAllineaOrizzontale.Name = "contextAllineaOrizzontale";
            this.contextAllineaOrizzontale.Size = new System.Drawing.Size(139, 22);
            this.contextAllineaOrizzontale.Text = ProgramHub.LanguageItem("MouseMenu.AllineaOrizzontale:testo");
            // 
            // contextAllineaOrizzontaleAlto
            // 
            this.contextAllineaOrizzontaleAlto.Name = "contextAllineaOrizzontaleAlto";
            this.contextAllineaOrizzontaleAlto.Size = new System.Drawing.Size(118, 22);
            this.contextAllineaOrizzontaleAlto.Text = ProgramHub.LanguageItem("MouseMenu.AllineaOrizzontaleAlto:testo");
            this.contextAllineaOrizzontaleAlto.Click += new System.EventHandler(this.contextAllineaOrizzontaleAlto_Click);
            // 
            // contextAllineaOrizzontaleCentro
            // 
            this.contextAllineaOrizzontaleCentro.Name = "contextAllineaOrizzontaleCentro";
            this.contextAllineaOrizzontaleCentro.Size = new System.Drawing.Size(118, 22);
            this.contextAllineaOrizzontaleCentro.Text = ProgramHub.LanguageItem("MouseMenu.AllineaOrizzontaleCentro:testo");
            this.contextAllineaOrizzontaleCentro.Click += new System.EventHandler(this.contextAllineaOrizzontaleCentro_Click);
            // 
            // contextAllineaOrizzontaleBasso
            // 
            this.contextAllineaOrizzontaleBasso.Name = "contextAllineaOrizzontaleBasso";
            this.contextAllineaOrizzontaleBasso.Size = new System.Drawing.Size(118, 22);
            this.contextAllineaOrizzontaleBasso.Text = ProgramHub.LanguageItem("MouseMenu.AllineaOrizzontaleBasso:testo");
            this.contextAllineaOrizzontaleBasso.Click += new System.EventHandler(this.contextAllineaOrizzontaleBasso_Click);
            // 
            // contextAllineaVerticale
            // 
            this.contextAllineaVerticale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextAllineaVerticaleSinistra,
            this.contextAllineaVerticaleCentro,
            this.contextAllineaVerticaleDestra});
            this.contextAllineaVerticale.Name = "contextAllineaVerticale";
            this.contextAllineaVerticale.Size = new System.Drawing.Size(139, 22);
            this.contextAllineaVerticale.Text = ProgramHub.LanguageItem("MouseMenu.AllineaVerticale:testo");
            // 
            // contextAllineaVerticaleSinistra
            // 
            this.contextAllineaVerticaleSinistra.Name = "contextAllineaVerticaleSinistra";
            this.contextAllineaVerticaleSinistra.Size = new System.Drawing.Size(120, 22);
            this.contextAllineaVerticaleSinistra.Text = ProgramHub.LanguageItem("MouseMenu.AllineaVerticaleSinistra:testo");
            this.contextAllineaVerticaleSinistra.Click += new System.EventHandler(this.contextAllineaVerticaleSinistra_Click);
            // 
            // contextAllineaVerticaleCentro
            // 
            this.contextAllineaVerticaleCentro.Name = "contextAllineaVerticaleCentro";
            this.contextAllineaVerticaleCentro.Size = new System.Drawing.Size(120, 22);
            this.contextAllineaVerticaleCentro.Text = ProgramHub.LanguageItem("MouseMenu.AllineaVerticaleCentro:testo");
            this.contextAllineaVerticaleCentro.Click += new System.EventHandler(this.contextAllineaVerticaleCentro_Click);
            // 
            // contextAllineaVerticaleDestra
            // 
            this.contextAllineaVerticaleDestra.Name = "contextAllineaVerticaleDestra";
            this.contextAllineaVerticaleDestra.Size = new System.Drawing.Size(120, 22);
            this.contextAllineaVerticaleDestra.Text = ProgramHub.LanguageItem("MouseMenu.AllineaVerticaleDestra:testo");
            this.contextAllineaVerticaleDestra.Click += new System.EventHandler(this.contextAllineaVerticaleDestra_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            // 
            // contextMarca
            // 
            this.contextMarca.Enabled = false;
            this.contextMarca.Name = "contextMarca";
            this.contextMarca.Size = new System.Drawing.Size(232, 22);
            this.contextMarca.Text = ProgramHub.LanguageItem("MouseMenu.HotSpotPrincipale:testo");
            this.contextMarca.Click += new System.EventHandler(this.contextMarca_Click);
            // 
            // separatoreMarcaHotspot
            // 
            this.separatoreMarcaHotspot.Name = "separatoreMarcaHotspot";
            this.separatoreMarcaHotspot.Size = new System.Drawing.Size(229, 6);
            // 
            // contextAssegnaProdotto
            // 
            this.contextAssegnaProdotto.Enabled = false;
            this.contextAssegnaProdotto.Name = "contextAssegnaProdotto";
            this.contextAssegnaProdotto.Size = new System.Drawing.Size(232, 22);
            this.contextAssegnaProdotto.Text = ProgramHub.LanguageItem("MouseMenu.AssegnaProdotto:testo");
            this.contextAssegnaProdotto.Click += new System.EventHandler(this.contextAssegnaProdotto_Click);
            // 
            // contextModello3D
            // 
            this.contextModello3D.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextVisualizza3D,
            this.contextRiceviEmail3D,
            this.contextDownload3D});
            this.contextModello3D.Enabled = false;
            this.contextModello3D.Name = "contextModello3D";
            this.contextModello3D.Size = new System.Drawing.Size(232, 22);
            this.contextModello3D.Text = ProgramHub.LanguageItem("MouseMenu.Modello3D:testo");
            this.contextModello3D.Visible = false;
            // 
            // contextVisualizza3D
            // 
            this.contextVisualizza3D.Name = "contextVisualizza3D";
            this.contextVisualizza3D.Size = new System.Drawing.Size(173, 22);
            this.contextVisualizza3D.Text = ProgramHub.LanguageItem("MouseMenu.contextVisualizza3D:testo");
            this.contextVisualizza3D.Click += new System.EventHandler(this.contextVisualizza3D_Click);
            // 
            // contextRiceviEmail3D
            // 
            this.contextRiceviEmail3D.Name = "contextRiceviEmail3D";
            this.contextRiceviEmail3D.Size = new System.Drawing.Size(173, 22);
            this.contextRiceviEmail3D.Text = ProgramHub.LanguageItem("MouseMenu.contextRiceviEmail3D:testo");
            this.contextRiceviEmail3D.Click += new System.EventHandler(this.contextRiceviEmail3D_Click);
            // 
            // contextDownload3D
            // 
            this.contextDownload3D.Name = "contextDownload3D";
            this.contextDownload3D.Size = new System.Drawing.Size(173, 22);
            this.contextDownload3D.Text = ProgramHub.LanguageItem("MouseMenu.contextDownload3D:testo");
            this.contextDownload3D.Click += new System.EventHandler(this.contextDownload3D_Click);
            // 
            // contextDataSheet
            // 
            this.contextDataSheet.Enabled = false;
            this.contextDataSheet.Name = "contextDataSheet";
            this.contextDataSheet.Size = new System.Drawing.Size(232, 22);
            this.contextDataSheet.Text = ProgramHub.LanguageItem("MouseMenu.DataSheet:testo");
            this.contextDataSheet.Click += new System.EventHandler(this.contextDataSheet_Click);
            // 
            // contextProprieta
            // 
            this.contextProprieta.Name = "contextProprieta";
            this.contextProprieta.Size = new System.Drawing.Size(32, 19);
            // 
            // Disegno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barraStato);
            this.Controls.Add(this.mdisegno);
            this.Name = "Disegno";
            this.Size = new System.Drawing.Size(427, 324);
            this.Load += new System.EventHandler(this.DrawPanel_Load);
            this.Resize += new System.EventHandler(this.DrawPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.mdisegno)).EndInit();
            this.barraStato.ResumeLayout(false);
            this.barraStato.PerformLayout();
            this.cmMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Bit flags meant to be combined with bitwise OR; for example, LEFTDOWN|LEFTUP is 0x6, a
        /// full left click. The values follow the Win32 `mouse_event` flag bits.
        /// </summary>
        [Flags()]
        public enum MouseEventFlags
        {
            LEFTDOWN = 0x2,
            LEFTUP = 0x4,
            MIDDLEDOWN = 0x20,
            MIDDLEUP = 0x40,
            MOVE = 0x1,
            ABSOLUTE = 0x8000,
            RIGHTDOWN = 0x8,
            RIGHTUP = 0x10
        }
        /// <summary>
        /// One extra line of title-block text with a flag saying whether it is shown.
        /// </summary>
        public struct RigaAggiuntivaCartiglio
        {
            public string sRiga;
            public bool bView;
        }

    }

    /// <summary>
    /// One undo entry: what kind of action it was, plus a hashtable of the data needed to reverse
    /// it.
    /// </summary>
    public class AzioneUndo
    {
        private TipoAzioneUndo _auTipo;
        private System.Collections.Hashtable _htDati;
        public TipoAzioneUndo TipoAzione
        {
            get
            {
                return _auTipo;
            }
            set
            {
                _auTipo = value;
            }
        }
        /// <summary>
        /// No setter; the table is created in the constructor, so it is never null and callers fill
        /// it in place.
        /// </summary>
        public System.Collections.Hashtable Dati
        {
            get
            {
                return _htDati;
            }
        }

        public AzioneUndo()
        {
            _htDati = new System.Collections.Hashtable();
        }
    }


    /// <summary>
    /// Read-only snapshot of an object taken for copy and paste: its handle, location, bounds and
    /// ID, all fixed at construction.
    /// </summary>
    internal class OggettoCopia
    {
        private ObjHandle m_ohHandle;
        private System.Drawing.Point m_ptLocation;
        private System.Drawing.Rectangle m_bound;
        private string m_ID;

        public ObjHandle Handle
        {
            get
            {
                return m_ohHandle;
            }
        }
        public System.Drawing.Point Location
        {
            get
            {
                return m_ptLocation;
            }
        }
        public System.Drawing.Rectangle Bound
        {
            get
            {
                return m_bound;
            }
        }
        public string ID
        {
            get
            {
                return m_ID;
            }
        }

        public OggettoCopia(ObjHandle p_ohHandle, System.Drawing.Point p_ptLocation, System.Drawing.Rectangle oBound, string sId)
        {
            m_ohHandle = p_ohHandle;
            m_ptLocation = p_ptLocation;
            m_bound = oBound;
            m_ID = sId;
        }



    }


    /// <summary>
    /// Holds a saved drawing state as a memory stream plus a data string. The stream exists from
    /// construction until `Dispose`.
    /// </summary>
    internal class StatoDisegno : IDisposable
    {
        private System.IO.MemoryStream _msStream;
        private string _sDataString;

        public MemoryStream Stream
        {
            get
            {
                return _msStream;
            }
            set
            {
                _msStream = value;
            }
        }

        public string DataString
        {
            get
            {
                return _sDataString;
            }
            set
            {
                _sDataString = value;
            }
        }


        public StatoDisegno()
        {
            _msStream = new System.IO.MemoryStream();
        }

        #region IDisposable Membri di

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this runs, `Stream` and `DataString` return null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _msStream.Dispose();
            _msStream = null;
            _sDataString = null;
        }

        #endregion


    }


    /// <summary>
    /// Grid spacing as width and height doubles; the parameterless constructor gives 0 and 0.
    /// </summary>
    public class Griglia
    {
        private double width;
        private double height;

        public double Width { get { return width; } set { width = value; } }
        public double Height { get { return height; } set { height = value; } }

        public Griglia() { width = height = 0; }
        public Griglia(double wid, double hei) { width = wid; height = hei; }

        /// <summary>
        /// Returns a new instance on every read, so changing the result never affects other
        /// callers.
        /// </summary>
        public static Griglia Empty { get { return new Griglia(); } }
    }

    /// <summary>
    /// Page margins as four doubles, each 0 by default; the four-value constructor takes them in
    /// left, top, right, bottom order.
    /// </summary>
    public class Margini
    {
        private double left;
        private double right;
        private double top;
        private double bottom;

        public double Left { get { return left; } set { left = value; } }
        public double Top { get { return top; } set { top = value; } }
        public double Right { get { return right; } set { right = value; } }
        public double Bottom { get { return bottom; } set { bottom = value; } }

        public Margini() { left = top = right = bottom = 0; }
        public Margini(double lt, double tp, double rg, double bt) { left = lt; top = tp; right = rg; bottom = bt; }
        /// <summary>
        /// Like `Griglia.Empty`, a fresh zeroed instance each time.
        /// </summary>
        public static Margini Empty { get { return new Margini(); } }

    }
}
