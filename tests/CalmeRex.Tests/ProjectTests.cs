/*
 * Exercises the project commands of ProgramHub (new, save, open, close, properties, autosave,
 * import, help and exit) along with the preferences dialog, the dock layout and the project tree,
 * all on the shared started program. Before each command, the answers for the dialogs it will show
 * are set up through Ui in the order the command shows them, and the test then asserts Ui.Done.
 * Private handlers and layout methods are called through reflection instead of through clicks.
 * Keys for the project tree are sent with xdotool on the real display, so the tree goes through
 * its own key handling.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using CalmeRex.Classes;
using Xunit;

namespace CalmeRex.Tests
{
	[Collection("program")]
	public class ProjectTests
	{
		private readonly ProgramFixture program;

		public ProjectTests(ProgramFixture program) { this.program = program; }

		/// <summary>File > New > Project with the user's answers, closing any open project without saving.</summary>
		public static Progetto NuovoProgetto(string nome, string cliente = "")
		{
			// With a project already open, the command first asks whether to save it; No closes it
			// without saving.
			if (ProgramHub.ProgettoCorrente != null)
				Ui.Answer(DialogResult.No);
			// The button to press comes first, then pairs of control name and text for the project
			// dialog.
			Ui.Fill("btnOk", "txtNomeProgetto", nome, "txtCliente", cliente);
			// An OK is set up for the message that follows the dialog.
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdNuovoProgetto();
			Assert.True(Ui.Done);
			return ProgramHub.ProgettoCorrente;
		}

		/// <summary>
		/// The .mdproj file sits in the project folder and is named after the project.
		/// </summary>
		private string MdProj(Progetto p) { return Path.Combine(p.Directory.FullName, p.Nome + ".mdproj"); }

		[Fact]
		public void New_project_writes_its_folder_and_mdproj_and_fills_the_tree()
		{
			Progetto p = NuovoProgetto("Impianto", "ACME");
			Assert.Equal("Impianto", p.Nome);
			// The folder lands under the user data because the fixture's preferences point
			// PathSalva there.
			Assert.Equal(Path.Combine(program.UserData, "Impianto"), p.Directory.FullName);
			Assert.Contains("<Cliente>ACME</Cliente>", File.ReadAllText(MdProj(p)));
			TreeView tree = Ui.All(ProgramHub.ControlloProgetto).OfType<TreeView>().First();
			Assert.Equal("Impianto", tree.Nodes[0].Text);
		}
	
		[Fact]
		public void New_project_over_an_existing_folder_asks_before_replacing_it()
		{
			string dir = Path.Combine(program.UserData, "Esistente");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "tenere.txt"), "x");
			if (ProgramHub.ProgettoCorrente != null)
				Ui.Answer(DialogResult.No);
			Ui.Fill("btnOk", "txtNomeProgetto", "Esistente");
			// The first attempt refuses to replace the existing folder, then cancels the name
			// dialog, so the folder's file must survive.
			Ui.Answer(DialogResult.No);
			Ui.Then(f => Ui.Get<Button>(f, "btnAnnulla").PerformClick());
			ProgramHub.CmdNuovoProgetto();
			Assert.True(File.Exists(Path.Combine(dir, "tenere.txt")));

			Progetto p = NuovoProgettoSostituendo("Esistente");
			Assert.False(File.Exists(Path.Combine(dir, "tenere.txt")));
			Assert.True(File.Exists(MdProj(p)));
		}

		private static Progetto NuovoProgettoSostituendo(string nome)
		{
			if (ProgramHub.ProgettoCorrente != null)
				Ui.Answer(DialogResult.No);
			Ui.Fill("btnOk", "txtNomeProgetto", nome);
			// Yes agrees to replace the existing folder, which deletes its old contents; OK
			// answers the message that follows.
			Ui.Answer(DialogResult.Yes);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdNuovoProgetto();
			Assert.True(Ui.Done);
			return ProgramHub.ProgettoCorrente;
		}

		[Fact]
		public void A_saved_project_opens_again_with_its_details()
		{
			Progetto p = NuovoProgetto("Riaperto", "Beta");
			p.Disegni.Add("Schema");
			// OK answers the message the save shows.
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaProgetto();
			string file = MdProj(p);

			// Opening another project asks about the open one; No drops it unsaved, so the project
			// below comes from the file alone.
			Ui.Answer(DialogResult.No);
			Assert.True(ProgramHub.OpenProject(file));
			Progetto q = ProgramHub.ProgettoCorrente;
			Assert.NotSame(p, q);
			Assert.Equal("Beta", q.Cliente);
			Assert.Equal(new[] { "Schema" }, q.Disegni.Cast<string>().ToArray());
			// A saved project reads back with revision "1".
			Assert.Equal("1", q.XmlEngine.Get("Revisione:value"));
			// A path that does not exist makes OpenProject return false instead of throwing.
			Assert.False(ProgramHub.OpenProject(file + ".missing"));
		}

		[Fact]
		public void Autosave_writes_the_project_silently_on_the_timer()
		{
			Progetto p = NuovoProgetto("Automatico");
			p.Note = "scritto dal timer";
			// The timer handler writes only with background save on; calling it through reflection
			// avoids waiting AutoSaveTime minutes.
			Preferenze.SalvaBackground = true;
			typeof(Progetto).GetMethod("OnTimerEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, new object[] { null, EventArgs.Empty });
			Assert.Contains("scritto dal timer", File.ReadAllText(MdProj(p)));
		}

		[Fact]
		public void Closing_a_project_asks_and_cancel_keeps_it_open()
		{
			Progetto p = NuovoProgetto("DaChiudere");
			p.Descrizione = "salvata alla chiusura";
			// Cancel at the save question makes the close return false and leaves the same project
			// current.
			Ui.Answer(DialogResult.Cancel);
			Assert.False(ProgramHub.bCmdChiudiProgetto());
			Assert.Same(p, ProgramHub.ProgettoCorrente);

			string file = MdProj(p);
			// Yes saves before closing, OK answers the following message; the description set
			// above must then be in the file.
			Ui.Answer(DialogResult.Yes);
			Ui.Answer(DialogResult.OK);
			Assert.True(ProgramHub.bCmdChiudiProgetto());
			Assert.Null(ProgramHub.ProgettoCorrente);
			Assert.Contains("salvata alla chiusura", File.ReadAllText(file));
		}

		[Fact]
		public void Project_properties_keep_client_description_and_notes()
		{
			Progetto p = NuovoProgetto("Proprieta");
			// Set up before the command, since the properties dialog is modal.
			Ui.Fill("btnOk", "txtCliente", "Gamma", "txtDescrizione", "Linea 2", "txtNote", "urgente");
			ProgramHub.CmdProprietaProgetto();
			Assert.Equal("Gamma", p.Cliente);
			Assert.Equal("Linea 2", p.Descrizione);
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdSalvaProgetto();
			Assert.Contains("<Note>urgente</Note>", File.ReadAllText(MdProj(p)));
		}

		[Fact]
		public void Preferences_are_saved_and_read_on_the_next_start()
		{
			Ui.Then(f =>
			{
				Ui.Get<TextBox>(f, "NomeUtente").Text = "Anna";
				Ui.Get<CheckBox>(f, "GrigliaVisibile").Checked = false;
				Ui.Get<ComboBox>(f, "ModoCursore").SelectedItem = "MDP_None";
				Ui.Get<NumericUpDown>(f, "AutoSaveTime").Value = 25;
				f.AcceptButton.PerformClick();
			});
			// The preferences dialog is opened through the menu handler; the action set up with
			// Ui.Then fills it in and confirms it.
			program.Form.GetType().GetMethod("menuFilePreferenze_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(program.Form, new object[] { null, EventArgs.Empty });

			// Clears the name in memory so the assertion can only pass if the value is read back
			// from the saved file.
			Preferenze.NomeUtente = "";
			Preferenze.ParsePropertiesXml();
			Assert.Equal("Anna", Preferenze.NomeUtente);
			Assert.False(Preferenze.GrigliaVisibile);
			Assert.Equal(MDPreferenzeModoCursore.MDP_None, Preferenze.ModoCursore);
			Assert.Equal(25, Preferenze.AutoSaveTime);
			// The language was not touched in the dialog, so it keeps the "en" that the fixture
			// wrote.
			Assert.Equal("en", Preferenze.Lingua);
		}

		[Fact]
		public void Help_opens_the_help_file_beside_the_program()
		{
			Assert.Equal(Path.Combine(ProgramHub.PathEseguibile, "easyscheme.chm"), program.Aperto(ProgramHub.CmdAiuto));
		}

		[Fact]
		public void The_window_layout_is_kept_at_exit_and_reset_from_the_menu()
		{
			Darwen.Windows.Forms.Controls.Docking.DockingManagerControl layout = program.Form.LayoutMD;
			var destra = layout.Panels[Darwen.Windows.Forms.Controls.Docking.DockingType.Right][0];
			var sinistra = layout.Panels[Darwen.Windows.Forms.Controls.Docking.DockingType.Left][0];
			var layer = destra.DockedControls.First(d => d.Title == "Layers");
			// Layers moves from the right dock to the left, and SaveLayout writes that arrangement
			// to Data.Docking.xml.
			layer.DockControl(0, 0, Darwen.Windows.Forms.Controls.Docking.DockingType.Left);
			program.Form.LayoutMD.GetType().GetMethod("SaveLayout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layout, null);
			string file = Path.Combine(program.UserData, "Data.Docking.xml");
			Assert.True(File.Exists(file));

			// Moving it back and then loading must bring the saved left position back.
			layer.DockControl(0, 0, Darwen.Windows.Forms.Controls.Docking.DockingType.Right);
			program.Form.LayoutMD.GetType().GetMethod("LoadLayout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layout, null);
			Assert.Contains(sinistra.DockedControls, d => d.Title == "Layers");

			// Restoring the default puts Layers on the right again and deletes the saved layout
			// file.
			program.Form.LayoutMD.GetType().GetMethod("RestoreLayout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layout, null);
			Assert.Contains(destra.DockedControls, d => d.Title == "Layers");
			Assert.False(File.Exists(file));
		}
	
		private static TreeView Albero() { return Ui.All(ProgramHub.ControlloProgetto).OfType<TreeView>().First(); }

		/// <summary>Presses the keys (xdotool's names) on the display, in the focused project tree, as a user does.</summary>
		private static void Tasto(string tasti)
		{
			// --sync waits until the window actually has focus, so the keys reach the tree and not
			// some other window.
			Xdotool("windowfocus --sync " + Albero().FindForm().Handle);
			Albero().Focus();
			Xdotool("key " + tasti);
		}

		internal static void Xdotool(string argomenti)
		{
			using (Process x = Process.Start(new ProcessStartInfo("xdotool", argomenti) { UseShellExecute = false }))
				while (!x.HasExited) Application.DoEvents();
			// A further half second of pumping for key events that arrive after xdotool has
			// exited.
			for (DateTime fine = DateTime.Now.AddSeconds(0.5); DateTime.Now < fine; ) Application.DoEvents();
		}

		[Fact]
		public void A_drawing_imported_into_the_project_is_copied_and_listed()
		{
			DrawingTests.NuovoDisegno("Sorgente", "Esterno");
			string file = Path.Combine(ProgramHub.ProgettoCorrente.Directory.FullName, "Esterno.mddraw");
			Progetto p = NuovoProgetto("Destinazione");
			// Importing copies the drawing from the other project's folder into this one and lists
			// it.
			ProgramHub.ImportIntoPrj(new FileInfo(file));
			Assert.True(File.Exists(Path.Combine(p.Directory.FullName, "Esterno.mddraw")));
			Assert.Contains("Esterno", p.Disegni.Cast<string>());
			Assert.NotNull(Albero().Nodes[0].Nodes["Disegni"].Nodes["Esterno"]);
		}

		[Fact]
		public void The_project_panel_reorders_and_deletes_drawings()
		{
			DrawingTests.NuovoDisegno("Pannello", "Primo");
			// The second drawing's dialog: name "Secondo" and the second format in the list.
			Ui.Then(f => { Ui.Get<TextBox>(f, "tbNome").Text = "Secondo"; Ui.Get<ComboBox>(f, "cbFormato").SelectedIndex = 1; Ui.Get<Button>(f, "btnOk").PerformClick(); });
			// Saving the project saves "Primo" too, whose small file never replaces a backup.
			Ui.Answer(DialogResult.OK);
			ProgramHub.CmdNuovoDisegno();
			Assert.True(Ui.Done);
			Progetto p = ProgramHub.ProgettoCorrente;
			Assert.Equal(new[] { "Primo", "Secondo" }, p.Disegni.Cast<string>().ToArray());

			Albero().SelectedNode = Albero().Nodes[0].Nodes["Disegni"].Nodes["Secondo"];
			// Shift+Up moves the selected drawing one place up, both in the tree and in the
			// project's list.
			Tasto("shift+Up");
			Assert.Equal(new[] { "Secondo", "Primo" }, p.Disegni.Cast<string>().ToArray());

			Albero().SelectedNode = Albero().Nodes[0].Nodes["Disegni"].Nodes["Primo"];
			// Yes confirms the deletion, which removes the drawing's file and its entry in the
			// saved .mdproj.
			Ui.Answer(DialogResult.Yes);
			Tasto("Delete");
			Assert.Equal(new[] { "Secondo" }, p.Disegni.Cast<string>().ToArray());
			Assert.False(File.Exists(Path.Combine(p.Directory.FullName, "Primo.mddraw")));
			Assert.DoesNotContain("Primo", File.ReadAllText(MdProj(p)));
		}
	
		[Fact]
		public void Exit_asks_to_save_then_writes_the_layout_and_printer_settings()
		{
			// The steps of MainForm.OnClosing, short of ending the application.
			Progetto p = NuovoProgetto("Uscita");
			p.Note = "salvato all'uscita";
			string file = MdProj(p);
			// Yes saves the project, and OK answers the message after the save.
			Ui.Answer(DialogResult.Yes);
			Ui.Answer(DialogResult.OK);
			// SalvaEdEsci saves and closes the project; the layout and the printer settings are
			// then written the way closing does.
			Assert.True(ProgramHub.SalvaEdEsci());
			program.Form.LayoutMD.GetType().GetMethod("SaveLayout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(program.Form.LayoutMD, null);
			ProgramHub.SalvaImpostazioniDiStampa();
			Assert.Null(ProgramHub.ProgettoCorrente);
			Assert.Contains("salvato all'uscita", File.ReadAllText(file));
			Assert.True(File.Exists(Path.Combine(program.UserData, "Data.Docking.xml")));
			Assert.Contains("AreaUtile", File.ReadAllText(Path.Combine(program.UserData, "Data.Printer.xml")));
		}
	}
}
