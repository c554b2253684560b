/*
 * Edits the print settings of a PrintWrapper passed to the constructor. The constructor fills the
 * printer list and selects the wrapper's current printer, which fires
 * cbbStampante_SelectedIndexChanged to rebuild the paper list for that printer. On Load,
 * AggiornaDatiStampa copies the wrapper's flags, orientation and line scale into the controls.
 * Printer, paper and orientation changes are written into the wrapper's settings as soon as the
 * controls change. The check-box options are not written back by this form; the caller reads them
 * through the read-only properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
    /// <summary>
    /// Description of FormPageSettingsEx.
    /// </summary>
    /// 
    public class FormPageSettingsEx : Form
    {
        #region Public Properties

        public bool AdattaAlFoglio
        {
            get { return chkAdatta.Checked; }
        }

        public bool NascondiEtichette
        {
            get { return chkNascondiEtichette.Checked; }
        }

        public bool NascondiHotSpot
        {
            get { return chkNascondiHotspot.Checked; }
        }

        public bool NascondiSHS
        {
            get { return chkNascondiSHS.Checked; }
        }

        public bool StampaGriglia
        {
            get { return chkStampaGriglia.Checked; }
        }

        /// <summary>
        /// Reads cboScalaSpessore, which the designer keeps hidden and disabled, so its value is
        /// whatever AggiornaDatiStampa selected from pw.LineScale; an item must be selected.
        /// </summary>
        public string LineScale
        {
            get { return cboScalaSpessore.SelectedItem.ToString(); }
        }

        public string SelectedPrinter
        {
            get { return cbbStampante.SelectedItem.ToString(); }
        }

        /// <summary>
        /// Looks up the chosen paper name in lPaperSizes, so a paper must be selected.
        /// </summary>
        public PaperSize SelectedPaper
        {
            get { return lPaperSizes[cbbFormatoStampa.SelectedItem.ToString()];}
        }
        #endregion

        #region Private Members variables


        /// <summary>
        /// Wrapper whose PrinterSettings and DefaultPageSettings are changed directly by the
        /// handlers below.
        /// </summary>
        private PrintWrapper pw;
        /// <summary>
        /// Maps paper name to PaperSize for the current printer. It is rebuilt on every printer
        /// change, and its keys, in sorted order, are exactly the items of cbbFormatoStampa.
        /// </summary>
        private SortedList<string, PaperSize> lPaperSizes;
        #endregion

        #region Constructor

        public FormPageSettingsEx(PrintWrapper _pw)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            LoadLanguage();
            // pw and lPaperSizes must be assigned before the printer is selected below, because
            // that selection runs cbbStampante_SelectedIndexChanged, which uses both.
            pw = _pw;
            lPaperSizes = new SortedList<string, PaperSize>();            

            foreach (string stampante in PrinterSettings.InstalledPrinters)
            {
                cbbStampante.Items.Add(stampante);
            }
            // If the wrapper's printer is not installed, nothing is selected and the paper list
            // stays empty until the user picks a printer.
            if (cbbStampante.Items.Contains(pw.PrinterSettings.PrinterName))
            {
                cbbStampante.SelectedIndex = cbbStampante.Items.IndexOf(pw.PrinterSettings.PrinterName);
            }

            //
            // Loads the lineScale
            //

            foreach(object key in ProgramHub.LineScale.Keys)
            {
                // Each LineScale value is added as its string form.
                cboScalaSpessore.Items.Add(ProgramHub.LineScale[key].ToString());
            }

        }
        #endregion

        #region Public Members methods

        #endregion

        #region Private Members methods

        void LoadLanguage()
        {
            groupFormatoPagina.Text = ProgramHub.LanguageItem("FormPageSettings.groupFormatoPagina:Testo");
            radVerticale.Text	= ProgramHub.LanguageItem("FormPageSettings.radVerticale:Testo");
            radOrizzontale.Text = ProgramHub.LanguageItem("FormPageSettings.radOrizzontale:Testo");
            lblOrientamento.Text = ProgramHub.LanguageItem("FormPageSettings.lblOrientamento:Testo");
            groupOpzioni.Text = ProgramHub.LanguageItem("FormPageSettings.groupOpzioni:Testo");
            chkStampaGriglia.Text = ProgramHub.LanguageItem("FormPageSettings.chkStampaGriglia:Testo");
            chkNascondiHotspot.Text = ProgramHub.LanguageItem("FormPageSettings.chkNascondiHotspot:Testo");
            chkNascondiSHS.Text = ProgramHub.LanguageItem("FormPageSettings.chkNascondiSHS:Testo");
            chkNascondiEtichette.Text = ProgramHub.LanguageItem("FormPageSettings.chkNascondiEtichette:Testo");
            chkAdatta.Text = ProgramHub.LanguageItem("FormPageSettings.chkAdatta:Testo");
            btnOk.Text = ProgramHub.LanguageItem("CommonText.Ok:testo");
            Text = ProgramHub.LanguageItem("FormPageSettings:Testo");
            lblScalaSpessore.Text = ProgramHub.LanguageItem("FormPageSettings.lblScalaSpessore:Testo");
        }

        #endregion		

        void FormPageSettingsEx_Load(object sender, EventArgs e)
        {
            AggiornaDatiStampa();
        }

        /// <summary>
        /// Each radio assignment fires checkOrientamento_Change, which writes the orientation back
        /// to pw, so the wrapper stays consistent while the controls are filled.
        /// </summary>
        void AggiornaDatiStampa()
        {
            radOrizzontale.Checked = pw.DefaultPageSettings.Landscape;
            radVerticale.Checked = !pw.DefaultPageSettings.Landscape;
            chkAdatta.Checked = pw.AdattaAlFoglio;
            chkNascondiEtichette.Checked = pw.NascondiEtichette;
            chkNascondiHotspot.Checked = pw.NascondiHotSpot;
            chkNascondiSHS.Checked = pw.NascondiSHS;
            chkStampaGriglia.Checked = pw.StampaGriglia;
            cboScalaSpessore.SelectedItem = pw.LineScale;
        }
        void btnModifica_Click(object sender, EventArgs e)
        {
            // After the page settings dialog returns, the controls are reloaded from the wrapper
            // to show any changes made there.
            pw.ShowLegacyPageSettings();
            AggiornaDatiStampa();
        }
        void btnOk_Click(object sender, EventArgs e)
        {
            
            Close();
            // Orientation and paper are copied from the controls once more; the paper is copied
            // only if a name is selected.
            pw.DefaultPageSettings.Landscape = radOrizzontale.Checked;
            if(cbbFormatoStampa.SelectedItem !=null)
                pw.DefaultPageSettings.PaperSize	 = lPaperSizes[cbbFormatoStampa.SelectedItem.ToString()];	
        }
        /// <summary>
        /// Switches the wrapper to the chosen printer and rebuilds the paper list from that
        /// printer's sizes.
        /// </summary>
        void cbbStampante_SelectedIndexChanged(object sender, EventArgs e)
        {
            pw.PrinterSettings.PrinterName = cbbStampante.SelectedItem.ToString();
            cbbFormatoStampa.Items.Clear();
            lPaperSizes.Clear();

            foreach (PaperSize formato in pw.PrinterSettings.PaperSizes)
            {
                // If the printer reports two sizes with the same name, only the first is kept.
                if (!lPaperSizes.ContainsKey(formato.PaperName))
                    lPaperSizes.Add(formato.PaperName, formato);
            }


            // SortedList enumerates by key, so the combo lists paper names in sorted order and not
            // in driver order.
            foreach (KeyValuePair<string, PaperSize> kp in lPaperSizes) 
            {
                cbbFormatoStampa.Items.Add(kp.Key);
            }
            // Keeps the wrapper's paper if the new printer offers one with the same name;
            // otherwise it falls back to the printer's default paper. Either selection fires
            // cbbFormatoStampa_SelectedIndexChanged, which writes the paper into pw again.
            if(cbbFormatoStampa.Items.Contains(pw.DefaultPageSettings.PaperSize.PaperName))
                cbbFormatoStampa.SelectedIndex = cbbFormatoStampa.Items.IndexOf(pw.DefaultPageSettings.PaperSize.PaperName);
            else
            {
                pw.DefaultPageSettings.PaperSize = pw.PrinterSettings.DefaultPageSettings.PaperSize;
                cbbFormatoStampa.SelectedItem = pw.PrinterSettings.DefaultPageSettings.PaperSize.PaperName;
            }
            
            // The orientation radios are reloaded from the wrapper after the printer switch.
            radOrizzontale.Checked = pw.DefaultPageSettings.Landscape;
            radVerticale.Checked = !pw.DefaultPageSettings.Landscape;
        }

        /// <summary>
        /// Both radios share this handler, and it fires for the one being unchecked as well as the
        /// one being checked; each call writes radOrizzontale's state.
        /// </summary>
        void checkOrientamento_Change(object sender, EventArgs e)
        {
            pw.DefaultPageSettings.Landscape = radOrizzontale.Checked;
        }

        void cbbFormatoStampa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected name always comes from lPaperSizes' own keys, so the lookup finds an
            // entry.
            pw.DefaultPageSettings.PaperSize = lPaperSizes[cbbFormatoStampa.SelectedItem.ToString()];                
        }

		#region Generated part
		
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupFormatoPagina = new System.Windows.Forms.GroupBox();
            this.radVerticale = new System.Windows.Forms.RadioButton();
            this.radOrizzontale = new System.Windows.Forms.RadioButton();
            this.cbbFormatoStampa = new System.Windows.Forms.ComboBox();
            this.cbbStampante = new System.Windows.Forms.ComboBox();
            this.lblOrientamento = new System.Windows.Forms.Label();
            this.groupOpzioni = new System.Windows.Forms.GroupBox();
            this.chkStampaGriglia = new System.Windows.Forms.CheckBox();
            this.chkNascondiHotspot = new System.Windows.Forms.CheckBox();
            this.chkNascondiEtichette = new System.Windows.Forms.CheckBox();
            this.chkAdatta = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.chkNascondiSHS = new System.Windows.Forms.CheckBox();
            this.cboScalaSpessore = new System.Windows.Forms.ComboBox();
            this.lblScalaSpessore = new System.Windows.Forms.Label();
            this.groupFormatoPagina.SuspendLayout();
            this.groupOpzioni.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupFormatoPagina
            // 
            this.groupFormatoPagina.Controls.Add(this.radVerticale);
            this.groupFormatoPagina.Controls.Add(this.radOrizzontale);
            this.groupFormatoPagina.Controls.Add(this.cbbFormatoStampa);
            this.groupFormatoPagina.Controls.Add(this.cbbStampante);
            this.groupFormatoPagina.Controls.Add(this.lblOrientamento);
            this.groupFormatoPagina.Location = new System.Drawing.Point(4, 4);
            this.groupFormatoPagina.Name = "groupFormatoPagina";
            this.groupFormatoPagina.Size = new System.Drawing.Size(280, 100);
            this.groupFormatoPagina.TabIndex = 0;
            this.groupFormatoPagina.TabStop = false;
            this.groupFormatoPagina.Text = "Formato Pagina";
            // 
            // radVerticale
            // 
            this.radVerticale.AutoSize = true;
            this.radVerticale.Location = new System.Drawing.Point(186, 73);
            this.radVerticale.Name = "radVerticale";
            this.radVerticale.Size = new System.Drawing.Size(66, 17);
            this.radVerticale.TabIndex = 9;
            this.radVerticale.TabStop = true;
            this.radVerticale.Text = "Verticale";
            this.radVerticale.UseVisualStyleBackColor = true;
            this.radVerticale.CheckedChanged += new System.EventHandler(this.checkOrientamento_Change);
            // 
            // radOrizzontale
            // 
            this.radOrizzontale.AutoSize = true;
            this.radOrizzontale.Location = new System.Drawing.Point(95, 73);
            this.radOrizzontale.Name = "radOrizzontale";
            this.radOrizzontale.Size = new System.Drawing.Size(77, 17);
            this.radOrizzontale.TabIndex = 8;
            this.radOrizzontale.TabStop = true;
            this.radOrizzontale.Text = "Orizzontale";
            this.radOrizzontale.UseVisualStyleBackColor = true;
            this.radOrizzontale.CheckedChanged += new System.EventHandler(this.checkOrientamento_Change);
            // 
            // cbbFormatoStampa
            // 
            this.cbbFormatoStampa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFormatoStampa.FormattingEnabled = true;
            this.cbbFormatoStampa.Location = new System.Drawing.Point(11, 46);
            this.cbbFormatoStampa.Name = "cbbFormatoStampa";
            this.cbbFormatoStampa.Size = new System.Drawing.Size(260, 21);
            this.cbbFormatoStampa.TabIndex = 7;
            this.cbbFormatoStampa.SelectedIndexChanged += new System.EventHandler(this.cbbFormatoStampa_SelectedIndexChanged);
            // 
            // cbbStampante
            // 
            this.cbbStampante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbStampante.FormattingEnabled = true;
            this.cbbStampante.Location = new System.Drawing.Point(11, 19);
            this.cbbStampante.Name = "cbbStampante";
            this.cbbStampante.Size = new System.Drawing.Size(260, 21);
            this.cbbStampante.TabIndex = 6;
            this.cbbStampante.SelectedIndexChanged += new System.EventHandler(this.cbbStampante_SelectedIndexChanged);
            // 
            // lblOrientamento
            // 
            this.lblOrientamento.AutoSize = true;
            this.lblOrientamento.Location = new System.Drawing.Point(8, 75);
            this.lblOrientamento.Name = "lblOrientamento";
            this.lblOrientamento.Size = new System.Drawing.Size(70, 13);
            this.lblOrientamento.TabIndex = 1;
            this.lblOrientamento.Text = "Orientamento";
            // 
            // groupOpzioni
            // 
            this.groupOpzioni.Controls.Add(this.lblScalaSpessore);
            this.groupOpzioni.Controls.Add(this.cboScalaSpessore);
            this.groupOpzioni.Controls.Add(this.chkNascondiSHS);
            this.groupOpzioni.Controls.Add(this.chkStampaGriglia);
            this.groupOpzioni.Controls.Add(this.chkNascondiHotspot);
            this.groupOpzioni.Controls.Add(this.chkNascondiEtichette);
            this.groupOpzioni.Controls.Add(this.chkAdatta);
            this.groupOpzioni.Location = new System.Drawing.Point(4, 110);
            this.groupOpzioni.Name = "groupOpzioni";
            this.groupOpzioni.Size = new System.Drawing.Size(279, 180);
            this.groupOpzioni.TabIndex = 1;
            this.groupOpzioni.TabStop = false;
            this.groupOpzioni.Text = "Opzioni";
            // 
            // chkStampaGriglia
            // 
            this.chkStampaGriglia.AutoSize = true;
            this.chkStampaGriglia.Location = new System.Drawing.Point(11, 111);
            this.chkStampaGriglia.Name = "chkStampaGriglia";
            this.chkStampaGriglia.Size = new System.Drawing.Size(94, 17);
            this.chkStampaGriglia.TabIndex = 3;
            this.chkStampaGriglia.Text = "Stampa Griglia";
            this.chkStampaGriglia.UseVisualStyleBackColor = true;
            // 
            // chkNascondiHotspot
            // 
            this.chkNascondiHotspot.AutoSize = true;
            this.chkNascondiHotspot.Location = new System.Drawing.Point(11, 65);
            this.chkNascondiHotspot.Name = "chkNascondiHotspot";
            this.chkNascondiHotspot.Size = new System.Drawing.Size(181, 17);
            this.chkNascondiHotspot.TabIndex = 2;
            this.chkNascondiHotspot.Text = "Nascondi HotSpot e connessioni";
            this.chkNascondiHotspot.UseVisualStyleBackColor = true;
            // 
            // chkNascondiEtichette
            // 
            this.chkNascondiEtichette.AutoSize = true;
            this.chkNascondiEtichette.Location = new System.Drawing.Point(11, 42);
            this.chkNascondiEtichette.Name = "chkNascondiEtichette";
            this.chkNascondiEtichette.Size = new System.Drawing.Size(134, 17);
            this.chkNascondiEtichette.TabIndex = 1;
            this.chkNascondiEtichette.Text = "Nascondi Designazioni";
            this.chkNascondiEtichette.UseVisualStyleBackColor = true;
            // 
            // chkAdatta
            // 
            this.chkAdatta.AutoSize = true;
            this.chkAdatta.Location = new System.Drawing.Point(11, 19);
            this.chkAdatta.Name = "chkAdatta";
            this.chkAdatta.Size = new System.Drawing.Size(96, 17);
            this.chkAdatta.TabIndex = 0;
            this.chkAdatta.Text = "Adatta al foglio";
            this.chkAdatta.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(200, 296);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkNascondiSHS
            // 
            this.chkNascondiSHS.AutoSize = true;
            this.chkNascondiSHS.Location = new System.Drawing.Point(11, 88);
            this.chkNascondiSHS.Name = "chkNascondiSHS";
            this.chkNascondiSHS.Size = new System.Drawing.Size(147, 17);
            this.chkNascondiSHS.TabIndex = 4;
            this.chkNascondiSHS.Text = "Nascondi HotSpot simboli";
            this.chkNascondiSHS.UseVisualStyleBackColor = true;
            // 
            // cboScalaSpessore
            // 
            this.cboScalaSpessore.FormattingEnabled = true;
            this.cboScalaSpessore.Location = new System.Drawing.Point(121, 143);
            this.cboScalaSpessore.Name = "cboScalaSpessore";
            this.cboScalaSpessore.Size = new System.Drawing.Size(71, 21);
            this.cboScalaSpessore.TabIndex = 5;
            this.cboScalaSpessore.Visible = false;
            this.cboScalaSpessore.Enabled = false;
            // 
            // lblScalaSpessore
            // 
            this.lblScalaSpessore.AutoSize = true;
            this.lblScalaSpessore.Location = new System.Drawing.Point(8, 146);
            this.lblScalaSpessore.Name = "lblScalaSpessore";
            this.lblScalaSpessore.Size = new System.Drawing.Size(104, 13);
            this.lblScalaSpessore.TabIndex = 6;
            this.lblScalaSpessore.Text = "Scala spessore linee";
            this.lblScalaSpessore.Visible = false;
            // 
            // FormPageSettingsEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(287, 327);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupOpzioni);
            this.Controls.Add(this.groupFormatoPagina);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPageSettingsEx";
            this.ShowInTaskbar = false;
            this.Text = "FormPrinterSettingsEx";
            this.Load += new System.EventHandler(this.FormPageSettingsEx_Load);
            this.groupFormatoPagina.ResumeLayout(false);
            this.groupFormatoPagina.PerformLayout();
            this.groupOpzioni.ResumeLayout(false);
            this.groupOpzioni.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private GroupBox groupFormatoPagina;
        private GroupBox groupOpzioni;
        private Label lblOrientamento;
        private CheckBox chkNascondiHotspot;
        private CheckBox chkNascondiEtichette;
        private CheckBox chkAdatta;
        private Button btnOk;
        private ComboBox cbbStampante;
        private ComboBox cbbFormatoStampa;
        private RadioButton radVerticale;
        private RadioButton radOrizzontale;
        private CheckBox chkStampaGriglia;
        private CheckBox chkNascondiSHS;
        private Label lblScalaSpessore;
        private ComboBox cboScalaSpessore;

		#endregion
	}
}
