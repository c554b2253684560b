using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Asks the unit of measure of a DXF file whose header names none. bGetConfirm is true after
	/// Ok, and oGetChoosen then gives the chosen MDUnitaMisura.
	/// </summary>
	public class FormChooseValue : Form
	{
		private ComboBox cbValori;
		private bool bConferma;

		public FormChooseValue()
		{
			this.cbValori = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 36), Width = 220 };
			// ProgramHub.Dimensioni maps each unit's name to its text in the current language.
			foreach (string sNome in ProgramHub.Dimensioni.Keys)
				this.cbValori.Items.Add(ProgramHub.Dimensioni[sNome]);
			if (this.cbValori.Items.Count > 0)
				this.cbValori.SelectedIndex = 0;

			Button btnOk = new Button { Text = ProgramHub.LanguageItem("CommonText.Ok:testo"), Location = new Point(76, 66), Size = new Size(75, 23) };
			Button btnAnnulla = new Button { Text = ProgramHub.LanguageItem("CommonText.Annulla:testo"), Location = new Point(157, 66), Size = new Size(75, 23) };
			btnOk.Click += (s, e) => { this.bConferma = true; this.Close(); };
			btnAnnulla.Click += (s, e) => this.Close();

			this.Controls.Add(new Label { Text = ProgramHub.LanguageItem("FormChooseValue.UnitaMisura:testo"), Location = new Point(12, 12), AutoSize = true });
			this.Controls.AddRange(new Control[] { this.cbValori, btnOk, btnAnnulla });
			this.AcceptButton = btnOk;
			this.CancelButton = btnAnnulla;
			this.ClientSize = new Size(244, 100);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.Text = ProgramHub.LanguageItem("FormChooseValue:testo");
		}

		public bool bGetConfirm()
		{
			return this.bConferma;
		}

		/// <summary>The chosen unit, boxed as MDUnitaMisura; null when nothing is chosen.</summary>
		public object oGetChoosen()
		{
			if (this.cbValori.SelectedIndex < 0)
				return null;
			return Enum.Parse(typeof(MDUnitaMisura), (string)ProgramHub.Dimensioni.GetKey(this.cbValori.SelectedIndex));
		}
	}
}
