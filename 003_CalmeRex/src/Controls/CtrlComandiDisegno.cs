/*
 * A toolbar user control that turns button clicks into state on the drawing held in
 * ProgramHub.DisegnoCorrente: its Azione, the MetaDraw panel's EditMode and pen settings, and the
 * status bar text. Tool buttons go through Seleziona, which uses lastButton to keep one tool
 * button checked at a time and clears the drawing's selection. File, clipboard, undo and grid-snap
 * buttons forward to ProgramHub commands and hold no local state. The host turns groups of buttons
 * on and off with the Abilita* methods and ComandiSimbolo. InitializeComponent reads icons through
 * ProgramHub.FormProgramma.ListaIconeApplicazione, so that form and its image list must already be
 * reachable when the control is built.
 */
using CalmeRex.Classes;
using BTIS.MetaDraw;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CalmeRex.Controls {
    public class CtrlComandiDisegno : UserControl {
        /// <summary>
        /// The tool button shown as checked. It is null until the first Seleziona call, and
        /// Seleziona unchecks it before checking the next one.
        /// </summary>
        ToolStripButton lastButton;
        /// <summary>
        /// Designer component container. Dispose releases it only when it is non-null.
        /// </summary>
        IContainer components;
        /// <summary>
        /// The ToolStrip that hosts the items. It uses flow layout, so items wrap onto new rows
        /// when the control is narrow.
        /// </summary>
        ToolStrip pannelloComandi;
        ToolStripButton BottoneLink;
        ToolStripButton BottoneSelezione;
        ToolStripButton BottoneLinea;
        ToolStripButton BottoneQuota;
        ToolStripButton BottonePolilinea;
        ToolStripButton BottonePoligono;
        ToolStripButton BottoneRettangolo;
        ToolStripButton BottoneEllisse;
        ToolStripButton BottoneArco;
        ToolStripButton BottoneSettoreCircolare;
        ToolStripButton BottoneBezier;
        ToolStripButton BottoneTesto;
        ToolStripButton BottoneDefinisciTesto;
        ToolStripButton BottoneHotSpot;
        /// <summary>
        /// These two menu items are enabled or disabled in turn by BottoneHotSpot_DropDownOpening,
        /// depending on the format of the current drawing.
        /// </summary>
        ToolStripMenuItem BottoneConnettore2;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem BottoneConnettoreSimbolo;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton BottoneZoomPiu;
        ToolStripButton BottoneZoomMeno;
        ToolStripButton BottoneZoomUtente;
        ToolStripButton BottoneZoomTutto;
        ToolStripButton BottoneZoomSquadratura;
        ToolStripButton BottoneZoom11;
        ToolStripButton BottoneBitmap;
        ToolStripButton BottoneNuovo;
        ToolStripButton BottoneApri;
        ToolStripButton BottoneSalva;
        ToolStripButton BottoneSalvaProgetto;
        ToolStripButton BottoneStampa;
        ToolStripButton BottoneAnteprima;
        ToolStripSeparator toolStripSeparator2;
        ToolStripButton BottoneTaglia;
        ToolStripButton BottoneCopia;
        ToolStripButton BottoneIncolla;
        ToolStripSeparator toolStripSeparator3;
        ToolStripButton BottoneAnnulla;
        ToolStripButton BottoneRipeti;
        ToolStripSeparator toolStripSeparator4;
        ToolStripButton BottoneVista;
        ToolStripButton BottoneSnapGriglia;
        ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// InitializeComponent must run first because LeggiLingua and the Abilita* calls write to
        /// the buttons it creates. The control then starts with save, project save, edit and
        /// drawing commands all disabled, and the host has to enable them once a drawing is open.
        /// </summary>
        public CtrlComandiDisegno() {
            this.InitializeComponent();
            this.LeggiLingua();
            this.AbilitaComandoSalva(false);
            this.AbilitaComandoSalvaProgetto(false);
            this.AbilitaComandiEdit(false);
            this.AbilitaComandiDisegno(false);
        }
        /// <summary>
        /// Only the name "BottoneSelezione" is recognised. Any other name, including null or a
        /// different button's name, returns false rather than that button's state. For example,
        /// "BottoneLinea" gives false even while the line tool is checked.
        /// </summary>
        public bool bGetButtonCheckStatus(string sButtonName) {
            bool _bCheckStatus = false;
            if (sButtonName == "BottoneSelezione") {
                _bCheckStatus = this.BottoneSelezione.Checked;
            }
            return _bCheckStatus;
        }
        public void AbilitaComandoSalva(bool _abilita) {
            this.BottoneSalva.Enabled = _abilita;
        }
        public void AbilitaComandoSalvaProgetto(bool _abilita) {
            this.BottoneSalvaProgetto.Enabled = _abilita;
        }
        /// <summary>
        /// A single flag drives all seven of these: undo, redo, paste, copy, cut, print preview and
        /// print.
        /// </summary>
        public void AbilitaComandiEdit(bool _abilita) {
            this.BottoneAnnulla.Enabled = this.BottoneRipeti.Enabled = this.BottoneIncolla.Enabled = this.BottoneCopia.Enabled = this.BottoneTaglia.Enabled = this.BottoneAnteprima.Enabled = this.BottoneStampa.Enabled = _abilita;
        }
        /// <summary>
        /// Drawing mode enables or disables every zoom button, every shape tool, text, hot spot,
        /// link, bitmap, view and grid snap in one call. The list is split over two statements, and
        /// both take the same flag.
        /// </summary>
        public void AbilitaComandiDisegno(bool _abilita) {
            this.BottoneZoom11.Enabled = this.BottoneZoomSquadratura.Enabled = this.BottoneZoomTutto.Enabled = this.BottoneZoomUtente.Enabled = this.BottoneZoomMeno.Enabled = this.BottoneZoomPiu.Enabled = this.BottoneBitmap.Enabled = this.BottoneEllisse.Enabled = this.BottoneRettangolo.Enabled = this.BottonePoligono.Enabled = this.BottonePolilinea.Enabled = this.BottoneQuota.Enabled = this.BottoneLinea.Enabled = this.BottoneSelezione.Enabled = this.BottoneLink.Enabled = this.BottoneVista.Enabled = this.BottoneSnapGriglia.Enabled = _abilita;
            this.BottoneHotSpot.Enabled = this.BottoneDefinisciTesto.Enabled = this.BottoneTesto.Enabled = this.BottoneBezier.Enabled = this.BottoneSettoreCircolare.Enabled = this.BottoneArco.Enabled = _abilita;
        }
        /// <summary>
        /// Symbol-editor variant: it covers the same zoom and drawing tools as
        /// AbilitaComandiDisegno. Link and bitmap are forced off whatever the flag is, so
        /// AbilitaComandiSimboli(true) leaves those two disabled. It does not touch the edit or
        /// save commands.
        /// </summary>
        public void AbilitaComandiSimboli(bool _abilita) {
            this.BottoneZoom11.Enabled = this.BottoneZoomSquadratura.Enabled = this.BottoneZoomTutto.Enabled = this.BottoneZoomUtente.Enabled = this.BottoneZoomMeno.Enabled = this.BottoneZoomPiu.Enabled = this.BottoneHotSpot.Enabled = this.BottoneEllisse.Enabled = this.BottoneRettangolo.Enabled = this.BottonePoligono.Enabled = this.BottonePolilinea.Enabled = this.BottoneQuota.Enabled = this.BottoneLinea.Enabled = this.BottoneSelezione.Enabled = this.BottoneVista.Enabled = this.BottoneSnapGriglia.Enabled = this.BottoneDefinisciTesto.Enabled = this.BottoneTesto.Enabled = this.BottoneBezier.Enabled = this.BottoneSettoreCircolare.Enabled = this.BottoneArco.Enabled = _abilita;
            this.BottoneLink.Enabled = this.BottoneBitmap.Enabled = false;
        }
        /// <summary>
        /// Puts the panel into view-only mode. Unlike the drawing tools, it leaves the drawing's
        /// Azione as it was.
        /// </summary>
        private void BottoneVista_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.View;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Vista:testo");
        }
        /// <summary>
        /// In link mode the panel stays in plain Edit mode and the command lives in Azione
        /// (MDAD_CreateLink), not in EditMode. The selection is cleared again after Seleziona,
        /// before the action is armed.
        /// </summary>
        private void BottoneLink_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.Edit;
            ProgramHub.DisegnoCorrente.SvuotaSelezione();
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Link:testo");
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_CreateLink;
        }
        /// <summary>
        /// Resetting Azione to MDAD_Null drops any pending insert action, such as a bitmap or hot
        /// spot waiting for placement. The handler then returns the panel to Edit mode. ModoSelect
        /// repeats these same steps.
        /// </summary>
        private void BottoneSelezione_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.Edit;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Select:testo");
        }
        /// <summary>
        /// This is the pattern every shape tool below follows. Reset Azione so no insert action
        /// stays armed, set the panel's EditMode, make ObjLine current so the Line* settings that
        /// follow apply to it, then set width, style, colour and the status text.
        /// </summary>
        private void BottoneLinea_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            // The pen width scales with the drawing's scale. With Preferenze.M = 1 and Scala = 50,
            // the width is 0.1 * 1 * 50 = 5.0f. Convert.ToSingle narrows the double product to the
            // float the panel takes.
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            // The line tool alone uses LineStyle.Default. The polyline, polygon, rectangle,
            // ellipse, Bézier, arc, pie and dimension tools all set LineStyle.Transparent.
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Default;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Line:testo");
        }
        /// <summary>
        /// Same setup as the line tool but with Polyline mode and a Transparent line style.
        /// </summary>
        private void BottonePolilinea_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.Polyline;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Polyline:testo");
        }
        /// <summary>
        /// Same setup as the polyline tool, with Polygon mode.
        /// </summary>
        private void BottonePoligono_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.Polygon;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Polygon:testo");
        }
        /// <summary>
        /// Same setup, with DrawRectangle mode.
        /// </summary>
        private void BottoneRettangolo_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawRectangle;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Rectangle:testo");
        }
        /// <summary>
        /// Same setup, with DrawEllipse mode.
        /// </summary>
        private void BottoneEllisse_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawEllipse;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Ellipse:testo");
        }
        /// <summary>
        /// Same setup, with DrawBezier mode. Its status key is lower-case ("bezier"), and the
        /// lookup uses it exactly as written.
        /// </summary>
        private void BottoneBezier_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawBezier;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.bezier:testo");
        }
        /// <summary>
        /// Same setup, with DrawArc mode, plus undo grouping.
        /// </summary>
        private void BottoneArco_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawArc;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.arc:testo");
            // Undo grouping is switched on only after the tool is fully configured. Among the
            // handlers here, only the arc and text tools do this.
            ProgramHub.DisegnoCorrente.AbilitaUndoGrouping();
        }
        /// <summary>
        /// Same setup as the arc tool but with DrawPie mode, and without the undo grouping call.
        /// </summary>
        private void BottoneSettoreCircolare_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawPie;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.pie:testo");
        }
        /// <summary>
        /// This handler does not call Seleziona, so the checked tool button and the current
        /// selection are left alone. Azione is reset first, so cancelling the dialog leaves no
        /// action armed.
        /// </summary>
        private void BottoneBitmap_Click(object sender, EventArgs e) {
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            using (OpenFileDialog file = new OpenFileDialog()) {
                // OpenFileDialog.Filter expects "description|pattern" pairs joined by '|'. Each of
                // the six language entries must therefore hold one whole pair for the joined
                // string to be a valid filter.
                file.Filter = ProgramHub.LanguageItem("FiltriFile.imgs:filtro") + "|" + ProgramHub.LanguageItem("FiltriFile.bmp:filtro") + "|" + ProgramHub.LanguageItem("FiltriFile.gif:filtro") + "|" + ProgramHub.LanguageItem("FiltriFile.jpg:filtro") + "|" + ProgramHub.LanguageItem("FiltriFile.tif:filtro") + "|" + ProgramHub.LanguageItem("FiltriFile.wmf:filtro");
                if (file.ShowDialog() == DialogResult.OK) {
                    // The image is loaded only to read its pixel size and is disposed at the end
                    // of the block. If the file cannot be read as an image, the Bitmap constructor
                    // throws before Azione is armed.
                    using (Bitmap bitmap = new Bitmap(file.FileName)) {
                        // OggettoDaInserire holds the chosen file path here. The hot spot handler
                        // stores a number in the same property.
                        ProgramHub.DisegnoCorrente.OggettoDaInserire = file.FileName;
                        ProgramHub.DisegnoCorrente.DimensioniOggettoDaInserire = bitmap.Size;
                    }
                }
                else {
                    // Returning on cancel skips the assignment after the using block, so
                    // MDAD_InsertBitmap is set only after the user confirms a file.
                    return;
                }
            }
            // The insert action is armed only after the dialog has closed and both
            // OggettoDaInserire and DimensioniOggettoDaInserire have been filled in.
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_InsertBitmap;
        }
        /// <summary>
        /// Current is set to ObjText before the text style and font properties, then back to
        /// ObjLine before LineColor. Each group of settings is therefore written while the matching
        /// object kind is current, so the order of these lines matters.
        /// </summary>
        private void BottoneTesto_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_InsertText;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjText;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.TextStyle = TextStyle.Null;
            ((Control)ProgramHub.DisegnoCorrente.PannelloMetaDraw).Font = ProgramHub.fontDisegno;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.FontName = ProgramHub.fontDisegno.Name;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.FontSize = ProgramHub.fontDisegno.Size;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.FontBold = ProgramHub.fontDisegno.Bold;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.FontItalic = ProgramHub.fontDisegno.Italic;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.FontStrikethru = ProgramHub.fontDisegno.Strikeout;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.FontUnderline = ProgramHub.fontDisegno.Underline;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawText;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Transparent;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Text:testo");
            // As in the arc handler, undo grouping is enabled after all settings are in place.
            ProgramHub.DisegnoCorrente.AbilitaUndoGrouping();
        }
        /// <summary>
        /// This handler checks its own button through Seleziona and resets Azione. It then only
        /// updates ProgramHub.fontDisegno: any dialog result other than Cancel adopts the chosen
        /// font. The panel picks up the new font the next time the text tool is clicked.
        /// </summary>
        private void BottoneDefinisciTesto_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            using (FontDialog dialogo = new FontDialog()) {
                dialogo.Font = ProgramHub.fontDisegno;
                if (dialogo.ShowDialog() != DialogResult.Cancel)
                    ProgramHub.fontDisegno = dialogo.Font;
            }
        }
        /// <summary>
        /// In a symbol-format drawing only the symbol connector entry can be chosen. For any other
        /// format only BottoneConnettore2 can be chosen. The two items are always left in opposite
        /// states.
        /// </summary>
        private void BottoneHotSpot_DropDownOpening(object sender, EventArgs e) {
            if (ProgramHub.DisegnoCorrente.Formato == MDFormato.MDF_SYMBOL) {
                this.BottoneConnettore2.Enabled = false;
                this.BottoneConnettoreSimbolo.Enabled = true;
            }
            else {
                this.BottoneConnettore2.Enabled = true;
                this.BottoneConnettoreSimbolo.Enabled = false;
            }
        }
        // Metodi proprietari
        public void Seleziona(ToolStripButton button) {
            // Deseleziona il pulsante precedente
            if (lastButton != null)
                lastButton.Checked = false;
            // Seleziona il nuovo comando e lo registra come precedentemente selezionato
            this.lastButton = button;
            // Clicking the button that is already checked unchecks it as lastButton and then
            // checks it again, so it stays checked.
            this.lastButton.Checked = true;
            // Every tool change, including a repeat click on the same tool, clears the current
            // drawing's selection.
            ProgramHub.DisegnoCorrente.SvuotaSelezione();
        }
        /// <summary>
        /// If the cursor preference is MDP_None, the call does nothing unless force is true. With
        /// force = true it always switches to the selection tool, the same way a click on
        /// BottoneSelezione does.
        /// </summary>
        public void ModoSelect(bool force) {
            if (Preferenze.ModoCursore == MDPreferenzeModoCursore.MDP_None && !force)
                return;
            this.Seleziona(this.BottoneSelezione);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.Edit;
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Select:testo");
        }
        /// <summary>
        /// Same line-pen setup as the other shape tools, with DrawQuote mode. It also sets the
        /// default link index's style to Both before the status text is updated.
        /// </summary>
        private void BottoneQuota_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.EditMode = EditMode.DrawQuote;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.Current = ObjHandle.ObjLine;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineStyle = LineStyle.Transparent;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.LineColor = Color.Black;
            ProgramHub.DisegnoCorrente.PannelloMetaDraw.set_LinkStyle(LinkIndex.LinkDefault, LinkStyle.Both);
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Quote:testo");
        }
        /// <summary>
        /// Takes keyboard focus when the mouse pointer enters the control.
        /// </summary>
        private void FormComandi_MouseEnter(object sender, EventArgs e) {
            this.Focus();
        }
        /// <summary>
        /// Azione is cleared before OggettoDaInserire changes and re-armed afterwards. The insert
        /// target is therefore never updated while an earlier insert action is still armed.
        /// </summary>
        private void BottoneHotSpot_Click(object sender, EventArgs e) {
            // Prepara il comando
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
            // The value depends only on whether the current drawing is in the symbol editor: 1
            // when it is, 3 otherwise.
            ProgramHub.DisegnoCorrente.OggettoDaInserire = ProgramHub.DisegnoCorrente.IsEditorSimboli ? 1 : 3;
            ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_InsertHotSpot;
        }
        /// <summary>
        /// Zoom in, out, all, border and 1:1 are one-shot commands. They do not call Seleziona, so
        /// the checked tool and the selection stay as they were.
        /// </summary>
        private void BottoneZoomPiu_Click(object sender, EventArgs e) {
            ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_In);
        }
        private void BottoneZoomMeno_Click(object sender, EventArgs e) {
            ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_Out);
        }
        /// <summary>
        /// The user zoom is the only zoom that checks its own button through Seleziona, clearing
        /// the selection, and writes a status message.
        /// </summary>
        private void BottoneZoomUtente_Click(object sender, EventArgs e) {
            this.Seleziona((ToolStripButton)sender);
            ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_User);
            ProgramHub.DisegnoCorrente.BarraStato.Text = ProgramHub.LanguageItem("BarraStato.Azione.Zoom:testo");
        }
        private void BottoneZoomTutto_Click(object sender, EventArgs e) {
            ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_All);
        }
        private void BottoneZoomSquadratura_Click(object sender, EventArgs e) {
            ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_Border);
        }
        private void BottoneZoom11_Click(object sender, EventArgs e) {
            ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_11);
        }
        /// <summary>
        /// Every tooltip is read from the language table through ProgramHub.LanguageItem, so
        /// calling this again after a language change refreshes them all. The two connector entries
        /// are menu items, so they get Text instead of ToolTipText. BottoneConnettore2 uses the key
        /// ending in "Connettore3".
        /// </summary>
        public void LeggiLingua() {
            this.Text = ProgramHub.LanguageItem("CtrlComandi:testo");
            this.BottoneNuovo.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneNuovo:testo");
            this.BottoneApri.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneApri:testo");
            this.BottoneSalva.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneSalva:testo");
            this.BottoneSalvaProgetto.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneSalvaProgetto:testo");
            this.BottoneStampa.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneStampa:testo");
            this.BottoneAnteprima.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneAnteprima:testo");
            this.BottoneTaglia.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneTaglia:testo");
            this.BottoneCopia.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneCopia:testo");
            this.BottoneIncolla.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneIncolla:testo");
            this.BottoneAnnulla.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneAnnulla:testo");
            this.BottoneRipeti.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneRipeti:testo");
            this.BottoneSnapGriglia.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneSnapGriglia:testo");
            this.BottoneVista.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneVista:testo");
            this.BottoneLink.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneLink:testo");
            this.BottoneSelezione.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneSelezione:testo");
            this.BottoneLinea.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneLinea:testo");
            this.BottoneQuota.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneQuota:testo");
            this.BottonePolilinea.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottonePolilinea:testo");
            this.BottonePoligono.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottonePoligono:testo");
            this.BottoneRettangolo.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneRettangolo:testo");
            this.BottoneEllisse.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneEllisse:testo");
            this.BottoneArco.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneArco:testo");
            this.BottoneSettoreCircolare.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneSettoreCircolare:testo");
            this.BottoneBezier.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneBezier:testo");
            this.BottoneTesto.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneTesto:testo");
            this.BottoneDefinisciTesto.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneDefinisciTesto:testo");
            this.BottoneHotSpot.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneHotSpot:testo");
            this.BottoneBitmap.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneBitmap:testo");
            this.BottoneConnettore2.Text = ProgramHub.LanguageItem("CtrlComandi.BottoneConnettore3:testo");
            this.BottoneConnettoreSimbolo.Text = ProgramHub.LanguageItem("CtrlComandi.BottoneConnettoreSimbolo:testo");
            this.BottoneZoomPiu.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneZoomPiu:testo");
            this.BottoneZoomMeno.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneZoomMeno:testo");
            this.BottoneZoomUtente.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneZoomUtente:testo");
            this.BottoneZoomTutto.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneZoomTutto:testo");
            this.BottoneZoomSquadratura.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneZoomSquadratura:testo");
            this.BottoneZoom11.ToolTipText = ProgramHub.LanguageItem("CtrlComandi.BottoneZoom11:testo");
        }
        /// <summary>
        /// True disables the dimension, arc and pie tools; false enables them. Because each
        /// Abilita* call sets these buttons too, whichever call runs last decides their final
        /// state.
        /// </summary>
        public void ComandiSimbolo(bool _simbolo) {
            this.BottoneQuota.Enabled = !_simbolo;
            this.BottoneArco.Enabled = this.BottoneSettoreCircolare.Enabled = !_simbolo;
        }
        /// <summary>
        /// This and the handlers below pass the click straight to the matching ProgramHub command.
        /// The open command is called with true.
        /// </summary>
        private void BottoneNuovo_Click(object sender, EventArgs e) {
            ProgramHub.CmdNuovoProgetto();
        }
        private void BottoneApri_Click(object sender, EventArgs e) {
            ProgramHub.CmdApri(true);
        }
        private void BottoneSalva_Click(object sender, EventArgs e) {
            ProgramHub.CmdSalva();
        }
        private void BottoneSalvaProgetto_Click(object sender, EventArgs e) {
            ProgramHub.CmdSalvaProgetto();
        }
        private void BottoneStampa_Click(object sender, EventArgs e) {
            ProgramHub.CmdStampa();
        }
        private void BottoneAnteprima_Click(object sender, EventArgs e) {
            ProgramHub.CmdAnteprimaStampa();
        }
        private void BottoneTaglia_Click(object sender, EventArgs e) {
            ProgramHub.CmdTaglia();
        }
        private void BottoneCopia_Click(object sender, EventArgs e) {
            ProgramHub.CmdCopia();
        }
        private void BottoneIncolla_Click(object sender, EventArgs e) {
            ProgramHub.CmdIncolla();
        }
        private void BottoneAnnulla_Click(object sender, EventArgs e) {
            ProgramHub.CmdAnnulla();
        }
        private void BottoneRipeti_Click(object sender, EventArgs e) {
            ProgramHub.CmdRipristina();
        }
        /// <summary>
        /// The button does not toggle itself on click, so Checked still shows the old state at this
        /// point, and the negation asks ProgramHub for the opposite setting. The visible check mark
        /// changes only through SettaSnapGriglia.
        /// </summary>
        private void BottoneSnapGriglia_Click(object sender, EventArgs e) {
            ProgramHub.CmdSnapGriglia(!BottoneSnapGriglia.Checked);
        }
        /// <summary>
        /// Setting Checked does not raise Click, so this updates the check mark without starting
        /// another snap command. The button starts checked, as set in InitializeComponent.
        /// </summary>
        public void SettaSnapGriglia(bool _bAbilita) {
            this.BottoneSnapGriglia.Checked = _bAbilita;
        }
        /// <summary>
        /// Standard Dispose pattern: the container is released only on an explicit dispose, and the
        /// base UserControl always gets its call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the items, then adds them to the strip while layout is suspended. The AddRange
        /// order, not the field order, sets the left-to-right order on the flow-layout strip. Icons
        /// are looked up by file-name key in ListaIconeApplicazione, except the font button, which
        /// uses a project resource.
        /// </summary>
        private void InitializeComponent() {
            this.pannelloComandi = new System.Windows.Forms.ToolStrip();
            this.BottoneNuovo = new System.Windows.Forms.ToolStripButton();
            this.BottoneApri = new System.Windows.Forms.ToolStripButton();
            this.BottoneSalva = new System.Windows.Forms.ToolStripButton();
            this.BottoneStampa = new System.Windows.Forms.ToolStripButton();
            this.BottoneSalvaProgetto = new System.Windows.Forms.ToolStripButton();
            this.BottoneAnteprima = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BottoneTaglia = new System.Windows.Forms.ToolStripButton();
            this.BottoneCopia = new System.Windows.Forms.ToolStripButton();
            this.BottoneIncolla = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.BottoneAnnulla = new System.Windows.Forms.ToolStripButton();
            this.BottoneRipeti = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BottoneVista = new System.Windows.Forms.ToolStripButton();
            this.BottoneLink = new System.Windows.Forms.ToolStripButton();
            this.BottoneSelezione = new System.Windows.Forms.ToolStripButton();
            this.BottoneLinea = new System.Windows.Forms.ToolStripButton();
            this.BottoneQuota = new System.Windows.Forms.ToolStripButton();
            this.BottonePolilinea = new System.Windows.Forms.ToolStripButton();
            this.BottonePoligono = new System.Windows.Forms.ToolStripButton();
            this.BottoneRettangolo = new System.Windows.Forms.ToolStripButton();
            this.BottoneEllisse = new System.Windows.Forms.ToolStripButton();
            this.BottoneArco = new System.Windows.Forms.ToolStripButton();
            this.BottoneSettoreCircolare = new System.Windows.Forms.ToolStripButton();
            this.BottoneBezier = new System.Windows.Forms.ToolStripButton();
            this.BottoneTesto = new System.Windows.Forms.ToolStripButton();
            this.BottoneDefinisciTesto = new System.Windows.Forms.ToolStripButton();
            this.BottoneHotSpot = new System.Windows.Forms.ToolStripButton();
            this.BottoneConnettore2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.BottoneConnettoreSimbolo = new System.Windows.Forms.ToolStripMenuItem();
            this.BottoneBitmap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BottoneZoomPiu = new System.Windows.Forms.ToolStripButton();
            this.BottoneZoomMeno = new System.Windows.Forms.ToolStripButton();
            this.BottoneZoomUtente = new System.Windows.Forms.ToolStripButton();
            this.BottoneZoomTutto = new System.Windows.Forms.ToolStripButton();
            this.BottoneZoomSquadratura = new System.Windows.Forms.ToolStripButton();
            this.BottoneZoom11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.BottoneSnapGriglia = new System.Windows.Forms.ToolStripButton();
            this.pannelloComandi.SuspendLayout();
            this.SuspendLayout();
            this.pannelloComandi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BottoneNuovo,
            this.BottoneApri,
            this.BottoneSalva,
            this.BottoneSalvaProgetto,
            this.BottoneStampa,
            this.BottoneAnteprima,
            this.toolStripSeparator2,
            this.BottoneTaglia,
            this.BottoneCopia,
            this.BottoneIncolla,
            this.toolStripSeparator3,
            this.BottoneAnnulla,
            this.BottoneRipeti,
            this.toolStripSeparator4,
            this.BottoneSnapGriglia,
            this.toolStripSeparator5,
            this.BottoneLink,
            this.BottoneSelezione,
            this.BottoneLinea,
            this.BottonePolilinea,
            this.BottonePoligono,
            this.BottoneRettangolo,
            this.BottoneEllisse,
            this.BottoneTesto,
            this.BottoneDefinisciTesto,
            this.BottoneHotSpot,
            this.BottoneBitmap,
            this.toolStripSeparator1,
            this.BottoneZoomPiu,
            this.BottoneZoomMeno,
            this.BottoneZoomUtente,
            this.BottoneZoomTutto,
            this.BottoneZoomSquadratura,
            this.BottoneZoom11});
            this.pannelloComandi.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.pannelloComandi.Location = new System.Drawing.Point(0, 0);
            this.pannelloComandi.Name = "pannelloComandi";
            this.pannelloComandi.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.pannelloComandi.Size = new System.Drawing.Size(730, 42);
            this.pannelloComandi.Stretch = true;
            this.pannelloComandi.TabIndex = 2;
            this.pannelloComandi.Text = "toolStrip1";
            this.pannelloComandi.AutoSize = true;
            // 
            // BottoneNuovo
            // 
            this.BottoneNuovo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneNuovo.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Nuovo.bmp"];
            this.BottoneNuovo.Name = "BottoneNuovo";
            this.BottoneNuovo.Size = new System.Drawing.Size(23, 4);
            this.BottoneNuovo.Text = "toolStripButton10";
            this.BottoneNuovo.Click += new System.EventHandler(this.BottoneNuovo_Click);
            // 
            // BottoneApri
            // 
            this.BottoneApri.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneApri.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Apri.bmp"];
            this.BottoneApri.Name = "BottoneApri";
            this.BottoneApri.Size = new System.Drawing.Size(23, 4);
            this.BottoneApri.Text = "toolStripButton9";
            this.BottoneApri.Click += new System.EventHandler(this.BottoneApri_Click);
            // 
            // BottoneSalva
            // 
            this.BottoneSalva.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneSalva.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Salva.bmp"];
            this.BottoneSalva.Name = "BottoneSalva";
            this.BottoneSalva.Size = new System.Drawing.Size(23, 4);
            this.BottoneSalva.Text = "toolStripButton8";
            this.BottoneSalva.Click += new System.EventHandler(this.BottoneSalva_Click);
            // 
            // BottoneSalvaProgetto
            // 
            this.BottoneSalvaProgetto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneSalvaProgetto.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Salva_con.bmp"];
            this.BottoneSalvaProgetto.Name = "BottoneSalvaProgetto";
            this.BottoneSalvaProgetto.Size = new System.Drawing.Size(23, 4);
            this.BottoneSalvaProgetto.Text = "toolStripButton8";
            this.BottoneSalvaProgetto.Click += new System.EventHandler(this.BottoneSalvaProgetto_Click);
            // 
            // BottoneStampa
            // 
            this.BottoneStampa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneStampa.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Stampa.bmp"];
            this.BottoneStampa.Name = "BottoneStampa";
            this.BottoneStampa.Size = new System.Drawing.Size(23, 4);
            this.BottoneStampa.Text = "toolStripButton7";
            this.BottoneStampa.Click += new System.EventHandler(this.BottoneStampa_Click);
            // 
            // BottoneAnteprima
            // 
            this.BottoneAnteprima.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneAnteprima.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Stampa_Anteprima.bmp"];
            this.BottoneAnteprima.Name = "BottoneAnteprima";
            this.BottoneAnteprima.Size = new System.Drawing.Size(23, 4);
            this.BottoneAnteprima.Text = "toolStripButton6";
            this.BottoneAnteprima.Click += new System.EventHandler(this.BottoneAnteprima_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // BottoneTaglia
            // 
            this.BottoneTaglia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneTaglia.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Taglia.bmp"];
            this.BottoneTaglia.Name = "BottoneTaglia";
            this.BottoneTaglia.Size = new System.Drawing.Size(23, 4);
            this.BottoneTaglia.Text = "toolStripButton5";
            this.BottoneTaglia.Click += new System.EventHandler(this.BottoneTaglia_Click);
            // 
            // BottoneCopia
            // 
            this.BottoneCopia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneCopia.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Copia.bmp"];
            this.BottoneCopia.Name = "BottoneCopia";
            this.BottoneCopia.Size = new System.Drawing.Size(23, 4);
            this.BottoneCopia.Text = "toolStripButton4";
            this.BottoneCopia.Click += new System.EventHandler(this.BottoneCopia_Click);
            // 
            // BottoneIncolla
            // 
            this.BottoneIncolla.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneIncolla.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Incolla.bmp"];
            this.BottoneIncolla.Name = "BottoneIncolla";
            this.BottoneIncolla.Size = new System.Drawing.Size(23, 4);
            this.BottoneIncolla.Text = "toolStripButton3";
            this.BottoneIncolla.Click += new System.EventHandler(this.BottoneIncolla_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // BottoneAnnulla
            // 
            this.BottoneAnnulla.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneAnnulla.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Annulla.bmp"];
            this.BottoneAnnulla.Name = "BottoneAnnulla";
            this.BottoneAnnulla.Size = new System.Drawing.Size(23, 4);
            this.BottoneAnnulla.Text = "toolStripButton2";
            this.BottoneAnnulla.Click += new System.EventHandler(this.BottoneAnnulla_Click);
            // 
            // BottoneRipeti
            // 
            this.BottoneRipeti.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneRipeti.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Ripristina.bmp"];
            this.BottoneRipeti.Name = "BottoneRipeti";
            this.BottoneRipeti.Size = new System.Drawing.Size(23, 4);
            this.BottoneRipeti.Text = "toolStripButton1";
            this.BottoneRipeti.Click += new System.EventHandler(this.BottoneRipeti_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // BottoneVista
            // 
            this.BottoneVista.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneVista.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Vista.bmp"];
            this.BottoneVista.Name = "BottoneVista";
            this.BottoneVista.Size = new System.Drawing.Size(23, 4);
            this.BottoneVista.Text = "toolStripButton1";
            this.BottoneVista.Click += new System.EventHandler(this.BottoneVista_Click);
            // 
            // BottoneLink
            // 
            this.BottoneLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneLink.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Link.bmp"];
            this.BottoneLink.Name = "BottoneLink";
            this.BottoneLink.Size = new System.Drawing.Size(23, 4);
            this.BottoneLink.Text = "toolStripButton1";
            this.BottoneLink.Click += new System.EventHandler(this.BottoneLink_Click);
            // 
            // BottoneSelezione
            // 
            this.BottoneSelezione.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneSelezione.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Selezione.bmp"];
            this.BottoneSelezione.Name = "BottoneSelezione";
            this.BottoneSelezione.Size = new System.Drawing.Size(23, 4);
            this.BottoneSelezione.Text = "toolStripButton2";
            this.BottoneSelezione.Click += new System.EventHandler(this.BottoneSelezione_Click);
            // 
            // BottoneLinea
            // 
            this.BottoneLinea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneLinea.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Linea.bmp"];
            this.BottoneLinea.Name = "BottoneLinea";
            this.BottoneLinea.Size = new System.Drawing.Size(23, 4);
            this.BottoneLinea.Text = "toolStripButton3";
            this.BottoneLinea.Click += new System.EventHandler(this.BottoneLinea_Click);
            // 
            // BottoneQuota
            // 
            this.BottoneQuota.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneQuota.Name = "BottoneQuota";
            this.BottoneQuota.Size = new System.Drawing.Size(23, 4);
            this.BottoneQuota.Text = "toolStripButton4";
            this.BottoneQuota.Click += new System.EventHandler(this.BottoneQuota_Click);
            // 
            // BottonePolilinea
            // 
            this.BottonePolilinea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottonePolilinea.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Polilinea.bmp"];
            this.BottonePolilinea.Name = "BottonePolilinea";
            this.BottonePolilinea.Size = new System.Drawing.Size(23, 4);
            this.BottonePolilinea.Text = "toolStripButton5";
            this.BottonePolilinea.Click += new System.EventHandler(this.BottonePolilinea_Click);
            // 
            // BottonePoligono
            // 
            this.BottonePoligono.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottonePoligono.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Poligono.bmp"];
            this.BottonePoligono.Name = "BottonePoligono";
            this.BottonePoligono.Size = new System.Drawing.Size(23, 4);
            this.BottonePoligono.Text = "toolStripButton6";
            this.BottonePoligono.Click += new System.EventHandler(this.BottonePoligono_Click);
            // 
            // BottoneRettangolo
            // 
            this.BottoneRettangolo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneRettangolo.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Quadrato.bmp"];
            this.BottoneRettangolo.Name = "BottoneRettangolo";
            this.BottoneRettangolo.Size = new System.Drawing.Size(23, 4);
            this.BottoneRettangolo.Text = "toolStripButton1";
            this.BottoneRettangolo.Click += new System.EventHandler(this.BottoneRettangolo_Click);
            // 
            // BottoneEllisse
            // 
            this.BottoneEllisse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneEllisse.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Cerchio.bmp"];
            this.BottoneEllisse.Name = "BottoneEllisse";
            this.BottoneEllisse.Size = new System.Drawing.Size(23, 4);
            this.BottoneEllisse.Text = "toolStripButton2";
            this.BottoneEllisse.Click += new System.EventHandler(this.BottoneEllisse_Click);
            // 
            // BottoneArco
            // 
            this.BottoneArco.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneArco.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Arco.bmp"];
            this.BottoneArco.Name = "BottoneArco";
            this.BottoneArco.Size = new System.Drawing.Size(23, 4);
            this.BottoneArco.Text = "toolStripButton1";
            this.BottoneArco.Click += new System.EventHandler(this.BottoneArco_Click);
            // 
            // BottoneSettoreCircolare
            // 
            this.BottoneSettoreCircolare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneSettoreCircolare.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Pie.bmp"];
            this.BottoneSettoreCircolare.Name = "BottoneSettoreCircolare";
            this.BottoneSettoreCircolare.Size = new System.Drawing.Size(23, 4);
            this.BottoneSettoreCircolare.Text = "toolStripButton2";
            this.BottoneSettoreCircolare.Click += new System.EventHandler(this.BottoneSettoreCircolare_Click);
            // 
            // BottoneBezier
            // 
            this.BottoneBezier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneBezier.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Bezier.bmp"];
            this.BottoneBezier.Name = "BottoneBezier";
            this.BottoneBezier.Size = new System.Drawing.Size(23, 4);
            this.BottoneBezier.Text = "toolStripButton1";
            this.BottoneBezier.Click += new System.EventHandler(this.BottoneBezier_Click);
            // 
            // BottoneTesto
            // 
            this.BottoneTesto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneTesto.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Testo.bmp"];
            this.BottoneTesto.Name = "BottoneTesto";
            this.BottoneTesto.Size = new System.Drawing.Size(23, 4);
            this.BottoneTesto.Text = "toolStripButton2";
            this.BottoneTesto.Click += new System.EventHandler(this.BottoneTesto_Click);
            //
            // BottoneDefinisciTesto
            //
            this.BottoneDefinisciTesto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneDefinisciTesto.Image = global::CalmeRex.Properties.Resources.DefChar;
            this.BottoneDefinisciTesto.Name = "BottoneTesto";
            this.BottoneDefinisciTesto.Size = new System.Drawing.Size(23, 4);
            this.BottoneDefinisciTesto.Text = "";
            this.BottoneDefinisciTesto.ToolTipText = "";
            this.BottoneDefinisciTesto.Click += new System.EventHandler(this.BottoneDefinisciTesto_Click);
            // 
            // BottoneHotSpot
            // 
            this.BottoneHotSpot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneHotSpot.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Hot_Spot.bmp"];
            this.BottoneHotSpot.Name = "BottoneHotSpot";
            this.BottoneHotSpot.Size = new System.Drawing.Size(23, 4);
            this.BottoneHotSpot.Text = "toolStripButton1";
            this.BottoneHotSpot.Click += new System.EventHandler(this.BottoneHotSpot_Click);
            // 
            // BottoneBitmap
            // 
            this.BottoneBitmap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneBitmap.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Esporta_DXF.bmp"];
            this.BottoneBitmap.Name = "BottoneBitmap";
            this.BottoneBitmap.Size = new System.Drawing.Size(23, 4);
            this.BottoneBitmap.Text = "toolStripButton1";
            this.BottoneBitmap.Click += new System.EventHandler(this.BottoneBitmap_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // BottoneZoomPiu
            // 
            this.BottoneZoomPiu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneZoomPiu.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Zoom_in.bmp"];
            this.BottoneZoomPiu.Name = "BottoneZoomPiu";
            this.BottoneZoomPiu.Size = new System.Drawing.Size(23, 4);
            this.BottoneZoomPiu.Text = "toolStripButton1";
            this.BottoneZoomPiu.Click += new System.EventHandler(this.BottoneZoomPiu_Click);
            // 
            // BottoneZoomMeno
            // 
            this.BottoneZoomMeno.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneZoomMeno.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Zoom_out.bmp"];
            this.BottoneZoomMeno.Name = "BottoneZoomMeno";
            this.BottoneZoomMeno.Size = new System.Drawing.Size(23, 4);
            this.BottoneZoomMeno.Text = "toolStripButton2";
            this.BottoneZoomMeno.Click += new System.EventHandler(this.BottoneZoomMeno_Click);
            // 
            // BottoneZoomUtente
            // 
            this.BottoneZoomUtente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneZoomUtente.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Zoom_finestra.bmp"];
            this.BottoneZoomUtente.Name = "BottoneZoomUtente";
            this.BottoneZoomUtente.Size = new System.Drawing.Size(23, 4);
            this.BottoneZoomUtente.Text = "toolStripButton3";
            this.BottoneZoomUtente.Click += new System.EventHandler(this.BottoneZoomUtente_Click);
            // 
            // BottoneZoomTutto
            // 
            this.BottoneZoomTutto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneZoomTutto.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Zoom_tutto.bmp"];
            this.BottoneZoomTutto.Name = "BottoneZoomTutto";
            this.BottoneZoomTutto.Size = new System.Drawing.Size(23, 4);
            this.BottoneZoomTutto.Text = "toolStripButton4";
            this.BottoneZoomTutto.Click += new System.EventHandler(this.BottoneZoomTutto_Click);
            // 
            // BottoneZoomSquadratura
            // 
            this.BottoneZoomSquadratura.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneZoomSquadratura.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Zoom_squadratura.bmp"];
            this.BottoneZoomSquadratura.Name = "BottoneZoomSquadratura";
            this.BottoneZoomSquadratura.Size = new System.Drawing.Size(23, 4);
            this.BottoneZoomSquadratura.Text = "toolStripButton4";
            this.BottoneZoomSquadratura.Click += new System.EventHandler(this.BottoneZoomSquadratura_Click);
            // 
            // BottoneZoom11
            // 
            this.BottoneZoom11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneZoom11.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Zoom_100.bmp"];
            this.BottoneZoom11.Name = "BottoneZoom11";
            this.BottoneZoom11.Size = new System.Drawing.Size(23, 4);
            this.BottoneZoom11.Text = "toolStripButton5";
            this.BottoneZoom11.Click += new System.EventHandler(this.BottoneZoom11_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 23);
            // 
            // BottoneSnapGriglia
            // 
            this.BottoneSnapGriglia.Checked = true;
            this.BottoneSnapGriglia.CheckState = CheckState.Checked;
            this.BottoneSnapGriglia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BottoneSnapGriglia.Image = CalmeRex.Classes.ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Griglia_Snap.bmp"];
            this.BottoneSnapGriglia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BottoneSnapGriglia.Name = "BottoneSnapGriglia";
            this.BottoneSnapGriglia.Size = new System.Drawing.Size(23, 20);
            this.BottoneSnapGriglia.Text = "toolStripButton1";
            this.BottoneSnapGriglia.Click += new System.EventHandler(this.BottoneSnapGriglia_Click);
            // 
            // CtrlComandiDisegno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pannelloComandi);
            this.Name = "CtrlComandiDisegno";
            this.Size = new System.Drawing.Size(730, 24);
            this.pannelloComandi.ResumeLayout(false);
            this.pannelloComandi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
