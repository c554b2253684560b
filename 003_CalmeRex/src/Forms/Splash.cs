using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Start-up screen shown while the program loads its data: the program's name and version.
	/// </summary>
	public class Splash : Form
	{
		public Splash()
		{
			Label lblNome = new Label
			{
				Text = Application.ProductName + Environment.NewLine + Application.ProductVersion,
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleCenter,
				Font = new Font(SystemFonts.DefaultFont.FontFamily, 16f, FontStyle.Bold)
			};
			this.Controls.Add(lblNome);
			this.BackColor = Color.White;
			this.ClientSize = new Size(360, 180);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
		}
	}
}
