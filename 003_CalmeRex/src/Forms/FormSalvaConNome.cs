/*
 * Asks the user for a file name to save under a directory and a file type fixed at construction.
 * Save or Enter runs Salva, which picks an extension from the file type and passes the name,
 * directory and extension to ProgramHub.bCheckFileName. If the call returns, bSaved is set and the
 * form closes. If it throws, the error is shown and the form is shown again with a cleared name.
 * The caller reads sGetFileName after the form closes, and it returns an empty string unless the
 * save succeeded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
    /// <summary>
    /// Description of FormSalvaConNome.
    /// </summary>
    public class FormSalvaConNome : Form
    {
        #region Constant declarations

        /// <summary>
        /// Applied as the name combo's MaxLength in SetLayout, so typed names stop at 40
        /// characters.
        /// </summary>
        private const int MAX_FILE_NAME_LENGHT 				 = 40;

        #endregion

        #region Form controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.Label lblSaveIn;
        private System.Windows.Forms.Label lblDir;
        private System.Windows.Forms.ComboBox cmbFileName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCanc;
        private System.Windows.Forms.ComboBox cmbFileType;

        #endregion

        #region Private variable declarations

        /// <summary>
        /// Set only in Salva, after the file name check returns without throwing.
        /// </summary>
        private bool bSaved = false;

        private string sSaveDir 	  		= "";
        private string sFileType		  	= "";

        #endregion

        #region Constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public FormSalvaConNome(string sDir, string sFileType)
        {
            // The arguments are stored first because SetFormProperties, through SetText, reads
            // sSaveDir and sFileType.
            SetPrivateAttribute(sDir, sFileType);
			
            InitializeComponent();
            SetFormProperties();
        }
		
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the name of the files chosen by the user for saving.
        /// </summary>
        public string sGetFileName()
        {
            // An empty string comes back unless the name was confirmed with Save.
            return bSaved ? cmbFileName.Text : "";
        }

        #endregion

        #region Private methods

        #region Initialization methods

        /// <summary>
        /// Sets its attributes to initial values.
        /// </summary>
        private void SetPrivateAttribute(string sDir, string sFType)
        {
            sSaveDir    = sDir;
            sFileType   = sFType;
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Cancel button event handler
        /// </summary>
        private void btnCanc_Click(object sender, EventArgs e)
        {
            // Clears the name; bSaved stays false, so sGetFileName returns an empty string after a
            // cancel.
            cmbFileName.Text = "";
            this.Close();
        }
		
		/// <summary>
		/// Save button event handler
		/// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Salva();
        }

        /// <summary>
        /// Key press on the file name field. Checks if enter is pressed, in
        /// which case the save event operation is performed.
        /// </summary>
        private void cmbFileName_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers a save; other keys reach the combo unchanged.
            switch(e.KeyCode)
            {
                case Keys.Return:
                    this.Salva();
                    break;

            }
        }

        #endregion		
	
        /// <summary>
        /// Forces the files to be savbed with the file names chosen by the user
        /// </summary>
        private void Salva()
        {
            string strExt;
            // An empty name does nothing and the form stays open; a name made of spaces is not
            // empty and goes on to the check.
            if(!cmbFileName.Text.Equals(""))
            {
                // The form is hidden during the check and shown again only if the check throws.
                this.Hide();
                try
                {
                    // The file type is compared with the localized filter strings; any type
                    // matching neither of the first two gets ".mddraw".
                    if(this.sFileType.Equals(ProgramHub.LanguageItem("FiltriFile.MDdiagramma:filtro")))
                    {
                        strExt = ".MDdiag";
                    }
                    else if(this.sFileType.Equals(ProgramHub.LanguageItem("FiltriFile.MDsimbolo:filtro")))
                    {
                        strExt = ".mdsmb";
                    }
                    else
                    {
                        strExt = ".mddraw";
                    }

                    // Salva counts the check as passed unless this call throws.
                    ProgramHub.bCheckFileName(cmbFileName.Text, sSaveDir, strExt);					
                
                    bSaved = true;
                    this.Close();

                }
                catch (System.Exception ex)
                {
                    this.HandleSalvaException(ex);
                    // SetText also clears cmbFileName, so the user must type the name again after
                    // an error.
                    this.SetText();
                    this.Show();
                }
            }
        }

        /// <summary>
        /// Handles exceptions rising during the save phase. If the selected
        /// name has not allowed characters the save operation is aborted
        /// </summary>
        /// <param name="e">The exception to be handled</param>
        private void HandleSalvaException(System.Exception e)
        {
            // Rethrows the exception to sort it by type. An ArgumentException or a subclass
            // appends the localized invalid-name text, and any other exception appends its own
            // Message. The message box caption is the exception's Source.
            string message = ProgramHub.LanguageItem("FormSalvaConNome.errors:SaveError");
            try
            {		   		
                throw e;
            }
            catch(System.ArgumentException argex)
            {
                argex.Source = e.Source;
                message += ProgramHub.LanguageItem("FormSalvaConNome.errors:InvaliFileName");
            }
            catch (System.Exception ex)
            {
                message += ex.Message;
            }

            MessageBox.Show(this, message, e.Source, 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        #region Generated Stuff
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalvaConNome));
            this.lblFileName = new System.Windows.Forms.Label();
            this.cmbFileName = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCanc = new System.Windows.Forms.Button();
            this.lblFileType = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.lblSaveIn = new System.Windows.Forms.Label();
            this.lblDir = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(72, 59);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(18, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "lfn";
            // 
            // cmbFileName
            // 
            this.cmbFileName.FormattingEnabled = true;
            this.cmbFileName.Location = new System.Drawing.Point(169, 59);
            this.cmbFileName.Name = "cmbFileName";
            this.cmbFileName.Size = new System.Drawing.Size(266, 21);
            this.cmbFileName.TabIndex = 1;
            this.cmbFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbFileName_KeyDown);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(441, 59);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(82, 20);
            this.btnSave.TabIndex = 2;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCanc
            // 
            this.btnCanc.Location = new System.Drawing.Point(441, 88);
            this.btnCanc.Name = "btnCanc";
            this.btnCanc.Size = new System.Drawing.Size(82, 20);
            this.btnCanc.TabIndex = 4;
            this.btnCanc.UseVisualStyleBackColor = true;
            this.btnCanc.Click += new System.EventHandler(this.btnCanc_Click);
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(72, 88);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(15, 13);
            this.lblFileType.TabIndex = 5;
            this.lblFileType.Text = "lft";
            // 
            // cmbFileType
            // 
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Location = new System.Drawing.Point(169, 87);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(266, 21);
            this.cmbFileType.TabIndex = 6;
            // 
            // lblSaveIn
            // 
            this.lblSaveIn.AutoSize = true;
            this.lblSaveIn.Location = new System.Drawing.Point(12, 9);
            this.lblSaveIn.Name = "lblSaveIn";
            this.lblSaveIn.Size = new System.Drawing.Size(16, 13);
            this.lblSaveIn.TabIndex = 7;
            this.lblSaveIn.Text = "lsi";
            // 
            // lblDir
            // 
            this.lblDir.AutoSize = true;
            this.lblDir.Location = new System.Drawing.Point(72, 9);
            this.lblDir.Name = "lblDir";
            this.lblDir.Size = new System.Drawing.Size(30, 13);
            this.lblDir.TabIndex = 8;
            this.lblDir.Text = "lblDir";
            // 
            // FormSalvaConNome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 128);
            this.Controls.Add(this.lblDir);
            this.Controls.Add(this.lblSaveIn);
            this.Controls.Add(this.cmbFileType);
            this.Controls.Add(this.lblFileType);
            this.Controls.Add(this.btnCanc);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmbFileName);
            this.Controls.Add(this.lblFileName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSalvaConNome";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void SetFormProperties()
        {
            SetText();
            SetLayout();
        }

        private void SetText()
        {
            this.Text = CalmeRex.Classes.ProgramHub.LanguageItem("FormSalvaConNome:testo");
            this.lblFileName.Text = CalmeRex.Classes.ProgramHub.LanguageItem("FormSalvaConNome.lblFileName:testo");
            this.lblFileType.Text = CalmeRex.Classes.ProgramHub.LanguageItem("FormSalvaConNome.lblFileType:testo");
            this.lblSaveIn.Text = CalmeRex.Classes.ProgramHub.LanguageItem("FormSalvaConNome.lblSaveIn:testo");
            this.btnCanc.Text = CalmeRex.Classes.ProgramHub.LanguageItem("FormSalvaConNome.btnCanc:testo");
            this.btnSave.Text = CalmeRex.Classes.ProgramHub.LanguageItem("FormSalvaConNome.btnSave:testo");
            // If the directory is missing, Save is disabled and lblDir shows a localized message
            // in red; otherwise lblDir shows the directory path in blue.
            if (!System.IO.Directory.Exists(this.sSaveDir))
            {
                this.btnSave.Enabled = false;
                this.lblDir.Text = ProgramHub.LanguageItem("FormSalvaConNome.errors.PathNotFound");
                this.lblDir.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblDir.Text = ProgramHub.LanguageItem("FormSalvaConNome.errors.PathNotFound");
                this.lblDir.Text = this.sSaveDir;
                this.lblDir.ForeColor = System.Drawing.Color.Blue;
            }
            // The file type list holds only the type passed in, and DropDownList prevents typing
            // another one.
            this.cmbFileType.Items.Clear();
            this.cmbFileType.Items.Add(this.sFileType);
            this.cmbFileType.SelectedIndex = 0;
            this.cmbFileType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFileName.Text = "";
			
        }

        private void SetLayout()
        {
            this.MaximizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.lblDir.AutoSize = false;
            this.lblDir.BackColor = System.Drawing.Color.White;
            // Stretches lblDir from its left edge to the Save button's right edge and makes it as
            // tall as the name combo.
            this.lblDir.Width = this.btnSave.Right-this.lblDir.Left;
            this.lblDir.Height = this.cmbFileName.Height;
            this.cmbFileName.MaxLength = MAX_FILE_NAME_LENGHT;
        }

        #endregion
    }
}
