using System.Drawing;

namespace CalmeRex.Classes.Symbol
{
	/// <summary>
	/// Oggetto di utilizzo interno per la gestione degli HotSpot di un simbolo.
	/// </summary>
	internal class ElementoHotSpot
	{
		/// <summary>
		/// Punto centrale dell'HotSpot.
		/// </summary>
		private Point ptCentro;

		/// <summary>
		/// Indica se l'HotSpot rappresenta il punto di inserimento del simbolo nel disegno.
		/// </summary>
		private bool bPrincipale;



		/// <summary>
		/// Punto centrale dell'HotSpot.
		/// </summary>
		public System.Drawing.Point Centro
		{
			get
			{
				return this.ptCentro;
			}
			set
			{
				this.ptCentro = value;
			}
		}
		/// <summary>
		/// Indica se l'HotSpot rappresenta il punto di inserimento del simbolo nel disegno.
		/// </summary>
		public bool Principale
		{
			get
			{
				return this.bPrincipale;
			}
			set
			{
				this.bPrincipale = value;
			}
		}



		/// <summary>
		/// Costruttore.
		/// </summary>
		public ElementoHotSpot()
		{
			// A new hotspot sits at the origin and is not the insertion point until set.
			this.ptCentro = Point.Empty;
			this.bPrincipale = false;
		}
	}
}
