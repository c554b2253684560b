/*
 * Cell holding a string value, with its value type set to string.
 */
using SourceGrid.Cells;

namespace CalmeRex.Classes.Grid
{
    class GridString:Cell
    {
        public GridString(string _value): base(_value, typeof(string))
        {
        }
    }
}
