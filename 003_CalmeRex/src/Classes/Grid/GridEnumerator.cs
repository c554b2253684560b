/*
 * Cell showing one string of a list, the first when the index is -1, edited through a
 * PictureComboBox over that list and image list.
 */
using SourceGrid.Cells;
using SourceGrid.Cells.Editors;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeRex.Classes.Grid
{
    class GridEnumerator:Cell
    {
        public GridEnumerator(string[] _text, int _index, ImageList _imageList)
        :base(_text[_index == -1 ? 0:_index])
        {
            PictureComboBox editor = new PictureComboBox(typeof(string), _text, false, _imageList);
            this.Editor = editor;
        }
    }
}
