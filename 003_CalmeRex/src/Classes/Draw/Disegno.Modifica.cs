using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using BTIS.MetaDraw;
using CalmeRex.Classes;
using CalmeRex.Classes.Symbol;
using CalmeRex.Classes.Layers;
using CalmeRex.Classes.Utils;
using SelvaTec.XmlEngine;
using CalmeRex.DBInterface;

namespace CalmeRex.Classes.Draw
{
    public partial class Disegno : UserControl
    {

        #region Salvataggio XML

        # region Simboli
        /// <summary>
        /// Saves the current drawing as a reusable XML symbol. Returns false when there is nothing
        /// to save, when no main hot spot exists among several, when the file name prompt is
        /// cancelled, or when writing fails.
        /// </summary>
        public bool SalvaSimbolo(Boolean _bConNome)
        {
            this.IsWorking = true;
            Boolean b = true;
            // Keep ungrouping until a full pass finds no path left. Ungrouping one path can expose
            // nested paths, so a single pass is not enough.
            while (b)
            {
                b = false;
                // Scompone i componenti di assemblaggio  
                // che sono dei path
                mdisegno.ObjMove(ObjMove.MDEND);
                // Start from the last object and walk forward. Stepping back one after an ungroup
                // makes the next MDNEXT land on the items the ungroup just produced.
                mdisegno.ObjMove(ObjMove.MDPREV); 
                while (mdisegno.Current != (ObjHandle)0)
                {
                    // Si cerca il path che deve contenere il controllo delle bordature degli elementi                                        
                    if (mdisegno.ObjType == ObjectTypes.MDPATH && mdisegno.get_ObjTags("GridLine") == null)
                    {
                        // Force one more outer pass, because this ungroup changed the object list
                        // while it was being walked.
                        b = true;
                        mdisegno.Action(Actions.MDUNGROUP);
                        // Si deve inzilizzare il loop in quanto la lista è cambiata
                        mdisegno.ObjMove(ObjMove.MDPREV);
                    }
                    mdisegno.ObjMove(ObjMove.MDNEXT);
                }                 
            }
            mdisegno.ObjMove(ObjMove.MDEND);
            // Only the group count is taken here, so the loop below visits exactly this many
            // positions, whatever the cursor meets.
            int iQuantiOggetti = mdisegno.get_ObjCount(ObjHandle.MDGROUPS);
            var generatore = new GeneratoreSimboli();
            var listaElementi = new ArrayList(); // per salvataggio xml
            var softspotElementi = new ArrayList(); // per salvataggio xml
            mdisegno.ObjMove(ObjMove.MDPREV);
            Boolean softspotPrincipaleTrovata;

            // Sort objects into two lists. Those tagged with a maximum connection count become hot
            // spots. Border, grid and dimension objects ("DIM_" IDs) are left out, and everything
            // else becomes graphic content.
            for (int i = 0; i < iQuantiOggetti; i++)
            {
                if (mdisegno.Current != (ObjHandle) 0)
                {
                    if (mdisegno.get_ObjTags("NumeroConnessioniMax") != null)
                        softspotElementi.Add(mdisegno.Current);
                    else if (mdisegno.get_ObjTags("Bordo") == null && mdisegno.get_ObjTags("GridLine") == null)
                    {
                        // Dimension annotations are not part of the symbol, so their IDs are
                        // filtered out here.
                        if (mdisegno.get_ObjTags("ID") == null || !mdisegno.get_ObjTags("ID").ToString().StartsWith("DIM_"))
                            listaElementi.Add(mdisegno.Current);
                    }
                }
                mdisegno.ObjMove(ObjMove.MDNEXT);
            }

            // A symbol with no graphic content is refused before any file dialog is shown.
            if (listaElementi.Count == 0)
            {
                SvuotaSelezione();
                ProgramHub.Alert("MessageBox.salvaSimbolo:errore", MDMessagebox.MDM_Error);
                this.IsWorking = false;
                return false;
            }

            // With no hot spots at all the check passes. With one or more, at least one of them
            // must carry the main hot spot tag.
            softspotPrincipaleTrovata = softspotElementi.Count == 0;
            foreach (ObjHandle softspotElemento in softspotElementi)
            {
                mdisegno.Current = softspotElemento;
                if (mdisegno.get_ObjTags("HotSpotPrincipale") != null)
                {
                    softspotPrincipaleTrovata = true;
                    break;
                }
            }
            if (!softspotPrincipaleTrovata)
            {
                SvuotaSelezione();
                ProgramHub.Alert("MessageBox.salvaSimbolo:mancaHotSpotPrincipale", MDMessagebox.MDM_Error);
                this.IsWorking = false;
                return false;
            }

            // A name is asked for on "save as", when no file is bound yet, or when the bound file
            // no longer exists on disk.
            if (_bConNome || this.File == null || !File.Exists)
            {
                string sNomeFile = ""; 

                sNomeFile = ProgramHub.DisegnoCorrente.sOpenFormSalvaSimboloConNome();
                // An empty name means the dialog was cancelled, so nothing is written and the
                // working flag is cleared.
                if (sNomeFile.Equals(""))
                { 
                    this.IsWorking = false;
                    return false; 
                }
                   
                this.File = new FileInfo(sNomeFile);
                    
            }
            
            // Second step: salvataggio del simbolo in xml
            var doc = new XmlEngine();            
            try
            {
                foreach (ObjHandle oggettoHandle in listaElementi)
                {
                    mdisegno.Current = oggettoHandle;
                    var elementoGrafico = new ElementoGrafico();
                    // Paths are skipped. The loop above should have broken them up, and any that
                    // remain carry no geometry this writer can store.
                    if (mdisegno.ObjType == ObjectTypes.MDPATH)
                    {
                        // The cursor moves are harmless here because Current is reassigned from
                        // the list at the top of each pass.
                        mdisegno.ObjMove(ObjMove.MDNEXT);
                        continue;
                    }

                    // Text objects keep no line style, so it is read only for shapes.
                    if (mdisegno.ObjType != ObjectTypes.MDPATH && mdisegno.ObjType != ObjectTypes.MDTEXT)
                        elementoGrafico.StileLinea = mdisegno.LineStyle;

                    elementoGrafico.Bounds = mdisegno.ObjGetBounds(CoordType.MDDOCCOORD);
                    
                    int conta2;
                    Point[] punti;
                    Rectangle bounds;
                    switch (mdisegno.ObjType)
                    {
                        case ObjectTypes.MDLINE:
                        case ObjectTypes.MDFREEHAND:
                        case ObjectTypes.MDPOLY:

                            elementoGrafico.TipoOggetto = mdisegno.ObjType;
                            elementoGrafico.SpessoreLinea = mdisegno.LineWidth;
                            // Calling ObjGetParams with a count of 0 returns the point count. The
                            // second call then fetches that many points. Convert.ToInt16 limits
                            // the count to 32767.
                            conta2 = Convert.ToInt16(mdisegno.ObjGetParams(0, 0, CoordType.MDDOCCOORD));
                            punti = (Point[]) mdisegno.ObjGetParams(0, conta2, CoordType.MDDOCCOORD);
                            for (int i = 0; i < conta2; i++)
                                elementoGrafico.Punti.Add(punti[i]);

                            // A line or polygon with fewer than two points is degenerate and is
                            // left out of the symbol.
                            if (elementoGrafico.Punti.Count <= 1)
                            {
                                mdisegno.ObjMove(ObjMove.MDNEXT);
                                continue;
                            }
                            elementoGrafico.ColoreLinea = mdisegno.LineColor;
                            break;

                        case ObjectTypes.MDPOLYGON:                            
                            elementoGrafico.TipoOggetto = mdisegno.ObjType;
                            elementoGrafico.SpessoreLinea = mdisegno.LineWidth;
                            conta2 = Convert.ToInt16(mdisegno.ObjGetParams(0, 0, CoordType.MDDOCCOORD));
                            punti = (Point[]) mdisegno.ObjGetParams(0, conta2, CoordType.MDDOCCOORD);
                            for (int i = 0; i < conta2; i++)
                                elementoGrafico.Punti.Add(punti[i]);

                            if (elementoGrafico.Punti.Count <= 1)
                            {
                                mdisegno.ObjMove(ObjMove.MDNEXT);
                                continue;
                            }
                            elementoGrafico.ColoreLinea = mdisegno.LineColor;
                            elementoGrafico.StileRiempimento = mdisegno.FillStyle;
                            elementoGrafico.ColoreRiempimento = mdisegno.FillColor;
                            break;

                        case ObjectTypes.MDARC:
                        case ObjectTypes.MDPIE:
                            elementoGrafico.TipoOggetto = mdisegno.ObjType;
                            elementoGrafico.SpessoreLinea = mdisegno.LineWidth;
                            // Arcs and pies must carry their geometry as tags. Without all four
                            // tags the whole save is aborted through the catch below.
                            if (mdisegno.get_ObjTags("OffsetCentro") != null && mdisegno.get_ObjTags("Raggio") != null && mdisegno.get_ObjTags("Alpha") != null && mdisegno.get_ObjTags("Delta") != null)
                            {
                                bounds = mdisegno.ObjGetBounds(CoordType.MDDOCCOORD);
                                // The centre is stored relative to the bounds, so it is shifted
                                // back into document coordinates. For example, offset (10,5) with
                                // bounds at (100,200) gives (110,205).
                                Point pt = GraphicUtils.XYToPoint(mdisegno.get_ObjTags("OffsetCentro").ToString());
                                pt.Offset(bounds.Location);

                                elementoGrafico.Punti.Add(pt); 
                                // Radius and angles are packed into Point slots: (radius, 0), then
                                // (start angle, sweep angle).
                                elementoGrafico.Punti.Add(new Point((int)mdisegno.get_ObjTags("Raggio"), 0));
                                elementoGrafico.Punti.Add(new Point((int)mdisegno.get_ObjTags("Alpha"), (int)mdisegno.get_ObjTags("Delta")));
                            }
                            else
                                throw new Exception(ProgramHub.LanguageItem("ErrorMessage.SalvataggioSimbolo:testo"));

                            elementoGrafico.ColoreLinea = mdisegno.LineColor;

                            // Only a pie has a filled area, so fill is read for pies and not for
                            // arcs.
                            if (mdisegno.ObjType == ObjectTypes.MDPIE)
                            {
                                elementoGrafico.StileRiempimento = mdisegno.FillStyle;
                                elementoGrafico.ColoreRiempimento = mdisegno.FillColor;
                            }

                            break;

                        case ObjectTypes.MDRECTANGLE:
                        case ObjectTypes.MDELLIPSE:
                            elementoGrafico.TipoOggetto = mdisegno.ObjType;
                            elementoGrafico.SpessoreLinea = mdisegno.LineWidth;
                            bounds = mdisegno.ObjGetBounds(CoordType.MDDOCCOORD);

                            // A rectangle or ellipse only drops out when it is zero in both
                            // dimensions. A flat one with zero width but nonzero height is still
                            // saved.
                            if ((bounds.Width == 0) && (bounds.Height == 0))
                            {
                                mdisegno.ObjMove(ObjMove.MDNEXT);
                                continue;
                            }

                            elementoGrafico.ColoreLinea = mdisegno.LineColor;
                            elementoGrafico.StileRiempimento = mdisegno.FillStyle;
                            elementoGrafico.ColoreRiempimento = mdisegno.FillColor;

                            break;

                        case ObjectTypes.MDTEXT:
                            elementoGrafico.TipoOggetto = mdisegno.ObjType;
                            elementoGrafico.Testo = mdisegno.Text;

                            FontStyle s = FontStyle.Regular;
                            if (mdisegno.FontBold)
                                s = s | FontStyle.Bold;
                            if (mdisegno.FontItalic)
                                s = s | FontStyle.Italic;
                            if (mdisegno.FontUnderline)
                                s = s | FontStyle.Underline;
                            if (mdisegno.FontStrikethru)
                                s = s | FontStyle.Strikeout;
                            // Font style flags are combined one by one. For example, bold plus
                            // underline gives Bold|Underline.
                            elementoGrafico.Font = new Font(mdisegno.FontName, mdisegno.FontSize, s);
                            elementoGrafico.ColoreFont = mdisegno.TextColor;
                            break;
                    }                    
                    generatore.Oggetti.Add(elementoGrafico);
                }

                foreach (ObjHandle slHandle in softspotElementi)
                {
                    mdisegno.Current = slHandle;
                    var hs = new ElementoHotSpot();
                    Rectangle slBounds = mdisegno.ObjGetBounds(CoordType.MDDOCCOORD);
                    // A hot spot is saved as the centre of its bounds. For example, bounds
                    // (10,20,6,4) give a centre of (13,22). Integer division truncates odd sizes.
                    Point centro = new Point(slBounds.Left + slBounds.Width/2, slBounds.Top + slBounds.Height/2);
                    hs.Centro = centro;
                    hs.Principale = mdisegno.get_ObjTags("HotSpotPrincipale") != null;
                    generatore.HotSpot.Add(hs);
                }
                generatore.ScriviXml(doc);
                // Handle 5 is the value this file uses to reset the cursor after a walk. Edit mode
                // is then set back to modify.
                mdisegno.Current = (ObjHandle)5;
                mdisegno.EditMode = EditMode.MDMODIFY;
                this.IsWorking = false;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.IsWorking = false;
                return false;
            }

            try
            {
                // Writing the file is kept apart from building it, so a write failure is reported
                // as an overwrite problem rather than a symbol error.
                doc.SaveDocument(this.File.FullName);
                this.Nome = "[" + File.Name + "]";
                ProgramHub.Alert("MessageBox.salvaSimbolo:ok", MDMessagebox.MDM_Info);
                // Both symbol libraries are reloaded so that the new symbol shows up right away.
                ProgramHub.ControlloSimboli.LeggiSimboli_base(null, null);
                ProgramHub.ControlloSimboli.LeggiSimboli_utente(null, null);
                this.IsWorking = false;
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.OverWrite:testo"));
                // This failure path leaves IsWorking as it was. The other exits clear it.
                return false;
            }
        }

        /// <summary>
        /// Metodo ottenimento angolo di un punto in relazione ad un altro punto
        /// </summary>
        /// <param name="_ptCentro">Punto centrale</param>
        /// <param name="_ptAngolo">Punto da controllare</param>
        /// <param name="_iRaggio">Raggio</param>
        /// <returns>Angolo determinato dal punto da controllare</returns>
        private int iGetAngolo(Point _ptCentro, Point _ptAngolo, int _iRaggio)
        {
            var iReturn = 0;
            int iQuadrante = iGetQuadrante(_ptCentro, _ptAngolo);
            // Returns the angle in whole degrees from the X offset over the radius. Acos only
            // yields 0 to 180. For example, a dx of 0 with radius 10 gives 90.
            iReturn = (int)(Math.Acos((double)(_ptAngolo.X - _ptCentro.X) / _iRaggio) / Math.PI * 180);
            // Points below the centre (quadrants 3 and 4, where screen Y grows downward) are
            // mirrored to 360 minus the angle. So 90 below the centre becomes 270.
            if (((iQuadrante > 2) && (0 < iReturn) && (iReturn < 180)) || ((iQuadrante < 3) && (180 < iReturn) && (iReturn < 360)))
                iReturn = -iReturn + 360;
            return iReturn;
        }
        
        /// <summary>
        /// Metodo: ottenimento del quadrante
        /// </summary>
        /// <param name="_ptCenter">Punto di riferimento</param>
        /// <param name="_pt">Punto interessato</param>
        private int iGetQuadrante(Point _ptCenter, Point _pt)
        {
            // Zero means the point lies on a horizontal or vertical axis through the centre, or on
            // the centre itself. The angle function then keeps the raw Acos value.
            int iReturn =0;
            if ((_ptCenter.X < _pt.X) && (_ptCenter.Y > _pt.Y))
                iReturn = 1;
            else if ((_ptCenter.X > _pt.X) && (_ptCenter.Y > _pt.Y))
                iReturn = 2;
            else if ((_ptCenter.X > _pt.X) && (_ptCenter.Y < _pt.Y))
                iReturn = 3;
            else if ((_ptCenter.X < _pt.X) && (_ptCenter.Y < _pt.Y))
                iReturn = 4;
            return iReturn;
        }
        #endregion

        #endregion

        #region Metodi Di Modifica 

        /// <summary>
        /// Metodo: visualizzazione proprietà componenti
        /// </summary>
        public void EditProprieta()
        {            
            // The property panel opens only for exactly one selected object.
            if (mdisegno.get_ObjCount(ObjHandle.MDSELECTED) == 1)
            {
                mdisegno.ObjMove(ObjMove.MDPREV);
                ProgramHub.MostraProprieta();
            }
        }
        
        /// <summary>
        /// Metodo: eliminazione componenti
        /// </summary>
        public void Cancella()
        {
            // The selection is snapshotted first. Deleting linked items changes what is selected,
            // and the snapshot keeps the loop stable.
            int iQuantiElementi = SalvaSelezione();
            Boolean bBordiEliminati = false;
            Boolean bCodiceProdottoEliminato = false;
            // Events are muted and undo grouping is on, so the whole cascade becomes one undo step
            // and one new state.
            IsRaiseEventEnabled = false;
            AbilitaUndoGrouping();
            try
            {
                for (int i = 0; i < iQuantiElementi; i++)
                {
                    // Entries may already be 0 here. RimuoviOggettoSelezionato zeroes any entry it
                    // removes as a side item, such as a description or connector.
                    mdisegno.Current = (ObjHandle)currentHandleList[i];
                    if (mdisegno.Current != (ObjHandle)0)
                    {
                        try
                        {
                            // An object left open for editing is closed before removal. Any
                            // failure while doing so is ignored.
                            if (mdisegno.ObjOpened)
                                mdisegno.ObjOpened = false;
                        }
                        catch (Exception) { }

                        // Reaching no object or the layer handle ends the delete early, but it
                        // still restores events, state and undo grouping.
                        if (mdisegno.Current == (ObjHandle)0 || mdisegno.Current == ObjHandle.MDLAYERS)
                        {
                            ProgramHub.ControlloProprieta.OggettoCorrente = null;
                            IsRaiseEventEnabled = true;                            
                            NuovoStato();
                            DisabilitaUndoGrouping();
                            return;
                        }

                        
                        if (mdisegno.get_ObjTags("Bordo") != null) bBordiEliminati = true;

                        // Title block and extra row boxes are never deleted by this command.
                        if (mdisegno.get_ObjTags("Cartiglio") == null && mdisegno.get_ObjTags("BoxRigheAggiuntive") == null)
                        {                        
                            object tagId = mdisegno.get_ObjTags("ID");
                            // A connector's label is removed together with the connector.
                            if (mdisegno.ObjType == ObjectTypes.MDCONNECT && mdisegno.LinkLabel != (ObjHandle)0) //è una linea e heva una label annessa
                                mdisegno.RemoveObject(mdisegno.LinkLabel); //Elimina anche la label

                            if (tagId != null)
                            {
                                if (tagId.ToString().StartsWith("SYM_"))
                                {
                                    // cancellazione connettori SHS relativi
                                    int iSHSCount = 20;
                                    try
                                    {
                                        iSHSCount = (int)mdisegno.get_ObjTags("SHSCount");
                                    }
                                    catch (Exception) { }
                                    for (int iSHS = 0; iSHS < iSHSCount; iSHS++)
                                    {
                                        // Connector IDs follow the pattern SHS_<symbol
                                        // id>_<index>. For example, SYM_4 with index 0 gives
                                        // SHS_SYM_4_0.
                                        string sIdSHS = "SHS_" + tagId.ToString() + "_" + iSHS;
                                        mdisegno.FindObjectTags("ID", sIdSHS, FindTagsFlags.MDFINDWAIT);    
                                        if (mdisegno.Current != (ObjHandle)0)
                                        {
                                            RimuoviOggettoSelezionato(mdisegno.Current);
                                            CancellaDaHotSpot(sIdSHS);
                                        }
                                    }
                                    // cancellazione descrizione
                                    mdisegno.FindObjectTags("ID", "DES_" + tagId.ToString(), FindTagsFlags.MDFINDWAIT);
                                    // Deletion follows the search result. If the description was
                                    // not found, the current handle decides what happens.
                                    RimuoviOggettoSelezionato(mdisegno.Current);
                                }
                                if (tagId.ToString().StartsWith("HS_")) //Se è un HotSpot
                                    CancellaDaHotSpot(tagId.ToString());
                                if (tagId.ToString().StartsWith("LINK_"))
                                {
                                    // Links are removed through CancellaDaLink and the link's own
                                    // description is removed as well.
                                    CancellaDaLink(tagId.ToString(), false);
                                    // cancellazione descrizione
                                    mdisegno.FindObjectTags("ID", "DES_" + tagId.ToString(), FindTagsFlags.MDFINDWAIT);
                                    RimuoviOggettoSelezionato(mdisegno.Current);
                                }
     
                                //Permette l'eliminazione del codice prodotto
                                if (listaProdotti.ContainsKey(tagId))
                                {
                                    // The removed product is kept aside, and entries whose key
                                    // starts with "COMP_MULTI_" and contains this ID are removed
                                    // too. The keys are copied first so the dictionary can change
                                    // during the loop.
                                    slListaProdottiEliminati.Add(tagId, this.ListaProdotti[tagId]);
                                    listaProdotti.Remove(tagId);
                                    //Cancallazione Multi prodotti
                                    foreach (string key in new List<object>(listaProdotti.Keys))
                                    {
                                        if (key.Contains(tagId.ToString()) && key.StartsWith("COMP_MULTI_"))
                                            listaProdotti.Remove(key);
                                    }
                                    bCodiceProdottoEliminato = true;
                                }
                            }
                            
                            // Removal of the main object is allowed to fail silently, for example
                            // when a cascade has already removed it.
                            try { RimuoviOggettoSelezionato((ObjHandle)currentHandleList[i]); }
                            catch (Exception) { }
                            
                            mdisegno.Current = (ObjHandle)5;
                        }
                    }
                }
                
                // Borders and the component list are redrawn only when something they show was
                // actually deleted.
                if (bBordiEliminati) MostraBordi();
                if (bCodiceProdottoEliminato) MostraElencoComponenti();
            }
            catch (Exception err)
            {
                this.IsRaiseEventEnabled = true;
                // Events are turned back on before rethrowing. Undo grouping, however, stays
                // enabled on this path.
                throw err;
            }
            this.IsRaiseEventEnabled = true;
            ProgramHub.ControlloProprieta.OggettoCorrente = null;
            NuovoStato();
            DisabilitaUndoGrouping();
        }
        
        /// <summary>
        /// Metodo: cancellazione oggetto selezionato
        /// </summary>
        /// <param name="oHandle">Handle dell'oggetto da cancellare</param>
        public void RimuoviOggettoSelezionato(ObjHandle oHandle)
        {
            mdisegno.Current = oHandle;
            if (mdisegno.Current != (ObjHandle)0)
            {
                // The snapshot entry is zeroed rather than removed. Indices stay valid and the
                // delete loop skips the entry later.
                if (currentHandleList.Contains(mdisegno.Current))
                    currentHandleList[currentHandleList.IndexOf(mdisegno.Current)] = (ObjHandle)0;
                mdisegno.RemoveObject(mdisegno.Current);
            }

        }

        /// <summary>
        /// Metodo: annulla ultima modifica
        /// </summary>
        public void Undo()
        {
            mdisegno.Undo(1);
        }

        /// <summary>
        /// Metodo: annulla annullamento
        /// </summary>
        public void Redo()
        {
            mdisegno.Redo(1);
        }

        /// <summary>
        /// Metodo: copia oggetti selezionati
        /// </summary>
        public void Copia()
        {
            // The product name carries over between objects. An object without an ID takes the
            // last ID that was seen.
            string nomeprodotto = "";
            SortedList currentCopyHandleList = new SortedList();
            ProgramHub.OggettiCopiati.Clear();
            // Handle 2 clears the selection before the copy buffer is rebuilt.
            mdisegno.Current = (ObjHandle)2;//Clear dalla Selezione

            if (ProgramHub.SorgenteCopia == null)
                ProgramHub.SorgenteCopia = new MetaDraw();

            // The copy buffer is cleared and given this drawing's scale and size, so the pasted
            // geometry keeps the same units.
            PreparaSorgenteCopia(mdisegno, ProgramHub.SorgenteCopia);
            ProgramHub.SorgenteCopia.Current = (ObjHandle)5;
            // The symbol scale is stored on the copy, so pasting into a drawing with a different
            // scale can be refused.
            ProgramHub.SorgenteCopia.set_ObjTags("ScalaSimboli", scala.ToString()); //aggiunta tag Scala Simboli

            //Preso l'ultimo oggetto per permettere future modifiche
            ultimoOggetto = mdisegno.Current;

            //Copia la table delle selezioni
            SalvaSelezione();
            // This maps each original handle to its handle in the copy buffer. The link table is
            // built from the unfiltered selection.
            currentCopyHandleList = CopiaSelezione(currentHandleList);
            //Rimuove gli handle degli ObjType.MDLINE che hanno modificati gli attributi start e end
            //e crea un nuova tabella senza questi che verrà usata per la creazione della lista dei link da copiare
            ProgramHub.htListaLinkCopiati = new Hashtable();
            ProgramHub.htListaLinkCopiati = htCopiaListaLinks(currentHandleList);

            //Controlla se ci sono Linee standard recanti in sè Handle della copia, le rimuove in caso le trova
            //Controlla se gli Hotspot supportano connessione o se vi sono già connessioni, 
            //colorandoli di conseguenza, in caso gli Hotspot abbiano già in sè delle connessioni, le elimina
            CheckLinks(ref currentCopyHandleList, ref ProgramHub.htListaLinkCopiati);
            CheckHotSpot(ProgramHub.SorgenteCopia, currentCopyHandleList, ProgramHub.htListaLinkCopiati);
            foreach (ObjHandle handle in currentCopyHandleList.Keys)
            {
                mdisegno.Current = handle;//Invio in modalità lavoro agli oggetti della selezione
                ObjHandle mobj = (ObjHandle)currentCopyHandleList.GetByIndex(currentCopyHandleList.IndexOfKey(handle));//Preso in un nuovo Handle, quello di ProgramHub.SorgenteCopia
                if (mdisegno.get_ObjTags("ID") != null)
                    nomeprodotto = mdisegno.get_ObjTags("ID").ToString();

                // Connectors are not added as pasted objects. Links are recreated from the copied
                // link table instead.
                if (mdisegno.ObjType != ObjectTypes.MDCONNECT)
                {
                    ProgramHub.OggettiCopiati.Add(new OggettoCopia(mobj, mdisegno.ObjGetBounds(CoordType.MDDOCCOORD).Location, mdisegno.ObjGetBounds(CoordType.MDDOCCOORD), nomeprodotto));//Nuovo caricamento oggetti incollati di ProgramHub.SorgenteCopia
                }
            }

            ProgramHub.CmdAbilitaIncolla();
        }

        /// <summary>
        /// Resetta le opzioni del layer del meta draw per la copia degli oggetti.
        /// </summary>
        /// <param name="mdOrig"> metadraw da cui si estraggono le informazioni</param>
        /// <param name="mdCopia"> metadraw che Viene resettato e sistemato in base a mdOrig </param>
        private void PreparaSorgenteCopia(MetaDraw mdOrig, MetaDraw mdCopia)
        {
            mdCopia.Clear();
            mdCopia.PicHeight = 0;
            mdCopia.PicWidth = 0;
            mdCopia.ScaleUnits = mdOrig.ScaleUnits;
            // Width and height are both taken from the source height, and the two origin values
            // from the source origin height. This produces a square picture area.
            mdCopia.PicWidth = mdCopia.PicHeight = mdOrig.PicHeight;
            mdCopia.OrigWidth = mdCopia.OrigHeight = mdOrig.OrigHeight;
            mdCopia.PicXSize = mdOrig.PicXSize;
            mdCopia.PicYSize = mdOrig.PicYSize;
        }

        /// <summary>
        /// Metodo: abilitazione del comando incolla
        /// </summary>
        public void AbilitaIncolla()
        {
            contextIncolla.Enabled = true;
        }

        /// <summary>
        /// Metodo: disabilitazione del comando incolla
        /// </summary>
        public void DisabilitaIncolla()
        {
            contextIncolla.Enabled = false;
        }

        /// <summary>
        /// Metodo: controllo della lista dei link
        /// </summary>
        /// <param name="slCurrentCopyHandleList">Lista degli oggetti copiati</param>
        /// <param name="htListaLinkCopiati">Lista dei link copiati</param>
        private void CheckLinks(ref SortedList slCurrentCopyHandleList, ref Hashtable htListaLinkCopiati)
        {
            var htLinkIdArrayList = new ArrayList();
            var htCurrentCopyIdArrayList = new Hashtable();
            string sID = "";
            ObjHandle oTemp = (ObjHandle)0; // Oggetti da rimuvovere
            ObjHandle oTempLink = (ObjHandle)0;


            //Assegnata una lista dei Link in un arraylist per successivo controllo
            foreach (String sLinkHandle in htListaLinkCopiati.Keys)
                htLinkIdArrayList.Add(sLinkHandle);

            //Controllati gli oggetti e, se hanno un ID, se ne prende l'ID
            foreach (ObjHandle currentObjHandle in slCurrentCopyHandleList.Keys)
            {
                mdisegno.Current = currentObjHandle;
                sID = "";
                if (mdisegno.get_ObjTags("ID") != null)
                {
                    sID = mdisegno.get_ObjTags("ID").ToString();
                    htCurrentCopyIdArrayList.Add(currentObjHandle, sID);
                }
            }

            //Si controllano tutti i tag ObjHandle.ID dei link copiati
            foreach (String linkId in htLinkIdArrayList)
            {
                //Si trova il link nel disegno e se lo prende in Current
                if (mdisegno.FindObjectTags("ID", linkId, FindTagsFlags.MDFINDWAIT) == 1)
                    oTemp = mdisegno.Current;

                if (oTemp != (ObjHandle)0)
                {
                    //Si controlla se sono gli Handle degli oggetti sono contenuti nella copia in Hashtable
                    if (bLinkError(linkId, htListaLinkCopiati, htCurrentCopyIdArrayList))
                    {
                        //Si rimuove il link da htListaLinkCopiati e dal disegno
                        htListaLinkCopiati.Remove(linkId);
                        // Both the link and its description are dropped from the copy when either
                        // end has no copied counterpart.
                        slCurrentCopyHandleList.Remove(oTemp);

                        //Si cerca la descrizione del Link e se ne prende l'Handle
                        if (mdisegno.FindObjectTags("ID", "DES_" + linkId, FindTagsFlags.MDFINDWAIT) == 1)
                        {
                            oTempLink = mdisegno.Current;
                            slCurrentCopyHandleList.Remove(oTempLink);
                        }
                    }
                }
            }
            mdisegno.Current = (ObjHandle)5;
        }

        /// <summary>
        /// Metodo: controllo degli errori dei link
        /// </summary>
        /// <param name="sLinkId">ID del link</param>
        /// <param name="htLinkTable">Tabella dei link copiati</param>
        /// <param name="htIDTable">Tabella delle componenti copiate</param>
        /// <returns>TRUE se il controllo da esito positivo, FALSE se il controllo da esitto negativo</returns>
        private Boolean bLinkError(string sLinkId, Hashtable htLinkTable, Hashtable htIDTable)
        {
            // True means the link cannot be copied. False only when both ends, and their symbols
            // or bare hot spots, are in the copy. A malformed entry counts as an error.
            Boolean bReturn = true;
            string sStartLinkId = "";
            string sEndLinkId = "";
            try
            {
                sStartLinkId = ((Link)htLinkTable[sLinkId]).Start;
                sEndLinkId = ((Link)htLinkTable[sLinkId]).End;
             
                // variabili interruzione fase alla trovata di una coppia di outlets
                bool bStartSymbolsFound = false;
                bool bEndSymbolsFound = false;

                // se la tabella di hash delle parti contiene entrambi gli outlet                
                if ((htIDTable.ContainsValue(sStartLinkId)) && (htIDTable.ContainsValue(sEndLinkId)))  
                {
                    string sStartSymbolId = sGetSymbolFromSHS(sStartLinkId);
                    string sEndSymbolId = sGetSymbolFromSHS(sEndLinkId);


                    // se e' un outlet, prendo il symbol id, vedo se il simbolo è stato già copiato

                    if (sStartLinkId.StartsWith("HS") || htIDTable.ContainsValue(sStartSymbolId))
                    {
                        bStartSymbolsFound = true;
                    }
                    if (sEndLinkId.StartsWith("HS") || htIDTable.ContainsValue(sEndSymbolId))
                    {
                        bEndSymbolsFound = true;
                    }
                    
                    // in caso di coppia di outlet non validi, vengono ignorati
                    if (bStartSymbolsFound & bEndSymbolsFound)
                    {
                        bReturn = false;
                    }
                }
            }
            catch (Exception) { }
            return bReturn;
        }

        /// <summary>
        /// Metodo: ottiene l'ID del simbolo da un outlet derivato da simbolo
        /// </summary>
        /// <param name="sSHSId">ID dell'outlet</param>
        private string sGetSymbolFromSHS(string sSHSId)
        {
            int iStart, iEnd;
            string sReturn = "";

            // Returns the "SYM_..." part between the first "SYM_" and the last underscore. For
            // example, "SHS_SYM_4_0" gives "SYM_4". Empty is returned when "SYM_" is at position 0
            // or the slice is too short.
            iStart = sSHSId.IndexOf("SYM_");
            iEnd = sSHSId.Length - sSHSId.LastIndexOf("_");

            // The slice must be longer than its start index, which rejects short or oddly placed
            // IDs.
            if ((iStart > 0) && ((sSHSId.Length - iStart - iEnd) > iStart))
            {
                sReturn = sSHSId.Substring(iStart, sSHSId.Length - iStart - iEnd);
            }

            return sReturn;
        }

        /// <summary>
        /// Metodo: controllo degli HotSpots
        /// </summary>
        /// <param name="mDis">CalmeRex del disegno</param>
        /// <param name="slCurrentCopyHandleList">Lista degli oggetti copiati</param>
        /// <param name="htListaLinkCopiati">Lista dei link copiati</param>
        private void CheckHotSpot(MetaDraw mDis, SortedList slCurrentCopyHandleList, Hashtable htListaLinkCopiati)
        {
            // This works on handles of the copy buffer, so the colouring affects copies only and
            // never the originals.
            foreach (ObjHandle ohHandle in slCurrentCopyHandleList.Values)
            {
                mDis.Current = ohHandle;
                string sId = "";
                sId = (string)mDis.get_ObjTags("ID");
                if (sId != null && !sId.Equals(""))
                    if (sId.StartsWith("HS") || sId.StartsWith("SHS"))
                    {
                        int iConta = 0;
                        foreach (Link lLink in htListaLinkCopiati.Values)
                            if (lLink.Start.Equals(sId) || lLink.End.Equals(sId))
                                iConta++;

                        // A hot spot still below its maximum after the copied links are counted is
                        // filled with the hot spot colour to show it is free. Every hot spot gets
                        // its used count.
                        if (mDis.get_ObjTags("NumeroConnessioniMax") != null &&
                            iConta < (int) mDis.get_ObjTags("NumeroConnessioniMax"))
                        {
                            mDis.FillStyle = FillStyle.MDSOLID;
                            mDis.FillColor = ProgramHub.ColoreHotSpot;
                        }
                        mDis.set_ObjTags("NumeroConnessioniUtilizzate", iConta);
                    }
            }
        }

        /// <summary>
        /// Metodo: cancellazione dei link presenti in altri layers
        /// </summary>      
        /// <param name="htListaLink">Tabella dei link</param>
        /// <param name="mDis">CalmeRex del disegno</param>
        private void EliminaLinkLayer(Hashtable htListaLink, MetaDraw mDis)
        {
            foreach (string sId in htListaLink.Keys)
            {
                Link pLink = (Link)htListaLink[sId];
                // A link is removed when the link and both of its ends are not all on the same,
                // nonzero layer.
                if (!bCheckLinkSameLayer(sId, pLink, mDis))
                    CancellaDaLink(sId, true);
            }
        }

        /// <summary>
        /// Metodo: controllo se il link è contenuto nello stesso layer
        /// </summary>
        /// <param name="sLinkId">ID del link</param>
        /// <param name="lLink">Oggetto link da controllare</param>
        /// <param name="mDis">CalmeRex del disegno</param>
        /// <returns>TRUE se il link è contenuto nello stesso layer, FALSE se il link non è contenuto nello stesso layer</returns>
        private Boolean bCheckLinkSameLayer(string sLinkId, Link lLink, MetaDraw mDis)
        {
            Boolean bReturn = false;
            mDis.FindObjectTags("ID", sLinkId, FindTagsFlags.MDFINDWAIT);
            if (mDis.Current != (ObjHandle)0 && lLink != null)
            {
                //Viene preso l'ID del link in esame e lo si confronta con Outlets di partenza e di fine
                var sXml_Start = lLink.Start;
                var sXml_End = lLink.End;

                //In seguito si controlla se questi 3 elementi siano contenuti nel Layer
                int iLayer_Link = iGetLayerFromID(sLinkId, mDis);
                // The last two characters are cut from each end ID before lookup. IDs shorter than
                // two characters make Substring throw.
                int iLayer_Start = iGetLayerFromID(sXml_Start.Substring(0, sXml_Start.Length - 2), mDis);
                int iLayer_End = iGetLayerFromID(sXml_End.Substring(0, sXml_End.Length - 2), mDis);

                //Se i layers corrispondono, bReturn accetta valore TRUE
                if(iLayer_Link != 0 && iLayer_Link == iLayer_Start && iLayer_Link == iLayer_End)
                    bReturn = true;
            }
            return bReturn;
        }

        /// <summary>
        /// Metodo: ottiene il layer da un id
        /// </summary>
        /// <param name="sId">ID dell'oggetto interessato</param>
        /// <param name="mDis">CalmeRex del disegno</param>
        private int iGetLayerFromID(string sId, MetaDraw mDis)
        {
            mDis.FindObjectTags("ID", sId, FindTagsFlags.MDFINDOBJNONE);
            return iGetLayerFromHandle(mDis.Current, mDis);
        }

        /// <summary>
        /// Metodo: ottiene il layer da un handle
        /// </summary>
        /// <param name="ohHandle">Handle dell'oggetto interessato</param>
        /// <param name="mDis">CalmeRex del disegno</param>
        /// <returns>Layer dell'oggetto</returns>
        private int iGetLayerFromHandle(ObjHandle ohHandle, MetaDraw mDis)
        {
            int iReturn = 0;
            mDis.Current = ohHandle;
            if (ohHandle != (ObjHandle)0)
            {
                // The cast requires the object to carry an integer Layer tag. Without one it
                // throws.
                iReturn = (int)mDis.get_ObjTags("Layer");
            }
            return iReturn;
        }

        /// <summary>
        /// Metodo: incolla oggetti in copia
        /// </summary>
        public void Incolla(MDIncollaSpeciale p_mdisTipo)
        {
            double iScalaTemp = 0;

            ProgramHub.SorgenteCopia.Current = (ObjHandle)5;

            #region pregripHs

            ArrayList arlistaHsPregrip = new ArrayList();

            #endregion
            //Controllo della diversità delle scale in fase di incolla
            if (ProgramHub.SorgenteCopia.get_ObjTags("ScalaSimboli") != null && 
                double.TryParse(ProgramHub.SorgenteCopia.get_ObjTags("ScalaSimboli").ToString(), out iScalaTemp) && iScalaTemp != scala)
            {
                MessageBox.Show(ProgramHub.LanguageItem("MessageBox.ScalaSimboliDiversaIncolla:testo"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Preso in una nuova lista, in modo da evitare selezioni accidentali di oggetti indesiderati
            ArrayList arlistaOggetti = new ArrayList();

            AbilitaUndoGrouping();

            //Deseleziona tutto
            DeselezionaTutto(ProgramHub.SorgenteCopia);
            try
            {
                IsRaiseEventEnabled = false;

                //Creato Array per salvataggio temporaneo dei nuovi oggetti
                int iHandleTemp = 0;
                int iHandleTemp2 = 0;
                // The paste offset comes from the paste mode and is snapped to the grid. It is
                // applied to objects that store rect tags.
                Point pDifferenzaZoom = pGetDelta(p_mdisTipo);

                //Se lo Snap è disattivato, non applica lo snap al punto di incolla
                pDifferenzaZoom = SnapToGrid(pDifferenzaZoom, false); 
                iHandleTemp = pDifferenzaZoom.X;
                iHandleTemp2 = pDifferenzaZoom.Y;

                // Links are recreated before the objects are pasted.
                IncollaListaLinksCopiati(ref ProgramHub.htListaLinkCopiati);
                
                mdisegno.Current = (ObjHandle)5;
                mdisegno.Redraw = false;
                for (int i = 0; i < ProgramHub.OggettiCopiati.Count; i++)
                {
                    OggettoCopia og = null;
                    og = (OggettoCopia)ProgramHub.OggettiCopiati[i];
                    ProgramHub.SorgenteCopia.Current = og.Handle;
                    mdisegno.Current = (ObjHandle)5;

                    if (ProgramHub.SorgenteCopia.Current != (ObjHandle)0)
                    {
                        //Controllo elemento nel croquis che contiene il prodotto in fase di incolla
                        object oProdotto = ProgramHub.SorgenteCopia.get_ObjTags("Prodotto");
                        object sId = ProgramHub.SorgenteCopia.get_ObjTags("ID");

                        // Products of pasted objects are registered only when their ID is new to
                        // this drawing.
                        if (oProdotto != null && sId != null && !listaProdotti.ContainsKey(sId))
                        {
                            Articoli articolo = new Articoli(oProdotto.ToString());                        
                            this.listaProdotti.Add(sId, articolo);
                        }
                        //Copia e incolla elemento
                        ProgramHub.SorgenteCopia.ZoomFactor = mdisegno.ZoomFactor;
                        ProgramHub.SorgenteCopia.CopyToClipboard(ClipboardFormat.MDMETAONLY, PictureSource.MDLAYERS);
                        mdisegno.PasteFromClipboard(ClipboardFormat.MDMETAONLY, PictureSource.MDVIEW);

                        //Se Current o il suo handle non corrispondono alla mdsele
                        if (mdisegno.Current == (ObjHandle)0 || mdisegno.Current == ObjHandle.MDSELECTED)
                        {
                            DisabilitaIncolla();
                            ProgramHub.SorgenteCopia.ObjSelected = false;
                        }
                        else
                        {
                            //Add Oggetti selezionati alle liste per selezione future                      
                            
                            if (mdisegno.Current != (ObjHandle)0 && sId != null)
                            {
                                if (sId.ToString().StartsWith("SHS") || sId.ToString().StartsWith("HS"))
                                    arlistaHsPregrip.Add(mdisegno.Current);
                                    
                            }

                            mdisegno.ObjSelected = false;
                            if (oProdotto != null)
                                mdisegno.set_ObjTags("Prodotto", oProdotto.ToString());
                            // The source ID is restored only if the pasted object lost it. An
                            // existing ID is kept.
                            if (mdisegno.get_ObjTags("ID") == null && sId != null)
                                mdisegno.set_ObjTags("ID", sId.ToString());

                            if (!arlistaOggetti.Contains(mdisegno.Current))
                                arlistaOggetti.Add(mdisegno.Current);

                            //Snap al grid per nuova posizione dell'oggetto al momento dell'incolla
                            if
                                (mdisegno.get_ObjTags("rectX") != null && mdisegno.get_ObjTags("rectY") != null &&
                                 mdisegno.get_ObjTags("rectW") != null && mdisegno.get_ObjTags("rectH") != null)
                            {
                                //Recuperato posizione, dimensioni e spessore linea dell'oggetto
                                int _iX = (int) mdisegno.get_ObjTags("rectX") + iHandleTemp;
                                int _iY = (int) mdisegno.get_ObjTags("rectY") + iHandleTemp2;
                                int _iW = (int) mdisegno.get_ObjTags("rectW");
                                int _iH = (int) mdisegno.get_ObjTags("rectH");

                                var rRect = new Rectangle(_iX, _iY, _iW, _iH);
                                mdisegno.ObjSetBounds(rRect, CoordType.MDDOCCOORD);

                                if (mdisegno.get_ObjTags("lineW") != null)
                                    mdisegno.LineWidth = (float) mdisegno.get_ObjTags("lineW");
                            }

                            // Every pasted object joins the current layer, whatever its original
                            // layer was.
                            mdisegno.set_ObjTags("Layer", LayerCorrente.Id); //Associazione all'oggetto del Layer Corrente

                            ProgramHub.SorgenteCopia.ObjSelected = false;
                        }
                    }
                }

                mdisegno.Current = (ObjHandle)5;
                mdisegno.ObjMove(ObjMove.MDFIRST);
                
                //Eliminata possibilità di disabilitare terminatori
                ProgramHub.SetDiagramTerminatorSize(mdisegno, 0.4f);   
     
                DeselezionaTutto(mdisegno);

                // Pasted hot spots are moved to the front so they stay on top of the pasted shapes
                // and remain clickable.
                foreach (ObjHandle o in arlistaHsPregrip)
                {
                    MoveToFront(o);
                }

                mdisegno.Redraw = false;   
                // Selezionate singolarmente gli oggetti, di modo da
                // permettere agli oggetti di essere contenuto nella lista mdisegno.Selection
                foreach (ObjHandle _oh in arlistaOggetti)
                {
                    mdisegno.Current = _oh;
                    mdisegno.ObjSelected = true;
                }

                SelezionaLista(arlistaOggetti);
                SelezionaListaHandle(arlistaOggetti);
                mdisegno.Current = (ObjHandle)5;
                mdisegno.Redraw = true;
                mdisegno.Current = (ObjHandle)5;
                mdisegno.Redraw = true;
            }
            catch (Exception error)
            {
                IsRaiseEventEnabled = true; //Riabilita NuovoStato

                // "X_EXIT_X" is a silent abort. Any other error shows a message and rolls back one
                // step.
                if (!error.Message.Equals("X_EXIT_X"))
                {
                    MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ProblemaInterno:testo"),
                                    "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    //Correzione indice stato per assestare correttezza nuovo stato (E' regredito di uno perchè non ha eseguito la NuovoStato al termine dell'incolla)
                    iIndiceStato = alOperazioni.Count;
                    UndoRedo(-1);
                }
                DisabilitaUndoGrouping();
                return;
            }
            IsRaiseEventEnabled = true;

            NuovoStato();
            DisabilitaUndoGrouping();
        }
        #endregion
    }
}
