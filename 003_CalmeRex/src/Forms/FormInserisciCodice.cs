/*
 * Small dialog for entering or changing a code and a description, prefilled by the constructor;
 * the caller reads Codice and Descrizione after it closes. An empty Codice tells the caller the
 * dialog was cancelled or the product link removed, since both those buttons clear it before
 * closing, while OK refuses a blank code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
    /// <summary>
    /// Descrizione di riepilogo per FormInserisciCodice.
    /// </summary>
    public class FormInserisciCodice : System.Windows.Forms.Form
    {
        private Button btnElimina;
        private System.Windows.Forms.Label labelCod;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label labelDescr;
        private System.Windows.Forms.TextBox textBoxCod;
        private System.Windows.Forms.TextBox textBoxDescr;

        private System.ComponentModel.Container components = null;

        public FormInserisciCodice(string sCodEsistente, string sDescrEsistente)
        {
            InitializeComponent();
            textBoxCod.Text = sCodEsistente;
            textBoxDescr.Text = sDescrEsistente;
            
        }

        private void FormInserisciCodice_Load(object sender, System.EventArgs e)
        {
            //ora setto le string localizzate
            this.Text = ProgramHub.LanguageItem("FormInserisciCodice:testo");
            labelCod.Text = ProgramHub.LanguageItem("FormInserisciCodice.labelCod:testo");
            labelDescr.Text = ProgramHub.LanguageItem("FormInserisciCodice.labelDescr:testo");
            btnAnnulla.Text = ProgramHub.LanguageItem("FormInserisciCodice.btnAnnulla:testo");
            btnElimina.Text = ProgramHub.LanguageItem("FormInserisciCodice.btnElimina:testo");
            btnOk.Text = ProgramHub.LanguageItem("FormInserisciCodice.btnOk:testo");


            // MaxLength only limits typing, so constructor-set text longer than 10 or 64
            // characters stays as it is.
            textBoxCod.MaxLength = 10;
            textBoxDescr.MaxLength = 64;

            
        }

        private void btnAnnulla_Click(object sender, System.EventArgs e)
        {
            this.textBoxCod.Text = "";
            this.Close();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // A code of only spaces counts as blank, and the dialog stays open after the message.
            if (this.textBoxCod.Text.Trim().Equals(""))
            {
                MessageBox.Show(ProgramHub.LanguageItem("FormInserisciCodice.msg1:testo"));
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Closing with the window's own close box leaves the prefilled code here, unlike Annulla.
        /// </summary>
        public string Codice
        {
            get { return textBoxCod.Text; }
        }

        public string Descrizione
        {
            get { return textBoxDescr.Text; }
        }

        /// <summary>
        /// Removes the product only when one is bound to the current drawing, then clears the code
        /// so the caller sees the same empty result as a cancel.
        /// </summary>
        private void btnElimina_Click(object sender, EventArgs e)
        {
            if (ProgramHub.DisegnoCorrente.IsProdottoLegato)
            {
                ProgramHub.DisegnoCorrente.RimuoviProdotto();
            }

            this.textBoxCod.Text = "";
            this.Close();
        }

        /// <summary>
        /// Pulire le risorse in uso.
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

        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progetto. Non utilizzare
        /// l'editor di codice per modificare il contenuto del metodo.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCod = new System.Windows.Forms.Label();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.labelDescr = new System.Windows.Forms.Label();
            this.textBoxCod = new System.Windows.Forms.TextBox();
            this.textBoxDescr = new System.Windows.Forms.TextBox();
            this.btnElimina = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCod
            // 
            this.labelCod.AutoSize = true;
            this.labelCod.Location = new System.Drawing.Point(71, 28);
            this.labelCod.Name = "labelCod";
            this.labelCod.Size = new System.Drawing.Size(35, 13);
            this.labelCod.TabIndex = 0;
            this.labelCod.Text = "label1";
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Location = new System.Drawing.Point(311, 122);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(76, 26);
            this.btnAnnulla.TabIndex = 2;
            this.btnAnnulla.Text = "btnAnnulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(404, 122);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(76, 26);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "btnOK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelDescr
            // 
            this.labelDescr.AutoSize = true;
            this.labelDescr.Location = new System.Drawing.Point(72, 74);
            this.labelDescr.Name = "labelDescr";
            this.labelDescr.Size = new System.Drawing.Size(35, 13);
            this.labelDescr.TabIndex = 4;
            this.labelDescr.Text = "label2";
            // 
            // textBoxCod
            // 
            this.textBoxCod.Location = new System.Drawing.Point(211, 21);
            this.textBoxCod.Name = "textBoxCod";
            this.textBoxCod.Size = new System.Drawing.Size(269, 20);
            this.textBoxCod.TabIndex = 5;
            // 
            // textBoxDescr
            // 
            this.textBoxDescr.Location = new System.Drawing.Point(211, 67);
            this.textBoxDescr.Name = "textBoxDescr";
            this.textBoxDescr.Size = new System.Drawing.Size(269, 20);
            this.textBoxDescr.TabIndex = 6;
            // 
            // btnElimina
            // 
            this.btnElimina.Location = new System.Drawing.Point(211, 122);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(76, 26);
            this.btnElimina.TabIndex = 7;
            this.btnElimina.Text = "btnElimina";
            this.btnElimina.UseVisualStyleBackColor = true;
            this.btnElimina.Click += new System.EventHandler(this.btnElimina_Click);
            // 
            // FormInserisciCodice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 195);
            this.Controls.Add(this.btnElimina);
            this.Controls.Add(this.textBoxDescr);
            this.Controls.Add(this.textBoxCod);
            this.Controls.Add(this.labelDescr);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.labelCod);
            this.Name = "FormInserisciCodice";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FormInserisciCodice_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
