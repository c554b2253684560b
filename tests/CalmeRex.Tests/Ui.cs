using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace CalmeRex.Tests
{
	/// <summary>
	/// Plays the user in front of the program's modal dialogs: each queued step runs on the next
	/// dialog that shows up, from a timer on the UI thread that keeps ticking inside modal loops.
	/// </summary>
	static class Ui
	{
		private static readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
		private static Form lastForm;
		private static bool lastRunning, posted;
		private static Timer timer;
		private static Form waiting;
		private static DateTime since;
		public static readonly List<string> Seen = new List<string>();

		/// <summary>Runs the action on the next modal dialog.</summary>
		public static void Then(Action<Form> step)
		{
			Watch();
			steps.Enqueue(step);
		}

		/// <summary>Starts the timer that answers (or, unanswered, cancels) the dialogs.</summary>
		public static void Watch()
		{
			if (timer != null) return;
			timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) => Tick();
			timer.Start();
		}

		/// <summary>Answers the next message box (or dialog) with this result.</summary>
		public static void Answer(DialogResult result)
		{
			Then(f =>
			{
				// Mono's message box draws its text, which it keeps in a field.
				System.Reflection.FieldInfo testo = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				Seen.Add(f.Text + ": " + (testo != null ? testo.GetValue(f) : string.Join(" ", All(f).OfType<Label>().Select(l => l.Text))));
				f.DialogResult = result;
			});
		}

		/// <summary>Fills the named text boxes, then presses the named button.</summary>
		public static void Fill(string button, params string[] nameValues)
		{
			Then(f =>
			{
				for (int i = 0; i + 1 < nameValues.Length; i += 2)
					Get<Control>(f, nameValues[i]).Text = nameValues[i + 1];
				Get<Button>(f, button).PerformClick();
			});
		}

		/// <summary>Types the file name into the next file dialog (Mono's, with unnamed controls) and confirms it.</summary>
		public static void FileName(string name)
		{
			Then(f =>
			{
				All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
				All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
			});
		}

		private static void Tick()
		{
			if (posted) return;
			// The topmost dialog, unless the last step is still busy with it (it has opened another);
			// the program's wait dialog closes by itself.
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f == lastForm && lastRunning) && !(f is CalmeRex.Forms.ProgressForm));
			if (dialog != waiting) { waiting = dialog; since = DateTime.Now; }
			if (dialog == null) return;
			// Mono's file dialog fills its list from a worker thread; an answer before that is done hangs it.
			if (dialog.GetType().Name == "DialogForm" && (DateTime.Now - since).TotalSeconds < 2) return;
			if (steps.Count == 0)
			{
				// A dialog that no step answers is cancelled after a minute: the test fails instead of hanging.
				if ((DateTime.Now - since).TotalSeconds > 60) { Seen.Add("unanswered: " + dialog.Text); dialog.DialogResult = DialogResult.Cancel; }
				return;
			}
			since = DateTime.Now;
			Action<Form> step = steps.Dequeue();
			// A file dialog opened by a running step takes no posted calls: its step runs here.
			if (lastRunning) { step(dialog); return; }
			// Posted, so that a dialog the step opens runs its own loop outside this tick.
			posted = true;
			dialog.BeginInvoke(new Action(() =>
			{
				posted = false;
				lastForm = dialog;
				lastRunning = true;
				try { step(dialog); }
				finally { lastRunning = false; }
			}));
		}

		/// <summary>True when every queued step has run.</summary>
		public static bool Done { get { return steps.Count == 0; } }

		/// <summary>True when the control's window is shown on the X display (Mono keeps Visible for a page it left unmapped).</summary>
		public static bool Mostrato(Control c)
		{
			ProcessStartInfo info = new ProcessStartInfo("xwininfo", "-id " + c.Handle) { UseShellExecute = false, RedirectStandardOutput = true };
			using (Process p = Process.Start(info)) return p.StandardOutput.ReadToEnd().Contains("IsViewable");
		}

		public static T Get<T>(Control root, string name) where T : Control
		{
			return All(root).OfType<T>().First(c => c.Name == name);
		}

		public static IEnumerable<Control> All(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child;
				foreach (Control d in All(child))
					yield return d;
			}
		}
	}
}
