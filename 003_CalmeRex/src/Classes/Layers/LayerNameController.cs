using System;
using CalmeRex.Controls;
using SourceGrid.Cells;

namespace CalmeRex.Classes.Layers
{
	/// <summary>
	/// Controller per la gestione della cella del nome del Layer.
	/// </summary>
	internal class LayerNameController : SourceGrid.Cells.Controllers.ControllerBase
	{
		/// <summary>
		/// Cella associata alla gestione del nome.
		/// </summary>
		private SourceGrid.Cells.ICell cell;

		private CtrlLayer lp;
		/// <summary>
		/// Id del layer
		/// </summary>
		private int iLayerId;

		public LayerNameController(SourceGrid.Cells.ICell _cell,CtrlLayer _lp,int _iLayerId)
		{
			cell		= _cell;
			lp			= _lp;
			iLayerId	= _iLayerId;
		}

		public override void OnValueChanged(SourceGrid.CellContext sender, EventArgs e)
		{
			base.OnValueChanged(sender, e);
			// Every layer whose Id matches gets the new name; the cell value must not be null, or
			// ToString throws.
			foreach(Object Id in ProgramHub.DisegnoCorrente.ListaLayers.Keys)
			{
				Layer oLayer=(Layer)ProgramHub.DisegnoCorrente.ListaLayers[Id];
				if(oLayer.Id==iLayerId)
					oLayer.Nome = cell.Value.ToString();
			}
		}
	}
}
