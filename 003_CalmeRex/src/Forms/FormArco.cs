/*
 * Shows two number boxes and a check box filled from the caller's values. The properties read the
 * controls directly, so the caller should check Finito before using them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Asks for the start angle and the sweep of an arc, in whole degrees, and whether it is a
	/// pie (closed to the centre). Finito is true only after Ok.
	/// </summary>
	public class FormArco : Form
	{
		private NumericUpDown numAlpha;
		private NumericUpDown numDelta;
		private CheckBox chkPie;

		public FormArco(int _alpha, int _delta, bool _pie)
		{
			// The start values are clamped into the boxes' ranges, because NumericUpDown throws
			// when Value is outside Minimum and Maximum. An alpha of 400 becomes 359, and a delta
			// of 0 becomes 1.
			this.numAlpha = new NumericUpDown { Minimum = 0, Maximum = 359, Value = Math.Max(0, Math.Min(359, _alpha)), Location = new Point(140, 10), Width = 70 };
			this.numDelta = new NumericUpDown { Minimum = 1, Maximum = 359, Value = Math.Max(1, Math.Min(359, _delta)), Location = new Point(140, 38), Width = 70 };
			this.chkPie = new CheckBox { Checked = _pie, Text = ProgramHub.LanguageItem("FormArco.Pie:testo"), Location = new Point(12, 66), AutoSize = true };
			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), Location = new Point(54, 94), Size = new Size(75, 23) };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), Location = new Point(135, 94), Size = new Size(75, 23) };
			btnOk.Click += new EventHandler(this.btnOk_Click);
			// Annulla, Esc and the close box all leave Finito false.
			btnAnnulla.Click += (s, e) => this.Close();

			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormArco.Alpha:testo"), Location = new Point(12, 12), AutoSize = true });
			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormArco.Delta:testo"), Location = new Point(12, 40), AutoSize = true });
			this.Controls.AddRange(new Control[] { this.numAlpha, this.numDelta, this.chkPie, btnOk, btnAnnulla });
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
			this.ClientSize = new Size(222, 126);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.Text = ProgramHub.LanguageItem("FormArco:testo");
		}

		public bool Finito { get; private set; }
		/// <summary>
		/// These are read live from the controls, so after Annulla they still hold whatever the
		/// user entered.
		/// </summary>
		public int Alpha { get { return (int)this.numAlpha.Value; } }
		public int Delta { get { return (int)this.numDelta.Value; } }
		public bool Pie { get { return this.chkPie.Checked; } }

		private void btnOk_Click(object sender, EventArgs e)
		{
			this.Finito = true;
			this.Close();
		}
	}
}
