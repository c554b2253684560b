/*
 * Text cell that cannot be edited: its string editor has editing turned off.
 */
using SourceGrid.Cells;
using System.ComponentModel;
using SourceGrid.Cells.Editors;

namespace CalmeRex.Classes.Grid
{
    class GridDisabled: Cell
    {
        public GridDisabled(string _value):base(_value)
        {
            this.Editor = new EditorBase(typeof(string));
            this.Editor.EnableEdit = false;
        }
    }
}
