/*
 * Builds an A4 calibration page with centred axes and millimetre ticks, prints it, and stores the
 * four margins the user measures in the user's printer XML file. The Load handler draws the page
 * into the hidden MetaDraw control and either creates a new "Printer" document or loads the
 * existing one. A confirmed print dialog unlocks the margin fields and Ok. Ok rejects any zero
 * margin and otherwise marks the changes accepted. FormClosing writes the margins when the file is
 * new or the changes were accepted, then always calls CalibraturaStampante.ParsePrinterXml.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using SelvaTec.XmlEngine;
using BTIS.MetaDraw;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
    public class FormCalibraturaStampante : System.Windows.Forms.Form
    {
        /// <summary>
        /// When true, Load creates an empty document and disables Annulla, and FormClosing saves on
        /// every close, however the form is closed.
        /// </summary>
        private bool bNuovoFile = false;
        /// <summary>
        /// Set only by btnOk_Click after its zero check passes; FormClosing reads it together with
        /// bNuovoFile.
        /// </summary>
        private bool bAccettaModifiche = false;
		/// <summary>
		/// Assigned in the Load handler, so FormClosing depends on Load having run first.
		/// </summary>
		private XmlEngine xmlPrinter;

        private System.ComponentModel.IContainer components;
        private BTIS.MetaDraw.MetaDraw preview;
        private System.Windows.Forms.Button btnAvvia;
        private System.Windows.Forms.GroupBox groupLimiti;
        private System.Windows.Forms.Label lblMargineSup;
        private System.Windows.Forms.Label lblMargineDes;
        private System.Windows.Forms.Label lblMargineInf;
        private System.Windows.Forms.Label lblMargineSin;
        private System.Windows.Forms.NumericUpDown numSinistro;
        private System.Windows.Forms.NumericUpDown numSuperiore;
        private System.Windows.Forms.NumericUpDown numInferiore;
        private System.Windows.Forms.NumericUpDown numDestro;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.GroupBox groupStep1;
        private System.Windows.Forms.TextBox txtStep1;
        private System.Windows.Forms.GroupBox groupStep2;
        private System.Windows.Forms.TextBox txtStep2;
        private System.Windows.Forms.GroupBox groupStep3;
        private System.Windows.Forms.TextBox txtStep3;

        public FormCalibraturaStampante(bool p_bNuovoFile)
        {
            InitializeComponent();
            bNuovoFile = p_bNuovoFile;
        }

        private void FormCalibraturaStampante_Load(object sender, System.EventArgs e)
        {
            this.Text = ProgramHub.LanguageItem("FormCalibraturaStampante:testo");
            btnAvvia.Text = ProgramHub.LanguageItem("FormCalibraturaStampante.btnAvvia:testo");
            groupLimiti.Text = ProgramHub.LanguageItem("FormCalibraturaStampante.groupLimiti:testo");
            lblMargineSup.Text = ProgramHub.LanguageItem("CommonText.Superiore:testo");
            lblMargineSin.Text = ProgramHub.LanguageItem("CommonText.Sinistro:testo");
            lblMargineInf.Text = ProgramHub.LanguageItem("CommonText.Inferiore:testo");
            lblMargineDes.Text = ProgramHub.LanguageItem("CommonText.Destro:testo");
            btnOk.Text = ProgramHub.LanguageItem("CommonText.Ok:testo");
            btnAnnulla.Text = ProgramHub.LanguageItem("CommonText.Annulla:testo");
            txtStep1.Text = ProgramHub.LanguageItem("FormCalibraturaStampante.txtStep1:testo");
            txtStep2.Text = ProgramHub.LanguageItem("FormCalibraturaStampante.txtStep2:testo");
            txtStep3.Text = ProgramHub.LanguageItem("FormCalibraturaStampante.txtStep3:testo");
           
            // The drawing is 210 by 297 mm, with coordinates in hundredths of a millimetre: 210 mm
            // becomes 21000 units.
            preview.ScaleUnits = BTIS.MetaDraw.ScaleUnits.MM;
            preview.OrigWidth = 210;
			preview.OrigHeight = 297;
			preview.PicWidth = 210 * 100;
			preview.PicHeight = 297 * 100;
			preview.EditMode = BTIS.MetaDraw.EditMode.Select;
			preview.ZoomCentering = false;
			preview.ZoomFactor = 1.0f;

			// The centre of the page is (10500, 14850) in drawing units.
			int iCentroX = (210 * 100) / 2;
			int iCentroY = (297 * 100) / 2;

			// Disegna assi XY
			preview.AddObject(BTIS.MetaDraw.ObjectTypes.Line);			
			// The horizontal axis runs the full width at the centre height, and the next object is
			// the vertical axis over the full height.
			preview.ObjSetParams( 0, 2,new Point[]{new Point(0,iCentroY),new Point(210*100,iCentroY)} ,	SetParamsFlags.None);
			preview.AddObject(BTIS.MetaDraw.ObjectTypes.Line);
			preview.ObjSetParams( 0, 2,new Point[]{new Point(iCentroX,0),new Point(iCentroX,297*100)} ,	SetParamsFlags.None);

			// Disegna i tacketti
			for(int x = 0;x < iCentroX;x += 500)
			{
                Point[] p1 = new Point[2];
                Point[] p2 = new Point[2];

				if(x % 2000 == 0)
				{
                    p1[0] = new Point(iCentroX - x, iCentroY - 300);
                    p1[1] = new Point(iCentroX - x, iCentroY + 300);

                    p2[0] = new Point(iCentroX + x, iCentroY - 300);
                    p2[1] = new Point(iCentroX + x, iCentroY + 300);
				
					// At x = 0 the ticks sit on the vertical axis, and no "0" label is drawn.
					if(x > 0)
					{
						// Testo in positivo
						preview.AddObject(BTIS.MetaDraw.ObjectTypes.Text,new Point( iCentroX + x - 250, iCentroY + 500 ));
						// The label is the distance in millimetres. For x = 2000 it reads "20" and
						// is placed at 12250, 250 units left of the tick so it sits roughly
						// centred under it.
						preview.Text = System.Convert.ToString(x / 100);

						// Testo in negativo
						preview.AddObject(BTIS.MetaDraw.ObjectTypes.Text,new Point( iCentroX - x - 250, iCentroY + 500 ));
						preview.Text = System.Convert.ToString(x / 100);
					}
				}
				else
				{
                    p1[0] = new Point(iCentroX - x, iCentroY - 150);
                    p1[1] = new Point(iCentroX - x, iCentroY + 150);

                    p2[0] = new Point(iCentroX + x, iCentroY - 150);
                    p2[1] = new Point(iCentroX + x, iCentroY + 150);
				}

                // Orizzontale -
                preview.AddObject(BTIS.MetaDraw.ObjectTypes.Line);
                preview.ObjSetParams(0, 2, p1, SetParamsFlags.None);

                // Orizzontale +
                preview.AddObject(BTIS.MetaDraw.ObjectTypes.Line);
                preview.ObjSetParams(0, 2, p2, SetParamsFlags.None);
			}
			// The same scheme is used along the vertical axis, with labels 500 units to the right
			// of the axis. The last pass is y = 14500, and the last label is "140" at y = 14000.
			for(int y = 0;y < iCentroY;y += 500)
			{
                Point[] p1 = new Point[2];
                Point[] p2 = new Point[2];
				
				if(y % 2000 == 0)
				{
                    p1[0] = new Point(iCentroX - 300, iCentroY - y);
                    p1[1] = new Point(iCentroX + 300, iCentroY - y);

                    p2[0] = new Point(iCentroX - 300, iCentroY + y);
                    p2[1] = new Point(iCentroX + 300, iCentroY + y);

					if(y > 0)
					{
						// Testo in positivo
						preview.AddObject(BTIS.MetaDraw.ObjectTypes.Text,new Point( iCentroX + 500, iCentroY + y - 250 ));
						preview.Text = System.Convert.ToString(y / 100);
						
						// Testo in negativo
						preview.AddObject(BTIS.MetaDraw.ObjectTypes.Text,new Point( iCentroX + 500, iCentroY - y - 250 ));
						preview.Text = System.Convert.ToString(y / 100);
					}
				}
				else
				{
                    p1[0] = new Point(iCentroX - 150, iCentroY - y);
                    p1[1] = new Point(iCentroX + 150, iCentroY - y);

                    p2[0] = new Point(iCentroX - 150, iCentroY + y);
                    p2[1] = new Point(iCentroX + 150, iCentroY + y);
				}

                // Verticale +
                preview.AddObject(BTIS.MetaDraw.ObjectTypes.Line);
                preview.ObjSetParams(0, 2, p1, SetParamsFlags.None);

                // Verticale -
                preview.AddObject(BTIS.MetaDraw.ObjectTypes.Line);
                preview.ObjSetParams(0, 2, p2, SetParamsFlags.None);
			}
			if(bNuovoFile)
			{
				xmlPrinter = new XmlEngine();
				xmlPrinter.NewDocument("Printer");
				// With a new file the form saves on any close, so cancelling would not skip the
				// save; the button is disabled instead.
				btnAnnulla.Enabled = false;
			}
			else
			{
				xmlPrinter = new XmlEngine();
				// The user copy: the one this form writes and the program reads first at start.
				xmlPrinter.LoadDocument(Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml"));
			}
        }
		private void button1_Click(object sender, System.EventArgs e)
        {
			PrintWrapper pw;
			pw = new PrintWrapper(preview);
            // Only a confirmed print dialog unlocks the margin entry and the later step texts.
            // Cancelling the dialog leaves Ok disabled.
            if (pw.ShowPrintDialog() == DialogResult.OK)
            {
				this.groupLimiti.Enabled = true;
                this.btnOk.Enabled = groupLimiti.Enabled;

                txtStep2.Enabled = txtStep3.Enabled = true;
			}
        }
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Each field accepts 0 to 150. If any side is zero, a warning is shown and the form
            // stays open.
            if (numSuperiore.Value == 0 || numSinistro.Value == 0 || numInferiore.Value == 0 || numDestro.Value == 0)
            {
                ProgramHub.Alert("MessageBox.marginiNulli:testo", MDMessagebox.MDM_Warning);
                return;
            }
            else
            {
                bAccettaModifiche = true;
                this.Close();
            }
		}

		/// <summary>
		/// This runs for every close, including Annulla and the title-bar button.
		/// </summary>
		private void FormCalibraturaStampante_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(bNuovoFile || bAccettaModifiche)
			{
                xmlPrinter.Set("AreaUtile:superiore", numSuperiore.Value);
                xmlPrinter.Set("AreaUtile:sinistro", numSinistro.Value);
                xmlPrinter.Set("AreaUtile:inferiore", numInferiore.Value);
                xmlPrinter.Set("AreaUtile:destro", numDestro.Value);
                // The totals are stored as well: left 5 and right 7 give an orizzontale value of
                // 12.
                xmlPrinter.Set("AreaUtile:orizzontale", numSinistro.Value + numDestro.Value);
                xmlPrinter.Set("AreaUtile:verticale", numSuperiore.Value + numInferiore.Value);
                // A failed save is ignored silently, and the parse below still runs.
                try
                {
                    xmlPrinter.SaveDocument(Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml"));
                }
                catch (Exception) { }
			}
			// Runs on every close, whether or not anything was saved.
			CalibraturaStampante.ParsePrinterXml();
		}

        private void btnAnnulla_Click(object sender, System.EventArgs e)
        {
            // Clearing the flag means an existing file is left as loaded. In new-file mode this
            // button is disabled.
            bAccettaModifiche = false;
            this.Close();
        }

        #region Windows Form Designer generated code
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
        /// The preview is created hidden and serves only as the print source. groupLimiti and btnOk
        /// start disabled until a print is confirmed, and every margin field has a maximum of 150.
        /// </summary>
        private void InitializeComponent()
        {
            this.preview = new BTIS.MetaDraw.MetaDraw();
            this.btnAvvia = new System.Windows.Forms.Button();
            this.groupLimiti = new System.Windows.Forms.GroupBox();
            this.numSinistro = new System.Windows.Forms.NumericUpDown();
            this.numSuperiore = new System.Windows.Forms.NumericUpDown();
            this.numInferiore = new System.Windows.Forms.NumericUpDown();
            this.numDestro = new System.Windows.Forms.NumericUpDown();
            this.lblMargineSup = new System.Windows.Forms.Label();
            this.lblMargineDes = new System.Windows.Forms.Label();
            this.lblMargineInf = new System.Windows.Forms.Label();
            this.lblMargineSin = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.groupStep1 = new System.Windows.Forms.GroupBox();
            this.txtStep1 = new System.Windows.Forms.TextBox();
            this.groupStep2 = new System.Windows.Forms.GroupBox();
            this.txtStep2 = new System.Windows.Forms.TextBox();
            this.groupStep3 = new System.Windows.Forms.GroupBox();
            this.txtStep3 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
            this.groupLimiti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSinistro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSuperiore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInferiore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDestro)).BeginInit();
            this.groupStep1.SuspendLayout();
            this.groupStep2.SuspendLayout();
            this.groupStep3.SuspendLayout();
            this.SuspendLayout();
            // 
            // preview
            // 
            this.preview.Location = new System.Drawing.Point(12, 164);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(12, 23);
            this.preview.TabIndex = 0;
            this.preview.TextVAlign = BTIS.MetaDraw.TextVAlign.MIDDLE;
            this.preview.Visible = false;
            // 
            // btnAvvia
            // 
            this.btnAvvia.Location = new System.Drawing.Point(12, 12);
            this.btnAvvia.Name = "btnAvvia";
            this.btnAvvia.Size = new System.Drawing.Size(220, 23);
            this.btnAvvia.TabIndex = 1;
            this.btnAvvia.Text = "Stampa pagina di calibrazione...";
            this.btnAvvia.UseVisualStyleBackColor = true;
            this.btnAvvia.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupLimiti
            // 
            this.groupLimiti.Controls.Add(this.numSinistro);
            this.groupLimiti.Controls.Add(this.numSuperiore);
            this.groupLimiti.Controls.Add(this.numInferiore);
            this.groupLimiti.Controls.Add(this.numDestro);
            this.groupLimiti.Controls.Add(this.lblMargineSup);
            this.groupLimiti.Controls.Add(this.lblMargineDes);
            this.groupLimiti.Controls.Add(this.lblMargineInf);
            this.groupLimiti.Controls.Add(this.lblMargineSin);
            this.groupLimiti.Enabled = false;
            this.groupLimiti.Location = new System.Drawing.Point(12, 41);
            this.groupLimiti.Name = "groupLimiti";
            this.groupLimiti.Size = new System.Drawing.Size(220, 117);
            this.groupLimiti.TabIndex = 16;
            this.groupLimiti.TabStop = false;
            this.groupLimiti.Text = "Limiti";
            // 
            // numSinistro
            // 
            this.numSinistro.Location = new System.Drawing.Point(6, 57);
            this.numSinistro.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numSinistro.Name = "numSinistro";
            this.numSinistro.Size = new System.Drawing.Size(60, 20);
            this.numSinistro.TabIndex = 3;
            this.numSinistro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numSuperiore
            // 
            this.numSuperiore.Location = new System.Drawing.Point(81, 29);
            this.numSuperiore.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numSuperiore.Name = "numSuperiore";
            this.numSuperiore.Size = new System.Drawing.Size(60, 20);
            this.numSuperiore.TabIndex = 2;
            this.numSuperiore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numInferiore
            // 
            this.numInferiore.Location = new System.Drawing.Point(81, 86);
            this.numInferiore.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numInferiore.Name = "numInferiore";
            this.numInferiore.Size = new System.Drawing.Size(60, 20);
            this.numInferiore.TabIndex = 5;
            this.numInferiore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numDestro
            // 
            this.numDestro.Location = new System.Drawing.Point(154, 57);
            this.numDestro.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numDestro.Name = "numDestro";
            this.numDestro.Size = new System.Drawing.Size(60, 20);
            this.numDestro.TabIndex = 4;
            this.numDestro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMargineSup
            // 
            this.lblMargineSup.AutoSize = true;
            this.lblMargineSup.Location = new System.Drawing.Point(85, 13);
            this.lblMargineSup.Name = "lblMargineSup";
            this.lblMargineSup.Size = new System.Drawing.Size(52, 13);
            this.lblMargineSup.TabIndex = 10;
            this.lblMargineSup.Text = "Superiore";
            // 
            // lblMargineDes
            // 
            this.lblMargineDes.AutoSize = true;
            this.lblMargineDes.Location = new System.Drawing.Point(167, 39);
            this.lblMargineDes.Name = "lblMargineDes";
            this.lblMargineDes.Size = new System.Drawing.Size(38, 13);
            this.lblMargineDes.TabIndex = 11;
            this.lblMargineDes.Text = "Destro";
            // 
            // lblMargineInf
            // 
            this.lblMargineInf.AutoSize = true;
            this.lblMargineInf.Location = new System.Drawing.Point(89, 70);
            this.lblMargineInf.Name = "lblMargineInf";
            this.lblMargineInf.Size = new System.Drawing.Size(45, 13);
            this.lblMargineInf.TabIndex = 9;
            this.lblMargineInf.Text = "Inferiore";
            // 
            // lblMargineSin
            // 
            this.lblMargineSin.AutoSize = true;
            this.lblMargineSin.Location = new System.Drawing.Point(16, 39);
            this.lblMargineSin.Name = "lblMargineSin";
            this.lblMargineSin.Size = new System.Drawing.Size(41, 13);
            this.lblMargineSin.TabIndex = 10;
            this.lblMargineSin.Text = "Sinistro";
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(76, 164);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Location = new System.Drawing.Point(157, 164);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
            this.btnAnnulla.TabIndex = 7;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // groupStep1
            // 
            this.groupStep1.Controls.Add(this.txtStep1);
            this.groupStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupStep1.Location = new System.Drawing.Point(238, 8);
            this.groupStep1.Name = "groupStep1";
            this.groupStep1.Size = new System.Drawing.Size(248, 44);
            this.groupStep1.TabIndex = 19;
            this.groupStep1.TabStop = false;
            this.groupStep1.Text = "1. ";
            // 
            // txtStep1
            // 
            this.txtStep1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStep1.Location = new System.Drawing.Point(3, 25);
            this.txtStep1.Multiline = true;
            this.txtStep1.Name = "txtStep1";
            this.txtStep1.ReadOnly = true;
            this.txtStep1.Size = new System.Drawing.Size(242, 16);
            this.txtStep1.TabIndex = 23;
            // 
            // groupStep2
            // 
            this.groupStep2.Controls.Add(this.txtStep2);
            this.groupStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupStep2.Location = new System.Drawing.Point(238, 58);
            this.groupStep2.Name = "groupStep2";
            this.groupStep2.Size = new System.Drawing.Size(248, 78);
            this.groupStep2.TabIndex = 24;
            this.groupStep2.TabStop = false;
            this.groupStep2.Text = "2. ";
            // 
            // txtStep2
            // 
            this.txtStep2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStep2.Enabled = false;
            this.txtStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStep2.Location = new System.Drawing.Point(3, 25);
            this.txtStep2.Multiline = true;
            this.txtStep2.Name = "txtStep2";
            this.txtStep2.ReadOnly = true;
            this.txtStep2.Size = new System.Drawing.Size(242, 50);
            this.txtStep2.TabIndex = 23;
            this.txtStep2.Text = "blah";
            // 
            // groupStep3
            // 
            this.groupStep3.Controls.Add(this.txtStep3);
            this.groupStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupStep3.Location = new System.Drawing.Point(238, 142);
            this.groupStep3.Name = "groupStep3";
            this.groupStep3.Size = new System.Drawing.Size(248, 45);
            this.groupStep3.TabIndex = 24;
            this.groupStep3.TabStop = false;
            this.groupStep3.Text = "3. ";
            // 
            // txtStep3
            // 
            this.txtStep3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStep3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStep3.Enabled = false;
            this.txtStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStep3.Location = new System.Drawing.Point(3, 25);
            this.txtStep3.Multiline = true;
            this.txtStep3.Name = "txtStep3";
            this.txtStep3.ReadOnly = true;
            this.txtStep3.Size = new System.Drawing.Size(242, 17);
            this.txtStep3.TabIndex = 23;
            this.txtStep3.Text = "Confermare calibrazione";
            // 
            // FormCalibraturaStampante
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 194);
            this.Controls.Add(this.groupStep3);
            this.Controls.Add(this.groupStep2);
            this.Controls.Add(this.groupStep1);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupLimiti);
            this.Controls.Add(this.btnAvvia);
            this.Controls.Add(this.preview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCalibraturaStampante";
            this.Text = "FormCalibraturaStampante";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCalibraturaStampante_FormClosing);
            this.Load += new System.EventHandler(this.FormCalibraturaStampante_Load);
            ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
            this.groupLimiti.ResumeLayout(false);
            this.groupLimiti.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSinistro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSuperiore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInferiore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDestro)).EndInit();
            this.groupStep1.ResumeLayout(false);
            this.groupStep1.PerformLayout();
            this.groupStep2.ResumeLayout(false);
            this.groupStep2.PerformLayout();
            this.groupStep3.ResumeLayout(false);
            this.groupStep3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
