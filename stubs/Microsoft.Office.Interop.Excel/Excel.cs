// Stand-in for the Excel interop assembly (Microsoft.Office.Interop.Excel), which drives the
// Excel program and is served by no registry. Only the members that Galvovo.Utils' FileExcel
// calls are here; the workbook is read for real by ExcelDataReader.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

	public class ApplicationClass
	{
		private readonly Workbooks _workbooks = new Workbooks();

		public Workbooks Workbooks { get { return _workbooks; } }

		public void Quit() { }
	}

	public class Workbooks
	{
		// Only the file name and the read-only flag matter here: the workbook is always read, never written.
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			return new Workbook(Filename);
		}
	}

	public class Workbook
	{
		private readonly Worksheet _active;

		internal Workbook(string path)
		{
			var rows = new List<object[]>();
			using (FileStream fs = System.IO.File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs))
			{
				// The first sheet of the file is the active one.
				while (reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					for (int c = 0; c < row.Length; c++)
						row[c] = reader.GetValue(c);
					rows.Add(row);
				}
			}
			_active = new Worksheet(rows);
		}

		public object ActiveSheet { get { return _active; } }

		public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
	}

	public class Worksheet
	{
		private readonly List<object[]> _rows;

		internal Worksheet(List<object[]> rows) { _rows = rows; }

		public Cells Cells { get { return new Cells(_rows); } }
	}

	public class Cells
	{
		private readonly List<object[]> _rows;

		internal Cells(List<object[]> rows) { _rows = rows; }

		// 1-based, as in Excel; a cell outside the used area is empty.
		public object this[int row, int col]
		{
			get
			{
				object v = null;
				if (row >= 1 && row <= _rows.Count && col >= 1 && col <= _rows[row - 1].Length)
					v = _rows[row - 1][col - 1];
				return new Range(v);
			}
		}
	}

	public class Range
	{
		private readonly object _value;

		internal Range(object value) { _value = value is DBNull ? null : value; }

		// Excel's raw value: dates are given as their serial number.
		public object Value2 { get { return _value is DateTime ? ((DateTime)_value).ToOADate() : _value; } }
	}
}
