/*
 * Check box cell with no caption, checked or not per the given value.
 */
using System.Windows.Forms;
using SourceGrid.Cells;

namespace CalmeRex.Classes.Grid
{
    class GridBoolean: SourceGrid.Cells.CheckBox
    {
        public GridBoolean(bool _value):base("", _value)
        {
            
        }
    }
}
