/*
 * Edits the title block of the current drawing, held in ProgramHub.DisegnoCorrente.Cartiglio,
 * through a fixed tool window. The constructor translates the captions and copies the author,
 * date, picture path, display flags, description and five modification slots into the controls. It
 * then enables only the slots that may still be edited. Nothing goes back to the title block until
 * the OK handler copies every field, stamps a date on changed slots and closes the form. The
 * cancel button closes it without writing, and a picture picked by clicking the image is saved
 * only through OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
	public class FormCartiglio : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupOpzioni;
		private System.Windows.Forms.CheckBox chkDescrizione;
		private System.Windows.Forms.CheckBox chkCliente;
		private System.Windows.Forms.CheckBox chkProgetto;
		private System.Windows.Forms.Button btnAnnulla;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDataMod1;
		private System.Windows.Forms.TextBox txtMod1;
		private System.Windows.Forms.GroupBox groupModifiche;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtMod5;
		private System.Windows.Forms.Label lblDataMod5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtMod4;
		private System.Windows.Forms.Label lblDataMod4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtMod3;
		private System.Windows.Forms.Label lblDataMod3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtMod2;
		private System.Windows.Forms.Label lblDataMod2;
		private System.Windows.Forms.PictureBox picPicture;
		private System.Windows.Forms.TextBox txtAutore;
		private System.Windows.Forms.Label lblData;
		private System.Windows.Forms.Label lblAutore;
		private System.Windows.Forms.DateTimePicker dtData;
		private System.Windows.Forms.TextBox txtDescrizione;
		private System.Windows.Forms.Label lblDescrizione;

		/// <summary>
		/// The constructor reads ProgramHub.DisegnoCorrente.Cartiglio directly, so a current
		/// drawing with a title block must exist before the form is created.
		/// </summary>
		public FormCartiglio()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//	Procedura di Inzializzazione

			this.Text			= ProgramHub.LanguageItem("FormCartiglio:testo");
			groupOpzioni.Text	= ProgramHub.LanguageItem("FormCartiglio.groupOpzioni:testo");
			groupModifiche.Text = ProgramHub.LanguageItem("FormCartiglio.groupModifiche:testo");
			lblAutore.Text		= ProgramHub.LanguageItem("FormCartiglio.lblAutore:testo");
			lblData.Text		= ProgramHub.LanguageItem("FormCartiglio.lblData:testo");
			lblDescrizione.Text = ProgramHub.LanguageItem("FormCartiglio.lblDescrizione:testo");
			chkCliente.Text		= ProgramHub.LanguageItem("FormCartiglio.chkCliente:testo");
			chkDescrizione.Text = ProgramHub.LanguageItem("FormCartiglio.chkDescrizione:testo");
			chkProgetto.Text	= ProgramHub.LanguageItem("FormCartiglio.chkProgetto:testo");

			// Rileva da ProgramHub i dati del Cartiglio
            txtAutore.Text = ProgramHub.DisegnoCorrente.Cartiglio.Autore;
            
            // DateTimePicker throws ArgumentOutOfRangeException for a value outside its MinDate to
            // MaxDate range, so the stored date must fall inside that range.
            dtData.Value = ProgramHub.DisegnoCorrente.Cartiglio.Data;
			picPicture.ImageLocation	= ProgramHub.DisegnoCorrente.Cartiglio.PathImmagine;
			chkCliente.Checked	= ProgramHub.DisegnoCorrente.Cartiglio.MostraCliente;
			chkDescrizione.Checked	= ProgramHub.DisegnoCorrente.Cartiglio.MostraDescrizione;
			chkProgetto.Checked	= ProgramHub.DisegnoCorrente.Cartiglio.MostraProgetto;
                
			// Rileva da ProgramHub la descrizione del disegno
			txtDescrizione.Text	= ProgramHub.DisegnoCorrente.Cartiglio.DescrizioneDisegno;

            // Rileva le Date delle modifiche
            lblDataMod1.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[0].ToShortDateString();
            // Both modification lists are read at indexes 0 to 4 here and in the OK handler, so
            // each must hold at least five entries. Dates show in the current culture's short
            // format, and the checks below blank the dates of empty slots.
            lblDataMod2.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[1].ToShortDateString();
            lblDataMod3.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[2].ToShortDateString();
            lblDataMod4.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[3].ToShortDateString();
            lblDataMod5.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[4].ToShortDateString();

            // Rileva gli Autori delle modifiche
            txtMod1.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[0];
            txtMod2.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[1];
            txtMod3.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[2];
            txtMod4.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[3];
            txtMod5.Text = ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[4];
            
            // Se non ci sono più di una modifica, non posso aggiungere altre modifiche
            if (txtMod1.Text == "")
            {
                // The checks run in slot order, and each clears and disables the next slot when
                // the current one is empty, so every slot after an empty one ends up blank. For
                // example, if slot 2 is empty but slot 3 holds a name, slot 3 is cleared here and
                // is then seen as empty by its own check. With authors A, B and three empty slots,
                // slots 1, 4 and 5 end up disabled, and only 2 and 3 stay editable.
                lblDataMod1.Text = "";
                txtMod2.Text = "";
                txtMod2.Enabled = false;
            }
			// Se non ci sono più di due modifiche, non posso aggiungere altre modifiche
			if (txtMod2.Text == "")
			{
				lblDataMod2.Text = "";
				txtMod3.Text = "";
				// When a slot has text, the else below locks the slot before it. At most two slots
				// stay editable: the last filled slot and the first empty one. When none is filled
				// only slot 1 is open, and when all five are filled only slot 5 is.
				txtMod3.Enabled = false;
			}
			else  txtMod1.Enabled = false;
			// Se non ci sono più di tre modifiche, non posso aggiungere altre modifiche
			if (txtMod3.Text == "")
			{
				lblDataMod3.Text = "";
				txtMod4.Text = "";
				txtMod4.Enabled = false;
			}
			else  txtMod2.Enabled = false;
			// Se non ci sono più di quattro modifiche, non posso aggiungere altre modifiche
			if (txtMod4.Text == "")
			{
				lblDataMod4.Text = "";
				txtMod5.Text = "";
				txtMod5.Enabled = false;
			}
			else  txtMod3.Enabled = false;
			// Non posso aggiungere altre modifiche (non ce ne' posto)
			if (txtMod5.Text == "")
			{
				// Slot 5 has no later slot to lock, so only its date is cleared.
				lblDataMod5.Text = "";
			}
			else  txtMod4.Enabled = false;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Riporta i dati sul cartiglio in ProgramHub
			ProgramHub.DisegnoCorrente.Cartiglio.Autore	= txtAutore.Text;
			ProgramHub.DisegnoCorrente.Cartiglio.Data	= dtData.Value;
			ProgramHub.DisegnoCorrente.Cartiglio.PathImmagine = picPicture.ImageLocation;
			ProgramHub.DisegnoCorrente.Cartiglio.MostraCliente = chkCliente.Checked;
			ProgramHub.DisegnoCorrente.Cartiglio.MostraDescrizione = chkDescrizione.Checked;
			ProgramHub.DisegnoCorrente.Cartiglio.MostraProgetto = chkProgetto.Checked;
            
			// Riporta la descrizione del disegno in ProgramHub
			ProgramHub.DisegnoCorrente.Cartiglio.DescrizioneDisegno = txtDescrizione.Text;
			
			// Riporta dati modifiche
			if ((txtMod1.Text != ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[0])&(txtMod1.Enabled))
			{
				// A slot is saved with the current time only when it is enabled and its text
				// differs from the stored author. The constructor disables every slot it blanks,
				// so that clearing never overwrites stored entries here. Emptying an enabled slot
				// stores an empty author with a fresh date.
				ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[0] = txtMod1.Text;
				ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[0] = DateTime.Now;
			}

			if ((txtMod2.Text != ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[1])&(txtMod2.Enabled))
			{
				ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[1] = txtMod2.Text;
				ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[1] = DateTime.Now;
			}

			if ((txtMod3.Text != ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[2])&(txtMod3.Enabled))
			{
				ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[2] = txtMod3.Text;
				ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[2] = DateTime.Now;
			}

			if ((txtMod4.Text != ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[3])&(txtMod4.Enabled))
			{
				ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[3] = txtMod4.Text;
				ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[3] = DateTime.Now;
			}

			if ((txtMod5.Text != ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[4])&(txtMod5.Enabled))
			{
				ProgramHub.DisegnoCorrente.Cartiglio.ListaAutoriModifiche[4] = txtMod5.Text;
				ProgramHub.DisegnoCorrente.Cartiglio.ListaDateModifiche[4] = DateTime.Now;
			}

			
			// Chiude la maschera
			this.Close();
		}

		/// <summary>
		/// All edits live only in the controls until OK is pressed, so closing here discards them,
		/// including a newly chosen picture.
		/// </summary>
		private void btnAnnulla_Click(object sender, System.EventArgs e)
		{
			// Chiude la maschera
			this.Close();
		}

		private void picPicture_Click(object sender, System.EventArgs e)
		{
			// Crea un finestra per selezioanare l'immagine che apparira nel cartiglio
			using (OpenFileDialog OpenFile = new OpenFileDialog())
			{
				// OpenFileDialog.Filter expects description and pattern pairs separated by "|".
				// Each translated entry must therefore supply a whole pair, so the six entries
				// give six choices, and the first is selected by default.
				OpenFile.Filter		= ProgramHub.LanguageItem("FiltriFile.imgs:filtro")
					+ @"|" +  ProgramHub.LanguageItem("FiltriFile.bmp:filtro")
					+ @"|" +  ProgramHub.LanguageItem("FiltriFile.gif:filtro")
					+ @"|" +  ProgramHub.LanguageItem("FiltriFile.jpg:filtro")
					+ @"|" +  ProgramHub.LanguageItem("FiltriFile.tif:filtro")
					+ @"|" +  ProgramHub.LanguageItem("FiltriFile.wmf:filtro");
				if (OpenFile.ShowDialog(this) == DialogResult.OK)
				{
					// Only the path is kept, and the picture box loads the image from it.
					// Cartiglio.PathImmagine changes only if OK is pressed afterwards.
					picPicture.ImageLocation = OpenFile.FileName;
				}
			}
		}

		/// <summary>
		/// Al Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose call, not from the
			// finalizer. The base form then frees its own controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupOpzioni = new System.Windows.Forms.GroupBox();
			this.chkDescrizione = new System.Windows.Forms.CheckBox();
			this.chkCliente = new System.Windows.Forms.CheckBox();
			this.chkProgetto = new System.Windows.Forms.CheckBox();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDataMod1 = new System.Windows.Forms.Label();
			this.txtMod1 = new System.Windows.Forms.TextBox();
			this.groupModifiche = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtMod5 = new System.Windows.Forms.TextBox();
			this.lblDataMod5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtMod4 = new System.Windows.Forms.TextBox();
			this.lblDataMod4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMod3 = new System.Windows.Forms.TextBox();
			this.lblDataMod3 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtMod2 = new System.Windows.Forms.TextBox();
			this.lblDataMod2 = new System.Windows.Forms.Label();
			this.picPicture = new System.Windows.Forms.PictureBox();
			this.txtAutore = new System.Windows.Forms.TextBox();
			this.lblData = new System.Windows.Forms.Label();
			this.lblAutore = new System.Windows.Forms.Label();
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.txtDescrizione = new System.Windows.Forms.TextBox();
			this.lblDescrizione = new System.Windows.Forms.Label();
			this.groupOpzioni.SuspendLayout();
			this.groupModifiche.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// groupOpzioni
			// 
			this.groupOpzioni.Controls.Add(this.chkDescrizione);
			this.groupOpzioni.Controls.Add(this.chkCliente);
			this.groupOpzioni.Controls.Add(this.chkProgetto);
			this.groupOpzioni.Location = new System.Drawing.Point(199, 5);
			this.groupOpzioni.Name = "groupOpzioni";
			this.groupOpzioni.Size = new System.Drawing.Size(181, 88);
			this.groupOpzioni.TabIndex = 3;
			this.groupOpzioni.TabStop = false;
			this.groupOpzioni.Text = "Opzioni";
			// 
			// chkDescrizione
			// 
			this.chkDescrizione.AutoSize = true;
			this.chkDescrizione.Location = new System.Drawing.Point(6, 65);
			this.chkDescrizione.Name = "chkDescrizione";
			this.chkDescrizione.Size = new System.Drawing.Size(116, 17);
			this.chkDescrizione.TabIndex = 2;
			this.chkDescrizione.Text = "Mostra Descrizione";
			this.chkDescrizione.UseVisualStyleBackColor = true;
			// 
			// chkCliente
			// 
			this.chkCliente.AutoSize = true;
			this.chkCliente.Location = new System.Drawing.Point(6, 42);
			this.chkCliente.Name = "chkCliente";
			this.chkCliente.Size = new System.Drawing.Size(93, 17);
			this.chkCliente.TabIndex = 1;
			this.chkCliente.Text = "Mostra Cliente";
			this.chkCliente.UseVisualStyleBackColor = true;
			// 
			// chkProgetto
			// 
			this.chkProgetto.AutoSize = true;
			this.chkProgetto.Location = new System.Drawing.Point(6, 19);
			this.chkProgetto.Name = "chkProgetto";
			this.chkProgetto.Size = new System.Drawing.Size(101, 17);
			this.chkProgetto.TabIndex = 0;
			this.chkProgetto.Text = "Mostra Progetto";
			this.chkProgetto.UseVisualStyleBackColor = true;
			// 
			// btnAnnulla
			// 
			this.btnAnnulla.Location = new System.Drawing.Point(224, 284);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
			this.btnAnnulla.TabIndex = 4;
			this.btnAnnulla.Text = "Annulla";
			this.btnAnnulla.UseVisualStyleBackColor = true;
			this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(305, 284);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "Ok";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(13, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "1";
			// 
			// lblDataMod1
			// 
			this.lblDataMod1.AutoSize = true;
			this.lblDataMod1.Location = new System.Drawing.Point(6, 40);
			this.lblDataMod1.Name = "lblDataMod1";
			this.lblDataMod1.Size = new System.Drawing.Size(13, 13);
			this.lblDataMod1.TabIndex = 8;
			this.lblDataMod1.Text = "a";
			// 
			// txtMod1
			// 
			this.txtMod1.Location = new System.Drawing.Point(9, 56);
			this.txtMod1.Name = "txtMod1";
			this.txtMod1.Size = new System.Drawing.Size(65, 20);
			this.txtMod1.TabIndex = 9;
			// 
			// groupModifiche
			// 
			this.groupModifiche.Controls.Add(this.label9);
			this.groupModifiche.Controls.Add(this.txtMod5);
			this.groupModifiche.Controls.Add(this.lblDataMod5);
			this.groupModifiche.Controls.Add(this.label7);
			this.groupModifiche.Controls.Add(this.txtMod4);
			this.groupModifiche.Controls.Add(this.lblDataMod4);
			this.groupModifiche.Controls.Add(this.label5);
			this.groupModifiche.Controls.Add(this.txtMod3);
			this.groupModifiche.Controls.Add(this.lblDataMod3);
			this.groupModifiche.Controls.Add(this.label3);
			this.groupModifiche.Controls.Add(this.txtMod2);
			this.groupModifiche.Controls.Add(this.lblDataMod2);
			this.groupModifiche.Controls.Add(this.label1);
			this.groupModifiche.Controls.Add(this.txtMod1);
			this.groupModifiche.Controls.Add(this.lblDataMod1);
			this.groupModifiche.Location = new System.Drawing.Point(12, 99);
			this.groupModifiche.Name = "groupModifiche";
			this.groupModifiche.Size = new System.Drawing.Size(368, 85);
			this.groupModifiche.TabIndex = 10;
			this.groupModifiche.TabStop = false;
			this.groupModifiche.Text = "Modifiche";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(290, 20);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(13, 13);
			this.label9.TabIndex = 19;
			this.label9.Text = "5";
			// 
			// txtMod5
			// 
			this.txtMod5.Location = new System.Drawing.Point(293, 56);
			this.txtMod5.Name = "txtMod5";
			this.txtMod5.Size = new System.Drawing.Size(65, 20);
			this.txtMod5.TabIndex = 21;
			// 
			// lblDataMod5
			// 
			this.lblDataMod5.AutoSize = true;
			this.lblDataMod5.Location = new System.Drawing.Point(290, 40);
			this.lblDataMod5.Name = "lblDataMod5";
			this.lblDataMod5.Size = new System.Drawing.Size(13, 13);
			this.lblDataMod5.TabIndex = 20;
			this.lblDataMod5.Text = "a";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(219, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(13, 13);
			this.label7.TabIndex = 16;
			this.label7.Text = "4";
			// 
			// txtMod4
			// 
			this.txtMod4.Location = new System.Drawing.Point(222, 56);
			this.txtMod4.Name = "txtMod4";
			this.txtMod4.Size = new System.Drawing.Size(65, 20);
			this.txtMod4.TabIndex = 18;
			// 
			// lblDataMod4
			// 
			this.lblDataMod4.AutoSize = true;
			this.lblDataMod4.Location = new System.Drawing.Point(219, 40);
			this.lblDataMod4.Name = "lblDataMod4";
			this.lblDataMod4.Size = new System.Drawing.Size(13, 13);
			this.lblDataMod4.TabIndex = 17;
			this.lblDataMod4.Text = "a";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(148, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(13, 13);
			this.label5.TabIndex = 13;
			this.label5.Text = "3";
			// 
			// txtMod3
			// 
			this.txtMod3.Location = new System.Drawing.Point(151, 56);
			this.txtMod3.Name = "txtMod3";
			this.txtMod3.Size = new System.Drawing.Size(65, 20);
			this.txtMod3.TabIndex = 15;
			// 
			// lblDataMod3
			// 
			this.lblDataMod3.AutoSize = true;
			this.lblDataMod3.Location = new System.Drawing.Point(148, 40);
			this.lblDataMod3.Name = "lblDataMod3";
			this.lblDataMod3.Size = new System.Drawing.Size(13, 13);
			this.lblDataMod3.TabIndex = 14;
			this.lblDataMod3.Text = "a";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(77, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(13, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "2";
			// 
			// txtMod2
			// 
			this.txtMod2.Location = new System.Drawing.Point(80, 56);
			this.txtMod2.Name = "txtMod2";
			this.txtMod2.Size = new System.Drawing.Size(65, 20);
			this.txtMod2.TabIndex = 12;
			// 
			// lblDataMod2
			// 
			this.lblDataMod2.AutoSize = true;
			this.lblDataMod2.Location = new System.Drawing.Point(77, 40);
			this.lblDataMod2.Name = "lblDataMod2";
			this.lblDataMod2.Size = new System.Drawing.Size(13, 13);
			this.lblDataMod2.TabIndex = 11;
			this.lblDataMod2.Text = "a";
			// 
			// picPicture
			// 
			this.picPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picPicture.Location = new System.Drawing.Point(12, 190);
			this.picPicture.Name = "picPicture";
			this.picPicture.Size = new System.Drawing.Size(152, 88);
			this.picPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPicture.TabIndex = 11;
			this.picPicture.TabStop = false;
			this.picPicture.Click += new System.EventHandler(this.picPicture_Click);
			// 
			// txtAutore
			// 
			this.txtAutore.Location = new System.Drawing.Point(12, 28);
			this.txtAutore.Name = "txtAutore";
			this.txtAutore.Size = new System.Drawing.Size(181, 20);
			this.txtAutore.TabIndex = 14;
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(9, 57);
			this.lblData.Name = "lblData";
			this.lblData.Size = new System.Drawing.Size(30, 13);
			this.lblData.TabIndex = 22;
			this.lblData.Text = "Data";
			// 
			// lblAutore
			// 
			this.lblAutore.AutoSize = true;
			this.lblAutore.Location = new System.Drawing.Point(12, 12);
			this.lblAutore.Name = "lblAutore";
			this.lblAutore.Size = new System.Drawing.Size(38, 13);
			this.lblAutore.TabIndex = 23;
			this.lblAutore.Text = "Autore";
			// 
			// dtData
			// 
			this.dtData.Location = new System.Drawing.Point(12, 73);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(181, 20);
			this.dtData.TabIndex = 24;
			// 
			// txtDescrizione
			// 
			this.txtDescrizione.Location = new System.Drawing.Point(170, 206);
			this.txtDescrizione.Multiline = true;
			this.txtDescrizione.Name = "txtDescrizione";
			this.txtDescrizione.Size = new System.Drawing.Size(210, 72);
			this.txtDescrizione.TabIndex = 25;
			// 
			// lblDescrizione
			// 
			this.lblDescrizione.AutoSize = true;
			this.lblDescrizione.Location = new System.Drawing.Point(170, 190);
			this.lblDescrizione.Name = "lblDescrizione";
			this.lblDescrizione.Size = new System.Drawing.Size(62, 13);
			this.lblDescrizione.TabIndex = 26;
			this.lblDescrizione.Text = "Descrizione";
			// 
			// FormCartiglio
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 313);
			this.ControlBox = false;
			this.Controls.Add(this.lblDescrizione);
			this.Controls.Add(this.txtDescrizione);
			this.Controls.Add(this.dtData);
			this.Controls.Add(this.lblAutore);
			this.Controls.Add(this.lblData);
			this.Controls.Add(this.txtAutore);
			this.Controls.Add(this.picPicture);
			this.Controls.Add(this.groupModifiche);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnulla);
			this.Controls.Add(this.groupOpzioni);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormCartiglio";
			this.Text = "Opzioni Cartiglio";
			this.groupOpzioni.ResumeLayout(false);
			this.groupOpzioni.PerformLayout();
			this.groupModifiche.ResumeLayout(false);
			this.groupModifiche.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
