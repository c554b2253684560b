/*
 * Docking layout for diagrams. Unlike LayoutCalmeRex it docks nothing on load, so its panels stay
 * empty until SetPannelli adds a symbol panel and a property panel on the left. Diagrams are added
 * to the tabbed area as MetaDraw controls. The MostraPannello methods dock the shared ProgramHub
 * panels under fixed titles.
 */
using System;
using System.Windows.Forms;

using Darwen.Windows.Forms.Controls.TabbedDocuments;
using Darwen.Windows.Forms.Controls.Docking;
using Darwen.Windows.Forms.General;
using Darwen.Windows.Forms.Controls.Docking.Serialization;

using CalmeRex.Controls;

using BTIS.MetaDraw;

using CalmeRex.Classes;
using CalmeRex.Classes.Utils;

using System.ComponentModel.Design;

namespace CalmeRex.Layouts
{
  public partial class LayoutCiclogramma : DockingManagerControl
  {
    public LayoutCiclogramma() {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      InitializeControls();
    }

    /// <summary>
    /// Only lays out the four side panels, which are still empty at this point.
    /// </summary>
    private void InitializeControls() {
      using (new RedrawStopper(ParentForm, true)) {
        SuspendLayout();

        ResumeLayout(true);

        Panels[DockingType.Left][0].LayoutControls();
        Panels[DockingType.Right][0].LayoutControls();
        Panels[DockingType.Bottom][0].LayoutControls();
        Panels[DockingType.Top][0].LayoutControls();
      }
    }

    protected override void OnToolStripRendererChanged(ToolStripRenderer renderer) {
      base.OnToolStripRendererChanged(renderer);
      // Keeps the tabs drawn with the same renderer as the docking control.
      _tabbedDocumentControl.Renderer = renderer;
    }

     
    /// <summary>
    /// Both panels go on the left under localized titles. Layout is suspended around the two
    /// additions, and all four sides are laid out afterwards, as InitializeControls does.
    /// </summary>
    public void SetPannelli(CtrlSimboliCiclogramma _csc,CtrlProprieta _cp)
    {
      String strTitoloSimboli = ProgramHub.LanguageItem("CtrlProprieta.groupSimbolo:testo");
      String strTitoloProprietà = ProgramHub.LanguageItem("diagramma.proprieta.titolo:name");

      SuspendLayout();
      Panels[DockingType.Left][0].DockedControls.Add(strTitoloSimboli, _csc);
      Panels[DockingType.Left][0].DockedControls.Add(strTitoloProprietà, _cp);
      ResumeLayout(true);

      Panels[DockingType.Left][0].LayoutControls();
      Panels[DockingType.Right][0].LayoutControls();
      Panels[DockingType.Bottom][0].LayoutControls();
      Panels[DockingType.Top][0].LayoutControls();
    } 

    /// <summary>
    /// Adds the diagram as a tab without setting a title or selecting it.
    /// </summary>
    public void AggiungiDiagramma(MetaDraw _cic)
    {
      _tabbedDocumentControl.Items.Add(_cic);      
    }

    public void MostraPannelloComandi()
    {
      Panels[DockingType.Bottom][0].DockedControls.Add("Comandi", ProgramHub.ControlloComandi);       
    }

    public void MostraPannelloSimboli()
    {
      Panels[DockingType.Left][0].DockedControls.Add("Simboli", ProgramHub.ControlloSimboli);
    }

    public void MostraPannelloProprieta()
    {
      Panels[DockingType.Left][0].DockedControls.Add("Proprietà", ProgramHub.ControlloProprieta);
    }

    public void MostraPannelloProgetto()
    {
      Panels[DockingType.Right][0].DockedControls.Add("Progetto", ProgramHub.ControlloProgetto);
    }

    public void MostraPannelloLayer()
    {
      Panels[DockingType.Right][0].DockedControls.Add("Layer", ProgramHub.ControlloLayer);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

  }
}
