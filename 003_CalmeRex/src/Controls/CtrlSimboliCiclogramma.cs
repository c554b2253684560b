using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalmeRex.Classes;
using SelvaTec.XmlEngine;

namespace CalmeRex.Controls
{
	/// <summary>
	/// Symbol palette of the cycle-diagram editor: the symbols in the "Diagram" folders of the
	/// program's symbol folder.
	/// A click hands the chosen symbol to the diagram, which places it at the next click, as
	/// CtrlSimboli does for the drawing.
	/// </summary>
	public class CtrlSimboliCiclogramma : UserControl
	{
		private readonly CalmeRex.Ciclogramma.Ciclogramma ciclogramma;
		private ListView lvSimboli;

		public CtrlSimboliCiclogramma(CalmeRex.Ciclogramma.Ciclogramma _ciclogramma)
		{
			this.ciclogramma = _ciclogramma;
			this.lvSimboli = new ListView();
			this.lvSimboli.Dock = DockStyle.Fill;
			this.lvSimboli.View = View.List;
			this.lvSimboli.MultiSelect = false;
			this.lvSimboli.MouseUp += new MouseEventHandler(this.lvSimboli_MouseUp);
			this.Controls.Add(this.lvSimboli);
			this.Name = "CtrlSimboliCiclogramma";

			// The diagram symbols are the "Diagram" folders, which the drawing's palette leaves out.
			string sCartella = ProgramHub.PathEseguibile + "\\" + ProgramHub.DirSimboliESK;
			if (Directory.Exists(sCartella))
			{
				foreach (string sFile in Directory.GetFiles(sCartella, "*.mdsmb", SearchOption.AllDirectories))
				{
					if (Path.GetFileName(Path.GetDirectoryName(sFile)) != "Diagram")
						continue;
					ListViewItem item = this.lvSimboli.Items.Add(Path.GetFileNameWithoutExtension(sFile));
					item.Tag = sFile;
				}
			}
		}

		private void lvSimboli_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || this.lvSimboli.SelectedItems.Count != 1)
				return;

			XmlEngine xDoc = new XmlEngine();
			xDoc.LoadDocument((string)this.lvSimboli.SelectedItems[0].Tag);
			// maxCoords holds "width,height", the size of the symbol to place.
			string[] sCoords = xDoc.Get("maxCoords:value").Split(',');
			this.ciclogramma.OggettoDaInserire = xDoc;
			this.ciclogramma.DimensioniOggettoDaInserire = new Size(Convert.ToInt32(sCoords[0]), Convert.ToInt32(sCoords[1]));
			this.ciclogramma.Azione = MDAzioneDisegno.MDAD_InsertSymbol;
		}
	}
}
