/*
 * Resets and repairs the drawing held in the MetaDraw control, and builds the title block
 * (cartiglio). PulisciDisegno clears the selection and undo, removes overlap and link-path
 * objects, and runs EraseObjectError over every remaining handle. It then restores the default
 * picture settings and select mode. EraseObjectError chains EliminaOggettiErrati,
 * alGetHandlesFuoriDisegno and several ID tables to decide which designation, SHS, SYM and LINK
 * objects to delete; it selects them and calls Cancella. Nearly every method steers the control
 * through its shared Current pointer, so most put it back on mdHandleFirst when done.
 * RefreshCartiglio removes the existing title block, and MostraCartiglio then either repositions a
 * block it finds or draws a new one and groups it on layer 99.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

using CalmeRex.Classes;
using CalmeRex.Classes.Layers;
using CalmeRex.Classes.Utils;



using BTIS.MetaDraw;

namespace CalmeRex.Classes.Draw {
    public partial class Disegno : System.Windows.Forms.UserControl {


        #region Proprietà Pubbliche

        /// <summary>
        /// Riferimento all'array delle Righe aggiuntive per il Cartiglio 
        /// </summary>
        public RigaAggiuntivaCartiglio[] RigheAggiuntiveCartiglio
        {
            // The getter hands out the stored array itself and the setter stores the caller's
            // array, so changes to its elements are seen on both sides.
            get { return aoRigheAggiuntiveCartiglio; }
            set { aoRigheAggiuntiveCartiglio = value; }
        }

        /// <summary>
        /// Indica se i testi dei simboli devono essere visibili o nascosti
        /// </summary>
        public bool VisualizzaTestiSimboli
        {
            // Only the flag is stored; the setter does not itself refresh the drawing.
            get { return bVisualizzaTestiSimboli; }
            set { bVisualizzaTestiSimboli = value; }
        }
        #endregion


        #region Metodi

        /// <summary>
        /// Svuota completamente il disegno attualmente in memoria, eliminando tutti gli oggetti e i dati interni
        /// </summary>
        public void PulisciDisegno()
        {
            // The selection is emptied before any removal, because EraseObjectError later builds
            // its own selection of objects to delete.
            this.SvuotaSelezione();
            this.IsWorking = true;

            // Undo is off for the whole wipe so none of the removals or property resets become
            // undo steps; AbilitaUndo turns it back on once the defaults are in place.
            DisabilitaUndo();
            slLinkEliminati.Clear();

            // Annulla contenuto MetaDraw
            mdisegno.Current = ObjHandle.mdHandleFirst;
            // Searches for objects whose ID tag contains "OVERLAP_", then removes through the
            // current handle that the search leaves; the same search-then-remove pair follows for
            // objects carrying a LINKPATH tag.
            mdisegno.FindObjectTags("ID", "OVERLAP_", FindTagsFlags.mdGtSubstring);
            mdisegno.RemoveObject(ObjHandle.mdHandleCurrent);
            mdisegno.FindObjectTags("LINKPATH", true, FindTagsFlags.mdGtSubstring);
            mdisegno.RemoveObject(ObjHandle.mdHandleCurrent);
            // Every object still present is collected last-to-first by alGetListaHandles and
            // passed through the error cleanup, which may ask the user about out-of-drawing
            // objects.
            EraseObjectError(alGetListaHandles(mdisegno));

            NuovoStato();
            // These cached lists hold handles and points from the old drawing that may no longer
            // exist, so they are emptied together with the last-object counters and the last
            // point.
            alListaHotSpotSpostati.Clear();
            alListaLinkModificati.Clear();
            alListaPuntiLink.Clear();
            alListaSimboliSelezionati.Clear();


            this.ultimoOggetto = 0;
            this.ultimoOggettoCreato = 0;
            this.ultimoPunto = Point.Empty;

            ultimaModifica = 1;
            // The control's picture settings go back to their defaults. OrigWidth and OrigHeight
            // become defaultPicSize, while PicWidth and PicHeight are that size multiplied by
            // unita, so a defaultPicSize of 100 with unita 10 gives 1000. The grid spacing in both
            // directions equals raggioHS.
            mdisegno.ScrollBars = defaultScrollBars;
            mdisegno.ScaleUnits = defaultScaleUnits;
            mdisegno.OrigWidth = mdisegno.OrigHeight = defaultPicSize;
            mdisegno.PicWidth = mdisegno.PicHeight = defaultPicSize * unita;
            mdisegno.GridHeight = mdisegno.GridWidth = raggioHS;
            mdisegno.GridAlign = defaultGridAlign;
            mdisegno.EditMode = 0;
            mdisegno.PictureOptions = defaultPictureFlags;
            mdisegno.HotSpots = defaultHotSpots;
            mdisegno.UndoGrouping = defaultUndoGrouping;
            mdisegno.ZoomCentering = defaultZoomCentering;

            // The command controller is switched into select mode so the user does not resume in a
            // drawing tool after the wipe.
            ProgramHub.ControlloComandi.ModoSelect(true);

            this.AbilitaUndo();
            this.IsWorking = false;
        }

        /// <summary>
        /// Correzione degli errori generati dall'incluisone di oggetti non corretti
        /// </summary>
        /// <param name="alHandlesDaControllare"> ArrayList dei handles creati post import</param>
        private void EraseObjectError(ArrayList alHandlesDaControllare)
        {
            // Each Hashtable maps an ObjHandle to that object's ID text as returned by
            // htGetListaByID; the *Canc and *Parziale tables collect handles queued for deletion
            // or still considered valid.
            Hashtable htLinkCanc = new Hashtable();
            Hashtable htDesCanc = new Hashtable();
            Hashtable htDes = new Hashtable();
            Hashtable htSym = new Hashtable();
            Hashtable htSymCanc = new Hashtable();
            Hashtable htSymbolCanc = new Hashtable();
            Hashtable htSHSCanc = new Hashtable();
            Hashtable htLinkParziale = new Hashtable();
            Hashtable htHsParziale = new Hashtable();
            ArrayList alHandleOggFuoriD = new ArrayList();
            ArrayList alHandlesDisegno = new ArrayList();
            SortedList slVistiSs = new SortedList();
            string sLink = "";
            bool bEliminaFuoriD = false;


            // alHandlesDisegno starts as the caller's own list, and EliminaOggettiErrati removes
            // the frame objects from that same list before returning a new list of survivors.
            alHandlesDisegno = alHandlesDaControllare;
            alHandlesDisegno = EliminaOggettiErrati(alHandlesDisegno);
            // Collects out-of-bounds symbol and hotspot objects plus their related designations
            // and SHS objects.
            alHandleOggFuoriD = alGetHandlesFuoriDisegno(alHandlesDisegno);
            // The user is asked only when something lies outside the sheet; answering Yes merges
            // those out-of-bounds DES_, SHS and SYM objects into the deletion tables below.
            if (alHandleOggFuoriD.Count > 0)
            {
                bEliminaFuoriD = (System.Windows.Forms.MessageBox.Show(ProgramHub.LanguageItem("MessageBox.FuoriDisegno:testo"), "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
            }
            htSym = htGetListaByID(alHandlesDisegno, "SHS", false);
            htDes = htGetListaByID(alHandlesDisegno, "DES_", false);
            htSymCanc = htGetListaByID(alHandlesDisegno, "SYM", false);
            // Handles that already appear in the SHS or DES_ tables are dropped from the SYM
            // table, so each handle is treated as only one kind.
            foreach (ObjHandle oh1 in htSym.Keys)
            {
                if (htSymCanc.ContainsKey(oh1))
                {
                    htSymCanc.Remove(oh1);
                }
            }
            foreach (ObjHandle oh2 in htDes.Keys)
            {
                if (htSymCanc.ContainsKey(oh2))
                {
                    htSymCanc.Remove(oh2);
                }
            }
            // Link candidates also exclude any handle already in the designation table.
            htLinkCanc = htGetListaByID(alHandlesDisegno, "LINK", false);
            foreach (ObjHandle oh2 in htDes.Keys)
            {
                if (htLinkCanc.ContainsKey(oh2))
                {
                    htLinkCanc.Remove(oh2);
                }
            }
            // htHsParziale starts as the union of the symbol and HS handles. SHS objects queued
            // for deletion are later taken out of it, and bLinkError uses it as the set of
            // hotspots a link may still attach to.
            htHsParziale = htGetMerge(htSymCanc, htGetListaByID(alHandlesDisegno, "HS", false));
            // A designation is queued only if bDesError reports it faulty; htDesCanc starts empty,
            // so Add cannot meet a duplicate key here.
            foreach (ObjHandle oh in htDes.Keys)
            {
                if (bDesError(oh))
                {
                    htDesCanc.Add(oh, htDes[oh]);
                }
            }
            // htGetMerge keeps the first table's value when a key is in both, so a handle found
            // both faulty and out of bounds is queued once.
            if (bEliminaFuoriD)
            {
                htDesCanc = htGetMerge(htDesCanc, htGetListaByID(alHandleOggFuoriD, "DES_", true));
            }
            foreach (ObjHandle oh in htSym.Keys)
            {
                if (bSHSError(oh))
                {
                    htSHSCanc.Add(oh, htSym[oh]);
                }
            }

            if (bEliminaFuoriD)
            {
                htSHSCanc = htGetMerge(htSHSCanc, htGetListaByID(alHandleOggFuoriD, "SHS", true));
            }
            // A symbol is queued if bSymbolError flags it, or if any queued SHS ID text contains
            // this symbol's ID text. The ContainsKey guard matters because Hashtable.Add throws on
            // a duplicate key, and the inner loop can match several SHS objects.
            foreach (ObjHandle oh in htSymCanc.Keys)
            {
                if (bSymbolError(oh))
                {
                    htSymbolCanc.Add(oh, htSymCanc[oh]);
                }
                foreach (object oDes in htSHSCanc.Values)
                {
                    if (oDes.ToString().Contains(htSymCanc[oh].ToString()) && !htSymbolCanc.ContainsKey(oh))
                    {
                        htSymbolCanc.Add(oh, htSymCanc[oh]);
                    }
                }
            }
            if (bEliminaFuoriD)
            {
                htSymbolCanc = htGetMerge(htSymbolCanc, htGetListaByID(alHandleOggFuoriD, "SYM", true));
            }
            // Works in the other direction: every SHS whose ID text contains a queued symbol's ID
            // text is queued too, so SHS objects do not outlive their symbol. The foreach casts
            // each value to string.
            foreach (string sSymbol in htSymbolCanc.Values)
            {
                foreach (ObjHandle ohDes in htSym.Keys)
                {
                    string sDes = htSym[ohDes].ToString();
                    if (sDes.Contains(sSymbol) && !htSHSCanc.ContainsKey(ohDes))
                    {
                        htSHSCanc.Add(ohDes, sDes);
                    }
                }
            }
            // SHS objects about to be deleted no longer count as hotspots when the links are
            // checked below.
            foreach (ObjHandle oh in htSHSCanc.Keys)
            {
                if (htHsParziale.Contains(oh))
                {
                    htHsParziale.Remove(oh);
                }
            }
            // Each link's ID text is tested against htListaLink and the surviving hotspots; links
            // that fail are queued for deletion.
            foreach (ObjHandle oh in htLinkCanc.Keys)
            {
                sLink = (string)htLinkCanc[oh];
                if (bLinkError(sLink, htListaLink, htHsParziale))
                {
                    htLinkParziale.Add(oh, sLink);
                }
            }
            // The selection is rebuilt from nothing so that only the four queued sets are selected
            // when Cancella runs.
            DeselezionaTutto(mdisegno);
            SelezionaLista(CalmeRex.Classes.Utils.HashTableUtil.alGetFromHT(htSHSCanc.Keys));
            SelezionaLista(CalmeRex.Classes.Utils.HashTableUtil.alGetFromHT(htSymbolCanc.Keys));
            SelezionaLista(CalmeRex.Classes.Utils.HashTableUtil.alGetFromHT(htLinkParziale.Keys));
            SelezionaLista(CalmeRex.Classes.Utils.HashTableUtil.alGetFromHT(htDesCanc.Keys));
            // Only when the control reports a nonzero count after this selection are the queued
            // handles dropped from the caller's list and Cancella called. Removing them lets a
            // caller that reuses the list see only handles that still exist.
            if (mdisegno.get_ObjCount(ObjHandle.mdHandleCurrent) > 0)
            {
                foreach (ObjHandle oh in htSHSCanc.Keys)
                {
                    if (alHandlesDaControllare.Contains(oh))
                    {
                        alHandlesDaControllare.Remove(oh);
                    }
                }
                foreach (ObjHandle oh in htSymbolCanc.Keys)
                {
                    if (alHandlesDaControllare.Contains(oh))
                    {
                        alHandlesDaControllare.Remove(oh);
                    }
                }
                foreach (ObjHandle oh in htLinkParziale.Keys)
                {
                    if (alHandlesDaControllare.Contains(oh))
                    {
                        alHandlesDaControllare.Remove(oh);
                    }
                }
                foreach (ObjHandle oh in htDesCanc.Keys)
                {
                    if (alHandlesDaControllare.Contains(oh))
                    {
                        alHandlesDaControllare.Remove(oh);
                    }
                }
                Cancella();
            }
            // Surviving SHS handles, those not queued for deletion, are gathered once each into
            // slVistiSs and handed to CheckHotSpot with the link list.
            DeselezionaTutto(mdisegno);
            foreach (ObjHandle oh in htSym.Keys)
            {
                if (!htSHSCanc.ContainsKey(oh) && !slVistiSs.ContainsKey(oh))
                {
                    slVistiSs.Add(oh, oh);
                }
            }
            CheckHotSpot(mdisegno, slVistiSs, htListaLink);
            // The selection is cleared and Current is put back on the first object, so callers
            // start from a known position.
            DeselezionaTutto(mdisegno);
            mdisegno.Current = ObjHandle.mdHandleFirst;
        }

        /// <summary>
        /// Eliminazione dei oggetti con errore
        /// </summary>
        /// <param name="alListaHandles">ArrayList dei handles da controllare</param>
        private ArrayList EliminaOggettiErrati(ArrayList alListaHandles)
        {
            ArrayList alPossibiliError = new ArrayList();
            string sValore = "";

            alPossibiliError = new ArrayList();

            //Non controlla bordo, cartiglio, gridline, boxrigheagg, squaradatura
            if (mdisegno.FindObjectTags("Bordo", true, FindTagsFlags.mdGtAnyValue) == 1)
            {
                alListaHandles.Remove(mdisegno.Current);
            }
            if (mdisegno.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue) == 1)
            {
                alListaHandles.Remove(mdisegno.Current);
            }
            if (mdisegno.FindObjectTags("BoxRigheAggiuntive", true, FindTagsFlags.mdGtAnyValue) == 1)
            {
                alListaHandles.Remove(mdisegno.Current);
            }
            if (mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.mdGtAnyValue) == 1)
            {
                alListaHandles.Remove(mdisegno.Current);
            }
            if (mdisegno.FindObjectTags("Squadratura", true, FindTagsFlags.mdGtAnyValue) == 1)
            {
                alListaHandles.Remove(mdisegno.Current);
            }
            // For each handle, the ID tag is read: a non-null ID that bErrorId rejects removes the
            // object from the control, while any other object, including one with no ID, goes into
            // the returned list. If reading the tag throws, the handle is neither removed nor
            // returned.
            foreach (ObjHandle oh in alListaHandles)
            {
                mdisegno.Current = oh;
                try
                {
                    sValore = (string)mdisegno.get_ObjTags("ID");
                    if (sValore != null && bErrorId(sValore))
                    {
                        mdisegno.RemoveObject(oh);
                    }
                    else
                    {
                        alPossibiliError.Add(oh);
                    }
                }
                catch (Exception e)
                {
                }
            }
            // Current is reset because the loop left it on the last checked handle.
            mdisegno.Current = ObjHandle.mdHandleFirst;
            return alPossibiliError;
        }

        /// <summary>
        /// Controllo se un Handle sta al di fuori del disegno
        /// </summary>
        /// <param name="alListaHadles">ArrayList di handles da controllare</param>
        /// <returns>Resitutisce un arraylist di handles</returns>
        private ArrayList alGetHandlesFuoriDisegno(ArrayList alListaHadles)
        {
            ArrayList alHandleFuoriDisegno = new ArrayList();
            string sId = "";
            // A handle whose Current reads 0 after assignment is skipped. Objects with an ID that
            // starts with neither "SYM" nor "HS" are skipped, while objects with no ID are still
            // bounds-tested. Bounds are measured in picture coordinates.
            foreach (ObjHandle oh in alListaHadles)
            {
                sId = "";
                mdisegno.Current = oh;
                if (mdisegno.Current != 0)
                {
                    if (mdisegno.get_ObjTags("ID") != null)
                    {
                        sId = mdisegno.get_ObjTags("ID").ToString();
                        if (!sId.StartsWith("SYM") && !sId.StartsWith("HS"))
                        {
                            continue;
                        }
                    }
                    if (ProgramHub.bOggettoFuoriDisegno(mdisegno.ObjGetBounds(CoordType.mdPicCoord)))
                    {
                        alHandleFuoriDisegno.Add(oh);
                    }
                }
            }
            // The designations and SHS objects tied to the out-of-bounds objects are appended only
            // if not already present, so the result holds no duplicates.
            ArrayList alDesignazioni = alRecuperaHanldeDesignazioni(alHandleFuoriDisegno);
            ArrayList alSHS = alRecuperaHanldeSHS(alHandleFuoriDisegno);
            foreach (ObjHandle oh in alDesignazioni)
            {
                if (!alHandleFuoriDisegno.Contains(oh))
                {
                    alHandleFuoriDisegno.Add(oh);
                }
            }
            foreach (ObjHandle oh in alSHS)
            {
                if (!alHandleFuoriDisegno.Contains(oh))
                {
                    alHandleFuoriDisegno.Add(oh);
                }
            }
            return alHandleFuoriDisegno;
        }

        /// <summary>
        /// Controllo se un ID ha un errore nel suo tag
        /// </summary>
        /// <param name="sId"> ID da controllare</param>
        /// <returns>restituisce true o false</returns>
        private bool bErrorId(string sId)
        {
            // An ID is treated as erroneous exactly when sGetIdType cannot give it a type and
            // returns an empty result.
            bool bError = false;
            if (sGetIdType(sId).Equals(""))
            {
                bError = true;
            }
            return bError;
        }

        /// <summary>
        /// Unisce due hashtable evitando doppioni nella Keys
        /// </summary>
        /// <param name="ht1"> HashTable 1</param>
        /// <param name="ht2">HashTable 2</param>
        /// <returns>ritorna una Hashtable unione delle due con chiavi univoche</returns>
        private Hashtable htGetMerge(Hashtable ht1, Hashtable ht2)
        {
            // Builds a new table with ht1's entries first and then ht2's entries whose keys are
            // absent, leaving both inputs untouched; for example, ht1 {A:"x"} and ht2 {A:"y",
            // B:"z"} give {A:"x", B:"z"}.
            Hashtable htRet = new Hashtable();
            foreach (object obj1 in ht1.Keys)
            {
                if (!htRet.ContainsKey(obj1))
                {
                    htRet.Add(obj1, ht1[obj1]);
                }
            }
            foreach (object oObj in ht2.Keys)
            {
                if (!htRet.ContainsKey(oObj))
                {
                    htRet.Add(oObj, ht2[oObj]);
                }
            }
            return htRet;
        }

        /// <summary>
        /// Genra una ArrayList di handles dalla lista di oggetti contenuta in metadraw
        /// </summary>
        /// <param name="mdDis"> MetaDraw </param>
        /// <returns> Ritorna un arrayList di oggetti MetaDRaw</returns>
        private ArrayList alGetListaHandles(MetaDraw mdDis)
        {
            ArrayList alHandles = new ArrayList();
            // Jumps to the last object and walks back with mdToPrevious until Current reads 0, so
            // the list runs from last to first. It is empty if Current is already 0 after the
            // jump.
            mdDis.Current = ObjHandle.mdHandleFirst;
            mdDis.ObjMove(ObjMove.mdToLast);
            while (mdDis.Current != 0)
            {
                alHandles.Add(mdDis.Current);
                mdDis.ObjMove(ObjMove.mdToPrevious);
            }
            mdDis.Current = ObjHandle.mdHandleFirst;

            return alHandles;
        }

        /// <summary>
        /// Filtra gli oggetti presenti nella ArrayList prendento solo quelli con ID SYM_ 
        /// </summary>
        /// <param name="alListaoggetti">ArryList dei handles all'interno del disegno</param>
        /// <returns>Ritorna un ArrayList con il solo ID SYM_</returns>
        private ArrayList alGetListaSimboli(ArrayList alListaoggetti)
        {
            // The match here is on the "SYM_" prefix with underscore, and Current is left on the
            // last handle examined.
            ArrayList alListaSimboli = new ArrayList();
            foreach (ObjHandle oh in alListaoggetti)
            {
                mdisegno.Current = oh;
                if (mdisegno.Current != 0)
                {
                    if (mdisegno.get_ObjTags("ID") != null)
                    {
                        if (mdisegno.get_ObjTags("ID").ToString().StartsWith("SYM_"))
                        {
                            alListaSimboli.Add(oh);
                        }
                    }
                }
            }
            return alListaSimboli;
        }

        /// <summary>
        /// Aggiorna la visibilità e qualche proprietà degli oggetti senza doverli ridisegnare
        /// </summary>
        public void RefreshDisegno()
        {

            mdisegno.Current = ObjHandle.mdHandleFirst;
            // The object count is taken once, then the loop walks from the last object backwards
            // exactly that many steps. A 0 or invalid Current still uses up one step while moving
            // back.
            int iObjCount = mdisegno.get_ObjCount(ObjHandle.mdHandleNext);
            mdisegno.ObjMove(ObjMove.mdToLast);

            for (int i = 0; i < iObjCount; i++)
            {
                if (mdisegno.Current == 0 || mdisegno.Current == ObjHandle.mdHandleInvalid)
                {
                    mdisegno.ObjMove(ObjMove.mdToPrevious);
                    continue;
                }

                object oLayer = mdisegno.get_ObjTags("Layer");

                // Objects with no Layer tag get the current layer's Id, so every visited object
                // ends up with a layer.
                if (oLayer == null || oLayer.ToString() == "")
                {
                    mdisegno.set_ObjTags("Layer", this.LayerCorrente.Id);
                }

                // The Layer tag must convert to a 16-bit integer, because it is used to look up
                // the Layer whose Visibile flag decides the object's visibility.
                int idLayer = Convert.ToInt16(mdisegno.get_ObjTags("Layer"));

                if (((Layer)ListaLayers[idLayer]).Visibile)
                {
                    mdisegno.ObjVisible = true;
                }
                else
                {
                    mdisegno.ObjVisible = false;
                }

                //Caso speciale : se l'elemento è sul Layer 99 bisogna verificare se è il cartiglio o una squadratura
                //                perchè in questo caso bisogna controllare il relativo checkbox
                if (idLayer == 99)
                {
                    this.SetVisibilitaLayer99(mdisegno.Current);
                }
                mdisegno.ObjMove(ObjMove.mdToPrevious);
            }
        }

        /// <summary>
        /// Imposta la visibilità degli elementi sul layer 99 (Squadratura, Griglia, Cartiglio)
        /// </summary>
        /// <param name="hPointer">Handle dell'oggetto corrente</param>
        private void SetVisibilitaLayer99(ObjHandle hPointer)
        {
            // Only the nonzero check uses hPointer; every tag read and visibility change applies
            // to mdisegno.Current, so the caller must already have made that handle current.
            if (hPointer != 0)
            {

                object oBordo = mdisegno.get_ObjTags("Bordo");
                // The checks run in sequence, so an object carrying more than one of these tags
                // takes the visibility of the last one that matches. The flags are read from
                // ProgramHub.DisegnoCorrente.
                if (mdisegno.get_ObjTags("Squadratura") != null)
                {

                    mdisegno.ObjVisible = ProgramHub.DisegnoCorrente.MarginiVisibili;

                }
                if (mdisegno.get_ObjTags("Cartiglio") != null)
                {

                    mdisegno.ObjVisible = ProgramHub.DisegnoCorrente.CartiglioVisibile;

                }
                if (mdisegno.get_ObjTags("GridLine") != null)
                {
                    mdisegno.ObjVisible = ProgramHub.DisegnoCorrente.GrigliaVisibile;
                }

            }
        }

        /// <summary>
        /// Cancella e ricrea il cartiglio del disegno secondo i parametri impostati
        /// </summary>
        public void RefreshCartiglio()
        {

            // The user's selection is saved and emptied because the removal and MostraCartiglio's
            // grouping both work through the selection; RipristinaSelezione restores it at the
            // end.
            this.SalvaSelezione();
            this.SvuotaSelezione();

            mdisegno.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue);
            // The grouped title block is removed only when the search left a real handle current.
            if (mdisegno.Current != 0 && mdisegno.Current != ObjHandle.mdHandleInvalid)
            {
                mdisegno.RemoveObject(mdisegno.Current);
            }
            // cancella le eventuali linee aggiunte per modifiche
            if (mdisegno.FindObjectTags("Cartiglio_Mod", "", FindTagsFlags.mdGtSubstring) > 0)
            {
                mdisegno.ObjMove(ObjMove.mdToLastSelected);
                while (mdisegno.Current != 0)
                {
                    mdisegno.RemoveObject(mdisegno.Current);
                    mdisegno.ObjMove(ObjMove.mdToLastSelected);
                }
            }
            // With the old block gone, MostraCartiglio takes its drawing branch, but only if
            // cartiglioVisibile is set.
            this.MostraCartiglio();
            this.RipristinaSelezione();
        }

        /// <summary>
        /// Imposta a True o False la proprietà Redraw del MetaDraw del documento
        /// </summary>
        /// <param name="_refresh">True, se è necessario il redraw</param>
        public void SetRedraw(bool _refresh)
        {

            mdisegno.Redraw = _refresh;
        }
        /// <summary>
        /// Undo is paused with InterrompiUndo and resumed with RiprendiUndo. An existing block is
        /// only moved to the sheet's bottom-right corner; a new one is drawn only when none exists
        /// and cartiglioVisibile is true. IsWorking is cleared in both cases.
        /// </summary>
        public void MostraCartiglio()
        {

            this.InterrompiUndo();
            this.IsWorking = true;
            this.SvuotaSelezione();
            this.mdisegno.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue);
            Point pInsert = Point.Empty;
            if (mdisegno.Current != 0 && mdisegno.Current != ObjHandle.mdHandleInvalid)
            {
                // The block is 185 by 32 units. X is the sheet width minus the ratio-scaled right
                // margin minus 185, clamped to the left margin if it would pass it. With width
                // 297, right margin 10, unita 10 and ratio 1, X is 2970 - 100 - 1850 = 1020; with
                // height 210 and bottom margin 10, Y is 2100 - 100 - 320 = 1680.
                pInsert.X = this.dimensioneFoglio.Width * this.unita - (int)(this.dimensioneMargini.Right * this.unita * ratio) - 185 * this.unita;
                if (pInsert.X - (int)(this.dimensioneMargini.Left * this.unita * ratio) < 0)
                {
                    pInsert.X = (int)(this.dimensioneMargini.Left * this.unita * ratio);
                }
                pInsert.Y = this.dimensioneFoglio.Height * this.unita - (int)(this.dimensioneMargini.Bottom * this.unita * ratio) - 32 * this.unita;
                Rectangle rDest = mdisegno.ObjGetBounds(CoordType.mdPicCoord);
                rDest.Location = pInsert;
                this.mdisegno.ObjSetBounds(rDest, CoordType.mdPicCoord);

                // The moved block's visibility is brought in line with cartiglioVisibile.
                mdisegno.ObjVisible = cartiglioVisibile;

            }
            else if (this.cartiglioVisibile)
            {

                // The layer and zoom are saved and restored after grouping. Drawing at zoom 1.0
                // keeps the picture-coordinate sizes below from depending on the user's zoom.
                int oldLayer = this.IdLayerCorrente;
                this.IdLayerCorrente = 99;
                ArrayList alCartiglio = new ArrayList();
                float oldZoom = mdisegno.ZoomFactor;
                this.mdisegno.ZoomFactor = 1.0f;
                // Determinazione punto in cui inserire il cartiglio. Ultima posizione valida: 185*10 da dimensioniFoglio 
                pInsert.X = this.dimensioneFoglio.Width * this.unita - (int)(this.dimensioneMargini.Right * this.unita * ratio) - 185 * this.unita;
                if (pInsert.X - (int)(this.dimensioneMargini.Left * this.unita * ratio) < 0)
                {
                    pInsert.X = (int)(this.dimensioneMargini.Left * this.unita * ratio);
                }
                pInsert.Y = this.dimensioneFoglio.Height * this.unita - (int)(this.dimensioneMargini.Bottom * this.unita * ratio) - 32 * this.unita;

                // Inizio operazioni di scrittura
                this.mdisegno.Current = ObjHandle.mdHandleFirst;
                // A zero-width transparent outline is used for the background and text boxes; the
                // line colour is set to black again before the grid lines are drawn.
                this.mdisegno.LineWidth = 0f;
                this.mdisegno.LineColor = Color.Transparent;
                ((System.Windows.Forms.Control)this.mdisegno).ForeColor = Color.Black;

                this.mdisegno.Current = ObjHandle.mdHandleFirst;
                // The white background rectangle is the first entry of alCartiglio. Every handle
                // collected there, including those InsertText appends through its ref argument, is
                // grouped at the end.
                this.mdisegno.AddObject(ObjectTypes.mdObjRect);
                this.mdisegno.ObjSetBounds(new Rectangle(pInsert.X, pInsert.Y,
                    185 * this.unita, 32 * this.unita), CoordType.mdPicCoord);
                this.mdisegno.FillStyle = FillStyle.mdFillSolid;
                this.mdisegno.FillColor = Color.White;
                alCartiglio.Add(this.mdisegno.Current);
                string sValore = "";
                Rectangle r;

                // ROVERSCIAMENTO
                this.SetTextStyle(TextStyle.mdTxtBold, Color.Transparent, 6, 2.1f);
                r = new Rectangle(pInsert.X + 5 * this.unita, pInsert.Y + 9 * this.unita, (int)(11 * this.unita), (int)(2.3 * this.unita));
                sValore = ProgramHub.LanguageItem("Cartiglio.Modifiche:testo");
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                if (this.mdisegno.Current != ObjHandle.mdHandleFirst)
                {
                    this.mdisegno.RotateObjects(new Point(pInsert.X + 5 * this.unita, pInsert.Y + (int)(11.8 * this.unita)), 90.0f, CoordType.mdPicCoord);
                }
                this.SetTextStyle(TextStyle.mdTxtRegular, Color.Transparent, 10, 0.0f);

                // FOGLIO N?
                r = new Rectangle(pInsert.X + (int)(8.5 * this.unita), pInsert.Y + (int)(0.5 * this.unita), 9 * this.unita, 3 * this.unita);
                sValore = ProgramHub.LanguageItem("Cartiglio.Numero:testo");
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                //FOGLIO DA
                r = new Rectangle(pInsert.X + (int)(8.5 * this.unita), pInsert.Y + (int)(4.5 * this.unita), 9 * this.unita, 3 * this.unita);
                sValore = ProgramHub.LanguageItem("Cartiglio.Data:testo");
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                //EMISSIONE
                r = new Rectangle(pInsert.X + (int)(8.5 * this.unita), pInsert.Y + (int)(8.5 * this.unita), 9 * this.unita, 3 * this.unita);
                sValore = ProgramHub.LanguageItem("Cartiglio.Firma:testo");
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                //Array delle modifiche
                for (int i = 0; i < 5; i++)
                {
                    if (this.Cartiglio.ListaAutoriModifiche[i] == "" || this.Cartiglio.ListaAutoriModifiche[i] == null)
                    {
                        break;
                    }
                    r = new Rectangle(pInsert.X + (26 + i * 18) * this.unita, pInsert.Y + (int)(0.5 * this.unita), 10 * this.unita, 3 * this.unita);
                    sValore = (i + 1).ToString();
                    this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                    r = new Rectangle(pInsert.X + (26 + i * 18) * this.unita, pInsert.Y + (int)(4.5 * this.unita), 10 * this.unita, 3 * this.unita);
                    sValore = this.Cartiglio.ListaDateModifiche[i].ToShortDateString();
                    this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                    r = new Rectangle(pInsert.X + (26 + i * 18) * this.unita, pInsert.Y + (int)(8.5 * this.unita), 10 * this.unita, 3 * this.unita);
                    sValore = this.Cartiglio.ListaAutoriModifiche[i];
                    this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                }

                // ------------------------------------------------------------------------------------------------
                // BOXES DESCRIZIONE1
                int iX1 = pInsert.X + 116 * this.unita;
                int iY1 = pInsert.Y + (int)(0.5 * this.unita);
                int iW1 = 28 * this.unita;
                int iH1 = 5 * this.unita;
                // AUTORE
                r = new Rectangle(iX1, iY1, iW1, iH1);
                sValore = ProgramHub.LanguageItem("Cartiglio.Autore:testo");
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                iY1 += iH1;
                r = new Rectangle(iX1, iY1, iW1, iH1);
                sValore = this.Cartiglio.Autore;
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                // DATA
                iX1 = pInsert.X + 146 * this.unita;
                iY1 = pInsert.Y + (int)(0.5 * this.unita);
                iW1 = 28 * this.unita;
                iH1 = 5 * this.unita;
                r = new Rectangle(iX1, iY1, iW1, iH1);
                sValore = ProgramHub.LanguageItem("Cartiglio.Data:testo");
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                iY1 += iH1;
                r = new Rectangle(iX1, iY1, iW1, iH1);
                sValore = this.Cartiglio.Data.ToShortDateString();
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                // ----------------------------------------------------------------------------------------------


                // ------------------------------------------------------------------------------------------------
                // BOXES DESCRIZIONE2
                iX1 = pInsert.X + 40 * this.unita;
                iY1 = pInsert.Y + 13 * this.unita;
                iW1 = 100 * this.unita;
                iH1 = 5 * this.unita;
                // PROGETTO
                if (this.Cartiglio.MostraProgetto)
                {
                    r = new Rectangle(iX1, iY1, iW1, iH1);
                    sValore = ProgramHub.LanguageItem("Cartiglio.Progetto:testo") + ProgramHub.ProgettoCorrente.Nome + " ";
                    this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                }
                // CLIENTE
                if (this.Cartiglio.MostraCliente)
                {
                    iY1 += iH1;
                    r = new Rectangle(iX1, iY1, iW1, iH1);
                    sValore = ProgramHub.LanguageItem("Cartiglio.Cliente:testo") + ProgramHub.ProgettoCorrente.Cliente + " ";
                    this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                }
                // DESCRIZIONE
                if (this.Cartiglio.MostraDescrizione)
                {
                    iY1 += iH1;
                    r = new Rectangle(iX1, iY1, iW1, iH1);
                    // Descriptions longer than 29 characters are cut to their first 26 plus "...",
                    // so a 40-character text shows 26 characters; 27 to 29 characters are kept
                    // whole.
                    if (ProgramHub.ProgettoCorrente.Descrizione.Length > 29)
                    {
                        sValore = ProgramHub.LanguageItem("Cartiglio.Descrizione:testo") + ProgramHub.ProgettoCorrente.Descrizione.Substring(0, 26) + "...";
                    }
                    else
                    {
                        sValore = ProgramHub.LanguageItem("Cartiglio.Descrizione:testo") + ProgramHub.ProgettoCorrente.Descrizione;
                    }
                    this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                }
                // ----------------------------------------------------------------------------------------------

                // NOME DEL DISEGNO
                // NOME FILE
                iX1 = pInsert.X + 140 * this.unita;
                iY1 = pInsert.Y + 13 * this.unita;
                iW1 = 35 * this.unita;
                iH1 = 5 * this.unita;
                r = new Rectangle(iX1, iY1, iW1, iH1);
                sValore = ProgramHub.DisegnoCorrente.Nome;
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                // DESCRIZIONE FILE
                iY1 += iH1;
                r = new Rectangle(iX1, iY1, iW1, iH1);
                sValore = this.Cartiglio.DescrizioneDisegno;
                // The drawing description is cut to 14 characters plus "..." once it exceeds 16
                // characters.
                if (sValore.Length > 16)
                {
                    sValore = sValore.Substring(0, 14) + "...";
                }
                this.mdisegno.Current = InsertText(r, sValore, ref alCartiglio);
                // Riporto ad Alto, per cercare di garantire la corretta inserizione del LOGO
                if (this.mdisegno.Current != ObjHandle.mdHandleFirst)
                {
                    this.mdisegno.TextVAlign = TextVAlign.mdvTop;
                }

                // LOGO
                this.mdisegno.Current = ObjHandle.mdHandleFirst;
                // The logo path is the executable folder plus a configured name; the picture
                // object spans 5 by 12 units at the block's right end.
                this.mdisegno.LoadPicture(ProgramHub.PathEseguibile + ProgramHub.CommonDataItem("logoCartiglio:piccolo"), PictureSource.mdFromFile, PictureType.mdAutoDetect);
                this.mdisegno.AddObject(ObjectTypes.mdObjPicture, pInsert.X + 180 * this.unita, pInsert.Y + 16 * this.unita,
                    pInsert.X + 185 * this.unita, pInsert.Y + 28 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                // IMMAGINE DEL CARTIGLIO
                if (System.IO.File.Exists(this.Cartiglio.PathImmagine))
                {
                    this.mdisegno.LoadPicture(this.Cartiglio.PathImmagine, PictureSource.mdFromFile, PictureType.mdAutoDetect);
                    this.mdisegno.AddObject(ObjectTypes.mdObjPicture, pInsert.X + 0 * this.unita, pInsert.Y + 13 * this.unita,
                        pInsert.X + 34 * this.unita, pInsert.Y + 31 * this.unita);
                    alCartiglio.Add(this.mdisegno.Current);
                }


                // The vertical lines from 7 to 145 units divide the 12-unit top band, and the
                // horizontal lines at 4 and 8 units split its revision area. A full-width line at
                // 12 units separates the lower band, which the lines at 35, 135 and 180 units
                // divide, and the outer rectangle closes the border.
                this.mdisegno.Current = ObjHandle.mdHandleFirst;
                this.mdisegno.LineColor = Color.Black;
                this.mdisegno.LineStyle = LineStyle.mdLSolid;
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 7 * this.unita, pInsert.Y,
                    pInsert.X + 7 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 25 * this.unita, pInsert.Y,             // RIEPILOGO (25-43-115)
                    pInsert.X + 25 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 43 * this.unita, pInsert.Y,
                    pInsert.X + 43 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 61 * this.unita, pInsert.Y,
                    pInsert.X + 61 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 79 * this.unita, pInsert.Y,
                    pInsert.X + 79 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 97 * this.unita, pInsert.Y,
                    pInsert.X + 97 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 115 * this.unita, pInsert.Y,
                    pInsert.X + 115 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 145 * this.unita, pInsert.Y, // RIEPILOGO (25-43-115)
                    pInsert.X + 145 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 7 * this.unita, pInsert.Y + 4 * this.unita,
                    pInsert.X + 115 * this.unita, pInsert.Y + 4 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 7 * this.unita, pInsert.Y + 8 * this.unita,
                    pInsert.X + 115 * this.unita, pInsert.Y + 8 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 0 * this.unita, pInsert.Y + 12 * this.unita,
                    pInsert.X + 185 * this.unita, pInsert.Y + 12 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 35 * this.unita, pInsert.Y + 12 * this.unita,
                    pInsert.X + 35 * this.unita, pInsert.Y + 32 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 135 * this.unita, pInsert.Y + 12 * this.unita,
                    pInsert.X + 135 * this.unita, pInsert.Y + 32 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjLine, pInsert.X + 180 * this.unita, pInsert.Y + 12 * this.unita,
                    pInsert.X + 180 * this.unita, pInsert.Y + 32 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);
                this.mdisegno.AddObject(ObjectTypes.mdObjRect, pInsert.X, pInsert.Y,
                    pInsert.X + 185 * this.unita, pInsert.Y + 32 * this.unita);
                alCartiglio.Add(this.mdisegno.Current);

                this.mdisegno.FillStyle = FillStyle.mdFillTransparent;
                // Exactly the collected pieces are selected and grouped. The group is then tagged
                // Cartiglio and Layer 99, which are the tags RefreshCartiglio,
                // EliminaOggettiErrati and SetVisibilitaLayer99 look for.
                this.SvuotaSelezione();
                for (int n = 0; n < alCartiglio.Count; n++)
                {
                    this.mdisegno.Current = (ObjHandle)alCartiglio[n];
                    this.mdisegno.ObjSelected = true;
                }
                this.mdisegno.Action(Actions.mdObjGroup);
                this.mdisegno.set_ObjTags("Cartiglio", true);
                this.mdisegno.set_ObjTags("Layer", 99);
                this.mdisegno.ObjVisible = this.cartiglioVisibile;
                this.IdLayerCorrente = oldLayer;
                this.mdisegno.ZoomFactor = oldZoom;
            }
            // IsWorking is cleared and NuovoStato is called on both paths, even when no block
            // existed and cartiglioVisibile was false.
            IsWorking = false;
            this.SvuotaSelezione();
            this.NuovoStato();
            //NON inserirlo all'undo: non serve, perchè è del tutto simile a un inserimento di un simbolo o un testo, 
            //       c'è già uno stack apposta per questo

            this.RiprendiUndo();
        }
        #endregion
    }
}
