/*
 * Runs the product configuration as a dialog. OnLoad checks the language, the product code and the
 * output folder, and closes the form with an error result when one is wrong; otherwise the user
 * edits six fields. Ok checks every field, writes them as one line of key=value pieces and sets
 * result to OK. When the write fails it sets Error_WrongFilename and puts the exception text in
 * Message. The caller reads result and Message after the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalmeRex.Classes;
using Result = CalmeRex.DBInterface.ConfigureArticle.Result;

namespace ConfigureArticles
{
	/// <summary>
	/// The product configurator: it checks its arguments, lets the user set the configured code,
	/// its descriptions and the type, execution and version, and writes them to the result file
	/// as "key=value" pieces separated by ';'. Annulla gives Error_ConfigurationAborted.
	/// </summary>
	internal class FormConfigureArticle : Form
	{
		internal class Arguments
		{
			public string sLanguage;
			public string sProductCode;
			public string sFilename;
		}

		/// <summary>
		/// Stays ConfiguringArticle when the form is closed by the window's close box, since that
		/// path sets nothing.
		/// </summary>
		internal Result result = Result.ConfiguringArticle;
		/// <summary>
		/// Keeps only the exception text of a failed write. The warning for a bad field is cleared
		/// again after it is shown.
		/// </summary>
		internal string Message;

		private readonly Arguments args;
		private TextBox txtCodice, txtDescrizioneEN, txtDescrizioneIT, txtTipo, txtEsecuzione, txtVersione;

		internal FormConfigureArticle(Arguments _args)
		{
			this.args = _args;
			this.Text = ProgramHub.LanguageItem("FormConfigureArticle:testo");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(360, 230);

			int y = 12;
			this.txtCodice = this.AggiungiCampo("FormConfigureArticle.Codice:testo", _args.sProductCode, ref y);
			this.txtDescrizioneEN = this.AggiungiCampo("FormConfigureArticle.DescrizioneEN:testo", _args.sProductCode, ref y);
			this.txtDescrizioneIT = this.AggiungiCampo("FormConfigureArticle.DescrizioneIT:testo", _args.sProductCode, ref y);
			// Type, execution and version start as "-", a value Ok accepts.
			this.txtTipo = this.AggiungiCampo("FormConfigureArticle.Tipo:testo", "-", ref y);
			this.txtEsecuzione = this.AggiungiCampo("FormConfigureArticle.Esecuzione:testo", "-", ref y);
			this.txtVersione = this.AggiungiCampo("FormConfigureArticle.Versione:testo", "-", ref y);

			// Six fields starting at y 12 and 30 pixels apart leave y at 192, so the buttons sit
			// at 196 inside the 230-pixel-high client area.
			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), Location = new Point(190, y + 4), Size = new Size(75, 23) };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), Location = new Point(273, y + 4), Size = new Size(75, 23) };
			btnOk.Click += new EventHandler(this.btnOk_Click);
			btnAnnulla.Click += new EventHandler(this.btnAnnulla_Click);
			this.Controls.Add(btnOk);
			this.Controls.Add(btnAnnulla);
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
		}

		private TextBox AggiungiCampo(string sChiave, string sValore, ref int y)
		{
			// The label sits 3 pixels lower than its text box. The ref y moves the next field 30
			// pixels down.
			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem(sChiave), Location = new Point(12, y + 3), AutoSize = true });
			TextBox txt = new TextBox { Text = sValore, Location = new Point(140, y), Width = 208 };
			this.Controls.Add(txt);
			y += 30;
			return txt;
		}

		/// <summary>Wrong arguments end the configuration before the dialog is shown.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The checks run in this order, so only the first wrong argument is reported. The
			// language must be exactly "it" or "en", and only the folder of the file has to exist.
			if (this.args.sLanguage != "it" && this.args.sLanguage != "en")
				this.Termina(Result.Error_WrongLanguage);
			else if (string.IsNullOrEmpty(this.args.sProductCode))
				this.Termina(Result.Error_WrongProductCode);
			else if (string.IsNullOrEmpty(this.args.sFilename) || !Directory.Exists(Path.GetDirectoryName(this.args.sFilename)))
				this.Termina(Result.Error_WrongFilename);
		}

		private void Termina(Result _result)
		{
			this.result = _result;
			// Close is posted with BeginInvoke rather than called, so it runs after OnLoad has
			// returned.
			this.BeginInvoke(new MethodInvoker(this.Close));
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// ';' and ',' separate the pieces of the result file, so they cannot be part of a value.
			foreach (TextBox txt in new[] { this.txtCodice, this.txtDescrizioneEN, this.txtDescrizioneIT, this.txtTipo, this.txtEsecuzione, this.txtVersione })
			{
				// A blank or whitespace-only value is rejected, and the form stays open.
				if (txt.Text.Trim() == "" || txt.Text.IndexOfAny(new[] { ';', ',' }) >= 0)
				{
					this.Message = ProgramHub.LanguageItem("FormConfigureArticle.ValoreNonValido:testo");
					MessageBox.Show(this.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.Message = null;
					return;
				}
			}
			try
			{
				// With the defaults for product ABC this writes
				// productCode=ABC;descriptionEN=ABC;descriptionIT=ABC;TYPE=-;EXECUTION=-;VERSION=-
				// and nothing else. Values are trimmed first.
				File.WriteAllText(this.args.sFilename,
					"productCode=" + this.txtCodice.Text.Trim() + ";descriptionEN=" + this.txtDescrizioneEN.Text.Trim() +
					";descriptionIT=" + this.txtDescrizioneIT.Text.Trim() + ";TYPE=" + this.txtTipo.Text.Trim() +
					";EXECUTION=" + this.txtEsecuzione.Text.Trim() + ";VERSION=" + this.txtVersione.Text.Trim());
				this.result = Result.OK;
			}
			catch (Exception ex)
			{
				this.result = Result.Error_WrongFilename;
				this.Message = ex.Message;
			}
			// The form closes both on success and on a failed write; only a rejected field keeps
			// it open.
			this.Close();
		}

		private void btnAnnulla_Click(object sender, EventArgs e)
		{
			// Esc triggers this too, because the button is the CancelButton.
			this.result = Result.Error_ConfigurationAborted;
			this.Close();
		}
	}
}
