namespace CalmeRex.Layouts
{
  partial class LayoutCiclogramma
  {
    private System.ComponentModel.IContainer components = null;

    private Darwen.Windows.Forms.Controls.TabbedDocuments.TabbedDocumentControl _tabbedDocumentControl;

    private void InitializeComponent() {
      System.Windows.Forms.ToolStripProfessionalRenderer toolStripProfessionalRenderer1 = new System.Windows.Forms.ToolStripProfessionalRenderer();
      this._tabbedDocumentControl = new Darwen.Windows.Forms.Controls.TabbedDocuments.TabbedDocumentControl();
      this.SuspendLayout();
      // 
      // _tabbedDocumentControl
      // 
      this._tabbedDocumentControl.BackColor = System.Drawing.SystemColors.Control;
      this._tabbedDocumentControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tabbedDocumentControl.Location = new System.Drawing.Point(30, 24);
      this._tabbedDocumentControl.Name = "_tabbedDocumentControl";
      toolStripProfessionalRenderer1.RoundedEdges = true;
      this._tabbedDocumentControl.Renderer = toolStripProfessionalRenderer1;
      this._tabbedDocumentControl.SelectedControl = null;
      this._tabbedDocumentControl.Size = new System.Drawing.Size(751, 488);
      this._tabbedDocumentControl.TabIndex = 14;
      // 
      // LayoutCiclogramma
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._tabbedDocumentControl);
      this.Name = "LayoutCalmeRex";
      this.Controls.SetChildIndex(this._tabbedDocumentControl, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
