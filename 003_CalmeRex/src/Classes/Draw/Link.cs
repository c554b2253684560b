/*
 * Pairs two strings that are fixed at construction and exposed only through getters. The class is
 * internal to its assembly.
 */
using System.Windows.Forms;
using BTIS.MetaDraw;

namespace CalmeRex.Classes.Draw
{
	/// <summary>
	/// Descrizione di riepilogo per Link.
	/// </summary>
	class Link
	{
		#region Dichiarazioni Private
		private string start;
		private string end;
		#endregion

		#region Proprieta
		public string Start
		{
			get{ return this.start;}
		}

		public string End
		{
			get{ return this.end;}
		}
		#endregion

		/// <summary>
		/// Stores both arguments as given, including null.
		/// </summary>
		public Link(string _start, string _end)
		{
			this.start = _start;
			this.end = _end;
		}
	}
}
