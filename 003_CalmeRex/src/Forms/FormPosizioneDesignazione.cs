/*
 * Small tool window that picks where a designation sits around an element and whether it is boxed,
 * applying each choice immediately through ProgramHub.ControlloProprieta rather than on close. The
 * constructor preselects the radio button and check box from the given values. Load then assigns
 * the eight arrow images from the main form's icon list, and the click and check handlers push
 * every change back. The check box handler is wired in InitializeComponent before SetFormValues
 * runs, so passing true also calls SetBoxDesignazione(true) during construction. Setting a radio
 * button's Checked raises no Click, so the preselected position sends nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CalmeRex.Classes;

namespace CalmeRex.Forms
{
	public class FormPosizioneDesignazione : Form
	{
		#region COSTRUTTORE
		public FormPosizioneDesignazione(MDPosizioneDesignazione _posizione, bool bBoxDesignation)
		{
			InitializeComponent();
			this.SetFormValues(_posizione, bBoxDesignation);
		}
		#endregion
		
		#region METODI
		private void SetFormValues(MDPosizioneDesignazione _posizione, bool bBoxDesignation)
		{
			this.SetLanguage();
			this.SetPosizioneDesignazione(_posizione);
			this.SetBoxDesignazione(bBoxDesignation);
		}
		
		private void SetLanguage()
		{
			this.Text = ProgramHub.LanguageItem("CtrlProprieta.frmDesignazione:testo");
			this.checkBox1.Text = ProgramHub.LanguageItem("CtrlProprieta.chkBoxedText:testo");
		}
		
		/// <summary>
		/// The buttons form a 3-by-3 grid at x 49, 79, 109 and y 12, 42, 72, with the centre cell
		/// (79, 42) left empty for the eight positions; any value outside those eight falls back to
		/// the top-left button.
		/// </summary>
		private void SetPosizioneDesignazione(MDPosizioneDesignazione _posizione)
		{
			switch (_posizione)
			{
				case MDPosizioneDesignazione.MDPD_TopLeft:
					this.rbTopLeft.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_Top:
					this.rbTop.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_TopRight:
					this.rbTopRight.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_Right:
					this.rbRight.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_BottomRight:
					this.rbBottomRight.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_Bottom:
					this.rbBottom.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_BottomLeft:
					this.rbBottomLeft.Checked = true;
					break;
				case MDPosizioneDesignazione.MDPD_Left:
					this.rbLeft.Checked = true;
					break;
				default:
					this.rbTopLeft.Checked = true;
					break;
			}
		}
		
		private void SetBoxDesignazione(bool bBoxDes)
		{
			this.checkBox1.Checked = bBoxDes;
		}
		#endregion
		
		#region EVENTI
		/// <summary>
		/// Images are looked up by file-name key in the main form's image list, so those keys must
		/// exist there for the buttons to show an arrow.
		/// </summary>
		private void FormPosizioneDesignazione_Load(object sender, EventArgs e)
		{
			this.rbTopLeft.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["TopLeft.bmp"];
			this.rbTop.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Top.bmp"];
			this.rbTopRight.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["TopRight.bmp"];
			this.rbRight.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Right.bmp"];
			this.rbBottomRight.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["BottomRight.bmp"];
			this.rbBottom.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Bottom.bmp"];
			this.rbBottomLeft.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["BottomLeft.bmp"];
			this.rbLeft.Image = ProgramHub.FormProgramma.ListaIconeApplicazione.Images["Left.bmp"];
		}
		
		/// <summary>
		/// The position is chosen by the control's Name rather than by a field reference, and there
		/// is no default case, so renaming a radio button in the designer silently stops it from
		/// sending anything. The buttons share one container and uncheck each other on their own.
		/// </summary>
		private void radioButton_Click(object sender, EventArgs e)
		{
			string name = ((RadioButton)sender).Name;
			switch (name)
			{
				case "rbTopLeft":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_TopLeft);
					break;
				case "rbTop":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_Top);
					break;
				case "rbTopRight":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_TopRight);
					break;
				case "rbRight":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_Right);
					break;
				case "rbBottomRight":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_BottomRight);
					break;
				case "rbBottom":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_Bottom);
					break;
				case "rbBottomLeft":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_BottomLeft);
					break;
				case "rbLeft":
					ProgramHub.ControlloProprieta.SetPosizioneDesignazione(MDPosizioneDesignazione.MDPD_Left);
					break;
			}
		}
		
		/// <summary>
		/// Fires for user clicks and programmatic changes alike, including the one made by the
		/// constructor.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			ProgramHub.ControlloProprieta.SetBoxDesignazione(checkBox1.Checked);
		}
		#endregion
		
		#region DISPOSE CODE
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region INITIALIZE COMPONENT CODE
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPosizioneDesignazione));
			this.rbTopLeft = new System.Windows.Forms.RadioButton();
			this.rbTop = new System.Windows.Forms.RadioButton();
			this.rbTopRight = new System.Windows.Forms.RadioButton();
			this.rbRight = new System.Windows.Forms.RadioButton();
			this.rbLeft = new System.Windows.Forms.RadioButton();
			this.rbBottomLeft = new System.Windows.Forms.RadioButton();
			this.rbBottom = new System.Windows.Forms.RadioButton();
			this.rbBottomRight = new System.Windows.Forms.RadioButton();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			//
			// rbTopLeft
			//
			this.rbTopLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbTopLeft.Location = new System.Drawing.Point(49, 12);
			this.rbTopLeft.Name = "rbTopLeft";
			this.rbTopLeft.Size = new System.Drawing.Size(24, 24);
			this.rbTopLeft.TabIndex = 0;
			this.rbTopLeft.TabStop = true;
			this.rbTopLeft.UseVisualStyleBackColor = true;
			this.rbTopLeft.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbTop
			//
			this.rbTop.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbTop.Location = new System.Drawing.Point(79, 12);
			this.rbTop.Name = "rbTop";
			this.rbTop.Size = new System.Drawing.Size(24, 24);
			this.rbTop.TabIndex = 1;
			this.rbTop.TabStop = true;
			this.rbTop.UseVisualStyleBackColor = true;
			this.rbTop.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbTopRight
			//
			this.rbTopRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbTopRight.Location = new System.Drawing.Point(109, 12);
			this.rbTopRight.Name = "rbTopRight";
			this.rbTopRight.Size = new System.Drawing.Size(24, 24);
			this.rbTopRight.TabIndex = 2;
			this.rbTopRight.TabStop = true;
			this.rbTopRight.UseVisualStyleBackColor = true;
			this.rbTopRight.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbRight
			//
			this.rbRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbRight.Location = new System.Drawing.Point(109, 42);
			this.rbRight.Name = "rbRight";
			this.rbRight.Size = new System.Drawing.Size(24, 24);
			this.rbRight.TabIndex = 3;
			this.rbRight.TabStop = true;
			this.rbRight.UseVisualStyleBackColor = true;
			this.rbRight.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbLeft
			//
			this.rbLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbLeft.Location = new System.Drawing.Point(49, 42);
			this.rbLeft.Name = "rbLeft";
			this.rbLeft.Size = new System.Drawing.Size(24, 24);
			this.rbLeft.TabIndex = 4;
			this.rbLeft.TabStop = true;
			this.rbLeft.UseVisualStyleBackColor = true;
			this.rbLeft.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbBottomLeft
			//
			this.rbBottomLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbBottomLeft.Location = new System.Drawing.Point(49, 72);
			this.rbBottomLeft.Name = "rbBottomLeft";
			this.rbBottomLeft.Size = new System.Drawing.Size(24, 24);
			this.rbBottomLeft.TabIndex = 5;
			this.rbBottomLeft.TabStop = true;
			this.rbBottomLeft.UseVisualStyleBackColor = true;
			this.rbBottomLeft.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbBottom
			//
			this.rbBottom.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbBottom.Location = new System.Drawing.Point(79, 72);
			this.rbBottom.Name = "rbBottom";
			this.rbBottom.Size = new System.Drawing.Size(24, 24);
			this.rbBottom.TabIndex = 6;
			this.rbBottom.TabStop = true;
			this.rbBottom.UseVisualStyleBackColor = true;
			this.rbBottom.Click += new System.EventHandler(this.radioButton_Click);
			//
			// rbBottomRight
			//
			this.rbBottomRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbBottomRight.Location = new System.Drawing.Point(109, 72);
			this.rbBottomRight.Name = "rbBottomRight";
			this.rbBottomRight.Size = new System.Drawing.Size(24, 24);
			this.rbBottomRight.TabIndex = 7;
			this.rbBottomRight.TabStop = true;
			this.rbBottomRight.UseVisualStyleBackColor = true;
			this.rbBottomRight.Click += new System.EventHandler(this.radioButton_Click);
			//
			// checkBox1
			//
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(49, 124);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(76, 17);
			this.checkBox1.TabIndex = 8;
			this.checkBox1.Text = "Boxed text";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			//
			// FormPosizioneDesignazione
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(183, 169);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.rbBottomRight);
			this.Controls.Add(this.rbBottom);
			this.Controls.Add(this.rbBottomLeft);
			this.Controls.Add(this.rbLeft);
			this.Controls.Add(this.rbRight);
			this.Controls.Add(this.rbTopRight);
			this.Controls.Add(this.rbTop);
			this.Controls.Add(this.rbTopLeft);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPosizioneDesignazione";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Designation settings";
			this.Load += new System.EventHandler(this.FormPosizioneDesignazione_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        /// <summary>
        /// Designer container for components; InitializeComponent here never assigns it, so Dispose
        /// only reaches base.Dispose.
        /// </summary>
        private IContainer components;
		private RadioButton rbTopLeft;
		private RadioButton rbTop;
		private RadioButton rbTopRight;
		private RadioButton rbRight;
		private RadioButton rbLeft;
		private RadioButton rbBottomLeft;
		private RadioButton rbBottom;
		private RadioButton rbBottomRight;
		private CheckBox checkBox1;
        #endregion
	}
}
