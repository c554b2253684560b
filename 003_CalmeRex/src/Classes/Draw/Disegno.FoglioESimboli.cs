/*
 * Builds and maintains the fixed decorations of an electrical drawing sheet on the MetaDraw canvas
 * held in mdisegno: a box of extra title-block lines, the grid, the margin frame and a component
 * list. It also adds hotspot circles and whole symbols. Most decoration methods follow one
 * pattern. They find an existing object by tag and remove it, then, if the matching visibility
 * flag is set, redraw it on layer 99 from sheet size, margins, unita and ratio. The new object is
 * grouped and tagged so the next call can find it again. AggiungiSimbolo draws a symbol from an
 * XML engine, tags it with a generated ID and file data, keys any pending product into
 * listaProdotti under that ID, and draws the symbol's hotspots, while MostraElencoComponenti later
 * reads listaProdotti back to list those products.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using CalmeRex.Classes.Symbol;
using BTIS.MetaDraw;
using System.Collections.Generic;
using log4net;

namespace CalmeRex.Classes.Draw
{
    /// <summary>
    /// Rappresenta il file di disegno (lo schema elettrico)
    /// </summary>
    public partial class Disegno : UserControl
    {
        /// <summary>
        /// Collects, in array order, the text of every additional title-block row whose bView flag
        /// is set and whose text is not empty, and passes the list to DisegnaRigheAggiuntive. An
        /// empty list still reaches that method, which then only removes the old box.
        /// </summary>
        public void MostraInfoAggiuntive()
        {
            ArrayList alRigheAggiuntive = new ArrayList();

            for (int i = 0; i < aoRigheAggiuntiveCartiglio.Length; i++)
            {
                if (aoRigheAggiuntiveCartiglio[i].bView && !aoRigheAggiuntiveCartiglio[i].sRiga.Equals(""))
                {
                    alRigheAggiuntive.Add(aoRigheAggiuntiveCartiglio[i].sRiga);
                }
            }

            // Disegno il descrittore di collegamneto
            DisegnaRigheAggiuntive(alRigheAggiuntive);
        }

        /// <summary>
        /// Replaces the box tagged BoxRigheAggiuntive with a new one holding one text line per
        /// entry, placed at the bottom right of the sheet inside the margins. Layer, zoom factor
        /// and Current are reset at the end on both branches, so with no rows the call only removes
        /// the old box.
        /// </summary>
        private void DisegnaRigheAggiuntive(ArrayList alRigheAggiuntive)
        {
            IsWorking = true;

            this.SvuotaSelezione();

            int iLayerCorrente = this.IdLayerCorrente;
            // New objects go to layer 99, the same value the group is tagged with below; the
            // caller's layer id is put back after drawing.
            this.IdLayerCorrente = 99;
            ObjHandle oftell = this.mdisegno.Current;
            // The code treats Empty or WorkArea in Current as "not found"; otherwise the previous
            // box is removed, so a repeated call replaces the box rather than adding a second one.
            this.mdisegno.FindObjectTags("BoxRigheAggiuntive", true, FindTagsFlags.Visible);
            if (this.mdisegno.Current != ObjHandle.Empty && this.mdisegno.Current != ObjHandle.WorkArea)
                this.mdisegno.RemoveObject(this.mdisegno.Current);

            this.mdisegno.Current = ObjHandle.Null;

            ArrayList alListaHandle = new ArrayList();
            float zoomFactor = this.mdisegno.ZoomFactor;
            if (alRigheAggiuntive.Count > 0)
            {
                // Geometry is computed and placed at zoom factor 1; the caller's zoom, saved just
                // above, is restored at the end.
                this.mdisegno.ZoomFactor = 1;
                // Disegno il box esterno
                Point pNewPoint = Point.Empty;
                // The 32-unit band at the bottom right is the area the box sits above while
                // cartiglioVisibile is true; the 185-unit width is the box width.
                int width = 185 * this.unita;
                int height = 32 * this.unita;
                // Margins are scaled by unita and ratio, the sheet size only by unita. With sheet
                // width 420, unita 10, right margin 10 and ratio 1, X = 4200 - 100 - 1850 = 2250.
                // If X would fall left of the left margin, the box starts at the left margin
                // instead.
                pNewPoint.X = (this.dimensioneFoglio.Width * this.unita) - ((int)(this.dimensioneMargini.Right * this.unita * this.ratio)) - width;
                if ((pNewPoint.X - (int)(this.dimensioneMargini.Left * this.unita * this.ratio)) < 0)
                    pNewPoint.X = (int)(this.dimensioneMargini.Left * this.unita * this.ratio);

                // Y is the top of the 32-unit band that ends at the bottom margin.
                pNewPoint.Y = (this.dimensioneFoglio.Height * this.unita) - ((int)(this.dimensioneMargini.Bottom * this.unita * this.ratio)) - height;

                // Height grows by 5 units per row; with unita 10 and three rows the box is 150
                // high and its top lies 150 above pNewPoint.Y.
                Rectangle rBoundsBox = new Rectangle
                {
                    Width = 185 * this.unita,
                    Height = 5 * this.unita * alRigheAggiuntive.Count,
                    X = pNewPoint.X
                };
                rBoundsBox.Y = pNewPoint.Y - rBoundsBox.Height;
                // Without a visible title block the box moves down by the 32-unit band, so its
                // bottom rests on the bottom margin.
                if (!cartiglioVisibile)
                    rBoundsBox.Y += height;

                // The code relies on AddObject making the new box Current, so the style and bounds
                // set next apply to it and its handle can be collected for grouping.
                this.mdisegno.AddObject(ObjectTypes.Box);
                this.mdisegno.LineWidth = 0f;
                this.mdisegno.ForeColor = Color.Black;
                this.mdisegno.FillStyle = FillStyle.Opaque;
                this.mdisegno.FillColor = Color.White;
                this.mdisegno.ObjSetBounds(rBoundsBox, CoordType.ctMetric);

                alListaHandle.Add(mdisegno.Current);

                // Each text line is indented 1 unit from the box's left edge and is 180 units
                // wide, so row i fills the i-th 5-unit band of the box.
                int iStartLeftRigaAgg = this.unita;
                for (int i = 0; i < alRigheAggiuntive.Count; i++)
                {
                    int iLeftRigaAgg = rBoundsBox.X + iStartLeftRigaAgg;
                    int iTopRigaAgg = rBoundsBox.Y + ((this.unita * 5) * i);
                    int iWidthRigaAgg = 180 * this.unita;
                    int iHeightRigaAgg = 5 * this.unita;
                    Rectangle rBoundsRigaAgg = new Rectangle(iLeftRigaAgg, iTopRigaAgg, iWidthRigaAgg, iHeightRigaAgg);
                    string sTextRigaAgg = alRigheAggiuntive[i].ToString();

                    // InsertText appends each handle it created; a failed insert returns Null and
                    // is left out of the group.
                    this.mdisegno.Current = this.InsertText(rBoundsRigaAgg, sTextRigaAgg, ref alListaHandle);
                }

                // The selection is emptied before marking the collected handles, so Group below
                // acts on the box and its text lines.
                this.SvuotaSelezione();

                for (int i = 0; i < alListaHandle.Count; i++)
                {
                    this.mdisegno.Current = (ObjHandle)alListaHandle[i];
                    this.mdisegno.ObjSelected = true;
                }
                
                // The tags are written to Current after Group, which the code treats as the new
                // group; the BoxRigheAggiuntive tag is what the lookup at the start of the next
                // call searches for.
                this.mdisegno.Action(BTIS.MetaDraw.Actions.Group);
                this.mdisegno.set_ObjTags("BoxRigheAggiuntive", true);
                this.mdisegno.set_ObjTags("Layer", 99);
                this.mdisegno.ObjVisible = true;
                this.mdisegno.ObjSelected = false;
            }

            IdLayerCorrente = iLayerCorrente;
            this.mdisegno.ZoomFactor = zoomFactor;
            this.mdisegno.Current = ObjHandle.Null;
            IsWorking = false;
        }

        /// <summary>
        /// Adds a text object at rBounds in metric coordinates, returns its handle and appends it
        /// to alListaHandle. Any exception from the canvas is caught and turns into a Null return
        /// with nothing appended.
        /// </summary>
        private ObjHandle InsertText(Rectangle rBounds, string sText, ref ArrayList alListaHandle)
        {
            ObjHandle oNewObjHandle = ObjHandle.Null;
            try
            {
                this.mdisegno.Current = ObjHandle.Null;
                this.mdisegno.AddObject(ObjectTypes.Text);
                // The handle is read right after AddObject; if setting the text or bounds then
                // throws, the catch resets it to Null and it is not appended.
                oNewObjHandle = this.mdisegno.Current;
                this.mdisegno.Text = sText;
                this.mdisegno.ObjSetBounds(rBounds, CoordType.ctMetric);
            }
            catch (System.Exception)
            {
                oNewObjHandle = ObjHandle.Null;
            }
            if (oNewObjHandle != ObjHandle.Null)
                alListaHandle.Add(oNewObjHandle);
            return oNewObjHandle;
        }

        private void SetTextStyle(TextStyle oTxtStyle, Color oLineColor, int iFontSize, float fFontWidth)
        {
            // Current is set to Null before the four property writes, so they are not made while
            // an existing object is current.
            this.mdisegno.Current = ObjHandle.Null;
            this.mdisegno.TextStyle = oTxtStyle;
            this.mdisegno.LineColor = oLineColor;
            this.mdisegno.FontSize = (float)iFontSize;
            this.mdisegno.FontWidth = fFontWidth;
        }

        /// <summary>
        /// Visualizza o nasconde la griglia del relativo disegno
        /// </summary>
        public void MostraGriglia()
        {
            // Undo is suspended and the selection saved for the whole rebuild; RiprendiUndo and
            // RipristinaSelezione at the end pair with these calls.
            InterrompiUndo();

            this.SalvaSelezione();
            this.SvuotaSelezione();
            int iLayerCorrente = 1;
            
            IsWorking = true;
            // Redraw is off during the rebuild and turned back on before leaving, so the many line
            // objects are not painted one by one.
            mdisegno.Redraw = false;
            // The search includes hidden objects, and removal runs before the visibility check, so
            // with grigliaVisibile false this method only removes the grid.
            mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.Exists | FindTagsFlags.Hidden);
            mdisegno.RemoveObject(ObjHandle.All);

            if (this.grigliaVisibile)
            {
                // The layer to restore is read from ProgramHub.DisegnoCorrente, not from this
                // instance, and stays 1 when no drawing is current.
                if (ProgramHub.DisegnoCorrente != null)
                    iLayerCorrente = ProgramHub.DisegnoCorrente.IdLayerCorrente;
                this.IdLayerCorrente = 99;
                int iMarginLeft = (int)(this.DimensioneMargini.Left * this.unita * this.ratio);
                int iMarginTop = (int)(this.DimensioneMargini.Top * this.unita * this.ratio);
                int iMarginRight = (int)(this.DimensioneMargini.Right * this.unita * this.ratio);
                int iMarginBottom = (int)(this.DimensioneMargini.Bottom * this.unita * this.ratio);
                int iWidth = DimensioneFoglio.Width * this.unita;
                int iHeight = DimensioneFoglio.Height * this.unita;
                // Grid spacing is scaled like the margins and truncated to int; a spacing that
                // becomes 0 skips all drawing, which also keeps the loops below from running
                // without advancing.
                int iGridWith = (int)(DimensioneGriglia.Width * this.unita * this.ratio);
                int iGridHeight = (int)(DimensioneGriglia.Height * this.unita * this.ratio);
                int beginH;
                int beginV;

                if (iGridWith != 0 && iGridHeight != 0)
                {
                    // Vertical lines step from 0, so they align to the sheet origin rather than to
                    // the left margin. Only positions from the left margin up to before the right
                    // edge are drawn, each from top to bottom margin. With spacing 50 and left
                    // margin 120, the first line is at 150.
                    for (beginV = 0; beginV < (iWidth - iMarginRight); beginV += iGridWith)
                    {
                        if (beginV >= iMarginLeft)
                        {
                            Point[] aptGrid = { new Point(beginV, iMarginTop), new Point(beginV, iHeight - iMarginBottom) };

                            mdisegno.AddObject(ObjectTypes.Line);
                            mdisegno.LineWidth = 0;
                            mdisegno.LineStyle = LineStyle.Solid;
                            mdisegno.LineColor = this.coloreGriglia;
                            // The two end points are passed through ObjSetParams, and each line is
                            // selected so that Group below collects them all.
                            mdisegno.ObjSetParams(0, 2, aptGrid, SetParamsFlags.None);
                            mdisegno.Action(Actions.Refresh);
                            mdisegno.ObjSelected = true;
                        }
                    }

                    // Horizontal lines follow the same rule from the top, spanning left to right
                    // margin; with spacing 50 and top margin 120 the first is at 150.
                    for (beginH = 0; beginH < (iHeight - iMarginBottom); beginH += iGridHeight)
                    {
                        if (beginH >= iMarginTop)
                        {
                            Point[] aptGrid = { new Point(iMarginLeft, beginH), new Point(iWidth - iMarginRight, beginH) };

                            mdisegno.AddObject(ObjectTypes.Line);
                            mdisegno.LineWidth = 0;
                            mdisegno.LineStyle = LineStyle.Solid;
                            mdisegno.LineColor = this.coloreGriglia;
                            mdisegno.ObjSetParams(0, 2, aptGrid, SetParamsFlags.None);
                            mdisegno.Action(Actions.Refresh);
                            mdisegno.ObjSelected = true;
                        }
                    }

                    // The selected lines become one group on layer 99 tagged GridLine, and its
                    // metric bounds are kept in rectBoundsGriglia.
                    mdisegno.Action(Actions.Group);
                    mdisegno.set_ObjTags("Layer", 99);
                    mdisegno.set_ObjTags("GridLine", true);

                    rectBoundsGriglia = mdisegno.ObjGetBounds(CoordType.ctMetric);

                }
                IdLayerCorrente = iLayerCorrente;
            }

            // The selection is emptied before RipristinaSelezione, so the new grid group is not
            // left selected.
            this.SvuotaSelezione();
            this.RipristinaSelezione();
           mdisegno.Redraw = true;
            IsWorking = false;
            RiprendiUndo();
        }

        /// <summary>
        /// Redraws the margin frame: removes the visible object tagged Squadratura, then, if
        /// marginiVisibili is set, adds a 1.5-wide closed polygon on layer 99 along the rectangle
        /// inside the four margins.
        /// </summary>
        public void MostraSquadratura()
        {
            InterrompiUndo();
            this.SalvaSelezione();
            this.SvuotaSelezione();

            this.mdisegno.FindObjectTags("Squadratura", true, FindTagsFlags.Visible);
            if (this.mdisegno.Current != ObjHandle.Empty && this.mdisegno.Current != ObjHandle.WorkArea)
                this.mdisegno.RemoveObject(this.mdisegno.Current);

            if (this.marginiVisibili)
            {
                int iLayerCorrente = this.IdLayerCorrente;
                this.IdLayerCorrente = 99;
                // Holds left, top, right and bottom edges in sheet units; a 420x297 sheet with
                // unita 10, all margins 10 and ratio 1 gives 100, 100, 4100 and 2870.
                int[] numArray = new int[4]
                {
         (int) ((int) ((double) this.dimensioneMargini.Left * (double) this.unita * this.ratio)),
         (int) ((int) ((double) this.dimensioneMargini.Top * (double) this.unita * this.ratio)),
         this.dimensioneFoglio.Width * this.unita - (int) ((int) ((double) this.dimensioneMargini.Right * (double) this.unita * this.ratio)),
         this.dimensioneFoglio.Height * this.unita - (int) ((int) ((double) this.dimensioneMargini.Bottom * (double) this.unita * this.ratio))
                };
                // The tags are set right after AddObject, so they land on the new polygon before
                // its points are given.
                this.mdisegno.Current = ObjHandle.Null;
                this.mdisegno.AddObject(ObjectTypes.ClosedPoly);
                this.mdisegno.LineWidth = 1.5f;
                this.mdisegno.LineColor = Color.Black;
                this.mdisegno.LineStyle = LineStyle.JoinMiter;
                this.mdisegno.set_ObjTags("Squadratura", true);
                this.mdisegno.set_ObjTags("Layer", 99);
                // Five points, the last repeating the first, close the outline at the top-left
                // corner.
                Point[] aptMargini = new Point[5]
                {
         new Point(numArray[0], numArray[1]),
         new Point(numArray[2], numArray[1]),
         new Point(numArray[2], numArray[3]),
         new Point(numArray[0], numArray[3]),
         new Point(numArray[0], numArray[1])
                };
                this.mdisegno.ObjSetParams(0, 5, aptMargini, SetParamsFlags.None);
                this.IdLayerCorrente = iLayerCorrente;
            }
            this.RipristinaSelezione();
            RiprendiUndo();
        }

        /// <summary>
        /// Mostra l'elenco componenti nel disegno corrente
        /// </summary>
        public bool MostraElencoComponenti()
        {
            // Returns false without changing anything when the current layer is hidden.
            if (!(LayerCorrente.Visibile))
                return false;

            this.SalvaSelezione();
            this.SvuotaSelezione();
            this.mdisegno.FindObjectTags("ElencoComponenti", true, FindTagsFlags.Visible);
            Point pointElencoComp = Point.Empty;
            // When an old list is found, its top-left corner is kept so the rebuilt list is drawn
            // at the same place.
            if (this.mdisegno.Current != ObjHandle.Empty && this.mdisegno.Current != ObjHandle.WorkArea)
            {
                pointElencoComp = this.mdisegno.ObjGetBounds(CoordType.ctMetric).Location;
                this.mdisegno.RemoveObject(this.mdisegno.Current);
            }

            if (this.elencoComponentiVisibile)
            {
                // The first row defaults to the left margin and 5 units below the top margin; a
                // kept location overrides both. A kept location of exactly (0,0) equals
                // Point.Empty and counts as none.
                int[] singlePage = new int[2];

                singlePage[0] = (int)((int)((double)this.dimensioneMargini.Left * (double)this.unita * this.ratio));
                singlePage[1] = (int)((int)((double)this.dimensioneMargini.Top * (double)this.unita * this.ratio)) + 5 * this.unita;
                if (pointElencoComp != Point.Empty)
                {
                    singlePage[0] = pointElencoComp.X;
                    singlePage[1] = pointElencoComp.Y;
                }

                this.mdisegno.Current = ObjHandle.Null;
                this.mdisegno.LineWidth = 1f;
                this.mdisegno.LineColor = Color.Black;
                this.mdisegno.FillStyle = FillStyle.Solid;
                int iCount = 0;

                ObjHandle Handle = ObjHandle.Empty;

                // One text row per listaProdotti entry, in key enumeration order, each 3 units
                // below the previous one: with unita 10 the rows sit at Y, Y+30 and Y+60. Each row
                // shows code and description separated by four spaces at font size 4, and is
                // selected so that it can be grouped.
                foreach (object droid in listaProdotti.Keys)
                {
                    CalmeRex.DBInterface.Articoli prodotto = ((CalmeRex.DBInterface.Articoli)listaProdotti[droid]);
                    

                    mdisegno.ObjMove(ObjMove.First);
                      mdisegno.AddObject(ObjectTypes.Text, new Point(singlePage[0] + ((int)((double)0 * (double)this.unita)), singlePage[1] + iCount++ * this.unita * 3));

                      mdisegno.Text = prodotto.Codice + "    " + prodotto.Descrizione;
                      mdisegno.FontSize = 4f;
                      mdisegno.ObjSelected = true;

                      // Keeps the last added row, which is used as Current when there is only one
                      // product and no group is made.
                      Handle = mdisegno.Current;
                } 


                // Two or more rows are grouped, and a single row is tagged directly. With no
                // products nothing is drawn or tagged, yet the method still returns true.
                if (this.listaProdotti.Count > 1)
                    this.mdisegno.Action(Actions.Group);
                else if (this.listaProdotti.Count == 1)
                    this.mdisegno.Current = Handle;

                if (this.listaProdotti.Count > 0)
                {
                    this.mdisegno.set_ObjTags("ElencoComponenti", true);
                    this.mdisegno.set_ObjTags("Layer", 99);
                }
            }
            else
            {
                // With the list switched off, the old list has already been removed above; the
                // selection is restored and false is returned.
                this.RipristinaSelezione();
                return false;
            }
            this.RipristinaSelezione();

            return true;
        }

        public void MostraTuttiILayer()
        {
            // Forwards to the layer control held by ProgramHub.
            ProgramHub.ControlloLayer.MostraTuttiILayer();
        }

        #region Gestione HotSpot

        /// <summary>
        /// Sets ObjVisible on every object whose ID tag matches DES_, including hidden ones. The
        /// code relies on FindObjectTags leaving the matches selected, then walks them with
        /// NextSelected until Current is Empty, deselecting each one on the way.
        /// </summary>
        public void VisibilitaDesignazioni(bool _bVisibili)
        {
            SvuotaSelezione();

            mdisegno.Current = ObjHandle.Null;
            mdisegno.FindObjectTags("ID", "DES_", FindTagsFlags.Exists | FindTagsFlags.Hidden);
            mdisegno.ObjMove(ObjMove.NextSelected);

            while (mdisegno.Current != ObjHandle.Empty)
            {
                mdisegno.ObjVisible = _bVisibili;
                mdisegno.ObjSelected = false;

                mdisegno.ObjMove(ObjMove.NextSelected);
            }
        }

        /// <summary>
        /// Same walk as VisibilitaDesignazioni, applied to objects whose ID tag matches HS_.
        /// </summary>
        public void VisibilitaHotSpot(bool _bVisibili)
        {
            SvuotaSelezione();

            mdisegno.Current = ObjHandle.Null;
            mdisegno.FindObjectTags("ID", "HS_", FindTagsFlags.Exists | FindTagsFlags.Hidden);
            mdisegno.ObjMove(ObjMove.NextSelected);

            while (mdisegno.Current != ObjHandle.Empty)
            {
                mdisegno.ObjVisible = _bVisibili;
                mdisegno.ObjSelected = false;

                mdisegno.ObjMove(ObjMove.NextSelected);
            }
        }

        /// <summary>
        /// Same walk as VisibilitaDesignazioni, applied to objects whose ID tag matches SHS_.
        /// </summary>
        public void VisibilitaSHS(bool _bVisibili)
        {
            SvuotaSelezione();

            mdisegno.Current = ObjHandle.Null;
            mdisegno.FindObjectTags("ID", "SHS_", FindTagsFlags.Exists | FindTagsFlags.Hidden);
            mdisegno.ObjMove(ObjMove.NextSelected);

            while (mdisegno.Current != ObjHandle.Empty)
            {
                mdisegno.ObjVisible = _bVisibili;
                mdisegno.ObjSelected = false;

                mdisegno.ObjMove(ObjMove.NextSelected);
            }
        }

        /// <summary>
        /// Adds a filled circle at the snapped point and tags it with an HS_ ID and the current
        /// layer id. It also sets connection counters starting at 0 out of _iNumeroConnessioniMax.
        /// </summary>
        public void AggiungiHotSpot(int _iNumeroConnessioniMax, int _iLeft, int _iTop)
        {
            IsWorking = true;
            SalvaSelezione();

            mdisegno.Current = ObjHandle.Null;
            // The value is used as the radius: the circle's box is 2*diametro wide, so raggioHS 2
            // and scala 10 give a 40-wide circle around the point.
            int diametro = (int)(this.raggioHS * this.scala);

            Point pPosition = new Point(_iLeft, _iTop);
            // The circle is centred on the point returned by SnapToGrid, not on the raw
            // coordinates.
            pPosition = SnapToGrid(pPosition, false);

            mdisegno.AddObject(ObjectTypes.Circle);

            mdisegno.LineWidth = 0;
            mdisegno.LineColor = Color.Black;
            Rectangle rCircle = new Rectangle((pPosition.X - diametro), (pPosition.Y - diametro), diametro * 2, diametro * 2);
            mdisegno.ObjSetBounds(rCircle, CoordType.ctMetric);

            mdisegno.FillStyle = FillStyle.Solid;
            mdisegno.FillColor = ProgramHub.ColoreHotSpot;
            // The ID is HS_ plus an MD5 hash of the object number joined with the current OLE
            // Automation date, so it depends on both the object and the time of insertion.
            mdisegno.set_ObjTags("ID", "HS_" + SelvaTec.SecurityEngine.MD5Calc.CalculateMD5Hash(mdisegno.ObjNumber.ToString() + DateTime.Now.ToOADate()));

            mdisegno.set_ObjTags("Layer", this.LayerCorrente.Id);
            mdisegno.set_ObjTags("NumeroConnessioniMax", _iNumeroConnessioniMax);
            // NumeroConnessioniMax is also the tag MarcaComeHotSpotPrincipale checks to recognise
            // hotspots.
            mdisegno.set_ObjTags("NumeroConnessioniUtilizzate", 0);

            this.RipristinaSelezione();
            IsWorking = false;
        }

        /// <summary>
        /// Inserts the symbol described by xengine at (left, top) on the current layer. Drawing
        /// runs at zoom factor 1, and zoom and scroll offsets are saved and restored. It happens
        /// inside an undo group that is opened after the hidden-layer check and closed on both exit
        /// paths.
        /// </summary>
        public void AggiungiSimbolo(SelvaTec.XmlEngine.XmlEngine xengine, int left, int top)
        {
            // EditMode is switched to Edit even when the layer is hidden and the method returns
            // right after.
            mdisegno.EditMode = EditMode.Edit;

            
            // Undo grouping is enabled after the hidden-layer return, so that early exit leaves
            // it untouched.
            if (!LayerCorrente.Visibile)
                return;
            AbilitaUndoGrouping();

            IsWorking = true;

            float zoomFactor = this.mdisegno.ZoomFactor;
            PointF cachedOffset = new PointF(mdisegno.PicXOfs, mdisegno.PicYOfs);

            this.SvuotaSelezione();

            Simbolo simbolo = new Simbolo(xengine);
            Point point = new Point(left, top);
            // FileSorgente becomes the bare file name: a BaseURI ending in /relay.xml yields
            // relay. A name with no dot makes LastIndexOf return -1, and Substring then throws.
            string FileSorgente = xengine.Document.BaseURI;
            FileSorgente = FileSorgente.Substring(FileSorgente.LastIndexOf('/')+1);
            FileSorgente = FileSorgente.Substring(0, FileSorgente.LastIndexOf('.'));
            String percorso=ProgramHub.DisegnoCorrente.PathSimboloSelezionato;

            bool bSimboloUtente = false;
            // The custom database is queried only for a ROOT_SYM_USER path with no product already
            // pending, so only then is SimboloUtente tagged true. A found entry, one with a
            // non-null sNome, becomes the pending product with type 0 and quantity 1.
            if (percorso.Contains("ROOT_SYM_USER") && prodottoDaAssegnare == null)
            {
                bSimboloUtente = true;
                CalmeRex.CustomDB.oCustomSymbol myCustomSymbol = new CalmeRex.CustomDB.CustomDB().oGetSymbol(FileSorgente, percorso.Replace("ROOT_SYM_USER", ProgramHub.DirSimboliUtente) );
                if (myCustomSymbol.sNome != null)
                {
                    prodottoDaAssegnare = new CalmeRex.DBInterface.Articoli();
                    prodottoDaAssegnare.Visibile = true;
                    prodottoDaAssegnare.Codice = myCustomSymbol.sCodice;
                    prodottoDaAssegnare.Descrizione = myCustomSymbol.sDescr;
                    prodottoDaAssegnare.tipo = 0;
                    prodottoDaAssegnare.Quantita = "1";
                }            
            }

            mdisegno.ZoomFactor = 1;
            // DrawToMetaDraw reports whether the drawn parts need grouping; the object left
            // Current afterwards receives every tag written below.
            bool bDaRaggruppare = simbolo.DrawToMetaDraw(this.mdisegno, this.scala, point);
            // In the symbol editor the symbol is left ungrouped and untagged.
            if (IsEditorSimboli)
            {
                // Hotspots get a null symbol id here, and view and undo group are restored before
                // the early return, as at the end of the normal path.
                simbolo.DrawHotSpot(mdisegno, this.raggioHS, this.scala, point, null, LayerCorrente.Id);
                mdisegno.ZoomFactor = zoomFactor;
                mdisegno.PicXOfs = cachedOffset.X;
                mdisegno.PicYOfs = cachedOffset.Y;
                DisabilitaUndoGrouping();
                IsWorking = false;
                return;
            }

            if (bDaRaggruppare)
                this.mdisegno.Action(Actions.Group);

            // The SYM_ ID is built like the hotspot ID. It is also the listaProdotti key for the
            // product and the id passed to DrawHotSpot.
            string sIdSimbolo = "SYM_" + SelvaTec.SecurityEngine.MD5Calc.CalculateMD5Hash(this.mdisegno.ObjNumber.ToString() + DateTime.Now.ToOADate());
            this.mdisegno.set_ObjTags("Layer", LayerCorrente.Id);
            this.mdisegno.set_ObjTags("ID", sIdSimbolo);

            // Stores the symbol file's path relative to the executable with backslashes.
            this.mdisegno.set_ObjTags("FileSimbolo", new Uri(xengine.Document.BaseURI).LocalPath.Replace("/", "\\").Replace(ProgramHub.PathEseguibile.Replace("/", "\\"), ""));
            this.mdisegno.set_ObjTags("NomeSimbolo", FileSorgente);
            // New symbols start with the designation at top right and with MostraTesti equal to
            // bVisualizzaTestiSimboli; when that flag is off, the texts are hidden at once.
            this.mdisegno.set_ObjTags("PosizioneDes", MDPosizioneDesignazione.MDPD_TopRight);
            this.mdisegno.set_ObjTags("MostraTesti", this.bVisualizzaTestiSimboli);
            if (!this.bVisualizzaTestiSimboli)
                VisualizzaTesti(mdisegno.Current, this.bVisualizzaTestiSimboli);

            // Origine is tagged only when the XML has an origine node with a non-empty value that,
            // once scaled by scala and truncated, is not (0,0).
            if (xengine.Document.SelectSingleNode("//origine") != null)
            {
                string sOrigine = xengine.Get("origine:value");

                Point pOrigine = System.Drawing.Point.Empty;
                if (sOrigine != null && !sOrigine.Equals(""))
                {
                    pOrigine = CalmeRex.Classes.Utils.GraphicUtils.XYToPoint(sOrigine);
                    pOrigine = new Point((int)(pOrigine.X * this.scala), (int)(pOrigine.Y * this.scala));
                }

                if (pOrigine != Point.Empty)
                    this.mdisegno.set_ObjTags("Origine", CalmeRex.Classes.Utils.GraphicUtils.PointToXY(pOrigine));
            }

            // Convert.ToInt32 gives 0 for a null value and throws on text that is not a number.
            this.mdisegno.set_ObjTags("SHSCount", Convert.ToInt32(xengine.Get("hotSpotCount:value")));
            this.mdisegno.set_ObjTags("SimboloUtente", bSimboloUtente);
            if (simbolo.IsSymNoSymComp)
                this.mdisegno.set_ObjTags("SimboloCompNoSym", true);
            

            ultimoOggettoCreato = this.mdisegno.Current;

            // Aggiunta del prodotto se selezionato
            if (prodottoDaAssegnare != null)
            {
                // The product is keyed by the symbol ID, which MostraElencoComponenti enumerates;
                // clearing the pending product afterwards attaches it to this symbol only.
                listaProdotti.Add(sIdSimbolo, prodottoDaAssegnare);

                mdisegno.set_ObjTags("Prodotto", prodottoDaAssegnare.ToString());
                mdisegno.set_ObjTags("Descrizione", prodottoDaAssegnare.Descrizione);
                mdisegno.set_ObjTags("CodiceComponente", prodottoDaAssegnare.Codice);
                mdisegno.set_ObjTags("TipoComponente", prodottoDaAssegnare.tipo);
                mdisegno.set_ObjTags("MostraDistinta", true);

                prodottoDaAssegnare = null;
            }

            simbolo.DrawHotSpot(this.mdisegno, this.raggioHS, this.scala, point, sIdSimbolo, LayerCorrente.Id);
            this.mdisegno.ZoomFactor = zoomFactor;
            this.mdisegno.PicXOfs = cachedOffset.X;
            this.mdisegno.PicYOfs = cachedOffset.Y;

            // These run after the view is restored; DisabilitaUndoGrouping closes the undo group
            // opened at the start.
            NuovoStato();
            SvuotaSelezione();
            DisabilitaUndoGrouping();
            IsWorking = false;
        }

        /// <summary>
        /// Marks the next selected object as the main hotspot. It first walks the children of the
        /// first object and, on each child tagged both NumeroConnessioniMax and HotSpotPrincipale,
        /// clears the mark and resets the fill colour. It then tags and colours the saved object.
        /// </summary>
        public void MarcaComeHotSpotPrincipale()
        {
            mdisegno.ObjMove(ObjMove.NextSelected);
            ObjHandle currentSelection = mdisegno.Current;

            mdisegno.ObjMove(ObjMove.First);
            // Only children of the first object are scanned, so an earlier mark is cleared only
            // inside that object.
            mdisegno.ObjMove(ObjMove.Child);

            while (mdisegno.Current != ObjHandle.Empty)
            {
                object oHS = mdisegno.get_ObjTags("NumeroConnessioniMax");
                object oHSP = mdisegno.get_ObjTags("HotSpotPrincipale");

                if ((oHS != null) && (oHSP != null))
                {
                    // Writing null clears the mark; the check above relies on get_ObjTags
                    // returning null for a tag that is absent.
                    mdisegno.set_ObjTags("HotSpotPrincipale", null);
                    mdisegno.FillColor = ProgramHub.ColoreHotSpot;
                }

                mdisegno.ObjMove(ObjMove.Next);
            }

            // The saved handle is marked without any tag check, so whatever object was next
            // selected receives the tag and colour.
            mdisegno.Current = currentSelection;
            mdisegno.set_ObjTags("HotSpotPrincipale", true);
            mdisegno.FillColor = ProgramHub.ColoreHotSpotSelezionato;
        }        
        #endregion
    }
}
