// Stand-in for the SourceGrid grid control and the two DevAge types it hands out, which no registry
// serves: a grid that shows its rows and columns of cells, where a click on an editable cell opens
// a text box whose committed value goes through the cell's controllers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;

namespace DevAge.Drawing
{
	public enum ContentAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevAge.ComponentModel
{
	public class ValueEventArgs : EventArgs
	{
		public ValueEventArgs(object value) { Value = value; }
		public object Value { get; set; }
	}
}

namespace SourceGrid
{
	public class CellContext
	{
		internal CellContext(Grid grid, ICell cell) { Grid = grid; Cell = cell; }
		internal Grid Grid { get; private set; }
		internal ICell Cell { get; private set; }
	}

	public class GridColumn
	{
		private int _width = 80;
		internal Grid Grid;
		public int Width { get { return _width; } set { _width = value; if (Grid != null) Grid.Invalidate(); } }
	}

	public class GridColumns
	{
		private readonly Grid _grid;
		internal GridColumns(Grid grid) { _grid = grid; }
		public GridColumn this[int index] { get { return _grid.ColumnList[index]; } }
	}

	public class GridRows
	{
		private readonly Grid _grid;
		internal GridRows(Grid grid) { _grid = grid; }

		public void Clear() { _grid.CellRows.Clear(); _grid.Invalidate(); }

		public void InsertRange(int startIndex, int count)
		{
			for (int i = 0; i < count; i++) _grid.CellRows.Insert(startIndex + i, new Dictionary<int, Cell>());
			_grid.Invalidate();
		}
	}

	public class Grid : UserControl
	{
		/// <summary>
		/// Every row has this fixed height. Unlike SourceGrid, where each row's height can be set,
		/// this stub has no row height member, so painting, hit testing and the scroll size all use
		/// 20 pixels.
		/// </summary>
		internal const int RowHeight = 20;
		internal readonly List<Dictionary<int, Cell>> CellRows = new List<Dictionary<int, Cell>>();
		internal readonly List<GridColumn> ColumnList = new List<GridColumn>();
		private TextBox _editor;
		private Cell _editing;

		public Grid()
		{
			Rows = new GridRows(this);
			Columns = new GridColumns(this);
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
			AutoScroll = true;
		}

		public GridRows Rows { get; private set; }
		public GridColumns Columns { get; private set; }
		public int RowsCount { get { return CellRows.Count; } }
		public object StyleGrid { get; set; }

		public int ColumnsCount
		{
			get { return ColumnList.Count; }
			set
			{
				while (ColumnList.Count < value) ColumnList.Add(new GridColumn { Grid = this });
				if (ColumnList.Count > value) ColumnList.RemoveRange(value, ColumnList.Count - value);
				Invalidate();
			}
		}

		public ICell this[int row, int col]
		{
			get { Cell c; return CellRows[row].TryGetValue(col, out c) ? c : null; }
			set
			{
				if (col >= ColumnsCount) ColumnsCount = col + 1;
				Cell c = (Cell)value;
				c.Grid = this;
				CellRows[row][col] = c;
				AutoScrollMinSize = new Size(0, RowsCount * RowHeight);
				Invalidate();
			}
		}

		private Rectangle CellBounds(int row, int col)
		{
			int x = 0;
			for (int i = 0; i < col; i++) x += ColumnList[i].Width;
			return new Rectangle(x + AutoScrollPosition.X, row * RowHeight + AutoScrollPosition.Y, ColumnList[col].Width, RowHeight);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int r = 0; r < RowsCount; r++)
				for (int c = 0; c < ColumnsCount; c++)
				{
					Rectangle b = CellBounds(r, c);
					Cell cell;
					if (CellRows[r].TryGetValue(c, out cell)) cell.Paint(e.Graphics, b, Font);
					e.Graphics.DrawRectangle(SystemPens.ControlLight, b);
				}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			for (int r = 0; r < RowsCount; r++)
				for (int c = 0; c < ColumnsCount; c++)
				{
					Cell cell;
					if (CellBounds(r, c).Contains(e.Location) && CellRows[r].TryGetValue(c, out cell)) { Click(cell); return; }
				}
		}

		/// <summary>The cell's controllers hear the click; an editable cell then opens its editor.</summary>
		internal void Click(Cell cell)
		{
			CellContext ctx = new CellContext(this, cell);
			foreach (IController ctl in cell.Controllers) ctl.OnClick(ctx, EventArgs.Empty);
			cell.OnClicked(ctx);
			if (cell.IsEditable) StartEdit(cell);
		}

		internal void StartEdit(Cell cell)
		{
			if (_editing == cell || !cell.IsEditable) return;
			EndEdit(false);
			for (int r = 0; r < RowsCount; r++)
				foreach (KeyValuePair<int, Cell> kv in CellRows[r])
					if (kv.Value == cell)
					{
						_editing = cell;
						Rectangle b = CellBounds(r, kv.Key);
						_editor = new TextBox { Bounds = b, Text = Convert.ToString(cell.Value) };
						_editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) EndEdit(true); else if (e.KeyCode == Keys.Escape) EndEdit(false); };
						_editor.Leave += (s, e) => EndEdit(true);
						Controls.Add(_editor);
						_editor.Focus();
						return;
					}
		}

		/// <summary>Ends the edit; a committed text goes through the cell's value change.</summary>
		public void EndEdit(bool commit)
		{
			TextBox box = _editor;
			Cell cell = _editing;
			if (box == null) return;
			_editor = null;
			_editing = null;
			Controls.Remove(box);
			if (commit) cell.ChangeValue(cell.Editor.Parse(box.Text, cell.Value));
			box.Dispose();
			Invalidate();
		}
	}
}

namespace SourceGrid.Cells
{
	public interface ICell
	{
		object Value { get; set; }
		bool StartEdit();
		void AddController(IController controller);
	}

	public class Cell : ICell
	{
		private object _value;
		internal Grid Grid;
		internal readonly List<IController> Controllers = new List<IController>();

		public Cell() { }
		public Cell(object value) : this(value, value == null ? typeof(string) : value.GetType()) { }
		public Cell(object value, Type valueType)
		{
			_value = value;
			Editor = new Editors.EditorBase(valueType);
		}

		public object Value { get { return _value; } set { _value = value; if (Grid != null) Grid.Invalidate(); } }
		public Image Image { get; set; }
		public Views.IView View { get; set; }
		public Editors.EditorBase Editor { get; set; }

		internal virtual bool IsEditable { get { return Editor != null && Editor.EnableEdit; } }

		public void AddController(IController controller) { Controllers.Add(controller); }

		public bool StartEdit()
		{
			if (Grid == null || !IsEditable) return false;
			Grid.StartEdit(this);
			return true;
		}

		internal virtual void OnClicked(CellContext ctx) { }

		/// <summary>Controllers may change the new value while it changes; they hear it once it has.</summary>
		internal void ChangeValue(object value)
		{
			CellContext ctx = new CellContext(Grid, this);
			DevAge.ComponentModel.ValueEventArgs e = new DevAge.ComponentModel.ValueEventArgs(value);
			foreach (IController c in Controllers) c.OnValueChanging(ctx, e);
			Value = e.Value;
			foreach (IController c in Controllers) c.OnValueChanged(ctx, EventArgs.Empty);
		}

		internal virtual void Paint(Graphics g, Rectangle b, Font font)
		{
			Views.ColumnHeader header = View as Views.ColumnHeader;
			if (header != null) using (Brush back = new SolidBrush(header.BackColor)) g.FillRectangle(back, b);
			int x = b.X + 2;
			if (Image != null) { g.DrawImage(Image, x, b.Y + (b.Height - Image.Height) / 2, Image.Width, Image.Height); x += Image.Width + 2; }
			string text = Convert.ToString(Value);
			if (!string.IsNullOrEmpty(text))
				TextRenderer.DrawText(g, text, font, new Rectangle(x, b.Y, b.Right - x, b.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	public class ColumnHeader : Cell
	{
		public ColumnHeader(object value) : base(value) { Editor = null; }
		/// <summary>
		/// Only stored: no column edge can be dragged in this stub, unlike a SourceGrid header with
		/// resizing enabled.
		/// </summary>
		public bool ResizeEnabled { get; set; }
		/// <summary>
		/// Only stored: a header click does not sort here, unlike SourceGrid, whose header sorts
		/// its column when automatic sort is on.
		/// </summary>
		public bool AutomaticSortEnabled { get; set; }
	}

	public class Button : Cell
	{
		public Button(object value) : base(value) { Editor = null; }

		internal override void Paint(Graphics g, Rectangle b, Font font)
		{
			ControlPaint.DrawButton(g, b, ButtonState.Normal);
			if (Image != null) { g.DrawImage(Image, b.X + (b.Width - Image.Width) / 2, b.Y + (b.Height - Image.Height) / 2, Image.Width, Image.Height); return; }
			TextRenderer.DrawText(g, Convert.ToString(Value), font, b, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	public class CheckBox : Cell
	{
		public CheckBox(string caption, bool? checkValue) : base(checkValue ?? false, typeof(bool)) { Caption = caption; Editor = null; }

		public string Caption { get; private set; }

		// A click toggles the value, through the controllers as an edit would.
		internal override void OnClicked(CellContext ctx) { ChangeValue(!(Value is bool && (bool)Value)); }

		internal override void Paint(Graphics g, Rectangle b, Font font)
		{
			ControlPaint.DrawCheckBox(g, new Rectangle(b.X + 2, b.Y + (b.Height - 13) / 2, 13, 13), Value is bool && (bool)Value ? ButtonState.Checked : ButtonState.Normal);
		}
	}
}

namespace SourceGrid.Cells.Editors
{
	public class EditorBase
	{
		public EditorBase(Type valueType) { ValueType = valueType; EnableEdit = true; }

		public Type ValueType { get; private set; }
		public bool EnableEdit { get; set; }

		/// <summary>The typed text as the cell's type; text that does not convert keeps the old value.</summary>
		internal object Parse(string text, object old)
		{
			if (ValueType == null || ValueType == typeof(string) || ValueType == typeof(object)) return text;
			try { return TypeDescriptor.GetConverter(ValueType).ConvertFromString(text); }
			catch (Exception) { return old; }
		}
	}
}

namespace SourceGrid.Cells.Views
{
	public interface IView
	{
	}

	public class ColumnHeader : IView
	{
		public ColumnHeader() { BackColor = SystemColors.Control; }
		public Color BackColor { get; set; }
		/// <summary>
		/// Only stored: Cell.Paint draws the header text left-aligned and vertically centred
		/// whatever this holds, whereas SourceGrid's view aligns the text by it.
		/// </summary>
		public DevAge.Drawing.ContentAlignment TextAlignment { get; set; }
	}
}

namespace SourceGrid.Cells.Controllers
{
	public interface IController
	{
		void OnClick(CellContext sender, EventArgs e);
		void OnValueChanging(CellContext sender, DevAge.ComponentModel.ValueEventArgs e);
		void OnValueChanged(CellContext sender, EventArgs e);
	}

	public abstract class ControllerBase : IController
	{
		public virtual void OnClick(CellContext sender, EventArgs e) { }
		public virtual void OnValueChanging(CellContext sender, DevAge.ComponentModel.ValueEventArgs e) { }
		public virtual void OnValueChanged(CellContext sender, EventArgs e) { }
	}

	/// <summary>Raises Executed when its cell is clicked.</summary>
	public class Button : ControllerBase
	{
		public event EventHandler Executed;

		public override void OnClick(CellContext sender, EventArgs e)
		{
			base.OnClick(sender, e);
			if (Executed != null) Executed(this, e);
		}
	}
}
