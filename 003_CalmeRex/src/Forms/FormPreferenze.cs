/*
 * Builds one label-and-control row per preference and fills the rows from Preferenze, or from
 * defaults on the first run. Ok copies every control back into Preferenze and then saves the file.
 * The file is loaded and updated rather than recreated, so keys this form does not write stay in
 * it. On the first run Annulla either sets bCloseApplication or saves the defaults through Ok.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalmeRex.Classes;
using CalmeRex.Classes.Utils;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Edits the user preferences that Preferenze reads and writes them to Data.Preferences.xml,
	/// creating it on the first run. On the first run Annulla can close the program instead
	/// (bCloseApplication) when the caller allows it.
	/// </summary>
	public class FormPreferenze : Form
	{
		private readonly bool bPrimoAvvio;
		private readonly bool bPuoChiudere;
		/// <summary>
		/// Set only by Annulla on a first run the caller allowed to close.
		/// </summary>
		private bool bChiudiApplicazione;

		private TableLayoutPanel tlpCampi;
		private TextBox txtNomeUtente, txtLogoAzienda, txtPathApri, txtPathSalva, txtEmail;
		private ComboBox cbLingua, cbModoCursore;
		private CheckBox chkGrigliaVisibile, chkRiquadroDesignazioni, chkVisualizzaTestiSimboli, chkVisualizzaLinkInDistinta, chkSalvaAuto, chkSalvaBackground;
		private NumericUpDown numAutoSaveTime;
		private Button btnFontDisegno, btnFontDesignazioni;
		/// <summary>
		/// The chosen fonts are kept here until Ok copies them into Preferenze. The buttons only
		/// show their text.
		/// </summary>
		private Font fontDisegno, fontDesignazioni;

		public FormPreferenze(bool _bPrimoAvvio, bool _bPuoChiudere)
		{
			this.bPrimoAvvio = _bPrimoAvvio;
			this.bPuoChiudere = _bPuoChiudere;
			this.InitializeComponent();
			this.CaricaValori();
		}

		/// <summary>True when the user chose to leave the program on the first run.</summary>
		public bool bCloseApplication
		{
			get { return this.bChiudiApplicazione; }
		}

		/// <summary>
		/// Each Campo call adds one row to the two-column table, so the order of the calls is the
		/// order of the rows. Only languages whose file exists beside the program are offered. The
		/// cursor modes are the enum's names, which btnOk_Click parses back.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpCampi = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2, Padding = new Padding(8) };
			this.tlpCampi.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190));
			this.tlpCampi.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260));

			this.txtNomeUtente = this.Campo("NomeUtente", new TextBox());
			this.txtLogoAzienda = this.Campo("LogoAzienda", new TextBox());
			this.cbLingua = this.Campo("Lingua", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			this.cbModoCursore = this.Campo("ModoCursore", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			this.chkGrigliaVisibile = this.Campo("GrigliaVisibile", new CheckBox());
			this.chkRiquadroDesignazioni = this.Campo("RiquadroDesignazioni", new CheckBox());
			this.chkVisualizzaTestiSimboli = this.Campo("VisualizzaTestiSimboli", new CheckBox());
			this.chkVisualizzaLinkInDistinta = this.Campo("VisualizzaLinkInDistinta", new CheckBox());
			this.btnFontDisegno = this.Campo("FontDisegno", new Button { AutoEllipsis = true });
			this.btnFontDesignazioni = this.Campo("FontDesignazioni", new Button { AutoEllipsis = true });
			this.txtPathApri = this.Campo("PathApri", new TextBox());
			this.txtPathSalva = this.Campo("PathSalva", new TextBox());
			this.chkSalvaAuto = this.Campo("SalvaAuto", new CheckBox());
			this.chkSalvaBackground = this.Campo("SalvaBackground", new CheckBox());
			this.numAutoSaveTime = this.Campo("AutoSaveTime", new NumericUpDown { Minimum = 1, Maximum = 120 });
			this.txtEmail = this.Campo("Email", new TextBox());

			foreach (KeyValuePair<string, string> language in Constants.htGetLanguageHT())
				if (File.Exists(Path.Combine(ProgramHub.PathEseguibile, language.Value)))
					this.cbLingua.Items.Add(language.Key);
			this.cbModoCursore.Items.AddRange(Enum.GetNames(typeof(MDPreferenzeModoCursore)));
			this.btnFontDisegno.Click += (s, e) => this.ScegliFont(ref this.fontDisegno, this.btnFontDisegno);
			this.btnFontDesignazioni.Click += (s, e) => this.ScegliFont(ref this.fontDesignazioni, this.btnFontDesignazioni);

			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), Anchor = AnchorStyles.Right };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), Anchor = AnchorStyles.Right };
			btnOk.Click += new EventHandler(this.btnOk_Click);
			btnAnnulla.Click += new EventHandler(this.btnAnnulla_Click);
			FlowLayoutPanel flpBottoni = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			flpBottoni.Controls.Add(btnAnnulla);
			flpBottoni.Controls.Add(btnOk);

			this.Controls.Add(this.tlpCampi);
			this.Controls.Add(flpBottoni);
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
			this.ClientSize = new Size(480, 560);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = ProgramHub.LanguageItem("FormPreferenze:testo");
		}

		private T Campo<T>(string sChiave, T ctrl) where T : Control
		{
			// The label fills column 0 and the control column 1, and the control's Name becomes
			// the key.
			this.tlpCampi.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormPreferenze." + sChiave + ":testo"), AutoSize = true, Anchor = AnchorStyles.Left });
			ctrl.Width = 250;
			// Centred in its row as the label is: Mono gives the last row the space left below.
			ctrl.Anchor = AnchorStyles.Left;
			ctrl.Name = sChiave;
			this.tlpCampi.Controls.Add(ctrl);
			return ctrl;
		}

		/// <summary>The current preferences, or on the first run the defaults Preferenze falls back to.</summary>
		private void CaricaValori()
		{
			string sDocumenti = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			this.txtNomeUtente.Text = this.bPrimoAvvio ? Environment.UserName : Preferenze.NomeUtente;
			this.txtLogoAzienda.Text = this.bPrimoAvvio ? "" : Preferenze.PathLogoAzienda;
			// When the stored language is not among the offered ones, the first offered language
			// is chosen.
			this.cbLingua.SelectedItem = this.bPrimoAvvio ? ProgramHub.Language : Preferenze.Lingua;
			if (this.cbLingua.SelectedIndex < 0 && this.cbLingua.Items.Count > 0)
				this.cbLingua.SelectedIndex = 0;
			this.cbModoCursore.SelectedItem = (this.bPrimoAvvio ? MDPreferenzeModoCursore.MDP_Select : Preferenze.ModoCursore).ToString();
			// On the first run every check box is ticked except RiquadroDesignazioni.
			this.chkGrigliaVisibile.Checked = this.bPrimoAvvio || Preferenze.GrigliaVisibile;
			this.chkRiquadroDesignazioni.Checked = !this.bPrimoAvvio && Preferenze.RiquadroDesignazioni;
			this.chkVisualizzaTestiSimboli.Checked = this.bPrimoAvvio || Preferenze.VisualizzaTestiSimboli;
			this.chkVisualizzaLinkInDistinta.Checked = this.bPrimoAvvio || Preferenze.VisualizzaLinkInDistinta;
			this.fontDisegno = this.bPrimoAvvio || Preferenze.FontDisegno == null ? SystemFonts.DefaultFont : Preferenze.FontDisegno;
			this.fontDesignazioni = this.bPrimoAvvio || Preferenze.FontDesignazioni == null ? SystemFonts.DefaultFont : Preferenze.FontDesignazioni;
			this.btnFontDisegno.Text = FontUtil.sConvertFontToString(this.fontDisegno);
			this.btnFontDesignazioni.Text = FontUtil.sConvertFontToString(this.fontDesignazioni);
			this.txtPathApri.Text = this.bPrimoAvvio ? sDocumenti : Preferenze.PathApri;
			this.txtPathSalva.Text = this.bPrimoAvvio ? sDocumenti : Preferenze.PathSalva;
			this.chkSalvaAuto.Checked = this.bPrimoAvvio || Preferenze.SalvaAuto;
			this.chkSalvaBackground.Checked = this.bPrimoAvvio || Preferenze.SalvaBackground;
			// The value is clamped to the box's 1 to 120 range, because NumericUpDown throws
			// outside it. A first run starts at 10.
			this.numAutoSaveTime.Value = Math.Max(1, Math.Min(120, this.bPrimoAvvio ? 10 : Preferenze.AutoSaveTime));
			this.txtEmail.Text = this.bPrimoAvvio ? "" : Preferenze.Email;
		}

		private void ScegliFont(ref Font font, Button btn)
		{
			// On cancel the font and the button text stay as they were. Passing the field by ref
			// lets one method update either font.
			using (FontDialog dialog = new FontDialog { Font = font })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				font = dialog.Font;
				btn.Text = FontUtil.sConvertFontToString(font);
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Preferenze.NomeUtente = this.txtNomeUtente.Text;
			Preferenze.PathLogoAzienda = this.txtLogoAzienda.Text;
			// Lingua is null when no language file was found, because then nothing is selected.
			Preferenze.Lingua = (string)this.cbLingua.SelectedItem;
			Preferenze.ModoCursore = (MDPreferenzeModoCursore)Enum.Parse(typeof(MDPreferenzeModoCursore), (string)this.cbModoCursore.SelectedItem);
			Preferenze.GrigliaVisibile = this.chkGrigliaVisibile.Checked;
			Preferenze.RiquadroDesignazioni = this.chkRiquadroDesignazioni.Checked;
			Preferenze.VisualizzaTestiSimboli = this.chkVisualizzaTestiSimboli.Checked;
			Preferenze.VisualizzaLinkInDistinta = this.chkVisualizzaLinkInDistinta.Checked;
			Preferenze.FontDisegno = this.fontDisegno;
			Preferenze.FontDesignazioni = this.fontDesignazioni;
			Preferenze.PathApri = this.txtPathApri.Text;
			Preferenze.PathSalva = this.txtPathSalva.Text;
			Preferenze.SalvaAuto = this.chkSalvaAuto.Checked;
			Preferenze.SalvaBackground = this.chkSalvaBackground.Checked;
			Preferenze.AutoSaveTime = (int)this.numAutoSaveTime.Value;
			Preferenze.Email = this.txtEmail.Text;
			this.SalvaPreferenze();
			this.Close();
		}

		/// <summary>Writes every key Preferenze.ParsePropertiesXml reads, keeping the proxy and CAD keys.</summary>
		private void SalvaPreferenze()
		{
			SelvaTec.XmlEngine.XmlEngine oXmlEngine = new SelvaTec.XmlEngine.XmlEngine();
			// Loading the existing file first keeps the keys not set here. A null Email or
			// FormatoCad is written as empty text.
			string sFilename = Path.Combine(ProgramHub.PathUserData, "Data.Preferences.xml");
			if (File.Exists(sFilename))
				oXmlEngine.LoadDocument(sFilename);
			else
				oXmlEngine.NewDocument("Preferences");

			oXmlEngine.Set("NomeUtente:value", Preferenze.NomeUtente);
			oXmlEngine.Set("LogoAzienda:value", Preferenze.PathLogoAzienda);
			oXmlEngine.Set("Lingua:value", Preferenze.Lingua);
			oXmlEngine.Set("ModoCursore:value", Preferenze.ModoCursore);
			oXmlEngine.Set("GrigliaVisibile:value", Preferenze.GrigliaVisibile);
			oXmlEngine.Set("FontDesignazioni:value", FontUtil.sConvertFontToString(Preferenze.FontDesignazioni));
			oXmlEngine.Set("FontDisegno:value", FontUtil.sConvertFontToString(Preferenze.FontDisegno));
			oXmlEngine.Set("RiquadroDesignazioni:value", Preferenze.RiquadroDesignazioni);
			oXmlEngine.Set("VisualizzaTestiSimboli:value", Preferenze.VisualizzaTestiSimboli);
			oXmlEngine.Set("VisualizzaLinkInDistinta:value", Preferenze.VisualizzaLinkInDistinta);
			oXmlEngine.Set("PathApri:value", Preferenze.PathApri);
			oXmlEngine.Set("PathSalva:value", Preferenze.PathSalva);
			oXmlEngine.Set("SalvaAuto:value", Preferenze.SalvaAuto);
			oXmlEngine.Set("SalvaBackground:value", Preferenze.SalvaBackground);
			oXmlEngine.Set("AutoSaveTime:value", Preferenze.AutoSaveTime);
			oXmlEngine.Set("Email:value", Preferenze.Email ?? "");
			// FormatoCad is not edited on this form, so its current value is written back
			// unchanged.
			oXmlEngine.Set("FormatoCad:value", Preferenze.FormatoCad ?? "");
			oXmlEngine.SaveDocument(sFilename);
		}

		private void btnAnnulla_Click(object sender, EventArgs e)
		{
			// Without a preferences file the program cannot go on, so on the first run Annulla
			// leaves it when allowed; otherwise the defaults shown are kept.
			if (this.bPrimoAvvio && this.bPuoChiudere)
				this.bChiudiApplicazione = true;
			else if (this.bPrimoAvvio)
			{
				// On a first run that may not close the program, Annulla saves the values shown,
				// as Ok does, and Ok closes the form.
				this.btnOk_Click(sender, e);
				return;
			}
			// Outside the first run nothing is saved.
			this.Close();
		}
	}
}
