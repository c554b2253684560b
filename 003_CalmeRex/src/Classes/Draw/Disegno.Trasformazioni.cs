/*
 * Moves, groups and reorients objects on the MetaDraw canvas mdisegno, and works out where copied
 * objects land when pasted. Trasforma reads the selection through SalvaSelezione, which fills
 * currentHandleList. It then either aligns the objects inline or passes rotations and flips to
 * Trasforma2, and afterwards refreshes hot spots, designations, links, selection and properties.
 * Trasforma2 handles one object at a time: it can group a symbol with the objects tied to it by
 * ID, run the MetaDraw action, and rewrite the arc tags Alpha and OffsetCentro and the symbol's
 * Origine tag. Those tags are recomputed by turning stored offsets as vectors and testing the four
 * corners of the new bounds, by hit test for an origin hot spot or by radius for an arc centre.
 * The helpers share the cursor mdisegno.Current, set it before reading tags and in several cases
 * restore it, so call order decides which object a later step sees.
 */
using BTIS.MetaDraw;
using System;
using System.Collections;
using System.Drawing;
using CalmeRex.Classes.Utils;
using CalmeRex.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using SelvaTec.XmlEngine;
using SelvaTec.CustomControls;
using log4net;
using static CalmeRex.Classes.Utils.GraphicUtils;
#pragma warning disable IDE1006 // Stili di denominazione

namespace CalmeRex.Classes.Draw
{
    /// <summary>
    /// Summary description for Disegno
    /// </summary>
    public partial class Disegno : System.Windows.Forms.UserControl
    {
       
       #region Metodi di trasformazione

       ///<summary>
       ///Calcola il delta in coordinate di mondo per incollare i simboli
       /// </summary>
       private Point pGetDelta(MDIncollaSpeciale p_mdisTipo)
       {
           // Starts at (0,0). That is also the result for the menu and mouse cases when nothing
           // has been copied, and whenever an exception other than the exit marker is caught.
           Point ptRitorno = new Point();

           try
           {
               switch (p_mdisTipo)
               {
                   case MDIncollaSpeciale.MDIS_Delta:
                       // The dialog is modal; its DeltaX and DeltaY are multiplied by unita and
                       // divided by ratio, e.g. DeltaX 10 with unita 100 and ratio 2 gives X =
                       // 500.
                       using (FormDelta frmTemp = new FormDelta())
                       {

                           frmTemp.ShowDialog(this);
                           ptRitorno.X = (int)(frmTemp.DeltaX * unita / ratio);
                           ptRitorno.Y = (int)(frmTemp.DeltaY * unita / ratio);
                           // Exit is checked only after both deltas are read; throwing the marker
                           // message X_EXIT_X is how a cancelled dialog reaches the caller, since
                           // the catch below rethrows only that message.
                           if (frmTemp.Exit) { throw new Exception("X_EXIT_X"); }
                       }
                       break;

                   case MDIncollaSpeciale.MDIS_DaMenu:
                       // From the menu the copied objects are shifted so their smallest X and Y
                       // land on the page margins; otherwise they are shifted to the mouse
                       // position. Both paths need at least one copied object, which pGetMinPos
                       // relies on.
                       if (ProgramHub.OggettiCopiati.Count > 0)
                           ptRitorno = pGetDeltaCopiatiFromOrig();
                       break;
                   default:
                       if (ProgramHub.OggettiCopiati.Count > 0)
                           ptRitorno = pGetDeltaCopiatiFromMouse();
                       break;
               }
           }
           catch (Exception exc)
           {
               // Any other failure is swallowed and the paste proceeds with a (0,0) shift; only
               // the exit marker escapes, rethrown as a new Exception with the same message so the
               // caller can still match X_EXIT_X.
               exc.Source = "pGetDelta";
               ptRitorno.X = 0;
               ptRitorno.Y = 0;
               if (exc.Message.Equals("X_EXIT_X"))
               {
                   throw new Exception(exc.Message);
               }


           }
           return ptRitorno;
       }

       ///<summary>
       ///Calcola il delta per spostare in coordinate di mondo i copiati rispetto all'origine (margini)
       /// </summary>
       private Point pGetDeltaCopiatiFromOrig()
       {
           Point ptRitorno = new Point();
           
           Point ptMinPosCopiati = pGetMinPos(ProgramHub.OggettiCopiati);
           // Moves the smallest copied X and Y onto the left and top margins, converted with unita
           // * ratio; e.g. minimum X 100 and a converted left margin of 20 give an X delta of -80.
           ptRitorno.X = -ptMinPosCopiati.X + (int)(dimensioneMargini.Left * unita * ratio);
           ptRitorno.Y = -ptMinPosCopiati.Y + (int)(dimensioneMargini.Top * unita * ratio);

           return ptRitorno;
       }

       ///<summary>
       ///Calcola il delta per spostare in coordinate di mondo i copiati rispetto alla posizione corrente del mouse
       /// </summary>
       private Point pGetDeltaCopiatiFromMouse()
       {
           Point ptRitorno = new Point();

           Point ptMinPosCopiati = pGetMinPos(ProgramHub.OggettiCopiati);
           // Moves the copied block so its smallest X and Y land on MousePos; e.g. MousePos
           // (300,200) and minimum (100,40) give (200,160).
           ptRitorno.X = MousePos.X - ptMinPosCopiati.X;
           ptRitorno.Y = MousePos.Y - ptMinPosCopiati.Y;

           return ptRitorno;
       }

       ///<summary>
       ///Trova la posizione minima degli oggetti copiati
       /// </summary>
       private Point pGetMinPos(List<OggettoCopia> list)
       {
           Point ptRitorno = new Point();
           int iPosX = 0;
           int iPosY = 0;
           // The starting minimum comes from the first entry of ProgramHub.OggettiCopiati, the
           // list both callers pass as list, so it must hold at least one item or the indexing
           // throws; pGetDelta checks Count first.
           int iMinPosX = ProgramHub.OggettiCopiati[0].Location.X;
           int iMinPosY = ProgramHub.OggettiCopiati[0].Location.Y;
           
           // X and Y minima are tracked separately, so the result can be a corner no single object
           // occupies: locations (30,50) and (10,70) give (10,50).
           foreach (OggettoCopia ocTemp in list)
           {
               iPosX = ocTemp.Location.X;
               iPosY = ocTemp.Location.Y;
               if (iPosX < iMinPosX) { iMinPosX = iPosX; }
               if (iPosY < iMinPosY) { iMinPosY = iPosY; }
           }
           ptRitorno.X = iMinPosX;
           ptRitorno.Y = iMinPosY;
           return ptRitorno;
       }

       public void IncollaGrafica()
       {
           // Clearing the current object first means whatever MetaDraw leaves current after the
           // paste is what gets recorded as ultimoOggettoCreato.
           mdisegno.Current = BTIS.MetaDraw.ObjHandle.objNone;
           mdisegno.PasteFromClipboard(BTIS.MetaDraw.ClipboardFormat.MetaFile, BTIS.MetaDraw.PictureSource.Clipboard);
           ultimoOggettoCreato = mdisegno.Current;
       }

       ///<summary>
       ///Raggruppa gli oggetti selezionati
       /// </summary>
       public void Raggruppa()
       {
           // SalvaSelezione returns the selection count and the loop reads that many handles from
           // currentHandleList. The first object with a Diagramma tag, or with an ID starting with
           // SYM_ or containing HS_, stops the check with a warning and nothing is grouped.
           int iListaSimboliSelezionati = SalvaSelezione();
           mdisegno.Current = BTIS.MetaDraw.ObjHandle.objFirst;
           for (int i = 0; i < iListaSimboliSelezionati; i++)
           {
               mdisegno.Current = (ObjHandle)this.currentHandleList[i];
               object oTemp = mdisegno.get_ObjTags("ID");
               if ((mdisegno.get_ObjTags("Diagramma") != null))
               {
                   ProgramHub.Alert("MessageBox.impossibileRaggruppareDiagrammi:testo", MDMessagebox.MDM_Warning);
                   return;
               }
               if (oTemp != null)
               {
                   if (oTemp.ToString().StartsWith("SYM_") || oTemp.ToString().Contains("HS_"))
                   {
                       ProgramHub.Alert("MessageBox.impossibileRaggruppareSimboliHotSpot:testo", MDMessagebox.MDM_Warning);
                       return;
                   }
               }
           }
           // The loop left the cursor on the last checked handle, so it is reset to objFirst
           // before the Group action.
           mdisegno.Current = BTIS.MetaDraw.ObjHandle.objFirst;
           mdisegno.Action(BTIS.MetaDraw.Actions.Group);
       }

       ///<summary>
       ///Separa gli oggetti in un gruppo/oggetto selezionato
       /// </summary>
       public void Separa()
       {
           // Unlike Trasforma, no hot spot, link, selection or undo update follows this action.
           mdisegno.Action(BTIS.MetaDraw.Actions.Ungroup);
       }

       ///<summary>
       ///Esegue trasformazioni
       /// </summary>
       public void Trasforma(MDTransform _trasformazione)
       {
           // IsWorking and undo grouping are opened before anything moves; every exit path below
           // clears IsWorking and calls DisabilitaUndoGrouping.
           IsWorking = true;
           this.AbilitaUndoGrouping();
           int iListaSimboliSelezionati = SalvaSelezione();
           // The list of selected symbols is rebuilt during the transform: Trasforma2 adds symbol
           // handles found after splitting its temporary groups, and the alignment branch adds
           // each object whose ID starts with SYM_.
           this.alListaSimboliSelezionati.Clear();

           // With nothing selected, or fewer than two objects for an alignment, it returns early
           // after clearing IsWorking and undo grouping.
           if (iListaSimboliSelezionati == 0)
           {
               this.IsWorking = false;
               this.DisabilitaUndoGrouping();
               return;
           }
           switch (_trasformazione)
           {
               case MDTransform.MDT_Rotate90CW:
               case MDTransform.MDT_Rotate90CCW:
               case MDTransform.MDT_Rotate180:
               case MDTransform.MDT_FlipHorizontal:
               case MDTransform.MDT_FlipVertical:
                   // Rotations and flips go object by object through Trasforma2, which uses the
                   // count to index currentHandleList.
                   this.Trasforma2(_trasformazione, iListaSimboliSelezionati);
                   break;
               case MDTransform.MDT_HAlignTop:
               case MDTransform.MDT_HAlignCenter:
               case MDTransform.MDT_HAlignBottom:
               case MDTransform.MDT_VAlignLeft:
               case MDTransform.MDT_VAlignCenter:
               case MDTransform.MDT_VAlignRight:
               {
                   // Alignment needs a reference taken from at least two objects, so a single
                   // selection returns early like an empty one.
                   if (iListaSimboliSelezionati < 2) { this.IsWorking = false; this.DisabilitaUndoGrouping(); return; }
                   // Int32.MinValue marks that no edge has been taken yet, so the first object
                   // always sets it; the centre cases instead add each object's centre into n.
                   int iBounds = Int32.MinValue;
                   int n = 0;
                   this.alListaSimboliSelezionati.Clear();
                   // First pass: visits objects with MD_First and MD_Next, once per selected
                   // object, keeping the outermost edge, the largest Bottom or Right or the
                   // smallest Top or Left.
                   mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_First);
                   for (int i = 0; i < iListaSimboliSelezionati; i++)
                   {
                       object oTemp = mdisegno.get_ObjTags("ID");
                       if (oTemp != null && oTemp.ToString().StartsWith("SYM_"))
                           this.alListaSimboliSelezionati.Add(mdisegno.Current);

                       Rectangle rbounds = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
                       switch (_trasformazione)
                       {
                           case MDTransform.MDT_HAlignBottom:
                               if (iBounds == Int32.MinValue || rbounds.Bottom > iBounds)
                                   iBounds = rbounds.Bottom;
                               break;
                           case MDTransform.MDT_HAlignCenter:
                               n += rbounds.Top + rbounds.Height / 2;
                               break;
                           case MDTransform.MDT_HAlignTop:
                               if (iBounds == Int32.MinValue || rbounds.Top < iBounds)
                                   iBounds = rbounds.Top;
                               break;
                           case MDTransform.MDT_VAlignLeft:
                               if (iBounds == Int32.MinValue || rbounds.Left < iBounds)
                                   iBounds = rbounds.Left;
                               break;
                           case MDTransform.MDT_VAlignCenter:
                               n += rbounds.Left + rbounds.Width / 2;
                               break;
                           case MDTransform.MDT_VAlignRight:
                               if (iBounds == Int32.MinValue || rbounds.Right > iBounds)
                                   iBounds = rbounds.Right;
                               break;
                       }
                       mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_Next);
                   }
                   // For centre alignment the reference is the integer mean of the centres:
                   // centres 40 and 61 give 101 / 2 = 50.
                   if (_trasformazione == MDTransform.MDT_VAlignCenter || _trasformazione == MDTransform.MDT_HAlignCenter)
                       iBounds = n / iListaSimboliSelezionati;
                   // Second pass: each object keeps its size and its position on the other axis,
                   // and only the aligned coordinate changes; e.g. aligning bottoms to 150 puts an
                   // object 20 high at Top 130, and centring on 50 puts it at Top 40.
                   mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_First);
                   for (int i = 0; i < iListaSimboliSelezionati; i++)
                   {
                       Rectangle rb = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
                       if (_trasformazione == MDTransform.MDT_HAlignBottom)
                           mdisegno.ObjSetBounds(new Rectangle(rb.Left, iBounds - rb.Height, rb.Width, rb.Height), BTIS.MetaDraw.CoordType.MD_Coordinate);
                       if (_trasformazione == MDTransform.MDT_HAlignCenter)
                           mdisegno.ObjSetBounds(new Rectangle(rb.Left, iBounds - rb.Height / 2, rb.Width, rb.Height), BTIS.MetaDraw.CoordType.MD_Coordinate);
                       if (_trasformazione == MDTransform.MDT_HAlignTop)
                           mdisegno.ObjSetBounds(new Rectangle(rb.Left, iBounds, rb.Width, rb.Height), BTIS.MetaDraw.CoordType.MD_Coordinate);
                       if (_trasformazione == MDTransform.MDT_VAlignLeft)
                           mdisegno.ObjSetBounds(new Rectangle(iBounds, rb.Top, rb.Width, rb.Height), BTIS.MetaDraw.CoordType.MD_Coordinate);
                       if (_trasformazione == MDTransform.MDT_VAlignCenter)
                           mdisegno.ObjSetBounds(new Rectangle(iBounds - rb.Width / 2, rb.Top, rb.Width, rb.Height), BTIS.MetaDraw.CoordType.MD_Coordinate);
                       if (_trasformazione == MDTransform.MDT_VAlignRight)
                           mdisegno.ObjSetBounds(new Rectangle(iBounds - rb.Width, rb.Top, rb.Width, rb.Height), BTIS.MetaDraw.CoordType.MD_Coordinate);
                       mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_Next);
                   }
                   // Hot spots are moved and refreshed once, after every object has been placed.
                   this.SpostaHotSpots();
                   this.AggiornaHotSpots();
                   break;
               }
           }
           // IsWorking is cleared before the follow-up updates. These run for every transform that
           // got past the early returns, and NuovoStato comes after all geometry and link changes,
           // just before undo grouping is closed.
           this.IsWorking = false;
           this.SpostaDesignazioni();
           this.CercaLinkDiretti();
           this.AggiornaCollegamenti();
           this.RipristinaSelezione();
           ProgramHub.MostraProprieta();
           this.NuovoStato();
           this.DisabilitaUndoGrouping();

       }

       ///<summary>
       ///Esegue trasformazioni sui simboli presenti negli oggetti/gruppi selezionati
       /// </summary>
       private void Trasforma2(MDTransform _trasformazione, int n_selezionati)
       {
           // Some values carry from one pass to the next: alListaID gathers symbol IDs for
           // RestoreText at the end, textContent is replaced only for groups, and offsetPunto and
           // strIdHotSpotOrigine only for groups that have an Origine tag.
           object textContent = null;
           object objOggettoOrigine = null;
           string strIdHotSpotOrigine = "";
           Point ptOffsetOrigine = Point.Empty;
           Point offsetPunto = Point.Empty;
           Rectangle groupBounds = new Rectangle();
           ArrayList alListaArchi = new ArrayList();
           ArrayList alListaID = new ArrayList();
           bool bFlagGruppo = false;

           alListaID.Clear();
           alListaArchi.Clear();
           for (int i = 0; i < n_selezionati; i++)
           {
               // Each handle is selected on its own so that only this object is selected when the
               // actions below run.
               this.SvuotaSelezione();
               // The grouping flag and the origin belong to the object of this pass alone.
               bFlagGruppo = false;
               objOggettoOrigine = null;
               ObjHandle objh = (ObjHandle)this.currentHandleList[i];
               this.mdisegno.Current = objh;
               this.mdisegno.ObjSelected = true;

               //Se sto ruotando un oggetto (per esempio un simbolo o una vita)
               if (this.mdisegno.ObjType == ObjectTypes.MD_Group)
               {

                   // A missing ID becomes the literal text "null", which is then used as is in the
                   // SHS_ search and the later exact ID search.
                   textContent = mdisegno.get_ObjTags("ID");
                   if (textContent == null) { textContent = "null"; }
                   // Only IDs for which sGetIdType returns SYM_ are kept for RestoreText.
                   if (sGetIdType(textContent.ToString()).Equals("SYM_")) { alListaID.Add(textContent.ToString()); }
                   groupBounds = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
                   // Origine is text that GraphicUtils.XYToPoint turns into an offset from the
                   // group's top-left. The hot spot under that absolute point is remembered only
                   // if its ID starts with SHS_.
                   objOggettoOrigine = this.mdisegno.get_ObjTags("Origine");
                   if (objOggettoOrigine != null)
                   {
                       offsetPunto = GraphicUtils.XYToPoint(objOggettoOrigine.ToString());
                       strIdHotSpotOrigine = sGetIdOrigine(new Point(offsetPunto.X + groupBounds.X, offsetPunto.Y + groupBounds.Y));
                   }
                   // Searches for objects whose ID contains SHS_ followed by this ID. If MetaDraw
                   // then counts more than one object from objFirst, they are grouped so they turn
                   // together, and bFlagGruppo records that this temporary group must be split
                   // below.
                   this.mdisegno.FindObjectTags("ID", "SHS_" + textContent.ToString(), FindTagsFlags.MD_TagHasString);
                   if (mdisegno.get_ObjCount(ObjHandle.objFirst) > 1)
                   {
                       this.mdisegno.Action(BTIS.MetaDraw.Actions.Group);
                       bFlagGruppo = true;
                   }
                   else
                   {
                       mdisegno.ObjMove(ObjMove.MD_First);
                   }
               }
               //Se sto ruotando un arco
               else if (this.mdisegno.ObjType == ObjectTypes.MD_BezierArc || this.mdisegno.ObjType == ObjectTypes.MD_ArcDisplay)
               {
                   // A standalone arc has its tags rewritten from its bounds before the action;
                   // TrasformaArco leaves the arc current, so the action below applies to it.
                   TrasformaArco(mdisegno.Current, _trasformazione);
               }
              
               //Eseguo le trasformazioni
               if (_trasformazione == MDTransform.MDT_Rotate90CW)
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.RotateLeft);
               // With the case above: Rotate90CW runs RotateLeft and Rotate90CCW runs RotateRight,
               // Rotate180 is two RotateLeft steps, FlipHorizontal runs FlipY and FlipVertical
               // runs FlipX. TrasformaArco and ApplicaTrasformazioneArchi adjust arc tags for the
               // same five cases, so a change to this mapping must be matched there.
               if (_trasformazione == MDTransform.MDT_Rotate90CCW)
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.RotateRight);
               if (_trasformazione == MDTransform.MDT_Rotate180)
               {
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.RotateLeft);
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.RotateLeft);
               }
               if (_trasformazione == MDTransform.MDT_FlipHorizontal)
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.FlipY);
               if (_trasformazione == MDTransform.MDT_FlipVertical)
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.FlipX);
               //End eseguo le trasformazioni

               //Se sono in editor di simboli, devo controllare se sto ruotando un simbolo
               if (this.mdisegno.ObjType == ObjectTypes.MD_Group && ProgramHub.DisegnoCorrente.IsEditorSimboli)
               {
                   // In the symbol editor, arcs nested anywhere in the transformed group get new
                   // Alpha and OffsetCentro tags. The handle is saved and put back because both
                   // helpers move the cursor.
                   ObjHandle obj = mdisegno.Current;
                   groupBounds = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
                   alListaArchi = alGetListaArchiInContainer(mdisegno.Current);
                   this.ApplicaTrasformazioneArchi(alListaArchi, _trasformazione, groupBounds);
                   mdisegno.Current = obj;
               }

               if (bFlagGruppo && this.mdisegno.ObjType == ObjectTypes.MD_Group)
               {
                   // Splits the temporary group and walks from MD_First until the cursor is 0.
                   // Each object whose ID starts with SYM_ is added to alListaSimboliSelezionati,
                   // and if its handle differs from objh it replaces entry i of currentHandleList,
                   // so later reads of that entry get the handle after ungrouping.
                   this.mdisegno.Action(BTIS.MetaDraw.Actions.Ungroup);
                   this.mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_First);
                   while ((int)this.mdisegno.Current != 0)
                   {
                       if (((string)this.mdisegno.get_ObjTags("ID")).StartsWith("SYM_"))
                       {
                           this.alListaSimboliSelezionati.Add(this.mdisegno.Current);
                           if (objh != this.mdisegno.Current)
                           {
                               this.currentHandleList[i] = this.mdisegno.Current;
                           }
                       }
                       this.mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_Next);
                   }
               }
               // Origine is recomputed only if it was read in this pass, an SHS_ hot spot was
               // found under it, and the symbol is found again by its exact ID. The new offset is
               // measured from the symbol's bounds after the transform.
               if (objOggettoOrigine != null && !strIdHotSpotOrigine.Equals("") && mdisegno.FindObjectTags("ID", textContent, (FindTagsFlags.MD_TagExact | FindTagsFlags.MD_TagIsData)) > 0)
               {
                   groupBounds = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
                   ptOffsetOrigine = ptGetOffsetOrigine(_trasformazione, offsetPunto, groupBounds, strIdHotSpotOrigine);
                   mdisegno.set_ObjTags("Origine", GraphicUtils.PointToXY(ptOffsetOrigine));
               }
           }
           // Hot spots and texts are updated once after all objects. RestoreText gets handles
           // looked up again from the collected IDs, because handles can change when a temporary
           // group is split.
           this.AggiornaHotSpots();
           this.SpostaHotSpots();
           this.RestoreText(_trasformazione, this.alGetHandlesFromID(alListaID));
       }

       /// <summary>
       /// Rewrites Alpha and OffsetCentro of a standalone arc for a transform that is about to be
       /// applied, using the bounds before the action; OffsetCentro is the centre's offset from the
       /// arc's top-left. The tags must exist and Alpha and Delta must hold boxed ints, or the
       /// reads throw.
       /// </summary>
       private void TrasformaArco(ObjHandle ohArco, MDTransform _trasformazione)
       {
           Rectangle groupBounds = new Rectangle();
           Point ptBaricentro = Point.Empty;
           Point ptCentro = Point.Empty;
           Point ptCentroTrasformato = Point.Empty;
           mdisegno.Current = ohArco;
           if ((int)mdisegno.Current != 0 &&
               (mdisegno.ObjType == ObjectTypes.MD_BezierArc ||
               mdisegno.ObjType == ObjectTypes.MD_ArcDisplay))
           {
               // The offset is read twice: the first copy is made relative to the box centre for
               // the rotations, and the second stays untouched for the flips.
               Point ptOffsetCentro = GraphicUtils.XYToPoint(mdisegno.get_ObjTags("OffsetCentro").ToString());
               Point ptOffsetOriginale = GraphicUtils.XYToPoint(mdisegno.get_ObjTags("OffsetCentro").ToString());
               int iAlpha = (int)mdisegno.get_ObjTags("Alpha");
               int iDelta = (int)mdisegno.get_ObjTags("Delta");

               groupBounds = mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
               // ptBaricentro is where the top-left of a w×h box lands after a quarter turn about
               // its centre: x + (w - h) / 2, y + (h - w) / 2.
               ptBaricentro = groupBounds.Location;
               ptBaricentro.X -= (groupBounds.Height - groupBounds.Width) / 2;
               ptBaricentro.Y += (groupBounds.Height - groupBounds.Width) / 2;
               ptCentro = new Point(groupBounds.Width / 2, groupBounds.Height / 2);
               ptOffsetCentro.X -= ptCentro.X;
               ptOffsetCentro.Y -= ptCentro.Y;
               // The (int) casts turn the tiny results of Math.Cos(Math.PI / 2) and
               // Math.Sin(Math.PI) into zero, so the rotations are exact on integers: clockwise
               // maps (x, y) to (-y, x).
               if (_trasformazione == MDTransform.MDT_Rotate90CW)
               {
                   // ruoto di 90° in senso orario
                   ptCentroTrasformato.X = (int)(ptOffsetCentro.X * Math.Cos(Math.PI / 2)) - (int)(ptOffsetCentro.Y * Math.Sin(Math.PI / 2));
                   ptCentroTrasformato.Y = (int)(ptOffsetCentro.X * Math.Sin(Math.PI / 2)) + (int)(ptOffsetCentro.Y * Math.Cos(Math.PI / 2));
                   iAlpha -= 90;
               }
               if (_trasformazione == MDTransform.MDT_Rotate90CCW)
               {
                   //Ruoto di 90° in senso antiorario
                   ptCentroTrasformato.X = (int)(ptOffsetCentro.X * Math.Cos(Math.PI / 2)) + (int)(ptOffsetCentro.Y * Math.Sin(Math.PI / 2));
                   ptCentroTrasformato.Y = -(int)(ptOffsetCentro.X * Math.Sin(Math.PI / 2)) + (int)(ptOffsetCentro.Y * Math.Cos(Math.PI / 2));
                   iAlpha += 90;
               }
               if (_trasformazione == MDTransform.MDT_Rotate180)
               {
                   //Ruoto di 180° (se faccio due 90° cambierebbe l'alpha)
                   ptCentroTrasformato.X = (int)(ptOffsetCentro.X * Math.Cos(Math.PI)) - (int)(ptOffsetCentro.Y * Math.Sin(Math.PI));
                   ptCentroTrasformato.Y = (int)(ptOffsetCentro.X * Math.Sin(Math.PI)) + (int)(ptOffsetCentro.Y * Math.Cos(Math.PI));
                   iAlpha += 180;
               }
               // Flips mirror the untouched offset inside the box, e.g. (30,10) in a 40-wide box
               // becomes (10,10). The start angle becomes 180 - (Alpha + Delta), so Alpha 30 with
               // Delta 60 gives 90.
               if (_trasformazione == MDTransform.MDT_FlipHorizontal)
               {
                   //Applico la filpHorizontal allìoffset del centro
                   ptCentroTrasformato.X = (groupBounds.Width - ptOffsetOriginale.X);
                   ptCentroTrasformato.Y = ptOffsetOriginale.Y;

                   iAlpha = 180 - (iAlpha + iDelta);
               }
               // Mirrors Y the same way and sets Alpha to -(Alpha + Delta): Alpha 30 with Delta 60
               // gives -90.
               if (_trasformazione == MDTransform.MDT_FlipVertical)
               {
                   //Applico la flipVertical all'offset del centro
                   ptCentroTrasformato.X = ptOffsetOriginale.X;
                   ptCentroTrasformato.Y = (groupBounds.Height - ptOffsetOriginale.Y);

                   iAlpha = -(iAlpha + iDelta);
               }
               // Shifts the rotated offset back so it is measured from the new top-left. Example:
               // a 40×20 box at (100,100) with OffsetCentro (30,10) gives centre-relative (10,0),
               // which turns to (0,10); ptBaricentro is (110,90), so the new OffsetCentro is
               // (10,30), the centre (120,120) of the 20×40 box.
               if (_trasformazione == MDTransform.MDT_Rotate90CW || _trasformazione == MDTransform.MDT_Rotate90CCW || _trasformazione == MDTransform.MDT_Rotate180)
               {
                   ptCentroTrasformato.X += ptCentro.X + groupBounds.X - ptBaricentro.X;
                   ptCentroTrasformato.Y += ptCentro.Y + groupBounds.Y - ptBaricentro.Y;
               }

               // Alpha is stored without wrapping into a range, so repeated turns can leave values
               // such as -90 or 270.
               mdisegno.set_ObjTags("Alpha", iAlpha);
               mdisegno.set_ObjTags("OffsetCentro", GraphicUtils.PointToXY(ptCentroTrasformato));
           }
           mdisegno.Current = ohArco;
           
       }

       /// <summary>
       /// Returns the ID of the object hit at the point only when it starts with SHS_, otherwise an
       /// empty string; the hit test leaves that object, or handle 0, current.
       /// </summary>
       private string sGetIdOrigine(Point ptOrigineOggetto)
       {
           string strRitorno = "";
           string sIdOrigine = sGetIdFromPos(ptOrigineOggetto);
           if (sIdOrigine.StartsWith("SHS_"))
           {
               strRitorno = sIdOrigine;
           }
           return strRitorno;
       }

       /// <summary>
       /// ObjectsHitTest with MD_HitId makes the hit object current, or 0 when nothing is hit; a
       /// hit on an object with no ID tag also gives an empty string.
       /// </summary>
       private string sGetIdFromPos(Point pt)
       {
           string strRitorno = "";
           string sTemp = "";
           this.mdisegno.ObjectsHitTest(pt, HitTestFlags.MD_HitId);
           if ((int)this.mdisegno.Current != 0)
           {
               sTemp = (string)this.mdisegno.get_ObjTags("ID");
               if (sTemp != null)
               {
                   strRitorno = sTemp;
               }
           }
           return strRitorno;
       }

       /// <summary>
       /// Rotates a point about the centre of rBounds and returns it measured from the top-left the
       /// box has after a quarter turn, the same arithmetic TrasformaArco uses; for a flip no
       /// rotation branch runs and only the final shift is added.
       /// </summary>
       private Point ptTrasformaPunto(MDTransform _trasformazione, Point ptOriginale, Rectangle rBounds)
       {
           System.Drawing.Point ptRitorno = System.Drawing.Point.Empty;
           System.Drawing.Point ptTemp = System.Drawing.Point.Empty;
           System.Drawing.Point ptBaricentro = rBounds.Location;
           ptBaricentro.X -= (rBounds.Height - rBounds.Width) / 2;
           ptBaricentro.Y += (rBounds.Height - rBounds.Width) / 2;
           ptTemp = new Point(rBounds.Left + rBounds.Width / 2, rBounds.Top + rBounds.Height / 2);
           ptTemp.X -= rBounds.X;
           ptTemp.Y -= rBounds.Y;
           ptOriginale.X -= ptTemp.X;
           ptOriginale.Y -= ptTemp.Y;
           if (_trasformazione == MDTransform.MDT_Rotate90CW)
           {
               ptRitorno.X = (int)(ptOriginale.X * Math.Cos(Math.PI / 2)) - (int)(ptOriginale.Y * Math.Sin(Math.PI / 2));
               ptRitorno.Y = (int)(ptOriginale.X * Math.Sin(Math.PI / 2)) + (int)(ptOriginale.Y * Math.Cos(Math.PI / 2));
           }
           if (_trasformazione == MDTransform.MDT_Rotate90CCW)
           {
               ptRitorno.X = (int)(ptOriginale.X * Math.Cos(Math.PI / 2)) + (int)(ptOriginale.Y * Math.Sin(Math.PI / 2));
               ptRitorno.Y = -(int)(ptOriginale.X * Math.Sin(Math.PI / 2)) + (int)(ptOriginale.Y * Math.Cos(Math.PI / 2));
           }
           if (_trasformazione == MDTransform.MDT_Rotate180)
           {
               ptRitorno.X = (int)(ptOriginale.X * Math.Cos(Math.PI)) - (int)(ptOriginale.Y * Math.Sin(Math.PI));
               ptRitorno.Y = (int)(ptOriginale.X * Math.Sin(Math.PI)) + (int)(ptOriginale.Y * Math.Cos(Math.PI));
           }
           ptRitorno.X += ptTemp.X + rBounds.X - ptBaricentro.X;
           ptRitorno.Y += ptTemp.Y + rBounds.Y - ptBaricentro.Y;
           return ptRitorno;
       }


       /// <summary>
       /// Finds the symbol's new Origine offset. The old offset is turned as a vector about the old
       /// top-left, ptGetOrigine works out which corner of the new bounds it now hangs from by
       /// hit-testing for the same hot spot, and the point is then measured from the new top-left.
       /// </summary>
       private Point ptGetOffsetOrigine(MDTransform _trasformazione, Point ptOriginale, Rectangle rBounds, string sIdOrigine)
        {
            Point ptRitorno = Point.Empty;
            Point ptTemp = Point.Empty;

            ObjHandle ohOriginale = this.mdisegno.Current;
            // Any failure in the search, including no corner matching, keeps the offset it was
            // given, so the Origine tag is left as it was; the current object is always restored
            // afterwards.
            try
            {
                if ((int)this.mdisegno.Current != 0)
                {
					
					// E.g. offset (10,5) under Rotate90CW becomes (-5,10); the old top-left is now
					// the top-right corner, so Right - 5, Top + 10 is the point that hits the hot
					// spot, and in a 20-wide box the stored offset becomes (15,10).
					ptTemp = ptTrasformaPunto(_trasformazione, ptOriginale);
					ptTemp = ptGetOrigine(rBounds, ptTemp, sIdOrigine);
					ptRitorno = ptTemp;
					ptRitorno.Offset(-rBounds.X, -rBounds.Y);
				}
            }
            catch (Exception)
            {
                ptRitorno = ptOriginale;
            }
            this.mdisegno.Current = ohOriginale;
            return ptRitorno;
        }

        /// <summary>
        /// Tries the corners in the order top-left, top-right, bottom-right, bottom-left, and the
        /// first whose shifted point hits the sought SHS_ hot spot wins; if none does, the
        /// exception makes ptGetOffsetOrigine keep the old offset.
        /// </summary>
        private Point ptGetOrigine(Rectangle rBounds, Point ptOrigineTrasformato, string sIdOrigine)
        {
            Point ptRitorno = Point.Empty;
            Point ptTemp = Point.Empty;

            ptTemp.X = rBounds.Left + ptOrigineTrasformato.X;
            ptTemp.Y = rBounds.Top + ptOrigineTrasformato.Y;
            if (bIsOrigineSimbolo(ptTemp, sIdOrigine))
            {
                ptRitorno = ptTemp;
            }
            else
            {
                ptTemp.X = rBounds.Right + ptOrigineTrasformato.X;
                ptTemp.Y = rBounds.Top + ptOrigineTrasformato.Y;
                if (bIsOrigineSimbolo(ptTemp, sIdOrigine))
                {
                    ptRitorno = ptTemp;
                }
                else
                {
                    ptTemp.X = rBounds.Right + ptOrigineTrasformato.X;
                    ptTemp.Y = rBounds.Bottom + ptOrigineTrasformato.Y;
                    if (bIsOrigineSimbolo(ptTemp, sIdOrigine))
                    {
                        ptRitorno = ptTemp;
                    }
                    else
                    {
                        ptTemp.X = rBounds.Left + ptOrigineTrasformato.X;
                        ptTemp.Y = rBounds.Bottom + ptOrigineTrasformato.Y;
                        if (bIsOrigineSimbolo(ptTemp, sIdOrigine))
                        {
                            ptRitorno = ptTemp;
                        }
                    }
                }
            }
            if (ptRitorno == Point.Empty)
                throw new Exception();
            return ptRitorno;
        }

        /// <summary>
        /// An empty hit result never matches, so a point over nothing, or over an object whose ID
        /// does not start with SHS_, is rejected.
        /// </summary>
        private bool bIsOrigineSimbolo(Point pt, string sIdOrigine)
        {
            bool blnRitorno = false;
            string sTemp = "";
            sTemp = sGetIdOrigine(pt);
            if (!sTemp.Equals("") && sTemp.Equals(sIdOrigine))
            {
                blnRitorno = true;
            }
            return blnRitorno;
        }

        /// <summary>
        /// Turns an offset as a vector about (0,0): clockwise maps (10,5) to (-5,10),
        /// counter-clockwise to (5,-10), 180 to (-10,-5), horizontal flip to (-10,5) and vertical
        /// flip to (10,-5); any other value returns (0,0).
        /// </summary>
        private Point ptTrasformaPunto(MDTransform _trasformazione, Point ptPuntoOriginale)
        {
            Point ptRitorno = Point.Empty;


            if (_trasformazione == MDTransform.MDT_Rotate90CW)
            {
                ptRitorno.X = -ptPuntoOriginale.Y;
                ptRitorno.Y = ptPuntoOriginale.X;
            }
            if (_trasformazione == MDTransform.MDT_Rotate90CCW)
            {
                ptRitorno.X = ptPuntoOriginale.Y;
                ptRitorno.Y = -ptPuntoOriginale.X;
            }
            if (_trasformazione == MDTransform.MDT_Rotate180)
            {
                ptRitorno.X = -ptPuntoOriginale.X;
                ptRitorno.Y = -ptPuntoOriginale.Y;
            }
            if (_trasformazione == MDTransform.MDT_FlipHorizontal)
            {
                ptRitorno.X = -ptPuntoOriginale.X;
                ptRitorno.Y = ptPuntoOriginale.Y;
            }
            if (_trasformazione == MDTransform.MDT_FlipVertical)
            {
                ptRitorno.X = ptPuntoOriginale.X;
                ptRitorno.Y = -ptPuntoOriginale.Y;
            }
            return ptRitorno;


        }

        /// <summary>
        /// Collects every MD_BezierArc handle inside a group, descending into children of other
        /// types; a child that is not a group gives nothing from the recursive call. The cursor is
        /// left on the container when it returns.
        /// </summary>
        private ArrayList alGetListaArchiInContainer(ObjHandle ohCont)
        {
            ArrayList alRitorno = new ArrayList();
            ArrayList alTemp = new ArrayList();
            ObjHandle last = 0;
            this.mdisegno.Current = ohCont;
            if ((int)this.mdisegno.Current != 0 && this.mdisegno.ObjType == ObjectTypes.MD_Group)
            {
                // The handle MetaDraw gives for MD_Children is the stop marker. The walk starts at
                // MD_Child and steps with MD_NextSibling, ending after that marker is handled or
                // when the cursor reaches 0.
                this.mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_Children);
                last = this.mdisegno.Current;
                this.mdisegno.Current = ohCont;
                this.mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_Child);
                while ((int)this.mdisegno.Current != 0)
                {
                    ObjHandle current = this.mdisegno.Current;
                    if (this.mdisegno.ObjType == ObjectTypes.MD_BezierArc)
                    {
                        alRitorno.Add(this.mdisegno.Current);
                    }
                    else
                    {

                        alTemp.Clear();
                        alTemp = alGetListaArchiInContainer(this.mdisegno.Current);

                        // The cursor is set back on this child so the marker check and the sibling
                        // step start from it after the recursive search.
                        this.mdisegno.Current = current;
                        foreach (ObjHandle h in alTemp)
                        {
                            alRitorno.Add(h);
                        }
                    }
                    if (this.mdisegno.Current == last)
                    {
                        break;
                    }
                    this.mdisegno.ObjMove(BTIS.MetaDraw.ObjMove.MD_NextSibling);
                }
            }
            this.mdisegno.Current = ohCont;
            return alRitorno;
        }

        /// <summary>
        /// Updates arcs that MetaDraw has already turned with their group: the new OffsetCentro
        /// comes from the arc's own bounds and points after the action, and Alpha changes by the
        /// same rules as in TrasformaArco.
        /// </summary>
        private void ApplicaTrasformazioneArchi(ArrayList alListaArchi, MDTransform _trasformazione, Rectangle rBoundsGruppo)
        {
            int alpha = 0;
            int delta = 0;
            Point pOffsetCentroArco = Point.Empty;
            foreach (ObjHandle ohArco in alListaArchi)
            {
                mdisegno.Current = ohArco;
                if ((int)this.mdisegno.Current != 0 && this.mdisegno.ObjType == ObjectTypes.MD_BezierArc)
                {
                        // The offset is computed before the tag check, and tags are written only
                        // when Alpha and Delta exist. If the centre search fails,
                        // ptGetOffsetCentroArco shows its message and returns (0,0), which is then
                        // stored.
                        pOffsetCentroArco = ptGetOffsetCentroArco(mdisegno.Current, _trasformazione);
                        if (mdisegno.get_ObjTags("Alpha") != null && mdisegno.get_ObjTags("Delta") != null && mdisegno.get_ObjTags("Alpha") != null)
                        {
                            alpha = (int)mdisegno.get_ObjTags("Alpha");
                            delta = (int)mdisegno.get_ObjTags("Delta");
                            switch (_trasformazione)
                            {
                                case MDTransform.MDT_Rotate90CW: alpha -= 90; break;
                                case MDTransform.MDT_Rotate90CCW: alpha += 90; break;
                                case MDTransform.MDT_Rotate180: alpha += 180; break;
                                case MDTransform.MDT_FlipHorizontal: alpha = 180 - (alpha + delta); break;
                                case MDTransform.MDT_FlipVertical: alpha = -(alpha + delta); break;
                            }

                            mdisegno.set_ObjTags("Alpha", alpha);
                            mdisegno.set_ObjTags("OffsetCentro", GraphicUtils.PointToXY(pOffsetCentroArco));
                        }
                }

            }
        }

        /// <summary>
        /// Turns the stored centre offset as a vector, then tests the corners of the arc's current
        /// bounds for a point as far from both parameter points as the Raggio tag. Any failure,
        /// such as a missing or non-int tag or no matching corner, shows a localized message and
        /// returns (0,0).
        /// </summary>
        private Point ptGetOffsetCentroArco(ObjHandle ohArco, MDTransform _trasformazione)
        {
            Point pRitorno = Point.Empty;
            Point ptCentroArco = Point.Empty;
            Point[] ptArcPoints = new Point[2];
            Point ptOffsetCentro = Point.Empty;
            int iRaggioArco = 0;
            try
            {
                mdisegno.Current = ohArco;
                if ((int)this.mdisegno.Current != 0 && this.mdisegno.ObjType == ObjectTypes.MD_BezierArc)
                {
                    iRaggioArco = (int)mdisegno.get_ObjTags("Raggio");
                    ptOffsetCentro = XYToPoint(mdisegno.get_ObjTags("OffsetCentro").ToString());
                    Rectangle bounds = this.mdisegno.ObjGetBounds(BTIS.MetaDraw.CoordType.MD_Coordinate);
                    // ObjGetParams(0, 2, ...) supplies the points in drawing coordinates;
                    // ptGetCentroArco accepts only an array of exactly two.
                    ptArcPoints = (Point[])mdisegno.ObjGetParams(0, 2, BTIS.MetaDraw.CoordType.MD_Coordinate);

                    //Trasformo l'offset del punto di mondo (original) in punto trasformato
                    ptOffsetCentro = ptTrasformaPunto(_trasformazione, ptOffsetCentro);

                    //Trovo il nuovo punto
                     pRitorno = ptGetCentroArco(bounds, ptArcPoints, iRaggioArco, ptOffsetCentro);
                    // Measured from the arc's top-left, like the stored OffsetCentro.
                    pRitorno.Offset(-bounds.X, -bounds.Y);
                }

            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.DeterminazioneOffsetCentro:testo"));
            }
            return pRitorno;
        }

        /// <summary>
        /// Uses the same corner order as ptGetOrigine, and the first candidate bIsCentroArco
        /// accepts wins; the exception thrown when none matches is caught in ptGetOffsetCentroArco.
        /// </summary>
        private Point ptGetCentroArco(Rectangle boundsArco, Point[] pts, int iRaggio, Point ptCentroTrasformato)
        {
            Point pRitorno = Point.Empty;
            Point ptCentroArco = Point.Empty;

            if (pts.Length == 2)
            {
                ptCentroArco.X = boundsArco.Left + ptCentroTrasformato.X;
                ptCentroArco.Y = boundsArco.Top + ptCentroTrasformato.Y;
                if (bIsCentroArco(ptCentroArco, pts, iRaggio))
                {
                    pRitorno = ptCentroArco;
                }
                else
                {
                    ptCentroArco.X = boundsArco.Right + ptCentroTrasformato.X;
                    ptCentroArco.Y = boundsArco.Top + ptCentroTrasformato.Y;
                    if (bIsCentroArco(ptCentroArco, pts, iRaggio))
                    {
                        pRitorno = ptCentroArco;
                    }
                    else
                    {
                        ptCentroArco.X = boundsArco.Right + ptCentroTrasformato.X;
                        ptCentroArco.Y = boundsArco.Bottom + ptCentroTrasformato.Y;
                        if (bIsCentroArco(ptCentroArco, pts, iRaggio))
                        {
                            pRitorno = ptCentroArco;
                        }
                        else
                        {
                            ptCentroArco.X = boundsArco.Left + ptCentroTrasformato.X;
                            ptCentroArco.Y = boundsArco.Bottom + ptCentroTrasformato.Y;
                            if (bIsCentroArco(ptCentroArco, pts, iRaggio))
                            {
                                pRitorno = ptCentroArco;
                            }
                        }
                    }
                }
            }
            if (pRitorno == Point.Empty)
                throw new Exception();
            return pRitorno;
        }

        private bool bIsCentroArco(Point ptCentro, Point[] pts, int iRaggio)
        {
            bool blnRetVal = false;
            int iD1 = 0;
            int iD2 = 0;

            iD1 = iGetDistanzaPunti(ptCentro, pts[0]);
            iD2 = iGetDistanzaPunti(ptCentro, pts[1]);

            // Both checks allow one unit of rounding error: distances 50 and 51 with Raggio 50
            // pass, while 50 and 52 do not.
            if ((Math.Abs((iD1 - iD2)) <= 1) && (Math.Abs((iD1 - iRaggio)) <= 1))
                blnRetVal = true;

            return blnRetVal;
        }

        private int iGetDistanzaPunti(Point pt1, Point pt2)
        {
            // Rounded Euclidean distance, e.g. (0,0) to (3,4) gives 5. Math.Round rounds halves to
            // even, and the short cast wraps results above 32767.
            return (short)Math.Round(Math.Sqrt(Math.Pow(pt1.X - pt2.X, 2) + Math.Pow(pt1.Y - pt2.Y, 2)));
        }
        #endregion
    }
}
