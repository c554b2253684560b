using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Dialogs
{
	/// <summary>
	/// Asks for the number of a variable product parameter, between a minimum and a maximum and
	/// in steps from the minimum. OK returns DialogResult.OK and the value in ValoreScelto.
	/// </summary>
	public class InputValore : Form
	{
		private NumericUpDown numValore;

		public InputValore(string _titolo, string _testo, int _min, int _max, int _passo, int _left, int _top)
		{
			this.Text = _titolo;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(_left, _top);
			this.ClientSize = new Size(300, 96);

			Label lblTesto = new Label { Text = _testo, Location = new Point(12, 9), Size = new Size(276, 30) };
			this.numValore = new NumericUpDown { Location = new Point(12, 42), Width = 120, Minimum = _min, Maximum = Math.Max(_min, _max), Increment = Math.Max(1, _passo), Value = _min };
			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), DialogResult = DialogResult.OK, Location = new Point(132, 66), Size = new Size(75, 23) };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), DialogResult = DialogResult.Cancel, Location = new Point(213, 66), Size = new Size(75, 23) };
			btnOk.Click += new EventHandler(this.btnOk_Click);
			this.Controls.AddRange(new Control[] { lblTesto, this.numValore, btnOk, btnAnnulla });
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
		}

		public int ValoreScelto { get; private set; }

		private void btnOk_Click(object sender, EventArgs e)
		{
			// A value off the step grid is brought down to the step below it.
			int iMin = (int)this.numValore.Minimum, iPasso = (int)this.numValore.Increment;
			this.ValoreScelto = iMin + ((int)this.numValore.Value - iMin) / iPasso * iPasso;
		}
	}
}
