/*
 * Collects graphic items and hot spots in two lists that callers fill through Oggetti and HotSpot.
 * ScriviXml then finds the box around all items and moves every item and hot-spot centre by minus
 * that box's top-left corner. It writes the box size, one item_i group per item and one hotspot_i
 * group per hot spot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using CalmeRex.Classes.Utils;

namespace CalmeRex.Classes.Symbol
{
	/// <summary>
	/// Writes a symbol (*.mdsmb) from its graphic items and hot spots, the reverse of Simbolo.
	/// Everything is moved so that the symbol's top-left corner is 0,0; the main hot spot's
	/// centre becomes the insertion origin.
	/// </summary>
	internal class GeneratoreSimboli
	{
		private readonly List<ElementoGrafico> lOggetti = new List<ElementoGrafico>();
		private readonly List<ElementoHotSpot> lHotSpot = new List<ElementoHotSpot>();

		public List<ElementoGrafico> Oggetti
		{
			get { return this.lOggetti; }
		}

		public List<ElementoHotSpot> HotSpot
		{
			get { return this.lHotSpot; }
		}

		public void ScriviXml(SelvaTec.XmlEngine.XmlEngine doc)
		{
			// Each item's Bounds is widened by a 1x1 box at each of its points, so the box also
			// covers points outside Bounds. For a total box at Left 10, Top 20 with Width 40 and
			// Height 40, dX is -10, dY is -20 and maxCoords is 40,40. With no items the box stays
			// empty and both shifts are 0.
			Rectangle rectTotale = Rectangle.Empty;
			foreach (ElementoGrafico eg in this.lOggetti)
			{
				Rectangle r = eg.Bounds;
				foreach (Point p in eg.Punti)
					r = Rectangle.Union(r, new Rectangle(p, new Size(1, 1)));
				rectTotale = rectTotale.IsEmpty ? r : Rectangle.Union(rectTotale, r);
			}
			int dX = -rectTotale.Left, dY = -rectTotale.Top;

			doc.NewDocument("Simbolo");
			doc.Set("maxCoords:value", GraphicUtils.PointToXY(new Point(rectTotale.Width, rectTotale.Height)));
			doc.Set("itemCount:value", this.lOggetti.Count);
			for (int i = 0; i < this.lOggetti.Count; i++)
			{
				ElementoGrafico eg = this.lOggetti[i];
				string sCampo = "item_" + i;
				doc.Set(sCampo + ".tipo:value", eg.TipoOggetto);
				doc.Set(sCampo + ".geometria:value", eg.GetDatiGeometria(dX, dY));
				doc.Set(sCampo + ".spessoreLINEASBAGLIATOAPPOSTA:value", eg.SpessoreLinea);
				doc.Set(sCampo + ".stileLinea:value", eg.StileLinea);
				// A missing colour is written as an empty value, so every item_i group has the
				// same keys.
				doc.Set(sCampo + ".coloreLinea:value", eg.ColoreLinea == null ? "" : GraphicUtils.ColorToRGB((Color)eg.ColoreLinea));
				doc.Set(sCampo + ".stileRiempimento:value", eg.StileRiempimento);
				doc.Set(sCampo + ".coloreRiempimento:value", eg.ColoreRiempimento == null ? "" : GraphicUtils.ColorToRGB((Color)eg.ColoreRiempimento));
				doc.Set(sCampo + ".testo:value", eg.Testo);
				doc.Set(sCampo + ".font:value", eg.Font);
				doc.Set(sCampo + ".coloreFont:value", eg.ColoreFont == null ? "" : GraphicUtils.ColorToRGB((Color)eg.ColoreFont));
			}

			doc.Set("hotSpotCount:value", this.lHotSpot.Count);
			for (int i = 0; i < this.lHotSpot.Count; i++)
			{
				// Point is a value type, so offsetting this copy leaves the stored hot spot as it
				// was. With the box above, a centre at 30,40 is written as 20,20.
				Point ptCentro = this.lHotSpot[i].Centro;
				ptCentro.Offset(dX, dY);
				doc.Set("hotspot_" + i + ".centro:value", GraphicUtils.PointToXY(ptCentro));
				// Each principal hot spot writes origine, and with none the key is not written.
				if (this.lHotSpot[i].Principale)
					doc.Set("origine:value", GraphicUtils.PointToXY(ptCentro));
			}
		}
	}
}
