using System.Windows.Forms;
using SourceGrid.Cells.Controllers;

using Button = SourceGrid.Cells.Button;

namespace CalmeRex.Classes.Properties
{
    /// <summary>
    /// Represents a cell that contains a button used for the + button. When the button is pressed a new point is added to the element (only if it's a polyline)
    /// </summary>
    public class PropertyGridAddPointButton : Button
    {
        CalmeRex.Controls.CtrlProprieta prop;

        /// <summary>
        /// Each click asks the property control to add a point; whether one is added is decided
        /// there.
        /// </summary>
        public PropertyGridAddPointButton(CalmeRex.Controls.CtrlProprieta _prop) : base("+")
        {
            prop = _prop;
            SourceGrid.Cells.Controllers.Button btn = new SourceGrid.Cells.Controllers.Button();
            btn.Executed += AddButton_Click;
            AddController(btn);
        }

        void AddButton_Click(object sender, System.EventArgs e)
        {
            prop.AggiungiPunto();
        }
    }

    /// <summary>
    /// Carries a main cell index and a cell count, both read-only after construction.
    /// </summary>
    public class PropertyGridEventArgs : System.EventArgs
    {
        int mainCellIndex;
        int cellCount;

        public int MainCellIndex
        {
            get { return mainCellIndex; }
        }
        public int CellCount
        {
            get { return cellCount; }
        }

        public PropertyGridEventArgs(int _mainCellIndex, int _cellCount)
        {
            mainCellIndex = _mainCellIndex;
            cellCount = _cellCount;
        }
    }
}
