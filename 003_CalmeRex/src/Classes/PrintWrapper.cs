/*
 * Adapts a drawing to the .NET printing pipeline by subclassing PrintDocument. It wraps either a
 * raw MetaDraw control or a Disegno, and OnPrintPage renders one page from whichever is set. The
 * print options (fit to sheet, hiding labels, hot spots and SHS, grid, line scale) live in fields
 * set through properties, CopySettings or the FormPageSettingsEx dialog. ShowPreview and
 * ShowPrintDialog both end with the base class raising PrintPage, so preview and paper output
 * share the same rendering. In the Disegno path, the drawing's visibility and zoom are changed
 * only for the export and mostly restored afterward.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CalmeRex.Classes.Draw;
using BTIS.MetaDraw;

namespace CalmeRex.Classes
{
    /// <summary>
    /// Classe che gestisce la visualizzazione e la stampa di Metadraw
    /// </summary>
    public class PrintWrapper : PrintDocument
    {
        Disegno disegno;
        BTIS.MetaDraw.MetaDraw mdDisegno;
        bool bAdattaAlFoglio;
        bool bNascondiDesignazioni;
        bool bNascondiHotSpot;
        bool bNascondiSHS;
        bool bStampaGriglia;
        String sLineScale = "";
        /// <summary>
        /// Chooses which of the two source fields OnPrintPage uses; it is true only when the
        /// MetaDraw constructor was called.
        /// </summary>
        bool bMetaDraw;

        public bool AdattaAlFoglio { get { return bAdattaAlFoglio; } set { bAdattaAlFoglio = value; } }

        public bool NascondiEtichette { get { return bNascondiDesignazioni; } set { bNascondiDesignazioni = value; } }

        public bool NascondiHotSpot { get { return bNascondiHotSpot; } set { bNascondiHotSpot = value; } }

        public bool NascondiSHS { get { return bNascondiSHS; } set { bNascondiSHS = value; } }

        public bool StampaGriglia { get { return bStampaGriglia; } set { bStampaGriglia = value; } }

        public String LineScale { get { return sLineScale; } set { sLineScale = value; } }

        public PrintWrapper(BTIS.MetaDraw.MetaDraw _mdDisegno)
            : base()
        {
            // Default line scale is the text of the 1x entry, looked up under the key
            // "LineScale.MDLS_1x:testo" built from the enum name.
            this.sLineScale = ProgramHub.CommonDataItem("LineScale." + Enum.GetName(typeof(MDScalaLinee), MDScalaLinee.MDLS_1x) + ":testo");

            mdDisegno = _mdDisegno;
            this.bMetaDraw = true;
        }

        public PrintWrapper(Disegno _disegno)
            : base()
        {
            this.sLineScale = ProgramHub.CommonDataItem("LineScale." + Enum.GetName(typeof(MDScalaLinee), MDScalaLinee.MDLS_1x) + ":testo");

            disegno = _disegno;
            this.bMetaDraw = false;
        }

        /// <summary>
        /// Sets only the line scale; neither source drawing is assigned and bMetaDraw stays false.
        /// </summary>
        public PrintWrapper()
            : base()
        {
            this.sLineScale = ProgramHub.CommonDataItem("LineScale." + Enum.GetName(typeof(MDScalaLinee), MDScalaLinee.MDLS_1x) + ":testo");
        }

        /// <summary>
        /// Copies print options and page setup from another wrapper; a null source is ignored. One
        /// try covers all assignments, so if a page-setting assignment throws, the values copied
        /// before it stay and the rest are skipped without notice.
        /// </summary>
        public void CopySettings(PrintWrapper oPwFrom)
        {
            if (oPwFrom != null)
            {
                try
                {
                    this.bAdattaAlFoglio = oPwFrom.bAdattaAlFoglio;
                    this.bNascondiDesignazioni = oPwFrom.bNascondiDesignazioni;
                    this.bNascondiHotSpot = oPwFrom.bNascondiHotSpot;
                    this.bNascondiSHS = oPwFrom.bNascondiSHS;
                    this.bStampaGriglia = oPwFrom.bStampaGriglia;
                    this.LineScale = oPwFrom.LineScale;
                    // Page settings are copied value by value, so this document keeps its own
                    // DefaultPageSettings object and is not tied to the source's.
                    this.DefaultPageSettings.Landscape = oPwFrom.DefaultPageSettings.Landscape;
                    this.DefaultPageSettings.PrinterSettings.PrinterName = oPwFrom.DefaultPageSettings.PrinterSettings.PrinterName;
                    this.DefaultPageSettings.PaperSize = oPwFrom.DefaultPageSettings.PaperSize;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Mostra la preview di stampa
        /// </summary>
        public void ShowPreview()
        {
            // The preview proceeds only if the configured printer name matches one of the
            // installed printers exactly.
            bool findPrinter = false;
            foreach (String lStr in PrinterSettings.InstalledPrinters)
            {
                if (PrinterSettings.PrinterName.Equals(lStr))
                {
                    findPrinter = true;
                    break;
                }
            }
            // When the printer is not found, a localized warning is shown and the method returns
            // without any preview.
            if (!findPrinter)
            {
                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ImpostazioniStampante:testo"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (PrintPreviewDialog oPreview = new PrintPreviewDialog())
            {

                // The preview dialog prints this document into its preview surface, which raises
                // OnPrintPage below.
                oPreview.Document = this;
                oPreview.ShowDialog();
                // Mono leaves the preview's print controller on the document; the next preview or print needs its own.
                this.PrintController = new StandardPrintController();

            }
        }

        /// <summary>
        /// Mostra la finestra di dialogo per l'impostazione delle stampante
        /// </summary>
        public void ShowPageSettings()
        {
            using (Forms.FormPageSettingsEx oFrmPaperOpt = new Forms.FormPageSettingsEx(this))
            {
                // The options are read back from the form however the dialog was closed, since its
                // result is not checked.
                oFrmPaperOpt.ShowDialog();

                this.bAdattaAlFoglio = oFrmPaperOpt.AdattaAlFoglio;
                this.bNascondiDesignazioni = oFrmPaperOpt.NascondiEtichette;
                this.bNascondiHotSpot = oFrmPaperOpt.NascondiHotSpot;
                this.bNascondiSHS = oFrmPaperOpt.NascondiSHS;
                this.bStampaGriglia = oFrmPaperOpt.StampaGriglia;
                this.sLineScale = oFrmPaperOpt.LineScale;
            }
        }

        /// <summary>
        /// Mostra una finestra di setup classica del sistema
        /// </summary>
        public void ShowLegacyPageSettings()
        {
            using (PageSetupDialog dlgPage = new PageSetupDialog())
            {
                // The dialog receives the document's current page settings; they are reassigned
                // only when the user confirms with OK.
                PageSettings pgSettings = DefaultPageSettings;
                dlgPage.PageSettings = pgSettings;
                if (dlgPage.ShowDialog() == DialogResult.OK)
                    this.DefaultPageSettings = dlgPage.PageSettings;
            }
        }

        /// <summary>
        /// Mostra la finestra di dialogo per la stampa
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowPrintDialog()
        {
            DialogResult dlgRes = System.Windows.Forms.DialogResult.None;
            using (System.Windows.Forms.PrintDialog dlgPrint = new System.Windows.Forms.PrintDialog())
            {
                // Paper size and orientation are copied into the printer settings before the
                // dialog opens, so it shows the document's current page setup.
                dlgPrint.PrinterSettings = this.PrinterSettings;
                dlgPrint.PrinterSettings.DefaultPageSettings.PaperSize = DefaultPageSettings.PaperSize;
                dlgPrint.PrinterSettings.DefaultPageSettings.Landscape = DefaultPageSettings.Landscape;
                dlgPrint.Document = this;
                dlgRes = dlgPrint.ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    this.PrinterSettings = dlgPrint.PrinterSettings;
                    this.DefaultPageSettings.PaperSize = dlgPrint.PrinterSettings.DefaultPageSettings.PaperSize;
                    this.DefaultPageSettings.Landscape = dlgPrint.PrinterSettings.DefaultPageSettings.Landscape;

                    // On OK the new settings are copied back and printing starts at once; the
                    // dialog result is returned either way.
                    this.Print();
                }
            }
            return dlgRes;
        }

        /// <summary>
        /// Renders the single page of the job; HasMorePages is never set, so each print or preview
        /// produces exactly one page.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs ev)
        {
            if (bMetaDraw)
            {
                // Selects the CurrentDC3 handle and widens the clip to the whole client area, so
                // the entire control is exported, scaled to fit and in landscape.
                mdDisegno.Current = ObjHandle.CurrentDC3;
                mdDisegno.ClipTop = 0;
                mdDisegno.ClipLeft = 0;
                mdDisegno.ClipWidth = mdDisegno.ClientWidth;
                mdDisegno.ClipHeight = mdDisegno.ClientHeight;
                mdDisegno.ExportOptions = (ExportFlags.ExportScaleToFit | ExportFlags.ExportClipped | ExportFlags.ExportLandscape | ExportFlags.ExportUnits);

                mdDisegno.ExportDC(ev.Graphics);
            }
            else
            {
                // The zoom is saved because fitting to the sheet calls Zoom(MDZ_Print), which
                // changes it.
                float _zoomFactor = disegno.PannelloMetaDraw.ZoomFactor;

                Single fLineScale = Utils.TextUtils.fGetFloatMoltiplicatorFromString(this.LineScale);

                // All layers are shown and MetaDraw objects hidden, then labels, hot spots and SHS
                // are hidden only if the matching option is set.
                disegno.MostraTuttiILayer();
                disegno.VisibilitaOggettiMD(false);
                if (bNascondiDesignazioni)
                    disegno.VisibilitaDesignazioni(false);
                if (bNascondiHotSpot)
                    disegno.VisibilitaHotSpot(false);
                if (bNascondiSHS)
                    disegno.VisibilitaSHS(false);
                if (!bStampaGriglia)
                    disegno.NascondiGriglia(false);
                // Assigning instead of OR-ing resets the flags on every page, so ScaleToFit added
                // for an earlier fitted print cannot carry over.
                disegno.PannelloMetaDraw.ExportOptions = ExportFlags.ExportClipped;

                if (bAdattaAlFoglio)
                {
                    disegno.Zoom(MDZoom.MDZ_Print);
                    disegno.PannelloMetaDraw.ExportOptions |= ExportFlags.ExportScaleToFit;
                }


                disegno.PannelloMetaDraw.Current = ObjHandle.CurrentDC3;
                disegno.PannelloMetaDraw.ExportDC(ev.Graphics);

                // The restore steps repeat the same conditions, so only what was hidden is turned
                // back on; layers made visible by MostraTuttiILayer stay visible.
                if (bNascondiDesignazioni)
                    disegno.VisibilitaDesignazioni(true);
                if (bNascondiHotSpot)
                    disegno.VisibilitaHotSpot(true);
                if (bNascondiSHS)
                    disegno.VisibilitaSHS(true);
                if (!bStampaGriglia)
                    disegno.NascondiGriglia(true);
                disegno.VisibilitaOggettiMD(true);

                // The zoom is restored only when it was changed for fitting.
                if (bAdattaAlFoglio)
                    disegno.PannelloMetaDraw.ZoomFactor = _zoomFactor;
            }
        }
    }
}
