/*
 * Dialog that either creates a new project or edits an existing one, depending on whether the
 * constructor receives null. In edit mode the constructor fills in and locks the name, author and
 * folder, so only client, description and notes can change. In create mode, Load seeds the author
 * and a base folder. From then on, both the name box and the browse button rebuild the read-only
 * path from basePath plus the typed name. The OK handler validates the input, prepares the folder,
 * builds and saves the project, and makes it ProgramHub's current project before closing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using CalmeRex.Classes;
using CalmeRex.Classes.Utils;

namespace CalmeRex.Forms
{
	public class FormNuovoProgetto : Form
	{
		Progetto progetto;
		ToolTip tt;
		/// <summary>
		/// Folder prefix, ending in a backslash, that the project name is appended to; it stays
		/// empty in edit mode, where the path comes from the project's directory instead.
		/// </summary>
		string basePath="";
		
		public FormNuovoProgetto(Progetto _progetto)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			tt=new ToolTip();
			tt.IsBalloon=true;
			progetto=_progetto;
			this.Text=(progetto==null)?ProgramHub.LanguageItem("FormNuovoProgetto:testo"):ProgramHub.LanguageItem("FormNuovoProgetto:edit");
			lblAutore.Text=ProgramHub.LanguageItem("FormNuovoProgetto.lblAutore:testo");
			lblNomeProgetto.Text=ProgramHub.LanguageItem("FormNuovoProgetto.lblNomeProgetto:testo");
			lblPercorso.Text=ProgramHub.LanguageItem("FormNuovoProgetto.lblPercorso:testo");
			btnSfoglia.Text=ProgramHub.LanguageItem("FormNuovoProgetto.btnSfoglia:testo");
			lblCliente.Text=ProgramHub.LanguageItem("FormNuovoProgetto.lblCliente:testo");
			lblDescrizione.Text=ProgramHub.LanguageItem("FormNuovoProgetto.lblDescrizione:testo");
			lblNote.Text=ProgramHub.LanguageItem("FormNuovoProgetto.lblNote:testo");
			btnOk.Text=ProgramHub.LanguageItem("CommonText.Ok:testo");
			btnAnnulla.Text=ProgramHub.LanguageItem("CommonText.Annulla:testo");
			// Setting the name box here raises TextChanged, but that handler ignores it because
			// progetto is already set; name, author and folder are locked because the existing
			// project's directory is fixed.
			if(progetto!=null)
			{
				txtAutore.Text=progetto.Autore;
				txtAutore.Enabled=false;
				txtNomeProgetto.Text=progetto.Nome;
				txtNomeProgetto.Enabled=false;
				txtPercorso.Text=progetto.Directory.FullName;
				btnSfoglia.Enabled=false;
				txtCliente.Text=progetto.Cliente;
				txtDescrizione.Text=progetto.Descrizione;
				txtNote.Text=progetto.Note;
			}
		}
		
		void FormNuovoProgetto_Load(object sender, EventArgs e)
		{
			if(progetto==null)
			{
				txtAutore.Text=Preferenze.NomeUtente;
				// For example, a save path of C:\Projects gives a basePath of C:\Projects\ and,
				// after the user types Alpha, a path of C:\Projects\Alpha.
				txtPercorso.Text=basePath=Preferenze.PathSalva+ "\\";
			}
		}
		
		void txtNomeProgetto_TextChanged(object sender, EventArgs e)
		{
			if(progetto==null)
			{
				// Runs on every keystroke so the path preview always matches the name, while in
				// edit mode the path stays the project's directory.
				txtPercorso.Text=basePath+txtNomeProgetto.Text;
			}
		}
		
		void btnOk_Click(object sender, EventArgs e)
		{
			if(txtNomeProgetto.Text.Length==0)
			{
				ProgramHub.Alert("MessageBox.formNuovoProgetto:progettoSenzaNome",MDMessagebox.MDM_Warning);
				return;
			}
			// Only the base folder has to exist here; the project folder itself is checked and
			// created further down.
			if(progetto==null && !Directory.Exists(basePath))
			{
				MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.PercorsoInsesistente:testo"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(!TextUtils.IsValidPath(txtPercorso.Text))
			{
				// The tooltip points at the name box for 3000 ms and the name is selected, because
				// the path is built from the name and retyping it is the only way to change the
				// path.
				tt.Show(ProgramHub.LanguageItem("ToolTip.percorsoNonValido:testo"),txtNomeProgetto,3000);
				txtNomeProgetto.SelectAll();
				return;
			}
			if(progetto==null)
			{
				DirectoryInfo dir = new DirectoryInfo(txtPercorso.Text);
				if (!dir.Exists)
				{
					dir.Create();
				}
				else
				{
					// On confirmation the existing folder is deleted with all its contents and
					// recreated empty; declining returns and leaves the dialog open.
					if (ProgramHub.Alert("MessageBox.formNuovoProgetto:progettoGiaEsistente", MDMessagebox.MDM_Confirm) == DialogResult.Yes)
					{
					    dir.Delete(true);
					    dir.Create();
					}
					else
					{
					    return;
					}
				}
				progetto=new Progetto(txtNomeProgetto.Text,txtAutore.Text,dir);
				progetto.Cliente=txtCliente.Text;
				progetto.Descrizione=txtDescrizione.Text;
				progetto.Note=txtNote.Text;
				// The new project is saved and given its auto-save interval before it becomes the
				// current project.
				progetto.Salva(false,false);
				progetto.SetTimer(Preferenze.AutoSaveTime);
				ProgramHub.ProgettoCorrente=progetto;
			}
			else
			{
				progetto.Cliente=txtCliente.Text;
				progetto.Descrizione=txtDescrizione.Text;
				progetto.Note=txtNote.Text;
			}
			// Only an open drawing whose IsEditorSimboli is false is refreshed, and this happens
			// after the project fields have been updated in either mode.
			if (ProgramHub.DisegnoCorrente != null && !ProgramHub.DisegnoCorrente.IsEditorSimboli)
			{
				ProgramHub.DisegnoCorrente.RefreshCartiglio();
				ProgramHub.DisegnoCorrente.MostraInfoAggiuntive();
			}
			ProgramHub.ProgettoCorrente=progetto;
			this.Close();
		}
		
	
		void btnAnnulla_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		void btnSfoglia_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				if(dlg.ShowDialog(this)==DialogResult.OK)
				{
					// Cancelling the folder dialog keeps the previous basePath, but the path below
					// is still recomposed from it.
					basePath=dlg.SelectedPath+"\\";
				}
			}
			txtPercorso.Text=basePath+txtNomeProgetto.Text;
		}
        private IContainer components;
		private TextBox txtNomeProgetto;
		private Label lblNomeProgetto;
		private Label lblAutore;
		private TextBox txtAutore;
		private Label lblPercorso;
		private TextBox txtPercorso;
		private Button btnAnnulla;
		private Button btnOk;
		private Button btnSfoglia;
		private TextBox txtDescrizione;
		private TextBox txtNote;
		private Label lblDescrizione;
		private Label lblNote;
		private Label lblCliente;
		private TextBox txtCliente;
		
		#region DISPOSE CODE
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region INITIALIZE COMPONENT CODE
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
		private void InitializeComponent()
		{
			this.txtNomeProgetto = new System.Windows.Forms.TextBox();
			this.lblNomeProgetto = new System.Windows.Forms.Label();
			this.lblAutore = new System.Windows.Forms.Label();
			this.txtAutore = new System.Windows.Forms.TextBox();
			this.lblPercorso = new System.Windows.Forms.Label();
			this.txtPercorso = new System.Windows.Forms.TextBox();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnSfoglia = new System.Windows.Forms.Button();
			this.txtDescrizione = new System.Windows.Forms.TextBox();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.lblDescrizione = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblCliente = new System.Windows.Forms.Label();
			this.txtCliente = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// txtNomeProgetto
			//
			this.txtNomeProgetto.Location = new System.Drawing.Point(96, 6);
			this.txtNomeProgetto.MaxLength = 27;
			this.txtNomeProgetto.Name = "txtNomeProgetto";
			this.txtNomeProgetto.Size = new System.Drawing.Size(404, 20);
			this.txtNomeProgetto.TabIndex = 1;
			this.txtNomeProgetto.TextChanged += new System.EventHandler(this.txtNomeProgetto_TextChanged);
			//
			// lblNomeProgetto
			//
			this.lblNomeProgetto.AutoSize = true;
			this.lblNomeProgetto.Location = new System.Drawing.Point(12, 9);
			this.lblNomeProgetto.Name = "lblNomeProgetto";
			this.lblNomeProgetto.Size = new System.Drawing.Size(78, 13);
			this.lblNomeProgetto.TabIndex = 1;
			this.lblNomeProgetto.Text = "Nome Progetto";
			//
			// lblAutore
			//
			this.lblAutore.AutoSize = true;
			this.lblAutore.Location = new System.Drawing.Point(12, 35);
			this.lblAutore.Name = "lblAutore";
			this.lblAutore.Size = new System.Drawing.Size(38, 13);
			this.lblAutore.TabIndex = 3;
			this.lblAutore.Text = "Autore";
			//
			// txtAutore
			//
			this.txtAutore.Location = new System.Drawing.Point(96, 32);
			this.txtAutore.MaxLength = 10;
			this.txtAutore.Name = "txtAutore";
			this.txtAutore.Size = new System.Drawing.Size(404, 20);
			this.txtAutore.TabIndex = 2;
			//
			// lblPercorso
			//
			this.lblPercorso.AutoSize = true;
			this.lblPercorso.Location = new System.Drawing.Point(12, 61);
			this.lblPercorso.Name = "lblPercorso";
			this.lblPercorso.Size = new System.Drawing.Size(49, 13);
			this.lblPercorso.TabIndex = 5;
			this.lblPercorso.Text = "Percorso";
			//
			// txtPercorso
			//
			this.txtPercorso.Location = new System.Drawing.Point(96, 58);
			this.txtPercorso.Name = "txtPercorso";
			this.txtPercorso.ReadOnly = true;
			this.txtPercorso.Size = new System.Drawing.Size(323, 20);
			this.txtPercorso.TabIndex = 4;
			this.txtPercorso.TabStop = false;
			//
			// btnAnnulla
			//
			this.btnAnnulla.Location = new System.Drawing.Point(425, 229);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
			this.btnAnnulla.TabIndex = 8;
			this.btnAnnulla.Text = "Annulla";
			this.btnAnnulla.UseVisualStyleBackColor = true;
			this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
			//
			// btnOk
			//
			this.btnOk.Location = new System.Drawing.Point(334, 229);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			//
			// btnSfoglia
			//
			this.btnSfoglia.Location = new System.Drawing.Point(425, 56);
			this.btnSfoglia.Name = "btnSfoglia";
			this.btnSfoglia.Size = new System.Drawing.Size(75, 23);
			this.btnSfoglia.TabIndex = 3;
			this.btnSfoglia.Text = "Sfoglia...";
			this.btnSfoglia.UseVisualStyleBackColor = true;
			this.btnSfoglia.Click += new System.EventHandler(this.btnSfoglia_Click);
			//
			// txtDescrizione
			//
			this.txtDescrizione.Location = new System.Drawing.Point(96, 110);
			this.txtDescrizione.MaxLength = 200;
			this.txtDescrizione.Multiline = true;
			this.txtDescrizione.Name = "txtDescrizione";
			this.txtDescrizione.Size = new System.Drawing.Size(404, 49);
			this.txtDescrizione.TabIndex = 5;
			//
			// txtNote
			//
			this.txtNote.Location = new System.Drawing.Point(96, 165);
			this.txtNote.MaxLength = 200;
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(404, 49);
			this.txtNote.TabIndex = 6;
			//
			// lblDescrizione
			//
			this.lblDescrizione.AutoSize = true;
			this.lblDescrizione.Location = new System.Drawing.Point(12, 113);
			this.lblDescrizione.Name = "lblDescrizione";
			this.lblDescrizione.Size = new System.Drawing.Size(62, 13);
			this.lblDescrizione.TabIndex = 11;
			this.lblDescrizione.Text = "Descrizione";
			//
			// lblNote
			//
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(12, 168);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(30, 13);
			this.lblNote.TabIndex = 12;
			this.lblNote.Text = "Note";
			//
			// lblCliente
			//
			this.lblCliente.AutoSize = true;
			this.lblCliente.Location = new System.Drawing.Point(12, 87);
			this.lblCliente.Name = "lblCliente";
			this.lblCliente.Size = new System.Drawing.Size(39, 13);
			this.lblCliente.TabIndex = 14;
			this.lblCliente.Text = "Cliente";
			//
			// txtCliente
			//
			this.txtCliente.Location = new System.Drawing.Point(96, 84);
			this.txtCliente.MaxLength = 30;
			this.txtCliente.Name = "txtCliente";
			this.txtCliente.Size = new System.Drawing.Size(404, 20);
			this.txtCliente.TabIndex = 4;
			//
			// FormNuovoProgetto
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(512, 265);
			this.Controls.Add(this.lblCliente);
			this.Controls.Add(this.txtCliente);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblDescrizione);
			this.Controls.Add(this.txtNote);
			this.Controls.Add(this.txtDescrizione);
			this.Controls.Add(this.btnSfoglia);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnAnnulla);
			this.Controls.Add(this.lblPercorso);
			this.Controls.Add(this.txtPercorso);
			this.Controls.Add(this.lblAutore);
			this.Controls.Add(this.txtAutore);
			this.Controls.Add(this.lblNomeProgetto);
			this.Controls.Add(this.txtNomeProgetto);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormNuovoProgetto";
			this.Text = "Nuovo Progetto";
			this.Load += new System.EventHandler(this.FormNuovoProgetto_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion
	}
}
