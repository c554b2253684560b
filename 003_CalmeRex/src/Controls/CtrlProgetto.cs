/*
 * Shows the current project as a tree of drawings and diagrams, and lets the user open, reorder
 * and delete them. CaricaDatiProgetto rebuilds the whole tree from ProgramHub.ProgettoCorrente.
 * Reorder and delete first change the project's lists or files and then call it again, so nodes
 * are never edited in place. Every handler finds the two groups through the "Disegni" and
 * "Diagrammi" child keys of root, and root is set only by CaricaDatiProgetto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeRex.Classes;
using System.IO;
using CalmeRex.Classes.Draw;
using System.Drawing;

namespace CalmeRex.Controls
{
	public class CtrlProgetto : UserControl
	{
		private IContainer components;
		private TreeView tvProgetto;

		public CtrlProgetto()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Project node built by CaricaDatiProgetto; it holds the two group nodes keyed "Disegni"
		/// and "Diagrammi".
		/// </summary>
		TreeNode root;

	    public void CaricaDatiProgetto()
		{
			// Each call is a full rebuild and the selection is lost, which is why MoveDraw selects
			// the moved node again afterwards.
			this.tvProgetto.Nodes.Clear();
			// The tree font is bold so only the root shows bold, since every other node is given
			// the default font through NodeFont.
			this.tvProgetto.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);

			this.root = new TreeNode(ProgramHub.ProgettoCorrente.Nome);
			this.root.ForeColor = Color.Black;
			this.root.Text = this.root.Text; 
			
			this.tvProgetto.Nodes.Add(this.root);
            
            // The key stays fixed while the text is localized, so lookups keep working and
            // LeggiLingua can relabel the group.
            this.root.Nodes.Add("Disegni", ProgramHub.LanguageItem("CtrlProgetto.Disegni:testo"));
			this.root.Nodes["Disegni"].NodeFont = SystemFonts.DefaultFont;

            this.root.Nodes.Add("Diagrammi", ProgramHub.LanguageItem("CtrlProgetto.Diagrammi:testo"));
            this.root.Nodes["Diagrammi"].NodeFont = SystemFonts.DefaultFont;
			
			TreeNode subNode = null;
            foreach (string sNome in ProgramHub.ProgettoCorrente.Disegni)
			{
				// Name is both key and text; the open and delete paths read Text for drawings and
				// Name for diagrams, which hold the same string.
				subNode = root.Nodes["Disegni"].Nodes.Add(sNome, sNome);
				subNode.NodeFont = SystemFonts.DefaultFont;
			}

            foreach (string sDiagramma in ProgramHub.ProgettoCorrente.Diagrammi)
            {
                subNode = root.Nodes["Diagrammi"].Nodes.Add(sDiagramma, sDiagramma);
                subNode.NodeFont = SystemFonts.DefaultFont;
            }

            this.tvProgetto.ExpandAll();
		}
		
		private void tvProgetto_DoubleClick(object sender, EventArgs e)
		{
            TreeNode selNode = this.tvProgetto.SelectedNode;
            if (selNode == null) return;

            // A click on root or on a group node matches neither branch and does nothing.
            if (this.tvProgetto.SelectedNode.Parent == this.root.Nodes["Disegni"])
            {
			    try
			    {
					Disegno dSelez = null;
					// A drawing already open is found by name and made current without reloading
					// it.
					foreach (object objID in ProgramHub.DisegniAperti.Keys)
					{
						dSelez = (Disegno)ProgramHub.DisegniAperti[objID];
                        if (dSelez.Nome == selNode.Text)
						{
							ProgramHub.DisegnoCorrente = dSelez;	
							return;
						}
                    }
					
					dSelez = new Disegno(false);
                    dSelez.Apri(selNode.Text);
                    
                    dSelez.SetDatiInterni(true);
					MDDimensioneGriglia dgDim = ProgramHub.FormProgramma.GetDimensioneGriglia();
					// Grid step in mm: Small 0.5, Medium 1.0, Big 2.0, and 2 for any other value;
					// e.g. Small gives 0.5 mm, which is then converted to the drawing's own unit.
					double dim = 2;
					if (dgDim==MDDimensioneGriglia.MDDG_Small)
						dim = 0.5;
					else if (dgDim==MDDimensioneGriglia.MDDG_Medium)
						dim = 1.0;
					else if (dgDim==MDDimensioneGriglia.MDDG_Big)
						dim = 2.0;
					dim = ProgramHub.dGetConvertFromMM(dim, dSelez.UnitaMisura);
					dSelez.DimensioneGriglia = new Griglia(dim, dim);
				
                    ProgramHub.DisegnoCorrente = dSelez;
					dSelez.RefreshCartiglio();
                    dSelez.MostraInfoAggiuntive();
			    }
			    catch(Exception)
			    {
				    // Any exception while opening or preparing the drawing ends here with a
				    // localized warning.
				    MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.AperturaDisegnoErrata:testo"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			    }
			}
            else if (this.tvProgetto.SelectedNode.Parent == this.root.Nodes["Diagrammi"])
            {
                // The diagram path is the project directory plus the node name plus the diagram
                // extension.
                ProgramHub.CmdApriDiagramma(ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + selNode.Name + Constants.MDRAW_DIAGRAM_EXT, false, Rectangle.Empty);
            }
		}
		
		public void LeggiLingua()
		{
			// Before the first rebuild there are no group nodes to relabel.
			if (this.root == null) return;
			
			this.Text = ProgramHub.LanguageItem("CtrlProgetto:testo");
			this.root.Nodes["Disegni"].Text = ProgramHub.LanguageItem("CtrlProgetto.Disegni:testo");
            this.root.Nodes["Diagrammi"].Text = ProgramHub.LanguageItem("CtrlProgetto.Diagrammi:testo");
        }
		
		void tvProgetto_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down && e.Shift) this.MoveDraw(1);
			if (e.KeyCode == Keys.Up && e.Shift) this.MoveDraw(-1);
			// The key is marked handled only when a drawing is selected, so Shift+arrows elsewhere
			// keep their default behaviour.
			if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && e.Shift && this.tvProgetto.SelectedNode != null && this.tvProgetto.SelectedNode.Parent == this.root.Nodes["Disegni"]) e.Handled = true;
			
			if (e.KeyCode == Keys.Delete)
			{
				TreeNode selNode = this.tvProgetto.SelectedNode;
				if (selNode == null) return;

				if (this.tvProgetto.SelectedNode.Parent == this.root.Nodes["Disegni"])
				{
					if (ProgramHub.Alert("MessageBox.cancellaElemento:testo", MDMessagebox.MDM_Confirm) == DialogResult.Yes)
						this.RemoveDraw(selNode.Text);
				}
				else if (this.tvProgetto.SelectedNode.Parent == this.root.Nodes["Diagrammi"])
				{
                    if (ProgramHub.Alert("MessageBox.cancellaElemento:testo", MDMessagebox.MDM_Confirm) == DialogResult.Yes)
                    {
                        ProgramHub.ProgettoCorrente.RimuoviDiagramma(selNode.Text);

                        FileInfo fi = new FileInfo(ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + selNode.Text + Constants.MDRAW_DIAGRAM_EXT);

                        if (fi.Exists)
                        {
                            // Any older backup is deleted first because FileInfo.MoveTo throws
                            // when the target file exists.
                            FileInfo fback = new FileInfo(fi.FullName + ".bak");
                            if (fback.Exists) fback.Delete();

                            fi.MoveTo(fi.FullName + ".bak"); //non cancelliamo il diagramma, lo lasciamo morire.
                        }
                    }
				}
				
				// The tree is rebuilt after every Delete press on a selected node, whether or not
				// the user confirmed.
				this.CaricaDatiProgetto();
			}
		}
		
		#region Funzioni di Popup
		private void MoveDraw(int iMove)
		{
			string sNome = "";
			TreeNode APnode = this.tvProgetto.SelectedNode;
			int i = 0;
			if (APnode == null) return;
			
			sNome = APnode.Text;
			if (APnode.Parent == this.root.Nodes["Disegni"])
			{
				// With drawings [A,B,C], B selected and iMove 1: i=1, the target 2 is under 3, so
				// the list becomes [A,C,B] and index 2 is selected; with C selected, the target 3
				// is out of range and nothing changes.
				i = ProgramHub.ProgettoCorrente.Disegni.IndexOf(sNome);
				if ((i + iMove >= 0) && (i + iMove < ProgramHub.ProgettoCorrente.Disegni.Count))
				{
					ProgramHub.ProgettoCorrente.Disegni.RemoveAt(i);
					ProgramHub.ProgettoCorrente.Disegni.Insert(i + iMove, sNome);
					this.CaricaDatiProgetto();
                    this.tvProgetto.SelectedNode = this.root.Nodes["Disegni"].Nodes[i + iMove];
                
					// The project is saved after every move, so the new order is kept.
					ProgramHub.ProgettoCorrente.Salva(true, false);
				}
			}
		}
		
		public void RemoveDraw(string sDrawName)
		{
			ProgramHub.ProgettoCorrente.RimuoviDisegno(sDrawName);

            Disegno dTmp = null;
			// If the drawing is open, it is taken off the layout, removed from DisegniAperti and
			// disposed; break leaves the loop because the collection was just changed.
			foreach (object objTemp in ProgramHub.DisegniAperti.Keys)
			{
                dTmp = (Disegno)ProgramHub.DisegniAperti[objTemp];
				if (dTmp.Nome == sDrawName)
				{
                    ProgramHub.FormProgramma.LayoutMD.RimuoviDisegno(dTmp); 
					ProgramHub.DisegniAperti.Remove(dTmp.ID);
					dTmp.Dispose();
					break;
				}
			}

            // The drawing file is deleted outright, unlike diagrams, which are kept as backups.
            string sFile = ProgramHub.ProgettoCorrente.Directory.FullName + "\\" + sDrawName + ".mddraw";
            FileInfo file = new FileInfo(sFile);
            if (file.Exists) file.Delete();
        }
		#endregion
		
		private void CtrlProgetto_EnabledChanged(object sender, EventArgs e)
		{
			foreach (Control c in Controls)
			{
				// When the control is disabled, its children are hidden as well as disabled.
				c.Enabled = c.Visible = this.Enabled;
			}	
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tvProgetto = new TreeView();
			this.SuspendLayout();
			// 
			// tvProgetto
			// 
			this.tvProgetto.Dock = DockStyle.Fill;
			this.tvProgetto.Location = new Point(0, 0);
			this.tvProgetto.Name = "tvProgetto";
			this.tvProgetto.Size = new Size(205, 248);
			this.tvProgetto.TabIndex = 2;
			this.tvProgetto.DoubleClick += new EventHandler(this.tvProgetto_DoubleClick);
			this.tvProgetto.KeyDown += new KeyEventHandler(this.tvProgetto_KeyDown);
			// Shift+Up/Down reorders the selected drawing: Mono moves the selection before KeyDown, so that move is cancelled.
			this.tvProgetto.BeforeSelect += (s, e) => e.Cancel = e.Action == TreeViewAction.ByKeyboard && Control.ModifierKeys == Keys.Shift;
			// 
			// CtrlProgetto
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tvProgetto);
			this.Name = "CtrlProgetto";
			this.Size = new Size(205, 248);
			this.EnabledChanged += new EventHandler(this.CtrlProgetto_EnabledChanged);
			this.ResumeLayout(false);
		}
	}
}
