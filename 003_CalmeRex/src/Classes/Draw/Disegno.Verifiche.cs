/*
 * Partial class of the Disegno drawing control that adds checks over the MetaDraw drawing held in
 * mdisegno: handle validation, border visibility, grid snapping, objects outside the sheet,
 * overlaps between symbols and between links and symbols, context-menu handling and attribute
 * copy. Almost every method works through the drawing's shared cursor, mdisegno.Current: it is
 * moved to an object, then tags, bounds and styles are read or written on whatever it points at.
 * So the order of Current assignments matters. Methods that walk the whole drawing save the user's
 * selection with SalvaSelezione first and put it back with RipristinaSelezione at the end.
 * Overlaps are shown by adding solid red rectangles whose ID tag starts with "OVERLAP_", and later
 * scans skip those IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CalmeRex.Classes.Draw;
using CalmeRex.Classes.Layers;
using CalmeRex.Classes.Utils;
using BTIS.MetaDraw;
using CalmeRex.DBInterface;
using System.Linq;

namespace CalmeRex.Classes.Draw
{
    public partial class Disegno : UserControl
    {
        /// <summary>
        /// Metodo di supporto per verificare se un ObjHandle del disegno è valido o meno
        /// </summary>
        /// <param name="oh"></param>
        /// <returns></returns>
        public bool bValidHandle(ObjHandle oh)
        {
            // Side effect: on success mdisegno.Current is left on oh, so callers may read tags of
            // oh right after this call.
            bool bRetVal = false;
            try
            {
                mdisegno.Current = oh;
                // The handle's string form must parse as an integer greater than zero to count as
                // valid. A parse or cursor failure lands in the catch and the result stays false.
                long iId = Int64.Parse(mdisegno.Current.ToString());
                if (iId > 0) bRetVal = true;
            }
            catch (Exception)
            {
                // After a failure the cursor is moved to handle 5, the same handle the scan loops
                // below set before ObjMove.First.
                mdisegno.Current = (ObjHandle)5;
            }
            return bRetVal;

        }



        #region Disegno, Stampa, Render

        protected override void OnPrint(PaintEventArgs e)
        {
            // Printing renders the MetaDraw content straight into the print Graphics through
            // ExportDC; no base painting is done.
            mdisegno.ExportDC(e.Graphics);
        }

        #endregion Disegno, Stampa, Render

        #region Differenza e inversione di colore
        private Color StringToColor(string _rgb)
        {
            // Expects "r,g,b", for example "255,128,0". Parts past the third are ignored. Fewer
            // than three parts throws IndexOutOfRangeException, non-numeric text throws
            // FormatException, and values outside 0..255 make Color.FromArgb throw.
            string[] ColorArray = _rgb.Split(new char[] { ',' });
            return Color.FromArgb(Convert.ToInt16(ColorArray[0]), Convert.ToInt16(ColorArray[1]), Convert.ToInt16(ColorArray[2]));
        }

        private Color InvertiColore(Color _color)
        {
            // Each channel is mirrored: (10,200,255) becomes (245,55,0). The three-argument
            // FromArgb makes the result fully opaque whatever the input alpha was.
            return Color.FromArgb(255 - _color.R, 255 - _color.G, 255 - _color.B);
        }
        #endregion Differenza e inversione di colore

        #region 	Visibilita oggetti

        /// <summary>
        /// Metodo di applicazione preferenze di visualizzazione bordi e squadratura
        /// </summary>
        /// <param name="_bVisibili">Flag di visibilità</param>
        public void VisibilitaOggettiMD(bool _bVisibili)
        {
            // The selection is saved and emptied before the drawing is searched and changed, and
            // restored at the end, so the user's selection survives.
            SalvaSelezione();

            SvuotaSelezione();

            if (!_bVisibili)
            {
                mdisegno.Current = (ObjHandle)5;
                // The search for objects tagged "Bordo" starts from handle 5 and moves
                // mdisegno.Current. A result of handle 0 or 4 is taken as "nothing found", the
                // same end markers the scan loops test.
                mdisegno.FindObjectTags("Bordo", true, FindTagsFlags.Default | FindTagsFlags.FindBookmark);
                if (mdisegno.Current != (ObjHandle)0 && mdisegno.Current != (ObjHandle)4)
                {
                    mdisegno.RemoveObject((ObjHandle)4);
                }
            }
            else
            {
                // Showing is handed to MostraBordi and MostraSquadratura, which rebuild the border
                // and squaring objects.
                MostraBordi();
                MostraSquadratura();
            }
            RipristinaSelezione();
        }
        #endregion 	Visibilita oggetti

        #region Utility Posizione
        private Point SnapToGrid(Point p_pt, bool p_bGrigliaFine)
        {
            // The fine grid is used for precise snapping; otherwise the grid currently in effect.
            // One cell in pixels is the grid size times ratio times unita.
            Griglia griglia = p_bGrigliaFine ? ProgramHub.GrigliaFine : GrigliaEffettiva;
            int multiplicatorX = (int)(p_pt.X / (griglia.Width * ratio * unita));
            int multiplicatorY = (int)(p_pt.Y / (griglia.Height * ratio * unita));
            // Snaps to the nearest grid line by rounding half down. With a cell of 10, X = 27
            // gives quotient 2 and remainder 7; 7 > 5, so X goes to 30. X = 25 has remainder 5,
            // which is not greater than 5, so X goes to 20.
            int moduloX = (int)(p_pt.X % (griglia.Width * ratio * unita));
            int moduloY = (int)(p_pt.Y % (griglia.Height * ratio * unita));

            if (moduloX > (griglia.Width * ratio * unita) / 2)
            {
                multiplicatorX += 1;
            }
            if (moduloY > (griglia.Height * ratio * unita) / 2)
            {
                multiplicatorY += 1;
            }

            return new Point((int)(multiplicatorX * (griglia.Width * ratio * unita)), (int)(multiplicatorY * griglia.Height * ratio * unita));
        }

        private Point SnapHotSpot(Point _pt, Point _ptOrigine)
        {
            // A fresh copy of the origin is offset by _pt, giving the absolute page position of
            // the hotspot.
            _ptOrigine = new Point(_ptOrigine.X, _ptOrigine.Y);
            _ptOrigine.Offset(_pt);
            Point ptDestinazione = SnapToGrid(_ptOrigine, false);
            // Returns _pt moved by the same amount the absolute point moved when snapped. Example
            // with a cell of 10: origin (100,100) and _pt (7,3) give absolute (107,103), which
            // snaps to (110,100), so the result is (10,0).
            return new Point(_pt.X + ptDestinazione.X - _ptOrigine.X, _pt.Y + ptDestinazione.Y - _ptOrigine.Y);
        }

        private Point MoveOnGrid(Point _pt, char _cDirezione, bool bMoveWithSnap)
        {
            // Moves by exactly one cell of the grid in effect: 'U' and 'D' change Y, 'L' and 'R'
            // change X. Any other character leaves the point unchanged.
            switch (_cDirezione)
            {
                case 'U':
                    _pt.Y -= (int)(GrigliaEffettiva.Height * ratio * unita);
                    break;
                case 'D':
                    _pt.Y += (int)(GrigliaEffettiva.Height * ratio * unita);
                    break;
                case 'L':
                    _pt.X -= (int)(GrigliaEffettiva.Width * ratio * unita);
                    break;
                case 'R':
                    _pt.X += (int)(GrigliaEffettiva.Width * ratio * unita);
                    break;
            }

            Point ptReturn = new Point(_pt.X, _pt.Y);
            // When snapping is on, the moved point is also rounded to the nearest grid line, so a
            // point that started off-grid ends on the grid.
            if (bMoveWithSnap)
            {
                ptReturn = SnapToGrid(ptReturn, false);
            }
            return ptReturn;
        }

        /// <summary>
        /// Returns the corner point for an L-shaped path between two points. The corner takes pt1's
        /// X and pt2's Y when the horizontal distance is at least the vertical one, otherwise pt2's
        /// X and pt1's Y. Example: (0,0) and (10,3) give (0,3).
        /// </summary>
        private Point CreaPuntoOrtogonale(Point _pt1, Point _pt2)
        {
            Point ptIntermedio = Point.Empty;
            int iDeltaX = Math.Abs(_pt1.X - _pt2.X);
            int iDeltaY = Math.Abs(_pt1.Y - _pt2.Y);
            if (iDeltaX >= iDeltaY)
            {
                ptIntermedio = new Point(_pt1.X, _pt2.Y);
            }
            else
            {
                ptIntermedio = new Point(_pt2.X, _pt1.Y);
            }
            return ptIntermedio;
        }

        #endregion Utility Posizione

        #region Verifiche disegno

        public void VerificaOggettiFuoriDisegno()
        {
            SalvaSelezione();
            mdisegno.Current = (ObjHandle)5;
            mdisegno.ObjMove(ObjMove.First);
            // Walks every object from the first until the cursor reaches handle 0 or 4. Border,
            // squaring and grid-line objects are skipped because they are not checked for
            // position.
            while (mdisegno.Current != (ObjHandle)0 && mdisegno.Current != (ObjHandle)4)
            {
                if (mdisegno.get_ObjTags("Bordo") == null && mdisegno.get_ObjTags("Squadratura") == null && mdisegno.get_ObjTags("GridLine") == null && ProgramHub.bOggettoFuoriDisegno(mdisegno.ObjGetBounds(CoordType.Page)))
                {
                    // A single warning is shown for the first object found outside the sheet, and
                    // the loop stops there, so at most one alert appears per call.
                    ProgramHub.Alert("MessageBox.OggettiFuoriDalDisegno:testo", MDMessagebox.MDM_Warning); 
                    break;
                }
                mdisegno.ObjMove(ObjMove.Next);

            }
            RipristinaSelezione();
        }

        /// <summary>
        /// Questo metodo verifica se ci sono connessioni che si sovrappongono 
        /// ai simboli del disegno
        /// </summary>
        public void VerificaConnessioniSovrapposte()
        {
            SalvaSelezione();
            mdisegno.Current = (ObjHandle)5;
            mdisegno.ObjMove(ObjMove.First);
            // Phase one fills two tables keyed by object handle: link vertices in page
            // coordinates, and symbol bounds. Phase two tests every link segment against every
            // symbol.
            Hashtable hConnessioni = new Hashtable();//la hash table dove teniamo i link
            Hashtable hOverlapSquares1 = new Hashtable();//la hash table per i quadrati di overlap

            //list of symbols boundaries, necessaria per tracciare le connessioni
            Hashtable symbols = new Hashtable();
            //recuperiamo la lista dei layers
            SortedList layers = this.ListaLayers;
            Boolean oldLayerVisibility = this.LayerCorrente.Visibile;


            while (mdisegno.Current != (ObjHandle)0 && mdisegno.Current != (ObjHandle)4)
            {


                if (mdisegno.ObjType == ObjectTypes.Link)
                {

                    object oID = mdisegno.get_ObjTags("ID");
                    if (oID != null)
                    {
                        if (oID.ToString().StartsWith("LINK_"))
                        {
                            // The call with a count of 0 returns the number of vertices; the
                            // second call uses that number to fetch the full vertex array.
                            int iNumVertex = (int)mdisegno.ObjGetParams(0, 0, CoordType.Page);
                            hConnessioni.Add(mdisegno.Current, (Point[])mdisegno.ObjGetParams(0, iNumVertex, CoordType.Page));
                        }
                    }
                }

                //salviamo anche tutti i simboli
                if (mdisegno.ObjType == ObjectTypes.Group)
                {

                    object oID = mdisegno.get_ObjTags("ID");
                    if (oID != null)
                    {
                        // Only groups with an ID tag are symbols here. The red markers, hotspot
                        // parts and grid lines are excluded. Groups without an ID are left out,
                        // unlike in VerificaSovrapposizioni.
                        if (!oID.ToString().StartsWith("OVERLAP_") && !oID.ToString().Contains("HS_") && mdisegno.get_ObjTags("GridLine") == null)
                        {
                            symbols.Add(mdisegno.Current, mdisegno.ObjGetBounds(CoordType.Page));
                        }
                    }
                }

                mdisegno.ObjMove(ObjMove.Next);
            }

            //verifichiamo se i segmenti delle connessioni si sovrappongono ai simboli
            object[] keys = new object[hConnessioni.Keys.Count];
            hConnessioni.Keys.CopyTo(keys, 0);
            // Keys are copied to an array first because bIsInHSArea and marker creation move the
            // drawing cursor and add objects while the loop runs.
            for (int i = 0; i < keys.Length; i++)
            {
                Point[] points = (Point[])hConnessioni[keys[i]];
                //creiamo un rectangle per confrontarlo con un simbolo sul disegno
                Point pOrigineRect = Point.Empty;
                Size sizeRect = Size.Empty;
                // Each pair of consecutive vertices is one segment; a link with N vertices gives
                // N-1 segments, and a link with one vertex gives none.
                for (int j = 0; j < points.Length - 1; j++)
                {
                    pOrigineRect.X = points[j].X <= points[j + 1].X ? points[j].X : points[j + 1].X;
                    pOrigineRect.Y = points[j].Y <= points[j + 1].Y ? points[j].Y : points[j + 1].Y;
                    // A segment with both ends inside a hotspot's bounds is the normal attachment
                    // of the link to a symbol, so it is not reported. bIsInHSArea moves
                    // mdisegno.Current; nothing below relies on its old position.
                    if (bIsInHSArea(points[j]) && bIsInHSArea(points[j + 1]))
                    {
                        //skippiamo la verifica di overlap per i segmenti che hanno entrambi i vertici in zona hotspot
                        continue;
                    }

                    // The test rectangle is the segment's bounding box. For a horizontal or
                    // vertical segment one side is 0, so only the tolerance test in bCollisione
                    // decides whether it crosses a symbol.
                    sizeRect.Width = Math.Abs(points[j + 1].X - points[j].X);
                    sizeRect.Height = Math.Abs(points[j + 1].Y - points[j].Y);
                    Rectangle rVerifica = new Rectangle(pOrigineRect, sizeRect);
                    Rectangle rMarker = new Rectangle(pOrigineRect, sizeRect);
                    // The marker is the bounding box grown by raggioHS on every side, so even a
                    // zero-thickness segment gets a visible red area.
                    rMarker.Inflate(raggioHS, raggioHS);

                    foreach (object symbol in symbols.Keys)
                    {
                        Rectangle symbolRect = (Rectangle)symbols[symbol];
                        // Example with tolerance 2: a horizontal segment at Y = 50 over a symbol
                        // spanning Y 40..60 collides, since 52 < 60 and 42 < 50. At Y = 59 it does
                        // not, since 61 is not less than 60.
                        if (this.bCollisione(rVerifica, symbolRect, 2))
                        {

                            //Facciamo vedere momentaneamente il layer
                            this.LayerCorrente.Visibile = true;
                            mdisegno.Current = (ObjHandle)symbol;
                            int layer = (int)mdisegno.get_ObjTags("Layer");

                            // The marker ID joins the link handle and the segment index, for
                            // example "OVERLAP_123_0". If a marker with that ID already exists,
                            // the search leaves Current non-zero and no duplicate is added.
                            mdisegno.FindObjectTags("ID", "OVERLAP_" + keys[i].ToString() + "_" + j, FindTagsFlags.FindBookmark);
                            if (mdisegno.Current == (ObjHandle)0)
                            {
                                mdisegno.Current = (ObjHandle)5;
                                mdisegno.AddObject(ObjectTypes.Rect);
                                // New objects are added while the cursor sits on handle 5, and the
                                // new rectangle becomes Current, so the setters below style it.
                                mdisegno.ObjSetBounds(rMarker, CoordType.Page); // creiamo l'overlap sul link
                                mdisegno.LineWidth = 0;
                                mdisegno.LineColor = Color.Red;
                                mdisegno.FillStyle = FillStyle.Solid;
                                mdisegno.FillColor = Color.Red;
                                mdisegno.set_ObjTags("ID", "OVERLAP_" + keys[i].ToString() + "_" + j);
                                mdisegno.set_ObjTags("Layer", layer);
                                //riportiamo il layer in hide (se era così)
                                this.LayerCorrente.Visibile = oldLayerVisibility;
                                // If the layer taken from ListaLayers is hidden, the new marker is
                                // hidden too, so it does not appear on a layer the user turned
                                // off.
                                if (!((Layer)layers[layer]).Visibile)
                                {
                                    mdisegno.ObjVisible = false;
                                }
                            }


                            //mettiamo in rilievo anche il simbolo con cui è in overlap
                            this.LayerCorrente.Visibile = true;
                            // The symbol gets its own marker, keyed only by its handle, so a
                            // symbol crossed by many segments is marked once.
                            mdisegno.FindObjectTags("ID", "OVERLAP_" + symbol.ToString(), FindTagsFlags.FindBookmark);
                            if (mdisegno.Current == (ObjHandle)0)
                            {
                                mdisegno.Current = (ObjHandle)5;
                                mdisegno.AddObject(ObjectTypes.Rect);
                                mdisegno.ObjSetBounds(symbolRect, CoordType.Page);
                                mdisegno.LineWidth = 0;
                                mdisegno.LineColor = Color.Red;
                                mdisegno.FillStyle = FillStyle.Solid;
                                mdisegno.FillColor = Color.Red;
                                mdisegno.set_ObjTags("ID", "OVERLAP_" + symbol.ToString());
                                mdisegno.set_ObjTags("Layer", layer);
                                //riportiamo il layer in hide (se era così)
                                this.LayerCorrente.Visibile = oldLayerVisibility;
                                if (!((Layer)layers[layer]).Visibile)
                                {
                                    mdisegno.ObjVisible = false;
                                }
                            }
                        }
                    }


                }

            }


            // The tables hold only handles and geometry for this run; the markers stay in the
            // drawing.
            hConnessioni.Clear();
            symbols.Clear();

            RipristinaSelezione();

        }

        /// <summary>
        /// Verifica se due rettangoli si sovrappongono oltre la tolleranza indicata
        /// </summary>
        /// <param name="rect1"></param>
        /// <param name="rect2"></param>
        /// <param name="iTolleranza"></param>
        /// <returns></returns>
        private bool bCollisione(Rectangle rect1, Rectangle rect2, int iTolleranza)
        {
            bool bRet = false;
            // True only when the rectangles overlap by more than iTolleranza on both axes. Example
            // with tolerance 2: X ranges 0..10 and 8..20 overlap by 2 and do not count (8+2 is not
            // less than 10), while 0..10 and 7..20 overlap by 3 and do.
            if (rect1.Left + iTolleranza < rect2.Right && rect2.Left + iTolleranza < rect1.Right &&
                rect1.Top + iTolleranza < rect2.Bottom && rect2.Top + iTolleranza < rect1.Bottom)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Controlla se il punto si trova all'interno dell'area di qualche
        /// hotspot presente nel disegno, in questo caso la funzione restituisce true
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private Boolean bIsInHSArea(Point p)
        {
            Boolean bRet = false;
            Rectangle oBoundaries = new Rectangle();
            // Searches objects by their "ID" tag with the value "HS_", then moves through further
            // matches with FindNext. The loop ends when the cursor becomes handle 0.
            mdisegno.FindObjectTags("ID", "HS_", FindTagsFlags.Default);
            while (mdisegno.Current != (ObjHandle)0)
            {
                oBoundaries = mdisegno.ObjGetBounds(CoordType.Page);

                // The test is strict: a point lying exactly on a hotspot's edge is not inside.
                if (p.X > oBoundaries.Left &&
                    p.X < oBoundaries.Right &&
                    p.Y > oBoundaries.Top &&
                    p.Y < oBoundaries.Bottom)
                {
                    bRet = true;
                    // The loop stops at the first containing hotspot, leaving mdisegno.Current on
                    // it; otherwise Current ends on handle 0.
                    break;
                }
                mdisegno.FindObjectTags("ID", "HS_", FindTagsFlags.Default | FindTagsFlags.FindNext);
            }

            return bRet;
        }

        /// <summary>
        /// Verifica se ci sono sovrapposizioni e le segnala applicando overlap in rosso
        /// </summary>
        public void VerificaSovrapposizioni()
        {
            SalvaSelezione();
            mdisegno.Current = (ObjHandle)5;
            mdisegno.ObjMove(ObjMove.First);
            Hashtable hSymbols = new Hashtable();

            //recuperiamo la lista dei layers
            SortedList layers = this.ListaLayers;
            Boolean oldLayerVisibility = this.LayerCorrente.Visibile;

            while (mdisegno.Current != (ObjHandle)0 && mdisegno.Current != (ObjHandle)4)
            {
                // Collects the page bounds of every group. Groups without an ID tag are included;
                // those with an ID are included unless they are markers, hotspot parts or grid
                // lines.
                if (mdisegno.ObjType == ObjectTypes.Group)
                {
                    object oID = mdisegno.get_ObjTags("ID");
                    if (oID != null)
                    {
                        if (!oID.ToString().StartsWith("OVERLAP_") && !oID.ToString().Contains("HS_") && mdisegno.get_ObjTags("GridLine") == null)
                        {
                            hSymbols.Add(mdisegno.Current, mdisegno.ObjGetBounds(CoordType.Page));
                        }
                    }
                    else
                    {
                        hSymbols.Add(mdisegno.Current, mdisegno.ObjGetBounds(CoordType.Page));
                    }
                }

                mdisegno.ObjMove(ObjMove.Next);
            }
            
            //fine iterazione simboli / disegni o  e inserimento nel relativo hashtable

            object[] keys = new object[hSymbols.Keys.Count];
            hSymbols.Keys.CopyTo(keys, 0);
            // Each unordered pair is tested once (j starts at i+1), so n symbols cost n·(n-1)/2
            // tests.
            for (int i = 0; i < keys.Length; i++)
            {
                for (int j = i + 1; j < keys.Length; j++)
                {
                    Rectangle rElementi1 = (Rectangle)hSymbols[keys[i]];
                    Rectangle rElementi2 = (Rectangle)hSymbols[keys[j]];
                    
                    // Same rule as bCollisione with tolerance 2: the two bounds must overlap by
                    // more than 2 units on both axes.
                    if (rElementi1.Left + 2 < rElementi2.Right && rElementi2.Left + 2 < rElementi1.Right &&
                    rElementi1.Top + 2 < rElementi2.Bottom && rElementi2.Top + 2 < rElementi1.Bottom)
                    {
                        //facciamo vedere momentaneamente il layer
                        this.LayerCorrente.Visibile = true;
                        mdisegno.Current = (ObjHandle)keys[i];
                        // Each collected group must carry an integer Layer tag whose key exists in
                        // ListaLayers. The marker is placed on that layer and is hidden if the
                        // layer is hidden.
                        int layer = (int)mdisegno.get_ObjTags("Layer");
                        // The marker is keyed only by the symbol's handle. A symbol overlapping
                        // several others gets one marker, and running the check again adds none.
                        mdisegno.FindObjectTags("ID", "OVERLAP_" + keys[i].ToString(), FindTagsFlags.FindBookmark);
                        if (mdisegno.Current == (ObjHandle)0)
                        {
                            mdisegno.Current = (ObjHandle)5;
                            mdisegno.AddObject(ObjectTypes.Rect);
                            mdisegno.ObjSetBounds(rElementi1, CoordType.Page);
                            mdisegno.LineWidth = 0;
                            mdisegno.LineColor = Color.Red;
                            mdisegno.FillStyle = FillStyle.Solid;
                            mdisegno.FillColor = Color.Red;
                            mdisegno.set_ObjTags("ID", "OVERLAP_" + keys[i].ToString());
                            mdisegno.set_ObjTags("Layer", layer);

                            //riportiamo il layer visibility a quello attuale
                            this.LayerCorrente.Visibile = oldLayerVisibility;
                            //se su un layer l'oggetto è visible=false aggiorni tutto e non si visualizza
                            if (!((Layer)layers[layer]).Visibile)
                            {
                                mdisegno.ObjVisible = false;
                            }
                        }

                        // The second symbol of the pair is handled the same way, with its own
                        // Layer tag and marker.
                        mdisegno.Current = (ObjHandle)keys[j];
                        layer = (int)mdisegno.get_ObjTags("Layer");
                        mdisegno.FindObjectTags("ID", "OVERLAP_" + keys[j].ToString(), FindTagsFlags.FindBookmark);
                        if (mdisegno.Current == (ObjHandle)0)
                        {
                            //facciamo vedere momentaneamente il layer
                            this.LayerCorrente.Visibile = true;
                            mdisegno.Current = (ObjHandle)5;
                            mdisegno.AddObject(ObjectTypes.Rect);
                            mdisegno.ObjSetBounds(rElementi2, CoordType.Page);
                            mdisegno.LineWidth = 0;
                            mdisegno.LineColor = Color.Red;
                            mdisegno.FillStyle = FillStyle.Solid;
                            mdisegno.FillColor = Color.Red;
                            mdisegno.set_ObjTags("ID", "OVERLAP_" + keys[j].ToString());
                            mdisegno.set_ObjTags("Layer", layer);

                            //riportiamo il layer visibility a quello attuale
                            this.LayerCorrente.Visibile = oldLayerVisibility;
                            //se su un layer l'oggetto è visible=false aggiorni tutto e non si visualizza
                            if (!((Layer)layers[layer]).Visibile)
                            {
                                mdisegno.ObjVisible = false;
                            }
                        }
                    }
                }
            }
            hSymbols.Clear();

            RipristinaSelezione();

        }

        #endregion Verifiche disegno

        #region Context menu methods

        /// <summary>
        /// The cut, copy, paste, group and ungroup items only forward to ProgramHub commands; those
        /// commands act on the current selection.
        /// </summary>
        private void contextTaglia_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTaglia();
        }

        private void contextCopia_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdCopia();
        }

        private void contextIncolla_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdIncolla();
        }

        private void contextRaggruppa_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdRaggruppa();
        }

        private void contextSepara_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdSepara();
        }

        /// <summary>
        /// Rotate, flip and align items all go through ProgramHub.CmdTrasforma, each passing its
        /// own MDTransform value.
        /// </summary>
        private void contextRuota90Orario_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate90CW);
        }

        private void contextRuota90Antiorario_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate90CCW);
        }

        private void contextRuota180_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate180);
        }

        private void contextRiflettiOrizzontale_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_FlipHorizontal);
        }

        private void contextRiflettiVerticale_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_FlipVertical);
        }

        private void contextAllineaOrizzontaleAlto_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_HAlignTop);
        }

        private void contextAllineaOrizzontaleCentro_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_HAlignCenter);
        }

        private void contextAllineaOrizzontaleBasso_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_HAlignBottom);
        }

        private void contextAllineaVerticaleSinistra_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignLeft);
        }

        private void contextAllineaVerticaleCentro_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignCenter);
        }

        private void contextAllineaVerticaleDestra_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignRight);
        }

        private void contextAssegnaProdotto_Click(object sender, EventArgs e)
        {
            if (mdisegno.Current != (ObjHandle)0)
            {
                Object oID = mdisegno.get_ObjTags("ID");
                String sID = "";
                if (oID != null)
                {
                    sID = oID.ToString();
                    // sGetIdType gives the type part of the ID. Symbols and links use different
                    // assignment commands; any other type, or an object without an ID, does
                    // nothing.
                    if (sGetIdType(sID).Equals("SYM_"))
                    {
                        ProgramHub.CmdAssegnaProdotto();
                        return;
                    }

                    if (sGetIdType(sID).Equals("LINK_"))
                    {
                        ProgramHub.CmdAssegnaProdottoALink();
                        return;
                    }
                }
            }
        }

        private void contextVisualizza3D_Click(object sender, EventArgs e)
        {
            if (mdisegno.Current != (ObjHandle)0)
            {
                Object oID = mdisegno.get_ObjTags("ID");
                String sID = "";
                if (oID != null)
                {
                    sID = oID.ToString();
                }
                // An object without an ID tag is passed on as an empty string. The next three
                // handlers follow the same pattern.
                ProgramHub.CmdVisualizza3D(sID);
            }
        }

        private void contextRiceviEmail3D_Click(object sender, EventArgs e)
        {
            if (mdisegno.Current != (ObjHandle)0)
            {
                Object oID = mdisegno.get_ObjTags("ID");
                String sID = "";
                if (oID != null)
                {
                    sID = oID.ToString();
                }
                // The 3D email request is sent as the generic request type; the download handler
                // below sends the download type.
                ProgramHub.CmdRiceviEmail3D(sID, (int)UtilE3D.TIPOLOGIA_RICHIESTA.GENERICO);
            }
        }

        private void contextDownload3D_Click(object sender, EventArgs e)
        {
            if (mdisegno.Current != (ObjHandle)0)
            {
                Object oID = mdisegno.get_ObjTags("ID");
                String sID = "";
                if (oID != null)
                {
                    sID = oID.ToString();
                }
                ProgramHub.CmdDownload3D(sID, (int)UtilE3D.TIPOLOGIA_RICHIESTA.DOWNLOAD);
            }
        }
        private void contextDataSheet_Click(object sender, EventArgs e)
        {
            if (mdisegno.Current != (ObjHandle)0)
            {
                Object oID = mdisegno.get_ObjTags("ID");
                String sID = "";
                if (oID != null)
                {
                    sID = oID.ToString();
                }
                ProgramHub.CmdVisualizzaDataSheet(sID);
            }
        }

        private void cmMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // determiniamo il numero di oggetti selezionati
            int iSelezionati = SalvaSelezione();
            Boolean bUtente = false;

            // abilitiamo le voci opportune
            contextModificaArco.Visible = contextArco.Visible = separatoreArco.Visible = false;
            contextTaglia.Enabled = contextCopia.Enabled = (iSelezionati > 0);
            contextRaggruppa.Enabled = (iSelezionati > 1);
            contextSepara.Enabled = (iSelezionati == 1);
            contextRuota.Enabled = (iSelezionati > 0);
            contextRiflettiOrizzontale.Enabled = contextRiflettiVerticale.Enabled = (iSelezionati > 0);
            contextAllinea.Enabled = (iSelezionati > 1);
            contextProprieta.Enabled = (iSelezionati > 1);

            contextAssegnaProdotto.Enabled = false;
            contextModello3D.Enabled = false;
            contextDataSheet.Enabled = false;

            if (iSelezionati == 1)
            {
                // Restoring the saved selection puts the cursor on the single selected object, so
                // the tag reads below apply to it.
                RipristinaSelezione();
                Object oID = mdisegno.get_ObjTags("ID");
                if (mdisegno.get_ObjTags("SimboloUtente") != null)
                {
                    bUtente = Convert.ToBoolean(mdisegno.get_ObjTags("SimboloUtente"));
                }
                // An ellipse without an ID tag and with a square bounding box is a circle, and
                // only then is "make arc" offered.
                if (this.mdisegno.ObjType == ObjectTypes.Ellipse && oID == null)
                {
                    Rectangle box = this.mdisegno.ObjGetBounds(CoordType.Page);
                    if (box.Width == box.Height)
                        contextArco.Visible = separatoreArco.Visible = true;
                }
                else if (this.mdisegno.ObjType == ObjectTypes.Arc || this.mdisegno.ObjType == ObjectTypes.Pie)
                {
                    // Editing an arc needs all four geometry tags on the arc or pie object.
                    if (mdisegno.get_ObjTags("OffsetCentro") != null && mdisegno.get_ObjTags("Raggio") != null && mdisegno.get_ObjTags("Alpha") != null && mdisegno.get_ObjTags("Delta") != null)
                    {
                        contextModificaArco.Visible = separatoreArco.Visible = true;
                    }
                }
                else if (oID != null && oID.ToString().StartsWith("LINK"))
                {
                    // Links cannot be rotated or flipped from this menu.
                    contextRuota.Enabled = false;
                    contextRiflettiOrizzontale.Enabled = contextRiflettiVerticale.Enabled = false;
                }
                // A product can be assigned to symbols and links, but not to symbols tagged as
                // user symbols.
                contextAssegnaProdotto.Enabled = (oID != null && (oID.ToString().StartsWith("SYM_") || oID.ToString().StartsWith("LINK_")) && !bUtente);
                // Ungrouping is allowed for groups that are not SYM_ symbols, including groups
                // without an ID.
                contextSepara.Enabled = this.mdisegno.ObjType == ObjectTypes.Group && ((oID != null && !oID.ToString().StartsWith("SYM_")) || oID == null);
                contextMarca.Enabled = (this.mdisegno.get_ObjTags("NumeroConnessioniMax") != null);
                contextMarca.Visible = separatoreMarcaHotspot.Visible = this.IsEditorSimboli;

                // 3D and datasheet need an assigned product. When the first term is true, oID is
                // known to be non-null with a SYM_ or LINK_ prefix, so the ContainsKey lookup is
                // only reached with a real ID; the last term then leaves only symbols.
                contextModello3D.Enabled = this.contextAssegnaProdotto.Enabled && ListaProdotti.ContainsKey(oID) && !oID.ToString().StartsWith("LINK_");
                contextDataSheet.Enabled = this.contextModello3D.Enabled;
            }
        }

        #endregion Context menu methods

        /// <summary>
        /// Imposta gli attributi da copiare
        /// </summary>
        public void CopiaAttributi()
        {
            // Works in two calls. The first remembers the current object as the source and
            // switches the action to attribute copy. The next call treats the current object as
            // the target and copies into it.
            if (ultimoOggetto != ObjHandle.None)
            {
                mdisegno.ObjMove(ObjMove.Current);
                ObjHandle oggettoCorrente = mdisegno.Current;
                // Every property starts as true. SettaProprietaDisponibili runs with the source
                // and then the target as Current, SettaValoriProprieta fills the table from the
                // source, and IncollaAttributi writes every non-null entry to the target.
                Hashtable propertyAvailable = new Hashtable();
                propertyAvailable.Add("ColoreLinea", true);
                propertyAvailable.Add("SpessoreLinea", true);
                propertyAvailable.Add("StileLinea", true);
                propertyAvailable.Add("StileLineaStart", true);
                propertyAvailable.Add("StileLineaEnd", true);
                propertyAvailable.Add("StileLineaCenter", true);
                propertyAvailable.Add("ColoreRiempimento", true);
                propertyAvailable.Add("StileRiempimento", true);
                propertyAvailable.Add("Font", true);
                propertyAvailable.Add("ColoreFont", true);
                propertyAvailable.Add("Prodotto", true);
                propertyAvailable.Add("FontDesignazione", true);
                propertyAvailable.Add("RiquadroDesignazione", true);
                propertyAvailable.Add("PosizioneDesignazione", true);
                propertyAvailable["MostraDes"] = true;
                propertyAvailable["MostraTesti"] = true;
                propertyAvailable["MostraDistinta"] = true;
                mdisegno.Current = ultimoOggetto;
                SettaProprietaDisponibili(propertyAvailable);

                mdisegno.Current = oggettoCorrente;
                SettaProprietaDisponibili(propertyAvailable);

                mdisegno.Current = ultimoOggetto;
                SettaValoriProprieta(propertyAvailable);

                IncollaAttributi(propertyAvailable, oggettoCorrente);
            }
            else
            {
                mdisegno.ObjMove(ObjMove.Current);
                ultimoOggetto = mdisegno.Current;
                Azione = MDAzioneDisegno.MDAD_AttributeCopy;
            }
        }

        /// <summary>
        /// Imposta gli attributi letti nel disegno corrente
        /// </summary>
        /// <param name="propertyAvailable">elenco delle proprietà richieste</param>
        /// <param name="oggettoCorrente">riferimento ad oggetto target dell'incolla</param>
        private void IncollaAttributi(Hashtable propertyAvailable, ObjHandle oggettoCorrente)
        {
            // Every entry that is not null must hold a value of the type it is cast to below
            // (Color, LineStyle, Font, Articoli, bool). A null entry means that property is
            // skipped.
            mdisegno.Current = oggettoCorrente;

            #region Line
            if (propertyAvailable["ColoreLinea"] != null)
            {
                mdisegno.LineColor = (Color)propertyAvailable["ColoreLinea"];
            }
            if (propertyAvailable["SpessoreLinea"] != null)
            {
                mdisegno.LineWidth = Convert.ToSingle(propertyAvailable["SpessoreLinea"]);
            }
            if (propertyAvailable["StileLinea"] != null)
            {
                mdisegno.LineStyle = (LineStyle)propertyAvailable["StileLinea"];
            }
            if (propertyAvailable["StileLineaStart"] != null)
            {
                mdisegno.set_LinkStyle(LinkIndex.Start, (LinkStyle)propertyAvailable["StileLineaStart"]);
            }
            if (propertyAvailable["StileLineaEnd"] != null)
            {
                mdisegno.set_LinkStyle(LinkIndex.End, (LinkStyle)propertyAvailable["StileLineaEnd"]);
            }
            if (propertyAvailable["StileLineaCenter"] != null)
            {
                mdisegno.set_LinkStyle(LinkIndex.Center, (LinkStyle)propertyAvailable["StileLineaCenter"]);
            }
            #endregion Line

            #region Fill
            if (propertyAvailable["ColoreRiempimento"] != null)
            {
                mdisegno.FillColor = (Color)propertyAvailable["ColoreRiempimento"];
            }
            if (propertyAvailable["StileRiempimento"] != null)
            {
                mdisegno.FillStyle = (FillStyle)propertyAvailable["StileRiempimento"];
            }

            #endregion Fill

            #region Font
            if (propertyAvailable["Font"] != null)
            {
                Font font = (Font)propertyAvailable["Font"];
                SetFont(mdisegno.Current, font);
            }
            if (propertyAvailable["ColoreFont"] != null)
            {
                mdisegno.TextColor = (Color)propertyAvailable["ColoreFont"];
            }
            #endregion Font

            #region Prodotto (simboli)
            if (propertyAvailable["Prodotto"] != null)
            {
                // The target is set as ultimoOggettoCreato before AssegnaProdotto is called, so
                // the product goes to the object being pasted onto.
                ultimoOggettoCreato = mdisegno.Current;
                AssegnaProdotto((Articoli)propertyAvailable["Prodotto"]);
            }
            #endregion Prodotto (simboli)

            #region designazioni
            // Designation settings apply only to objects carrying a "Designazione" tag.
            if (propertyAvailable["RiquadroDesignazione"] != null && mdisegno.get_ObjTags("Designazione") != null)
            {
                //settiamo il tag sull'oggetto corrente BoxDes
                mdisegno.set_ObjTags("BoxDes", (bool)propertyAvailable["RiquadroDesignazione"]);
            }
            if (propertyAvailable["FontDesignazione"] != null && mdisegno.get_ObjTags("Designazione") != null)
            {
                // The font is applied to the designation object. The box flag comes from the
                // copied value when present, otherwise from the Preferenze default.
                mdisegno.Current = ohGetHandleDesignazione(mdisegno.Current);
                Font appFont = (Font)propertyAvailable["FontDesignazione"];
                if (mdisegno.Current != (ObjHandle)0)
                {
                    Boolean bCicle = Preferenze.RiquadroDesignazioni;
                    if (propertyAvailable["RiquadroDesignazione"] != null)
                    {
                        bCicle = (bool)propertyAvailable["RiquadroDesignazione"];
                    }
                    SetFontDes(mdisegno.Current, appFont, bCicle);
                }

                mdisegno.Refresh();
                // Current must go back to the target here. The tag write below and the later
                // "Designazione" checks would otherwise act on the designation object.
                mdisegno.Current = oggettoCorrente;
                mdisegno.set_ObjTags("FontDesignazione", FontUtil.sConvertFontToString(appFont));
            }
            if (propertyAvailable["PosizioneDesignazione"] != null && mdisegno.get_ObjTags("Designazione") != null)
            {
                // The symbol's bounds are read before the cursor moves to the designation object,
                // because the new position is worked out relative to the symbol.
                Rectangle boundSymbol = mdisegno.ObjGetBounds(CoordType.Page);
                // The position is stored in the table as an enum name or value and is parsed back
                // through its string form.
                MDPosizioneDesignazione pos = (MDPosizioneDesignazione)Enum.Parse(typeof(MDPosizioneDesignazione), propertyAvailable["PosizioneDesignazione"].ToString());
                mdisegno.Current = ohGetHandleDesignazione(mdisegno.Current);
                if (mdisegno.Current != (ObjHandle)0)
                {
                    SetPosizioneDesignazione(pos, boundSymbol, mdisegno.Current);
                }

                mdisegno.Refresh();
                mdisegno.Current = oggettoCorrente;
                mdisegno.set_ObjTags("PosizioneDes", propertyAvailable["PosizioneDesignazione"]);
            }
            #endregion designazioni

            #region testi riferimento / layout
            // The show-designation, show-texts and show-in-list flags are stored as tags on the
            // target. Texts and list visibility are also applied at once through their helpers.
            if (propertyAvailable["MostraDes"] != null)
            {
                mdisegno.set_ObjTags("MostraDes", (bool)propertyAvailable["MostraDes"]);
            }
            if (propertyAvailable["MostraTesti"] != null)
            {
                bool bMostra = (bool)propertyAvailable["MostraTesti"];
                mdisegno.set_ObjTags("MostraTesti", bMostra);
                VisualizzaTesti(mdisegno.Current, bMostra);
            }
            if (propertyAvailable["MostraDistinta"] != null)
            {
                bool bMostra = (bool)propertyAvailable["MostraDistinta"];
                mdisegno.set_ObjTags("MostraDistinta", bMostra);
                ImpostaVisibilitaInDistinta(mdisegno.Current, bMostra);
            }
            #endregion
        }
    }
}
