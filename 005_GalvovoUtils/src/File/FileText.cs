using System;
using System.IO;

namespace Galvovo.Utils.File
{
	/// <summary>
	/// definizione di un elemento di tipologia File di testo.
	/// utilizzando le stesse funzioni di IFile permette di utilizzare
	/// un file di testo
	/// </summary>
	public class FileText : FileBase , IFile
	{
		/// <summary>
		/// Costruttore classico :
		/// Passare come argomento il nome del file con tutta l'estensione.
		/// Il path considerato sarà sempre quello di dove risiede l'EXE
		/// </summary>
		/// <param name="filename"></param>
		/// primo parametro : nome del file (con estensione)
		public FileText(string filename) : base(filename) {}
		
		/// <summary>
		/// Costruttore "intermedio".
		/// Come argomenti passare il nome del file con tutta l'estensione
		/// e anche il path senza carattere finale ("\")
		/// </summary>
		/// <param name="filename"></param>
		/// primo parametro : nome del file (con estensione)
		/// <param name="path"></param>
		/// secondo parametro : path del file (senza \ al termine)
		public FileText(string filename, string path) : base(filename, path) {}

		/// <summary>
		/// per aprire la lettura dei dati presenti nel file
		/// </summary>
		public void StartRead()
		{
			// Reads as UTF-8, matching StartWrite, which uses StreamWriter's default
			// UTF-8.
			sr = new StreamReader(FullName,System.Text.Encoding.UTF8);
			_read = true;
		}
		
		/// <summary>
		/// per chiudere la lettura dei dati presenti nel file
		/// </summary>
		public void StopRead()
		{
			// Calling this without an open reader does nothing.
			if (!_read)
				return;
			
			sr.Close();
			sr = null;
			_read = false;
		}
		
		/// <summary>
		/// per aprire la scrittura dei dati presenti nel file
		/// </summary>
		public void StartWrite(bool append)
		{
			// With append false the file is created or overwritten. AutoFlush pushes every line to
			// disk as soon as it is written.
			sw = new StreamWriter(FullName, append);
			sw.AutoFlush = true;
			_write = true;
		}
		
		/// <summary>
		/// per concludere la scrittura dei dati all'interno del file
		/// </summary>
		public void StopWrite()
		{
			if (!_write)
				return;
			
			sw.Flush();
			sw.Close();
			sw = null;
			_write = false;
		}

		/// <summary>
		/// per leggere i dati presenti all'interno del file di testo
		/// </summary>
		/// <returns></returns>
		public object Read()
		{
			// Returns null at end of file (from ReadLine) and an empty string when reading was
			// never started, so callers can tell the two apart.
			if (_read)
				return sr.ReadLine();
			else
				return string.Empty;
		}
		
		/// <summary>
		/// per scrivere i dati all'interno del file di testo.
		/// Come parametro il "data" elemento Object che rappresenta la stringa
		/// che intendiamo inserire all'interno del file.
		/// </summary>
		/// <param name="data"></param>
		/// primo parametro : Object da scrivere all'interno del file di testo
		public void Write(object data)
		{
			// Writes made while the writer is closed are silently dropped.
			if (!_write)
				return;
			
			sw.WriteLine(data);
		}

		private StreamReader sr;
		private StreamWriter sw;
	}
}
