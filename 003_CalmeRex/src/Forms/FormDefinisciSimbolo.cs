/*
 * Looks up the symbol's record in CustomDB when the form is built and fills the code and
 * description from it. Ok updates that record when it existed and inserts a new one otherwise.
 * Read and write errors are shown in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;
using CalmeRex.CustomDB;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Defines a user symbol: its code and description, kept in the custom database by symbol
	/// file name and symbol folder. bLoadError is true when the definition could not be read.
	/// </summary>
	public class FormDefinisciSimbolo : Form
	{
		private readonly string sNomeSimbolo;
		private readonly string sPathSimbolo;
		private readonly bool bEsistente;
		private TextBox txtCodice, txtDescrizione;

		public FormDefinisciSimbolo(string _sNomeSimbolo, string _sPathSimbolo)
		{
			// Keyed as CtrlSimboli's removal keys the row: the name without ".mdsmb" and the folder
			// relative to the user base.
			this.sNomeSimbolo = System.IO.Path.GetFileNameWithoutExtension(_sNomeSimbolo);
			// The ROOT_SYM_USER marker in the folder is replaced with the user symbol folder
			// before the folder is used as a key.
			this.sPathSimbolo = _sPathSimbolo.Replace("ROOT_SYM_USER", ProgramHub.DirSimboliUtente);

			this.txtCodice = new TextBox { Location = new Point(110, 36), Width = 220 };
			this.txtDescrizione = new TextBox { Location = new Point(110, 64), Width = 220 };
			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), Location = new Point(174, 94), Size = new Size(75, 23) };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), Location = new Point(255, 94), Size = new Size(75, 23) };
			btnOk.Click += new EventHandler(this.btnOk_Click);
			btnAnnulla.Click += (s, e) => this.Close();

			// The heading shows the name as it was passed, extension included.
			this.Controls.Add(new Label { Text = _sNomeSimbolo, Location = new Point(12, 12), AutoSize = true });
			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormDefinisciSimbolo.Codice:testo"), Location = new Point(12, 39), AutoSize = true });
			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormDefinisciSimbolo.Descrizione:testo"), Location = new Point(12, 67), AutoSize = true });
			this.Controls.AddRange(new Control[] { this.txtCodice, this.txtDescrizione, btnOk, btnAnnulla });
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
			this.ClientSize = new Size(342, 126);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.Text = ProgramHub.LanguageItem("FormDefinisciSimbolo:testo");

			try
			{
				oCustomSymbol oSimbolo = new CalmeRex.CustomDB.CustomDB().oGetSymbol(this.sNomeSimbolo, this.sPathSimbolo);
				// A record counts as existing when its name is set, and this decides between
				// update and insert in btnOk_Click. A missing code or description is shown as
				// empty text.
				this.bEsistente = oSimbolo.sNome != null;
				this.txtCodice.Text = oSimbolo.sCodice ?? "";
				this.txtDescrizione.Text = oSimbolo.sDescr ?? "";
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// After a read error bEsistente stays false, so Ok would insert.
				this.bLoadError = true;
			}
		}

		public bool bLoadError { get; private set; }

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				CalmeRex.CustomDB.CustomDB db = new CalmeRex.CustomDB.CustomDB();
				// The symbol is keyed by the stripped name and the resolved folder in both calls,
				// the same key the lookup used.
				if (this.bEsistente)
					db.iUpdateSimbol(this.txtCodice.Text, this.sNomeSimbolo, this.txtDescrizione.Text, this.sPathSimbolo);
				else
					db.iInsertSimbol(this.txtCodice.Text, this.sNomeSimbolo, this.txtDescrizione.Text, this.sPathSimbolo);
				// The form closes only after the database call succeeds. After an error it stays
				// open with the user's text, so the user can try again.
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
