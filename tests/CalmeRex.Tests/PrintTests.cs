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
	/// <summary>DXF and TIFF export and import, page setup and printing, from a drawing of the started program.</summary>
	[Collection("program")]
	public class PrintTests
	{
		private readonly ProgramFixture program;

		public PrintTests(ProgramFixture program) { this.program = program; }

		[Fact]
		public void Export_tiff_writes_the_drawing_as_an_image()
		{
			DrawingTests.NuovoDisegno("Tiff", "Schema");
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Schema.tif");
			Ui.FileName(file);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdEsportaTIFF();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			using (Image tiff = Image.FromFile(file))
				Assert.True(tiff.Width > 0);
		}

		[Fact]
		public void Export_dxf_writes_the_file_with_its_header_patched_and_restores_the_drawing()
		{
			Disegno d = DrawingTests.NuovoDisegno("Dxf", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			int oggetti = md.get_ObjCount(ObjHandle.OH_PAGE);
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Schema.dxf");
			Ui.FileName(file);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdEsportaDXF();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			string dxf = File.ReadAllText(file);
			Assert.Contains("$DIMAUNIT", dxf);
			Assert.Equal(oggetti, md.get_ObjCount(ObjHandle.OH_PAGE));
		}

		[Fact]
		public void Print_sends_the_drawing_to_the_printer()
		{
			DrawingTests.NuovoDisegno("Stampa", "Schema");
			string cartella = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			int prima = Directory.Exists(cartella) ? Directory.GetFiles(cartella, "*.pdf").Length : 0;
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdStampa();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// cups-pdf writes the job a moment later.
			for (int i = 0; i < 50 && (!Directory.Exists(cartella) || Directory.GetFiles(cartella, "*.pdf").Length == prima); i++)
				System.Threading.Thread.Sleep(200);
			Assert.Equal(prima + 1, Directory.GetFiles(cartella, "*.pdf").Length);
		}
	}
}
