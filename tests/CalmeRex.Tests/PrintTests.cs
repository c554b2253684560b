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

		/// <summary>The printout that cups-pdf writes after the first ones, waited for.</summary>
		internal static string NuovaStampa(int prima)
		{
			for (int i = 0; i < 150 && Stampe() == prima; i++)
				System.Threading.Thread.Sleep(200);
			Assert.Equal(prima + 1, Stampe());
			string pdf = new DirectoryInfo(Path.Combine("/var/spool/cups-pdf", Environment.UserName)).GetFiles("*.pdf").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
			// cups-pdf may still be writing it.
			for (long n = -1; n != new FileInfo(pdf).Length; System.Threading.Thread.Sleep(500)) n = new FileInfo(pdf).Length;
			return pdf;
		}

		private static string Esegui(string programma, string argomenti)
		{
			using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(programma, argomenti) { UseShellExecute = false, RedirectStandardOutput = true }))
				return p.StandardOutput.ReadToEnd();
		}

		/// <summary>The printout's text.</summary>
		internal static string Testo(string pdf) { return Esegui("pdftotext", "\"" + pdf + "\" -"); }

		/// <summary>The share of dark pixels on the printout's first page, at 30 dots per inch.</summary>
		internal static double Inchiostro(string pdf)
		{
			string pgm = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Esegui("pdftoppm", "-r 30 -gray -f 1 -l 1 -singlefile \"" + pdf + "\" " + pgm);
			byte[] b = File.ReadAllBytes(pgm + ".pgm");
			// P5 header: four fields, then the bytes.
			int campi = 0, i = 0;
			while (campi < 4) { while (char.IsWhiteSpace((char)b[i])) i++; while (!char.IsWhiteSpace((char)b[i])) i++; campi++; }
			i++;
			return (double)b.Skip(i).Count(v => v < 128) / (b.Length - i);
		}

		[Fact]
		public void Export_tiff_writes_the_drawing_as_a_one_bit_image_of_its_extent()
		{
			Disegno d = DrawingTests.NuovoDisegno("Tiff", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.Rectangle, new Rectangle(2000, 2000, 10000, 5000));
			md.set_ObjTags("Layer", d.IdLayerCorrente);
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Schema.tif");
			Ui.FileName(file);
			Ui.Answer(DialogResult.OK);
			EditingTests.Menu("menuFile", "menuFileEsportatiff");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// One bit per sample (tag 258 of the first directory).
			byte[] t = File.ReadAllBytes(file);
			int ifd = BitConverter.ToInt32(t, 4);
			Assert.Contains(Enumerable.Range(0, BitConverter.ToInt16(t, ifd)).Select(n => ifd + 2 + n * 12), e => BitConverter.ToInt16(t, e) == 258 && BitConverter.ToInt16(t, e + 8) == 1);
			using (Bitmap tiff = new Bitmap(file))
			{
				// The drawing's extent, not the 1200 mm canvas: at 200 dots per inch a sheet is a few thousand dots.
				Assert.InRange(tiff.Width, 500, 5000);
				int scuri = 0;
				for (int x = 0; x < tiff.Width; x += 2)
					for (int y = 0; y < tiff.Height; y += 2)
						if (tiff.GetPixel(x, y).GetBrightness() < 0.5) scuri++;
				Assert.True(scuri > 100, scuri.ToString());
			}
		}

		[Fact]
		public void Export_dxf_writes_the_file_with_its_header_patched_and_restores_the_drawing()
		{
			Disegno d = DrawingTests.NuovoDisegno("Dxf", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			string prima = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Prima.dxf"), file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Schema.dxf");
			Ui.FileName(prima);
			Ui.Answer(DialogResult.OK);
			EditingTests.Menu("menuFile", "menuFileEsportadxf");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			int linee = System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(prima), "\r\nLINE\r\n").Count;
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.Ellipse, new Rectangle(2000, 2000, 4000, 2000));
			md.set_ObjTags("Layer", d.IdLayerCorrente);
			int oggetti = md.get_ObjCount(ObjHandle.OH_PAGE);
			Ui.FileName(file);
			Ui.Answer(DialogResult.OK);
			EditingTests.Menu("menuFile", "menuFileEsportadxf");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			string dxf = File.ReadAllText(file);
			Assert.Contains("$DIMAUNIT", dxf);
			Assert.Equal(oggetti, md.get_ObjCount(ObjHandle.OH_PAGE));
			// The ellipse goes out as the polygon the program makes of it: many short lines, no box.
			Assert.True(System.Text.RegularExpressions.Regex.Matches(dxf, "\r\nLINE\r\n").Count - linee >= 30);
		}

		/// <summary>
		/// The printer calibration, as at the first start: the ruler sheet is printed, then the readings
		/// of its four rulers are typed.
		/// </summary>
		internal void Calibra(int superiore, int inferiore, int sinistro, int destro)
		{
			Ui.Then(f =>
			{
				Ui.Answer(DialogResult.OK);
				Ui.Get<Button>(f, "btnAvvia").PerformClick();
				Ui.Get<NumericUpDown>(f, "numSuperiore").Value = superiore;
				Ui.Get<NumericUpDown>(f, "numInferiore").Value = inferiore;
				Ui.Get<NumericUpDown>(f, "numSinistro").Value = sinistro;
				Ui.Get<NumericUpDown>(f, "numDestro").Value = destro;
				Ui.Get<Button>(f, "btnOk").PerformClick();
			});
			typeof(MainForm).GetMethod("menuFileCalibrastampante_Click", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(program.Form, new object[] { null, EventArgs.Empty });
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
		}

		[Fact]
		public void Print_sends_the_drawing_to_the_printer()
		{
			string file = Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml");
			string originale = File.ReadAllText(file);
			try
			{
				// A printer whose rulers read to the edges of an A4 sheet (its ruler sheet printed first), then an A4 drawing.
				int righello = Stampe();
				Calibra(143, 143, 100, 100);
				NuovaStampa(righello);
				ProjectTests.NuovoProgetto("Stampa");
				Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = "Schema"; ComboBox formato = Ui.Get<ComboBox>(f, "cbFormato"); formato.SelectedIndex = formato.Items.IndexOf(ProgramHub.Formati["MDF_A4V"]); Ui.Get<Button>(f, "btnOk").PerformClick(); });
				EditingTests.Menu("menuFile", "menuFileNuovo", "menuFileNuovoDisegno");
				Disegno d = ProgramHub.DisegnoCorrente;
				MetaDraw md = d.PannelloMetaDraw;
				d.GrigliaVisibile = true;
				md.FindObjectTags("GridLine", true, FindTagsFlags.IS_USER_DEF_TAG);
				Rectangle griglia = md.ObjGetBounds(CoordType.Logical);
				if (!d.CartiglioVisibile) EditingTests.Menu("menuVisualizza", "menuVisualizzaCartiglio");
				// Page setup: fitted to the page.
				Ui.Then(f => { Ui.Get<CheckBox>(f, "chkAdatta").Checked = true; Ui.Get<Button>(f, "btnOk").PerformClick(); });
				EditingTests.Menu("menuFile", "menuFileImpostazionidistampa");
				int prima = Stampe();
				Ui.Answer(DialogResult.OK);
				EditingTests.Menu("menuFile", "menuFileStampa");
				Assert.True(Ui.Done, string.Join("|", Ui.Seen));
				// cups-pdf writes the job a moment later: the sheet's lines and the title block's texts are on it.
				string pdf = NuovaStampa(prima);
				Assert.Contains("Author", Testo(pdf));
				Assert.True(Inchiostro(pdf) > 0.005, Inchiostro(pdf).ToString());
				// The grid, hidden for the printout, is back whole.
				md.FindObjectTags("GridLine", true, FindTagsFlags.IS_USER_DEF_TAG);
				Assert.Equal(griglia, md.ObjGetBounds(CoordType.Logical));
			}
			finally
			{
				File.WriteAllText(file, originale);
				CalmeRex.Classes.CalibraturaStampante.ParsePrinterXml();
			}
		}

		[Fact]
		public void Import_dxf_asks_the_unit_of_a_file_without_one_and_places_it_at_the_next_click()
		{
			Disegno d = DrawingTests.NuovoDisegno("ImportaDxf", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "pezzo.dxf");
			File.WriteAllText(file, string.Join("\r\n", new[] { "  0", "SECTION", "  2", "HEADER", "  9", "$ACADVER", "  1", "AC1009", "  0", "ENDSEC",
				"  0", "SECTION", "  2", "ENTITIES", "  0", "LINE", "  8", "0", " 10", "0.0", " 20", "0.0", " 11", "100.0", " 21", "50.0",
				"  0", "CIRCLE", "  8", "0", " 10", "200.0", " 20", "200.0", " 40", "100.0", "  0", "ENDSEC", "  0", "EOF", "" }));
			Ui.FileName(file);
			// No $INSUNITS: the unit is asked, then the sizing dialog is confirmed.
			Ui.Then(f => { ComboBox unita = Ui.All(f).OfType<ComboBox>().First(); unita.SelectedIndex = 0; ((Button)f.AcceptButton).PerformClick(); });
			Ui.Then(f => Ui.Get<Button>(f, "btnOk").PerformClick());
			EditingTests.Menu("menuFile", "menuFileImportadxf");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			string temp = d.sDxfFullPath;
			Assert.Equal("Temp.dxf", Path.GetFileName(temp.Replace('\\', '/')));
			Assert.Contains("$INSUNITS", File.ReadAllText(temp));
			int prima = md.get_ObjCount(ObjHandle.OH_PAGE);
			Point p = md.LogicToClient(new Point(1500, 1500));
			d.disegno_MouseDown(md, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			Assert.True(md.get_ObjCount(ObjHandle.OH_PAGE) > prima);
			Assert.False(File.Exists(temp));
			// The circle is part of it: the line alone is twice as wide as high, line and circle as wide as high.
			md.Current = ObjHandle.OH_PAGE;
			md.ObjMove(ObjMove.mdToLast);
			Rectangle pezzo = md.ObjGetBounds(CoordType.Logical);
			Assert.InRange((double)pezzo.Width / pezzo.Height, 0.9, 1.1);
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
			EditingTests.Menu("menuFile", "menuFileImpostazionidistampa");
			Assert.True(Ui.Done);
			Assert.Equal(orizzontale, ProgramHub.PrinterSettings.DefaultPageSettings.Landscape);
			Assert.True(ProgramHub.PrinterSettings.AdattaAlFoglio);
			ProgramHub.SalvaImpostazioniDiStampa();
			Assert.Contains("AdattaAFoglio=\"True\"", File.ReadAllText(Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml")));

			// A second preview of the same drawing shows its page again.
			foreach (int volta in new[] { 1, 2 })
			{
				string titolo = null;
				int pagine = 0;
				Ui.Then(f =>
				{
					titolo = f.GetType().Name;
					PrintPreviewControl anteprima = Ui.All(f).OfType<PrintPreviewControl>().Single();
					for (int i = 0; i < 100 && pagine == 0; i++)
					{
						Application.DoEvents();
						object info = typeof(PrintPreviewControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(c => c.FieldType == typeof(System.Drawing.Printing.PreviewPageInfo[])).GetValue(anteprima);
						pagine = info == null ? 0 : ((Array)info).Length;
					}
					f.Close();
				});
				EditingTests.Menu("menuFile", "menuFileAnteprimastampa");
				Assert.True(Ui.Done);
				Assert.Equal("PrintPreviewDialog", titolo);
				Assert.True(pagine > 0, "preview " + volta);
			}
		}

		[Fact]
		public void Printer_calibration_prints_the_ruler_and_keeps_the_measured_margins()
		{
			string file = Path.Combine(ProgramHub.PathUserData, "Data.Printer.xml");
			string originale = File.ReadAllText(file);
			int stampe = Stampe();
			try
			{
				// The readings of the rulers, from the sheet's centre.
				Calibra(143, 140, 100, 100);
				Assert.Contains("superiore=\"143\"", File.ReadAllText(file));
				Assert.Contains("verticale=\"283\"", File.ReadAllText(file));
				// The ruler sheet carries its axes, ticks and labels.
				string pdf = NuovaStampa(stampe);
				Assert.Contains("40", Testo(pdf));
				Assert.True(Inchiostro(pdf) > 0.002, Inchiostro(pdf).ToString());
			}
			finally
			{
				File.WriteAllText(file, originale);
				CalmeRex.Classes.CalibraturaStampante.ParsePrinterXml();
			}
		}
	}
}
