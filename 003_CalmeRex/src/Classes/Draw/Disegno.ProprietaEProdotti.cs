/*
 * Works on the current object of mdisegno, the drawing control that every method here steers
 * through its Current cursor and ObjMove steps. SettaProprietaDisponibili narrows a table of
 * boolean flags to those that fit the current object's type and ID tag. SettaValoriProprieta then
 * swaps each surviving flag for the object's live value, so it must run on a table of flags that
 * availability has already narrowed. The public methods look up product links for 3D models and
 * data sheets, paste part lists and diagrams as single undo groups, rebuild arcs and pies from a
 * dialog, and show or hide the grid. They also enumerate objects by type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes.Layers;
using CalmeRex.Classes.Utils;
using BTIS.MetaDraw;
using SelvaTec.CustomControls;
using System.Drawing.Printing;
using CalmeRex.Forms;
using System.ComponentModel;
using CalmeRex.DBInterface;


namespace CalmeRex.Classes.Draw
{
    public partial class Disegno : UserControl
    {
        #region Metodi e proprietà pubbliche
        /// <summary>
        /// Each SettaPropieta helper ANDs the existing flag with its argument, so a flag can only
        /// go from true to false, never be switched on here. A missing key reads as false through
        /// Convert.ToBoolean(null). For example, a rectangle whose table has ColoreLinea and
        /// StileLineaStart true keeps ColoreLinea true, because lines are allowed, and gets
        /// StileLineaStart false, because terminators are not.
        /// </summary>
        private void SettaProprietaDisponibili(Hashtable propertyAvailable)
        {
            // The ID tag is read once and drives both the symbol test and the HS/SHS override
            // below. It may be null when the object has no ID.
            object oTipeObj = mdisegno.get_ObjTags("ID");
            // Object types not named in any case leave every flag as it came in.
            switch (mdisegno.ObjType)
            {
                case ObjectTypes.MDOT_Line:
                case ObjectTypes.MDOT_Polyline:
                case ObjectTypes.MDOT_Arc:
                    SettaPropietaLine(true, ref propertyAvailable);
                    SettaPropietaTerminatori(false, ref propertyAvailable);
                    SettaPropietaRiempimento(false, ref propertyAvailable);
                    SettaPropietaText(false, ref propertyAvailable);
                    break;
                case ObjectTypes.MDOT_Container:
                case ObjectTypes.MDOT_PCB:
                    SettaPropietaLine(true, ref propertyAvailable);
                    SettaPropietaTerminatori(true, ref propertyAvailable);
                    // Both branches of the conditional yield false, so containers and PCBs always
                    // lose the center terminator style while start and end keep their flags.
                    propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(propertyAvailable["StileLineaCenter"]) ? false : false;
                    SettaPropietaRiempimento(false, ref propertyAvailable);
                    SettaPropietaText(false, ref propertyAvailable);
                    break;
                case ObjectTypes.MDOT_Symbol:
                    SettaPropietaLine(true, ref propertyAvailable);
                    SettaPropietaTerminatori(true, ref propertyAvailable);
                    SettaPropietaRiempimento(false, ref propertyAvailable);
                    SettaPropietaText(false, ref propertyAvailable);
                    break;
                case ObjectTypes.MDOT_Rectangle:
                case ObjectTypes.MDOT_Ellipse:
                case ObjectTypes.MDOT_Polygon:
                case ObjectTypes.MDOT_Pie:
                    SettaPropietaLine(true, ref propertyAvailable);
                    SettaPropietaTerminatori(false, ref propertyAvailable);
                    SettaPropietaRiempimento(true, ref propertyAvailable);
                    SettaPropietaText(false, ref propertyAvailable);
                    break;
                case ObjectTypes.MDOT_Text:
                    SettaPropietaLine(false, ref propertyAvailable);
                    SettaPropietaTerminatori(false, ref propertyAvailable);
                    SettaPropietaRiempimento(false, ref propertyAvailable);
                    SettaPropietaText(true, ref propertyAvailable);
                    break;
                case ObjectTypes.MDOT_Unknown:
                case ObjectTypes.MDOT_360:
                case ObjectTypes.MDOT_Pixel:
                case ObjectTypes.MDOT_OLE:
                    SettaPropietaLine(false, ref propertyAvailable);
                    SettaPropietaTerminatori(false, ref propertyAvailable);
                    SettaPropietaRiempimento(false, ref propertyAvailable);
                    SettaPropietaText(false, ref propertyAvailable);
                    break;
            }

            // Symbol-only flags survive only when the ID starts with "SYM_". A missing ID clears
            // them, like any other prefix.
            if (oTipeObj != null && oTipeObj.ToString().StartsWith("SYM_"))
            {
                SettaPropietaSimbolo(true, ref propertyAvailable);
            }
            else
            {
                SettaPropietaSimbolo(false, ref propertyAvailable);
            }

            if (oTipeObj != null)
            {
                // This runs last, so an ID starting with "HS" or "SHS" clears every group and
                // overrides whatever the switch and the symbol step allowed.
                if (oTipeObj.ToString().StartsWith("HS") || oTipeObj.ToString().StartsWith("SHS"))
                {
                    SettaPropietaLine(false, ref propertyAvailable);
                    SettaPropietaTerminatori(false, ref propertyAvailable);
                    SettaPropietaRiempimento(false, ref propertyAvailable);
                    SettaPropietaText(false, ref propertyAvailable);
                    SettaPropietaSimbolo(false, ref propertyAvailable);
                } 
            }
        }

        /// <summary>
        /// Gates the product and designation flags, which apply only to objects whose ID marks them
        /// as symbols.
        /// </summary>
        private void SettaPropietaSimbolo(bool bIsSimbolo, ref Hashtable propertyAvailable)
        {
            propertyAvailable["Prodotto"] = Convert.ToBoolean(propertyAvailable["Prodotto"]) && bIsSimbolo;
            propertyAvailable["FontDesignazione"] = Convert.ToBoolean(propertyAvailable["FontDesignazione"]) && bIsSimbolo;
            propertyAvailable["RiquadroDesignazione"] = Convert.ToBoolean(propertyAvailable["RiquadroDesignazione"]) && bIsSimbolo;
            propertyAvailable["PosizioneDesignazione"] = Convert.ToBoolean(propertyAvailable["PosizioneDesignazione"]) && bIsSimbolo;
            propertyAvailable["MostraDes"] = Convert.ToBoolean(propertyAvailable["MostraDes"]) && bIsSimbolo;
            propertyAvailable["MostraTesti"] = Convert.ToBoolean(propertyAvailable["MostraTesti"]) && bIsSimbolo;
            propertyAvailable["MostraDistinta"] = Convert.ToBoolean(propertyAvailable["MostraDistinta"]) && bIsSimbolo;
        }

        /// <summary>
        /// Gates the text font and text colour flags.
        /// </summary>
        private void SettaPropietaText(bool bIsText, ref Hashtable propertyAvailable)
        {
            propertyAvailable["Font"] = Convert.ToBoolean(propertyAvailable["Font"]) && bIsText;
            propertyAvailable["ColoreFont"] = Convert.ToBoolean(propertyAvailable["ColoreFont"]) && bIsText;
        }

        /// <summary>
        /// Gates the line colour, width and style flags.
        /// </summary>
        private void SettaPropietaLine(bool bIsLine, ref Hashtable propertyAvailable)
        {
            propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]) && bIsLine;
            propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]) && bIsLine;
            propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]) && bIsLine;
        }

        /// <summary>
        /// Gates the three link end styles, which are read back through get_LinkStyle for start,
        /// end and center.
        /// </summary>
        private void SettaPropietaTerminatori(bool bIsTerminatore, ref Hashtable propertyAvailable)
        {
            propertyAvailable["StileLineaStart"] = Convert.ToBoolean(propertyAvailable["StileLineaStart"]) && bIsTerminatore;
            propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(propertyAvailable["StileLineaEnd"]) && bIsTerminatore;
            propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(propertyAvailable["StileLineaCenter"]) && bIsTerminatore;
        }

        /// <summary>
        /// Gates the fill colour and fill style flags.
        /// </summary>
        private void SettaPropietaRiempimento(bool bIsRiempimento, ref Hashtable propertyAvailable)
        {
            propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(propertyAvailable["ColoreRiempimento"]) && bIsRiempimento;
            propertyAvailable["StileRiempimento"] = Convert.ToBoolean(propertyAvailable["StileRiempimento"]) && bIsRiempimento;
        }

        /// <summary>
        /// Turns the flag table into a value table in place: a true flag becomes the current
        /// object's value, and a false flag becomes null, so afterwards null means "not
        /// applicable". For example, ColoreLinea true becomes mdisegno.LineColor, and
        /// StileRiempimento false becomes null.
        /// </summary>
        private void SettaValoriProprieta(Hashtable propertyAvailable)
        {
            if (Convert.ToBoolean(propertyAvailable["ColoreLinea"]))
            {
                propertyAvailable["ColoreLinea"] = mdisegno.LineColor;
            }
            else
            {
                propertyAvailable["ColoreLinea"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["SpessoreLinea"]))
            {
                propertyAvailable["SpessoreLinea"] = mdisegno.LineWidth;
            }
            else
            {
                propertyAvailable["SpessoreLinea"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["StileLinea"]))
            {
                propertyAvailable["StileLinea"] = mdisegno.LineStyle;
            }
            else
            {
                propertyAvailable["StileLinea"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["StileLineaStart"]))
            {
                propertyAvailable["StileLineaStart"] = mdisegno.get_LinkStyle(LinkIndex.MDLI_Start);
            }
            else
            {
                propertyAvailable["StileLineaStart"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["StileLineaEnd"]))
            {
                propertyAvailable["StileLineaEnd"] = mdisegno.get_LinkStyle(LinkIndex.MDLI_End);
            }
            else
            {
                propertyAvailable["StileLineaEnd"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["StileLineaCenter"]))
            {
                propertyAvailable["StileLineaCenter"] = mdisegno.get_LinkStyle(LinkIndex.MDLI_Center);
            }
            else
            {
                propertyAvailable["StileLineaCenter"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["ColoreRiempimento"]))
            {
                propertyAvailable["ColoreRiempimento"] = mdisegno.FillColor;
            }
            else
            {
                propertyAvailable["ColoreRiempimento"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["StileRiempimento"]))
            {
                propertyAvailable["StileRiempimento"] = mdisegno.FillStyle;
            }
            else
            {
                propertyAvailable["StileRiempimento"] = null;
            }

            // The font style is built by OR-ing one bit per flag on mdisegno. Bold plus underline
            // gives Bold | Underline, and no flags leave Regular.
            if (Convert.ToBoolean(propertyAvailable["Font"]))
            {
                FontStyle stile = FontStyle.Regular;

                if (mdisegno.FontBold)
                {
                    stile |= FontStyle.Bold;
                }
                if (mdisegno.FontItalic)
                {
                    stile |= FontStyle.Italic;
                }
                if (mdisegno.FontStrikethru)
                {
                    stile |= FontStyle.Strikeout;
                }
                if (mdisegno.FontUnderline)
                {
                    stile |= FontStyle.Underline;
                }

                // A new Font object is created on every call and stored in the table.
                propertyAvailable["Font"] = new Font(mdisegno.FontName, mdisegno.FontSize, stile);
            }
            else
            {
                propertyAvailable["Font"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["ColoreFont"]))
            {
                propertyAvailable["ColoreFont"] = mdisegno.TextColor;
            }
            else
            {
                propertyAvailable["ColoreFont"] = null;
            }

            // If the object has no Prodotto tag, the entry becomes null even though the flag was
            // true.
            if (Convert.ToBoolean(propertyAvailable["Prodotto"]))
            {
                Articoli articoloSelezionato = null;
                if (mdisegno.get_ObjTags("Prodotto") != null)
                {
                    articoloSelezionato = new Articoli(mdisegno.get_ObjTags("Prodotto").ToString());
                }
                // tipo is copied only when a product was built and the TipoComponente tag exists.
                // The cast unboxes, so the tag must hold a boxed int.
                if (mdisegno.get_ObjTags("TipoComponente") != null && articoloSelezionato != null)
                {
                    articoloSelezionato.tipo = (int)mdisegno.get_ObjTags("TipoComponente");
                }
                propertyAvailable["Prodotto"] = articoloSelezionato;
            }
            else
            {
                propertyAvailable["Prodotto"] = null;
            }

            // The designation font, box and position are filled in only when the object has a
            // Designazione tag as well as the matching tag. The font comes from its stored string
            // form through FontUtil.
            if (Convert.ToBoolean(propertyAvailable["FontDesignazione"]))
            {
                if (mdisegno.get_ObjTags("Designazione") != null && mdisegno.get_ObjTags("FontDesignazione") != null)
                {
                    propertyAvailable["FontDesignazione"] = FontUtil.oConvertStringToFont(mdisegno.get_ObjTags("FontDesignazione").ToString());
                }
            }
            else
            {
                propertyAvailable["FontDesignazione"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["RiquadroDesignazione"]))
            {
                if (mdisegno.get_ObjTags("Designazione") != null && mdisegno.get_ObjTags("BoxDes") != null)
                {
                    // An unboxing cast, so the BoxDes tag must hold a boxed bool.
                    propertyAvailable["RiquadroDesignazione"] = (bool)mdisegno.get_ObjTags("BoxDes");
                }
            }
            else
            {
                propertyAvailable["RiquadroDesignazione"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["PosizioneDesignazione"]))
            {
                if (mdisegno.get_ObjTags("Designazione") != null && mdisegno.get_ObjTags("PosizioneDes") != null)
                {
                    // The PosizioneDes tag must hold a boxed MDPosizioneDesignazione value for
                    // this cast to succeed.
                    propertyAvailable["PosizioneDesignazione"] = (MDPosizioneDesignazione)mdisegno.get_ObjTags("PosizioneDes");
                }
            }
            else
            {
                propertyAvailable["PosizioneDesignazione"] = null;
            }

            // The three display toggles depend only on their own tag, with no Designazione
            // requirement, and each cast expects a boxed bool.
            if (Convert.ToBoolean(propertyAvailable["MostraDes"]))
            {
                if (mdisegno.get_ObjTags("MostraDes") != null)
                {
                    propertyAvailable["MostraDes"] = (bool)mdisegno.get_ObjTags("MostraDes");
                }
            }
            else
            {
                propertyAvailable["MostraDes"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["MostraTesti"]))
            {
                if (mdisegno.get_ObjTags("MostraTesti") != null)
                {
                    propertyAvailable["MostraTesti"] = (bool)mdisegno.get_ObjTags("MostraTesti");
                }
            }
            else
            {
                propertyAvailable["MostraTesti"] = null;
            }

            if (Convert.ToBoolean(propertyAvailable["MostraDistinta"]))
            {
                if (mdisegno.get_ObjTags("MostraDistinta") != null)
                {
                    propertyAvailable["MostraDistinta"] = (bool)mdisegno.get_ObjTags("MostraDistinta");
                }
            }
            else
            {
                propertyAvailable["MostraDistinta"] = null;
            }
        }

        /// <summary>
        /// Clears every product-related tag on the current object and drops its entry from
        /// listaProdotti. The entry is keyed by the object's ID tag, which is not cleared.
        /// </summary>
        public void RimuoviProdotto()
        {
            // Uses the same MD_Back step as GetIdOggettoCorrente and PreparaCopiaAttributi before
            // the current object's tags are touched.
            mdisegno.ObjMove(ObjMove.MD_Back);
            mdisegno.set_ObjTags("Prodotto", null);
            mdisegno.set_ObjTags("Descrizione", null);
            mdisegno.set_ObjTags("CodiceComponente", null);
            mdisegno.set_ObjTags("TipoComponente", null);

            mdisegno.set_ObjTags("MostraDistinta", null);

            listaProdotti.Remove(mdisegno.get_ObjTags("ID"));
        }

        /// <summary>
        /// The link lookup runs on a BackgroundWorker while frmProgress is shown modally.
        /// RunWorkerAsync must come before ShowDialog, because ShowDialog blocks until the
        /// completed handler closes the form. Only then is the cursor restored.
        /// </summary>
        public void Visualizza3D(string sKeyId)
        {
            BackgroundWorker backWorker = new BackgroundWorker();
            backWorker.DoWork += new DoWorkEventHandler(backWorker_DoWork);
            backWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backWorker_RunWorkerCompleted);
            this.Cursor = Cursors.WaitCursor;
            backWorker.RunWorkerAsync(sKeyId);
            frmProgress.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closing the progress form is what lets Visualizza3D return from ShowDialog.
        /// </summary>
        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            frmProgress.Close();
        }

        /// <summary>
        /// Runs off the UI thread. The key arrives as the worker argument and selects the product
        /// in the current drawing's ListaProdotti. A null or empty link opens nothing.
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string sKeyId = (string)e.Argument;
            string downloadLink = ProgramHub.sGetLink3D(((Articoli)ProgramHub.DisegnoCorrente.ListaProdotti[sKeyId]));
            if (downloadLink != null && !downloadLink.Equals(""))
            {
                ProgramHub.ApriLink(downloadLink);
            }
        }

        /// <summary>
        /// Opens the format form without blocking, owned by this control, and passes it the product
        /// key and the usage value it was given.
        /// </summary>
        public void RiceviEmail3D(string sKeyId, int iFormUsage)
        {
            FormFormatoCad formFormato = new FormFormatoCad(iFormUsage);
            formFormato.KeyId = sKeyId;
            formFormato.Show(this);
        }

        /// <summary>
        /// Opens the same format form without blocking, for the given product key.
        /// </summary>
        public void Download3D(string sKeyId, int iFormUsage)
        {
            FormFormatoCad formFormato = new FormFormatoCad(3);
            formFormato.KeyId = sKeyId;
            formFormato.Show(this);
        }

        /// <summary>
        /// Looks up the data sheet link by the product's Codice. Nothing opens when the link is
        /// null or empty.
        /// </summary>
        public void VisualizzaDataSheet(string sKeyId)
        {
            string webLink = ProgramHub.sGetLinkDataSheet(((Articoli)ProgramHub.DisegnoCorrente.ListaProdotti[sKeyId]).Codice);
            if (webLink != null && !webLink.Equals(""))
            {
                ProgramHub.ApriLink(webLink);
            }
        }

        /// <summary>
        /// With exactly one object selected, that object is recorded in ultimoOggetto as the
        /// attribute source and the action switches to attribute copy. With zero or several
        /// selected, both are reset, so a stale source is never reused.
        /// </summary>
        public void PreparaCopiaAttributi()
        {
            if (mdisegno.get_ObjCount(ObjHandle.MD_Selected) == 1)
            {
                mdisegno.ObjMove(ObjMove.MD_Back);

                this.ultimoOggetto = this.mdisegno.Current;
                this.Azione = MDAzioneDisegno.MDAD_AttributeCopy;
            }
            else
            {
                this.ultimoOggetto = ObjHandle.MD_Null;
                this.Azione = MDAzioneDisegno.MDAD_Null;
            }
        }

        /// <summary>
        /// The screen DC of mdisegno and the bitmap HDC must be released before the Graphics is
        /// disposed, because a Graphics holding an HDC may not be used until ReleaseHdc. Nulling
        /// bmpBackBuffer makes a second call do nothing.
        /// </summary>
        public void PulisciBackBuffer()
        {
            if (bmpBackBuffer != null)
            {
                ReleaseDC(this.mdisegno.Handle, srcDC);
                gBackBuffer.ReleaseHdc(bmpDC);
                gBackBuffer.Dispose();
                bmpBackBuffer = null;
            }
        }

        /// <summary>
        /// Returns the current object's ID tag as text. When the tag is missing, containers fall
        /// back to "CONT_NONE" and all other types to "SYM_NONE"; the initial value is always
        /// overwritten.
        /// </summary>
        public string GetIdOggettoCorrente()
        {
            string tipo = "SYM_NONE";

            mdisegno.ObjMove(ObjMove.MD_Back);

            object id = mdisegno.get_ObjTags("ID");

            if (mdisegno.ObjType == ObjectTypes.MDOT_Container)
            {
                tipo = (id == null) ? "CONT_NONE" : id.ToString();
            }
            else
            {
                tipo = (id == null) ? "SYM_NONE" : id.ToString();
            }

            return tipo;
        }

        public int GetNumeroOggettiSelezionati()
        {
            return mdisegno.get_ObjCount(ObjHandle.MD_Selected);
        }

        /// <summary>
        /// Pastes graphics as a part list inside one undo group. The user's selection is saved and
        /// cleared before pasting and restored at the end, so the paste does not disturb it. The
        /// pasted object is tagged and then resized.
        /// </summary>
        public void IncollaPartList(int p_iIdLayer, string p_sColonneVisibili, Rectangle p_rectBounds)
        {
            this.AbilitaUndoGrouping();

            this.SalvaSelezione();
            this.SvuotaSelezione();
            this.IncollaGrafica();
            // The tags below must land on the pasted object, so ultimoOggettoCreato is made
            // current first.
            mdisegno.Current = ultimoOggettoCreato;

            //valorizzo proprietà
            mdisegno.set_ObjTags("Layer", p_iIdLayer);
            mdisegno.set_ObjTags("ColonneVisibili", p_sColonneVisibili);
            mdisegno.set_ObjTags("DistintaMateriali", true);

            Rectangle r = mdisegno.ObjGetBounds(CoordType.MD_Device);
            // The width is fixed at 21000 and the height follows the original aspect ratio. For
            // example, 3000 x 2000 gives a ratio of 1.5 and a size of 21000 x 14000.
            double rapporto = (double)r.Width / (double)r.Height;
            r.Width = 21000;
            r.Height = (int)(r.Width / rapporto);

            // Rectangle.Empty means no target area was given.
            if (p_rectBounds != Rectangle.Empty)
            {
                // The target height is kept, and the width is scaled to match. A target height of
                // 7000 against 14000 gives 0.5, so the width becomes 10500 and X and Y shift by
                // 105.
                double ratioReal = (double)p_rectBounds.Height / (double)r.Height;

                p_rectBounds.Width = (int)(r.Width * ratioReal);

                p_rectBounds.X += (p_rectBounds.Width / 100);
                p_rectBounds.Y += (p_rectBounds.Width / 100);
            }
            else
            {
                // With no target, the object keeps its computed size and is placed at the page
                // margins plus five units in each direction.
                p_rectBounds = r;
                p_rectBounds.X = (int)(dimensioneMargini.Left * unita * ratio) + (5 * unita);
                p_rectBounds.Y = (int)(dimensioneMargini.Top * unita * ratio) + (5 * unita);
            }

            mdisegno.ObjSetBounds(p_rectBounds, CoordType.MD_Device);

            this.SvuotaSelezione();
            this.RipristinaSelezione();
            this.DisabilitaUndoGrouping();
        }

        /// <summary>
        /// Works like IncollaPartList, but tags the object as a diagram on the current layer,
        /// shrinks it to a tenth of its size instead of a fixed width, and records a new state
        /// before the undo group closes.
        /// </summary>
        public void IncollaDiagramma(Rectangle p_rectBounds)
        {
            this.AbilitaUndoGrouping();

            this.SalvaSelezione();
            this.SvuotaSelezione();
            this.IncollaGrafica();
            mdisegno.Current = ultimoOggettoCreato;
            //valorizzo proprietà
            mdisegno.set_ObjTags("Layer", this.LayerCorrente.Id);
            mdisegno.set_ObjTags("Diagramma", true);

            Rectangle r = mdisegno.ObjGetBounds(CoordType.MD_Device);
            // A pasted size of 4000 x 3000 becomes 400 x 300. With a target height of 600, the
            // ratio is 2, so the width becomes 800, and unlike a part list there is no X or Y
            // nudge.
            r.Width /= 10;
            r.Height /= 10;

            if (p_rectBounds != Rectangle.Empty)
            {
                double ratioReal = (double)p_rectBounds.Height / (double)r.Height;

                p_rectBounds.Width = (int)(r.Width * ratioReal);
            }
            else
            {
                p_rectBounds = r;
                p_rectBounds.X = (int)(dimensioneMargini.Left * unita * ratio) + (5 * unita);
                p_rectBounds.Y = (int)(dimensioneMargini.Top * unita * ratio) + (5 * unita);
            }

            mdisegno.ObjSetBounds(p_rectBounds, CoordType.MD_Device);

            this.SvuotaSelezione();
            this.RipristinaSelezione();

            this.NuovoStato();
            this.DisabilitaUndoGrouping();
        }

        private void contextMarca_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdMarcaComeHotSpotPrincipale();
        }

        /// <summary>
        /// Replaces the current object with an arc or pie whose angles come from the dialog, which
        /// starts at 0 and 359 degrees with pie off. The old object is kept as the attribute source
        /// until the new one is styled, and then removed. All of this is one undo group.
        /// </summary>
        private void contextArco_Click(object sender, EventArgs e)
        {
            using (FormArco archo = new FormArco(0, 359, false))
            {
                archo.ShowDialog(this);

                if (archo.Finito)
                {
                    this.IsWorking = true;

                    this.AbilitaUndoGrouping();

                    ObjHandle temp = this.mdisegno.Current;

                    // Records the original as the attribute source before it is deselected, so
                    // CopiaAttributi can later read from it.
                    this.PreparaCopiaAttributi();
                    this.mdisegno.ObjSelected = false;

                    Rectangle r = this.mdisegno.ObjGetBounds(CoordType.MD_Device);
                    // The new rect is the top-right quarter of the old bounds, and its bottom-left
                    // corner, the centre of the old bounds, is the arc centre. The radius is half
                    // the old width. Old bounds of (0,0,200,100) give rect (100,0,100,50), centre
                    // (100,50) and radius 100.
                    Rectangle rect = new Rectangle(r.Left + r.Width / 2, r.Top, r.Width / 2, r.Height / 2);
                    double alpha = archo.Alpha / 180.0 * Math.PI;
                    double delta = archo.Delta / 180.0 * Math.PI;
                    int raggio = r.Width / 2;
                    Point offsetCentro = new Point(rect.Left, rect.Bottom);
                    Point[] punti = new Point[2];
                    // The angles are taken as 2π minus the angle because screen Y grows downward,
                    // so they run anticlockwise on screen. With alpha 0 and delta 90 on the
                    // example, the points are (200,50) and (100,-50), above the centre.
                    punti[0] = new Point(offsetCentro.X + (int)(Math.Cos(2 * Math.PI - alpha) * raggio), offsetCentro.Y + (int)(Math.Sin(2 * Math.PI - alpha) * raggio));
                    punti[1] = new Point(offsetCentro.X + (int)(Math.Cos(2 * Math.PI - (alpha + delta)) * raggio), offsetCentro.Y + (int)(Math.Sin(2 * Math.PI - (alpha + delta)) * raggio));

                    if (archo.Pie) this.mdisegno.AddObject(ObjectTypes.MDOT_Pie);
                    else this.mdisegno.AddObject(ObjectTypes.MDOT_Arc);
                    this.mdisegno.ObjSetBounds(rect, CoordType.MD_Device);
                    // Gives the new object its start and end points.
                    this.mdisegno.ObjSetParams(0, 2, punti, SetParamsFlags.None);
                    // Bounds are read again after the points are set, and the centre is stored
                    // relative to their top-left. contextModificaArco adds that location back to
                    // find the centre.
                    rect = this.mdisegno.ObjGetBounds(CoordType.MD_Device);
                    this.mdisegno.set_ObjTags("OffsetCentro", GraphicUtils.PointToXY(new Point(offsetCentro.X - rect.Left, offsetCentro.Y - rect.Top)));
                    this.mdisegno.set_ObjTags("Alpha", archo.Alpha);
                    this.mdisegno.set_ObjTags("Delta", archo.Delta);
                    this.mdisegno.set_ObjTags("Raggio", raggio);

                    // The new object is selected and styled from the recorded source before the
                    // original is removed. Removing it first would lose the attribute source.
                    this.mdisegno.ObjSelected = true;
                    this.CopiaAttributi();
                    this.Azione = MDAzioneDisegno.MDAD_Null;
                    this.mdisegno.RemoveObject(temp);

                    this.IsWorking = false;

                    this.NuovoStato();

                    this.DisabilitaUndoGrouping();
                }
            }
        }

        /// <summary>
        /// Rebuilds an arc or pie from the Alpha, Delta, Raggio and OffsetCentro tags that
        /// contextArco stored. The unboxing casts need Alpha and Delta to be boxed ints. The stored
        /// radius and centre are reused, and only the angles and the pie choice change.
        /// </summary>
        private void contextModificaArco_Click(object sender, EventArgs e)
        {
            int alpha = (int)mdisegno.get_ObjTags("Alpha");
            int delta = (int)mdisegno.get_ObjTags("Delta");
            bool pie = (mdisegno.ObjType == ObjectTypes.MDOT_Pie);

            using (FormArco archo = new FormArco(alpha, delta, pie))
            {
                archo.ShowDialog(this);

                if (archo.Finito)
                {
                    this.IsWorking = true;

                    ObjHandle temp = this.mdisegno.Current;

                    int raggio = Convert.ToInt32(mdisegno.get_ObjTags("Raggio"));
                    Rectangle r = mdisegno.ObjGetBounds(CoordType.MD_Device);
                    Point offsetCentro = GraphicUtils.XYToPoint(mdisegno.get_ObjTags("OffsetCentro").ToString());
                    // Turns the stored relative centre back into device coordinates using the
                    // current bounds.
                    offsetCentro.Offset(r.Location);

                    this.PreparaCopiaAttributi();
                    this.mdisegno.ObjSelected = false;

                    // A radius-by-radius square whose bottom-left corner is the centre, matching
                    // the quarter-rect layout contextArco uses.
                    Rectangle rect = new Rectangle(offsetCentro.X, offsetCentro.Y - raggio, raggio, raggio);
                    double alphaRadianti = archo.Alpha / 180.0 * Math.PI;
                    double deltaRadianti = archo.Delta / 180.0 * Math.PI;
                    Point[] punti = new Point[2];
                    punti[0] = new Point(offsetCentro.X + (int)(Math.Cos(2 * Math.PI - alphaRadianti) * raggio), offsetCentro.Y + (int)(Math.Sin(2 * Math.PI - alphaRadianti) * raggio));
                    punti[1] = new Point(offsetCentro.X + (int)(Math.Cos(2 * Math.PI - (alphaRadianti + deltaRadianti)) * raggio), offsetCentro.Y + (int)(Math.Sin(2 * Math.PI - (alphaRadianti + deltaRadianti)) * raggio));

                    if (archo.Pie) this.mdisegno.AddObject(ObjectTypes.MDOT_Pie);
                    else this.mdisegno.AddObject(ObjectTypes.MDOT_Arc);
                    this.mdisegno.ObjSetBounds(rect, CoordType.MD_Device);
                    this.mdisegno.ObjSetParams(0, 2, punti, SetParamsFlags.None);
                    rect = this.mdisegno.ObjGetBounds(CoordType.MD_Device);
                    this.mdisegno.set_ObjTags("OffsetCentro", GraphicUtils.PointToXY(new Point(offsetCentro.X - rect.Left, offsetCentro.Y - rect.Top)));
                    this.mdisegno.set_ObjTags("Alpha", archo.Alpha);
                    this.mdisegno.set_ObjTags("Delta", archo.Delta);
                    this.mdisegno.set_ObjTags("Raggio", raggio);
                    this.mdisegno.ObjSelected = true;
                    this.CopiaAttributi();
                    this.Azione = MDAzioneDisegno.MDAD_Null;
                    this.mdisegno.RemoveObject(temp);

                    this.IsWorking = false;

                    this.NuovoStato();
                }
            }
        }

        /// <summary>
        /// Finds the object carrying the GridLine attribute tag and returns early if none is found.
        /// Hiding collapses its bounds to empty, and showing restores rectBoundsGriglia.
        /// </summary>
        public void NascondiGriglia(bool p_bVisualizza)
        {
            this.SalvaSelezione();
            this.SvuotaSelezione();
            this.mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.MDFC_Attribute);
            if (this.mdisegno.Current == ObjHandle.MD_Null || this.mdisegno.Current == ObjHandle.MD_Client) return;
            this.mdisegno.ObjVisible = p_bVisualizza;
            this.mdisegno.ObjMove(ObjMove.MD_Back);
            if (!p_bVisualizza)
            {
                this.mdisegno.ObjSetBounds(Rectangle.Empty, CoordType.MD_Device);
            }
            else
            {
                this.mdisegno.ObjSetBounds(rectBoundsGriglia, CoordType.MD_Device);
            }

            this.SvuotaSelezione();
            this.RipristinaSelezione();
        }

        /// <summary>
        /// Reports whether the GridLine search finds an object, and puts Current back so the
        /// caller's cursor is unchanged.
        /// </summary>
        public bool bIsGrigliaSel()
        {
            bool bTrovata = true;
            ObjHandle oCached = mdisegno.Current;
            if (mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.MDFC_Attribute) == 0)
                bTrovata = false;
            mdisegno.Current = oCached;
            return bTrovata;
        }

        /// <summary>
        /// The search is repeated because bIsGrigliaSel restored Current. A null result leaves
        /// everything as it was.
        /// </summary>
        public void DeSelGriglia()
        {
            if (bIsGrigliaSel())
            {
                mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.MDFC_Attribute);
                if (mdisegno.Current != ObjHandle.MD_Null)
                {
                    mdisegno.ObjSelected = false;
                }
            }
        }

        /// <summary>
        /// Giving focus on hover sends keyboard input to the drawing without a click.
        /// </summary>
        private void mdisegno_MouseEnter(object sender, EventArgs e)
        {
            mdisegno.Focus();
        }


        public void SetConversionResolution(int iTwipsPerInch)
        {
            mdisegno.ObjResolution = iTwipsPerInch;        
        }

        /// <summary>
        /// The zoom is reset first, then the picture height and width are scaled and clamped to at
        /// least 1. For example, 1000 at 0.5 gives 500, and 1 at 0.5 truncates to 0, which is
        /// clamped to 1.
        /// </summary>
        public void ChangeLogicalCoords(double dZoom)
        {
            mdisegno.ObjMove(ObjMove.MD_ZoomReset);
            mdisegno.PicHeight = ((int)(mdisegno.PicHeight * dZoom) > 0) ? (int)(mdisegno.PicHeight * dZoom) : 1;
            mdisegno.PicWidth = ((int)(mdisegno.PicWidth * dZoom) > 0) ? (int)(mdisegno.PicWidth * dZoom) : 1;
        }

        public int GetConversionResolution()
        {
          return mdisegno.ObjResolution;
        }

        /// <summary>
        /// MD_All as the container makes the search cover every object.
        /// </summary>
        public List<ObjHandle> listGetHanlersTypeObject(ObjectTypes objType)
        { return listGetHanlersTypeObjectInCont(objType, ObjHandle.MD_All);         
        }

        /// <summary>
        /// Current is set to the container, MD_ListNext steps to its first child, and MD_Next walks
        /// on until MD_Null, collecting handles of the given type. Current is left at MD_Null
        /// afterwards, and a container that resolves to MD_Null yields an empty list.
        /// </summary>
        public List<ObjHandle> listGetHanlersTypeObjectInCont(ObjectTypes objType, ObjHandle ohContainer)
        {
            List<ObjHandle> lst = new List<ObjHandle>();
            mdisegno.Current = ohContainer;
            if (mdisegno.Current != ObjHandle.MD_Null)
            {
                mdisegno.ObjMove(ObjMove.MD_ListNext);
                while (mdisegno.Current != ObjHandle.MD_Null)
                {
                    if (mdisegno.ObjType == objType)
                    {
                        lst.Add(mdisegno.Current);
                    }
                    mdisegno.ObjMove(ObjMove.MD_Next);
                }
            }
            return lst;
        }
        /// <summary>
        /// Converts only the listed handles, from ellipse to polygon, through
        /// listConvertListObjects.
        /// </summary>
        public List<ObjHandle> ConvertEllipsesToPolygons(List<ObjHandle> listHandlersToCovert)
        {
            return listConvertListObjects(listHandlersToCovert, ObjectTypes.MDOT_Ellipse, ObjectTypes.MDOT_Polygon);
        }
        /// <summary>
        /// Converts the listed handles the other way, from polygon to ellipse, through the same
        /// helper.
        /// </summary>
        public List<ObjHandle> ConvertPolygonsToEllipses(List<ObjHandle> listHandlersToCovert)
        {
            return listConvertListObjects(listHandlersToCovert, ObjectTypes.MDOT_Polygon, ObjectTypes.MDOT_Ellipse);
        }
        #endregion

    }
}
