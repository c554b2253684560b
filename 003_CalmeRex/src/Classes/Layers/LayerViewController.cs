/*
 * Grid cell controller that ties one cell to one layer id. When the cell's value changes, every
 * layer of the current drawing whose Id matches gets its visibility set to the cell value read as
 * a boolean, and then the drawing is refreshed.
 */
using System;
using System.Windows.Forms;
using SourceGrid;

namespace CalmeRex.Classes.Layers
{
    class LayerViewController : SourceGrid.Cells.Controllers.ControllerBase
    {

        SourceGrid.Cells.ICell cell;
        CalmeRex.Controls.CtrlLayer lp;
        int iLayerId;
        
        public LayerViewController(SourceGrid.Cells.ICell _cell, CalmeRex.Controls.CtrlLayer _lp, int _iLayerId)
        {
            cell = _cell;
            lp = _lp;
            iLayerId = _iLayerId;
        }

        public override void OnValueChanged(SourceGrid.CellContext sender, EventArgs e)
        {
            base.OnValueChanged(sender, e);

            foreach (object k in ProgramHub.DisegnoCorrente.ListaLayers.Keys)//viene eseguito un ciclo su tutti i layer disegno
            {
                Layer lay = ((Layer)ProgramHub.DisegnoCorrente.ListaLayers[k]);
                if (lay.Id == iLayerId)
                {
                    lay.Visibile = Convert.ToBoolean(cell.Value);
                }
            }
            // Runs once, after all matching layers are updated.
            ProgramHub.DisegnoCorrente.RefreshDisegno();
        }

    }

    
}
