/*
 * Shows the layers of the drawing given to SetDisegno in a three-column grid (active, name,
 * visible), with one row per layer after the header row. Each cell gets a controller that holds
 * the layer Id, so edits reach a layer by its Id and not by its row. SelezionaLayer walks the
 * layers in the same key order and with the same skip as CaricaLayer, and that is what keeps row
 * iRiga matched to the same layer.
 */
using System;
using System.Windows.Forms;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using CalmeRex.Classes.Grid;
using CalmeRex.Classes.Layers;

namespace CalmeRex.Controls
{
	/// <summary>
	/// The Layer panel: one row per layer of the current drawing, with the active layer, its name
	/// and whether it is shown. The internal layer 99 is not listed.
	/// </summary>
	public class CtrlLayer : UserControl
	{
		/// <summary>
		/// No loop in this class gives the layer with this Id a row.
		/// </summary>
		private const int LAYER_INTERNO = 99;

		private SourceGrid.Grid gridLayer;
		private Disegno disDisegno;

		public CtrlLayer()
		{
			this.gridLayer = new SourceGrid.Grid();
			this.gridLayer.Dock = DockStyle.Fill;
			this.gridLayer.Name = "gridLayer";
			this.Controls.Add(this.gridLayer);
			this.Name = "CtrlLayer";
		}

		public void SetDisegno(Disegno _disegno)
		{
			// The grid is rebuilt at once. With a null drawing it is left with no rows and only
			// its three columns.
			this.disDisegno = _disegno;
			this.CaricaLayer();
		}

		/// <summary>Rebuilds the grid from the drawing's layers.</summary>
		private void CaricaLayer()
		{
			this.gridLayer.Rows.Clear();
			this.gridLayer.ColumnsCount = 3;
			if (this.disDisegno == null)
				return;

			this.gridLayer.Columns[0].Width = 24;
			this.gridLayer.Columns[1].Width = 120;
			this.gridLayer.Columns[2].Width = 24;
			// Row 0 holds the headers, so the first listed layer goes to row 1.
			this.gridLayer.Rows.InsertRange(0, this.disDisegno.ListaLayers.Count);
			this.gridLayer[0, 0] = new GridHeader(ProgramHub.LanguageItem("CtrlLayer.Attivo:testo"), DevAge.Drawing.ContentAlignment.MiddleCenter);
			this.gridLayer[0, 1] = new GridHeader(ProgramHub.LanguageItem("CtrlLayer.Nome:testo"), DevAge.Drawing.ContentAlignment.MiddleLeft);
			this.gridLayer[0, 2] = new GridHeader(ProgramHub.LanguageItem("CtrlLayer.Visibile:testo"), DevAge.Drawing.ContentAlignment.MiddleCenter);

			int iRiga = 1;
			foreach (object k in this.disDisegno.ListaLayers.Keys)
			{
				Layer oLayer = (Layer)this.disDisegno.ListaLayers[k];
				if (oLayer.Id == LAYER_INTERNO)
					continue;

				// Ticked only for the drawing's current layer.
				this.gridLayer[iRiga, 0] = new GridBoolean(oLayer.Id == this.disDisegno.IdLayerCorrente);
				this.gridLayer[iRiga, 0].AddController(new LayerDrawController(this.gridLayer[iRiga, 0], this, oLayer.Id));
				this.gridLayer[iRiga, 1] = new GridString(oLayer.Nome);
				this.gridLayer[iRiga, 1].AddController(new LayerNameController(this.gridLayer[iRiga, 1], this, oLayer.Id));
				this.gridLayer[iRiga, 2] = new GridBoolean(oLayer.Visibile);
				this.gridLayer[iRiga, 2].AddController(new LayerViewController(this.gridLayer[iRiga, 2], this, oLayer.Id));
				iRiga++;
			}
		}

		/// <summary>Leaves only the current layer ticked as active.</summary>
		public void SelezionaLayer()
		{
			int iRiga = 1;
			foreach (object k in this.disDisegno.ListaLayers.Keys)
			{
				Layer oLayer = (Layer)this.disDisegno.ListaLayers[k];
				if (oLayer.Id == LAYER_INTERNO)
					continue;
				// Rows are counted only for layers that are listed, as in CaricaLayer, so the row
				// index follows the same layer.
				this.gridLayer[iRiga++, 0].Value = oLayer.Id == this.disDisegno.IdLayerCorrente;
			}
		}

		/// <summary>Makes every layer visible again and redraws.</summary>
		public void MostraTuttiILayer()
		{
			if (this.disDisegno == null)
				return;
			foreach (object k in this.disDisegno.ListaLayers.Keys)
				((Layer)this.disDisegno.ListaLayers[k]).Visibile = true;
			// The grid is rebuilt after the flags change so the visible column shows them. Then
			// the drawing repaints.
			this.CaricaLayer();
			this.disDisegno.RefreshDisegno();
		}
	}
}
