/*
 * Lets the user pick a CAD format, split into 2D/3D and native/neutral, and then, depending on the
 * usage code passed to the constructor, saves it as a preference, asks a web service to email one
 * product's model, or opens a download link for it. The format list is read from an XML file,
 * replaced by a fresh copy from the web when that works, and sorted into four lists that the radio
 * buttons copy into the two list boxes. A choice is kept as the display text plus " (2D)" or "
 * (3D)" in sFormatoCad, which SetQualifier parses back to find the matching qualifier. Preferenze
 * supplies the last email and format at start and gets them back when OK succeeds.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using CalmeRex.Classes;
using CalmeRex.Classes.Utils;
using System.Collections.Generic;
using System.Net;
using System.ComponentModel;
using CalmeRex.DBInterface;
using SelvaTec.XmlEngine;

namespace CalmeRex.Forms
{
    /// <summary>
    /// Summary description for FormFormatoCad.
    /// </summary>
    public class FormFormatoCad : System.Windows.Forms.Form
    {
        /// <summary>
        /// Usage codes for the constructor; they pick the OK label and what btnOK_Click does, where
        /// any value other than RICEVI_EMAIL_USAGE or DOWNLOAD_USAGE takes the preferences path.
        /// </summary>
        public const int SETTA_PREFERENZE_USAGE = 1;
        public const int RICEVI_EMAIL_USAGE = 2;
        public const int DOWNLOAD_USAGE = 3;
        private int iFormUsage;
        /// <summary>
        /// Created anew on each OK click and shown from a background worker.
        /// </summary>
        private ProgressForm frmProgress;

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.RadioButton rb2D;
        private System.Windows.Forms.RadioButton rb3D;
        private System.Windows.Forms.ListBox listBoxNeutro;
        private System.Windows.Forms.ListBox listBoxNativo;
        private System.Windows.Forms.Label lblNeutro;
        private System.Windows.Forms.Label lblNativo;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnulla;

        /// <summary>
        /// Key into ProgramHub.DisegnoCorrente.ListaProdotti; bGetEmail and bGetDownload cast the
        /// entry under it to Articoli, so it must be set before OK in email or download mode.
        /// </summary>
        public string KeyId
        {
            get { return sKeyId; }
            set { sKeyId = value; }
        }

        //lista dei formati 2D
        private List<xmlNodeFormatoCad> oLista2DNeutro = new List<xmlNodeFormatoCad>();
        /// <summary>
        /// Filled once by LoadListBox with available entries only; the radio handlers copy them
        /// into the list boxes and SetQualifier searches them.
        /// </summary>
        private List<xmlNodeFormatoCad> oLista2DNativi = new List<xmlNodeFormatoCad>();

        //lista dei formati 3D
        private List<xmlNodeFormatoCad> oLista3DNeutro = new List<xmlNodeFormatoCad>();
        private List<xmlNodeFormatoCad> oLista3DNativi = new List<xmlNodeFormatoCad>();

        private string sEmail = "";
        /// <summary>
        /// Empty after a radio switch; sCadQualifier is what SetQualifier found for it, and empty
        /// there means no format chosen.
        /// </summary>
        private string sFormatoCad = "";
        private string sCadQualifier = "";
        private string sKeyId = "";

        #region struct
        /// <summary>
        /// One format entry; list box text is sNome + sVersione with no separator, and SetQualifier
        /// compares against that same concatenation.
        /// </summary>
        private struct xmlNodeFormatoCad
        {
            public string sNome;
            public string sVersione;
            public string sQualifier;
        }

        #endregion

        /// <summary>
        /// Order matters: the lists must exist before rb3D.Checked fills the boxes, and the stored
        /// choice is applied last so it can switch the radio button and select its entry.
        /// </summary>
        public FormFormatoCad(int iUsage)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.iFormUsage = iUsage;

            //ora setto le string localizzate
            InitializeLanguage();
            
            //carica la listbox con i formati cad
            LoadListBox();

            // Checked starts false, so this raises rb3D_CheckedChanged, which fills both boxes
            // with the 3D formats.
            rb3D.Checked = true;

            LeggiImpostazioniPrecedenti();

            // With the box hidden, bGetDownload uses the email read from Preferenze.
            if (iUsage == DOWNLOAD_USAGE)
            {
                lblEmail.Visible = false;
                txtEmail.Visible = false;
            }
        }

        /// <summary>
        /// SetQualifier may switch to 2D and select the stored entry; that selection's handler
        /// rebuilds the sFormatoCad field.
        /// </summary>
        private void LeggiImpostazioniPrecedenti()
        {
            //carica il valore corrente della variabile sEmail
            sEmail = Preferenze.Email;
            txtEmail.Text = sEmail;

            //carica il valore corrente della variabile sFormatoCad
            //e cerca il qualifier corrispondente
            sFormatoCad = Preferenze.FormatoCad;
            SetQualifier(sFormatoCad);
        }

        private void InitializeLanguage()
        {
            this.Text = ProgramHub.LanguageItem("FormFormatoCad:testo");
            rb2D.Text = ProgramHub.LanguageItem("FormFormatoCad.rb2D:testo");
            rb3D.Text = ProgramHub.LanguageItem("FormFormatoCad.rb3D:testo");
            lblNativo.Text = ProgramHub.LanguageItem("FormFormatoCad.lblNativo:testo");
            lblNeutro.Text = ProgramHub.LanguageItem("FormFormatoCad.lblNeutro:testo");
            lblEmail.Text = ProgramHub.LanguageItem("FormFormatoCad.lblEmail:testo");

            if (iFormUsage == RICEVI_EMAIL_USAGE)
            {
                btnOK.Text = ProgramHub.LanguageItem("FormFormatoCad.btnOK:testoRicevi");

            }
            else if (iFormUsage == SETTA_PREFERENZE_USAGE)
            {
                btnOK.Text = ProgramHub.LanguageItem("FormFormatoCad.btnOK:testoOK");
            }
            else if (iFormUsage == DOWNLOAD_USAGE)
            {
                btnOK.Text = ProgramHub.LanguageItem("FormFormatoCad.btnOK:testoDownload");
            }
            else
            {
                btnOK.Text = "ERROR";
            }

            btnAnnulla.Text = ProgramHub.LanguageItem("FormFormatoCad.btnAnnulla:testo");
        }

        /// <summary>
        /// The user data copy is preferred over the one beside the executable, and a downloaded
        /// version may replace it. Each child of the root becomes one entry kept only when
        /// available is "green"; cad "3d" sends it to the 3D lists and any other or missing value
        /// to 2D; type "native" picks the native list, anything else the neutral one.
        /// </summary>
        private void LoadListBox()
        {
            bool bAvail = false;
            bool b3D = false;
            bool bNative = false;

            XmlEngine oXML = new XmlEngine();
             xmlNodeFormatoCad xml;

            string sFilePath = Path.Combine(ProgramHub.PathUserData, "Data.cadqualifier.xml");
            if (!File.Exists(sFilePath))
            {
                sFilePath = Path.Combine(ProgramHub.PathEseguibile, "Data.cadqualifier.xml");
            }
            oXML.LoadDocument(sFilePath);


            //prova a vedere se esistono aggiornamenti
            oXML = oXMLFormatiReadFromCadenas(oXML);

            foreach (XmlNode node in oXML.Document.DocumentElement)
            {
                bAvail = false;
                b3D = false;
                bNative = false;

                // A fresh struct per node, so a node lacking name, version or qualifier leaves
                // that field null instead of inheriting the previous entry's value.
                xml = new xmlNodeFormatoCad();

                foreach (XmlNode nodetto in node.ChildNodes)
                {
                    if (nodetto.Name.Equals("name"))
                    {
                        xml.sNome = nodetto.InnerText;
                    }
                    if (nodetto.Name.Equals("version"))
                    {
                        xml.sVersione = nodetto.InnerText;
                    }
                    if (nodetto.Name.Equals("qualifier"))
                    {
                        xml.sQualifier = nodetto.InnerText;
                    }
                }

                foreach (XmlNode attr in node.Attributes)
                {
                    if (attr.Name.Equals("available") && attr.Value.Equals("green"))
                    {
                        bAvail = true;
                    }
                    if (attr.Name.Equals("cad") && attr.Value.Equals("3d"))
                    {
                        b3D = true;
                    }
                    if (attr.Name.Equals("type") && attr.Value.Equals("native"))
                    {
                        bNative = true;
                    }
                }

                if (bAvail) //il formato cad è disponibile
                {
                    if (b3D) //solo i formati 3d
                    {
                        if (bNative)
                        {
                            oLista3DNativi.Add(xml);
                        }
                        else
                        {
                            oLista3DNeutro.Add(xml);
                        }
                    }
                    else //solo i formati 2d
                    {
                        if (bNative)
                        {
                            oLista2DNativi.Add(xml);
                        }
                        else
                        {
                            oLista2DNeutro.Add(xml);
                        }
                    }
                }   
            }
        }

        /// <summary>
        /// On success the parsed list is saved to the user data folder, so the next LoadListBox
        /// reads it first. A failed or non-OK response and any parse or save error show the same
        /// message and return oOldXML; an empty body returns it silently.
        /// </summary>
        private XmlEngine oXMLFormatiReadFromCadenas(XmlEngine oOldXML)
        {
            XmlEngine oXML;
            string sXml = "";

            oXML = new XmlEngine();

            HttpWebResponse oSite = ProgramHub.oGetWebResponse("https://webapi.partcommunity.com/cadqualifier.asp?firm=calrevan", false, true);
            if (oSite != null && oSite.StatusCode == HttpStatusCode.OK)
            {
                sXml = new StreamReader(oSite.GetResponseStream()).ReadToEnd();
                if (!sXml.Equals(""))
                {
                    try
                    {
                        oXML.Document = new XmlDocument();
                        // A null resolver stops the parser from fetching external resources
                        // referenced by the downloaded text.
                        oXML.Document.XmlResolver = null;
                        oXML.Document.LoadXml(sXml);

                        // A save error also lands in the catch, so the new list is used only if it
                        // both parses and saves.
                        oXML.SaveDocument(Path.Combine(ProgramHub.PathUserData, "Data.cadqualifier.xml")); //scarica il nuovo xml e lo carica al posto del vecchio
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(ProgramHub.LanguageItem("MessageBox.ElencoFormatiNonDisponibile:testo"),
                            ProgramHub.LanguageItem("MessageBox.ElencoFormatiNonDisponibile:titolo"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        oXML = oOldXML; //se non ce l'ha fatta usa il vecchio xml
                    }

                }
                else
                {
                    oXML = oOldXML; //risposta vuota: usa il vecchio xml
                }
            }
            else
            {
                MessageBox.Show(ProgramHub.LanguageItem("MessageBox.ElencoFormatiNonDisponibile:testo"),
                    ProgramHub.LanguageItem("MessageBox.ElencoFormatiNonDisponibile:titolo"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                oXML = oOldXML; //se non ce l'ha fatta usa il vecchio xml
            }

            return oXML;

        }

        /// <summary>
        /// Example: "Abc1 (2D)" has its last "(" at 5, so Substring(6, 9 - 5 - 2) is "2D" and
        /// Substring(0, 4) is "Abc1", dropping the space. The parameter hides the field of the same
        /// name. With no "(" past index 0 the whole text is matched against the 3D lists. Native
        /// lists are searched before neutral ones and the first match wins; with no match
        /// sCadQualifier keeps its earlier value.
        /// </summary>
        private void SetQualifier(string sFormatoCad)
        {
            bool bis2D = false;

            if (sFormatoCad != null && !sFormatoCad.Equals(""))
            {
                int i = sFormatoCad.LastIndexOf("(");
                if (i > 0)
                {
                    bis2D = (sFormatoCad.Substring(i + 1, sFormatoCad.Length - i - 2).Equals("2D"));
                    sFormatoCad = sFormatoCad.Substring(0, i - 1);
                }
                if (bis2D)
                {
                    foreach (xmlNodeFormatoCad xml in oLista2DNativi)
                    {
                        if ((xml.sNome + xml.sVersione).Equals(sFormatoCad))
                        {
                            // The radio button goes first: when it changes, its handler refills
                            // the boxes with 2D entries and clears the sFormatoCad field, and
                            // setting SelectedItem afterwards raises SelectedIndexChanged, which
                            // writes the field back.
                            rb2D.Checked = true;
                            listBoxNativo.SelectedItem = sFormatoCad;
                            sCadQualifier = xml.sQualifier;
                            return;
                        }
                    }
                    foreach (xmlNodeFormatoCad xml in oLista2DNeutro)
                    {
                        if ((xml.sNome + xml.sVersione).Equals(sFormatoCad))
                        {
                            rb2D.Checked = true;
                            listBoxNeutro.SelectedItem = sFormatoCad;
                            sCadQualifier = xml.sQualifier;
                            return;
                        }
                    }
                }
                else
                {
                    foreach (xmlNodeFormatoCad xml in oLista3DNativi)
                    {
                        if ((xml.sNome + xml.sVersione).Equals(sFormatoCad))
                        {
                            rb3D.Checked = true;
                            listBoxNativo.SelectedItem = sFormatoCad;
                            sCadQualifier = xml.sQualifier;
                            return;
                        }
                    }
                    foreach (xmlNodeFormatoCad xml in oLista3DNeutro)
                    {
                        if ((xml.sNome + xml.sVersione).Equals(sFormatoCad))
                        {
                            rb3D.Checked = true;
                            listBoxNeutro.SelectedItem = sFormatoCad;
                            sCadQualifier = xml.sQualifier;
                            return;
                        }
                    }
                }
            }
            else
            {
                // bGetEmail and bGetDownload read an empty qualifier as no format chosen.
                sCadQualifier = "";
            }
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout; wires the radio, list box and button handlers and limits the email box
        /// to 45 characters. InitializeLanguage replaces the placeholder texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb2D = new System.Windows.Forms.RadioButton();
            this.rb3D = new System.Windows.Forms.RadioButton();
            this.listBoxNeutro = new System.Windows.Forms.ListBox();
            this.listBoxNativo = new System.Windows.Forms.ListBox();
            this.lblNeutro = new System.Windows.Forms.Label();
            this.lblNativo = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb2D
            // 
            this.rb2D.AutoSize = true;
            this.rb2D.Location = new System.Drawing.Point(25, 21);
            this.rb2D.Name = "rb2D";
            this.rb2D.Size = new System.Drawing.Size(85, 17);
            this.rb2D.TabIndex = 0;
            this.rb2D.TabStop = true;
            this.rb2D.Text = "radioButton1";
            this.rb2D.UseVisualStyleBackColor = true;
            this.rb2D.CheckedChanged += new System.EventHandler(this.rb2D_CheckedChanged);
            // 
            // rb3D
            // 
            this.rb3D.AutoSize = true;
            this.rb3D.Location = new System.Drawing.Point(129, 22);
            this.rb3D.Name = "rb3D";
            this.rb3D.Size = new System.Drawing.Size(85, 17);
            this.rb3D.TabIndex = 1;
            this.rb3D.TabStop = true;
            this.rb3D.Text = "radioButton2";
            this.rb3D.UseVisualStyleBackColor = true;
            this.rb3D.CheckedChanged += new System.EventHandler(this.rb3D_CheckedChanged);
            // 
            // listBoxNeutro
            // 
            this.listBoxNeutro.FormattingEnabled = true;
            this.listBoxNeutro.Location = new System.Drawing.Point(23, 85);
            this.listBoxNeutro.Name = "listBoxNeutro";
            this.listBoxNeutro.Size = new System.Drawing.Size(191, 186);
            this.listBoxNeutro.TabIndex = 3;
            this.listBoxNeutro.SelectedIndexChanged += new System.EventHandler(this.listBoxNeutro_SelectedIndexChanged);
            // 
            // listBoxNativo
            // 
            this.listBoxNativo.FormattingEnabled = true;
            this.listBoxNativo.Location = new System.Drawing.Point(257, 85);
            this.listBoxNativo.Name = "listBoxNativo";
            this.listBoxNativo.Size = new System.Drawing.Size(196, 186);
            this.listBoxNativo.TabIndex = 4;
            this.listBoxNativo.SelectedIndexChanged += new System.EventHandler(this.listBoxNativo_SelectedIndexChanged);
            // 
            // lblNeutro
            // 
            this.lblNeutro.AutoSize = true;
            this.lblNeutro.Location = new System.Drawing.Point(96, 69);
            this.lblNeutro.Name = "lblNeutro";
            this.lblNeutro.Size = new System.Drawing.Size(37, 13);
            this.lblNeutro.TabIndex = 5;
            this.lblNeutro.Text = "neutro";
            // 
            // lblNativo
            // 
            this.lblNativo.AutoSize = true;
            this.lblNativo.Location = new System.Drawing.Point(343, 69);
            this.lblNativo.Name = "lblNativo";
            this.lblNativo.Size = new System.Drawing.Size(36, 13);
            this.lblNativo.TabIndex = 6;
            this.lblNativo.Text = "nativo";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(131, 301);
            this.txtEmail.MaxLength = 45;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(226, 20);
            this.txtEmail.TabIndex = 8;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(20, 301);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(77, 13);
            this.lblEmail.TabIndex = 7;
            this.lblEmail.Text = "Email ricezione";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(328, 368);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(125, 22);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "button1";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Location = new System.Drawing.Point(185, 368);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(121, 22);
            this.btnAnnulla.TabIndex = 10;
            this.btnAnnulla.Text = "btnAnnulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // FormFormatoCad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 418);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblNativo);
            this.Controls.Add(this.lblNeutro);
            this.Controls.Add(this.listBoxNativo);
            this.Controls.Add(this.listBoxNeutro);
            this.Controls.Add(this.rb3D);
            this.Controls.Add(this.rb2D);
            this.Name = "FormFormatoCad";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Runs when rb2D is unchecked too, so both boxes are cleared each time and refilled only
        /// when it becomes checked; the current choice is dropped because its text belonged to the
        /// other group.
        /// </summary>
        private void rb2D_CheckedChanged(object sender, System.EventArgs e)
        {
            //svuoto le due list box
            listBoxNativo.Items.Clear();
            listBoxNeutro.Items.Clear();

            if (rb2D.Checked)
            {
                foreach (xmlNodeFormatoCad xml in oLista2DNativi)
                {
                    listBoxNativo.Items.Add(xml.sNome + xml.sVersione);
                }
                foreach (xmlNodeFormatoCad xml in oLista2DNeutro)
                {
                    listBoxNeutro.Items.Add(xml.sNome + xml.sVersione);
                }
            }

            sFormatoCad = "";
        }

        /// <summary>
        /// Same as rb2D_CheckedChanged for the 3D lists.
        /// </summary>
        private void rb3D_CheckedChanged(object sender, System.EventArgs e)
        {
            //svuoto le due list box
            listBoxNativo.Items.Clear();
            listBoxNeutro.Items.Clear();

            if (rb3D.Checked)
            {
                foreach (xmlNodeFormatoCad xml in oLista3DNativi)
                {
                    listBoxNativo.Items.Add(xml.sNome + xml.sVersione);
                }
                foreach (xmlNodeFormatoCad xml in oLista3DNeutro)
                {
                    listBoxNeutro.Items.Add(xml.sNome + xml.sVersione);
                }

            }

            sFormatoCad = "";
        }

        /// <summary>
        /// Selecting here clears the other box so only one format is chosen; that raises the other
        /// handler, which does nothing since its selection is then null. The suffix follows the
        /// radio button: "Abc1" in 3D becomes "Abc1 (3D)". A cleared selection leaves sFormatoCad
        /// unchanged.
        /// </summary>
        private void listBoxNativo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBoxNativo.SelectedItem != null)
            {
                listBoxNeutro.SelectedItem = null;
            }

            if (listBoxNativo.SelectedItem != null)
            {
                if (rb2D.Checked)
                {
                    sFormatoCad = listBoxNativo.SelectedItem.ToString() + " (2D)";
                }
                else
                {
                    sFormatoCad = listBoxNativo.SelectedItem.ToString() + " (3D)";
                }
            }
        }

        /// <summary>
        /// Mirror of listBoxNativo_SelectedIndexChanged with the two boxes swapped.
        /// </summary>
        private void listBoxNeutro_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBoxNeutro.SelectedItem != null)
            {
                listBoxNativo.SelectedItem = null;
            }

            if (listBoxNeutro.SelectedItem != null)
            {
                if (rb2D.Checked)
                {
                    sFormatoCad = listBoxNeutro.SelectedItem.ToString() + " (2D)";
                }
                else
                {
                    sFormatoCad = listBoxNeutro.SelectedItem.ToString() + " (3D)";
                }
            }
        }

        /// <summary>
        /// Starts the progress form on a worker, then runs the mode's action on the UI thread. If
        /// the email or download step fails the form stays open; otherwise the format is saved and
        /// the form closes. Each exit calls SetBGWorkerStop(true) on the progress form.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            //progress form
            frmProgress = new ProgressForm();

            frmProgress.TopMost = true;

            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;

            bgWorker.DoWork += new DoWorkEventHandler(backWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backWorker_RunWorkerCompleted);

            bgWorker.RunWorkerAsync();

            if (iFormUsage == FormFormatoCad.RICEVI_EMAIL_USAGE)
            {
                if (!bGetEmail())
                {
                    frmProgress.SetBGWorkerStop(true);
                    return;
                }
            }
            else if (iFormUsage == FormFormatoCad.DOWNLOAD_USAGE)
            {
                if (!bGetDownload())
                {
                    frmProgress.SetBGWorkerStop(true);
                    return;
                }
            }
            else
            {
                // Preferences mode, and any unknown usage, only stores the typed email; email mode
                // stores it inside bGetEmail.
                Preferenze.Email = txtEmail.Text;
            }

            // Saved with its suffix, which LeggiImpostazioniPrecedenti hands back to SetQualifier
            // next time.
            Preferenze.FormatoCad = sFormatoCad;

            frmProgress.SetBGWorkerStop(true);
            this.Close();
        }
        
        //completed
        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs only after DoWork returns, that is after the progress dialog has closed.
            frmProgress.Dispose();
            frmProgress.Close();
        }

        //process
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // ShowDialog blocks this worker thread until the progress form closes, and that is
            // what ends the worker.
            frmProgress.ShowDialog();
        }

        private void btnAnnulla_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resolves the qualifier for the current choice, checks the address with EmailUtils, then
        /// gets a request link from ProgramHub and calls it. False for a bad address or no format
        /// keeps the form open; true once attempted, even if no link came back.
        /// </summary>
        private bool bGetEmail()
        {
            bool bres = false;
            string sRet = "";

            //get del qualifier
            SetQualifier(sFormatoCad);

            sEmail = txtEmail.Text;
            if (!EmailUtils.bCheckEmailAddress(sEmail))
            {
                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.IndirizzoEmailNonValido:testo"),
                    ProgramHub.LanguageItem("ErrorMessage:testo"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return bres;
            }

            if (sCadQualifier.Equals(""))
            {
                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.FormatoCad:testo"),
                    ProgramHub.LanguageItem("ErrorMessage:testo"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return bres;
            }

            // Assumes KeyId names an Articoli in the current drawing.
            Articoli oArticolo = (Articoli)ProgramHub.DisegnoCorrente.ListaProdotti[sKeyId];

            Cursor = Cursors.WaitCursor;

            sRet = ProgramHub.sGetLink3D_Email(oArticolo, sEmail, sCadQualifier);
            if (sRet != null && !sRet.Equals(""))
            {
                // Closed, or the two connections to the host are used up after a few requests.
                HttpWebResponse oRisposta = ProgramHub.oGetWebResponse(sRet, true, true);
                if (oRisposta != null) oRisposta.Close();
            }

            bres = true;

            Cursor = Cursors.Default;

            // Stored only after the checks pass, so a rejected address is not saved.
            Preferenze.Email = txtEmail.Text;

            return bres;

        }

        /// <summary>
        /// Like bGetEmail without the address check; it passes sEmail as loaded from Preferenze and
        /// opens the returned link with ProgramHub.ApriLink.
        /// </summary>
        private bool bGetDownload()
        {
            bool bres = false;
            string sRet = "";

            //get del qualifier
            SetQualifier(sFormatoCad);

            if (sCadQualifier.Equals(""))
            {
                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.FormatoCad:testo"),
                    ProgramHub.LanguageItem("ErrorMessage:testo"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return bres;
            }

            Articoli oArticolo = (Articoli)ProgramHub.DisegnoCorrente.ListaProdotti[sKeyId];

            Cursor = Cursors.WaitCursor;

            sRet = ProgramHub.sGetDownload3D(oArticolo, sEmail, sCadQualifier);

            Cursor = Cursors.Default;

            if (sRet != null && !sRet.Equals(""))
            {
                ProgramHub.ApriLink(sRet);
            }

            // True even when no link is returned, so btnOK_Click still saves the format and
            // closes.
            bres = true;

            return bres;
        }
    }
}
