using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Modal "please wait" dialog shown while background work runs. It closes through Close() on
	/// its own thread, or through SetBGWorkerStop(true) from any thread: a timer on the dialog's
	/// thread sees the request and closes it. One instance can be shown again after closing.
	/// </summary>
	public class ProgressForm : Form
	{
		private volatile bool bStop;
		private Timer tmrStop;
		private PictureBox picAttesa;
		private Label lblAttesa;

		public ProgressForm()
		{
			this.picAttesa = new PictureBox();
			this.lblAttesa = new Label();
			this.tmrStop = new Timer();

			this.picAttesa.Location = new Point(12, 12);
			this.picAttesa.Size = new Size(32, 32);
			this.picAttesa.SizeMode = PictureBoxSizeMode.Zoom;
			this.picAttesa.Image = CalmeRex.Properties.Resources.wait;

			this.lblAttesa.AutoSize = true;
			this.lblAttesa.Location = new Point(56, 22);
			this.lblAttesa.Text = ProgramHub.LanguageItem("ProgressForm.Attesa:testo");

			this.tmrStop.Interval = 100;
			this.tmrStop.Tick += new EventHandler(this.tmrStop_Tick);

			this.ClientSize = new Size(260, 56);
			this.Controls.Add(this.picAttesa);
			this.Controls.Add(this.lblAttesa);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = ProgramHub.LanguageItem("ProgressForm:testo");
		}

		/// <summary>True asks the dialog to close, false withdraws the request.</summary>
		public void SetBGWorkerStop(bool _bStop)
		{
			this.bStop = _bStop;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.tmrStop.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			this.tmrStop.Stop();
			this.bStop = false;
			base.OnFormClosed(e);
		}

		private void tmrStop_Tick(object sender, EventArgs e)
		{
			if (this.bStop)
				this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.tmrStop.Dispose();
			base.Dispose(disposing);
		}
	}
}
