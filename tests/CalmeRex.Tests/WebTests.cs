using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BTIS.MetaDraw;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using Xunit;

namespace CalmeRex.Tests
{
	/// <summary>The 3D-model web service (its stand-in under stubs/webapi) and the links the program opens.</summary>
	[Collection("program")]
	public class WebTests
	{
		private readonly ProgramFixture program;

		public WebTests(ProgramFixture program) { this.program = program; }

		/// <summary>The addresses the stand-in opener was given while the action ran.</summary>
		private static string[] Aperti(Action azione)
		{
			string log = Path.Combine(Path.GetTempPath(), "calmerex-opened-" + Guid.NewGuid().ToString("N") + ".txt");
			Environment.SetEnvironmentVariable("CALMEREX_OPENED", log);
			azione();
			for (int i = 0; i < 50 && !File.Exists(log); i++)
				System.Threading.Thread.Sleep(100);
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		[Fact]
		public void View_3D_asks_the_service_for_the_part_and_opens_its_preview()
		{
			Disegno d = CatalogueTests.ConProdotto("Vista3D");
			string[] aperti = Aperti(() =>
			{
				EditingTests.Clic(d, new Point(1500, 1150));
				CatalogueTests.MenuContestuale(d, "contextVisualizza3D_Click");
			});
			string link = aperti.Single();
			Assert.Contains("cgiaction=preview", link);
			Assert.EndsWith("part=MID-VD32-0001", link);
		}

		[Fact]
		public void Datasheet_opens_the_catalogue_page()
		{
			Disegno d = CatalogueTests.ConProdotto("Scheda");
			string[] aperti = Aperti(() =>
			{
				EditingTests.Clic(d, new Point(1500, 1150));
				CatalogueTests.MenuContestuale(d, "contextDataSheet_Click");
			});
			Assert.Equal(ProgramHub.sGetLinkDataSheet("VD-32"), aperti.Single());
		}
	}
}
