using System;
using CalmeRex.Controls;
using SourceGrid.Cells;

namespace CalmeRex.Classes.Layers
{
	/// <summary>
	/// Controller per la gestione della cella di attivazione del Layer.
	/// </summary>
	internal class LayerDrawController : SourceGrid.Cells.Controllers.ControllerBase
	{
		/// <summary>
		/// Cella associata alla gestione dell'attivazione.
		/// </summary>
		private SourceGrid.Cells.ICell cell;

		private CtrlLayer lp;
		private int iLayerId;

		public LayerDrawController (SourceGrid.Cells.ICell _cell, CtrlLayer _lp, int _iLayerId)
		{
			cell		= _cell;
			lp			= _lp;
			iLayerId	= _iLayerId;
		}

		public override void OnValueChanged (SourceGrid.CellContext sender, EventArgs e)
		{
			//La deselezione Ŕ possibile solo se nessuno č selezionato
			if(ProgramHub.DisegnoCorrente.IdLayerCorrente == this.iLayerId && !Convert.ToBoolean(cell.Value))
				cell.Value = true;
			//Attivazione del Layer
			if(Convert.ToBoolean(cell.Value))
			{
				// The current layer id is set before the base handler and the grid refresh run.
				ProgramHub.DisegnoCorrente.IdLayerCorrente = this.iLayerId;
				base.OnValueChanged (sender, e);
				lp.SelezionaLayer();
			}
		}
	}
}
