/*
 * Edits the general drawing settings of a Diagramma: title, row and column counts, squaring, and
 * whether column and row titles and labels are shown. The Load handler localizes every caption and
 * then fills the controls from the Diagramma given to the constructor. Conferma writes all values
 * into that stored instance and closes; Annulla closes without writing. DiagrammaModificato hands
 * the stored instance back to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Ciclogramma
{
	/// <summary>
	/// Descrizione di riepilogo per Parametri.
	/// </summary>
	public class Parametri : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Titolo;
		/// <summary>
		/// Load reads this Diagramma and Conferma writes into it; Annulla never touches it.
		/// </summary>
		private Diagramma _diag;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox TXT_titolo;
		private System.Windows.Forms.NumericUpDown NMR_righe;
		private System.Windows.Forms.NumericUpDown NMR_colonne;
		private System.Windows.Forms.CheckBox CHK_sqr;
		/// <summary>
		/// Each checkbox sits beside its label: CHK_sqr by Squadratura, CHK_tor by column titles,
		/// CHK_eor by column labels, CHK_tve by row titles, CHK_eve by row labels.
		/// </summary>
		private System.Windows.Forms.CheckBox CHK_tor;
		private System.Windows.Forms.CheckBox CHK_eor;
		private System.Windows.Forms.CheckBox CHK_tve;
		private System.Windows.Forms.CheckBox CHK_eve;
		private System.Windows.Forms.Button BTN_Conferma;
		private System.Windows.Forms.Button BTN_Annulla;

		public Parametri(Diagramma Diagramma)
		{
			//
			// Necessario per il supporto di Progettazione Windows Form
			//
			InitializeComponent();
			_diag = Diagramma;
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Informazioni generate da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.Titolo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.TXT_titolo = new System.Windows.Forms.TextBox();
			this.NMR_righe = new System.Windows.Forms.NumericUpDown();
			this.NMR_colonne = new System.Windows.Forms.NumericUpDown();
			this.CHK_sqr = new System.Windows.Forms.CheckBox();
			this.CHK_tor = new System.Windows.Forms.CheckBox();
			this.CHK_eor = new System.Windows.Forms.CheckBox();
			this.CHK_tve = new System.Windows.Forms.CheckBox();
			this.CHK_eve = new System.Windows.Forms.CheckBox();
			this.BTN_Conferma = new System.Windows.Forms.Button();
			this.BTN_Annulla = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.NMR_righe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NMR_colonne)).BeginInit();
			this.SuspendLayout();
			// 
			// Titolo
			// 
			this.Titolo.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.Titolo.Dock = System.Windows.Forms.DockStyle.Top;
			this.Titolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Titolo.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.Titolo.Location = new System.Drawing.Point(0, 0);
			this.Titolo.Name = "Titolo";
			this.Titolo.Size = new System.Drawing.Size(325, 27);
			this.Titolo.TabIndex = 0;
			this.Titolo.Text = "Parametri generali del disegno";
			this.Titolo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Titolo del ciclogramma";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 89);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(111, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Numero di righe (1-16)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 119);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(126, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Numero di colonne (1-32)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 149);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Squadratura";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(21, 179);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "Titoli colonne";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(21, 209);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "Etichette colonne";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(20, 239);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(55, 13);
			this.label7.TabIndex = 7;
			this.label7.Text = "Titoli righe";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(21, 269);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(75, 13);
			this.label8.TabIndex = 8;
			this.label8.Text = "Etichette righe";
			// 
			// TXT_titolo
			// 
			this.TXT_titolo.Location = new System.Drawing.Point(163, 56);
			this.TXT_titolo.Name = "TXT_titolo";
			this.TXT_titolo.Size = new System.Drawing.Size(142, 20);
			this.TXT_titolo.TabIndex = 9;
			// 
			// NMR_righe
			// 
			this.NMR_righe.Location = new System.Drawing.Point(163, 87);
			this.NMR_righe.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.NMR_righe.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.NMR_righe.Name = "NMR_righe";
			this.NMR_righe.Size = new System.Drawing.Size(62, 20);
			this.NMR_righe.TabIndex = 10;
			this.NMR_righe.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// NMR_colonne
			// 
			this.NMR_colonne.Location = new System.Drawing.Point(163, 117);
			this.NMR_colonne.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.NMR_colonne.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.NMR_colonne.Name = "NMR_colonne";
			this.NMR_colonne.Size = new System.Drawing.Size(62, 20);
			this.NMR_colonne.TabIndex = 11;
			this.NMR_colonne.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// CHK_sqr
			// 
			this.CHK_sqr.AutoSize = true;
			this.CHK_sqr.Location = new System.Drawing.Point(210, 149);
			this.CHK_sqr.Name = "CHK_sqr";
			this.CHK_sqr.Size = new System.Drawing.Size(15, 14);
			this.CHK_sqr.TabIndex = 12;
			this.CHK_sqr.UseVisualStyleBackColor = true;
			// 
			// CHK_tor
			// 
			this.CHK_tor.AutoSize = true;
			this.CHK_tor.Location = new System.Drawing.Point(210, 179);
			this.CHK_tor.Name = "CHK_tor";
			this.CHK_tor.Size = new System.Drawing.Size(15, 14);
			this.CHK_tor.TabIndex = 13;
			this.CHK_tor.UseVisualStyleBackColor = true;
			// 
			// CHK_eor
			// 
			this.CHK_eor.AutoSize = true;
			this.CHK_eor.Location = new System.Drawing.Point(210, 209);
			this.CHK_eor.Name = "CHK_eor";
			this.CHK_eor.Size = new System.Drawing.Size(15, 14);
			this.CHK_eor.TabIndex = 14;
			this.CHK_eor.UseVisualStyleBackColor = true;
			// 
			// CHK_tve
			// 
			this.CHK_tve.AutoSize = true;
			this.CHK_tve.Location = new System.Drawing.Point(210, 239);
			this.CHK_tve.Name = "CHK_tve";
			this.CHK_tve.Size = new System.Drawing.Size(15, 14);
			this.CHK_tve.TabIndex = 15;
			this.CHK_tve.UseVisualStyleBackColor = true;
			// 
			// CHK_eve
			// 
			this.CHK_eve.AutoSize = true;
			this.CHK_eve.Location = new System.Drawing.Point(210, 269);
			this.CHK_eve.Name = "CHK_eve";
			this.CHK_eve.Size = new System.Drawing.Size(15, 14);
			this.CHK_eve.TabIndex = 16;
			this.CHK_eve.UseVisualStyleBackColor = true;
			// 
			// BTN_Conferma
			// 
			this.BTN_Conferma.Location = new System.Drawing.Point(210, 323);
			this.BTN_Conferma.Name = "BTN_Conferma";
			this.BTN_Conferma.Size = new System.Drawing.Size(95, 21);
			this.BTN_Conferma.TabIndex = 17;
			this.BTN_Conferma.Text = "Conferma";
			this.BTN_Conferma.UseVisualStyleBackColor = true;
			this.BTN_Conferma.Click += new System.EventHandler(this.BTN_Conferma_Click);
			// 
			// BTN_Annulla
			// 
			this.BTN_Annulla.Location = new System.Drawing.Point(24, 323);
			this.BTN_Annulla.Name = "BTN_Annulla";
			this.BTN_Annulla.Size = new System.Drawing.Size(87, 21);
			this.BTN_Annulla.TabIndex = 18;
			this.BTN_Annulla.Text = "Annulla";
			this.BTN_Annulla.UseVisualStyleBackColor = true;
			this.BTN_Annulla.Click += new System.EventHandler(this.BTN_Annulla_Click);
			// 
			// Parametri
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(325, 356);
			this.Controls.Add(this.BTN_Annulla);
			this.Controls.Add(this.BTN_Conferma);
			this.Controls.Add(this.CHK_eve);
			this.Controls.Add(this.CHK_tve);
			this.Controls.Add(this.CHK_eor);
			this.Controls.Add(this.CHK_tor);
			this.Controls.Add(this.CHK_sqr);
			this.Controls.Add(this.NMR_colonne);
			this.Controls.Add(this.NMR_righe);
			this.Controls.Add(this.TXT_titolo);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Titolo);
			this.Name = "Parametri";
			this.Text = "Parametri disegno";
			this.Load += new System.EventHandler(this.Parametri_Load);
			((System.ComponentModel.ISupportInitialize)(this.NMR_righe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NMR_colonne)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// The spinners show no decimals, so Convert.ToInt32 yields whole counts within 1..32 for
		/// columns and 1..16 for rows.
		/// </summary>
		private void BTN_Conferma_Click(object sender, System.EventArgs e)
		{
			_diag.TitoloCiclogramma = TXT_titolo.Text; 
			// The Orizzontali properties take the column checkboxes and the Verticali properties
			// take the row checkboxes, matching the labels beside them.
			_diag.TitoliOrizzontali = CHK_tor.Checked;
			_diag.LabelOrizzontali  = CHK_eor.Checked;
			_diag.LabelVerticali    = CHK_eve.Checked;
			_diag.TitoliVerticali   = CHK_tve.Checked;
			_diag.Squadratura       = CHK_sqr.Checked; 
			_diag.NumeroColonne     = Convert.ToInt32(NMR_colonne.Value);
			_diag.NumeroRighe       = Convert.ToInt32(NMR_righe.Value);
			this.Close();
		}

		private void BTN_Annulla_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Returns the same instance whether Conferma or Annulla closed the form, so this alone
		/// does not tell the caller whether anything was written.
		/// </summary>
		public Diagramma DiagrammaModificato 
		{
			get
			{
				return _diag; 
			}
		}

		private void Parametri_Load(object sender, System.EventArgs e)
		{
			 label1.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo1:testo");
            label2.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo2:testo");
            label3.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo3:testo");
            label4.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo4:testo");
            label5.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo5:testo");
            label6.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo6:testo");
            label7.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo7:testo");
            label8.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo8:testo");
            Text = ProgramHub.LanguageItem("Ciclogramma.parametriCaption:testo");
            Titolo.Text = ProgramHub.LanguageItem("Ciclogramma.parametriTitolo:testo");
            BTN_Annulla.Text = ProgramHub.LanguageItem("Ciclogramma.parametriAnnulla:testo");
            BTN_Conferma.Text = ProgramHub.LanguageItem("Ciclogramma.parametriConferma:testo");

			//------- titolo ---------------
			TXT_titolo.Text = _diag.TitoloCiclogramma;
			//------ valori -----------
			CHK_tor.Checked = _diag.TitoliOrizzontali;
			CHK_eor.Checked = _diag.LabelOrizzontali;
			CHK_eve.Checked = _diag.LabelVerticali;
			CHK_tve.Checked = _diag.TitoliVerticali;
			CHK_sqr.Checked = _diag.Squadratura;
			// NumericUpDown throws ArgumentOutOfRangeException if NumeroColonne is outside 1..32
			// or NumeroRighe is outside 1..16, so the Diagramma must already hold valid counts.
			NMR_colonne.Value = _diag.NumeroColonne;
			NMR_righe.Value = _diag.NumeroRighe;
		}

	}
}
