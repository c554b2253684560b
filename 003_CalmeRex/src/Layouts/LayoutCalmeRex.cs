/*
 * Docking layout for drawings, with the five shared ProgramHub tool panels docked around a tabbed
 * area that holds one Disegno per tab. Panels are docked in OnLoad, so the handles kept in the
 * fields exist only after the control has loaded outside the designer, and RestoreLayout relies on
 * them. Switching tabs updates ProgramHub's current drawing and the window title. The docking
 * arrangement can be saved to and loaded from an XML file in the per-user data folder, and
 * RestoreLayout puts the defaults back and deletes that file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Darwen.Windows.Forms.Controls.TabbedDocuments;
using Darwen.Windows.Forms.Controls.Docking;
using Darwen.Windows.Forms.General;
using Darwen.Windows.Forms.Controls.Docking.Serialization;

using CalmeRex.Controls;

using CalmeRex.Classes;
using CalmeRex.Classes.Utils;

using System.IO;
using System.ComponentModel.Design;
using CalmeRex.Classes.Draw;

namespace CalmeRex.Layouts
{
  public partial class LayoutCalmeRex : DockingManagerControl
  {
    /// <summary>
    /// Handles returned when each panel is docked. RestoreLayout uses them to move the panels back
    /// to their default places, so it needs InitializeControls to have run outside design mode.
    /// </summary>
    private IDockingControl controlloComandi;
    private IDockingControl controlloSimboli;
    private IDockingControl controlloProprieta;
    private IDockingControl controlloProgetto;
    private IDockingControl controlloLayer;

    public LayoutCalmeRex() {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      InitializeControls();
    }

    private void InitializeControls() {
      // Layout is suspended while all panels are added, resumed once, and then each side panel is
      // laid out.
      using (new RedrawStopper(ParentForm, true)) {
        SuspendLayout();

        // Skipped in the designer, so no ProgramHub panel is docked there; the tab event below is
        // still hooked.
        if (!DesignMode) {
          controlloComandi = Panels[DockingType.Bottom][0].DockedControls.Add(ProgramHub.LanguageItem("CtrlComandi:testo"), ProgramHub.ControlloComandi);
          controlloSimboli = Panels[DockingType.Left][0].DockedControls.Add(ProgramHub.LanguageItem("CtrlSimboli:testo"), ProgramHub.ControlloSimboli);
          controlloProprieta = Panels[DockingType.Left][0].DockedControls.Add(ProgramHub.LanguageItem("CtrlProprieta:testo"), ProgramHub.ControlloProprieta);
          controlloProgetto = Panels[DockingType.Right][0].DockedControls.Add(ProgramHub.LanguageItem("CtrlProgetto:testo"), ProgramHub.ControlloProgetto);
          controlloLayer = Panels[DockingType.Right][0].DockedControls.Add(ProgramHub.LanguageItem("CtrlLayer:testo"), ProgramHub.ControlloLayer);
          // With no saved layout file, the bottom panel is given a height of 64, the same value
          // RestoreLayout uses for it.
          if (!File.Exists(DataFile))
          {
            Panels[DockingType.Bottom][0].GetType().GetProperty("Height").SetValue(Panels[DockingType.Bottom][0], 64);
          }
        }

        ResumeLayout(true);

        Panels[DockingType.Left][0].LayoutControls();
        Panels[DockingType.Right][0].LayoutControls();
        Panels[DockingType.Bottom][0].LayoutControls();
        Panels[DockingType.Top][0].LayoutControls();


        _tabbedDocumentControl.SelectedControlChanged += new EventHandler(_tabbedDocumentControl_SelectedControlChanged);
      }
    }

    private void _tabbedDocumentControl_SelectedControlChanged(object sender, EventArgs e) {
      // The cast assumes every tab is a Disegno, which holds for tabs added by AggiungiDisegno.
      // With no tab selected, the current drawing becomes null.
      ProgramHub.DisegnoCorrente = (Disegno)_tabbedDocumentControl.SelectedControl;
      ProgramHub.AggiornaTitolo();
    }

    protected override void OnToolStripRendererChanged(ToolStripRenderer renderer) {
      base.OnToolStripRendererChanged(renderer);
      // Keeps the tabs drawn with the same renderer as the rest of the docking control.
      _tabbedDocumentControl.Renderer = renderer;
    }

    /// <summary>
    /// Opens a drawing in a new tab, using its Nome as both control text and tab title, and selects
    /// it.
    /// </summary>
    public void AggiungiDisegno(Disegno _disegno) {
      _disegno.Text = _disegno.Nome;
      _tabbedDocumentControl.Items.Add((Control)_disegno);
      _tabbedDocumentControl.ItemTitles[_disegno] = _disegno.Nome;
      _tabbedDocumentControl.SelectedControl = _disegno;
    }
    public void SelezionaDisegno(Disegno _disegno) {
      _tabbedDocumentControl.SelectedControl = _disegno;
    }
    public void RimuoviDisegno(Disegno _disegno) {
      _tabbedDocumentControl.Items.Remove(_disegno);
      // The drawing is disposed here, so callers must not use it after removing it.
      _disegno.Dispose();
    }
    /// <summary>
    /// Call after Nome changes so that the tab text and title follow it.
    /// </summary>
    public void CambiaNomeDisegno(Disegno _disegno) {
      _disegno.Text = _disegno.Nome;
      _tabbedDocumentControl.ItemTitles[_disegno] = _disegno.Nome;
    }

    /// <summary>
    /// Docks the shared panel again. These methods use fixed titles instead of the localized titles
    /// used in InitializeControls.
    /// </summary>
    public void MostraPannelloComandi() {
      Panels[DockingType.Bottom][0].DockedControls.Add("Comandi", ProgramHub.ControlloComandi);
    }

    public void MostraPannelloSimboli() {
      Panels[DockingType.Left][0].DockedControls.Add("Simboli", ProgramHub.ControlloSimboli);
    }

    public void MostraPannelloProprieta() {
      Panels[DockingType.Left][0].DockedControls.Add("Proprietà", ProgramHub.ControlloProprieta);
    }

    public void MostraPannelloProgetto() {
      Panels[DockingType.Right][0].DockedControls.Add("Progetto", ProgramHub.ControlloProgetto);
    }

    public void MostraPannelloLayer() {
      Panels[DockingType.Right][0].DockedControls.Add("Layer", ProgramHub.ControlloLayer);
    }

    /// <summary>
    /// Per-user file holding the saved docking arrangement, shared by load, save and restore.
    /// </summary>
    private string DataFile {
      get {
        return System.IO.Path.Combine(ProgramHub.PathUserData, "Data.Docking.xml");
      }
    }

    /// <summary>
    /// Without a saved file, the layout built by InitializeControls is left as it is.
    /// </summary>
    internal void LoadLayout() {
      if (System.IO.File.Exists(DataFile)) {
        DockingControlsPersister.Deserialize(this, DataFile);
      }
    }

    internal void SaveLayout() {
      DockingControlsPersister.Serialize(this, DataFile);
    }

    /// <summary>
    /// Puts each panel back on its side in the order they were added on load. It then resets the
    /// sizes to 64 for the bottom and 200 for each side, and deletes the saved file so the next
    /// start falls back to these defaults.
    /// </summary>
    internal void RestoreLayout() {
      controlloComandi.DockControl(0, 0, DockingType.Bottom);
      controlloSimboli.DockControl(0, 0, DockingType.Left);
      controlloProprieta.DockControl(0, 1, DockingType.Left);
      controlloProgetto.DockControl(0, 0, DockingType.Right);
      controlloLayer.DockControl(0, 1, DockingType.Right);

      Panels[DockingType.Bottom][0].Dimension = 64;
      Panels[DockingType.Left][0].Dimension = 200;
      Panels[DockingType.Right][0].Dimension = 200;

      File.Delete(DataFile);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

  }
}
