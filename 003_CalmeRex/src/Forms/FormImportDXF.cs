/*
 * Loads a DXF drawing into a hidden MetaDraw control, reads its paper bounds, and lets the user
 * pick a new size either as horizontal and vertical dimensions or as a scale factor. The
 * constructor loads the picture and stores the object handle and bounds. The Shown handler then
 * derives the aspect ratio and default sizes. OK computes and range-checks the new size and writes
 * it back to the same object. Callers read Ok and DxfSize after the dialog closes.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BTIS.MetaDraw;
using CalmeRex.Classes;
using CalmeRex.Properties;
using Label = System.Windows.Forms.Label;
using CalmeRex.Classes.Draw;

#endregion

namespace CalmeRex.Forms
{
    public class FormImportDXF : Form
    {

        #region private

        /// <summary>
        /// Paper-coordinate bounds of the loaded object. Shown reads them to get the ratio, and OK
        /// replaces only their Size, so the location is kept.
        /// </summary>
        private Rectangle dxfBounds;
        private ObjHandle ohDxf;
        private Size dxfSize;
        /// <summary>
        /// Width divided by height, used to keep the two size fields in proportion; bounds of
        /// 400x200 give 2, so horizontal 100 yields vertical 50.
        /// </summary>
        private Double ratio;
        /// <summary>
        /// Flipped on each checkbox change rather than read from chbLink, so it matches the box
        /// only because both start true.
        /// </summary>
        private bool link;
        
        private IContainer components;
        private Button btnOk;
        private Button btnAnnulla;
        private Label lblVertical;
        private NumericUpDown numVerticalSize;
        private Label lblHorizontal;
        private NumericUpDown numHorizontalSize;
        private CheckBox chbLink;
        private NumericUpDown numScala;
        private GroupBox groupScala;
        private RadioButton radScala;
        private GroupBox groupDimensioni;
        private RadioButton radDimensioni;
        /// <summary>
        /// True only after a successful load or a successful OK; every other exit path leaves it
        /// false.
        /// </summary>
        private bool ok;
        private MetaDraw preview;

        #endregion

        #region Public properties

        public bool Ok
        {
            get
            {
                return ok;
            }
        }

        public Size DxfSize
        {
            get
            {
                return dxfSize;
            }
        } 

        #endregion

        #region Costruttore

        public FormImportDXF(string _fileName)
        {
            InitializeComponent();

            link = true;
            groupDimensioni.Text = ProgramHub.LanguageItem("CommonText.Dimensioni:testo");
            groupScala.Text = ProgramHub.LanguageItem("CommonText.Scala:testo");
            lblHorizontal.Text = ProgramHub.LanguageItem("CommonText.Orizzontale:testo");
            lblVertical.Text = ProgramHub.LanguageItem("CommonText.Verticale:testo");
            radDimensioni.Text = ProgramHub.LanguageItem("CommonText.Dimensioni:testo");
            radScala.Text = ProgramHub.LanguageItem("CommonText.Scala:testo");
            btnOk.Text = ProgramHub.LanguageItem("CommonText.Ok:testo");
            btnAnnulla.Text = ProgramHub.LanguageItem("CommonText.Annulla:testo");
            // ScaleUnits is copied from the main drawing panel so the bounds read here use the
            // same units as the drawing.
            preview.Clear();
            preview.ScaleUnits = ProgramHub.DisegnoCorrente.PannelloMetaDraw.ScaleUnits;
            preview.EditFlags = 0;
            preview.Current = ObjHandle.OH_EDIT;


            try
            {
                // When the unit check fails nothing is loaded and no message is shown; dxfBounds
                // stays empty, so Shown then closes with the zero-size alert.
                if (ProgramHub.bCheckDXFUnit(_fileName))
                {
                      

                    preview.LoadPicture(ProgramHub.DisegnoCorrente.sDxfFullPath, PictureSource.PS_FILE);
                    preview.Current = ObjHandle.OH_EDIT;
                    // The handle is kept so OK can re-target this object after the user has edited
                    // the fields.
                    ohDxf = preview.Current;
                    dxfBounds = preview.ObjGetBounds(CoordType.CO_PAPER);
                    ok = true;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ProgramHub.LanguageItem("MessageBox.importazioneProblemi:testo"), ProgramHub.LanguageItem("MessageBox.caption:attenzione"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ok = false;
            }
        } 
        #endregion

        #region Controllo Messaggi dei Controlli

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Cleared first so a rejected size returns with Ok false and the dialog still open.
            ok = false;
            double kScala = 1;

            Int64 newHeight = 0,
                newWidth = 0;

            if (radDimensioni.Checked)
            {
                // Dimension mode converts the typed values with the current drawing's UnitaMD and
                // Ratio factors.
                newWidth = Convert.ToInt64(Decimal.ToDouble(numHorizontalSize.Value) * ProgramHub.DisegnoCorrente.UnitaMD * ProgramHub.DisegnoCorrente.Ratio);
                newHeight = Convert.ToInt64(Decimal.ToDouble(numVerticalSize.Value) * ProgramHub.DisegnoCorrente.UnitaMD * ProgramHub.DisegnoCorrente.Ratio);
            }
            else
            {

                // Scale mode multiplies the loaded bounds; 400x200 at scale 2.5 gives 1000x500.
                // kScala is fixed at 1, so the division has no effect.
                newHeight = Convert.ToInt64(dxfBounds.Height * Convert.ToDouble(numScala.Value) / kScala);
                newWidth = Convert.ToInt64(dxfBounds.Width * Convert.ToDouble(numScala.Value) / kScala);

            }

              // Each side must be between 1 and 120000, which also keeps the int casts below in
              // range.
              if (newHeight > 120000 ||newWidth>120000 ||newHeight<1||newWidth<1)
            {
                ProgramHub.Alert ("MessageBox.importazioneDXFFuoriDalFoglio:testo",MDMessagebox.MDM_Error);
                return;
            }
       

            dxfSize = new Size((int)newWidth, (int)newHeight);
            dxfBounds.Size = dxfSize;
            preview.Current = ohDxf;
            preview.ObjSetBounds(dxfBounds, CoordType.CO_PAPER);

            ok = true;
            Close();
        }

        private void chbLink_CheckedChanged(object sender, EventArgs e)
        {
            link = !link;
        }

        private void numHorizontalSize_ValueChanged(object sender, EventArgs e)
        {
            // The result is clamped to Maximum (1200). With ratio 0.5, horizontal 800 would give
            // vertical 1600, which is clamped to 1200. That change fires the vertical handler,
            // which pulls horizontal back to 600, and the loop then stops because 1200 no longer
            // changes.
            if (link)
                numVerticalSize.Value = Math.Min(numVerticalSize.Maximum, Convert.ToDecimal(Decimal.ToDouble(numHorizontalSize.Value) / ratio));
        }

        private void numVerticalSize_ValueChanged(object sender, EventArgs e)
        {
            if (link)
                numHorizontalSize.Value = Math.Min(numHorizontalSize.Maximum, Convert.ToDecimal(Decimal.ToDouble(numVerticalSize.Value) * ratio));
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            ok = false;
            Close();
        }

        private void FormImportDXF_Shown(object sender, EventArgs e)
        {
            // Also covers a failed load, where the bounds were never set.
            if (dxfBounds.Width == 0 || dxfBounds.Height == 0)
            {
                ProgramHub.Alert("MessageBox.importazioneDXFDimensioneZero:testo", MDMessagebox.MDM_Error);
                ok = false;
                Close();
                return;
            }

            ratio = (double)dxfBounds.Width / (double)dxfBounds.Height;

            if (Double.IsInfinity(ratio))
                ratio = 1;

            // Picks the default width from the drawing's unit setting: 100 when it is 0, otherwise
            // 1.
            if ((byte)ProgramHub.DisegnoCorrente.UnitaMisura == 0)
                numHorizontalSize.Value = Convert.ToDecimal(100); 
            else
                numHorizontalSize.Value = Convert.ToDecimal(1); 

            // Set explicitly because ValueChanged does not fire if the horizontal value was
            // already equal to the default.
            numVerticalSize.Value = Math.Min(numVerticalSize.Maximum, Convert.ToDecimal(Decimal.ToDouble(numHorizontalSize.Value) / ratio));

            // Checking this runs radDimensioni_CheckedChanged, which enables the size fields.
            radDimensioni.Checked = true; 
         }

        private void radDimensioni_CheckedChanged(object sender, EventArgs e)
        {
            if (!radDimensioni.Checked)
                return;

            // The two radio buttons sit in different group boxes, so each handler must uncheck the
            // other itself.
            radScala.Checked = numScala.Enabled = false;
            numHorizontalSize.Enabled = numVerticalSize.Enabled = true;
        }

        private void radScala_CheckedChanged(object sender, EventArgs e)
        {
            if (!radScala.Checked)
                return;

            radDimensioni.Checked = numHorizontalSize.Enabled = numVerticalSize.Enabled = false;
            numScala.Enabled = true;
        } 

        #endregion

        #region Autogenerated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            bool done = false;
            // Calls base.Dispose repeatedly, discarding any exception, until one call completes.
            while (!done)
            {
                try
                {
                    base.Dispose(disposing);
                    done = true;
                }
                catch (Exception ) { }
            }
        }

        /// <summary>
        /// Size fields allow two decimals, step 0.1 and a maximum of 1200. Scale allows 0.01 to
        /// 1600 and defaults to 1. The preview control is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImportDXF));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.lblVertical = new System.Windows.Forms.Label();
            this.numVerticalSize = new System.Windows.Forms.NumericUpDown();
            this.lblHorizontal = new System.Windows.Forms.Label();
            this.numHorizontalSize = new System.Windows.Forms.NumericUpDown();
            this.chbLink = new System.Windows.Forms.CheckBox();
            this.numScala = new System.Windows.Forms.NumericUpDown();
            this.groupScala = new System.Windows.Forms.GroupBox();
            this.radScala = new System.Windows.Forms.RadioButton();
            this.groupDimensioni = new System.Windows.Forms.GroupBox();
            this.radDimensioni = new System.Windows.Forms.RadioButton();
            this.preview = new BTIS.MetaDraw.MetaDraw();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScala)).BeginInit();
            this.groupScala.SuspendLayout();
            this.groupDimensioni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(49, 171);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(74, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Location = new System.Drawing.Point(139, 171);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(74, 23);
            this.btnAnnulla.TabIndex = 7;
            this.btnAnnulla.TabStop = false;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // lblVertical
            // 
            this.lblVertical.AutoSize = true;
            this.lblVertical.Location = new System.Drawing.Point(6, 69);
            this.lblVertical.Name = "lblVertical";
            this.lblVertical.Size = new System.Drawing.Size(48, 13);
            this.lblVertical.TabIndex = 11;
            this.lblVertical.Text = "Verticale";
            // 
            // numVerticalSize
            // 
            this.numVerticalSize.DecimalPlaces = 2;
            this.numVerticalSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numVerticalSize.Location = new System.Drawing.Point(93, 67);
            this.numVerticalSize.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.numVerticalSize.Name = "numVerticalSize";
            this.numVerticalSize.Size = new System.Drawing.Size(74, 20);
            this.numVerticalSize.TabIndex = 10;
            this.numVerticalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVerticalSize.ValueChanged += new System.EventHandler(this.numVerticalSize_ValueChanged);
            // 
            // lblHorizontal
            // 
            this.lblHorizontal.AutoSize = true;
            this.lblHorizontal.Location = new System.Drawing.Point(6, 43);
            this.lblHorizontal.Name = "lblHorizontal";
            this.lblHorizontal.Size = new System.Drawing.Size(59, 13);
            this.lblHorizontal.TabIndex = 9;
            this.lblHorizontal.Text = "Orizzontale";
            // 
            // numHorizontalSize
            // 
            this.numHorizontalSize.DecimalPlaces = 2;
            this.numHorizontalSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numHorizontalSize.Location = new System.Drawing.Point(93, 41);
            this.numHorizontalSize.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.numHorizontalSize.Name = "numHorizontalSize";
            this.numHorizontalSize.Size = new System.Drawing.Size(74, 20);
            this.numHorizontalSize.TabIndex = 8;
            this.numHorizontalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numHorizontalSize.ValueChanged += new System.EventHandler(this.numHorizontalSize_ValueChanged);
            // 
            // chbLink
            // 
            this.chbLink.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbLink.AutoSize = true;
            this.chbLink.Checked = true;
            this.chbLink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLink.Image = ((System.Drawing.Image)(resources.GetObject("chbLink.Image")));
            this.chbLink.Location = new System.Drawing.Point(173, 54);
            this.chbLink.Name = "chbLink";
            this.chbLink.Size = new System.Drawing.Size(22, 22);
            this.chbLink.TabIndex = 12;
            this.chbLink.UseVisualStyleBackColor = true;
            this.chbLink.CheckedChanged += new System.EventHandler(this.chbLink_CheckedChanged);
            // 
            // numScala
            // 
            this.numScala.DecimalPlaces = 2;
            this.numScala.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numScala.Location = new System.Drawing.Point(93, 19);
            this.numScala.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numScala.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numScala.Name = "numScala";
            this.numScala.Size = new System.Drawing.Size(74, 20);
            this.numScala.TabIndex = 13;
            this.numScala.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numScala.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupScala
            // 
            this.groupScala.Controls.Add(this.radScala);
            this.groupScala.Controls.Add(this.numScala);
            this.groupScala.Location = new System.Drawing.Point(12, 118);
            this.groupScala.Name = "groupScala";
            this.groupScala.Size = new System.Drawing.Size(201, 47);
            this.groupScala.TabIndex = 16;
            this.groupScala.TabStop = false;
            this.groupScala.Text = "groupBox1";
            // 
            // radScala
            // 
            this.radScala.AutoSize = true;
            this.radScala.Location = new System.Drawing.Point(6, 19);
            this.radScala.Name = "radScala";
            this.radScala.Size = new System.Drawing.Size(52, 17);
            this.radScala.TabIndex = 17;
            this.radScala.TabStop = true;
            this.radScala.Text = "Scala";
            this.radScala.UseVisualStyleBackColor = true;
            this.radScala.CheckedChanged += new System.EventHandler(this.radScala_CheckedChanged);
            // 
            // groupDimensioni
            // 
            this.groupDimensioni.Controls.Add(this.radDimensioni);
            this.groupDimensioni.Controls.Add(this.numHorizontalSize);
            this.groupDimensioni.Controls.Add(this.lblHorizontal);
            this.groupDimensioni.Controls.Add(this.chbLink);
            this.groupDimensioni.Controls.Add(this.numVerticalSize);
            this.groupDimensioni.Controls.Add(this.lblVertical);
            this.groupDimensioni.Location = new System.Drawing.Point(12, 12);
            this.groupDimensioni.Name = "groupDimensioni";
            this.groupDimensioni.Size = new System.Drawing.Size(201, 95);
            this.groupDimensioni.TabIndex = 17;
            this.groupDimensioni.TabStop = false;
            this.groupDimensioni.Text = "groupBox2";
            // 
            // radDimensioni
            // 
            this.radDimensioni.AutoSize = true;
            this.radDimensioni.Location = new System.Drawing.Point(8, 19);
            this.radDimensioni.Name = "radDimensioni";
            this.radDimensioni.Size = new System.Drawing.Size(76, 17);
            this.radDimensioni.TabIndex = 18;
            this.radDimensioni.TabStop = true;
            this.radDimensioni.Text = "Dimensioni";
            this.radDimensioni.UseVisualStyleBackColor = true;
            this.radDimensioni.CheckedChanged += new System.EventHandler(this.radDimensioni_CheckedChanged);
            // 
            // preview
            // 
            this.preview.Location = new System.Drawing.Point(12, 171);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(14, 23);
            this.preview.TabIndex = 18;
            this.preview.TextVAlign = BTIS.MetaDraw.TextVAlign.VA_TOP;
            this.preview.Visible = false;
            // 
            // FormImportDXF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(225, 205);
            this.ControlBox = false;
            this.Controls.Add(this.preview);
            this.Controls.Add(this.groupDimensioni);
            this.Controls.Add(this.groupScala);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormImportDXF";
            this.Text = "FormImportDXF";
            this.Shown += new System.EventHandler(this.FormImportDXF_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScala)).EndInit();
            this.groupScala.ResumeLayout(false);
            this.groupScala.PerformLayout();
            this.groupDimensioni.ResumeLayout(false);
            this.groupDimensioni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion
    }
}
