/*
 * Dialog that creates a new drawing or edits an existing one. It collects the name, sheet format,
 * size, unit, margins, symbol scale and ten extra title-block rows, draws a small preview of the
 * sheet, and on Ok writes everything into a Disegno. The combos are filled from ProgramHub tables
 * in key order, so a combo index is turned back into an enum by calling GetKey on the same table.
 * The format combo, the unit combo and the two size boxes update one another, and formatSelected
 * tells numValueChanged whether a size change came from code or from the user. DrawPreview
 * computes dimensioneEffettivaH and dimensioneEffettivaV, which btnOk_Click multiplies by
 * currentRatio to get the stored sheet size, so the preview must have run with the current values
 * before Ok.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using CalmeRex.Classes.Utils;
using System.IO;

namespace CalmeRex.Forms
{
    /// <summary>
    /// The constructor picks the mode. A null drawing means creation; otherwise the fields are
    /// loaded from the drawing and the symbol scale is locked.
    /// </summary>
    public class FormNuovoDisegno : Form
    {
        /// <summary>
        /// currentRatio is the ratio read for the selected unit from
        /// "dimensions.&lt;unit&gt;:ratio", and oldRatio is the one in force before the last unit
        /// change; both start at 1.0. The two effective sizes are written by DrawPreview in the
        /// selected unit and read by btnOk_Click.
        /// </summary>
        double currentRatio = 0, oldRatio = 0, dimensioneEffettivaH, dimensioneEffettivaV;
        Bitmap bmp;
        /// <summary>
        /// Null while creating, and btnOk_Click then assigns the new drawing here. In edit mode it
        /// holds the drawing passed to the constructor.
        /// </summary>
        Disegno disegno;
        /// <summary>
        /// Set by cbFormato_SelectedIndexChanged and numValueChanged, and copied into a new drawing
        /// on Ok. Edit mode reads the format from the combo again instead.
        /// </summary>
        MDFormato formato;
        /// <summary>
        /// Balloon tooltip used to show name errors next to tbNome for 3000 ms.
        /// </summary>
        ToolTip tt;

        bool bApplicaModificheVisualizzaTestiSimboli; // indica wether i checkbox sono stati cliccati o meno. se non lo sono stati si salta l'inizializzazione per evitare il sovraccarico
        bool bModificaDisegnoEsistente;
        private bool formatSelected;   // true: digitato in numWidth o numHeight = format non modified
                                        // false: digitato in numWidth o numHeight = format modified
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.TextBox tbNome;
        private System.Windows.Forms.ComboBox cbFormato;
        private System.Windows.Forms.Label lblFormato;
        private System.Windows.Forms.TextBox tbMargineInf;
        private System.Windows.Forms.TextBox tbMargineSin;
        private System.Windows.Forms.TextBox tbMargineDes;
        private System.Windows.Forms.Label lblMargineInf;
        private System.Windows.Forms.Label lblMargineSin;
        private System.Windows.Forms.Label lblMargineDes;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupMargini;
        private System.Windows.Forms.Label lblMargineSup;
        private System.Windows.Forms.TextBox tbMargineSup;
        private System.Windows.Forms.Label lblDimensioni;
        private System.Windows.Forms.ComboBox cbDimensioni;
        private System.Windows.Forms.ComboBox cbScalaSimboli;
        private System.Windows.Forms.Label lblScalaSimboli;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.GroupBox groupDimensioni;
        private System.Windows.Forms.Label lblW;
        private System.Windows.Forms.Label lblH;
        private System.Windows.Forms.Label lblAreaUtile;
        private System.Windows.Forms.GroupBox groupAreaUtile;

        /// <summary>
        /// One title-block row: its label, text box and show checkbox. Because this is a struct,
        /// each array element is a variable, so the code assigns fields through
        /// aoRigheInfoCartiglio[i] directly. Copying an element into a local and changing that copy
        /// would leave the array untouched.
        /// </summary>
        protected struct RigaInfoCartiglio
            {
            public int iRowIndex;
            public Label lRiga;
            public TextBox tBxRiga;
            public CheckBox ckBxView;
            }
        /// <summary>
        /// Ten rows, built at runtime by InizializzaRigheAggiuntiveCartiglio. The Ok and save loops
        /// use this length, and the import loop also stops at 10.
        /// </summary>
        RigaInfoCartiglio[] aoRigheInfoCartiglio = new RigaInfoCartiglio[10];
        private System.Windows.Forms.GroupBox gBxInfoCartiglio;
        private System.Windows.Forms.Label lMostra;
        private System.Windows.Forms.Button btnImporta;
        private System.Windows.Forms.Button btnSalva;
        private System.Windows.Forms.CheckBox chkVisualizzaTestiSimboli;
        /// <summary>
        /// Order matters here. The rows need gBxInfoCartiglio and btnSalva from
        /// InitializeComponent, and the bitmap must exist before any handler calls DrawPreview. The
        /// combos must also be filled before their indexes are set, because each SelectedIndex
        /// assignment raises its handler at once.
        /// </summary>
        public FormNuovoDisegno(Disegno _disegno)
        {
            InitializeComponent();

            InizializzaRigheAggiuntiveCartiglio();

            tt = new ToolTip();
            tt.IsBalloon = true;
            disegno = _disegno;

            oldRatio = currentRatio = 1.0;
            // Bitmap sized to the picture box (100 by 100 in the designer). DrawPreview paints
            // into it through picPreview.Image.
            bmp = new Bitmap(picPreview.Width, picPreview.Height);
            picPreview.Image = bmp;

            // Inizializza i combobox
            cbFormato.Items.Clear();
            cbDimensioni.Items.Clear();

            // Items are added in key enumeration order, which lets GetKey(SelectedIndex) map an
            // index back to its key elsewhere. Sorting or reordering these combos would break that
            // mapping.
            foreach (object key in ProgramHub.Formati.Keys)
                cbFormato.Items.Add(ProgramHub.Formati[key].ToString());

            foreach (object key in ProgramHub.Dimensioni.Keys)
                cbDimensioni.Items.Add(ProgramHub.Dimensioni[key].ToString());

            foreach (object key in ProgramHub.ScaleSimboli.Keys)
                cbScalaSimboli.Items.Add(ProgramHub.ScaleSimboli[key].ToString());


            // Traduzione
            Text = disegno == null ? ProgramHub.LanguageItem("FormNuovoDisegno:testo") : ProgramHub.LanguageItem("FormNuovoDisegno:edit");
            lblNome.Text = ProgramHub.LanguageItem("FormNuovoDisegno.lblNome:testo");
            lblFormato.Text = ProgramHub.LanguageItem("FormNuovoDisegno.lblFormato:testo");
            lblDimensioni.Text = ProgramHub.LanguageItem("CommonText.Dimensioni:testo");
            lblMargineSup.Text = ProgramHub.LanguageItem("CommonText.Superiore:testo");
            lblMargineInf.Text = ProgramHub.LanguageItem("CommonText.Inferiore:testo");
            lblMargineSin.Text = ProgramHub.LanguageItem("CommonText.Sinistro:testo");
            lblMargineDes.Text = ProgramHub.LanguageItem("CommonText.Destro:testo");
            lblScalaSimboli.Text = ProgramHub.LanguageItem("FormNuovoDisegno.lblScalaSimboli:testo");

            lblAreaUtile.Text = "";

            groupDimensioni.Text = ProgramHub.LanguageItem("CommonText.Dimensioni:testo"); 
            groupMargini.Text = ProgramHub.LanguageItem("FormNuovoDisegno.groupMargini:testo"); 
            groupAreaUtile.Text = ProgramHub.LanguageItem("FormNuovoDisegno.groupAreaUtile:testo"); 

            gBxInfoCartiglio.Text = ProgramHub.LanguageItem("FormNuovoDisegno.gBxInfoCartiglio:testo"); 
            lMostra.Text = ProgramHub.LanguageItem("FormNuovoDisegno.lMostra:testo"); 
            btnSalva.Text = ProgramHub.LanguageItem("FormNuovoDisegno.btnSalva:testo"); 
            btnImporta.Text = ProgramHub.LanguageItem("FormNuovoDisegno.btnImporta:testo"); 

            chkVisualizzaTestiSimboli.Text = ProgramHub.LanguageItem("FormNuovoDisegno.chkVisualizzaTestiSimboli:testo");

            btnOk.Text = ProgramHub.LanguageItem("CommonText.Ok:testo");
            btnAnnulla.Text = ProgramHub.LanguageItem("CommonText.Annulla:testo");

            // Inizializza controlli validazione
            tbMargineSup.CausesValidation = tbMargineInf.CausesValidation = tbMargineSin.CausesValidation = tbMargineDes.CausesValidation = true;

            tbMargineDes.Validating += new CancelEventHandler(Margine_Validating);
            tbMargineSin.Validating += new CancelEventHandler(Margine_Validating);
            tbMargineSup.Validating += new CancelEventHandler(Margine_Validating);
            tbMargineInf.Validating += new CancelEventHandler(Margine_Validating);

            if (disegno != null)
            {
                bModificaDisegnoEsistente = true;

                tbMargineSin.Text = disegno.DimensioneMargini.Left.ToString();
                tbMargineSup.Text = disegno.DimensioneMargini.Top.ToString();
                tbMargineDes.Text = disegno.DimensioneMargini.Right.ToString();
                tbMargineInf.Text = disegno.DimensioneMargini.Bottom.ToString();

                // currentRatio takes the drawing's unit before cbDimensioni is selected. The unit
                // handler then finds oldRatio equal to currentRatio and converts margins and sizes
                // by a factor of one, so the loaded values stay as they are.
                currentRatio = Convert.ToDouble(ProgramHub.CommonDataItem("dimensions." + disegno.UnitaMisura.ToString() + ":ratio"));
                // formatSelected is false, so this raises numValueChanged, which selects the last
                // format entry. That entry's handler returns early because cbDimensioni has no
                // selection yet, and the real format is set a few lines below.
                numWidth.Value = (decimal)Math.Round((double)disegno.DimensioneFoglio.Width, 2);
                numHeight.Value = (decimal)Math.Round((double)disegno.DimensioneFoglio.Height, 2);

                cbDimensioni.SelectedIndex = cbDimensioni.Items.IndexOf(ProgramHub.Dimensioni[disegno.UnitaMisura.ToString()]);
                cbScalaSimboli.SelectedIndex = cbScalaSimboli.Items.IndexOf(ProgramHub.ScaleSimboli[disegno.ScalaSimboli.ToString()]);
                // The symbol scale can't be changed on an existing drawing, and btnOk_Click writes
                // it only for new ones.
                cbScalaSimboli.Enabled = false;
                // If the stored format is a standard one, its handler overwrites the loaded width
                // and height with that format's size from the table.
                cbFormato.SelectedIndex = cbFormato.Items.IndexOf(ProgramHub.Formati[disegno.Formato.ToString()]);
                formato = disegno.Formato = (MDFormato)Enum.Parse(typeof(MDFormato), ProgramHub.Formati.GetKey(cbFormato.SelectedIndex).ToString());     // Normalmente cbFormato_SelectedIndexChanged imposta formato. Ma se il codice che segue non viene eseguito, allora il formato non viene salvato.

                tbNome.Text = disegno.Nome;

                // Copies the drawing's rows into the form's ten rows, so the drawing's array must
                // hold no more than ten entries.
                for(int i=0;i<disegno.RigheAggiuntiveCartiglio.Length;i++)
                    {
                    aoRigheInfoCartiglio[i].tBxRiga.Text = disegno.RigheAggiuntiveCartiglio[i].sRiga;
                    aoRigheInfoCartiglio[i].ckBxView.Checked = disegno.RigheAggiuntiveCartiglio[i].bView;
                    }

                chkVisualizzaTestiSimboli.Checked = disegno.VisualizzaTestiSimboli;
                // Setting Checked just above raises CheckedChanged when the value changes, and
                // that handler sets this flag. Clearing it afterwards means only a click by the
                // user makes Ok reapply the symbol texts.
                bApplicaModificheVisualizzaTestiSimboli = false;
            }
            else
            {
                // IMPOSTA VALORI DI DEFAULT
                cbScalaSimboli.SelectedIndex = 2;
                cbDimensioni.SelectedIndex = cbDimensioni.Items.IndexOf(ProgramHub.Dimensioni[Preferenze.UMisura.ToString()]);
                cbFormato.SelectedIndex = 0;
                chkVisualizzaTestiSimboli.Checked = Preferenze.VisualizzaTestiSimboli;
                bApplicaModificheVisualizzaTestiSimboli = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty name shows a warning and puts focus back on the box, and nothing is
            // changed.
            if (tbNome.Text.Length == 0)
            {
                ProgramHub.Alert("MessageBox.formNuovoDisegno:disegnoSenzaNome", MDMessagebox.MDM_Warning);
                tbNome.SelectAll();
                tbNome.Focus();
                return;
            }

            // Nuovo disegno: controllo che il nome non sia già presente
            if (bModificaDisegnoEsistente == false || !disegno.Nome.ToLower().Equals(tbNome.Text.ToLower()))
            {
                // A new drawing's name, or a new name for this one, is rejected if it matches an
                // existing one in any letter case.
                foreach (string name in ProgramHub.ProgettoCorrente.Disegni)
                {
                    if (name.ToLower().Equals(tbNome.Text.ToLower()))
                    {
                        tt.Show(ProgramHub.LanguageItem("ToolTip.nomeDisegnoGiaPresente:testo"), tbNome, 3000);
                        return;
                    }
                }
            }


            // The name becomes a file name with the .mddraw extension, so it is checked as one.
            // tbNome also caps it at 15 characters.
            if (!TextUtils.IsValidFileName(tbNome.Text + ".mddraw"))
            {
                tt.Show(ProgramHub.LanguageItem("ToolTip.nomeFileNonValido:testo"), tbNome, 3000);
                tbNome.SelectAll();
                return;
            }

            // Controllo nome disegno
            if (disegno == null && ProgramHub.ProgettoCorrente.Disegni.Contains(tbNome.Text))
            {
                ProgramHub.Alert("MessageBox.formNuovoDisegno:disegnoGiaEsistente", MDMessagebox.MDM_Warning);
                tbNome.SelectAll();
                tbNome.Focus();
                return;
            }

            // Margins are read as text in the selected unit. Margine_Validating has already
            // rounded each one to two decimals when focus left its box.
            double sin = Convert.ToDouble(tbMargineSin.Text);
            double sup = Convert.ToDouble(tbMargineSup.Text);
            double des = Convert.ToDouble(tbMargineDes.Text);
            double inf = Convert.ToDouble(tbMargineInf.Text);

            // Maps the combo index to its key, as in the constructor. The unit's increments are
            // then set before the margin check.
            MDUnitaMisura um = (MDUnitaMisura)Enum.Parse(typeof(MDUnitaMisura), ProgramHub.Dimensioni.GetKey(cbDimensioni.SelectedIndex).ToString());

            ProgramHub.ControlloProprieta.SetIncrement(um);


            // Controllo margini
            if (um == MDUnitaMisura.MDUM_mm)
            {
                // Any margin below 7 in millimetres asks for confirmation. Answering No leaves the
                // dialog open and the drawing unchanged.
                if (sin < 7d || sup < 7d || des < 7d || inf < 7d)
                    if (ProgramHub.Alert("FormNuovoDisegno.marginiTroppoBassi:testo", MDMessagebox.MDM_Confirm) == DialogResult.No)
                        return;
            }
            else
            {
                // circa 7mm = 0,2755905511811024
                if (sin < 0.2755905511811024 || sup < 0.2755905511811024 || des < 0.2755905511811024 || inf < 0.2755905511811024)
                    if (ProgramHub.Alert("FormNuovoDisegno.marginiTroppoBassi:testo", MDMessagebox.MDM_Confirm) == DialogResult.No)
                        return;
            }

            // Undo stays disabled from here until after NuovoStato at the end of this branch.
            if (disegno == null)
            {
                // Crea nuovo disegno
                disegno = new Disegno(false);
                disegno.DisabilitaUndo();

                disegno.GeneraLayers();

                disegno.Nome = tbNome.Text;
                disegno.Autore = ProgramHub.ProgettoCorrente.Autore;
                disegno.UltimaModifica = 0;
                disegno.Formato = formato;
                disegno.UnitaMisura = um;
                disegno.ScalaSimboli = (MDScalaSimboli)Enum.Parse(typeof(MDScalaSimboli), ProgramHub.ScaleSimboli.GetKey(cbScalaSimboli.SelectedIndex).ToString());
                // The effective sizes from DrawPreview are scaled by currentRatio and rounded by
                // Convert.ToInt32, which rounds halves to even. At ratio 1, 400.5 gives 400 and
                // 401.5 gives 402.
                disegno.DimensioneFoglio = new Size(Convert.ToInt32(dimensioneEffettivaH * currentRatio), Convert.ToInt32(dimensioneEffettivaV * currentRatio));
                disegno.DimensioneMargini = new Margini(sin, sup, des, inf);
                disegno.SetDatiInterni(true);
                disegno.DimensioneGriglia = new Griglia(0.25, 0.25);
                disegno.MarginiVisibili = true;

                // The name joins the project's list and the drawing becomes current, which the
                // grid calls below act on.
                ProgramHub.ProgettoCorrente.Disegni.Add(disegno.Nome);

                ProgramHub.DisegnoCorrente = disegno;

                ProgramHub.CmdVisualizzaGriglia(2);
                ProgramHub.FormProgramma.SetDimensioneGriglia(MDDimensioneGriglia.MDDG_Big);

                if (Preferenze.GrigliaVisibile)
                {
                    ProgramHub.DisegnoCorrente.GrigliaVisibile = true;
                    ProgramHub.FormProgramma.SetMenuCheckStatus("VisualizzaGriglia", true);
                }

                // Writes all ten rows, so the drawing's array must have at least ten entries.
                for(int i=0;i<aoRigheInfoCartiglio.Length;i++)
                    {
                    disegno.RigheAggiuntiveCartiglio[i].sRiga = aoRigheInfoCartiglio[i].tBxRiga.Text;
                    disegno.RigheAggiuntiveCartiglio[i].bView = aoRigheInfoCartiglio[i].ckBxView.Checked;
                    }
                disegno.VisualizzaTestiSimboli = chkVisualizzaTestiSimboli.Checked;

                disegno.MostraInfoAggiuntive();
                disegno.NuovoStato();
                disegno.AbilitaUndo();
            }
            else
            {
                // Every exit from this branch re-enables undo, including the refusal to rename
                // below.
                disegno.DisabilitaUndo();

                if (disegno.Nome != tbNome.Text)
                {
                    if (ProgramHub.Alert("FormNuovoDisegno.rinominaDisegno:testo", MDMessagebox.MDM_Confirm) == DialogResult.No)
                    {
                        disegno.AbilitaUndo();
                        return;
                    }

                    // The old file path is built from the name before it changes. That file is
                    // deleted, then the name is updated, the project is saved and the project data
                    // reloaded.
                    FileInfo fi = new System.IO.FileInfo(ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + disegno.Nome + ".mddraw");
                    if (fi.Exists)
                        fi.Delete();
                    disegno.Nome = tbNome.Text;
                    ProgramHub.ProgettoCorrente.Salva(false, true);
                    ProgramHub.ControlloProgetto.CaricaDatiProgetto();
                }

                // Modifica disegno esistente
                disegno.Formato = (MDFormato)Enum.Parse(typeof(MDFormato), ProgramHub.Formati.GetKey(cbFormato.SelectedIndex).ToString());
                disegno.UnitaMisura = um;
                disegno.DimensioneFoglio = new Size(Convert.ToInt32(dimensioneEffettivaH * currentRatio), Convert.ToInt32(dimensioneEffettivaV * currentRatio));
                disegno.DimensioneMargini = new Margini(sin, sup, des, inf);
                disegno.SetDatiInterni(false);

                ProgramHub.CmdVisualizzaGriglia(2);

                disegno.MostraBordi();
                disegno.MostraSquadratura();
                for(int i=0;i<aoRigheInfoCartiglio.Length;i++)
                    {
                    disegno.RigheAggiuntiveCartiglio[i].sRiga = aoRigheInfoCartiglio[i].tBxRiga.Text;
                    disegno.RigheAggiuntiveCartiglio[i].bView = aoRigheInfoCartiglio[i].ckBxView.Checked;
                    }
                
                disegno.RefreshCartiglio();
                disegno.MostraInfoAggiuntive();
                disegno.MostraGriglia();
                ProgramHub.FormProgramma.SetMenuCheckStatus("VisualizzaGriglia", ProgramHub.DisegnoCorrente.GrigliaVisibile);
                ProgramHub.CmdSnapGriglia(true);
                ProgramHub.FormProgramma.SetDimensioneGriglia(MDDimensioneGriglia.MDDG_Big);

                // Symbol texts are reapplied to the whole drawing only when the checkbox was
                // clicked while this dialog was open.
                if (bApplicaModificheVisualizzaTestiSimboli)
                    {
                    disegno.VisualizzaTestiSimboli = chkVisualizzaTestiSimboli.Checked;
                    disegno.VisualizzaTesti_ALL(disegno.VisualizzaTestiSimboli);
                    }

                // Only the edit branch saves the drawing here.
                disegno.Salva(false);

                disegno.AbilitaUndo();

            }

            // Reached only when every check passed, since each early return above keeps the dialog
            // open.
            Close();
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            tbNome.Text = "";
            Close();
        }

        /// <summary>
        /// Converts margins and sizes from the previous unit to the new one by multiplying by
        /// oldRatio/currentRatio and rounding to two decimals. With oldRatio 1 and currentRatio 2,
        /// a margin of 7 becomes 3.5 and a width of 10 becomes 5.
        /// </summary>
        private void cbDimensioni_SelectedValueChanged(object sender, EventArgs e)
        {
            MDUnitaMisura um = (MDUnitaMisura)Enum.Parse(typeof(MDUnitaMisura), ProgramHub.Dimensioni.GetKey(cbDimensioni.SelectedIndex).ToString());

            oldRatio = currentRatio;
            currentRatio = Convert.ToDouble(ProgramHub.CommonDataItem("dimensions." + um.ToString() + ":ratio"));

            // Converto i margini
            tbMargineDes.Text = Convert.ToString(Math.Round(Convert.ToDouble(tbMargineDes.Text) * oldRatio / currentRatio, 2));
            tbMargineSin.Text = Convert.ToString(Math.Round(Convert.ToDouble(tbMargineSin.Text) * oldRatio / currentRatio, 2));
            tbMargineSup.Text = Convert.ToString(Math.Round(Convert.ToDouble(tbMargineSup.Text) * oldRatio / currentRatio, 2));
            tbMargineInf.Text = Convert.ToString(Math.Round(Convert.ToDouble(tbMargineInf.Text) * oldRatio / currentRatio, 2));

            // Converto le dimensioni del disegno preservandone la scala
            decimal w = Math.Round(Convert.ToDecimal((double)numWidth.Value * oldRatio / currentRatio), 2);
            decimal h = Math.Round(Convert.ToDecimal((double)numHeight.Value * oldRatio / currentRatio), 2);
            // Assigning a value outside Minimum..Maximum to a NumericUpDown throws, so the
            // converted sizes are clamped to the designer limits first.
            if (w < numWidth.Minimum)
                 w = numWidth.Minimum;
            if (w > numWidth.Maximum)
                 w = numWidth.Maximum;
            if (h < numHeight.Minimum)
                 h = numHeight.Minimum;
            if (h > numHeight.Maximum) 
                 h = numHeight.Maximum;

            // formatSelected tells numValueChanged that this change comes from code, so the format
            // stays as selected instead of switching to custom.
            formatSelected = true;
            numWidth.Value = w;

            formatSelected = true;
            numHeight.Value = h;

            DrawPreview();
        }

        /// <summary>
        /// Text that double.Parse can't read in the current culture cancels validation, which keeps
        /// focus in the box. Valid text is rounded to two decimals (7.456 becomes 7.46) and the
        /// preview is redrawn.
        /// </summary>
        private void Margine_Validating(object sender, System.ComponentModel.CancelEventArgs ce)
        {
            TextBox tb = (TextBox)sender;

            try
            {
                double d = double.Parse(tb.Text);
                tb.Text = Convert.ToString(Math.Round(d, 2));
                DrawPreview();
            }
            catch (Exception)
            {
                ce.Cancel = true;
                tb.SelectAll();
                tb.Focus();
            }
        }

        private void DrawPreview()
        {
            // Returns until all three combos have a selection, as happens while the constructor is
            // still filling them. This keeps GetKey(-1) and a null SelectedItem from being reached
            // below.
            if (cbDimensioni.SelectedIndex < 0 || cbFormato.SelectedIndex < 0 || cbScalaSimboli.SelectedIndex < 0)
                return;

            using (Graphics g = Graphics.FromImage(picPreview.Image))
            {
                // Sfondo
                g.FillRectangle(Brushes.Gainsboro, 0, 0, picPreview.Image.Width, picPreview.Image.Height);

                // Recupera info
                // Seleziono la dimensione
                MDUnitaMisura um = (MDUnitaMisura)Enum.Parse(typeof(MDUnitaMisura), ProgramHub.Dimensioni.GetKey(cbDimensioni.SelectedIndex).ToString());
                // Prendo il numero da ScalaSimboliCombo
                double scala = Convert.ToDouble(cbScalaSimboli.SelectedItem.ToString().Substring(0, cbScalaSimboli.SelectedItem.ToString().Length - 1));


                // The scale above is the selected item's text with its last character dropped,
                // parsed as a number ("2x" would give 2). wd and he are the typed sizes in the
                // selected unit.
                double wd = Convert.ToDouble(numWidth.Value);
                double he = Convert.ToDouble(numHeight.Value);

                // Per le varie stampanti le sicurezze diverse attorno al foglio di stampa riducono la zona di stampa
                // In verticale le stampanti hanno generalmente dei margini di stampa più stretti.
                // Le dimensioni del disegno inserite dall'utente devono essere modificate per poter effettuare correttamente la verifica della stampabilità del disegno.
                if (wd > he)
                {
                    // Landscape case, traced with Verticale 297, Orizzontale 210, ratio 1 and a
                    // 100-pixel bitmap. A 400 by 300 sheet gives effective sizes 400 and 300, and
                    // preview sizes (int)(100*400/1200) = 33 and (int)(100*300/1200) = 25 pixels.
                    dimensioneEffettivaH = wd * CalibraturaStampante.Verticale / 297;
                    dimensioneEffettivaV = he * CalibraturaStampante.Orizzontale / 210;

                    wd = (int)(picPreview.Image.Width * wd * CalibraturaStampante.Verticale / 297 * currentRatio / 1200);
                    he = (int)(picPreview.Image.Height * he * CalibraturaStampante.Orizzontale / 210 * currentRatio / 1200);
                }
                else
                {
                    // Portrait uses the two calibration values the other way round. Equal width
                    // and height also fall into this case.
                    dimensioneEffettivaH = wd * CalibraturaStampante.Orizzontale / 210;
                    dimensioneEffettivaV = he * CalibraturaStampante.Verticale / 297;
                    wd = (int)(picPreview.Image.Width * wd * CalibraturaStampante.Orizzontale / 210 * currentRatio / 1200);
                    he = (int)(picPreview.Image.Height * he * CalibraturaStampante.Verticale / 297 * currentRatio / 1200);
                }

                double areaDisegnoUtile_width, areaDisegnoUtile_height;

                // Margins are scaled by currentRatio here and divided back below, so the usable
                // area is the effective size minus the two typed margins: 400 minus 7 and 7 gives
                // 386.00.
                double marSin = Convert.ToDouble(tbMargineSin.Text) * currentRatio;
                double marDes = Convert.ToDouble(tbMargineDes.Text) * currentRatio;
                double marSup = Convert.ToDouble(tbMargineSup.Text) * currentRatio;
                double marInf = Convert.ToDouble(tbMargineInf.Text) * currentRatio;

                // Calcolo l'area utile
                areaDisegnoUtile_width = dimensioneEffettivaH - ((marSin / currentRatio) + (marDes / currentRatio));
                areaDisegnoUtile_height = dimensioneEffettivaV - ((marSup / currentRatio) + (marInf / currentRatio));

                areaDisegnoUtile_width = Math.Round(areaDisegnoUtile_width, 2);
                areaDisegnoUtile_height = Math.Round(areaDisegnoUtile_height, 2);

                // "##0.00" always prints at least one integer digit and two decimals, so 5 shows
                // as 5.00.
                lblAreaUtile.Text = string.Format("{0:##0.00}", areaDisegnoUtile_width) + " x " + string.Format("{0:##0.00}", areaDisegnoUtile_height);

                // Preparo al disegno i margini
                marSin = Math.Ceiling((picPreview.Image.Width * (marSin) / 1200));
                marDes = Math.Ceiling((picPreview.Image.Width * (marDes) / 1200));
                marSup = Math.Ceiling((picPreview.Image.Width * (marSup) / 1200));
                marInf = Math.Ceiling((picPreview.Image.Width * (marInf) / 1200));

                // Carta
                g.FillRectangle(Brushes.White, 0, 0, Convert.ToInt32(wd), Convert.ToInt32(he));

                // Margini
                g.DrawRectangle(Pens.Black, Convert.ToInt32(marSin), Convert.ToInt32(marSup), (Convert.ToInt32(wd) - Convert.ToInt32(marDes) - Convert.ToInt32(marSin)), (Convert.ToInt32(he) - Convert.ToInt32(marInf) - Convert.ToInt32(marSup)));
                // Simbolo indicatore scala simboli (quadratino rosso)
                g.FillRectangle(Brushes.Red, picPreview.Image.Width - (int)(12 * scala), picPreview.Image.Height - (int)(12 * scala), (int)(12 * scala), (int)(12 * scala));
            }
            // The bitmap was changed in place, so the PictureBox is refreshed to repaint it.
            picPreview.Refresh();
        }

        /// <summary>
        /// Applies a standard format's size from "drawFormat.&lt;format&gt;:width" and ":height",
        /// divided by the unit ratio: width 420 at ratio 2 becomes 210.00. The custom entry leaves
        /// the sizes alone. Convert.ToInt16 throws on table values above 32767, and each assignment
        /// raises numValueChanged, which redraws the preview.
        /// </summary>
        private void cbFormato_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDimensioni.SelectedIndex < 0 || cbFormato.SelectedIndex < 0 || cbScalaSimboli.SelectedIndex < 0)
                return;

            formato = (MDFormato)Enum.Parse(typeof(MDFormato), ProgramHub.Formati.GetKey(cbFormato.SelectedIndex).ToString());
            if (formato == MDFormato.MDF_CUSTOM)
                // In questo caso il formato viene ignorato
                return;
            MDUnitaMisura um = (MDUnitaMisura)Enum.Parse(typeof(MDUnitaMisura), ProgramHub.Dimensioni.GetKey(cbDimensioni.SelectedIndex).ToString());

            int width = Convert.ToInt16(ProgramHub.CommonDataItem("drawFormat." + formato.ToString() + ":width"));
            int height = Convert.ToInt16(ProgramHub.CommonDataItem("drawFormat." + formato.ToString() + ":height"));
            double ratio = Convert.ToDouble(ProgramHub.CommonDataItem("dimensions." + um.ToString() + ":ratio"));


            // Modifico manualmente il valore del numeric up down
            formatSelected = true;
            numWidth.Value = Convert.ToDecimal(Math.Round(width / ratio, 2));

            formatSelected = true;
            numHeight.Value = Convert.ToDecimal(Math.Round(height / ratio, 2));
        }

        private void cbScalaSimboli_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawPreview();
        }

        /// <summary>
        /// Consumes the flag set by code before a programmatic change. Otherwise the change came
        /// from the user, so the format becomes custom and the last combo entry is selected; that
        /// entry's handler returns early when it maps to MDF_CUSTOM.
        /// </summary>
        private void numValueChanged(object sender, EventArgs e)
        {
            if (formatSelected)
                formatSelected = false;
            else
            {
                formato = MDFormato.MDF_CUSTOM;
                cbFormato.SelectedIndex = cbFormato.Items.Count - 1;
            }
            DrawPreview();

        }

        /// <summary>
        /// Lays the rows out under the save button, 25 pixels apart. With btnSalva at y 19 and
        /// height 22, row 0 sits at 51 and row 9 at 276, inside the 308-high group. Labels span 10
        /// to 60, text boxes start at 70 and are 517 - 60 - 50 = 407 wide, and checkboxes start at
        /// 487, under the Mostra label.
        /// </summary>
        private void InizializzaRigheAggiuntiveCartiglio()
            {
            for (int i = 0; i < aoRigheInfoCartiglio.Length; i++)
                {
                aoRigheInfoCartiglio[i].iRowIndex = i;
                aoRigheInfoCartiglio[i].lRiga = new System.Windows.Forms.Label();
                this.gBxInfoCartiglio.Controls.Add(aoRigheInfoCartiglio[i].lRiga);
                aoRigheInfoCartiglio[i].lRiga.Left = 10;
                aoRigheInfoCartiglio[i].lRiga.Height = 15;
                aoRigheInfoCartiglio[i].lRiga.Top = btnSalva.Bottom + 10 + i*25;
                aoRigheInfoCartiglio[i].lRiga.Width = 50;
                aoRigheInfoCartiglio[i].lRiga.Text = ProgramHub.LanguageItem("FormNuovoDisegno.lblRiga:testo") + " " + (i+1);

                aoRigheInfoCartiglio[i].tBxRiga = new System.Windows.Forms.TextBox();
                this.gBxInfoCartiglio.Controls.Add(aoRigheInfoCartiglio[i].tBxRiga);
                aoRigheInfoCartiglio[i].tBxRiga.Left = aoRigheInfoCartiglio[i].lRiga.Right + 10;
                aoRigheInfoCartiglio[i].tBxRiga.Height = aoRigheInfoCartiglio[i].lRiga.Height;
                aoRigheInfoCartiglio[i].tBxRiga.Top = aoRigheInfoCartiglio[i].lRiga.Top;
                aoRigheInfoCartiglio[i].tBxRiga.Width = this.gBxInfoCartiglio.Width - (aoRigheInfoCartiglio[i].lRiga.Right) - 30 - 20;
                // Each title-block row holds at most 55 characters.
                aoRigheInfoCartiglio[i].tBxRiga.MaxLength = 55;

                aoRigheInfoCartiglio[i].ckBxView = new System.Windows.Forms.CheckBox();
                this.gBxInfoCartiglio.Controls.Add(aoRigheInfoCartiglio[i].ckBxView);
                aoRigheInfoCartiglio[i].ckBxView.Left = aoRigheInfoCartiglio[i].tBxRiga.Right + 10;
                aoRigheInfoCartiglio[i].ckBxView.Height = aoRigheInfoCartiglio[i].tBxRiga.Height;
                aoRigheInfoCartiglio[i].ckBxView.Top = aoRigheInfoCartiglio[i].tBxRiga.Top;
                aoRigheInfoCartiglio[i].ckBxView.Width = 20;
                }
            }

        /// <summary>
        /// Writes the ten rows to an XML file as Riga0 to Riga9, each with a value and a view
        /// entry. Cancelling the dialog or getting an empty file name writes nothing.
        /// </summary>
        private void btnSalva_Click(object sender, EventArgs e)
            {
            using (SaveFileDialog fileChooser = new System.Windows.Forms.SaveFileDialog())
                {
                fileChooser.ValidateNames = true;
                fileChooser.InitialDirectory = ProgramHub.ProgettoCorrente.Directory.ToString();
                fileChooser.Filter = "XML file (*.xml)|*.xml";
                fileChooser.AddExtension = true;
                fileChooser.CheckPathExists = true;

                if (fileChooser.ShowDialog(this) == DialogResult.OK && !(fileChooser.FileName.Equals("")))
                    {
                    SelvaTec.XmlEngine.XmlEngine xmlInfoAggiuntive = new SelvaTec.XmlEngine.XmlEngine();
                    xmlInfoAggiuntive.NewDocument("RigheAggiuntiveDisegno");
                    for (int i = 0; i < aoRigheInfoCartiglio.Length; i++)
                        {
                        xmlInfoAggiuntive.Set("Riga" + i + ":value", aoRigheInfoCartiglio[i].tBxRiga.Text);
                        xmlInfoAggiuntive.Set("Riga" + i + ":view", aoRigheInfoCartiglio[i].ckBxView.Checked);
                        }

                    xmlInfoAggiuntive.SaveDocument(fileChooser.FileName);
                    }
                }
            }

        /// <summary>
        /// Reads rows back from an XML file written by the save button. Rows missing from the file
        /// keep their current text and checkbox.
        /// </summary>
        private void btnImporta_Click(object sender, EventArgs e)
            {
            using (OpenFileDialog fileChooser = new System.Windows.Forms.OpenFileDialog())
                {
                fileChooser.ValidateNames = true;
                fileChooser.InitialDirectory = ProgramHub.ProgettoCorrente.Directory.ToString();
                fileChooser.Filter = "XML file (*.xml)|*.xml";
                fileChooser.CheckPathExists = true;
                fileChooser.CheckFileExists = true;

                if (fileChooser.ShowDialog(this) == DialogResult.OK)
                    {
                    SelvaTec.XmlEngine.XmlEngine xmlInfoAggiuntive = new SelvaTec.XmlEngine.XmlEngine();
                    try
                    {
                        xmlInfoAggiuntive.LoadDocument(fileChooser.FileName);

                        // Stops at the first missing RigaN value or after ten rows, whichever
                        // comes first.
                        for (int i = 0; (xmlInfoAggiuntive.Get("Riga" + i + ":value") != null) && (i < 10); i++)
                        {
                            aoRigheInfoCartiglio[i].tBxRiga.Text = xmlInfoAggiuntive.Get("Riga" + i + ":value");
                            // Convert.ToBoolean turns a missing view entry (null) into false.
                            // Unrecognised text throws and lands in the catch below, with the rows
                            // read so far already filled in.
                            aoRigheInfoCartiglio[i].ckBxView.Checked = Convert.ToBoolean(xmlInfoAggiuntive.Get("Riga" + i + ":view"));
                        }
 

                    }
                    catch (Exception)
                    {

                        MessageBox.Show(ProgramHub.LanguageItem("FormNuovoDisegno.FileImportProblemi:testo"));
                    }
                    
                    }
                }
            }

        /// <summary>
        /// Marks the checkbox as touched, so Ok on an existing drawing reapplies symbol texts.
        /// </summary>
        private void chkVisualizzaTestiSimboli_CheckedChanged(object sender, EventArgs e)
            {
            bApplicaModificheVisualizzaTestiSimboli = true;
            }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The combo, size-box, button and checkbox handlers are wired here, while
        /// the margin Validating handlers are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNome = new System.Windows.Forms.Label();
            this.tbNome = new System.Windows.Forms.TextBox();
            this.cbFormato = new System.Windows.Forms.ComboBox();
            this.lblFormato = new System.Windows.Forms.Label();
            this.tbMargineInf = new System.Windows.Forms.TextBox();
            this.tbMargineSin = new System.Windows.Forms.TextBox();
            this.tbMargineDes = new System.Windows.Forms.TextBox();
            this.lblMargineInf = new System.Windows.Forms.Label();
            this.lblMargineSin = new System.Windows.Forms.Label();
            this.lblMargineDes = new System.Windows.Forms.Label();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupMargini = new System.Windows.Forms.GroupBox();
            this.lblMargineSup = new System.Windows.Forms.Label();
            this.tbMargineSup = new System.Windows.Forms.TextBox();
            this.lblDimensioni = new System.Windows.Forms.Label();
            this.cbDimensioni = new System.Windows.Forms.ComboBox();
            this.cbScalaSimboli = new System.Windows.Forms.ComboBox();
            this.lblScalaSimboli = new System.Windows.Forms.Label();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.groupDimensioni = new System.Windows.Forms.GroupBox();
            this.lblW = new System.Windows.Forms.Label();
            this.lblH = new System.Windows.Forms.Label();
            this.lblAreaUtile = new System.Windows.Forms.Label();
            this.groupAreaUtile = new System.Windows.Forms.GroupBox();
            this.gBxInfoCartiglio = new System.Windows.Forms.GroupBox();
            this.btnImporta = new System.Windows.Forms.Button();
            this.btnSalva = new System.Windows.Forms.Button();
            this.lMostra = new System.Windows.Forms.Label();
            this.chkVisualizzaTestiSimboli = new System.Windows.Forms.CheckBox();
            this.groupMargini.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            this.groupDimensioni.SuspendLayout();
            this.groupAreaUtile.SuspendLayout();
            this.gBxInfoCartiglio.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(13, 20);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new System.Drawing.Size(35, 13);
            this.lblNome.TabIndex = 0;
            this.lblNome.Text = "Nome";
            // 
            // tbNome
            // 
            this.tbNome.Location = new System.Drawing.Point(103, 17);
            this.tbNome.MaxLength = 15;
            this.tbNome.Name = "tbNome";
            this.tbNome.Size = new System.Drawing.Size(208, 20);
            this.tbNome.TabIndex = 1;
            // 
            // cbFormato
            // 
            this.cbFormato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormato.FormattingEnabled = true;
            this.cbFormato.Location = new System.Drawing.Point(103, 48);
            this.cbFormato.Name = "cbFormato";
            this.cbFormato.Size = new System.Drawing.Size(208, 21);
            this.cbFormato.TabIndex = 2;
            this.cbFormato.SelectedIndexChanged += new System.EventHandler(this.cbFormato_SelectedIndexChanged);
            // 
            // lblFormato
            // 
            this.lblFormato.AutoSize = true;
            this.lblFormato.Location = new System.Drawing.Point(13, 51);
            this.lblFormato.Name = "lblFormato";
            this.lblFormato.Size = new System.Drawing.Size(45, 13);
            this.lblFormato.TabIndex = 3;
            this.lblFormato.Text = "Formato";
            // 
            // tbMargineInf
            // 
            this.tbMargineInf.Location = new System.Drawing.Point(81, 87);
            this.tbMargineInf.Name = "tbMargineInf";
            this.tbMargineInf.Size = new System.Drawing.Size(60, 20);
            this.tbMargineInf.TabIndex = 6;
            this.tbMargineInf.Text = "7";
            this.tbMargineInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbMargineSin
            // 
            this.tbMargineSin.Location = new System.Drawing.Point(6, 56);
            this.tbMargineSin.Name = "tbMargineSin";
            this.tbMargineSin.Size = new System.Drawing.Size(60, 20);
            this.tbMargineSin.TabIndex = 4;
            this.tbMargineSin.Text = "7";
            this.tbMargineSin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbMargineDes
            // 
            this.tbMargineDes.Location = new System.Drawing.Point(154, 56);
            this.tbMargineDes.Name = "tbMargineDes";
            this.tbMargineDes.Size = new System.Drawing.Size(60, 20);
            this.tbMargineDes.TabIndex = 5;
            this.tbMargineDes.Text = "7";
            this.tbMargineDes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            // lblMargineDes
            // 
            this.lblMargineDes.AutoSize = true;
            this.lblMargineDes.Location = new System.Drawing.Point(167, 39);
            this.lblMargineDes.Name = "lblMargineDes";
            this.lblMargineDes.Size = new System.Drawing.Size(38, 13);
            this.lblMargineDes.TabIndex = 11;
            this.lblMargineDes.Text = "Destro";
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Location = new System.Drawing.Point(337, 550);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(73, 23);
            this.btnAnnulla.TabIndex = 12;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(429, 550);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(72, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupMargini
            // 
            this.groupMargini.Controls.Add(this.lblMargineSup);
            this.groupMargini.Controls.Add(this.tbMargineSup);
            this.groupMargini.Controls.Add(this.tbMargineInf);
            this.groupMargini.Controls.Add(this.lblMargineDes);
            this.groupMargini.Controls.Add(this.lblMargineInf);
            this.groupMargini.Controls.Add(this.tbMargineDes);
            this.groupMargini.Controls.Add(this.lblMargineSin);
            this.groupMargini.Controls.Add(this.tbMargineSin);
            this.groupMargini.Location = new System.Drawing.Point(11, 83);
            this.groupMargini.Name = "groupMargini";
            this.groupMargini.Size = new System.Drawing.Size(220, 117);
            this.groupMargini.TabIndex = 15;
            this.groupMargini.TabStop = false;
            this.groupMargini.Text = "Margini";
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
            // tbMargineSup
            // 
            this.tbMargineSup.Location = new System.Drawing.Point(81, 30);
            this.tbMargineSup.Name = "tbMargineSup";
            this.tbMargineSup.Size = new System.Drawing.Size(60, 20);
            this.tbMargineSup.TabIndex = 3;
            this.tbMargineSup.Text = "7";
            this.tbMargineSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDimensioni
            // 
            this.lblDimensioni.AutoSize = true;
            this.lblDimensioni.Location = new System.Drawing.Point(245, 148);
            this.lblDimensioni.Name = "lblDimensioni";
            this.lblDimensioni.Size = new System.Drawing.Size(58, 13);
            this.lblDimensioni.TabIndex = 16;
            this.lblDimensioni.Text = "Dimensioni";
            // 
            // cbDimensioni
            // 
            this.cbDimensioni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDimensioni.FormattingEnabled = true;
            this.cbDimensioni.Location = new System.Drawing.Point(325, 145);
            this.cbDimensioni.Name = "cbDimensioni";
            this.cbDimensioni.Size = new System.Drawing.Size(84, 21);
            this.cbDimensioni.TabIndex = 7;
            this.cbDimensioni.SelectedValueChanged += new System.EventHandler(this.cbDimensioni_SelectedValueChanged);
            // 
            // cbScalaSimboli
            // 
            this.cbScalaSimboli.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScalaSimboli.FormattingEnabled = true;
            this.cbScalaSimboli.Location = new System.Drawing.Point(325, 172);
            this.cbScalaSimboli.Name = "cbScalaSimboli";
            this.cbScalaSimboli.Size = new System.Drawing.Size(84, 21);
            this.cbScalaSimboli.TabIndex = 8;
            this.cbScalaSimboli.SelectedIndexChanged += new System.EventHandler(this.cbScalaSimboli_SelectedIndexChanged);
            // 
            // lblScalaSimboli
            // 
            this.lblScalaSimboli.AutoSize = true;
            this.lblScalaSimboli.Location = new System.Drawing.Point(245, 175);
            this.lblScalaSimboli.Name = "lblScalaSimboli";
            this.lblScalaSimboli.Size = new System.Drawing.Size(34, 13);
            this.lblScalaSimboli.TabIndex = 19;
            this.lblScalaSimboli.Text = "Scala";
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(429, 9);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(100, 100);
            this.picPreview.TabIndex = 20;
            this.picPreview.TabStop = false;
            // 
            // numWidth
            // 
            this.numWidth.DecimalPlaces = 2;
            this.numWidth.Location = new System.Drawing.Point(24, 18);
            this.numWidth.Maximum = new decimal(new int[] { 1200, 0, 0, 0 });
            this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(68, 20);
            this.numWidth.TabIndex = 9;
            this.numWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWidth.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numWidth.ValueChanged += new System.EventHandler(this.numValueChanged);
            // 
            // numHeight
            // 
            this.numHeight.DecimalPlaces = 2;
            this.numHeight.Location = new System.Drawing.Point(25, 49);
            this.numHeight.Maximum = new decimal(new int[] { 1200, 0, 0, 0 });
            this.numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(68, 20);
            this.numHeight.TabIndex = 10;
            this.numHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numHeight.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numHeight.ValueChanged += new System.EventHandler(this.numValueChanged);
            // 
            // groupDimensioni
            // 
            this.groupDimensioni.Controls.Add(this.lblW);
            this.groupDimensioni.Controls.Add(this.lblH);
            this.groupDimensioni.Controls.Add(this.numHeight);
            this.groupDimensioni.Controls.Add(this.numWidth);
            this.groupDimensioni.Location = new System.Drawing.Point(317, 1);
            this.groupDimensioni.Name = "groupDimensioni";
            this.groupDimensioni.Size = new System.Drawing.Size(99, 82);
            this.groupDimensioni.TabIndex = 27;
            this.groupDimensioni.TabStop = false;
            this.groupDimensioni.Text = "Dimensioni";
            // 
            // lblW
            // 
            this.lblW.AutoSize = true;
            this.lblW.Location = new System.Drawing.Point(6, 21);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(18, 13);
            this.lblW.TabIndex = 29;
            this.lblW.Text = "W";
            // 
            // lblH
            // 
            this.lblH.AutoSize = true;
            this.lblH.Location = new System.Drawing.Point(6, 52);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(15, 13);
            this.lblH.TabIndex = 28;
            this.lblH.Text = "H";
            // 
            // lblAreaUtile
            // 
            this.lblAreaUtile.AutoSize = true;
            this.lblAreaUtile.Location = new System.Drawing.Point(7, 22);
            this.lblAreaUtile.Name = "lblAreaUtile";
            this.lblAreaUtile.Size = new System.Drawing.Size(53, 13);
            this.lblAreaUtile.TabIndex = 28;
            this.lblAreaUtile.Text = "Area Utile";
            // 
            // groupAreaUtile
            // 
            this.groupAreaUtile.Controls.Add(this.lblAreaUtile);
            this.groupAreaUtile.Location = new System.Drawing.Point(237, 83);
            this.groupAreaUtile.Name = "groupAreaUtile";
            this.groupAreaUtile.Size = new System.Drawing.Size(179, 46);
            this.groupAreaUtile.TabIndex = 31;
            this.groupAreaUtile.TabStop = false;
            this.groupAreaUtile.Text = "groupBox1";
            // 
            // gBxInfoCartiglio
            // 
            this.gBxInfoCartiglio.Controls.Add(this.btnImporta);
            this.gBxInfoCartiglio.Controls.Add(this.btnSalva);
            this.gBxInfoCartiglio.Controls.Add(this.lMostra);
            this.gBxInfoCartiglio.Location = new System.Drawing.Point(12, 230);
            this.gBxInfoCartiglio.Name = "gBxInfoCartiglio";
            this.gBxInfoCartiglio.Size = new System.Drawing.Size(517, 308);
            this.gBxInfoCartiglio.TabIndex = 32;
            this.gBxInfoCartiglio.TabStop = false;
            this.gBxInfoCartiglio.Text = "gBxInfoCartiglio";
            // 
            // btnImporta
            // 
            this.btnImporta.Location = new System.Drawing.Point(124, 19);
            this.btnImporta.Name = "btnImporta";
            this.btnImporta.Size = new System.Drawing.Size(80, 22);
            this.btnImporta.TabIndex = 4;
            this.btnImporta.Text = "importa";
            this.btnImporta.UseVisualStyleBackColor = true;
            this.btnImporta.Click += new System.EventHandler(this.btnImporta_Click);
            // 
            // btnSalva
            // 
            this.btnSalva.Location = new System.Drawing.Point(18, 19);
            this.btnSalva.Name = "btnSalva";
            this.btnSalva.Size = new System.Drawing.Size(80, 22);
            this.btnSalva.TabIndex = 3;
            this.btnSalva.Text = "salva";
            this.btnSalva.UseVisualStyleBackColor = true;
            this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
            // 
            // lMostra
            // 
            this.lMostra.AutoSize = true;
            this.lMostra.Location = new System.Drawing.Point(472, 28);
            this.lMostra.Name = "lMostra";
            this.lMostra.Size = new System.Drawing.Size(39, 13);
            this.lMostra.TabIndex = 2;
            this.lMostra.Text = "Mostra";
            // 
            // chkVisualizzaTestiSimboli
            // 
            this.chkVisualizzaTestiSimboli.AutoSize = true;
            this.chkVisualizzaTestiSimboli.Location = new System.Drawing.Point(11, 207);
            this.chkVisualizzaTestiSimboli.Name = "chkVisualizzaTestiSimboli";
            this.chkVisualizzaTestiSimboli.Size = new System.Drawing.Size(131, 17);
            this.chkVisualizzaTestiSimboli.TabIndex = 33;
            this.chkVisualizzaTestiSimboli.Text = "Mostra testi dei simboli";
            this.chkVisualizzaTestiSimboli.UseVisualStyleBackColor = true;
            this.chkVisualizzaTestiSimboli.CheckedChanged += new System.EventHandler(this.chkVisualizzaTestiSimboli_CheckedChanged);
            // 
            // FormNuovoDisegno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(541, 586);
            this.ControlBox = false;
            this.Controls.Add(this.chkVisualizzaTestiSimboli);
            this.Controls.Add(this.gBxInfoCartiglio);
            this.Controls.Add(this.groupAreaUtile);
            this.Controls.Add(this.groupDimensioni);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.lblScalaSimboli);
            this.Controls.Add(this.cbScalaSimboli);
            this.Controls.Add(this.cbDimensioni);
            this.Controls.Add(this.lblDimensioni);
            this.Controls.Add(this.groupMargini);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.lblFormato);
            this.Controls.Add(this.cbFormato);
            this.Controls.Add(this.tbNome);
            this.Controls.Add(this.lblNome);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormNuovoDisegno";
            this.Text = "FormNuovoDisegno";
            this.groupMargini.ResumeLayout(false);
            this.groupMargini.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            this.groupDimensioni.ResumeLayout(false);
            this.groupDimensioni.PerformLayout();
            this.groupAreaUtile.ResumeLayout(false);
            this.groupAreaUtile.PerformLayout();
            this.gBxInfoCartiglio.ResumeLayout(false);
            this.gBxInfoCartiglio.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
