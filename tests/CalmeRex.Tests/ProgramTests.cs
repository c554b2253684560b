/*
 * Starts the program once for a whole test collection, on a fresh temporary user-data folder
 * seeded with preferences and printer margins, and checks that the main window comes up with its
 * panels and menu. Every test class marked with the "program" collection is handed the same
 * ProgramFixture, and the assembly attribute turns off parallel runs, so those classes use the one
 * window in turn. Aperto puts a script named xdg-open at the front of PATH so that a test can read
 * back what the program asked the system to open. All walks the control tree so tests can find
 * controls by type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalmeRex.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalmeRex.Tests
{
	/// <summary>
	/// Starts the program as Program.Main does, on prepared user data, once for the tests that
	/// need the main window and its panels.
	/// </summary>
	public class ProgramFixture : IDisposable
	{
		public readonly MainForm Form;
		public readonly string UserData;

		public ProgramFixture()
		{
			// A GUID in the folder name keeps each run's user data apart from any other run's.
			UserData = Path.Combine(Path.GetTempPath(), "calmerex-user-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(UserData);
			// Written before the window is made, so the start reads known settings: English, grid
			// shown, and both autosave and background save off.
			File.WriteAllText(Path.Combine(UserData, "Data.Preferences.xml"),
				"<Preferences><NomeUtente>tester</NomeUtente><LogoAzienda></LogoAzienda><Lingua>en</Lingua><ModoCursore>MDP_Select</ModoCursore>" +
				"<GrigliaVisibile>True</GrigliaVisibile><FontDesignazioni>Arial; 8.25pt</FontDesignazioni><FontDisegno>Arial; 8.25pt</FontDisegno>" +
				"<PathApri>" + UserData + "</PathApri><PathSalva>" + UserData + "</PathSalva><SalvaAuto>False</SalvaAuto><SalvaBackground>False</SalvaBackground>" +
				"<AutoSaveTime>10</AutoSaveTime></Preferences>");
			// Small margins to start with; the printing tests overwrite this file and put it back
			// afterwards.
			File.WriteAllText(Path.Combine(UserData, "Data.Printer.xml"),
				"<Printer><AreaUtile superiore=\"5\" sinistro=\"5\" inferiore=\"5\" destro=\"5\" orizzontale=\"10\" verticale=\"10\"/></Printer>");

			// The paths are set before MainForm is built, so anything written during start-up,
			// such as the UserSymbols folder checked below, lands in the temporary folder.
			ProgramHub.PathEseguibile = Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location);
			ProgramHub.PathApplicationData = UserData;
			ProgramHub.PathUserData = UserData;
			Ui.Watch();
			Form = new MainForm(new string[0]);
			Form.Show();
			// Lets the shown window handle its pending messages before the first test touches it.
			Application.DoEvents();
		}

		/// <summary>
		/// Runs the action and returns what it gave the system's opener (xdg-open), which a stand-in
		/// first on the PATH records; null when nothing was opened.
		/// </summary>
		public string Aperto(Action azione)
		{
			string bin = Path.Combine(UserData, "bin");
			string opened = Path.Combine(bin, "opened.txt");
			if (!Directory.Exists(bin))
			{
				Directory.CreateDirectory(bin);
				// The script writes to a ".new" file and then renames it, so the polling loop
				// never reads a half-written record.
				File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + ".new && mv " + opened + ".new " + opened + "\n");
				System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
				Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
			}
			// Removes any earlier record so that only this action's opening counts.
			File.Delete(opened);
			azione();
			// The opener may run after the action returns, so this polls for up to 150 × 100 ms =
			// 15 s; if nothing appears in that time, the method returns null.
			for (int i = 0; i < 150 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
			return File.Exists(opened) ? File.ReadAllText(opened).Trim() : null;
		}

		/// <summary>
		/// Depth-first and pre-order: each child comes before its own descendants, and the root
		/// control itself is not included.
		/// </summary>
		public static IEnumerable<Control> All(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child;
				foreach (Control d in All(child))
					yield return d;
			}
		}

		public void Dispose()
		{
			// The exit asks whether to save an open project: not this time.
			if (ProgramHub.ProgettoCorrente != null)
				Ui.Answer(DialogResult.No);
			Form.Close();
			Form.Dispose();
		}
	}

	[CollectionDefinition("program")]
	public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

	[Collection("program")]
	public class ProgramTests
	{
		private readonly ProgramFixture program;

		public ProgramTests(ProgramFixture program) { this.program = program; }

		[Fact]
		public void The_program_starts_with_its_menus_and_five_docked_panels()
		{
			// The docked panels appear as tab pages, so their titles are read from the tab texts.
			string[] tabs = ProgramFixture.All(program.Form).OfType<TabPage>().Select(p => p.Text).ToArray();
			foreach (string panel in new[] { "Commands", "Symbols", "Properties", "Project", "Layers" })
				Assert.Contains(panel, tabs);

			MenuStrip menu = ProgramFixture.All(program.Form).OfType<MenuStrip>().First();
			Assert.Equal("File", menu.Items[0].Text);
			Assert.True(Directory.Exists(Path.Combine(program.UserData, "UserSymbols")), "the user symbol folder is made");
		}
	}
}
