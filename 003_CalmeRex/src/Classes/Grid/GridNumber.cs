/*
 * Numeric cell whose value type is int or double, following the constructor overload used.
 */
namespace CalmeRex.Classes.Grid
{
    class GridNumber:SourceGrid.Cells.Cell
    {
        public GridNumber(int _value):base(_value, typeof(int))
        {
        }

        public GridNumber(double _value) : base(_value, typeof(double))
        {
        }
    }
}
