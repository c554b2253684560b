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

		/// <summary>The printouts that cups-pdf has written (stubs/printer/setup.sh sets its folder).</summary>
		internal static int Stampe()
		{
			string cartella = Path.Combine("/var/spool/cups-pdf", Environment.UserName);
			return Directory.Exists(cartella) ? Directory.GetFiles(cartella, "*.pdf").Length : 0;
		}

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
			int prima = Stampe();
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdStampa();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// cups-pdf writes the job a moment later.
			for (int i = 0; i < 150 && Stampe() == prima; i++)
				System.Threading.Thread.Sleep(200);
			Assert.Equal(prima + 1, Stampe());
		}

		[Fact]
		public void Import_dxf_asks_the_unit_of_a_file_without_one_and_places_it_at_the_next_click()
		{
			Disegno d = DrawingTests.NuovoDisegno("ImportaDxf", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "pezzo.dxf");
			File.WriteAllText(file, string.Join("\r\n", new[] { "  0", "SECTION", "  2", "HEADER", "  9", "$ACADVER", "  1", "AC1009", "  0", "ENDSEC",
				"  0", "SECTION", "  2", "ENTITIES", "  0", "LINE", "  8", "0", " 10", "0.0", " 20", "0.0", " 11", "100.0", " 21", "50.0", "  0", "ENDSEC", "  0", "EOF", "" }));
			Ui.FileName(file);
			// No $INSUNITS: the unit is asked, then the sizing dialog is confirmed.
			Ui.Then(f => { ComboBox unita = Ui.All(f).OfType<ComboBox>().First(); unita.SelectedIndex = 0; ((Button)f.AcceptButton).PerformClick(); });
			Ui.Then(f => Ui.Get<Button>(f, "btnOk").PerformClick());
			ProgramHub.CmdImportaDXF();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			string temp = d.sDxfFullPath;
			Assert.Equal("Temp.dxf", Path.GetFileName(temp.Replace('\\', '/')));
			Assert.Contains("$INSUNITS", File.ReadAllText(temp));
			int prima = md.get_ObjCount(ObjHandle.OH_PAGE);
			Point p = md.LogicToClient(new Point(1500, 1500));
			d.disegno_MouseDown(md, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			Assert.True(md.get_ObjCount(ObjHandle.OH_PAGE) > prima);
			Assert.False(File.Exists(temp));
		}

		[Fact]
		public void Page_setup_is_kept_in_the_printer_settings_and_the_preview_opens()
		{
			DrawingTests.NuovoDisegno("Pagina", "Schema");
			bool orizzontale = false;
			Ui.Then(f =>
			{
				RadioButton radio = Ui.Get<RadioButton>(f, "radOrizzontale");
				orizzontale = !radio.Checked;
				(orizzontale ? radio : Ui.Get<RadioButton>(f, "radVerticale")).Checked = true;
				Ui.Get<CheckBox>(f, "chkAdatta").Checked = true;
				Ui.Get<Button>(f, "btnOk").PerformClick();
			});
			ProgramHub.CmdImpostaPagina();
			Assert.True(Ui.Done);
			Assert.Equal(orizzontale, ProgramHub.PrinterSettings.DefaultPageSettings.Landscape);
			Assert.True(ProgramHub.PrinterSettings.AdattaAlFoglio);
			ProgramHub.SalvaImpostazioniDiStampa();
			Assert.Contains("AdattaAFoglio=\"True\"", File.ReadAllText(Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml")));

			string titolo = null;
			Ui.Then(f => { titolo = f.GetType().Name; f.Close(); });
			ProgramHub.CmdAnteprimaStampa();
			Assert.True(Ui.Done);
			Assert.Equal("PrintPreviewDialog", titolo);
		}

		[Fact]
		public void Printer_calibration_prints_the_ruler_and_keeps_the_measured_margins()
		{
			string file = Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml");
			string originale = File.ReadAllText(file);
			int stampe = Stampe();
			try
			{
				Ui.Then(f =>
				{
					Ui.Answer(DialogResult.OK);
					Ui.Get<Button>(f, "btnAvvia").PerformClick();
					Ui.Get<NumericUpDown>(f, "numSuperiore").Value = 6;
					foreach (string lato in new[] { "numInferiore", "numSinistro", "numDestro" })
						Ui.Get<NumericUpDown>(f, lato).Value = 5;
					Ui.Get<Button>(f, "btnOk").PerformClick();
				});
				typeof(MainForm).GetMethod("menuFileCalibrastampante_Click", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(program.Form, new object[] { null, EventArgs.Empty });
				Assert.True(Ui.Done, string.Join("|", Ui.Seen));
				Assert.Contains("superiore=\"6\"", File.ReadAllText(file));
				Assert.Contains("verticale=\"11\"", File.ReadAllText(file));
				for (int i = 0; i < 150 && Stampe() == stampe; i++)
					System.Threading.Thread.Sleep(200);
				Assert.Equal(stampe + 1, Stampe());
			}
			finally
			{
				File.WriteAllText(file, originale);
				CalmeRex.Classes.CalibraturaStampante.ParsePrinterXml();
			}
		}
	}
}
