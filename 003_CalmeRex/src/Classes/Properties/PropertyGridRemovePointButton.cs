using System.Windows.Forms;
using SourceGrid.Cells.Controllers;
using Button = SourceGrid.Cells.Button;

namespace CalmeRex.Classes.Properties
{
    /// <summary>
    /// Represents a cell that contains a button used for the - button. When the button is pressed the point at the given index is removed from the element
    /// </summary>
    public class PropertyGridRemovePointButton : Button
    {
        /// <summary>
        /// Index of the point this button removes; it is fixed when the cell is created, so rows
        /// must be rebuilt after a removal shifts the indices.
        /// </summary>
        CalmeRex.Controls.CtrlProprieta prop;
        int indicePunto = 0;

        public PropertyGridRemovePointButton(CalmeRex.Controls.CtrlProprieta _prop, int _indicePunto)
            : base("-")
        {
            prop = _prop;
            indicePunto = _indicePunto;
            SourceGrid.Cells.Controllers.Button btn = new SourceGrid.Cells.Controllers.Button();
            btn.Executed += RemoveButton_Click;
            AddController(btn);
        }

        void RemoveButton_Click(object sender, System.EventArgs e)
        {
            prop.CancellaPunto(indicePunto);
        }
    }
}
