/*
 * Drives the started program end to end through its commands, menus and reflected event handlers.
 * The tests create, save, reopen, rename and close drawings and symbol editors, and place library
 * and user symbols. NuovoDisegno and AltroDisegno are the shared entry points: they queue the
 * steps for the new-drawing form, call CmdNuovoDisegno and return ProgramHub.DisegnoCorrente.
 * Message boxes are answered by Ui.Answer calls placed before the command that raises them, and
 * Ui.Done is asserted afterwards to check that the queued steps ran. Every test starts its own
 * project or drawing under a distinct name, because the program and its files are shared by all
 * tests in the collection.
 */
using System;
using BTIS.MetaDraw;
using SelvaTec.XmlEngine;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using CalmeRex.Controls;
using Xunit;

namespace CalmeRex.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one at a time and hands each the collection's shared
	/// fixture, so all of them work on the same started program and its open projects.
	/// </summary>
	[Collection("program")]
	public class DrawingTests
	{
		private readonly ProgramFixture program;

		/// <summary>
		/// xUnit supplies the shared ProgramFixture of the "program" collection through this
		/// constructor.
		/// </summary>
		public DrawingTests(ProgramFixture program) { this.program = program; }

		/// <summary>File > New > Drawing, in a new project.</summary>
		public static Disegno NuovoDisegno(string progetto, string nome)
		{
			// A fresh project named by the caller gives the drawing its own folder, so file checks
			// in one test don't see the files of another.
			ProjectTests.NuovoProgetto(progetto);
			// The steps are queued before the command that shows the form: the name, the format at
			// index 1 and OK. CmdNuovoDisegno then runs them when its form appears.
			Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = nome; Ui.Get<ComboBox>(f, "cbFormato").SelectedIndex = 1; Ui.Get<Button>(f, "btnOk").PerformClick(); });
			ProgramHub.CmdNuovoDisegno();
			// Fails the test if the form never came up, or if it came up without using the queued
			// steps.
			Assert.True(Ui.Done);
			return ProgramHub.DisegnoCorrente;
		}

		/// <summary>File > New > Drawing once more, in the open project, which is saved first.</summary>
		private static Disegno AltroDisegno(string nome)
		{
			// Unlike NuovoDisegno, a project is already open here, so one OK is queued as well for
			// the message box the command shows before its form.
			Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = nome; Ui.Get<ComboBox>(f, "cbFormato").SelectedIndex = 1; Ui.Get<Button>(f, "btnOk").PerformClick(); });
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdNuovoDisegno();
			// The joined Ui.Seen list is the failure message, naming the dialogs that did appear
			// when the queued answers don't match them.
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			return ProgramHub.DisegnoCorrente;
		}

		[Fact]
		public void New_drawing_opens_a_tab_and_writes_the_mddraw_and_the_project()
		{
			Disegno d = NuovoDisegno("ConDisegno", "Schema1");
			Assert.Equal("Schema1", d.Nome);
			// The project folder is where both the drawing file and the .mdproj are expected.
			string dir = ProgramHub.ProgettoCorrente.Directory.FullName;
			Assert.True(File.Exists(Path.Combine(dir, "Schema1.mddraw")));
			// The project file must name the new drawing, or the project panel could not list it
			// again.
			Assert.Contains("Schema1", File.ReadAllText(Path.Combine(dir, "ConDisegno.mdproj")));
		}
	
		[Fact]
		public void New_drawing_saves_its_title_block_rows_as_xml_and_imports_them_again()
		{
			// No drawing yet: the title block rows are edited in the new-drawing form itself,
			// before the drawing exists.
			ProjectTests.NuovoProgetto("RigheCartiglio");
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Righe.xml");
			string letta = null;
			Ui.Then(f =>
			{
				// The first TextBox inside the gBxInfoCartiglio group is the row under test; All
				// walks the nested controls.
				TextBox riga = Ui.All(Ui.Get<GroupBox>(f, "gBxInfoCartiglio")).OfType<TextBox>().First();
				riga.Text = "Commessa 42";
				// The save dialog gets a bare name, and the file is expected in the project
				// folder, as the path built above shows.
				Ui.FileName("Righe");
				Ui.Get<Button>(f, "btnSalva").PerformClick();
				// Clearing the row first means the value read back afterwards can only have come
				// from the import.
				riga.Text = "";
				// The import dialog is given the full path of the file just saved.
				Ui.FileName(file);
				Ui.Get<Button>(f, "btnImporta").PerformClick();
				letta = riga.Text;
				// Cancel closes the form once the rows have been saved and imported; the test
				// asserts nothing about a drawing being made.
				Ui.Get<Button>(f, "btnAnnulla").PerformClick();
			});
			ProgramHub.CmdNuovoDisegno();
			Assert.True(Ui.Done);
			Assert.Contains("Commessa 42", File.ReadAllText(file));
			Assert.Equal("Commessa 42", letta);
		}

		[Fact]
		public void A_saved_drawing_reopens_from_the_project_panel_with_its_objects()
		{
			Disegno d = NuovoDisegno("Riapri", "Pagina");
			XmlEngine valvola = new XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			// The page object count before the symbol is placed, for the comparison below.
			int prima = d.PannelloMetaDraw.get_ObjCount(ObjHandle.OH_PAGE);
			d.AggiungiSimbolo(valvola, 20000, 20000);
			Assert.True(d.PannelloMetaDraw.get_ObjCount(ObjHandle.OH_PAGE) > prima);
			// A placed symbol carries a user-defined ID tag beginning with "SYM_".
			Assert.True(d.PannelloMetaDraw.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG) > 0);

			// The first save finds only the small file of the new drawing, which never replaces a backup.
			Ui.Answer(DialogResult.OK);
			// Two OKs are queued for the message boxes this save shows.
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaDisegno();
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Pagina.mddraw");
			// No .bak after the first save, because there is no full drawing on disk yet to back
			// up.
			Assert.False(File.Exists(Path.ChangeExtension(file, ".bak")));
			// Two hundred text objects make the drawing markedly larger than the file of the new
			// drawing, so the saves below can tell the two files apart.
			for (int i = 0; i < 200; i++)
			{
				d.PannelloMetaDraw.Current = ObjHandle.OH_PAGE;
				d.PannelloMetaDraw.AddObject(ObjectTypes.Text, new System.Drawing.Point(1000 + i * 10, 1000));
				d.PannelloMetaDraw.Text = "nota " + i;
			}
			// The next save still replaces that small file; the one after backs up the full drawing.
			Ui.Answer(DialogResult.OK);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaDisegno();
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaDisegno();
			// Only after the third save does a .bak sit next to the drawing file.
			Assert.True(File.Exists(Path.ChangeExtension(file, ".bak")));
			Assert.True(Ui.Done);

			// No to the closing prompt, so the drawing closes without another save.
			Ui.Answer(DialogResult.No);
			ProgramHub.CmdChiudiDisegno();
			Assert.DoesNotContain(d, ProgramHub.DisegniAperti.Values.Cast<Disegno>());

			TreeView tree = Ui.All(ProgramHub.ControlloProgetto).OfType<TreeView>().First();
			// The node path is project root, then "Disegni", then the drawing named "Pagina"; the
			// node keys are the drawing names.
			tree.SelectedNode = tree.Nodes[0].Nodes["Disegni"].Nodes["Pagina"];
			// The private double-click handler of the project panel is called by reflection with
			// the tree as sender, as a real double-click would call it.
			ProgramHub.ControlloProgetto.GetType().GetMethod("tvProgetto_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(ProgramHub.ControlloProgetto, new object[] { tree, EventArgs.Empty });
			Disegno r = ProgramHub.DisegnoCorrente;
			// Reopening builds a new Disegno from the file; the symbol found in it proves the
			// placed objects were saved.
			Assert.NotSame(d, r);
			Assert.Equal("Pagina", r.Nome);
			Assert.True(r.PannelloMetaDraw.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG) > 0);
		}

		[Fact]
		public void Drawing_properties_rename_the_drawing_and_save_it()
		{
			NuovoDisegno("ProprietaDisegno", "Altro");
			// Two drawings in one project: "Altro" is already on disk and "Vecchio" is current, so
			// there is a second name to clash with.
			Disegno d = AltroDisegno("Vecchio");
			string altro = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Altro.mddraw");
			// The bytes of the other drawing, taken so the refused rename can be shown to leave
			// that file untouched.
			byte[] prima = File.ReadAllBytes(altro);
			// The name of another drawing of the project is refused, in any letter case.
			Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = "ALTRO"; Ui.Get<Button>(f, "btnOk").PerformClick(); Ui.Get<Button>(f, "btnAnnulla").PerformClick(); });
			// The form stays open after the refusal, so the queued steps end with Annulla.
			ProgramHub.CmdProprietaDisegno();
			Assert.True(Ui.Done);
			Assert.Equal("Vecchio", d.Nome);
			Assert.Equal(prima, File.ReadAllBytes(altro));
			// No to the rename keeps the name, and what is done next can still be undone.
			Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = "Nuovo"; Ui.Get<Button>(f, "btnOk").PerformClick(); Ui.Get<Button>(f, "btnAnnulla").PerformClick(); });
			// This No answers the rename confirmation that follows OK with a new, free name.
			Ui.Answer(DialogResult.No);
			ProgramHub.CmdProprietaDisegno();
			Assert.True(Ui.Done);
			Assert.Equal("Vecchio", d.Nome);
			XmlEngine valvola = new XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, 20000, 20000);
			// NuovoStato records the state with the symbol, so CmdAnnulla has a step to undo; no
			// symbol afterwards shows the undo history still works after the refused rename.
			d.NuovoStato();
			ProgramHub.CmdAnnulla();
			Assert.Equal(0, d.PannelloMetaDraw.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG));

			Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = "Nuovo"; Ui.Get<Button>(f, "btnOk").PerformClick(); });
			// Yes confirms the rename; the three OKs are for the message boxes that come up as the
			// renamed drawing is saved.
			Ui.Answer(DialogResult.Yes);
			Ui.Answer(DialogResult.OK);
			Ui.Answer(DialogResult.OK);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdProprietaDisegno();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			string dir = ProgramHub.ProgettoCorrente.Directory.FullName;
			Assert.Equal("Nuovo", d.Nome);
			Assert.True(File.Exists(Path.Combine(dir, "Nuovo.mddraw")));
			// The file is renamed rather than copied: the old name is gone from disk.
			Assert.False(File.Exists(Path.Combine(dir, "Vecchio.mddraw")));
		}

		[Fact]
		public void Save_as_writes_the_new_file_and_adds_it_to_the_project()
		{
			Disegno d = NuovoDisegno("ConNome", "Primo");
			string dir = ProgramHub.ProgettoCorrente.Directory.FullName;
			// A name already taken is refused; after Cancel the drawing still saves under its own name.
			Ui.Fill("btnSave", "cmbFileName", "Primo");
			Ui.Answer(DialogResult.OK);
			Ui.Fill("btnCanc");
			ProgramHub.CmdSalvaDisegnoConNome();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// The file is deleted, so finding it again below proves the plain save wrote it after
			// the cancelled Save as.
			File.Delete(Path.Combine(dir, "Primo.mddraw"));
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaDisegno();
			Assert.True(File.Exists(Path.Combine(dir, "Primo.mddraw")));
			Ui.Fill("btnSave", "cmbFileName", "Secondo");
			Ui.Answer(DialogResult.OK);
			// A free name this time, so the drawing takes it and the project lists it.
			ProgramHub.CmdSalvaDisegnoConNome();
			Assert.True(Ui.Done);
			Assert.Equal("Secondo", d.Nome);
			Assert.True(File.Exists(Path.Combine(dir, "Secondo.mddraw")));
			Assert.Contains("Secondo", File.ReadAllText(Path.Combine(dir, "ConNome.mdproj")));
		}

		[Fact]
		public void Ctrl_page_keys_switch_between_open_drawings()
		{
			Disegno primo = NuovoDisegno("DueDisegni", "Uno");
			Disegno secondo = AltroDisegno("Due");
			Assert.NotSame(primo, secondo);
			// The protected OnKeyDown of the second drawing's panel is called by reflection with
			// Ctrl+PageDown. With two drawings open, this key makes the first one current.
			typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(secondo.PannelloMetaDraw, new object[] { new KeyEventArgs(Keys.Control | Keys.PageDown) });
			Assert.Same(primo, ProgramHub.DisegnoCorrente);
		}

		[Fact]
		public void A_new_symbol_is_saved_as_mdsmb_and_opens_again()
		{
			// A null argument opens an empty symbol editor tab and makes it current.
			ProgramHub.CmdNuovoSimbolo(null);
			Disegno s = ProgramHub.DisegnoCorrente;
			Assert.True(s.IsEditorSimboli, "editor");
			MetaDraw md = s.PannelloMetaDraw;
			// Current is set to the page before each AddObject, so the new object is added to the
			// page rather than to whatever was current.
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.Rectangle, new System.Drawing.Rectangle(4000, 4000, 1000, 600));
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.PolyLine, 4000, 4300, 5000, 4300);
			// The hotspot sits at the polyline's left end, (4000, 4300).
			s.AggiungiHotSpot(1, 4000, 4300);
			// FindObjectTags makes the hotspot current, so the next line selects it for the menu
			// command.
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG);
			md.ObjSelected = true;
			EditingTests.Menu("menuEdit", "menuEditMarcacomeprincipale");
			// The hotspot is found again before its tag is read, because the menu command can move
			// the current object.
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Equal(true, md.get_ObjTags("HotSpotPrincipale"));

			// A new symbol is named in the Save as dialog, in the user symbol folder.
			string file = Path.Combine(ProgramHub.PathApplicationData, ProgramHub.DirSimboliUtente, "Prova.mdsmb");
			Ui.Fill("btnSave", "cmbFileName", "Prova");
			Ui.Answer(DialogResult.OK);
			// False asks SalvaSimbolo for a save that names the file, so the queued Save as answer
			// supplies "Prova"; it returns true on success.
			Assert.True(s.SalvaSimbolo(false), string.Join("|", Ui.Seen));
			XmlEngine x = new XmlEngine();
			x.LoadDocument(file);
			// Two items, the rectangle and the polyline, and one hotspot, as placed above.
			Assert.Equal("2", x.Get("itemCount:value"));
			Assert.Equal("1", x.Get("hotSpotCount:value"));

			Assert.True(ProgramHub.OpenSymbol(file));
			// Opening the file of a symbol that is already being edited gives back the same editor
			// instead of a second one.
			Assert.Same(s, ProgramHub.DisegnoCorrente);
		}
	
		private static void Invoke(object target, string method, params object[] args)
		{
			// Finds an instance method of any visibility by name; a missing name makes GetMethod
			// return null and the chained Invoke throw, and an overloaded name throws
			// AmbiguousMatchException.
			target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
				.Invoke(target, args);
		}

		[Fact]
		public void A_symbol_picked_in_the_library_panel_is_placed_on_the_grid_with_its_hotspots()
		{
			Disegno d = NuovoDisegno("ConSimbolo", "Libreria");
			CtrlSimboli panel = ProgramHub.ControlloSimboli;
			TreeView tree = Ui.All(panel).OfType<TreeView>().First();
			ListView list = Ui.All(panel).OfType<ListView>().First();
			// The library tree's first root holds the categories; "Generic" is the folder the
			// valve file is read from.
			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Generic");
			list.Items.Cast<ListViewItem>().First(i => i.Text == "Valve").Selected = true;
			// A left click on the selected list item, sent to the panel's private handler, picks
			// the symbol for placing.
			Invoke(panel, "lvSimboli_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

			MetaDraw md = d.PannelloMetaDraw;
			// The placing point is given in sheet units and converted to panel pixels, so the test
			// does not depend on zoom or scroll.
			System.Drawing.Point click = md.LogicToClient(new System.Drawing.Point(20100, 20100));
			// Moving the mouse shows the outline to insert, through the user32/gdi32 calls.
			Invoke(d, "disegno_MouseMove", md, new MouseEventArgs(MouseButtons.None, 0, click.X, click.Y, 0));
			// The public mouse-down handler places the symbol at the click.
			d.disegno_MouseDown(md, new MouseEventArgs(MouseButtons.Left, 1, click.X, click.Y, 0));
			Assert.True(md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG) > 0);
			// Its two hotspots come with it.
			Assert.Equal(2, md.FindObjectTags("ID", "SHS_SYM_", FindTagsFlags.IS_USER_DEF_TAG));
		}

		[Fact]
		public void A_user_symbol_is_defined_in_the_custom_database_and_removed_with_its_file()
		{
			NuovoDisegno("ConSimboliUtente", "Foglio");
			string file = Path.Combine(ProgramHub.PathApplicationData, ProgramHub.DirSimboliUtente, "Utente.mdsmb");
			// Overwrite is on, so the copy still succeeds when the file is left over from an
			// earlier run.
			File.Copy(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"), file, true);
			CtrlSimboli panel = ProgramHub.ControlloSimboli;
			// Both lists are read again so the panel shows the copied file among the user symbols.
			panel.LeggiSimboli_base(null, null);
			panel.LeggiSimboli_utente(null, null);
			TreeView tree = Ui.All(panel).OfType<TreeView>().First();
			ListView list = Ui.All(panel).OfType<ListView>().First();
			// The user root is told apart by its Tag, not by its text.
			tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "ROOT_SYM_USER");
			list.Items.Cast<ListViewItem>().First(i => i.Text == "Utente").Selected = true;

			Invoke(panel, "DefineSymbolToolStripMenuItem_Click", panel, EventArgs.Empty);
			// The definition form is still open after the handler returns, so it is looked up
			// among the open forms; Single fails if there is none or more than one.
			Form form = Application.OpenForms.OfType<CalmeRex.Forms.FormDefinisciSimbolo>().Single();
			// The first TextBox takes the code and the last the description, as the asserts on
			// sCodice and sDescr below read them.
			Ui.All(form).OfType<TextBox>().First().Text = "V-100";
			Ui.All(form).OfType<TextBox>().Last().Text = "Valvola utente";
			((Button)form.AcceptButton).PerformClick();
			CalmeRex.CustomDB.oCustomSymbol row = new CalmeRex.CustomDB.CustomDB().oGetSymbol("Utente", ProgramHub.DirSimboliUtente);
			Assert.Equal("V-100", row.sCodice);
			Assert.Equal("Valvola utente", row.sDescr);

			Invoke(panel, "RemoveSymbolToolStripMenuItem_Click", panel, EventArgs.Empty);
			// After removal the database lookup gives back a row whose name is null.
			Assert.Null(new CalmeRex.CustomDB.CustomDB().oGetSymbol("Utente", ProgramHub.DirSimboliUtente).sNome);
			Assert.False(File.Exists(file));
			// The list item goes along with the file and the database row.
			Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text == "Utente");
		}

		[Fact]
		public void Closing_the_symbol_editor_asks_first_and_cancel_keeps_it()
		{
			ProgramHub.CmdNuovoSimbolo(null);
			// Two symbol editors are opened, so that closing the second leaves another one to
			// show.
			Disegno altro = ProgramHub.DisegnoCorrente;
			ProgramHub.CmdNuovoSimbolo(null);
			Disegno s = ProgramHub.DisegnoCorrente;
			// Cancel to the closing prompt keeps the editor open.
			Ui.Answer(DialogResult.Cancel);
			EditingTests.Menu("menuFile", "menuFileChiudieditorsimboli");
			Assert.True(ProgramHub.EditorSimboli.ContainsKey(s.ID));
			// No to the same prompt closes it without saving.
			Ui.Answer(DialogResult.No);
			EditingTests.Menu("menuFile", "menuFileChiudieditorsimboli");
			Assert.True(Ui.Done);
			Assert.False(ProgramHub.EditorSimboli.ContainsKey(s.ID));
			// Its tab is gone and the other symbol is shown.
			Assert.DoesNotContain(Schede(), p => p.Text.Contains(s.Nome ?? "?"));
			Assert.Same(altro, ProgramHub.DisegnoCorrente);
			Assert.True(Ui.Mostrato(altro));
		}

		private static TabPage[] Schede()
		{
			// The drawing tabs are found as the single TabControl under LayoutMD whose pages hold
			// a Disegno; Single fails if there are none or several.
			return Ui.All(ProgramHub.FormProgramma.LayoutMD).OfType<TabControl>().Single(t => t.TabPages.Cast<TabPage>().Any(p => p.Controls.OfType<Disegno>().Any())).TabPages.Cast<TabPage>().ToArray();
		}

		[Fact]
		public void Closing_the_selected_drawing_shows_the_other_one()
		{
			Disegno primo = NuovoDisegno("Chiudi", "Uno");
			AltroDisegno("Due");
			// No to the closing prompt of the current drawing, "Due", which closes it without
			// saving.
			Ui.Answer(DialogResult.No);
			EditingTests.Menu("menuFile", "menuFileChiudidisegno");
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			Assert.Same(primo, ProgramHub.DisegnoCorrente);
			Assert.True(Ui.Mostrato(primo));
			// Only the tab of the first drawing is left.
			Assert.Single(Schede());
		}

		[Fact]
		public void A_double_click_on_the_title_block_edits_it()
		{
			Disegno d = NuovoDisegno("ConCartiglio", "Tavola");
			// Refreshing after the flag is set builds the title block objects, which are tagged
			// "Cartiglio".
			d.CartiglioVisibile = true;
			d.RefreshCartiglio();
			MetaDraw md = d.PannelloMetaDraw;
			// FindObjectTags makes the title block current, so the bounds read next are its own.
			Assert.True(md.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue) > 0);
			System.Drawing.Rectangle r = md.ObjGetBounds(CoordType.Logical);
			// The double-click lands at the centre of the title block, converted to panel pixels.
			System.Drawing.Point c = md.LogicToClient(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
			Ui.Then(f => { Ui.Get<TextBox>(f, "txtAutore").Text = "Marco; Rossi"; Ui.Get<TextBox>(f, "txtDescrizione").Text = "Quadro 50%"; Ui.Get<Button>(f, "btnOK").PerformClick(); });
			typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(md, new object[] { new MouseEventArgs(MouseButtons.Left, 2, c.X, c.Y, 0) });
			// The editing form opened on the double-click and took the queued values.
			Assert.True(Ui.Done);
			Assert.Equal("Marco; Rossi", d.Cartiglio.Autore);

			// A ';' typed in the author comes back whole when the drawing is opened again.
			Ui.Answer(DialogResult.OK);
			// Two OKs for the message boxes of the save, then No to the closing prompt.
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaDisegno();
			Ui.Answer(DialogResult.No);
			ProgramHub.CmdChiudiDisegno();
			TreeView tree = Ui.All(ProgramHub.ControlloProgetto).OfType<TreeView>().First();
			tree.SelectedNode = tree.Nodes[0].Nodes["Disegni"].Nodes["Tavola"];
			ProgramHub.ControlloProgetto.GetType().GetMethod("tvProgetto_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(ProgramHub.ControlloProgetto, new object[] { tree, EventArgs.Empty });
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// A new Disegno read from the file, so both fields below come from disk, with the ';'
			// and the '%' intact.
			Assert.NotSame(d, ProgramHub.DisegnoCorrente);
			Assert.Equal("Marco; Rossi", ProgramHub.DisegnoCorrente.Cartiglio.Autore);
			Assert.Equal("Quadro 50%", ProgramHub.DisegnoCorrente.Cartiglio.DescrizioneDisegno);
		}
	}
}
