using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hitori.Tests
{
	/// <summary>
	/// Drives the program's forms as a player would, and puts back the trial key, settings and
	/// highscores that a test changes.
	/// </summary>
	public abstract class Ui : IDisposable
	{
		protected const string Settings = @"\Program Files\Hitori\settings.txt";
		protected const string Scores = @"\Program Files\Hitori\highscore.txt";
		private readonly string openAction = Registry.ClassesRoot.OpenSubKey("jbhit")?.GetValue("OpenAction") as string;
		private readonly byte[] settings = File.Exists(Settings) ? File.ReadAllBytes(Settings) : null;
		private readonly byte[] scores = File.Exists(Scores) ? File.ReadAllBytes(Scores) : null;

		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				f.Dispose();
			SetTrialStart(openAction);
			Restore(Settings, settings);
			Restore(Scores, scores);
		}

		private static void Restore(string path, byte[] data)
		{
			if (data == null && File.Exists(path))
				File.Delete(path);
			else if (data != null)
				File.WriteAllBytes(path, data);
		}

		/// <summary>
		/// null removes the key, so the next start is the first.
		/// </summary>
		protected static void SetTrialStart(string openAction)
		{
			Registry.ClassesRoot.DeleteSubKeyTree("jbhit", false);
			if (openAction != null)
				Registry.ClassesRoot.CreateSubKey("jbhit").SetValue("OpenAction", openAction);
		}

		protected static string DaysAgo(double days)
		{
			return DateTime.Now.AddDays(-days).Ticks.ToString();
		}

		/// <summary>
		/// Answers the next modal form that opens from a timer, so that a modal call can return; the
		/// returned array holds that form's text once it was answered.
		/// </summary>
		protected static string[] Answer(Action<Form> answer)
		{
			var seen = new string[1];
			var before = Application.OpenForms.Cast<Form>().ToList();
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !before.Contains(x) && x.Modal && x.Visible);
				if (f == null)
					return;
				timer.Stop();
				seen[0] = f.GetType().Name + ": " + TextOf(f);
				answer(f);
			};
			timer.Start();
			return seen;
		}

		/// <summary>
		/// Accepts a dialog: its OK, Yes, Open or Save button, or its close box where it has none.
		/// </summary>
		protected static void Ok(Form f)
		{
			Press(f, "OK", "Yes", "Open", "Save");
		}

		protected static void Press(Form f, params string[] texts)
		{
			Button b = f.Controls.OfType<Button>().FirstOrDefault(x => texts.Contains(x.Text));
			if (b != null)
				b.PerformClick();
			else
				f.Close();
		}

		/// <summary>
		/// The form's texts, with a message box's own text, which it keeps in no control.
		/// </summary>
		protected static string TextOf(Control c)
		{
			FieldInfo msg = c.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			string own = msg != null ? (string)msg.GetValue(c) : c.Text;
			return own + " " + string.Join(" ", c.Controls.Cast<Control>().Select(TextOf));
		}

		/// <summary>
		/// Starts Form1 as the program does, behind the trial: a trial begun a day ago, whose
		/// message is answered.
		/// </summary>
		protected static Form1 Start()
		{
			SetTrialStart(DaysAgo(1));
			var f = new Form1();
			Answer(Ok);
			f.Show();
			Application.DoEvents();
			return f;
		}

		/// <summary>
		/// Runs Form1 as Main does, on a thread of its own, and tells whether the program ended.
		/// before runs on that thread first, to answer the dialogs.
		/// </summary>
		protected static bool RunsToItsEnd(Action<Form1> before)
		{
			ExceptionDispatchInfo error = null;
			var thread = new Thread(() =>
			{
				try
				{
					var f = new Form1();
					before(f);
					Application.Run(f);
				}
				catch (Exception e)
				{
					error = ExceptionDispatchInfo.Capture(e);
				}
			});
			thread.Start();
			bool ended = thread.Join(TimeSpan.FromSeconds(30));
			error?.Throw();
			return ended;
		}

		protected static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}

		protected static void Set(object o, string name, object value)
		{
			o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
		}

		protected static void Menu(Form1 f, string item)
		{
			Get<MenuItem>(f, item).PerformClick();
		}

		protected static void Click(CellPanel cell)
		{
			Call(cell, "OnClick", EventArgs.Empty);
		}

		/// <summary>
		/// Calls a handler or method of the program that no public member reaches.
		/// </summary>
		protected static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
		}

		protected static CellPanel[] Cells(Form1 f)
		{
			return f.Controls.OfType<CellPanel>().ToArray();
		}
	}
}
