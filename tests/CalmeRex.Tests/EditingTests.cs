/*
 * Exercises editing, arranging, viewing and checking on drawings of the started program. Input
 * goes through ProgramHub commands, main-menu paths, Comandi toolbar buttons and protected Control
 * event methods called by reflection. The helpers at the top build the state: ConValvola and
 * Simbolo place a library symbol and record an undo state, Seleziona selects by ID prefix, and
 * Clic, Trascina, Key and Mouse fake input at sheet points. Ennesimo, Hotspot and Vicini check
 * that a symbol's hotspots keep their place relative to it after a move, rotation, flip or
 * alignment. Most calls leave their result on MetaDraw's current object, so tests find an object
 * again before reading its bounds or tags.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BTIS.MetaDraw;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using SelvaTec.XmlEngine;
using Xunit;

namespace CalmeRex.Tests
{
	/// <summary>Editing, arranging, view and checks, in a drawing of the started program.</summary>
	[Collection("program")]
	public class EditingTests
	{
		/// <summary>
		/// The collection's shared fixture; the tests use its Form and its UserData folder.
		/// </summary>
		private readonly ProgramFixture program;

		public EditingTests(ProgramFixture program) { this.program = program; }

		private static int Count(MetaDraw md, string prefix)
		{
			// The assertions count placed symbols under "SYM_" and their hotspots under "SHS_SYM_"
			// separately. For example, one valve gives 1 and 2, and a copy of it gives 2 and 4.
			return md.FindObjectTags("ID", prefix, FindTagsFlags.IS_USER_DEF_TAG);
		}

		/// <summary>A new drawing with one valve placed at (x, y), as a click in insert mode leaves it.</summary>
		private static Disegno ConValvola(string progetto, int x = 20000, int y = 20000)
		{
			Disegno d = DrawingTests.NuovoDisegno(progetto, "Schema");
			XmlEngine valvola = new XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			d.AggiungiSimbolo(valvola, x, y);
			// The undo state recorded here is the one CmdAnnulla goes back from, so undo removes
			// exactly this symbol.
			d.NuovoStato();
			return d;
		}

		private static void Seleziona(Disegno d, string prefix)
		{
			MetaDraw md = d.PannelloMetaDraw;
			// The selection is cleared first, so only objects with the prefix end up selected.
			d.SvuotaSelezione();
			// FindObjectTags returns the number of matches and makes the first current, and each
			// FindNext moves to the next. With two valves, n is 2: the first is selected, then the
			// second, then the loop stops.
			for (int n = md.FindObjectTags("ID", prefix, FindTagsFlags.IS_USER_DEF_TAG); n > 0; n--)
			{
				md.ObjSelected = true;
				md.FindObjectTags("ID", prefix, FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			}
		}

		/// <summary>A drag with the left button from a to b, in sheet coordinates.</summary>
		internal static void Trascina(Disegno d, Point a, Point b)
		{
			MetaDraw md = d.PannelloMetaDraw;
			// Both points are converted to panel pixels once, before any event is sent.
			Point pa = md.LogicToClient(a), pb = md.LogicToClient(b);
			// Down at a, a single move to b and up at b. With a equal to b this is a click that
			// still goes through the drag handling, which the tools below rely on.
			Mouse(md, "OnMouseDown", pa);
			Mouse(md, "OnMouseMove", pb);
			Mouse(md, "OnMouseUp", pb);
		}

		private static void Mouse(Control c, string evento, Point p)
		{
			// The protected mouse method of Control is called by reflection. Each call carries the
			// left button and one click, so the target can't tell it from a real press.
			typeof(Control).GetMethod(evento, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		}

		/// <summary>Makes current the first page object that matches.</summary>
		internal static bool Oggetto(MetaDraw md, Func<bool> match)
		{
			// ObjMove(First) starts the walk from the object Current names. The loop ends when
			// Current becomes 0, so a page with no match returns false and leaves Current at 0.
			md.Current = 5;
			for (md.ObjMove(ObjMove.First); md.Current != 0; md.ObjMove(ObjMove.Next))
				if (match()) return true;
			return false;
		}

		/// <summary>Opens the main menu's items along the path and clicks the last, as a user does.</summary>
		internal static void Menu(params string[] nomi)
		{
			ToolStripItemCollection voci = ProgramHub.FormProgramma.MainMenuStrip.Items;
			ToolStripMenuItem voce = null;
			foreach (string nome in nomi)
			{
				// The parent is opened before its child items are looked up and clicked, as a user
				// would open it; Single throws if a name is missing or appears twice.
				if (voce != null) voce.ShowDropDown();
				voce = voci.OfType<ToolStripMenuItem>().Single(v => v.Name == nome);
				voci = voce.DropDownItems;
			}
			voce.PerformClick();
			// All the top-level drop-downs are closed again, so no open menu is left for the next
			// step or test.
			ProgramHub.FormProgramma.MainMenuStrip.Items.OfType<ToolStripMenuItem>().ToList().ForEach(v => v.HideDropDown());
		}

		/// <summary>Presses a button of the Comandi toolbar.</summary>
		internal static void Bottone(string nome)
		{
			((ToolStripButton)typeof(CalmeRex.Controls.CtrlComandiDisegno).GetField(nome, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.GetValue(ProgramHub.ControlloComandi)).PerformClick();
		}

		/// <summary>A left click at a point of the sheet, in select mode.</summary>
		internal static void Clic(Disegno d, Point logic)
		{
			MetaDraw md = d.PannelloMetaDraw;
			// Down and up share one set of event arguments at the same pixel, which the select
			// mode takes as a click on whatever lies under it.
			Point p = md.LogicToClient(logic);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
			foreach (string evento in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(evento, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(md, new object[] { e });
		}

		private static void Key(Disegno d, Keys key)
		{
			// Only OnKeyDown is sent; tests that need the release, such as F11, call OnKeyUp
			// themselves.
			typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(d.PannelloMetaDraw, new object[] { new KeyEventArgs(key) });
		}

		[Fact]
		public void Undo_removes_the_placed_symbol_and_redo_brings_it_back()
		{
			Disegno d = ConValvola("Annulla");
			MetaDraw md = d.PannelloMetaDraw;
			// The symbol placed by ConValvola is the only "SYM_" object on the page.
			Assert.Equal(1, Count(md, "SYM_"));
			ProgramHub.CmdAnnulla();
			Assert.Equal(0, Count(md, "SYM_"));
			// Redo brings back the state recorded by NuovoStato in ConValvola.
			ProgramHub.CmdRipristina();
			Assert.Equal(1, Count(md, "SYM_"));
		}

		[Fact]
		public void Copy_and_paste_duplicate_a_symbol_with_its_hotspots_and_cut_removes_it()
		{
			Disegno d = ConValvola("Copia");
			MetaDraw md = d.PannelloMetaDraw;
			// The click point lies inside the placed valve, which selects it for the copy.
			Clic(d, new Point(20500, 20150));
			ProgramHub.CmdCopia();
			ProgramHub.CmdIncolla();
			// The paste copies the symbol together with its two hotspots, so the counts double
			// from 1 and 2 to 2 and 4.
			Assert.Equal(2, Count(md, "SYM_"));
			Assert.Equal(4, Count(md, "SHS_SYM_"));
			Seleziona(d, "SYM_");
			ProgramHub.CmdTaglia();
			// The cut takes every selected symbol, and their hotspots go with them.
			Assert.Equal(0, Count(md, "SYM_"));
			Assert.Equal(0, Count(md, "SHS_SYM_"));
		}

		[Fact]
		public void The_delete_key_removes_the_selected_symbol_and_its_hotspots()
		{
			Disegno d = ConValvola("Cancella");
			MetaDraw md = d.PannelloMetaDraw;
			Seleziona(d, "SYM_");
			// Delete goes to the panel's key handler and removes the hotspots of the symbol as
			// well.
			Key(d, Keys.Delete);
			Assert.Equal(0, Count(md, "SYM_"));
			Assert.Equal(0, Count(md, "SHS_SYM_"));
		}

		[Fact]
		public void The_edit_menu_pastes_without_attributes_and_deletes_the_selection()
		{
			Disegno d = ConValvola("MenuModifica");
			MetaDraw md = d.PannelloMetaDraw;
			Clic(d, new Point(20500, 20150));
			ProgramHub.CmdCopia();
			// The path is three levels deep, Edit, Paste, Without attributes; each level is opened
			// before the next is looked up.
			Menu("menuEdit", "menuEditIncolla", "menuEditIncollaSenzaattributi");
			Assert.Equal(2, Count(md, "SYM_"));
			Seleziona(d, "SYM_");
			Menu("menuEdit", "menuEditCancella");
			Assert.Equal(0, Count(md, "SYM_"));
			Assert.Equal(0, Count(md, "SHS_SYM_"));
		}

		[Fact]
		public void Select_all_then_an_arrow_key_moves_the_objects_of_every_layer_with_their_hotspots()
		{
			Disegno d = DrawingTests.NuovoDisegno("Sposta", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			// Two cylinders go on the current layer; the grid click then makes the layer of row 2
			// current for the third, and the click on row 1 switches back.
			Simbolo(d, "Cylinder", 1000, 1000);
			Simbolo(d, "Cylinder", 3400, 1000);
			SourceGrid.Grid grid = Ui.All(ProgramHub.ControlloLayer).OfType<SourceGrid.Grid>().Single();
			MethodInfo click = typeof(SourceGrid.Grid).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic);
			click.Invoke(grid, new object[] { grid[2, 0] });
			Simbolo(d, "Cylinder", 1000, 2400);
			click.Invoke(grid, new object[] { grid[1, 0] });
			Size s;
			// The hotspot centres relative to each symbol are taken before the move; the size
			// returned through s is not used.
			Point[][] hotspot = Enumerable.Range(0, 3).Select(n => Hotspot(md, n, out s)).ToArray();
			// The left edge of each of the three symbols, in the order FindObjectTags finds them.
			int[] x = Enumerable.Range(0, 3).Select(n => Ennesimo(md, n).X).ToArray();
			Menu("menuEdit", "menuEditSelezionatutto");
			Key(d, Keys.Right);
			for (int n = 0; n < 3; n++)
			{
				// Every symbol has moved right, including the one on the layer that is not
				// current.
				Assert.True(Ennesimo(md, n).X > x[n]);
				// Unchanged relative centres mean the hotspots moved by the same step as their
				// symbol.
				Vicini(hotspot[n], Hotspot(md, n, out s));
			}
		}

		[Fact]
		public void Group_joins_the_selection_into_one_object_and_ungroup_splits_it()
		{
			Disegno d = DrawingTests.NuovoDisegno("Gruppo", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			int prima = md.get_ObjCount(ObjHandle.OH_PAGE);
			md.Current = ObjHandle.OH_PAGE;
			// Current is set back to the page before each AddObject, and ObjSelected marks each
			// new rectangle for the group.
			md.AddObject(ObjectTypes.Rectangle, new Rectangle(5000, 5000, 1000, 1000));
			md.ObjSelected = true;
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.Rectangle, new Rectangle(8000, 5000, 1000, 1000));
			md.ObjSelected = true;
			ProgramHub.CmdRaggruppa();
			// The two rectangles become one object: the page count is one over the count before
			// them.
			Assert.Equal(prima + 1, md.get_ObjCount(ObjHandle.OH_PAGE));
			// The selection list is made current and selected, so the split works on the group.
			md.Current = ObjHandle.SelList;
			md.ObjSelected = true;
			ProgramHub.CmdSepara();
			// After the split the page has both rectangles again, two over the count before them.
			Assert.Equal(prima + 2, md.get_ObjCount(ObjHandle.OH_PAGE));
		}

		[Fact]
		public void Rotating_a_symbol_by_ninety_degrees_swaps_its_width_and_height()
		{
			Disegno d = ConValvola("Ruota");
			MetaDraw md = d.PannelloMetaDraw;
			Seleziona(d, "SYM_");
			// The symbol is found again before and after the command, because its bounds are read
			// from the current object.
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Rectangle prima = md.ObjGetBounds(CoordType.Logical);
			ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate90CW);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Rectangle dopo = md.ObjGetBounds(CoordType.Logical);
			Assert.Equal(prima.Width, dopo.Height);
			Assert.Equal(prima.Height, dopo.Width);
		}

		[Fact]
		public void Check_circuit_marks_unconnected_hotspots_and_clean_drawing_removes_the_marks()
		{
			Disegno d = DrawingTests.NuovoDisegno("Controlla", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			// Two hotspots with no link, so the check has open connections to report.
			d.AggiungiHotSpot(3, 1500, 1500);
			d.AggiungiHotSpot(3, 2500, 1500);
			// The warning on open connections; the other checks find nothing to report.
			Ui.Answer(DialogResult.OK);
			// The private menu handler is called by reflection on the program's form, with a null
			// sender.
			typeof(MainForm).GetMethod("menuStrumentiControlla_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(program.Form, new object[] { null, EventArgs.Empty });
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			// One "OVERLAP_" mark per unconnected hotspot.
			Assert.Equal(2, Count(md, "OVERLAP_"));
			ProgramHub.CmdPulisciDisegno();
			Assert.Equal(0, Count(md, "OVERLAP_"));
			// Cleaning takes away the marks only; both hotspots stay.
			Assert.Equal(2, Count(md, "HS_"));
		}

		[Fact]
		public void The_rectangle_tool_draws_a_rectangle_on_the_current_layer_and_returns_to_select()
		{
			// The preference that sends the cursor back to select after each object.
			Preferenze.ModoCursore = MDPreferenzeModoCursore.MDP_Select;
			Disegno d = DrawingTests.NuovoDisegno("Rettangolo", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Bottone("BottoneRettangolo");
			Assert.Equal(EditMode.DrawRectangle, md.EditMode);
			// The drag is given in pixels, from (40, 40) to (240, 200), and converted to sheet
			// units, so the rectangle has the same size on screen whatever the zoom.
			Trascina(d, md.ClientToLogic(new Point(40, 40)), md.ClientToLogic(new Point(240, 200)));
			// The new rectangle is left current, so its type, bounds and layer tag are read
			// directly.
			Assert.Equal(ObjectTypes.Rectangle, md.ObjType);
			Rectangle r = md.ObjGetBounds(CoordType.Logical);
			Assert.Equal(d.LayerCorrente.Id, md.get_ObjTags("Layer"));
			Assert.Equal(EditMode.Edit, md.EditMode);
			// Its outline is painted: the middle of its left side is dark.
			Point lato = md.LogicToClient(new Point(r.X, r.Y + r.Height / 2));
			using (Bitmap schermo = new Bitmap(md.Width, md.Height))
			{
				md.DrawToBitmap(schermo, new Rectangle(0, 0, md.Width, md.Height));
				// The pixel to the left and to the right are tried as well, in case the edge lands
				// one pixel off after converting to pixels; a brightness under 0.4 counts as dark.
				Assert.True(new[] { -1, 0, 1 }.Any(dx => schermo.GetPixel(lato.X + dx, lato.Y).GetBrightness() < 0.4), "outline at " + lato);
			}
		}

		[Fact]
		public void The_polyline_and_polygon_tools_take_a_point_at_each_click_until_a_double_click()
		{
			Disegno d = DrawingTests.NuovoDisegno("Spezzata", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Point[] punti = { new Point(1000, 1000), new Point(2000, 1000), new Point(2000, 2000), new Point(1000, 2500) };
			foreach (string strumento in new[] { "BottonePolilinea", "BottonePoligono" })
			{
				Bottone(strumento);
				// One click per point, four in all.
				foreach (Point p in punti) Clic(d, p);
				Point ultimo = md.LogicToClient(punti[3]);
				// The double-click at the last point closes the shape.
				typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(md, new object[] { new MouseEventArgs(MouseButtons.Left, 2, ultimo.X, ultimo.Y, 0) });
				// The shape keeps four points: the double-click on the last one does not add a
				// fifth, and the first parameter is read as that count.
				Assert.Equal(4, (int)md.ObjGetParams(0, 0));
				Assert.Equal(strumento == "BottonePolilinea" ? ObjectTypes.PolyLine : ObjectTypes.Polygon, md.ObjType);
			}
		}

		[Fact]
		public void Esc_ends_the_current_tool()
		{
			Disegno d = DrawingTests.NuovoDisegno("Esc", "Schema");
			Bottone("BottoneHotSpot");
			Key(d, Keys.Escape);
			// A click with the hotspot tool after Esc; no hotspot appears, so the tool has ended.
			Trascina(d, new Point(1500, 1500), new Point(1500, 1500));
			Assert.Equal(0, Count(d.PannelloMetaDraw, "HS_"));
		}

		[Fact]
		public void The_text_tool_writes_the_typed_text_in_the_drawing_font()
		{
			Disegno d = DrawingTests.NuovoDisegno("Testo", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			// Definisci testo: size 12 in the font dialog.
			Ui.Then(f =>
			{
				// In the font dialog the size list is the ListBox that offers "12"; selecting that
				// item and pressing OK sets the drawing font.
				ListBox dimensioni = Ui.All(f).OfType<ListBox>().First(l => l.Items.Cast<object>().Any(i => i.ToString() == "12"));
				dimensioni.SelectedItem = dimensioni.Items.Cast<object>().First(i => i.ToString() == "12");
				Ui.All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
			});
			Bottone("BottoneDefinisciTesto");
			Assert.True(Ui.Done);
			Assert.Equal(12f, ProgramHub.fontDisegno.Size);
			Bottone("BottoneTesto");
			// The text tool opens its editor on a click at the point.
			Trascina(d, new Point(1500, 1500), new Point(1500, 1500));
			// The editor is the single TextBox inside the panel; Enter in it writes the text into
			// the drawing.
			TextBox editor = md.Controls.OfType<TextBox>().Single();
			editor.Text = "Pompa";
			typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
			// Oggetto leaves the text object current, so its font is read from MetaDraw next.
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.Text && md.Text == "Pompa"));
			Assert.Equal(ProgramHub.fontDisegno.Name, md.FontName);
			Assert.Equal(12f, (float)md.FontSize);
		}

		[Fact]
		public void Hotspots_placed_with_the_tool_are_joined_by_a_link()
		{
			Disegno d = DrawingTests.NuovoDisegno("Collega", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Bottone("BottoneHotSpot");
			// The hotspot tool is pressed again before the second point, since one press places
			// one point here.
			Trascina(d, new Point(1500, 1500), new Point(1500, 1500));
			Bottone("BottoneHotSpot");
			Trascina(d, new Point(2500, 1500), new Point(2500, 1500));
			Assert.Equal(2, Count(md, "HS_"));
			// The hotspot just placed is current and allows three links.
			Assert.Equal(3, md.get_ObjTags("NumeroConnessioniMax"));
			// The properties panel sets how many links a point takes.
			Bottone("BottoneSelezione");
			// The first hotspot is made current so that its centre can be clicked and it shows in
			// the properties panel.
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG);
			Rectangle hs = md.ObjGetBounds(CoordType.Logical);
			Clic(d, new Point(hs.X + hs.Width / 2, hs.Y + hs.Height / 2));
			ComboBox connessioni = Ui.Get<ComboBox>(ProgramHub.ControlloProprieta, "cbbNConnessioni");
			// Choosing "1" in the panel's combo box sets the number of links on the selected
			// hotspot.
			connessioni.SelectedItem = connessioni.Items.Cast<object>().First(i => i.ToString() == "1");
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG);
			// The hotspot is found again before its tag is read, and the tag is compared as a
			// number.
			Assert.Equal(1, Convert.ToInt32(md.get_ObjTags("NumeroConnessioniMax")));
			// The link tool joins the two points, clicked at their centres.
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG);
			// The bounds of the first and the second hotspot, found with FindObjectTags and then
			// FindNext.
			Rectangle primo = md.ObjGetBounds(CoordType.Logical);
			md.FindObjectTags("ID", "HS_", FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			Rectangle secondo = md.ObjGetBounds(CoordType.Logical);
			Bottone("BottoneLink");
			foreach (Rectangle r in new[] { primo, secondo })
			{
				Point centro = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
				// A click at each centre, with the link tool, joins the two points.
				Trascina(d, centro, centro);
			}
			Assert.Equal(1, Count(md, "LINK_"));
		}

		[Fact]
		public void The_link_tool_joins_four_hotspots_in_a_ring_and_leaves_no_path_marks()
		{
			Disegno d = DrawingTests.NuovoDisegno("Anello", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			// The four corners; p stands for D in the comment below.
			Point a = new Point(1000, 1000), b = new Point(1800, 1400), c = new Point(2400, 1400), p = new Point(2000, 1800);
			foreach (Point punto in new[] { a, b, c, p })
			{
				Bottone("BottoneHotSpot");
				// The hotspot tool is pressed before each point, one point per press.
				Trascina(d, punto, punto);
			}
			// A, a bend, B; then B-C, D-A and C-D, where C already ends the thin link B-C.
			foreach (Point[] percorso in new[] { new[] { a, new Point(1800, 1000), b }, new[] { b, c }, new[] { p, a }, new[] { c, p } })
			{
				Bottone("BottoneLink");
				// A click on each point of the path; the middle point of the first path is a bend,
				// not a hotspot.
				foreach (Point punto in percorso) Trascina(d, punto, punto);
			}
			Assert.Equal(4, Count(md, "LINK_"));
			// No object tagged "LINKPATH" is left once the links are made.
			Assert.Equal(0, md.FindObjectTags("LINKPATH", true, FindTagsFlags.mdGtAnyValue));
			// The hit test at C makes it current, so its used-links tag is read.
			md.ObjectsHitTest(md.LogicToClient(c), HitTestFlags.SEARCH_ANY);
			// C ends two links, B-C and C-D.
			Assert.Equal(2, md.get_ObjTags("NumeroConnessioniUtilizzate"));
		}

		[Fact]
		public void The_bitmap_tool_places_the_chosen_image_at_the_click()
		{
			Disegno d = DrawingTests.NuovoDisegno("Immagine", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			string file = Path.Combine(program.UserData, "logo.png");
			// A blank 40 by 20 PNG in the user data folder is the image the open dialog will be
			// given.
			using (Bitmap b = new Bitmap(40, 20)) b.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			int prima = md.get_ObjCount(ObjHandle.OH_PAGE);
			// The file name is queued before the button, for the open dialog the button shows.
			Ui.FileName(file);
			ToolStripButton bitmap = (ToolStripButton)typeof(CalmeRex.Controls.CtrlComandiDisegno).GetField("BottoneBitmap", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.GetValue(ProgramHub.ControlloComandi);
			bitmap.PerformClick();
			Assert.True(Ui.Done);
			Trascina(d, new Point(1500, 1500), new Point(1500, 1500));
			// One more page object, the picture placed at the click.
			Assert.Equal(prima + 1, md.get_ObjCount(ObjHandle.OH_PAGE));
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.ObjPicture));
		}

		[Fact]
		public void Snap_to_grid_is_switched_by_its_button()
		{
			Disegno d = DrawingTests.NuovoDisegno("Snap", "Schema");
			// Without snapping the effective grid falls back to the fine one.
			Bottone("BottoneSnapGriglia");
			Assert.Equal(ProgramHub.GrigliaFine.Width, d.GrigliaEffettiva.Width);
			Bottone("BottoneSnapGriglia");
			// The second press switches it back on, and the effective grid is again the drawing's
			// grid size.
			Assert.Equal(d.DimensioneGriglia.Width, d.GrigliaEffettiva.Width);
		}

		[Fact]
		public void Paste_with_delta_puts_the_copy_at_the_typed_offset()
		{
			Disegno d = ConValvola("Delta", 1000, 1000);
			MetaDraw md = d.PannelloMetaDraw;
			Seleziona(d, "SYM_");
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Rectangle originale = md.ObjGetBounds(CoordType.Logical);
			ProgramHub.CmdCopia();
			// The offset dialog is given 10 in its horizontal field before the paste command opens
			// it.
			Ui.Then(f => { Ui.Get<NumericUpDown>(f, "numHorizontalGrid").Value = 10; Ui.Get<Button>(f, "btnOk").PerformClick(); });
			ProgramHub.CmdIncollaSpecialeConDelta();
			Assert.True(Ui.Done);
			Assert.Equal(2, Count(md, "SYM_"));
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			// The second "SYM_" object that FindObjectTags reaches is taken as the pasted copy.
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			Rectangle copia = md.ObjGetBounds(CoordType.Logical);
			Assert.True(copia.X > originale.X);
			// The copy is moved, not resized.
			Assert.Equal(originale.Size, copia.Size);
		}

		[Fact]
		public void Copy_attributes_gives_the_clicked_object_the_style_of_the_selected_one()
		{
			Disegno d = DrawingTests.NuovoDisegno("Attributi", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Bottone("BottoneRettangolo");
			Trascina(d, new Point(1000, 1000), new Point(1400, 1400));
			// The first rectangle is still current after its drag, so it takes the red line.
			md.LineColor = Color.Red;
			Bottone("BottoneRettangolo");
			Trascina(d, new Point(2000, 2000), new Point(2400, 2400));
			Bottone("BottoneSelezione");
			// The click lands on the left edge of the first rectangle, at x 1000, halfway down.
			Clic(d, new Point(1000, 1200));
			ProgramHub.CmdCopiaAttributi();
			// With copy attributes on, the click on the second rectangle's left edge gives it the
			// first one's style.
			Clic(d, new Point(2000, 2200));
			// The second rectangle is the one whose left edge is at 2000.
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.Rectangle && md.ObjGetBounds(CoordType.Logical).X == 2000));
			Assert.Equal(Color.Red.ToArgb(), md.LineColor.ToArgb());
		}

		/// <summary>The position of the first matching object in the page's stacking order.</summary>
		private static int Posizione(MetaDraw md, Func<bool> match)
		{
			// Same walk as Oggetto, with i counting the steps. For example, a match at the third
			// object gives 2, and no match gives -1.
			md.Current = 5;
			int i = 0;
			for (md.ObjMove(ObjMove.First); md.Current != 0; md.ObjMove(ObjMove.Next), i++)
				if (match()) return i;
			return -1;
		}

		[Fact]
		public void Stacking_order_moves_the_selection_to_the_front_and_to_the_back()
		{
			Disegno d = ConValvola("Ordine", 1000, 1000);
			MetaDraw md = d.PannelloMetaDraw;
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.Rectangle, new Rectangle(2000, 2000, 500, 500));
			// The valve is recognised by its ID tag; a missing tag is read as empty, so no null
			// check fails.
			Func<bool> valvola = () => ((md.get_ObjTags("ID") as string) ?? "").StartsWith("SYM_");
			// The rectangle added above is recognised by its type and its left edge at 2000.
			Func<bool> rettangolo = () => md.ObjType == ObjectTypes.Rectangle && md.ObjGetBounds(CoordType.Logical).X == 2000;
			Seleziona(d, "SYM_");
			d.MuoviOggetti(MDMove.MDM_TopMost, 0);
			// A later position in the walk means the object lies further to the front.
			Assert.True(Posizione(md, valvola) > Posizione(md, rettangolo));
			// The valve is selected again before the second move, so it is certain to be selected
			// for it.
			Seleziona(d, "SYM_");
			d.MuoviOggetti(MDMove.MDM_Background, 0);
			Assert.True(Posizione(md, valvola) < Posizione(md, rettangolo));
		}

		[Fact]
		public void Move_to_layer_puts_the_selection_on_the_chosen_layer()
		{
			Disegno d = ConValvola("Livello", 1000, 1000);
			MetaDraw md = d.PannelloMetaDraw;
			Seleziona(d, "SYM_");
			// The second argument is the layer id the selection moves to.
			d.MuoviOggetti(MDMove.MDM_ChangeLayer, 2);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			// The valve's Layer tag now holds that id.
			Assert.Equal(2, md.get_ObjTags("Layer"));
		}

		/// <summary>A placed symbol of the library, as a click in insert mode leaves it.</summary>
		private static void Simbolo(Disegno d, string nome, int x, int y)
		{
			XmlEngine simbolo = new XmlEngine();
			simbolo.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", nome + ".mdsmb"));
			// AggiungiSimbolo puts the symbol with its hotspots at (x, y), and NuovoStato records
			// an undo state after it.
			d.AggiungiSimbolo(simbolo, x, y);
			d.NuovoStato();
		}

		/// <summary>The size of the n-th placed symbol and the centres of its hotspots, relative to its corner.</summary>
		private static Point[] Hotspot(MetaDraw md, int n, out Size dimensione)
		{
			// Ennesimo leaves the symbol current, so its ID tag can be read before the search for
			// its hotspots moves the current object.
			Rectangle s = Ennesimo(md, n);
			dimensione = s.Size;
			string id = (string)md.get_ObjTags("ID");
			// The hotspots of this symbol carry its ID with "SHS_" in front; the number found
			// sizes the array.
			Point[] centri = new Point[md.FindObjectTags("ID", "SHS_" + id, FindTagsFlags.IS_USER_DEF_TAG)];
			for (int i = 0; i < centri.Length; i++)
			{
				Rectangle r = md.ObjGetBounds(CoordType.Logical);
				// A relative centre is the hotspot's centre minus the symbol's corner. For
				// example, a symbol at (20000, 20000) with a hotspot at (19950, 20250) sized 100
				// by 100 gives (0, 300).
				centri[i] = new Point(r.X + r.Width / 2 - s.X, r.Y + r.Height / 2 - s.Y);
				md.FindObjectTags("ID", "SHS_" + id, FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			}
			return centri;
		}

		/// <summary>Makes the n-th placed symbol current and gives its bounds.</summary>
		private static Rectangle Ennesimo(MetaDraw md, int n)
		{
			// Counts n steps of FindNext from the first "SYM_" object; n starts at 0.
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			for (int i = 0; i < n; i++) md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			return md.ObjGetBounds(CoordType.Logical);
		}

		/// <summary>Each expected hotspot centre has a hotspot at it, give or take the rounding.</summary>
		private static void Vicini(Point[] attesi, Point[] centri)
		{
			// The same number of hotspots as expected, or the symbol lost or gained some.
			Assert.Equal(attesi.Length, centri.Length);
			foreach (Point a in attesi)
				Assert.True(centri.Any(c => Math.Abs(c.X - a.X) <= 10 && Math.Abs(c.Y - a.Y) <= 10), a + " not in " + string.Join(" ", centri));
		}

		[Fact]
		public void Rotating_and_flipping_from_the_menus_carry_the_hotspots_with_the_symbol()
		{
			Disegno d = DrawingTests.NuovoDisegno("RuotaRifletti", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Simbolo(d, "Valve", 20000, 20000);
			Size s;
			// Relative centres and size before the rotation, in s.
			Point[] prima = Hotspot(md, 0, out s);
			Seleziona(d, "SYM_");
			Menu("menuAzioni", "menuAzioniRuota", "menuAzioniRuota90Orario");
			Size dopo;
			Point[] ruotati = Hotspot(md, 0, out dopo);
			// A quarter turn swaps width and height.
			Assert.Equal(new Size(s.Height, s.Width), dopo);
			// Clockwise on the screen: (x, y) goes to (height - y, x).
			Vicini(prima.Select(p => new Point(s.Height - p.Y, p.X)).ToArray(), ruotati);

			// The centres and size are read again after the rotation, as the starting point for
			// the flip.
			prima = Hotspot(md, 0, out s);
			Seleziona(d, "SYM_");
			Menu("menuAzioni", "menuAzioniRiflettiorizzontale");
			// A horizontal flip takes (x, y) to (width - x, y); with a width of 1000, (100, 300)
			// goes to (900, 300).
			Vicini(prima.Select(p => new Point(s.Width - p.X, p.Y)).ToArray(), Hotspot(md, 0, out dopo));
		}

		[Fact]
		public void Align_from_the_menu_moves_only_the_selection()
		{
			Disegno d = DrawingTests.NuovoDisegno("AllineaMenu", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Simbolo(d, "Valve", 30000, 30000);
			Simbolo(d, "Cylinder", 26000, 24000);
			Bottone("BottoneRettangolo");
			// A rectangle whose left edge is at 20000, the line the selection is aligned to.
			Trascina(d, new Point(20000, 20000), new Point(22000, 20800));
			Bottone("BottoneSelezione");
			// The two are told apart by their widths.
			int cilindro = Ennesimo(md, 0).Width == 2000 ? 0 : 1, valvola = 1 - cilindro;
			Size s;
			Point[] hotspot = Hotspot(md, cilindro, out s);
			// The valve is left out of the selection, so its bounds must not change.
			Rectangle fermo = Ennesimo(md, valvola);
			// A click on the rectangle and a Ctrl+click on the cylinder, as a user selects them.
			Clic(d, new Point(21000, 20400));
			// MouseEventArgs carries no modifier keys, so Ctrl is held as a real key through
			// xdotool on the focused window for the second click.
			ProjectTests.Xdotool("windowfocus --sync " + md.FindForm().Handle);
			ProjectTests.Xdotool("keydown ctrl");
			Clic(d, new Point(27000, 24300));
			// Ctrl is released, so it is not left down for the rest of the test run.
			ProjectTests.Xdotool("keyup ctrl");
			Menu("menuAzioni", "menuAzioniAllinea", "menuAzioniAllineaVerticale", "menuAzioniAllineaVerticaleSinistra");
			// The cylinder's left edge now meets the rectangle's, at 20000.
			Assert.Equal(20000, Ennesimo(md, cilindro).X);
			Vicini(hotspot, Hotspot(md, cilindro, out s));
			Assert.Equal(fermo, Ennesimo(md, valvola));
			// The context menu aligns the same selection to the top edge, also at 20000.
			CatalogueTests.MenuContestuale(d, "contextAllineaOrizzontaleAlto_Click");
			Assert.Equal(20000, Ennesimo(md, cilindro).Y);
			Vicini(hotspot, Hotspot(md, cilindro, out s));
		}

		[Fact]
		public void Select_layer_and_an_arrow_key_move_the_symbols_with_their_hotspots()
		{
			Disegno d = DrawingTests.NuovoDisegno("LivelloFrecce", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Simbolo(d, "Valve", 20000, 20000);
			Simbolo(d, "Lamp", 26000, 20000);
			Size s;
			// Relative centres of both symbols, taken before the move; the size in s is not used.
			Point[] valvola = Hotspot(md, 0, out s), lampada = Hotspot(md, 1, out s);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			int x = md.ObjGetBounds(CoordType.Logical).X;
			// Select layer takes both symbols, which lie on the current layer.
			Menu("menuEdit", "menuEditSelezionalayer");
			Key(d, Keys.Right);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			// Only the first symbol's left edge is checked; the hotspots of both are checked
			// below.
			Assert.True(md.ObjGetBounds(CoordType.Logical).X > x);
			Vicini(valvola, Hotspot(md, 0, out s));
			Vicini(lampada, Hotspot(md, 1, out s));
		}

		[Fact]
		public void Align_left_lines_up_the_selected_symbols()
		{
			Disegno d = ConValvola("Allinea", 1000, 1000);
			XmlEngine valvola = new XmlEngine();
			valvola.LoadDocument(Path.Combine(ProgramHub.PathEseguibile, "Symbols", "Generic", "Valve.mdsmb"));
			// The second valve is placed 500 to the right of the first and lower down.
			d.AggiungiSimbolo(valvola, 1500, 2000);
			MetaDraw md = d.PannelloMetaDraw;
			Seleziona(d, "SYM_");
			ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignLeft);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			int x = md.ObjGetBounds(CoordType.Logical).X;
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG | FindTagsFlags.FindNext);
			// Both symbols now share the left edge of the first one found.
			Assert.Equal(x, md.ObjGetBounds(CoordType.Logical).X);

			// Aligning a single symbol does nothing, and File > Save still writes the drawing.
			md.ObjSelected = false;
			ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignLeft);
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Schema.mddraw");
			// The file is deleted, so finding it after the save proves that the save wrote it.
			File.Delete(file);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaDisegno();
			Assert.True(File.Exists(file));
		}

		[Fact]
		public void The_grid_is_shown_hidden_and_sized_from_the_view_menu()
		{
			Disegno d = DrawingTests.NuovoDisegno("Griglia", "Schema");
			// The private handler of the View menu item is called on the program's form with a
			// null sender; it toggles the grid.
			MethodInfo menu = typeof(MainForm).GetMethod("menuVisualizzaGriglia_Click", BindingFlags.Instance | BindingFlags.NonPublic);
			bool prima = d.GrigliaVisibile;
			menu.Invoke(program.Form, new object[] { null, EventArgs.Empty });
			Assert.NotEqual(prima, d.GrigliaVisibile);
			// A fixed grid step; the custom step comes next from its dialog.
			ProgramHub.CmdVisualizzaGriglia(2);
			Assert.Equal(2, d.DimensioneGriglia.Width);
			Ui.Then(f => { Ui.Get<NumericUpDown>(f, "numHorizontalGrid").Value = 3; Ui.Get<Button>(f, "btnOk").PerformClick(); });
			ProgramHub.CmdVisualizzaGrigliaPersonalizzata();
			Assert.True(Ui.Done);
			Assert.Equal(3, d.DimensioneGriglia.Width);
		}

		[Fact]
		public void The_sheet_border_and_title_block_are_hidden_from_the_view_menu()
		{
			Disegno d = DrawingTests.NuovoDisegno("Bordo", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			d.MarginiVisibili = false;
			// With the margins hidden, no "Squadratura" object is left on the page; showing them
			// again brings the border back.
			Assert.Equal(0, md.FindObjectTags("Squadratura", true, FindTagsFlags.mdGtAnyValue));
			d.MarginiVisibili = true;
			Assert.True(md.FindObjectTags("Squadratura", true, FindTagsFlags.mdGtAnyValue) > 0);
			// If the title block is already showing, one extra toggle hides it, so the toggle
			// below always shows it.
			if (d.CartiglioVisibile) Menu("menuVisualizza", "menuVisualizzaCartiglio");
			Menu("menuVisualizza", "menuVisualizzaCartiglio");
			Assert.True(md.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue) > 0);
			// The title block group found above is current and visible.
			Assert.True(md.ObjVisible);
			// Its lines are drawn in solid black.
			int linee = 0;
			// ObjMove(Child) enters the group, and the loop walks its children until Current is 0.
			for (md.ObjMove(ObjMove.Child); md.Current != 0; md.ObjMove(ObjMove.Next))
				if (md.ObjType == ObjectTypes.Line)
				{
					linee++;
					Assert.Equal(Color.Black.ToArgb(), md.LineColor.ToArgb());
					Assert.Equal(LineStyle.Solid, md.LineStyle);
				}
			Assert.True(linee > 10);
			// The walk moved the current object, so the title block is found again before the menu
			// toggles it.
			md.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue);
			// The title block is kept, hidden.
			Menu("menuVisualizza", "menuVisualizzaCartiglio");
			md.FindObjectTags("Cartiglio", true, FindTagsFlags.mdGtAnyValue);
			// Still found after the toggle, but not visible.
			Assert.False(md.ObjVisible);
		}

		[Fact]
		public void The_mouse_wheel_zooms_in_and_out()
		{
			Disegno d = DrawingTests.NuovoDisegno("Rotella", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			double prima = md.ZoomFactor;
			MethodInfo wheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
			// One notch towards the user, with a delta of 120, zooms in.
			wheel.Invoke(md, new object[] { new MouseEventArgs(MouseButtons.None, 0, 100, 100, 120) });
			Assert.True(md.ZoomFactor > prima);
			wheel.Invoke(md, new object[] { new MouseEventArgs(MouseButtons.None, 0, 100, 100, -120) });
			// Two notches back go past the starting zoom.
			wheel.Invoke(md, new object[] { new MouseEventArgs(MouseButtons.None, 0, 100, 100, -120) });
			Assert.True(md.ZoomFactor < prima);
		}

		[Fact]
		public void Select_layer_selects_only_the_objects_of_the_current_layer()
		{
			Disegno d = ConValvola("SelezionaLivello", 1000, 1000);
			MetaDraw md = d.PannelloMetaDraw;
			md.Current = ObjHandle.OH_PAGE;
			md.AddObject(ObjectTypes.Rectangle, new Rectangle(2000, 2000, 500, 500));
			// The rectangle is tagged one layer above the current one, so it must stay out of the
			// selection.
			md.set_ObjTags("Layer", d.IdLayerCorrente + 1);
			ProgramHub.CmdSelezionaLayer();
			Assert.True(Oggetto(md, () => ((md.get_ObjTags("ID") as string) ?? "").StartsWith("SYM_")));
			// Oggetto leaves the valve current, so its selected flag is read.
			Assert.True(md.ObjSelected);
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.Rectangle && md.ObjGetBounds(CoordType.Logical).X == 2000));
			Assert.False(md.ObjSelected);
		}

		[Fact]
		public void Holding_F11_hides_the_grid_until_the_key_is_released()
		{
			Disegno d = DrawingTests.NuovoDisegno("F11", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			d.GrigliaVisibile = true;
			// The grid lines are tagged "GridLine"; the bounds of the first are kept to compare
			// after the key is released.
			md.FindObjectTags("GridLine", true, FindTagsFlags.mdGtAnyValue);
			Rectangle griglia = md.ObjGetBounds(CoordType.Logical);
			Key(d, Keys.F11);
			md.FindObjectTags("GridLine", true, FindTagsFlags.mdGtAnyValue);
			Assert.False(md.ObjVisible);
			// The release is sent on its own through the protected OnKeyUp.
			typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(md, new object[] { new KeyEventArgs(Keys.F11) });
			md.FindObjectTags("GridLine", true, FindTagsFlags.mdGtAnyValue);
			Assert.True(md.ObjVisible);
			// Its lines are back where they were.
			Assert.Equal(griglia, md.ObjGetBounds(CoordType.Logical));
		}

		[Fact]
		public void The_properties_panel_moves_the_selected_object_and_sets_its_line_width()
		{
			Disegno d = DrawingTests.NuovoDisegno("Proprieta2", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Bottone("BottoneRettangolo");
			Trascina(d, new Point(1000, 1000), new Point(1400, 1400));
			Bottone("BottoneSelezione");
			// The click on the left edge at x 1000 selects the rectangle, so the panel edits it.
			Clic(d, new Point(1000, 1200));
			Control panel = ProgramHub.ControlloProprieta;
			Ui.Get<NumericUpDown>(panel, "numSpessore").Value = 2;
			TextBox posizione = Ui.Get<TextBox>(panel, "txtPosizione");
			// The position is typed as two numbers separated by ';' and applied with Return.
			posizione.Text = "50; 60";
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(posizione, new object[] { new KeyEventArgs(Keys.Return) });
			// Of the rectangles, only the one without a "Bordo" tag is the one drawn here.
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.Rectangle && md.get_ObjTags("Bordo") == null));
			// The left edge has moved away from the 1000 where it was drawn.
			Assert.NotEqual(1000, md.ObjGetBounds(CoordType.Logical).X);
			Assert.NotEqual(0f, md.LineWidth);
		}

		[Fact]
		public void The_layer_panel_sets_the_current_layer_hides_a_layer_and_renames_it()
		{
			Disegno d = ConValvola("PannelloLivelli", 1000, 1000);
			SourceGrid.Grid grid = Ui.All(ProgramHub.ControlloLayer).OfType<SourceGrid.Grid>().Single();
			MethodInfo click = typeof(SourceGrid.Grid).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic);
			// Row 1 is the layer the valve is on; row 2 the next one.
			click.Invoke(grid, new object[] { grid[2, 0] });
			Assert.NotEqual(1, d.IdLayerCorrente);
			int attivo = d.IdLayerCorrente;
			// Column 2 of row 1 switches the visibility of the valve's layer; the valve then reads
			// as hidden.
			click.Invoke(grid, new object[] { grid[1, 2] });
			Assert.False(((CalmeRex.Classes.Layers.Layer)d.ListaLayers[1]).Visibile);
			d.PannelloMetaDraw.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.False(d.PannelloMetaDraw.ObjVisible);
			// The cell's protected ChangeValue is called by reflection as if the name were typed
			// into row 2, the current layer.
			typeof(SourceGrid.Cells.Cell).GetMethod("ChangeValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid[2, 1], new object[] { "Tubi" });
			// ListaLayers is read by layer id, so the current id gives the renamed layer.
			Assert.Equal("Tubi", ((CalmeRex.Classes.Layers.Layer)d.ListaLayers[attivo]).Nome);
		}

		[Fact]
		public void A_circle_becomes_an_arc_that_can_be_edited_again()
		{
			Disegno d = DrawingTests.NuovoDisegno("Arco", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			Bottone("BottoneEllisse");
			Trascina(d, new Point(1000, 1000), new Point(1600, 1600));
			Bottone("BottoneSelezione");
			// The click on the left edge of the circle, halfway down, selects it.
			Clic(d, new Point(1000, 1300));
			// The last NumericUpDown of the arc dialog is set to 90, and the dialog is accepted.
			Ui.Then(f => { Ui.All(f).OfType<NumericUpDown>().Last().Value = 90; ((Button)f.AcceptButton).PerformClick(); });
			CatalogueTests.MenuContestuale(d, "contextArco_Click");
			Assert.True(Ui.Done);
			Assert.False(Oggetto(md, () => md.ObjType == ObjectTypes.Ellipse));
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.MDOT_Arc));
			// The arc keeps the value as its "Delta" tag.
			Assert.Equal(90, md.get_ObjTags("Delta"));

			Rectangle arco = md.ObjGetBounds(CoordType.Logical);
			// A click at the centre of the arc's bounds selects it again for editing.
			Clic(d, new Point(arco.X + arco.Width / 2, arco.Y + arco.Height / 2));
			Ui.Then(f => { Ui.All(f).OfType<NumericUpDown>().Last().Value = 180; ((Button)f.AcceptButton).PerformClick(); });
			CatalogueTests.MenuContestuale(d, "contextModificaArco_Click");
			Assert.True(Ui.Done);
			Assert.True(Oggetto(md, () => md.ObjType == ObjectTypes.MDOT_Arc));
			Assert.Equal(180, md.get_ObjTags("Delta"));
		}

		[Fact]
		public void The_properties_panel_gives_a_symbol_its_designation_and_places_it()
		{
			Disegno d = ConValvola("Designazione", 1000, 1000);
			MetaDraw md = d.PannelloMetaDraw;
			Bottone("BottoneSelezione");
			// The click point lies inside the valve placed at (1000, 1000), which selects it.
			Clic(d, new Point(1500, 1150));
			Control panel = ProgramHub.ControlloProprieta;
			// Typing the designation creates one "DES_" text object and leaves it current with
			// that text.
			Ui.Get<TextBox>(panel, "txtDesignazione").Text = "V1";
			Assert.Equal(1, Count(md, "DES_"));
			Assert.Equal("V1", md.Text);
			// The placement dialog takes the top position and is closed; the panel's button1_Click
			// opens it.
			Ui.Then(f => { Ui.Get<RadioButton>(f, "rbTop").PerformClick(); f.Close(); });
			typeof(CalmeRex.Controls.CtrlProprieta).GetMethod("button1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });
			Assert.True(Ui.Done);
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			// The position tag is compared as text with the enum name.
			Assert.Equal(MDPosizioneDesignazione.MDPD_Top.ToString(), md.get_ObjTags("PosizioneDes").ToString());
			// The part-list check box.
			CheckBox inDistinta = Ui.Get<CheckBox>(panel, "chkMostraInElenco");
			// The part-list box is flipped from whatever it was, and the symbol's tag must follow
			// it.
			inDistinta.Checked = !inDistinta.Checked;
			md.FindObjectTags("ID", "SYM_", FindTagsFlags.IS_USER_DEF_TAG);
			Assert.Equal(inDistinta.Checked, md.get_ObjTags("MostraDistinta"));
		}

		[Fact]
		public void Zoom_in_enlarges_the_view_and_zoom_out_shrinks_it()
		{
			Disegno d = DrawingTests.NuovoDisegno("Zoom", "Schema");
			MetaDraw md = d.PannelloMetaDraw;
			double prima = md.ZoomFactor;
			d.Zoom(MDZoom.MDZ_In);
			Assert.True(md.ZoomFactor > prima);
			d.Zoom(MDZoom.MDZ_Out);
			// Two steps out after one step in end below the starting zoom.
			d.Zoom(MDZoom.MDZ_Out);
			Assert.True(md.ZoomFactor < prima);
			// Zooming out stops at the smallest step, with the sheet still in view.
			for (int i = 0; i < 8; i++) d.Zoom(MDZoom.MDZ_Out);
			Assert.True(md.ZoomFactor >= ProgramHub.FattoreZoom - 0.001, md.ZoomFactor.ToString());
		}
	}
}
