// Runs the NUnit 2.6 console runner on this assembly, in this process and on this thread, so
// that Application.ExecutablePath is this exe, with the word lists beside it.
using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace MinoVia.Tests
{
	public class TestMain
	{
		[STAThread]
		public static int Main(string[] args)
		{
			// Runs NUnit in this process with no separate domain, thread or shadow copy, so the
			// tests share this thread and its message loop; rc is the runner's own exit code.
			int rc = NUnit.ConsoleRunner.Runner.Main(new string[] { Assembly.GetExecutingAssembly().Location, "-nologo", "-domain:None", "-nothread", "-noshadow" });
			XmlElement r = null;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load("TestResult.xml");
				r = doc.DocumentElement;
			}
			catch (Exception)
			{
				// If the result file cannot be read, a zero code is turned into 1 so the run never
				// looks passed.
				return rc == 0 ? 1 : rc;
			}
			// Errors count as failures, and inconclusive tests are neither passed nor failed:
			// total 10, failures 1, errors 1, inconclusive 2 prints "6 passed, 2 failed".
			int iFailed = int.Parse(r.GetAttribute("failures")) + int.Parse(r.GetAttribute("errors"));
			Console.WriteLine("{0} passed, {1} failed", int.Parse(r.GetAttribute("total")) - iFailed - int.Parse(r.GetAttribute("inconclusive")), iFailed);
			return rc;
		}
	}

	/// <summary>
	/// Drives the forms as a player would: pumps their messages, clicks their controls, and
	/// answers any modal window (a MessageBox or GameSummary), noting what it said.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Text of each modal window CloseModals answered, in order; Answer is the result it gives
		/// them.
		/// </summary>
		public static ArrayList Modals = new ArrayList();
		public static DialogResult Answer = DialogResult.OK;
		static System.Windows.Forms.Timer timer;

		public static void Reset()
		{
			Modals.Clear();
			Answer = DialogResult.OK;
			// The timer is made once and keeps running across Resets; being a Forms timer, it
			// ticks only while messages are pumped.
			if (timer == null)
			{
				timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				timer.Tick += new EventHandler(CloseModals);
				timer.Start();
			}
		}

		public static void CloseAll()
		{
			Form[] forms = OpenForms();
			foreach (Form f in forms)
				if (!f.IsDisposed) f.Close();
			Pump(200);
		}

		static Form[] OpenForms()
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			((ICollection)Application.OpenForms).CopyTo(forms, 0);
			return forms;
		}

		static void CloseModals(object sender, EventArgs e)
		{
			Form[] forms = OpenForms();
			foreach (Form f in forms)
			{
				// Only visible modal windows are answered; the main forms are left open.
				if (!f.Modal || !f.Visible) continue;
				string sText = f.Text + ":";
				// A form type with a private msgbox_text field has that text added after its
				// title.
				FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fi != null) sText += " " + fi.GetValue(f);
				if (f is GameSummary)
					foreach (ListViewItem item in ((GameSummary)f).lvwScores.Items)
						foreach (ListViewItem.ListViewSubItem sub in item.SubItems) sText += " " + sub.Text;
				Modals.Add(sText);
				// Setting DialogResult on a modal form closes it and returns this value to its
				// caller.
				f.DialogResult = Answer;
			}
		}

		public static string AllModals()
		{
			return String.Join("|", (string[])Modals.ToArray(typeof(string)));
		}

		public static void Pump(int ms)
		{
			// Waits by wall-clock time, pumping messages every 10 ms, so timers and pending clicks
			// can run.
			DateTime dtEnd = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < dtEnd)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static Form Find(Type t)
		{
			foreach (Form f in OpenForms())
				if (f.GetType() == t && !f.IsDisposed && f.Visible) return f;
			return null;
		}

		public static void Click(Form f, string sControl)
		{
			// Calls the protected OnClick by reflection on the form's direct child of that name.
			MethodInfo m = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
			m.Invoke(f.Controls[sControl], new object[] { EventArgs.Empty });
			Pump(50);
		}

		public static object Get(object o, string sField)
		{
			return o.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public static void Call(object o, string sMethod)
		{
			o.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
		}

		// Clicks the cells at the given (x, y) pairs, one after another.
		public static void ClickCells(Game g, int[] xy)
		{
			// Pairs are read two at a time: {1, 2, 3, 4} clicks (1, 2), then (3, 4).
			for (int k = 0; k < xy.Length; k += 2)
				g.arrButtons[xy[k], xy[k + 1]].PerformClick();
			Pump(50);
		}

		public static void SetRow(Game g, int y, string sLetters)
		{
			// Letter x of the string goes to column x of row y.
			for (int x = 0; x < sLetters.Length; x++)
				g.arrButtons[x, y].Text = sLetters.Substring(x, 1);
		}
	}
}
