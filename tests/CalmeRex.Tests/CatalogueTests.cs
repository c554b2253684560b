using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BTIS.MetaDraw;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using Xunit;

namespace CalmeRex.Tests
{
	/// <summary>The product catalogue, the configurator and the part list, in a drawing of the started program.</summary>
	[Collection("program")]
	public class CatalogueTests
	{
		private readonly ProgramFixture program;

		public CatalogueTests(ProgramFixture program) { this.program = program; }

		[Fact]
		public void A_product_picked_in_the_catalogue_is_placed_with_its_tags()
		{
			Disegno d = DrawingTests.NuovoDisegno("Catalogo", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			string codice = null;
			Ui.Then(f =>
			{
				DataGridView articoli = Ui.Get<DataGridView>(f, "Grid");
				DataGridView simboli = Ui.Get<DataGridView>(f, "Grid1");
				articoli.Rows[0].Selected = true;
				codice = (string)articoli.Rows[0].Cells[2].Value;
				simboli.Rows[0].Selected = true;
				Ui.Get<MenuStrip>(f, "Menu01").Items.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(m.DropDownItems.OfType<ToolStripMenuItem>())).First(m => m.Name == "MENUconferma").PerformClick();
			});
			ProgramHub.CmdAssegnaProdotto();
			Assert.True(Ui.Done);
			Point p = md.LogicToClient(new Point(1500, 1500));
			d.disegno_MouseDown(md, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			Assert.Equal(1, md.FindObjectTags("ID", "SYM_", FindTagsFlags.mdftStartsWithNE));
			Assert.Equal(codice, md.get_ObjTags("CodiceComponente"));
			Assert.Contains(codice, (string)md.get_ObjTags("Prodotto"));
		}
	}
}
