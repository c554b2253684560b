/*
 * Controller for a grid cell holding a point as "x; y" text. A click starts editing at once, a
 * proposed value that fails the format check is replaced by the cell's current value, and each
 * accepted change calls SettaPunti on the CtrlProprieta passed in.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CellContext = SourceGrid.CellContext;

namespace CalmeRex.Classes.Properties
{
    class PropertyGridController:SourceGrid.Cells.Controllers.ControllerBase
    {
        SourceGrid.Cells.ICell cell;
        CalmeRex.Controls.CtrlProprieta prop;

        public PropertyGridController(SourceGrid.Cells.ICell _cell, CalmeRex.Controls.CtrlProprieta _prop)
        {
            cell = _cell;
            prop = _prop;
        }

        //On click enable the editor automatically
        public override void OnClick(CellContext sender, EventArgs e)
        {
            base.OnClick(sender, e);
            cell.StartEdit();
        }

        //Validate the value inputed from the user. It must be in the format x; y
        public override void OnValueChanging(CellContext sender, DevAge.ComponentModel.ValueEventArgs e)
        {
            base.OnValueChanging(sender, e);
            
            // Digits with an optional dot, then "; " with one space, then the same: "12.5; 3"
            // passes, "-1; 2" and "12,5; 3" fail.
            Regex r = new Regex("^\\d*\\.?\\d*; \\d*\\.?\\d*$");
            if (e.Value == null || !r.IsMatch(e.Value.ToString()))
            {
                e.Value = cell.Value;
            }
        }

        public override void OnValueChanged(CellContext sender, EventArgs e)
        {
            base.OnValueChanged(sender, e);
            prop.SettaPunti();
        }
    }
}
