/*
 * Lets the user edit a horizontal and a vertical grid step, each limited to 5..1000 by spinners
 * that move in steps of 5. The constructor stores the starting steps, and the Load handler copies
 * them into the spinners and sets localized texts. Conferma writes the spinner values back before
 * closing. After the dialog closes, callers read gxm and gym.
 */
namespace CalmeRex.Ciclogramma
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CalmeRex.Classes;

    public class Griglia : Form
    {
        private Button Conferma;
        private IContainer components;
        /// <summary>
        /// These hold the constructor values until Conferma overwrites them, so closing the window
        /// any other way makes gxm and gym return the values passed in.
        /// </summary>
        private int _gx;
        private int _gy;
        private Label label1;
        private Label label2;
        private NumericUpDown GRx;
        private NumericUpDown GRy;

        public Griglia(int gx, int gy)
        {
            this.InitializeComponent();
            this._gx = gx;
            this._gy = gy;
        }

        private void Conferma_Click(object sender, EventArgs e)
        {
            this._gx = Convert.ToInt32((decimal) this.GRx.Value);
            this._gy = Convert.ToInt32((decimal) this.GRy.Value);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Griglia_Load(object sender, EventArgs e)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum, so the constructor must receive steps within 5..1000.
            this.GRx.Value = this._gx;
            this.GRy.Value = this._gy;
            this.label1.Text = ProgramHub.LanguageItem("Ciclogramma.SetGridlabel1:testo");
            this.label2.Text = ProgramHub.LanguageItem("Ciclogramma.SetGridlabel2:testo");
            this.Text = ProgramHub.LanguageItem("Ciclogramma.SetGridtitolo:testo");
            this.Conferma.Text = ProgramHub.LanguageItem("Ciclogramma.SetGridconferma:testo");
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.GRx = new NumericUpDown();
            this.GRy = new NumericUpDown();
            this.Conferma = new Button();
            this.GRx.BeginInit();
            this.GRy.BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 0x1a);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x86, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Passo orizzontale (5..1000)";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x7f, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Passo verticale  (5..1000)";
            this.GRx.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.GRx.Location = new Point(190, 0x18);
            this.GRx.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.GRx.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.GRx.Name = "GRx";
            this.GRx.Size = new Size(60, 20);
            this.GRx.TabIndex = 2;
            this.GRx.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.GRy.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.GRy.Location = new Point(190, 0x3a);
            this.GRy.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.GRy.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.GRy.Name = "GRy";
            this.GRy.Size = new Size(60, 20);
            this.GRy.TabIndex = 3;
            this.GRy.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.Conferma.Location = new Point(0x37, 0x62);
            this.Conferma.Name = "Conferma";
            this.Conferma.Size = new Size(0x95, 0x17);
            this.Conferma.TabIndex = 4;
            this.Conferma.Text = "Conferma";
            this.Conferma.UseVisualStyleBackColor = true;
            this.Conferma.Click += new EventHandler(this.Conferma_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x10d, 0x85);
            base.Controls.Add(this.Conferma);
            base.Controls.Add(this.GRy);
            base.Controls.Add(this.GRx);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Griglia";
            base.ShowIcon = false;
            this.Text = "Parametri griglia";
            base.Load += new EventHandler(this.Griglia_Load);
            this.GRx.EndInit();
            this.GRy.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public int gxm
        {
            get
            {
                return this._gx;
            }
        }

        public int gym
        {
            get
            {
                return this._gy;
            }
        }
    }
}
