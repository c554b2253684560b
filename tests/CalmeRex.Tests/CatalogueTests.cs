/*
 * Drives the started program through the catalogue dialogs, the configurator and the part list,
 * and checks the MetaDraw tags and files they leave. Each test builds its own drawing and gives
 * the actions for the forms to Ui.Then, Ui.Fill, Ui.Answer or Ui.FileName before running the
 * command, then asserts Ui.Done after it. Menu handlers and the grid's double click and end of
 * edit are reached by reflection on non-public methods, so a renamed handler makes GetMethod
 * return null and the Invoke throw. Tags are checked by calling FindObjectTags and then reading
 * get_ObjTags. The class belongs to the xUnit collection "program", so xUnit does not run it in
 * parallel with the collection's other classes, which share one ProgramFixture.
 */
using System;
using System.Collections.Generic;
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

		/// <summary>
		/// xUnit passes in the ProgramFixture that the "program" collection shares; the tests below
		/// reach the program through static helpers.
		/// </summary>
		public CatalogueTests(ProgramFixture program) { this.program = program; }

		/// <summary>
		/// A product is picked in the catalogue dialog from the first article row and the first
		/// symbol row, then placed by a mouse down on the drawing; the placed symbol must carry the
		/// article's code in CodiceComponente and inside Prodotto.
		/// </summary>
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
				// Read inside the form action into the captured local, so that the assertions
				// after the command can compare the placed tags with it; column 2 is taken as the
				// article code.
				codice = (string)articoli.Rows[0].Cells[2].Value;
				simboli.Rows[0].Selected = true;
				Voce(f, "MENUconferma").PerformClick();
			});
			ProgramHub.CmdAssegnaProdotto();
			Assert.True(Ui.Done);
			// disegno_MouseDown takes client coordinates, so the logical point 1500,1500 is
			// converted through the control first.
			Point p = md.LogicToClient(new Point(1500, 1500));
			d.disegno_MouseDown(md, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			// Exactly one object must match SYM_ in its user-defined ID tag, and this search comes
			// before the tags are read.
			Assert.Equal(1, md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG));
			Assert.Equal(codice, md.get_ObjTags("CodiceComponente"));
			Assert.Contains(codice, (string)md.get_ObjTags("Prodotto"));
		}

		/// <summary>An item of the catalogue dialogs' menu bar.</summary>
		private static ToolStripMenuItem Voce(Form f, string nome)
		{
			// Only the bar's top-level items are searched, unlike MenuDistinta, which looks one
			// level down; First throws InvalidOperationException when no item has the name.
			return Ui.Get<MenuStrip>(f, "Menu01").Items.OfType<ToolStripMenuItem>().First(m => m.Name == nome);
		}

		/// <summary>The drawing's right-click menu opens on the selection, then the item is clicked.</summary>
		internal static void MenuContestuale(Disegno d, string voce)
		{
			// Each handler is found by name among Disegno's non-public instance methods. A wrong
			// name makes GetMethod return null and Invoke throw NullReferenceException, and an
			// exception inside a handler arrives wrapped in TargetInvocationException. The
			// handlers get a null sender, and the opening gets a new CancelEventArgs.
			typeof(Disegno).GetMethod("cmMenu_Opening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, new System.ComponentModel.CancelEventArgs() });
			// Mono sends the drawing a mouse move as the menu opens.
			typeof(Disegno).GetMethod("disegno_MouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { d.PannelloMetaDraw, new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0) });
			typeof(Disegno).GetMethod(voce, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, EventArgs.Empty });
		}

		private static void DoppioClic(DataGridView grid)
		{
			// Row 0 is selected first. The protected OnCellMouseDoubleClick is then called for
			// cell 0,0 with two clicks, which raises the grid's CellMouseDoubleClick event for the
			// dialog's handler.
			grid.Rows[0].Selected = true;
			typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)) });
		}

		/// <summary>
		/// A valve placed at 1000,1000 and clicked at 1500,1150 gets the first row's product
		/// through the context menu; once it is selected, CmdRimuoviProdotto must clear
		/// CodiceComponente.
		/// </summary>
		[Fact]
		public void A_product_assigned_to_a_placed_symbol_tags_it_and_can_be_removed()
		{
			Disegno d = DrawingTests.NuovoDisegno("AssegnaSimbolo", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			SelvaTec.XmlEngine.XmlEngine valvola = new SelvaTec.XmlEngine.XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, 1000, 1000);
			EditingTests.Clic(d, new Point(1500, 1150));
			string codice = null, simbolo = null;
			Ui.Then(f =>
			{
				// The dialog's simbolo field is kept so the test can check below that the file it
				// names exists.
				simbolo = ((CalmeRex.DBInterface.SelArticoliSimbolo)f).simbolo;
				DataGridView articoli = Ui.Get<DataGridView>(f, "Grid");
				// The first row's cell values are joined by spaces, so the check below only needs
				// the tag to appear somewhere in that row, whichever column holds the code.
				codice = articoli.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).First();
				DoppioClic(articoli);
			});
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			Assert.True(Ui.Done);
			// The dialog previews the symbol's own file.
			Assert.True(File.Exists(simbolo), simbolo);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			object tag = md.get_ObjTags("CodiceComponente");
			Assert.NotNull(tag);
			// The row text must contain the tag, not the other way round.
			Assert.Contains((string)tag, codice);
			// The object found by the search is marked selected before the remove command runs.
			md.ObjSelected = true;
			ProgramHub.CmdRimuoviProdotto();
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Null(md.get_ObjTags("CodiceComponente"));
		}

		/// <summary>
		/// With a symbol selected, Inserisci &gt; Componente must open SelArticoliSimbolo and tag
		/// that symbol, leaving a single SYM_ object.
		/// </summary>
		[Fact]
		public void Insert_component_on_a_selected_symbol_assigns_it_a_product()
		{
			Disegno d = DrawingTests.NuovoDisegno("InserisciSuSimbolo", "Schema");
			SelvaTec.XmlEngine.XmlEngine valvola = new SelvaTec.XmlEngine.XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, 1000, 1000);
			EditingTests.Clic(d, new Point(1500, 1150));
			string dialogo = null;
			// The form's type name is recorded so the assertion can tell which catalogue dialog
			// the menu opened.
			Ui.Then(f => { dialogo = f.GetType().Name; DoppioClic(Ui.Get<DataGridView>(f, "Grid")); });
			EditingTests.Menu("menuInserisci", "menuInserisciComponente");
			Assert.True(Ui.Done);
			// The product goes to the selected symbol, not to a new one.
			Assert.Equal("SelArticoliSimbolo", dialogo);
			Assert.Equal(1, d.PannelloMetaDraw.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG));
			Assert.NotNull(d.PannelloMetaDraw.get_ObjTags("CodiceComponente"));
		}

		[Fact]
		public void A_link_gets_a_code_typed_by_hand_and_loses_it_with_elimina()
		{
			Disegno d = DrawingTests.NuovoDisegno("CodiceLink", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			// Two hotspots of type 3, 1000 apart on the row y 1500, become the link's ends.
			d.AggiungiHotSpot(3, 1500, 1500);
			d.AggiungiHotSpot(3, 2500, 1500);
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG);
			Rectangle primo = md.ObjGetBounds(CoordType.Logical);
			// With FindNext added to the flags the test expects the next match, so primo and
			// secondo are the bounds of the two hotspots.
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			Rectangle secondo = md.ObjGetBounds(CoordType.Logical);
			EditingTests.Bottone("BottoneLink");
			foreach (Rectangle r in new[] { primo, secondo })
			{
				// Integer centre of each hotspot's bounds: for example X 1450 and width 100 give
				// 1500.
				Point centro = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
				// Start and end are the same point, so each drag presses and releases on one
				// hotspot while the link tool is active.
				EditingTests.Trascina(d, centro, centro);
			}
			Assert.Equal(1, md.FindObjectTags("ID", "LINK_", FindTagsFlags.IS_USER_DEF_TAG));
			Rectangle link = md.ObjGetBounds(CoordType.Logical);
			EditingTests.Bottone("BottoneSelezione");
			// X 2000 is halfway between the hotspots at 1500 and 2500, and y is the middle of the
			// link's bounds, so the click lands on the link.
			EditingTests.Clic(d, new Point(2000, link.Y + link.Height / 2));
			Ui.Fill("btnOk", "textBoxCod", "TUBO-8", "textBoxDescr", "Tubo 8 mm");
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			Assert.True(Ui.Done);
			md.FindObjectTags("ID", "LINK_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Equal("TUBO-8", md.get_ObjTags("CodiceComponente"));
			Assert.Equal("Tubo 8 mm", md.get_ObjTags("Descrizione"));

			// The second round clicks the same point and presses btnElimina, which must remove the
			// code.
			EditingTests.Clic(d, new Point(2000, link.Y + link.Height / 2));
			Ui.Then(f => Ui.Get<Button>(f, "btnElimina").PerformClick());
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			Assert.True(Ui.Done);
			md.FindObjectTags("ID", "LINK_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Null(md.get_ObjTags("CodiceComponente"));
		}

		/// <summary>
		/// A cylinder's configurator is run twice on the same symbol: first cancelled, then
		/// accepted with typed fields.
		/// </summary>
		[Fact]
		public void A_configurable_product_takes_the_configurator_result_and_cancel_assigns_nothing()
		{
			Disegno d = DrawingTests.NuovoDisegno("Configura", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			SelvaTec.XmlEngine.XmlEngine cilindro = new SelvaTec.XmlEngine.XmlEngine();
			cilindro.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Cylinder.mdsmb"));
			d.AggiungiSimbolo(cilindro, 1000, 1000);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Rectangle r = md.ObjGetBounds(CoordType.Logical);
			Point centro = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

			// Cancel in the configurator: no message, and the selection is cancelled too.
			EditingTests.Clic(d, centro);
			// Two Ui.Then actions are given in order: the first for the article dialog, the second
			// for the configurator that its double click opens.
			Ui.Then(f => DoppioClic(Ui.Get<DataGridView>(f, "GridCil")));
			Ui.Then(f => ((Button)f.CancelButton).PerformClick());
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			// Ui.Seen joined with | becomes the failure message, so a failure shows what was
			// recorded.
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Null(md.get_ObjTags("CodiceComponente"));

			EditingTests.Clic(d, centro);
			Ui.Then(f => DoppioClic(Ui.Get<DataGridView>(f, "GridCil")));
			Ui.Then(f =>
			{
				// The indexes follow the order in which Ui.All yields the text boxes, and campi[2]
				// keeps its value; a change in that order or in the form's fields puts the texts
				// into other boxes.
				TextBox[] campi = Ui.All(f).OfType<TextBox>().ToArray();
				campi[0].Text = "CY-40-DA";
				campi[1].Text = "Cylinder 40 double acting";
				campi[3].Text = "DA";
				((Button)f.AcceptButton).PerformClick();
			});
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// The configurator's result file in the application data folder must hold TYPE=DA,
			// typed into the fourth text box.
			Assert.Contains("TYPE=DA", File.ReadAllText(Path.Combine(ProgramHub.PathApplicationData, "ConfigurationResult.txt")));
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Equal("CY-40-DA", md.get_ObjTags("CodiceComponente"));
		}

		[Fact]
		public void A_configurator_error_is_reported_with_its_message_and_a_missing_result_file_fails()
		{
			// An empty product code must give Error_WrongProductCode. The OK answer is set before
			// Execute, and the last seen text must contain the language item for that error.
			CalmeRex.DBInterface.ConfigureArticle senzaCodice = new CalmeRex.DBInterface.ConfigureArticle(new CalmeRex.DBInterface.Articoli(), new CalmeRex.DBInterface.Famiglie(), "E", "");
			Ui.Answer(DialogResult.OK);
			Assert.Equal(CalmeRex.DBInterface.ConfigureArticle.Result.Error_WrongProductCode, senzaCodice.Execute());
			Assert.True(Ui.Done);
			Assert.Contains(ProgramHub.LanguageItem("ErrorMessage.Error_WrongProductCode:testo"), Ui.Seen.Last());

			// OK in the configurator, but its result file is gone before it is read.
			string risultato = Path.Combine(ProgramHub.PathApplicationData, "ConfigurationResult.txt");
			CalmeRex.DBInterface.ConfigureArticle conf = new CalmeRex.DBInterface.ConfigureArticle(new CalmeRex.DBInterface.Articoli(), new CalmeRex.DBInterface.Famiglie(), "E", "CY");
			// The deletion follows the OK inside the same form action. File.Delete does not throw
			// when the file is absent, so the step holds whether or not the file was written yet.
			Ui.Then(f => { ((Button)f.AcceptButton).PerformClick(); File.Delete(risultato); });
			Assert.Equal(CalmeRex.DBInterface.ConfigureArticle.Result.Error_TextFileNotCreated, conf.Execute());
			Assert.True(Ui.Done);
		}

		/// <summary>
		/// Searching 5/2 in the article dialog must leave only VD-52 in column 1, and after a
		/// search that finds nothing the search box and button must still be visible; MENUannulla
		/// is clicked at the end.
		/// </summary>
		[Fact]
		public void The_article_search_narrows_the_list_and_a_search_that_finds_nothing_can_be_changed()
		{
			Disegno d = DrawingTests.NuovoDisegno("Cerca", "Schema");
			SelvaTec.XmlEngine.XmlEngine valvola = new SelvaTec.XmlEngine.XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, 1000, 1000);
			EditingTests.Clic(d, new Point(1500, 1150));
			string[] trovati = null;
			bool cercaAncora = false;
			Ui.Then(f =>
			{
				DataGridView grid = Ui.Get<DataGridView>(f, "Grid");
				Ui.Get<TextBox>(f, "TXTcerca").Text = "5/2";
				Ui.Get<Button>(f, "BTNcerca").PerformClick();
				// Read right after the first search, before the second search changes the grid.
				trovati = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToArray();
				Ui.Get<TextBox>(f, "TXTcerca").Text = "nessuno";
				Ui.Get<Button>(f, "BTNcerca").PerformClick();
				cercaAncora = Ui.Get<TextBox>(f, "TXTcerca").Visible && Ui.Get<Button>(f, "BTNcerca").Visible;
				Ui.Get<MenuStrip>(f, "Menu01").Items.OfType<ToolStripMenuItem>().First(m => m.Name == "MENUannulla").PerformClick();
			});
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			Assert.Equal(new[] { "VD-52" }, trovati);
			Assert.True(cercaAncora);
		}

		/// <summary>A drawing with a valve that carries a catalogue product.</summary>
		internal static Disegno ConProdotto(string progetto, string griglia = "Grid")
		{
			Disegno d = DrawingTests.NuovoDisegno(progetto, "Schema");
			SelvaTec.XmlEngine.XmlEngine valvola = new SelvaTec.XmlEngine.XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, 1000, 1000);
			Assegna(d, new Point(1500, 1150), griglia);
			return d;
		}

		/// <summary>Right-click the symbol at the point > Assegna prodotto, the first row of the grid.</summary>
		private static void Assegna(Disegno d, Point punto, string griglia = "Grid")
		{
			// The assertion sits inside the helper, so a caller stops here when Ui.Done is false.
			EditingTests.Clic(d, punto);
			Ui.Then(f => DoppioClic(Ui.Get<DataGridView>(f, griglia)));
			MenuContestuale(d, "contextAssegnaProdotto_Click");
			Assert.True(Ui.Done);
		}

		internal static void MenuDistinta(Form f, string nome)
		{
			// Looks one level into the drop-down of each top item of menuStrip1; First throws
			// InvalidOperationException when no item has that name.
			Ui.Get<MenuStrip>(f, "menuStrip1").Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(m => m.Name == nome).PerformClick();
		}

		/// <summary>
		/// One product in the drawing gives a one-row part list. Export writes Distinta.TXT with
		/// the product's code, and copy puts a DistintaMateriali object inside the sheet whose
		/// child texts include the code.
		/// </summary>
		[Fact]
		public void The_part_list_lists_the_products_exports_them_and_is_copied_into_the_drawing()
		{
			Disegno d = ConProdotto("Distinta");
			MetaDraw md = d.PannelloMetaDraw;
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			string codice = (string)md.get_ObjTags("CodiceComponente");
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Distinta.TXT");
			int righe = 0;
			Ui.Then(f =>
			{
				DataGridView grid = Ui.Get<DataGridView>(f, "Grid1");
				righe = grid.Rows.Count;
				MenuDistinta(f, "esportaToolStripMenuItem");
				MenuDistinta(f, "CopiaToolStripMenuItem");
			});
			Ui.FileName(file);
			ProgramHub.CmdInserisciPartList(null, 1, Rectangle.Empty);
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			Assert.Equal(1, righe);
			Assert.Contains(codice, File.ReadAllText(file));
			Assert.True(md.FindObjectTags("DistintaMateriali", true, FindTagsFlags.mdGtAnyValue) > 0);
			// The whole list arrives inside the sheet, the product's code among its texts.
			Rectangle lista = md.ObjGetBounds(CoordType.Logical);
			// The list's logical bounds must fit inside the sheet rectangle, PicWidth by PicHeight
			// from 0,0.
			Assert.True(new Rectangle(0, 0, md.PicWidth, md.PicHeight).Contains(lista), lista.ToString());
			DiagramTests.TestiDentro(md, 21000);
			// Searched again so the child walk starts from the part list object, whatever
			// TestiDentro left current.
			md.FindObjectTags("DistintaMateriali", true, FindTagsFlags.mdGtAnyValue);
			List<string> testi = new List<string>();
			// Walks the object's children: ObjMove(Child) moves to the first child and Next to
			// each following one until Current is 0, and each child's Text is collected.
			for (md.ObjMove(ObjMove.Child); md.Current != 0; md.ObjMove(ObjMove.Next)) testi.Add(md.Text);
			Assert.Contains(codice, testi);
		}

		/// <summary>
		/// With a product picked from GridVal, the part list shows VD-32 and CY-40, and a row added
		/// by hand with MANUALE-1 must still be there when the list is opened again.
		/// </summary>
		[Fact]
		public void The_part_list_expands_a_component_set_and_keeps_a_manual_row_in_the_drawing()
		{
			Disegno d = ConProdotto("DistintaKit", "GridVal");
			string[] codici = null;
			Ui.Then(f =>
			{
				DataGridView grid = Ui.Get<DataGridView>(f, "Grid1");
				// Captured before the manual row is added, so codici holds only the listed
				// products.
				codici = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[2].Value)).ToArray();
				MenuDistinta(f, "aggiungiRigaToolStripMenuItem");
				// The user types the code in the new row's cell.
				int riga = grid.Rows.Count - 1;
				grid.Rows[riga].Cells[2].Value = "MANUALE-1";
				// Setting Value from code does not raise CellEndEdit, so the protected
				// OnCellEndEdit is invoked for column 2 of the new row, as at the end of a user's
				// edit.
				typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, riga) });
				MenuDistinta(f, "uscitaToolStripMenuItem");
			});
			ProgramHub.CmdInserisciPartList(null, 1, Rectangle.Empty);
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			Assert.Contains("VD-32", codici);
			Assert.Contains("CY-40", codici);

			string[] riaperti = null;
			Ui.Then(f =>
			{
				DataGridView grid = Ui.Get<DataGridView>(f, "Grid1");
				riaperti = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[2].Value)).ToArray();
				MenuDistinta(f, "uscitaToolStripMenuItem");
			});
			ProgramHub.CmdInserisciPartList(null, 1, Rectangle.Empty);
			Assert.True(Ui.Done);
			Assert.Contains("MANUALE-1", riaperti);
		}

		/// <summary>
		/// Two valves with the same first-row product give two rows. Compacting leaves one row with
		/// quantity 2 in column 5, and clicking the same item again after sorting by column 2 gives
		/// back two rows.
		/// </summary>
		[Fact]
		public void Compacting_the_part_list_sums_the_rows_of_the_same_product()
		{
			Disegno d = ConProdotto("DistintaCompatta");
			SelvaTec.XmlEngine.XmlEngine valvola = new SelvaTec.XmlEngine.XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, 2200, 2000);
			// Clicked at the same offset as the first valve: 2200+500, 2000+150.
			Assegna(d, new Point(2700, 2150));
			int prima = 0, dopo = 0, espanse = 0;
			string quantita = null;
			Ui.Then(f =>
			{
				DataGridView grid = Ui.Get<DataGridView>(f, "Grid1");
				prima = grid.Rows.Count;
				MenuDistinta(f, "compattaProdottiUgualiToolStripMenuItem");
				dopo = grid.Rows.Count;
				// Column 5 of the first row is read as the summed quantity, here 1 + 1 = 2.
				quantita = Convert.ToString(grid.Rows[0].Cells[5].Value);
				// Sorted by a column header, the list still expands again.
				grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
				MenuDistinta(f, "compattaProdottiUgualiToolStripMenuItem");
				espanse = grid.Rows.Count;
				MenuDistinta(f, "uscitaToolStripMenuItem");
			});
			ProgramHub.CmdInserisciPartList(null, 1, Rectangle.Empty);
			Assert.True(Ui.Done);
			Assert.Equal(2, prima);
			Assert.Equal(1, dopo);
			Assert.Equal("2", quantita);
			Assert.Equal(2, espanse);
		}
	}
}
