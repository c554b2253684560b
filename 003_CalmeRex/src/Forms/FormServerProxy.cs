/*
 * Builds a modal proxy-settings dialog and, on Ok, writes its values into Preferenze. The
 * constructor lays out each field through Campo, which shares a running y offset with it. The
 * check box, the buttons and the client height are all placed from the final value of that offset.
 * Cancel, or Escape through CancelButton, writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Proxy server settings: address, port, domain, user and password, and whether to use the
	/// proxy. Ok stores them in Preferenze, which the caller then saves.
	/// </summary>
	public class FormServerProxy : Form
	{
		private TextBox txtServer, txtPorta, txtDominio, txtUtente, txtPassword;
		private CheckBox chkUsaProxy;

		public FormServerProxy(string _server, string _port, string _domain, string _user, string _password, bool _bUsaProxy)
		{
			// y is the top of the next row. Each Campo call moves it down 28, so after five fields
			// it is 12 + 5*28 = 152, where the check box goes.
			int y = 12;
			this.txtServer = this.Campo("Server", _server, ref y);
			this.txtPorta = this.Campo("Porta", _port, ref y);
			this.txtDominio = this.Campo("Dominio", _domain, ref y);
			this.txtUtente = this.Campo("Utente", _user, ref y);
			this.txtPassword = this.Campo("Password", _password, ref y);
			this.txtPassword.UseSystemPasswordChar = true;
			this.chkUsaProxy = new CheckBox { Text = ProgramHub.LanguageItem("FormServerProxy.UsaProxy:testo"), Checked = _bUsaProxy, Location = new Point(12, y), AutoSize = true };

			// With y = 152 the buttons sit at 180 and end at 203. The client height of y + 62 =
			// 214 leaves 11 pixels below them.
			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), DialogResult = DialogResult.OK, Location = new Point(144, y + 28), Size = new Size(75, 23) };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), DialogResult = DialogResult.Cancel, Location = new Point(225, y + 28), Size = new Size(75, 23) };
			btnOk.Click += new EventHandler(this.btnOk_Click);
			this.Controls.AddRange(new Control[] { this.chkUsaProxy, btnOk, btnAnnulla });
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
			this.ClientSize = new Size(312, y + 62);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.Text = ProgramHub.LanguageItem("FormServerProxy:testo");
		}

		/// <summary>
		/// Adds a localized label keyed "FormServerProxy.&lt;sChiave&gt;:testo" and a text box on
		/// the same row, then advances y. The label is 3 pixels lower so its text lines up with the
		/// box's text, and a null value shows as an empty box.
		/// </summary>
		private TextBox Campo(string sChiave, string sValore, ref int y)
		{
			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormServerProxy." + sChiave + ":testo"), Location = new Point(12, y + 3), AutoSize = true });
			TextBox txt = new TextBox { Text = sValore ?? "", Location = new Point(100, y), Width = 200 };
			this.Controls.Add(txt);
			y += 28;
			return txt;
		}

		/// <summary>
		/// The port is stored as typed text with no check. ProxyServerChoosen becomes true even
		/// when the proxy box is unchecked.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			Preferenze.ProxyHost = this.txtServer.Text;
			Preferenze.ProxyPort = this.txtPorta.Text;
			Preferenze.ProxyDomain = this.txtDominio.Text;
			Preferenze.ProxyUser = this.txtUtente.Text;
			Preferenze.ProxyPassword = this.txtPassword.Text;
			Preferenze.UseProxy = this.chkUsaProxy.Checked;
			Preferenze.ProxyServerChoosen = true;
		}
	}
}
