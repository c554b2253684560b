using System;
using System.Reflection;	//for get current executing directory

namespace Galvovo.Utils.File
{
	/// <summary>
	/// FileBase è la base per tipologie di file che
	/// derivano da questa classe.
	/// Permette l'inizializzazione ad una path,
	/// il recupero del Nome del File e il Path
	/// del File.
	/// </summary>
	public class FileBase
	{
		/// <summary>
		/// costruttore classico
		/// </summary>
		/// <param name="filename"></param>
		/// primo parametro : nome del file (con estensione)
		public FileBase(string filename)
		{
			// CodeBase is a URI, so the directory comes back as "file:\C:\app" after the slash
			// swap. The "file:\" prefix stays in _path and is stripped only by FilePath and
			// FullName.
			_path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace('/','\\') + "\\" + filename.Replace('/','\\');
		}
		
		/// <summary>
		/// costruttore di appoggio
		/// </summary>
		/// <param name="filename"></param>
		/// primo parametro : nome del file (con estensione)
		/// <param name="path"></param>
		/// secondo parametro : path del file (senza \ al termine)
		public FileBase(string filename, string path)
		{
			// Slashes in both parts become backslashes. A path ending in "\" yields a doubled
			// separator.
			_path = path.Replace('/','\\') + "\\" + filename.Replace('/','\\');
		}
		
		/// <summary>
		/// propriet? di sola lettura per il nome del file
		/// </summary>
		public string FileName
		{
			// Only the text after the last backslash is returned, so subfolders given in filename
			// are dropped here.
			get { return _path.Substring(_path.LastIndexOf('\\')+1); }
		}
		
		/// <summary>
		/// propriet? di sola lettura per il path di dove si trova il file
		/// </summary>
		public string FilePath
		{
			// The result keeps its trailing backslash.
			get { return _path.Substring(0,_path.LastIndexOf('\\')+1).Replace("file:\\",""); }
		}
		
		/// <summary>
		/// propriet? di sola lettura per il nome e path del file
		/// </summary>
		public string FullName
		{
			get { return _path.Replace("file:\\",""); }
		}
		

		// _path cont nome file e path intero
		protected string _path;
		// _read definisce che il FileStrem in lettura è aperto
		protected bool _read;
		// _write definisce che il FileStrem in scrittura è aperto
		protected bool _write;
	}
}
