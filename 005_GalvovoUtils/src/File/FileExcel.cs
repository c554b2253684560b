using System;
using System.IO;
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.Data.OleDb;

namespace Galvovo.Utils.File
{
	/// <summary>
	/// definizione di un elemento di tipologia File di Excel.
	/// utilizzando le stesse funzioni di IFile permette di utilizzare
	/// un file di Excel
	/// </summary>
	public class FileExcel : FileBase , IFile
	{
		/// <summary>
		/// Costruttore classico :
		/// Passare come argomento il nome del file con tutta l'estensione.
		/// Il path considerato sarà sempre quello di dove risiede l'EXE
		/// </summary>
		/// <param name="filename"></param>
		/// primo parametro : nome del file (con estensione)
		public FileExcel(string filename) : base(filename)
		{
		}
		
		/// <summary>
		/// Costruttore "intermedio".
		/// Come argomenti passare il nome del file con tutta l'estensione
		/// e anche il path senza carattere finale ("\")
		/// </summary>
		/// <param name="filename"></param>
		/// primo parametro : nome del file (con estensione)
		/// <param name="path"></param>
		/// secondo parametro : path del file (senza \ al termine)
		public FileExcel(string filename, string path) : base(filename, path)
		{
		}

		/// <summary>
		/// per aprire la lettura dei dati presenti nel file
		/// </summary>
		public void StartRead()
		{
			// Each call starts a separate Excel process, which keeps running until StopRead calls
			// Quit.
			excel = new ApplicationClass();
			// The third argument opens the workbook read-only. Only the active sheet is read
			// afterwards.
			wkbk = excel.Workbooks.Open(FullName,0,true,5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
			wkst = (Worksheet)(wkbk.ActiveSheet);
			// Resetting pos makes the next Read() start again at cell (1,1).
			pos = 0;
		}
		
		/// <summary>
		/// per chiudere la lettura dei dati presenti nel file
		/// </summary>
		public void StopRead()
		{
			wkst = null;
			// The workbook is closed without saving before Excel is told to quit.
			wkbk.Close(0,0,0);
			excel.Quit();
			excel = null;
		}

		/// <summary>
		/// per leggere i dati presenti all'interno del file di Excel
		/// </summary>
		/// <returns></returns>
		public object Read()
		{
			pos++;
			// Walks cells row by row, Cols per row, 1-based. With Cols = 3, pos 1..3 gives row 1
			// columns 1..3, and pos 4 gives row 2 column 1. Cols must be above zero, and Rows is
			// not consulted.
			return Read((pos - 1) / _cols + 1,  pos%_cols == 0 ? _cols : pos%_cols);
		}

		public object Read(int row, int col)
		{
			// Value2 is the raw cell value: dates come back as doubles, and an empty cell gives
			// null.
			return ((Range)wkst.Cells[row, col]).Value2;	
		}

		public DataSet ReadAsSql(string wks)
		{
			// The Jet 4.0 provider with "Excel 8.0" reads .xls workbooks. By default the first row
			// is taken as column names.
			OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+FullName+";Extended Properties=Excel 8.0;");
			conn.Open();
			// A sheet is named as "[name$]". Removing "]" keeps the name from closing the bracket
			// early, and null becomes an empty name.
			OleDbCommand cmd = new OleDbCommand("select * from [" + (wks ?? "").Replace("]", "") + "$]", conn);
			OleDbDataAdapter da = new OleDbDataAdapter();
			da.SelectCommand = cmd;
			DataSet ds = new DataSet();
			da.Fill(ds);
			conn.Close();
			return ds;
		}

		private int _cols;
		/// <summary>
		/// numero di colonne per la lettura
		/// </summary>
		public int Cols
		{
			get { return _cols; }
			set { _cols = value; }
		}

		private int _rows;
		/// <summary>
		/// numero di riche per la lettura
		/// </summary>
		public int Rows
		{
			get { return _rows; }
			set { _rows = value; }
		}

		ApplicationClass excel;
		Workbook wkbk;
		Worksheet wkst;
		int pos;
	}
}
