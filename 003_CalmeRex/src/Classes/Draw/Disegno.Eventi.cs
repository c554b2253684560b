/*
 * Handles the MetaDraw canvas's change notifications and the keyboard and mouse events of the
 * Disegno control. Nearly every step works through mdisegno.Current, the canvas's current-object
 * cursor, because MetaDraw property reads and writes act on whatever object is current; many steps
 * therefore save Current, move it and restore it. The change handler tags new objects with layer
 * and ID, snaps moved objects to the grid or to hotspot origins, joins two hotspots into a link
 * over two clicks, and records an undo state through NuovoStato. Arrow keys move the selection one
 * grid step, then run the same follow-up sequence as a mouse move: SpostaDesignazioni,
 * SpostaHotSpots, CercaLinkDiretti, AggiornaCollegamenti. The mouse handlers show coordinates,
 * draw an insertion preview from a back-buffer bitmap, zoom around the pointer and open the
 * context menu, and every handler returns at once while IsRaiseEventEnabled is false.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace CalmeRex.Classes.Draw
{
    public partial class Disegno : System.Windows.Forms.UserControl
    {
        #region Funzioni varie
        /// <summary>
        /// Dispatches one MetaDraw change notification on e.Type. Undo grouping is on for the whole
        /// handler, so the edits made here undo as one step. A canvas exception with code
        /// -2147198502 is swallowed silently; any other is shown in a message box.
        /// </summary>
        private void disegno_Change(object sender, BTIS.MetaDraw.ChangeEventArgs e)
        {

            // Holds the selection count in the AfterSelect branch and the number of saved handles
            // in the Move branch.
            int iCount = 0;

            if (!IsRaiseEventEnabled)
            {
                return;
            }

            try
            {
                // Switched back off after the switch unless bKeepUndoGrouping is set; a return
                // inside the switch skips that reset.
                mdisegno.UndoGrouping = true;
                switch (e.Type)
                {
                    // si verifica quando si seleziona o deseleziona un oggetto
                    case BTIS.MetaDraw.ChangeType.AfterSelect:
                        mdisegno.HitSensitivity = 4; //serve quando si seleziona un link
                        // ObjMove First below makes the first selected object current, so the tag
                        // and type reads that follow apply to it.
                        iCount = mdisegno.get_ObjCount(BTIS.MetaDraw.ObjHandle.SelList);
                        // Both lists are emptied on every selection change, whatever is selected.
                        alListaSimboliSelezionati.Clear();
                        alListaHotSpotSpostati.Clear();
                        mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.First);
                        // Se c'è un solo oggetto selezionato e se non è un componente 
                        if (iCount == 1)
                        {

                            // A single object tagged "ElencoComponenti" stops here, so neither the
                            // link nor the multi-selection handling runs for it.
                            if (mdisegno.get_ObjTags("ElencoComponenti") != null)
                                return;

                            //cancella il testo vuoto del simbolo
                            if (mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Text && mdisegno.Text == null)
                            {

                                // A text object with null Text is removed, and Current is set to
                                // Dwg so later reads don't target the removed handle.
                                mdisegno.RemoveObject(mdisegno.Current);
                                mdisegno.Current = BTIS.MetaDraw.ObjHandle.Dwg;

                                return;
                            }

                            // Property windows switch to link mode only when the selected object's
                            // ID starts with "LINK_".
                            object tag = mdisegno.get_ObjTags("ID");
                            if (tag != null && tag.ToString().StartsWith("LINK_"))
                            {
                                ProgramHub.ControlloProprieta.setFinestreVarieLink(true);
                            }
                            else
                            {
                                ProgramHub.ControlloProprieta.setFinestreVarieLink(false);
                            }


                            //se l'azione è un collegamento tra due hotspot
                            //e se l'oggetto selezionato è un hotspot memorizzo
                            //l'handle dell'oggetto al primo click e procedo a effettuare
                            //il collegamento al secondo click
                            if (action == MDAzioneDisegno.MDAD_CreateLink)
                            {
                                // HS_ and SHS_ ID prefixes mark hotspots, the only objects a link
                                // can start or end on.
                                tag = mdisegno.get_ObjTags("ID");
                                if (tag != null && (tag.ToString().StartsWith("HS_") || tag.ToString().StartsWith("SHS_")))
                                {
                                    //se hostpot di partezza non ha più connessioni disponibili non può collegare nient'altro 
                                    if (bMaxConnUsedFromId((string)tag))
                                    {
                                        // A hotspot whose connections are all used is deselected
                                        // and ignored, so it can be neither the start nor the end
                                        // of a link.
                                        mdisegno.ObjSelected = false;
                                        return;
                                    }
                                    // ohInizioLink equal to 0 means no start is stored yet. The
                                    // first click stores the start and opens an undo group; a
                                    // second click on a different hotspot creates the link and
                                    // closes the group. Clicking the start again changes nothing.
                                    if (ohInizioLink == 0)
                                    {
                                        AbilitaUndoGrouping();
                                        ohInizioLink = mdisegno.Current;
                                    }
                                    else if (ohInizioLink != mdisegno.Current)
                                    {
                                        CreaCollegamento();
                                        DisabilitaUndoGrouping();
                                    }
                                    return;
                                }
                            }
                            //se l'azione è di copia attributi
                            //non devo effettuare altro modo selezione
                            else if (action == MDAzioneDisegno.MDAD_AttributeCopy)
                            {
                                // In attribute-copy mode a single selection only copies attributes
                                // and records the state; the multi-selection pass below is
                                // skipped.
                                CopiaAttributi();
                                NuovoStato();
                                return;
                            }
                        }

                        //gestisco le selezioni multiple
                        ArrayList alOggettiValidi = new ArrayList();
                        // Walks the selection with ObjMove Next until Current becomes Disable,
                        // splitting it into empty-text objects and all others. A single selection
                        // that didn't return above also passes through here.
                        ArrayList alOggettiNonValidi = new ArrayList();
                        mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.First);
                        while (mdisegno.Current != BTIS.MetaDraw.ObjHandle.Disable)
                        {
                            //i testi dei simboli non possono essere selezionati singolarmente
                            //elimino dalla lista degli oggetti selezionati
                            //controllo nel ciclo successivo
                            if (mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Text && mdisegno.Text == null)
                            {
                                alOggettiNonValidi.Add(mdisegno.Current);
                            }
                            else
                            {
                                alOggettiValidi.Add(mdisegno.Current);
                            }
                            mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.Next);
                        }

                        // gli oggetti non validi li elimino se presenti
                        foreach (BTIS.MetaDraw.ObjHandle ohHandle in alOggettiNonValidi)
                        {
                            // Removal runs after the walk rather than inside it, so the Next
                            // traversal covers an unchanged selection; the kept handles are then
                            // reselected.
                            mdisegno.RemoveObject(ohHandle);
                        }

                        SelezionaListaHandle(alOggettiValidi);

                        break;

                    // si verifica quando si inserisce un nuovo oggetto grafico
                    case BTIS.MetaDraw.ChangeType.InsertObject:
                    // InsertObject and AfterInsert share this code; only AfterInsert sets the Nome
                    // tag, builds dimension labels and records a new state.
                    case BTIS.MetaDraw.ChangeType.AfterInsert:
                        //NASCONDO IN LAYERS INVISIBILI
                        if (!LayerCorrente.Visibile)
                        {
                            // The object is removed when the current layer is hidden, and no
                            // tags are written afterwards.
                            mdisegno.RemoveObject(mdisegno.Current);
                            break;
                        }
                        //salvo il numero del Layer corrente
                        mdisegno.set_ObjTags("Layer", LayerCorrente.Id);

                        // genero id per ogni oggetto creato
                        if (e.Type == BTIS.MetaDraw.ChangeType.AfterInsert)
                        {

                            // Current can be Disable here, in which case only the mode change and
                            // NuovoStato below run.
                            if (mdisegno.Current != BTIS.MetaDraw.ObjHandle.Disable)
                            {
                                // Each inserted object gets a transparent fill and a "Nome" tag
                                // holding its object type name.
                                mdisegno.FillStyle = BTIS.MetaDraw.FillStyle.Transparent;
                                mdisegno.set_ObjTags("Nome", mdisegno.ObjType.ToString());
                                //se è una quota genero una linea e il suo testo
                                if (mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Dim)
                                {
                                    // A dimension gets a linked text label showing its length: the
                                    // diagonal of its bounding box, divided by unita and ratio and
                                    // rounded to two decimals. For example, bounds of 300 by 400
                                    // give 500, which shows as "50.00" with unita 10 and ratio 1.
                                    // Both IDs hash the object number joined with the current OLE
                                    // Automation date, and the DIM_ and DIM_QUOTA_ prefixes tell
                                    // line and label apart.
                                    BTIS.MetaDraw.ObjHandle ohDim = mdisegno.Current;
                                    string tmpIDDim = "DIM_" + SelvaTec.SecurityEngine.MD5Calc.CalculateMD5Hash(mdisegno.ObjNumber.ToString() + DateTime.Now.ToOADate().ToString());
                                    string tmpIDText = "DIM_QUOTA_" + SelvaTec.SecurityEngine.MD5Calc.CalculateMD5Hash(mdisegno.ObjNumber.ToString() + DateTime.Now.ToOADate().ToString());
                                    Rectangle rLine = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
                                    double iLenLine = Math.Sqrt(Math.Pow(rLine.Right - rLine.Left, 2) + Math.Pow(rLine.Bottom - rLine.Top, 2));

                                    // AddObject makes the new text object current, so the text
                                    // settings and tags below apply to the label.
                                    mdisegno.AddObject(BTIS.MetaDraw.ObjectTypes.Text);
                                    mdisegno.TextStyle = BTIS.MetaDraw.TextStyle.Opaque;
                                    mdisegno.Text = String.Format("{0:0.00}", Math.Round(iLenLine / unita / ratio, 2));
                                    mdisegno.TextHAlign = BTIS.MetaDraw.TextHAlign.Center;
                                    mdisegno.TextVAlign = BTIS.MetaDraw.TextVAlign.Center;
                                    mdisegno.set_ObjTags("Layer", LayerCorrente.Id);
                                    mdisegno.set_ObjTags("ID", tmpIDText);
                                    // The label handle is kept, then Current returns to the
                                    // dimension so that LinkLabel, the Selectable flag and the
                                    // dimension's own tags are set on it.
                                    BTIS.MetaDraw.ObjHandle ohText = mdisegno.Current;
                                    mdisegno.Current = ohDim;
                                    mdisegno.LinkLabel = ohText;
                                    // Selectable is OR-ed in, so the status bits already set are
                                    // kept.
                                    mdisegno.ObjStatus |= BTIS.MetaDraw.ObjStatus.Selectable;
                                    mdisegno.set_ObjTags("Layer", LayerCorrente.Id);
                                    mdisegno.set_ObjTags("ID", tmpIDDim);

                                }

                                //disabilito i gruppi di UndoRedo per semplificare il redo
                                if (mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Text)
                                {
                                    // Inserted text is refreshed and closes the undo group, so it
                                    // forms its own undo step.
                                    mdisegno.Refresh();
                                    DisabilitaUndoGrouping();
                                }

                            }
                            //si comporta come FreeHand
                            ProgramHub.ControlloComandi.ModoSelect(false);
                            NuovoStato();
                        }


                        break;

                    // Move, MoveComplete and Change share one case; each branch below tests e.Type
                    // itself, and the property panel update at the end runs for all three.
                    case BTIS.MetaDraw.ChangeType.Move:

                    case BTIS.MetaDraw.ChangeType.MoveComplete:

                    case BTIS.MetaDraw.ChangeType.Change:
                        // vettore handle oggetti spostati...
                        // Che inserisco in un vettore

                        // a seconda di quale evento effettivamente lancia il codice copio
                        // i dati in una struttura temporanea e verifico lo spostamento corretto
                        // a seconda del tipo di oggetto prima di riposizionarlo sullo schermo,
                        // ora posso spostare gruppi di oggetti ma gli hotspot e i relativi
                        // simboli subiscono spostamenti non corretti perchè il controllo avviene su ogni oggetto
                        // separatamente!



                        // se l'evento è di spostamento riallineo gli oggetti
                        if (e.Type == BTIS.MetaDraw.ChangeType.Move)
                        {
                            // SalvaSelezione fills currentHandleList and returns its length. The
                            // selection is then emptied so each handle can be made current and
                            // re-bounded one at a time. RipristinaSelezione restores it after the
                            // loop.
                            iCount = SalvaSelezione();
                            SvuotaSelezione();
                            for (int i = 0; i < iCount; i++)
                            {

                                mdisegno.Current = (BTIS.MetaDraw.ObjHandle)currentHandleList[i];

                                Rectangle rRet = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);

                                object tag = mdisegno.get_ObjTags("ID");
                                if (tag != null)
                                {
                                    if (tag.ToString().StartsWith("HS_"))
                                    {
                                        // A hotspot (HS_) is snapped by its centre, and the corner
                                        // is then placed one radius (raggioHS times scala) up and
                                        // left of it. For example, 10 by 10 bounds at (95,95) give
                                        // centre (100,100); if the snap returns (100,100) and the
                                        // radius is 5, the corner stays at (95,95).
                                        System.Drawing.Point p = new Point(rRet.X + rRet.Width / 2, rRet.Y + rRet.Height / 2);
                                        p = SnapToGrid(p, false);
                                        rRet.Location = new Point(p.X - (int)(raggioHS * scala), p.Y - (int)(raggioHS * scala));
                                    }
                                    // "Origine" holds a point as text, parsed by XYToPoint;
                                    // without the tag ptOrigine stays Point.Empty.
                                    object objOrigine = mdisegno.get_ObjTags("Origine");
                                    Point ptOrigine = Point.Empty;
                                    string sTipoId = sGetIdType(tag.ToString());
                                    if (objOrigine != null)
                                        ptOrigine = CalmeRex.Classes.Utils.GraphicUtils.XYToPoint(objOrigine.ToString());

                                    // A symbol with an origin is aligned through SnapHotSpot, so
                                    // its hotspot position decides the snap. Other tagged objects
                                    // are snapped by their top-left corner, except hotspots: HS_
                                    // was already snapped by centre and SHS_ is not snapped.
                                    if (sTipoId.Equals("SYM_") && ptOrigine != Point.Empty)
                                    {
                                        rRet.Location = SnapHotSpot(rRet.Location, ptOrigine);
                                    }
                                    else if (!sTipoId.Equals("HS_") && !sTipoId.Equals("SHS_"))
                                    {
                                        rRet.Location = SnapToGrid(rRet.Location, false);
                                    }
                                    // In the symbol editor the snapped bounds are never written
                                    // back, so objects keep the position the mouse gave them.
                                    if (!ProgramHub.DisegnoCorrente.IsEditorSimboli)
                                        mdisegno.ObjSetBounds(rRet, BTIS.MetaDraw.CoordType.Logical);
                                }
                                else
                                {
                                    // Objects with no ID tag are snapped by their top-left corner,
                                    // again only outside the symbol editor.
                                    if (!ProgramHub.DisegnoCorrente.IsEditorSimboli)
                                    {
                                        rRet.Location = SnapToGrid(rRet.Location, false);
                                        mdisegno.ObjSetBounds(rRet, BTIS.MetaDraw.CoordType.Logical);
                                    }
                                }

                            }
                            // The selection is restored before the follow-up routines run. The
                            // order is designations, hotspots, direct links, then connections, and
                            // the state is recorded last so it holds all of these updates.
                            RipristinaSelezione();
                            SpostaDesignazioni();
                            SpostaHotSpots();
                            CercaLinkDiretti();
                            AggiornaCollegamenti();
                            NuovoStato();
                        }



                        if (e.Type == BTIS.MetaDraw.ChangeType.MoveComplete)
                        {
                            
                            // After a drag of a single LINK_ object, its end points are moved back
                            // onto its start and end hotspots. htListaLink is keyed by the link's
                            // ID tag.
                            if (mdisegno.get_ObjCount(BTIS.MetaDraw.ObjHandle.SelList) == 1)
                            {
                                object tag = mdisegno.get_ObjTags("ID");
                                if (tag != null && tag.ToString().StartsWith("LINK_"))
                                {
                                    Link lTemp = (Link)htListaLink[tag];
                                    BTIS.MetaDraw.ObjHandle ohOrigine;
                                    Rectangle rRet;
                                    if (lTemp == null)
                                    {
                                        // A link with no entry in htListaLink raises a warning and
                                        // is deleted through Cancella.
                                        ProgramHub.Alert("MessageBox.linkCorrotto:testo", MDMessagebox.MDM_Warning);
                                        Cancella();
                                    }
                                    else
                                    {
                                        // ObjGetParams(0, 0) gives the link's point count, and
                                        // ObjGetParams(0, n) gives its points.
                                        int iNumPunti = (int)mdisegno.ObjGetParams(0, 0);
                                        Point[] pArrayPunti = (Point[])mdisegno.ObjGetParams(0, iNumPunti);
                                        ohOrigine = mdisegno.Current;
                                        // FindObjectTags makes the matching hotspot current. The
                                        // top-left corner of its bounds plus one radius gives the
                                        // hotspot centre, which becomes the first point; the end
                                        // hotspot gives the last point the same way.
                                        mdisegno.FindObjectTags("ID", lTemp.Start, BTIS.MetaDraw.FindTagsFlags.Deleted);
                                        rRet = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
                                        pArrayPunti[0] = new Point(rRet.X + (int)(raggioHS * scala), rRet.Y + (int)(raggioHS * scala));
                                        mdisegno.FindObjectTags("ID", lTemp.End, BTIS.MetaDraw.FindTagsFlags.Deleted);
                                        rRet = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
                                        pArrayPunti[iNumPunti - 1] = new Point(rRet.X + (int)(raggioHS * scala), rRet.Y + (int)(raggioHS * scala));
                                        pArrayPunti = FixCollegamento(pArrayPunti);
                                        // FixCollegamento can change the point count, so Current
                                        // is set back to the link and the new array length is what
                                        // gets written.
                                        mdisegno.Current = ohOrigine;
                                        mdisegno.ObjSetParams(0, pArrayPunti.Length, pArrayPunti);

                                    }

                                }
                            }
                            //salva el'ultimo stato
                            NuovoStato();

                        }

                        if (e.Type == BTIS.MetaDraw.ChangeType.Change)
                        {
                            // per editare la quota
                            if (mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Dim && mdisegno.LinkLabel != BTIS.MetaDraw.ObjHandle.Disable)
                            {
                                //calcolo la distanza dei perni finali
                                Rectangle rLine = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
                                double iLenLine = Math.Sqrt(Math.Pow(rLine.Right - rLine.Left, 2) + Math.Pow(rLine.Bottom - rLine.Top, 2));

                                //scrivo nel testo della quota la lunghezza esatta
                                BTIS.MetaDraw.ObjHandle oh = mdisegno.Current;
                                // Current is moved to the label to set its text, then back to the
                                // dimension.
                                mdisegno.Current = mdisegno.LinkLabel;
                                mdisegno.Text = String.Format("{0:0.00}", Math.Round(iLenLine / unita / ratio, 2));
                                mdisegno.Current = oh;

                            }
                            // Only changes made in NormalText edit mode record a new undo state
                            // here.
                            if (mdisegno.EditMode == BTIS.MetaDraw.EditMode.NormalText)
                            {
                                NuovoStato();
                            }

                        }
                        // The property panel refreshes for any non-empty selection after a move,
                        // drag end or change.
                        if (mdisegno.get_ObjCount(BTIS.MetaDraw.ObjHandle.SelList) > 0)
                            ProgramHub.MostraProprieta();
                        break;

                    case BTIS.MetaDraw.ChangeType.OwnerDrawObject:
                        // Owner-drawn objects get the current layer and an ID hashed from the
                        // object number and the current OLE Automation date, with no type prefix.
                        mdisegno.set_ObjTags("Layer", LayerCorrente.Id);
                        // imposta id univoco di 32 bit se l'oggetto è di nuova inserzione
                        mdisegno.set_ObjTags("ID", SelvaTec.SecurityEngine.MD5Calc.CalculateMD5Hash(mdisegno.ObjNumber.ToString() + DateTime.Now.ToOADate().ToString()));
                        NuovoStato();
                        break;

                    // Opening an object (double-click) is ignored while working is set. Parts
                    // lists, diagrams and title blocks each cancel the open state and run their
                    // own action instead.
                    case BTIS.MetaDraw.ChangeType.Opened:
                        //se stiamo già effettuando un'operazione ignoriamo
                        if (working)
                            return;


                        //se e' una lista di materiali
                        if (mdisegno.get_ObjTags("DistintaMateriali") != null)
                        {
                            mdisegno.ObjOpened = false;
                            return;
                        }

                        //se è un diagramma lo apro
                        if (mdisegno.get_ObjTags("Diagramma") != null)
                        {
                            mdisegno.ObjOpened = false;
                            Rectangle rDiagram = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
                            // The diagram opens, with the bounds of its object on the canvas, only
                            // when sSetDiagramLocation returns a non-empty location.
                            string sLoc = ProgramHub.sSetDiagramLocation(mdisegno);
                            if (!sLoc.Equals(""))
                            {
                                ProgramHub.CmdApriDiagramma(sLoc, true, rDiagram);

                            }
                            return;
                        }

                        //se è un cartiglio
                        if (mdisegno.get_ObjTags("Cartiglio") != null)
                        {
                            mdisegno.ObjOpened = false;
                            // The title-block dialog is modal and disposed after it closes;
                            // RefreshCartiglio then redraws the title block.
                            using (CalmeRex.Forms.FormCartiglio fC = new Forms.FormCartiglio())
                            {
                                fC.ShowDialog(this);
                            }
                            RefreshCartiglio();
                            return;
                        }

                        object id = mdisegno.get_ObjTags("ID");


                        // A stored ultimoLinkAperto becomes current and is cleared to 0. Without
                        // one, a plain line cannot be opened and is also deselected.
                        if (ultimoLinkAperto != BTIS.MetaDraw.ObjHandle.Disable)
                        {
                            mdisegno.Current = ultimoLinkAperto;
                            ultimoLinkAperto = 0;
                        }
                        else
                            if (mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Line)
                        {
                            mdisegno.ObjOpened = false;
                            mdisegno.ObjSelected = false;
                            return;
                        }

                        // Objects on any layer other than the current one cannot be opened or stay
                        // selected; the Layer tag is converted to int for the comparison.
                        if (Convert.ToInt32(mdisegno.get_ObjTags("Layer")) != LayerCorrente.Id)
                        {
                            mdisegno.ObjOpened = false;
                            mdisegno.ObjSelected = false;
                            return;
                        }

                        break;

                    // evento lanciato quando si deseleziona
                    case BTIS.MetaDraw.ChangeType.AfterDeselect:
                        // After a deselect, Current is set back to the drawing itself before the
                        // state is recorded.
                        mdisegno.Current = BTIS.MetaDraw.ObjHandle.Dwg;
                        NuovoStato();
                        break;
                }
                if (!bKeepUndoGrouping)
                    mdisegno.UndoGrouping = false;
            }
            catch (BTIS.MetaDraw.CMetaDrawException mdException)
            {
                //codice di errore non noto quando si modifica il testo di un simbolo
                if (-2147198502 != mdException.Code)
                {
                    // The message box shows the exception message and stack trace, with the
                    // numeric code as its caption.
                    MessageBox.Show(mdException.Message + "\n" + mdException.StackTrace, mdException.Code.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }


        }

        /// <summary>
        /// ritorna true se l'oggetto con l'id indicato (tipicamente un hotspot) ha già utilizzato
        /// tutte le connessioni disponibili
        /// </summary>
        bool bMaxConnUsedFromId(string sId)
        {
            // Only an ID that matches exactly one object is checked. No match, or several matches,
            // returns false, meaning connections are free. Current is restored because both the
            // search and bMaxConnUsed move it.
            bool bValido = false;
            BTIS.MetaDraw.ObjHandle ohOriginale = mdisegno.Current;
            int iCount = mdisegno.FindObjectTags("ID", sId, BTIS.MetaDraw.FindTagsFlags.Deleted);
            if (iCount == 1)
                bValido = bMaxConnUsed(mdisegno.Current);

            mdisegno.Current = ohOriginale;

            return bValido;
        }

        /// <summary>
        /// controlla se l'handle ha già utilizzato tutte le connessioni disponibili, ritorna false solo se ha ancora connessioni libere.
        /// </summary>
        bool bMaxConnUsed(BTIS.MetaDraw.ObjHandle ohHandle)
        {
            // Starts from true, so a Disable handle or a missing connection tag counts as full.
            // For example, max 2 with 1 used gives false, and 2 used gives true. The tags are cast
            // straight to int, so they must hold boxed ints. Current is left on ohHandle.
            bool bValido = true;
            int iMaxConn = 0;
            mdisegno.Current = ohHandle;
            if (mdisegno.Current != BTIS.MetaDraw.ObjHandle.Disable)
                if (mdisegno.get_ObjTags("NumeroConnessioniMax") != null && mdisegno.get_ObjTags("NumeroConnessioniUtilizzate") != null)
                {
                    iMaxConn = (int)mdisegno.get_ObjTags("NumeroConnessioniMax");
                    if ((int)mdisegno.get_ObjTags("NumeroConnessioniUtilizzate") < iMaxConn)
                        bValido = false;

                }


            return bValido;

        }



        /// <summary>
        /// Removes one handle while keeping the user's selection: the selection is saved, the
        /// handle removed if valid, everything deselected, and the saved selection restored.
        /// </summary>
        void RemoveHandle(BTIS.MetaDraw.ObjHandle ohToDelete)
        {

            SalvaSelezione();
            mdisegno.Current = ohToDelete;
            if (mdisegno.Current != BTIS.MetaDraw.ObjHandle.Disable)
                mdisegno.RemoveObject(mdisegno.Current);

            DeselezionaTutto(mdisegno);
            RipristinaSelezione();
        }

        /// <summary>
        /// Alla pressione di CTRL zooma col mouse, altrimenti si muove solo con la manopola
        /// </summary>
        private void disegno_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!IsRaiseEventEnabled)
            {
                return;
            }

            // Any key release turns off Ctrl-wheel zooming, which KeyDown turns on. F11 here pairs
            // with the KeyDown F11 case, which passes false.
            bZoomMouse = false;
            switch (e.KeyCode)
            {
                case Keys.F11:
                    NascondiGriglia(true);
                    break;
            }

        }


        /// <summary>
        /// gestisco oltre alla pressione del tasto canc per cancellare sul formthiss
        /// </summary>
        private void disegno_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!IsRaiseEventEnabled)
                return;

            // Only Ctrl on its own enables pointer-centred zoom; Ctrl with Shift or Alt does not.
            if (Control.ModifierKeys == Keys.Control)
            {
                bZoomMouse = true;
            }


            switch (e.KeyCode)
            {
                case Keys.Delete:
                    Cancella();
                    break;

                case Keys.Escape:
                    // Escape drops the last object, clears the current action and returns to
                    // select mode.
                    ultimoOggetto = BTIS.MetaDraw.ObjHandle.Disable;
                    Azione = MDAzioneDisegno.MDAD_Null;
                    ProgramHub.ControlloComandi.ModoSelect(true);
                    break;

                case Keys.N:
                    if (e.Control)
                        ProgramHub.CmdNuovoProgetto();
                    break;

                case Keys.P:
                    if (e.Control)
                        EditProprieta();
                    break;

                case Keys.C:
                    if (e.Control)
                        Copia();
                    break;

                case Keys.V:
                    // IsWorking blocks re-entry while a paste is running. V without Ctrl still
                    // sets and clears the flag but pastes nothing.
                    if (IsWorking) return;
                    IsWorking = true;
                    if (e.Control)
                    {
                        Incolla(MDIncollaSpeciale.MDIS_Attributi);
                    }
                    IsWorking = false;
                    break;

                case Keys.X:
                    if (e.Control)
                    {
                        // Cut is a copy followed by a delete of the same selection.
                        Copia();
                        Cancella();
                    }
                    break;

                case Keys.Y:
                    // Ctrl+Y steps the undo history forward by 1, and Ctrl+Z steps it back by 1.
                    if (e.Control)
                        UndoRedo(1);
                    break;

                case Keys.Z:
                    if (e.Control)
                        UndoRedo(-1);
                    break;

                case Keys.F4:
                    if (e.Control)
                    {
                        ProgramHub.CmdChiudiDisegno();
                    }
                    break;

                case Keys.F11:
                    NascondiGriglia(false);
                    break;
                case Keys.F12:
                    // Ctrl+Shift+F12 prints, and Ctrl+F12 alone calls CmdApri(true).
                    if (e.Control)
                        if (e.Shift)
                            ProgramHub.CmdStampa();
                        else
                            ProgramHub.CmdApri(true);
                    break;
                case Keys.PageUp:

                case Keys.PageDown:
                    //la paginazione avviene solamente se l'istanza del disegno non sia quella dell'editor di simboli
                    if (!e.Control || ProgramHub.DisegnoCorrente.IsEditorSimboli)
                        break;
                    // Ctrl+PageUp or Ctrl+PageDown cycles through the open drawings in the key
                    // order of DisegniAperti. Adding the array length keeps the modulo
                    // non-negative. With 3 drawings and the current one at index 0, PageDown picks
                    // (3-1)%3 = 2 and PageUp picks (3+1)%3 = 1. If no entry matches the current
                    // drawing, nothing changes.
                    object[] arrayDisegno = new object[ProgramHub.DisegniAperti.Keys.Count];
                    ProgramHub.DisegniAperti.Keys.CopyTo(arrayDisegno, 0);
                    for (int index = 0; index < arrayDisegno.Length; index++)
                    {
                        if (ProgramHub.DisegniAperti[arrayDisegno[index]] != ProgramHub.DisegnoCorrente)
                            continue;
                        int iTemp = index + arrayDisegno.Length;
                        Disegno disNuovo = null;
                        if (e.KeyCode == Keys.PageDown)
                        {
                            disNuovo = (Disegno)ProgramHub.DisegniAperti[arrayDisegno[(iTemp - 1) % arrayDisegno.Length]];
                        }
                        if (e.KeyCode == Keys.PageUp)
                        {
                            disNuovo = (Disegno)ProgramHub.DisegniAperti[arrayDisegno[(iTemp + 1) % arrayDisegno.Length]];
                        }
                        ProgramHub.DisegnoCorrente = disNuovo;
                        break;
                    }
                    break;
                // Arrow keys nudge the selection one grid step inside one undo group. IsWorking
                // stops a held key from starting a nudge while the previous one is still running.
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                    //evita il trascinamento se si sta già muovendo un oggetto sfruttando la pressione dei tasti con un'altro handle
                    if (IsWorking)
                        return;
                    IsWorking = true;
                    AbilitaUndoGrouping();
                    bool bForceGrid = true;
                    //non utilizzare snap per la griglia nell'editor di simboli
                    if (ProgramHub.DisegnoCorrente.IsEditorSimboli)
                        bForceGrid = false;
                    try
                    {
                        SalvaSelezione();

                        //hashtable di appoggio per i link delle connessioni
                        Hashtable htListaLinkTemp = new Hashtable();
                        htListaLinkTemp.Clear();
                        SvuotaSelezione();

                        //recupero sotto oggeti
                        ArrayList altemp = new ArrayList();
                        // Handles returned by alRecuperaHandleNNSel for the saved selection are
                        // merged with the selection itself without duplicates, so every object
                        // moves once.
                        altemp = alRecuperaHandleNNSel(currentHandleList);

                        foreach (BTIS.MetaDraw.ObjHandle ohtemp in currentHandleList)
                        {
                            if (!altemp.Contains(ohtemp))
                            {
                                altemp.Add(ohtemp);
                            }
                        }

                        for (int iCount = 0; iCount < altemp.Count; iCount++)
                        {
                            mdisegno.Current = (BTIS.MetaDraw.ObjHandle)altemp[iCount];
                            Rectangle rRet1 = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);



                            object tag = mdisegno.get_ObjTags("ID");
                            if (tag != null && tag.ToString().StartsWith("LINK_") && htListaLink.ContainsKey(tag) && !htListaLinkTemp.ContainsKey(tag))
                            {
                                htListaLinkTemp.Clear();
                                htListaLinkTemp.Add(tag, htListaLink[tag]);
                            }


                            // A hotspot moves by its centre, and its corner is then placed one
                            // radius away, as in the mouse-move case.
                            if (tag != null && tag.ToString().StartsWith("HS_"))
                            {


                                //tolgo il raggio e aggancio l'Hs alla griglia
                                System.Drawing.Point p = new Point(rRet1.X + rRet1.Width / 2, rRet1.Y + rRet1.Height / 2);
                                if (e.KeyCode == Keys.Up)
                                    p = MoveOnGrid(p, 'U', bForceGrid);
                                if (e.KeyCode == Keys.Down)
                                    p = MoveOnGrid(p, 'D', bForceGrid);
                                if (e.KeyCode == Keys.Left)
                                    p = MoveOnGrid(p, 'L', bForceGrid);
                                if (e.KeyCode == Keys.Right)
                                    p = MoveOnGrid(p, 'R', bForceGrid);

                                rRet1.Location = new Point(p.X - (int)(raggioHS * scala), p.Y - (int)(raggioHS * scala));

                            }
                            else
                            {
                                //se è un simbolo calcolo l'allineamento per l'hotspot
                                // non posso più allineare solo individualmente l'hotspot perchè il movimento è di gruppo 
                                // allineo i gruppi se vngono spostati con la freccia singolarmente è il simbolo sposterà a seguire gli hotspot
                                if (tag != null && tag.ToString().StartsWith("SYM_") && mdisegno.get_ObjTags("Origine") != null)
                                {
                                    Point ptOrigine = CalmeRex.Classes.Utils.GraphicUtils.XYToPoint(mdisegno.get_ObjTags("Origine").ToString());
                                    rRet1.Location = SnapHotSpot(rRet1.Location, ptOrigine);
                                    if (ptOrigine.X > 0 || ptOrigine.Y > 0)
                                        bForceGrid = false;
                                }

                                if (e.KeyCode == Keys.Up)
                                    rRet1.Location = MoveOnGrid(rRet1.Location, 'U', bForceGrid);
                                if (e.KeyCode == Keys.Down)
                                    rRet1.Location = MoveOnGrid(rRet1.Location, 'D', bForceGrid);
                                if (e.KeyCode == Keys.Left)
                                    rRet1.Location = MoveOnGrid(rRet1.Location, 'L', bForceGrid);
                                if (e.KeyCode == Keys.Right)
                                    rRet1.Location = MoveOnGrid(rRet1.Location, 'R', bForceGrid);
                            }
                            // Unlike the mouse-move path, the new bounds are written even in the
                            // symbol editor, where only grid forcing is off.
                            mdisegno.ObjSetBounds(rRet1, BTIS.MetaDraw.CoordType.Logical);
                        }

                        RipristinaSelezione();

                        // The selection is saved again so the follow-up routines see the list
                        // after the move, then restored.
                        SalvaSelezione();
                        SpostaDesignazioni();
                        SpostaHotSpots();
                        CercaLinkDiretti();
                        AggiornaCollegamenti();
                        RipristinaSelezione();
                        IsWorking = false;
                        NuovoStato();
                        DisabilitaUndoGrouping();
                    }
                    catch (Exception)
                    {

                    }
                    // Cleared here too, so an exception inside the block does not leave the arrow
                    // keys blocked.
                    IsWorking = false;
                    break;
            }

        }


        /// <summary>
        /// funzione di mouse move per il disegno e l'editor di stampa.
        /// </summary>
        private void disegno_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!IsRaiseEventEnabled)
            {
                return;
            }
            // Any movement sets dragged, so the next right-button release does not open the
            // context menu.
            dragged = true; // con un semplice click non si apre il contesto

            System.Drawing.Point pmove = mdisegno.ClientToLogic(new System.Drawing.Point(e.X, e.Y));
            // MousePos keeps the logical point before the Y inversion. The status bar shows it
            // divided by ratio times unita, rounded to two decimals: X 1234 with ratio 1 and unita
            // 10 shows 123.4.
            MousePos = pmove;
            pmove = InvertiY(pmove);
            barraStatoCoordinate.Text = "X: " + Math.Round(pmove.X / (ratio * unita), 2) + "; Y: " + Math.Round(pmove.Y / (ratio * unita), 2);

            //mostra dimensioni oggetto selezionato
            if (mdisegno.get_ObjCount(BTIS.MetaDraw.ObjHandle.SelList) == 1)
            {
                // With one object selected, its logical width and height are appended, using the
                // same scaling.
                mdisegno.Current = BTIS.MetaDraw.ObjHandle.SelList;
                Rectangle rDimesioni = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.Logical);
                barraStatoCoordinate.Text += " - " + Math.Round(rDimesioni.Width / (ratio * unita), 2) + "x" + Math.Round(rDimesioni.Height / (ratio * unita), 2) + " - ";

            }

            //se ho un editor aperto e sono in modalità inserisci oggetto mostro l'anteprima
            if (action == MDAzioneDisegno.MDAD_InsertBitmap || action == MDAzioneDisegno.MDAD_InsertSymbol || action == MDAzioneDisegno.MDAD_InsertDxf)
            {
                int iWidth = 0;
                int iHeight = 0;
                bool bNoDimension = false;
                mdisegno.PointToScreen(new Point(mdisegno.Left, mdisegno.Top));
                switch (action)
                {
                    case MDAzioneDisegno.MDAD_InsertSymbol:
                        // A symbol's preview size is scaled by scala and by the client-to-logical
                        // ratio of the canvas, then clamped to the canvas client size. For
                        // example, if PicWidth 1000 maps to 500 client pixels, a width of 40 at
                        // scala 1 gives 20.
                        int totWidthCanvasViewPort = mdisegno.LogicToClientX(mdisegno.PicWidth);
                        int totHeightCanvasViewPort = mdisegno.LogicToClientY(mdisegno.PicHeight);
                        iWidth = (int)((double)DimensioniOggettoDaInserire.Width * scala * (double)(totWidthCanvasViewPort) / mdisegno.PicWidth);
                        iHeight = (int)((double)DimensioniOggettoDaInserire.Height * scala * (double)(totHeightCanvasViewPort) / mdisegno.PicHeight);
                        if (iWidth > totWidthCanvasViewPort)
                            iWidth = totWidthCanvasViewPort;

                        if (iHeight > totHeightCanvasViewPort)
                            iHeight = totHeightCanvasViewPort;

                        break;

                    case MDAzioneDisegno.MDAD_InsertDxf:
                        // A DXF preview uses integer arithmetic with no scala factor and no clamp.
                        int totWidthPic = mdisegno.LogicToClientX(mdisegno.PicWidth);
                        int totHeightPic = mdisegno.LogicToClientY(mdisegno.PicHeight);
                        iWidth = ((DimensioniOggettoDaInserire.Width) * totWidthPic) / mdisegno.PicWidth;
                        iHeight = ((DimensioniOggettoDaInserire.Height) * totHeightPic) / mdisegno.PicHeight;
                        break;

                    case MDAzioneDisegno.MDAD_InsertBitmap:
                        // A bitmap preview is scaled by the zoom factor alone.
                        iWidth = (int)(DimensioniOggettoDaInserire.Width * mdisegno.ZoomFactor);
                        iHeight = (int)(DimensioniOggettoDaInserire.Height * mdisegno.ZoomFactor);
                        break;

                }


                // A missing or zero size falls back to 100 and draws two lines instead of a
                // rectangle.
                if (iWidth < 1 || iHeight < 1)
                {
                    iWidth = iHeight = 100;
                    bNoDimension = true;
                }

                //la bitmap permette il refresh per gli inserimenti successivi con il mousemove
                if (bmpBackBuffer == null)
                {
                    //creo una bitmap di copia e una grafica di disegno
                    bmpBackBuffer = new Bitmap(iWidth + 4, iHeight + 4);
                    gBackBuffer = Graphics.FromImage(bmpBackBuffer);

                    //recupero il disegno dall'applicazione e in bitbalt copio nel controllo grafico che disponiamo
                    srcDC = GetDC(mdisegno.Handle);
                    bmpDC = gBackBuffer.GetHdc();
                    BitBlt(bmpDC, 0, 0, bmpBackBuffer.Width, bmpBackBuffer.Height, srcDC, e.X - 2, e.Y - 2, 0xCC0020);
                }
                else
                {
                    //azzero la bitmap precedente e copio nuovamente il punto
                    BitBlt(srcDC, ultimoPunto.X - 2, ultimoPunto.Y - 2, bmpBackBuffer.Width, bmpBackBuffer.Height, bmpDC, 0, 0, 0xCC0020);
                    BitBlt(bmpDC, 0, 0, bmpBackBuffer.Width, bmpBackBuffer.Height, srcDC, e.X - 2, e.Y - 2, 0xCC0020);
                }

                //disegno l'oggetto grafico nuovo
                Pen pNew = new Pen(Color.Red);
                pNew.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                Graphics g = System.Drawing.Graphics.FromHwnd(mdisegno.Handle);
                //mi trovo un dimensionamenteo non presente il disegno visualizza delle linee al posto di un rettangolo visibile
                if (bNoDimension)
                {
                    // Without a size, two lines of length iWidth are drawn from the pointer, one
                    // down and one right.
                    g.DrawLine(pNew, e.X, e.Y, e.X, e.Y + iWidth);
                    g.DrawLine(pNew, e.X, e.Y, e.X + iWidth, e.Y);
                }
                else
                {
                    g.DrawRectangle(pNew, e.X, e.Y, iWidth, iHeight);
                }
                g.Dispose();
                ultimoPunto = e.Location;

            }

        }

        /// <summary>
        /// ridisegna sulla griglia nuova
        /// </summary>
        private void disegno_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!IsRaiseEventEnabled)
            {
                return;
            }


            // The preview back buffer is emptied before zooming changes what is on screen.
            SvuotaBackBuffer();

            // The logical point under the pointer is taken before the zoom changes.
            System.Drawing.Point pZoom = mdisegno.ClientToLogic(new System.Drawing.Point(e.X, e.Y));
            if (e.Delta > 0)
            {
                mdisegno.ZoomFactor += 0.1f;
            }
            else
            {
                // Each wheel notch changes the zoom by 0.1, and a decrease applies only while the
                // factor is above 0.1.
                mdisegno.ZoomFactor -= mdisegno.ZoomFactor <= 0.1f ? 0.0f : 0.1f;
            }

            if (bZoomMouse)
            {
                // With Ctrl held, the logical point is mapped back to client space, and the
                // picture offset is shifted by the gap in pixel units. For example, if the point
                // now lands at client x 220 with the pointer at 200, xOfs is -20 and PicXOfs grows
                // by 20. ScaleUnits is switched to pixels only for this shift and then restored.
                System.Drawing.Point pClient = mdisegno.LogicToClient(pZoom);
                long xOfs = 0;
                long yOfs = 0;

                xOfs = e.X - pClient.X;
                yOfs = e.Y - pClient.Y;

                BTIS.MetaDraw.ScaleUnits scaleUnitstemp = mdisegno.ScaleUnits;

                mdisegno.ScrollCheck = true;
                mdisegno.ScaleUnits = BTIS.MetaDraw.ScaleUnits.Pixels;

                mdisegno.PicXOfs -= xOfs;
                mdisegno.PicYOfs -= yOfs;

                mdisegno.ScaleUnits = scaleUnitstemp;
            }
        }

        private void disegno_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!IsRaiseEventEnabled)
            {
                return;
            }

            // A right-button release with no mouse movement since the last release opens the
            // context menu at the cursor.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && !dragged)
            {

                cmMenu.Show(System.Windows.Forms.Cursor.Position);

            }
            dragged = false;
            // While creating a link, a left-button release sets the custom link cursor again.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && action == MDAzioneDisegno.MDAD_CreateLink)
            {
                mdisegno.MousePointer = BTIS.MetaDraw.MousePointer.Custom;
                mdisegno.MouseCursor = new BTIS.MetaDraw.MDPicture(global::CalmeRex.Properties.Resources.link);
            }


            // azzero gli undogoup se non è selezionato il comando di 
            // modifica simboli
            if (action == MDAzioneDisegno.MDAD_Null)
                DisabilitaUndoGrouping();


        }
        public void disegno_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!IsRaiseEventEnabled)
            {
                return;
            }

            // deseleziono i testi
            if (mdisegno.Current != BTIS.MetaDraw.ObjHandle.Disable && mdisegno.ObjType == BTIS.MetaDraw.ObjectTypes.Text)
            {
                mdisegno.ObjSelected = false;
            }

        }

        #endregion

    }
}
