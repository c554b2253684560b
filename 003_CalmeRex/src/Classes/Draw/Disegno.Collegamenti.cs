/*
 * Handles presses on the drawing control and keeps the links between hot spots consistent with the
 * drawing. A left press runs the current insert action: a symbol, bitmap, hot spot or DXF file,
 * or, in link mode, a bend point stored in alListaPuntiLink. CreaCollegamento later turns those
 * points into a polyline between ohInizioLink and the hot spot under the cursor. Links live in
 * htListaLink, keyed by link ID with a Link(Start, End) value, and move to slLinkEliminati when
 * dropped. Each hot spot keeps its used and maximum connection counts in object tags. Most helpers
 * move mdisegno.Current as a shared cursor, and many save and restore it around the move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelvaTec.SecurityEngine;
using SelvaTec.XmlEngine;
using BTIS.MetaDraw;
using CalmeRex.Classes.Layers;
using CalmeRex.Classes.Utils;


namespace CalmeRex.Classes.Draw
{
    public partial class Disegno : UserControl
    {
        /// <summary>
        /// Mouse-down entry point. The action switch runs only for the left button. For every
        /// button, the back buffer is released, the action is reset unless it is one of the modes
        /// that stay active across clicks, and the drawing is refreshed.
        /// </summary>
        public void disegno_MouseDown(Object sender, MouseEventArgs e)
        {
            // While AggiornaCollegamenti reroutes links it sets this flag false, so presses during
            // that work are ignored.
            if (!this.IsRaiseEventEnabled)
            {
                return;
            }

            // Stays true unless a one-shot insert action finishes. Only then does it block the
            // AvoidGrid check further down.
            Boolean b_disegno = true;
            handleList.Clear();
            this.dragged = false;
            // Logical coordinates are used for placement. The hit test in link mode uses the raw
            // client e.X and e.Y instead.
            Point pt = mdisegno.ClientToLogic(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                this.IsWorking = true;
                switch (this.action)
                {
                    case MDAzioneDisegno.MDAD_InsertSymbol:
                        // The symbol is snapped to the grid before it is added, so symbols land on
                        // grid positions.
                        pt = SnapToGrid(pt, false);
                        AggiungiSimbolo((XmlEngine)OggettoDaInserire, pt.X, pt.Y);
                        this.mdisegno.Refresh();
                        break;
                    case MDAzioneDisegno.MDAD_InsertBitmap:
                        // The bitmap load and its move to the click point sit between the same
                        // pair of grouping calls used by the hot spot and DXF cases.
                        this.AbilitaUndoGrouping();
                        this.mdisegno.LoadPicture(this.OggettoDaInserire, PictureSource.CF_BITMAP);
                        this.mdisegno.MoveObjects(pt.X, pt.Y, MoveFlags.MF_ABSOLUTE);
                        this.DisabilitaUndoGrouping();
                        break;
                    case MDAzioneDisegno.MDAD_InsertHotSpot:
                        this.AbilitaUndoGrouping();
                        // The type of OggettoDaInserire depends on the action: XmlEngine for
                        // symbols, Int32 for hot spots, and passed unchanged to LoadPicture for
                        // bitmaps.
                        this.AggiungiHotSpot((Int32)this.OggettoDaInserire, pt.X, pt.Y);
                        this.DisabilitaUndoGrouping();
                        break;
                    case MDAzioneDisegno.MDAD_InsertDxf:
                        // The click point is the top-left corner and DimensioniOggettoDaInserire
                        // gives the size of the imported DXF.
                        Rectangle rCurrent = new Rectangle(pt, DimensioniOggettoDaInserire);
                        this.AbilitaUndoGrouping();
                        InserisciDXF(sDxfFullPath, rCurrent);
                        this.DisabilitaUndoGrouping();
                        break;
                    case MDAzioneDisegno.MDAD_CreateLink:
                        // Each click in link mode adds one bend point and a marker. The link
                        // itself is only built by CreaCollegamento.
                        this.mdisegno.ObjectsHitTest(e.X, e.Y, HitTestFlags.SEARCH_ANY | HitTestFlags.SHOW_UNEDITABLE);
                        String idType = "";
                        if (this.mdisegno.Current != 0)
                        {
                            idType = (String)this.mdisegno.get_ObjTags("ID");
                        }
                        // idType stays empty when the hit test found nothing and is then mapped
                        // through sGetIdType.
                        idType = sGetIdType(idType);
                        // The null check comes before the unboxing cast, so objects without a
                        // GridLine tag give false instead of failing the cast.
                        Boolean allowGrid = idType.Equals("ALFANUMERICO") && (this.mdisegno.get_ObjTags("GridLine") != null && (Boolean)this.mdisegno.get_ObjTags("GridLine"));
                        // A point is accepted only once a start hot spot is set. The click must
                        // also land on an object without a type, on one whose connections are not
                        // used up according to bMaxConnUsed, or on an ALFANUMERICO grid line. A
                        // click on empty space gives idType "" and is accepted.
                        if (((idType.Equals("") || !this.bMaxConnUsed(this.mdisegno.Current)) || allowGrid) && this.ohInizioLink != 0)
                        {
                            pt = SnapToGrid(pt, false);
                            if (this.alListaPuntiLink.Count > 0)
                            {
                                // From the second point on, the new point is passed through
                                // CreaPuntoOrtogonale with the previous point, so each recorded
                                // step is built from that earlier point.
                                pt = CreaPuntoOrtogonale(pt, (Point)this.alListaPuntiLink[this.alListaPuntiLink.Count - 1]);
                            }
                            this.alListaPuntiLink.Add(pt);
                            this.mdisegno.Current = 5;
                            this.mdisegno.AddObject(ObjectTypes.OT_ELLIPSE);
                            // The marker is a circle of radius raggioHS*scala centred on the
                            // point. For example, raggioHS 2 and scala 1.5 give radius 3 and
                            // bounds (pt.X-3, pt.Y-3, 6, 6).
                            Rectangle rPuntoLink = new Rectangle(pt.X - (int)(this.raggioHS * this.scala), pt.Y - (int)(this.raggioHS * this.scala), (int)(this.raggioHS * this.scala * 2), (int)(this.raggioHS * this.scala * 2));
                            this.mdisegno.ObjSetBounds(rPuntoLink, CoordType.CT_DOC);

                            this.mdisegno.LineWidth = 0;
                            this.mdisegno.LineColor = Color.OrangeRed;
                            // The LINKPATH tag marks this marker as part of an unfinished link
                            // path.
                            this.mdisegno.set_ObjTags("LINKPATH", true);
                        }
                        
                        break;
                }

                // Null and InsertText take the else branch. Every other action resets the cursor,
                // and every action except link creation also returns to select mode and records a
                // new state.
                if (this.action != MDAzioneDisegno.MDAD_Null && this.action != MDAzioneDisegno.MDAD_InsertText)
                {
                    this.mdisegno.MousePointer = MousePointer.MP_ARROW;
                    if (this.action != MDAzioneDisegno.MDAD_CreateLink)
                    {
                        ProgramHub.ControlloComandi.ModoSelect(true);
                        b_disegno = false;
                        NuovoStato();
                    }
                }
                else
                {
                    this.AbilitaUndoGrouping();
                }
                // The grid line check runs only for a plain press in select mode with the
                // selection button checked.
                if (b_disegno && this.action == MDAzioneDisegno.MDAD_Null && ProgramHub.ControlloComandi.bGetButtonCheckStatus("BottoneSelezione"))
                {
                    AvoidGrid(e);
                }
                if (this.action != MDAzioneDisegno.MDAD_Null)
                {
                    this.mdisegno.Current = 5;
                }
                this.IsWorking = false;
            }
            this.SvuotaBackBuffer();
            // CreateLink, AttributeCopy and InsertText stay active over several clicks. Every
            // other action lasts for one press only.
            if (this.action != MDAzioneDisegno.MDAD_CreateLink && this.action != MDAzioneDisegno.MDAD_AttributeCopy && this.action != MDAzioneDisegno.MDAD_InsertText)
            {
                this.action = MDAzioneDisegno.MDAD_Null;
            }
            this.mdisegno.Refresh();
        }
        
        /// <summary>
        /// Running the resize logic once at load sizes the drawing before any real resize event
        /// arrives.
        /// </summary>
        private void DrawPanel_Load(Object sender, EventArgs e)
        {
            DrawPanel_Resize(null, null);
        }

        private void DrawPanel_Resize(Object sender, EventArgs e)
        {
            // The drawing fills the control except for the status bar height and a 4-pixel margin.
            this.mdisegno.Size = new Size(this.Width, this.Height - barraStato.Height - 4);
        }

        /// <summary>
        /// Releases the two device contexts and disposes the Graphics object of the back buffer.
        /// Setting bmpBackBuffer to null makes a second call do nothing.
        /// </summary>
        private void SvuotaBackBuffer()
        {
            if (this.bmpBackBuffer != null)
            {
                ReleaseDC(this.mdisegno.Handle, srcDC);
                this.gBackBuffer.ReleaseHdc(bmpDC);
                this.gBackBuffer.Dispose();
                this.bmpBackBuffer = null;
            }
        }

        /// <summary>
        /// When the press lands on the grid line object, probes a 5x5 neighbourhood of client
        /// offsets from -2 to 2 for a spot that is neither the grid nor a diagram. If that spot is
        /// empty, it replays the press there by sending a left-up event, moving the screen cursor
        /// by the same offset and sending a left-down event.
        /// </summary>
        private void AvoidGrid(MouseEventArgs e)
        {
            this.mdisegno.ObjectsHitTest(e.X, e.Y, HitTestFlags.SEARCH_ANY | HitTestFlags.SHOW_UNEDITABLE);
            ObjHandle ohAltro = this.mdisegno.Current;
            // Finding the object whose GridLine tag is true and comparing it with the hit object
            // tells whether the press landed on the grid.
            this.mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.FT_BOOLEAN | FindTagsFlags.FT_REPORT_FOUND);
            ObjHandle ohGrid = this.mdisegno.Current;

            if ((ohGrid != 0) && (ohAltro == ohGrid))
            {
                this.mdisegno.ObjSelected = false;
                Point ptMouse = new Point();
                GetCursorPos(out ptMouse);
                int cicloX = 0;
                int cicloY = 0;
                for (cicloX = -2; cicloX < 3; cicloX++)
                {
                    for (cicloY = -2; cicloY < 3; cicloY++)
                    {
                        // A sensitivity of 1 lets each one-pixel probe resolve to what lies
                        // exactly under that offset.
                        this.mdisegno.HitSensitivity = 1;
                        this.mdisegno.ObjectsHitTest(e.X + cicloX, e.Y + cicloY, HitTestFlags.SEARCH_ANY | HitTestFlags.SHOW_UNEDITABLE);
                        ohAltro = this.mdisegno.Current;

                        // bIsDiagramma(0) is false, so empty space also stops the search. For
                        // example, if offset (-2,-2) hits nothing, both loops exit with cicloX and
                        // cicloY equal to -2.
                        if (!bIsDiagramma(ohAltro) && ohGrid != ohAltro)
                        {
                            break;
                        }
                    }
                    // This repeats the inner test so the outer loop stops at the same offset. If
                    // no offset qualifies, cicloX ends at 3.
                    if (!bIsDiagramma(ohAltro) && ohGrid != ohAltro)
                    {
                        break;
                        
                    }
                }
                // The press is redirected only when the search stopped on empty space. Finding a
                // non-diagram object is not enough.
                if ((ohGrid != ohAltro) && (ohAltro == 0) && (cicloX < 3 && cicloY < 3))
                {
                    this.mdisegno.Current = 5;
                    // The release comes first, then the cursor moves by the found offset, then a
                    // new press is sent, so the click is replayed at the shifted spot.
                    mouse_event((uint)MouseEventFlags.LEFTUP, 0, 0, 0, 0);
                    ptMouse.X = (ptMouse.X + cicloX);
                    ptMouse.Y = (ptMouse.Y + cicloY);
                    SetCursorPos(ptMouse.X, ptMouse.Y);
                    mouse_event((uint)MouseEventFlags.LEFTDOWN, 0, 0, 0, 0);
                }
            }
        
        }

        /// <summary>
        /// Leaves Current on the tested handle as a side effect. An object counts as a diagram when
        /// it carries a NomeFile tag, and handle 0 always gives false.
        /// </summary>
        private bool bIsDiagramma(ObjHandle ohHandle)
        {
            Boolean bIsDiag = false;
            this.mdisegno.Current = ohHandle;
            if ((this.mdisegno.Current != 0) && ((String)this.mdisegno.get_ObjTags("NomeFile") != null))
            {
                bIsDiag = true;
            }
            
            return bIsDiag;
        }

        /// <summary>
        /// Imports a DXF file as a metafile at rDimensioni. The zoom factor is set to 1.0 while
        /// loading and is restored on both the success and the failure path. The object is then
        /// flattened by PulisciDXF, its rotation is fixed and its bounds are applied again. If no
        /// object is created, or cleaning leaves no current object, the prepared exception is
        /// thrown, shown in a warning box and the current object is set to 5.
        /// </summary>
        private void InserisciDXF(String sDXFPath, Rectangle rDimensioni)
        {
            // The exception is built up front so every failure path reports the same localized
            // message.
            Exception ex = new Exception(ProgramHub.LanguageItem("MessageBox.importazioneProblemi:testo"));
            Single zoom = this.mdisegno.ZoomFactor;
            try
            {
                this.mdisegno.ZoomFactor = 1.0f;
                this.mdisegno.PictureOptions = PictureFlags.PF_LOADREDLINE;
                this.mdisegno.LoadPicture(sDXFPath, PictureSource.CF_FILE);
                this.mdisegno.AddObject(ObjectTypes.OT_METAFILE, rDimensioni);
                if (this.mdisegno.Current != 0)
                {
                    // PulisciDXF can replace the imported group with a rebuilt group or return 0.
                    // Its result becomes the current object used below.
                    this.mdisegno.Current = this.PulisciDXF(this.mdisegno.Current);                    
                    this.mdisegno.FixRotation(this.mdisegno.Current);

                    if (this.mdisegno.Current == 0)
                    {
                        throw ex;
                    }

                    this.mdisegno.ObjSetBounds(rDimensioni, CoordType.CT_DOC);
                }
                else
                {
                    throw ex;
                }
                this.mdisegno.ZoomFactor = zoom;
                if (ProgramHub.ProgettoCorrente != null && sDXFPath.Equals(ProgramHub.ProgettoCorrente.Directory + "\\Temp.dxf") || sDXFPath.Equals(ProgramHub.PathEseguibile + "\\Temp.dxf"))
                {
                    TextUtils.bDeleteFile(sDxfPath);
                }
            }
            catch (Exception ex2)
            {
                this.mdisegno.ZoomFactor = zoom;
                MessageBox.Show(ex2.Message, ProgramHub.LanguageItem("MessageBox.caption:attenzione"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.mdisegno.Current = 5;
            }
        }

        /// <summary>
        /// Recursively flattens an imported group. A group is detected when its type is OT_NULL and
        /// moving to its first child changes Current. The group is ungrouped, empty objects are
        /// removed, arcs get their tags, each child is processed again, and the results are
        /// regrouped. A non-group handle is returned unchanged.
        /// </summary>
        private ObjHandle PulisciDXF(ObjHandle _oh)
        {
            ArrayList arrayList = new ArrayList();
            ArrayList arrayList2 = new ArrayList();
            ArrayList arrayList3 = new ArrayList();
            try
            {
                this.mdisegno.Current = _oh;

                ObjectTypes otType = this.mdisegno.ObjType;
                // For a group this steps into its first child, so the comparison with _oh below
                // detects that children exist.
                this.mdisegno.ObjMove(ObjMove.OM_FIRST);

                //Codice per gruppi
                if (otType == ObjectTypes.OT_NULL && _oh != this.mdisegno.Current)
                {
                    this.mdisegno.Current = _oh;
                    this.mdisegno.ObjSelected = true;
                    this.mdisegno.Action(Actions.ACT_EDIT_UNGROUP);
                    // From here on a caught exception returns 0 through the catch block, and
                    // InserisciDXF treats 0 as a failed import.
                    _oh = 0;
                    if (this.mdisegno.get_ObjCount(ObjHandle.OH_CURRENT) > 0)
                    {
                        // The walk goes from last to first using OM_PREV and stops when Current
                        // becomes 0.
                        this.mdisegno.ObjMove(ObjMove.OM_LAST);
                        while (this.mdisegno.Current != 0)
                        {
                            if (this.mdisegno.ObjType != ObjectTypes.OT_NULL)
                            {
                                Rectangle rect = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);
                                // Only objects with both width and height zero are removed. A
                                // horizontal or vertical line has one non-zero side and is kept.
                                if (rect.Width == 0 && rect.Height == 0)
                                {
                                    this.mdisegno.RemoveObject(this.mdisegno.Current);
                                }
                                else if ((this.mdisegno.ObjType == ObjectTypes.OT_ARC || this.mdisegno.ObjType == ObjectTypes.OT_ARCPOL) && !arrayList3.Contains(this.mdisegno.Current))
                                {
                                    arrayList3.Add(this.mdisegno.Current);
                                }
                            }
                            // Each handle is recorded once and deselected, so only the results of
                            // the recursion are selected again for regrouping.
                            if (this.mdisegno.Current != 0 && !arrayList.Contains(this.mdisegno.Current))
                            {
                                arrayList.Add(this.mdisegno.Current);
                                this.mdisegno.ObjSelected = false;
                            }
                            this.mdisegno.ObjMove(ObjMove.OM_PREV);
                        }
                        foreach (ObjHandle current in arrayList3)
                        {
                            // Arc tags are set before the recursion, while the handles are still
                            // those found during the walk.
                            this.SettaParametriArco(current);
                        }
                        foreach (ObjHandle current2 in arrayList)
                        {
                            this.mdisegno.get_ObjCount(ObjHandle.OH_CURRENT);
                            // A plain child returns its own handle. A nested group returns its
                            // rebuilt handle, or 0, and 0 is left out of the list.
                            ObjHandle item = this.PulisciDXF(current2);
                            if (item != 0)
                            {
                                arrayList2.Add(item);
                            }
                        }
                        foreach (ObjHandle current3 in arrayList2)
                        {
                            this.mdisegno.Current = current3;
                            if (this.mdisegno.Current != 0)
                            {
                                this.mdisegno.ObjSelected = true;
                            }
                        }
                        // Two or more selected results are grouped into one object. A single
                        // result is just deselected.
                        if (this.mdisegno.get_ObjCount(ObjHandle.OH_CURRENT) > 1)
                        {
                            this.mdisegno.Action(Actions.ACT_EDIT_GROUP);
                            this.mdisegno.ObjSelected = false;
                        }
                        else if (this.mdisegno.Current != 0)
                        {
                            this.mdisegno.ObjSelected = false;
                        }
                    }
                }
                else
                {
                    this.mdisegno.Current = _oh;
                }
            }
            catch (Exception)
            {
                this.mdisegno.Current = _oh;
            }
            return this.mdisegno.Current;
        }

        /// <summary>
        /// Adds geometry tags to an arc or arc polygon. It reads the object's bounds as an ellipse
        /// and, when the shape is close to a circle, stores the centre offset, start angle, sweep
        /// and radius as tags.
        /// </summary>
        private void SettaParametriArco(ObjHandle oh)
        {
            this.mdisegno.Current = oh;
            if (this.mdisegno.ObjType == ObjectTypes.OT_ARC || this.mdisegno.ObjType == ObjectTypes.OT_ARCPOL)
            {
                if (this.mdisegno.ObjSelected)
                {
                    this.mdisegno.ObjSelected = false;
                }
                ObjHandle current = this.mdisegno.Current;
                this.mdisegno.Action(Actions.ACT_MODE_PEN);
                this.mdisegno.ObjType = ObjectTypes.OT_ELLIPSE;
                Rectangle rect = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);
                this.mdisegno.RemoveObject(this.mdisegno.Current);
                this.mdisegno.Current = current;


                // Width and height must differ by less than 5 units. For example, bounds of 100 by
                // 102 give radius 50, a centre at (Left+50, Top+51) and an OffsetCentro of
                // (50,51).
                if (Math.Abs(rect.Width - rect.Height) < 5)
                {
                    int raggio = rect.Width / 2;
                    Point ptCentro = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                    this.mdisegno.set_ObjTags("OffsetCentro", GraphicUtils.PointToXY(new Point(ptCentro.X - rect.Left, ptCentro.Y - rect.Top)));


                    #region calcolo angoli
                    // Parameters 0 and 1 are read as single points giving the arc's start and end
                    // in document coordinates.
                    Point ptStart = ((Point[])this.mdisegno.ObjGetParams(0, 1, CoordType.CT_DOC))[0];
                    Point ptEnd = ((Point[])this.mdisegno.ObjGetParams(1, 1, CoordType.CT_DOC))[0];

                    int startAngle = iGetAngolo(ptCentro, ptStart, raggio);
                    int deltaAngle = iGetAngolo(ptCentro, ptEnd, raggio) - startAngle;
                    // This wraps the sweep into the positive range. For example, start 300 and end
                    // 30 give -270, which becomes 90.
                    if (deltaAngle < 0)
                    {
                        deltaAngle += 360;
                    }
                    this.mdisegno.set_ObjTags("Alpha", startAngle);
                    this.mdisegno.set_ObjTags("Delta", deltaAngle);
                    this.mdisegno.set_ObjTags("Raggio", raggio);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Deletes every link whose start or end is this hot spot, together with its drawing
        /// objects.
        /// </summary>
        private void CancellaDaHotSpot(String _idhotspot)
        {
            Hashtable htListArc = CercaLinks(_idhotspot);
            foreach (object o in htListArc.Keys)
            {
                CancellaDaLink(o.ToString(), true);
            }
        }

        /// <summary>
        /// Removes one link. It lowers the connection counts of both end hot spots. When
        /// _cancellaLink is true it also deletes the link object and its DES_ companion and moves
        /// its product entry to the deleted products. The table entry is moved only after the loop,
        /// because changing htListaLink while enumerating its keys would break the foreach.
        /// </summary>
        private void CancellaDaLink(String _idlink, Boolean _cancellaLink)
        {
            Object objToDelete = null;
            foreach (object key in this.htListaLink.Keys)
            {
                if (key.ToString() == _idlink)
                {
                    objToDelete = key;
                    Link oLink = (Link)this.htListaLink[key];
                    this.mdisegno.FindObjectTags("ID", key.ToString(), FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                    this.DecrementaConnessioniHS(oLink.Start);
                    this.DecrementaConnessioniHS(oLink.End);
                    if (_cancellaLink)
                    {
                        this.mdisegno.FindObjectTags("ID", key.ToString(), FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                        this.RimuoviOggettoSelezionato(this.mdisegno.Current);
                        this.mdisegno.FindObjectTags("ID", "DES_" + key.ToString(), FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                        this.RimuoviOggettoSelezionato(this.mdisegno.Current);

                        if(this.listaProdotti.ContainsKey(key.ToString()))
                        {
                            this.slListaProdottiEliminati.Add(key.ToString(), listaProdotti[key.ToString()]);
                            this.listaProdotti.Remove(key.ToString());
                        }
                    }
                    break;
                }
            }
            if (objToDelete != null)
            {
                // If the link object was deleted, EliminaTableLink finds no object and moves the
                // entry. If the object was kept, the force flag moves the entry anyway.
                this.EliminaTableLink(objToDelete.ToString(), !_cancellaLink);
            }
        }

        /// <summary>
        /// Registers a link when its key is new and a drawing object with that ID exists. It raises
        /// both endpoint counters and takes the key off the deleted list. Current is restored
        /// afterwards, and 5 is used when it was 0.
        /// </summary>
        private void AggiungiTableLink(String sKeyLink, Link oLink)
        {
            ObjHandle ohCurrentObj = this.mdisegno.Current;
            if (ohCurrentObj == 0)
            {
                this.mdisegno.Current = 5;
                ohCurrentObj = this.mdisegno.Current;
            }

            if (!this.htListaLink.ContainsKey(sKeyLink))
            {
                this.mdisegno.FindObjectTags("ID", sKeyLink, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                if (this.mdisegno.Current != 0)
                {
                    this.IncrementaConnessioniHS(oLink.Start);
                    this.IncrementaConnessioniHS(oLink.End);
                    this.htListaLink.Add(sKeyLink, oLink);
                    if (this.slLinkEliminati.Contains(sKeyLink))
                    {
                        this.slLinkEliminati.Remove(sKeyLink);
                    }
                }
            }
            this.mdisegno.Current = ohCurrentObj;
        }

        /// <summary>
        /// Raises the used count only when it is between 0 and one below the maximum. Reaching the
        /// maximum switches the fill to the complete colour. For example, max 2 and used 1 give 2
        /// and the complete colour, while used 2 stays at 2.
        /// </summary>
        private void IncrementaConnessioniHS(String sId)
        {
            ObjHandle ohCurrent = this.mdisegno.Current;
            this.mdisegno.FindObjectTags("ID", sId, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
            if (this.mdisegno.Current != 0)
            {
                int iUsed = (int)this.mdisegno.get_ObjTags("NumeroConnessioniUtilizzate");
                int iMax = (int)this.mdisegno.get_ObjTags("NumeroConnessioniMax");
                if (iUsed >= 0 && iUsed < iMax)
                {
                    this.mdisegno.set_ObjTags("NumeroConnessioniUtilizzate", iUsed + 1);
                    if (iUsed + 1 == iMax)
                    {
                        this.mdisegno.FillColor = ProgramHub.ColoreHotCompleto;
                    }
                }
            }
            this.mdisegno.Current = ohCurrent;
        }

        /// <summary>
        /// Lowers the used count only when it is above 0. Every decrement resets the fill to the
        /// normal hot spot colour, because the hot spot can no longer be full.
        /// </summary>
        private void DecrementaConnessioniHS(String sId)
        {
            ObjHandle ohCurrent = this.mdisegno.Current;
            this.mdisegno.FindObjectTags("ID", sId, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
            if (this.mdisegno.Current != 0)
            {
                int iUsed = (int)this.mdisegno.get_ObjTags("NumeroConnessioniUtilizzate");
                if (iUsed > 0)
                {
                    this.mdisegno.set_ObjTags("NumeroConnessioniUtilizzate", iUsed - 1);
                    this.mdisegno.FillColor = ProgramHub.ColoreHotSpot;
                }
            }
            this.mdisegno.Current = ohCurrent;
        }

        /// <summary>
        /// Moves a link entry from htListaLink to slLinkEliminati when no drawing object with that
        /// ID remains or when forced. An earlier deleted entry under the same key is replaced, so
        /// the key appears only once.
        /// </summary>
        private void EliminaTableLink(String sDeleteKey, Boolean bForzaEliminazine)
        {
            ObjHandle ohCurrentObj = this.mdisegno.Current;
            if (ohCurrentObj == 0)
            {
                this.mdisegno.Current = 5;
                ohCurrentObj = this.mdisegno.Current;
            }
            this.mdisegno.FindObjectTags("ID", sDeleteKey, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
            if (this.mdisegno.Current == 0 | bForzaEliminazine)
            {
                if (this.slLinkEliminati.ContainsKey(sDeleteKey))
                {
                    this.slLinkEliminati.Remove(sDeleteKey);
                }
                this.slLinkEliminati.Add(sDeleteKey, this.htListaLink[sDeleteKey]);
                this.htListaLink.Remove(sDeleteKey);
            }
            this.mdisegno.Current = ohCurrentObj;
        }

        /// <summary>
        /// Reroutes the links of every hot spot in alListaHotSpotSpostati, with a zero offset so
        /// only the end segments are rebuilt. Events are switched off during the work and switched
        /// back on in both the normal and the exception path.
        /// </summary>
        private void AggiornaCollegamenti()
        {
            Hashtable htCollegamentiDaAggiornare = null;
            this.IsRaiseEventEnabled = false;
            try
            {
                foreach (ObjHandle ohCurrentObj in this.alListaHotSpotSpostati)
                {
                    this.mdisegno.Current = ohCurrentObj;
                    htCollegamentiDaAggiornare = this.CercaLinks(mdisegno.get_ObjTags("ID").ToString());
                    if (htCollegamentiDaAggiornare.Count > 0)
                    {
                        this.AggiornaLink(htCollegamentiDaAggiornare, new Point(0, 0));
                    }
                }
                this.IsRaiseEventEnabled = true;
            }
            catch (Exception e)
            {
                this.IsRaiseEventEnabled = true;
                throw e;
            }
        }

        /// <summary>
        /// For each link found by ID, reads its points and shifts them by ptMove. It then adds the
        /// centre of the start hot spot plus a corner in front, and a corner plus the centre of the
        /// end hot spot behind. FixCollegamento tidies the result, which is written back. An error
        /// on one link is shown in a message box and the loop moves on to the next link.
        /// </summary>
        private void AggiornaLink(Hashtable htLinks, Point ptMove)
        {
            foreach (String key in htLinks.Keys)
            {
                this.mdisegno.FindObjectTags("ID", key, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                if (this.mdisegno.Current != 0)
                {
                    ObjHandle link = this.mdisegno.Current;
                    Link oLink = (Link)htLinks[key];
                    // Asking for zero points from index 0 returns the number of points, which
                    // sizes the real read below.
                    Int32 parametri = (Int32)mdisegno.ObjGetParams(0, 0, CoordType.CT_DOC);
                    try
                    {
                        mdisegno.Current = link;
                        Point[] ptsOriginali = (Point[])mdisegno.ObjGetParams(0, parametri, CoordType.CT_DOC);

                        // Four extra slots hold the start, the start corner, the end corner and
                        // the end. For example, 3 original points give 7 slots, with the originals
                        // copied to indices 2 to 4.
                        Point[] temp = new Point[ptsOriginali.Length + 4];
                        for (int i = 0; i <= ptsOriginali.Length - 1; i++)
                        {
                            ptsOriginali[i].X += ptMove.X;
                            ptsOriginali[i].Y += ptMove.Y;
                        }
                        // These lookups move Current to the endpoints, so the link is selected
                        // again before its points are written.
                        this.mdisegno.FindObjectTags("ID", oLink.Start, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                        Rectangle rect = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);
                        Point ptStart = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                        this.mdisegno.FindObjectTags("ID", oLink.End, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                        Rectangle rectEnd = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);
                        Point ptEnd = new Point(rectEnd.X + rectEnd.Width / 2, rectEnd.Y + rectEnd.Height / 2);
                        temp[0] = ptStart;
                        temp[1] = this.CreaPuntoOrtogonale(ptStart, ptsOriginali[0]);
                        ptsOriginali.CopyTo(temp, 2);
                        temp[temp.Length - 2] = this.CreaPuntoOrtogonale(ptsOriginali[ptsOriginali.Length - 1], ptEnd);
                        temp[temp.Length - 1] = ptEnd;

                        temp = this.FixCollegamento(temp);

                        this.mdisegno.Current = link;
                        this.mdisegno.ObjSetParams(0, temp.Length, (Object)temp, SetParamsFlags.SF_PTS);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a link from ohInizioLink to the current object, but only if both still have a
        /// free connection. It raises both counters, builds the polyline from the gathered points,
        /// tags it with a new ID and the current layer, stores it in htListaLink and brings both
        /// hot spots to the top. The selection and bend points are cleared in every case. Link mode
        /// stays on unless the cursor preference is Select.
        /// </summary>
        private void CreaCollegamento()
        {
            this.IsWorking = true;
            ObjHandle oh1 = this.ohInizioLink;
            ObjHandle oh2 = this.mdisegno.Current;
            this.mdisegno.Current = oh2;
            Rectangle rCurrent2 = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);
            object oIdArrivo = this.mdisegno.get_ObjTags("ID");
            Int32 iMax2 = (Int32)this.mdisegno.get_ObjTags("NumeroConnessioniMax");
            Int32 iUsed2 = (Int32)this.mdisegno.get_ObjTags("NumeroConnessioniUtilizzate");
            this.mdisegno.Current = oh1;
            Rectangle r1 = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);
            object oIdPartenza = this.mdisegno.get_ObjTags("ID");
            int iMax = (int)this.mdisegno.get_ObjTags("NumeroConnessioniMax");
            int iUsed = (int)this.mdisegno.get_ObjTags("NumeroConnessioniUtilizzate");
            if (iUsed2 < iMax2 && iUsed < iMax)
            {
                this.mdisegno.Current = oh2;
                this.mdisegno.set_ObjTags("NumeroConnessioniUtilizzate", iUsed2 + 1);
                if (iUsed2 + 1 == iMax2)
                {
                    this.mdisegno.FillColor = ProgramHub.ColoreHotCompleto;
                }
                this.mdisegno.Current = oh1;
                this.mdisegno.set_ObjTags("NumeroConnessioniUtilizzate", iUsed + 1);
                if (iUsed + 1 == iMax)
                {
                    this.mdisegno.FillColor = ProgramHub.ColoreHotCompleto;
                }
                Point[] temp;
                if (this.alListaPuntiLink.Count == 0)
                {
                    temp = new Point[2];
                    // Both endpoints are the top-left corner of the hot spot's bounds moved by
                    // raggioHS*scala on each axis.
                    temp[0] = new Point(r1.X + (int)(this.raggioHS * this.scala), r1.Y + (int)(this.raggioHS * this.scala));
                    temp[1] = new Point(rCurrent2.X + (int)(this.raggioHS * this.scala), rCurrent2.Y + (int)(this.raggioHS * this.scala));
                }
                else
                {
                    Point p3 = (Point)this.alListaPuntiLink[this.alListaPuntiLink.Count - 1];
                    Point p4 = new Point(rCurrent2.X + (int)(this.raggioHS * this.scala), rCurrent2.Y + (int)(this.raggioHS * this.scala));
                    // When the last bend point and the end share neither X nor Y, a corner point
                    // is added so the final step can be made of straight parts.
                    if (p3.X != p4.X && p3.Y != p4.Y)
                    {
                        this.alListaPuntiLink.Add(this.CreaPuntoOrtogonale(p3, p4));
                    }
                    // The first gathered point is overwritten by the start position in slot 0, and
                    // one extra slot holds the end. For example, 3 gathered points give start,
                    // second point, third point and end.
                    temp = new Point[this.alListaPuntiLink.Count + 1];
                    Int32 index = 0;
                    foreach (Point current in this.alListaPuntiLink)
                    {
                        temp[index++] = current;
                    }
                    temp[0] = new Point(r1.X + (int)(this.raggioHS * this.scala), r1.Y + (int)(this.raggioHS * this.scala));
                    temp[index++] = new Point(rCurrent2.X + (int)(this.raggioHS * this.scala), rCurrent2.Y + (int)(this.raggioHS * this.scala));
                }
                this.mdisegno.Current = (ObjHandle)5;
                this.mdisegno.AddObject(ObjectTypes.OT_POLYLINE);
                temp = this.FixCollegamento(temp);
                this.mdisegno.ObjSetParams(0, temp.Length, temp, SetParamsFlags.SF_PTS);
                this.mdisegno.LineWidth = Convert.ToSingle(0.1 * Preferenze.M);
                this.mdisegno.LineColor = this.coloreCollegamento;
                this.mdisegno.LineStyle = LineStyle.LS_SOLID;
                // The ID is an MD5 hash of the object number joined with the current time as an
                // OLE date. Hashtable.Add below throws if such an ID already exists.
                string sIdLink = "LINK_" + MD5Calc.CalculateMD5Hash(this.mdisegno.ObjNumber.ToString() + DateTime.Now.ToOADate());
                this.mdisegno.set_ObjTags("ID", sIdLink);
                this.mdisegno.set_ObjTags("Layer", this.LayerCorrente.Id);
                this.htListaLink.Add(sIdLink, new Link(oIdPartenza.ToString(), oIdArrivo.ToString()));
                this.mdisegno.Current = oh1;
                this.mdisegno.Action(Actions.ACT_ZORDER_TOPMOST);
                this.mdisegno.Current = oh2;
                this.mdisegno.Action(Actions.ACT_ZORDER_TOPMOST);
            }
            this.SvuotaSelezione();
            this.alListaPuntiLink.Clear();
            this.Azione = MDAzioneDisegno.MDAD_Null;
            if (Preferenze.ModoCursore == MDPreferenzeModoCursore.MDP_Select)
            {
                ProgramHub.ControlloComandi.ModoSelect(true);
            }
            else
            {
                this.Azione = MDAzioneDisegno.MDAD_CreateLink;
            }
            this.IsWorking = false;
            this.NuovoStato();
        }

        /// <summary>
        /// Makes a polyline out of horizontal and vertical parts. The first pass adds a corner
        /// between any two points that differ in both X and Y and drops repeated points. The second
        /// pass drops middle points that lie on a straight line with their neighbours. A two-point
        /// array is returned unchanged.
        /// </summary>
        private Point[] FixCollegamento(Point[] _pts)
        {
            if (_pts.Length == 2)
            {
                return _pts;
            }

            ArrayList arrayListOld = new ArrayList(_pts);
            ArrayList arrayListTmp = new ArrayList();
            ArrayList arrayListNew = new ArrayList();

            arrayListTmp.Add(arrayListOld[0]);

            for (int i = 1; i < arrayListOld.Count; i++)
            {
                Point p1 = (Point)arrayListOld[i - 1];
                Point p2 = (Point)arrayListOld[i];
                if (p1.X != p2.X && p1.Y != p2.Y)
                {
                    arrayListTmp.Add(this.CreaPuntoOrtogonale(p1, p2));
                }
                if (p1.X != p2.X || p1.Y != p2.Y)
                {
                    arrayListTmp.Add(p2);
                }
            }

            arrayListNew.Add(arrayListTmp[0]);

            for (int i = 1; i < arrayListTmp.Count - 1; i++)
            {
                Point p1 = (Point)arrayListTmp[i - 1];
                Point p2 = (Point)arrayListTmp[i];
                Point p3 = (Point)arrayListTmp[i + 1];
                // A middle point is kept unless all three share X or all three share Y. For
                // example, (0,0),(5,0),(10,0),(10,8) loses (5,0) and keeps (10,0).
                if (p1.X != p2.X || p2.X != p3.X)
                {
                    if (p1.Y != p2.Y || p2.Y != p3.Y)
                    {
                        arrayListNew.Add(p2);
                    }
                }
            }

            // If the first pass left only one point, this adds it again, so the result is that
            // point twice.
            arrayListNew.Add(arrayListTmp[arrayListTmp.Count - 1]);

            Point[] newPoints = new Point[arrayListNew.Count];
            arrayListNew.CopyTo(newPoints);

            return newPoints;
        }

        /// <summary>
        /// Checks that every hot spot whose ID starts with HS_ has exactly its maximum number of
        /// links. Each failing hot spot gets a red marker. The user sees one warning or one
        /// confirmation, and the selection saved at the start is restored at the end.
        /// </summary>
        public void VerificaCollegamenti()
        {
            this.SalvaSelezione();
            this.SvuotaSelezione();
            SortedList sortedList = this.ListaLayers;
            bool visibile = this.LayerCorrente.Visibile;
            int iNumeroHotSpot = this.mdisegno.FindObjectTags("ID", "HS_", FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_WILDCARD);
            bool bErrori = false;
            for (int i = 0; i < iNumeroHotSpot; i++)
            {
                // Each pass takes the object ObjMove(OM_LAST) reaches and deselects it at the end
                // of the pass, once for each of the iNumeroHotSpot matches.
                this.mdisegno.ObjMove(ObjMove.OM_LAST);
                int iConnessioniMax = (int)this.mdisegno.get_ObjTags("NumeroConnessioniMax");
                int count = this.CercaLinks(this.mdisegno.get_ObjTags("ID").ToString()).Count;
                // Both too few and too many links fail the check. For example, a maximum of 2 with
                // a single link is flagged.
                if (count != iConnessioniMax)
                {
                    int layer = (int)this.mdisegno.get_ObjTags("Layer");
                    ObjHandle current = this.mdisegno.Current;
                    // An existing OVERLAP_ marker for this handle means the hot spot is already
                    // marked, so no second marker is added.
                    this.mdisegno.FindObjectTags("ID", "OVERLAP_" + current, FindTagsFlags.FT_TEXTCHILD | FindTagsFlags.FT_REPORT_FOUND);
                    // The current layer is made visible while the marker is added, and its earlier
                    // visibility is restored right after.
                    this.LayerCorrente.Visibile = true;
                    if (this.mdisegno.Current == 0)
                    {
                        this.mdisegno.Current = current;
                        Rectangle rect = this.mdisegno.ObjGetBounds(CoordType.CT_DOC);

                        // The marker extends past the hot spot by raggioHS*scala on each side. For
                        // example, bounds (100,100,10,10) with an offset of 3 become
                        // (97,97,16,16).
                        rect.X -= (int)(this.raggioHS * this.scala);
                        rect.Y -= (int)(this.raggioHS * this.scala);
                        rect.Width += (int)(this.raggioHS * this.scala * 2);
                        rect.Height += (int)(this.raggioHS * this.scala * 2);

                        this.mdisegno.AddObject(ObjectTypes.OT_ELLIPSE);
                        this.mdisegno.ObjSetBounds(rect, CoordType.CT_DOC);

                        this.mdisegno.LineWidth = 0f;
                        this.mdisegno.LineColor = Color.Red;
                        this.mdisegno.FillStyle = FillStyle.FS_BROOSOLID;
                        this.mdisegno.FillColor = Color.Red;
                        this.mdisegno.set_ObjTags("ID", "OVERLAP_" + current);
                        this.mdisegno.set_ObjTags("Layer", layer);
                        this.LayerCorrente.Visibile = visibile;
                        // The marker takes the hot spot's layer and is hidden when that layer is
                        // not visible.
                        if (!((Layer)sortedList[layer]).Visibile)
                        {
                            this.mdisegno.ObjVisible = false;
                        }

                        this.mdisegno.Current = current;
                    }
                    this.LayerCorrente.Visibile = visibile;
                    this.mdisegno.Current = current;
                    bErrori = true;
                }
                this.mdisegno.ObjSelected = false;
            }
            if (bErrori)
            {
                ProgramHub.Alert("MessageBox.checkCircuitoConnesso:errore", MDMessagebox.MDM_Warning);
            }
            else
            {
                ProgramHub.Alert("MessageBox.checkCircuitoConnesso:ok", MDMessagebox.MDM_Info);
            }
            this.RipristinaSelezione();
        }

        /// <summary>
        /// Scans every link and returns a new table of those whose start or end equals the ID,
        /// keyed as in htListaLink. The table is empty when nothing matches, and a link from a hot
        /// spot to itself appears once.
        /// </summary>
        private Hashtable CercaLinks(String _id)
        {
            Hashtable htLinksReturn = new Hashtable();
            foreach (object o in this.htListaLink.Keys)
            {
                Link oLink = (Link)this.htListaLink[o];
                if (oLink.Start == _id || oLink.End == _id)
                {
                    htLinksReturn.Add(o, oLink);
                }
            }
            return htLinksReturn;
        }
    }
}
