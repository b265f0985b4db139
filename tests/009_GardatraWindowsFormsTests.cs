using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using Xunit;

namespace Gardatra.Windows.Forms.Tests
{
	/// <summary>
	/// Windows Forms under Mono needs an X display: where none is set, an Xvfb of the test run's
	/// own is started (and ended with the process).
	/// </summary>
	internal static class TestDisplay
	{
		private static Process xvfb;

		public static void Ensure()
		{
			lock (typeof(TestDisplay))
			{
				if (Environment.OSVersion.Platform != PlatformID.Unix || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) || xvfb != null)
					return;
				int number = 90 + Process.GetCurrentProcess().Id % 500;
				ProcessStartInfo info = new ProcessStartInfo("Xvfb", ":" + number + " -nolisten tcp -terminate");
				info.UseShellExecute = false;
				xvfb = Process.Start(info);
				AppDomain.CurrentDomain.ProcessExit += delegate { try { xvfb.Kill(); } catch { } };
				for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + number); i++)
					Thread.Sleep(50);
				Environment.SetEnvironmentVariable("DISPLAY", ":" + number);
			}
		}

		/// <summary>
		/// Runs the actions one by one from the message loop of a modal dialog, on the dialog that
		/// is open at that time.
		/// </summary>
		public static System.Windows.Forms.Timer Drive(params Action<Form>[] actions)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			int next = 0;
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
				if (form == null || !form.Visible || next >= actions.Length)
					return;
				actions[next++](form);
			};
			timer.Start();
			return timer;
		}

		public static Button FindButton(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text.Replace("&", "").Contains(text))
					return (Button)control;
			}
			return null;
		}
	}

	public class WizardTests
	{
		private class Page : WizardControl
		{
			private readonly string name;
			private readonly ArrayList log;
			public bool RefuseNextOnce;

			public Page(string name, ArrayList log)
			{
				this.name = name;
				this.log = log;
			}

			protected override void OnUpdateControls(WizardStateBagEventArgs e)
			{
				base.OnUpdateControls(e);
				log.Add(name);
			}

			protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
			{
				base.OnUpdateStateBag(e);
				e.StateBag[name] = log.Count;
			}

			protected override void OnNext(WizardCancelStateBagEventArgs e)
			{
				base.OnNext(e);
				e.Cancel = RefuseNextOnce;
				RefuseNextOnce = false;
			}
		}

		[Fact]
		public void StepsFollowNextBackAndFinishAndShareTheStateBag()
		{
			TestDisplay.Ensure();
			ArrayList log = new ArrayList();
			Page a = new Page("A", log), b = new Page("B", log), c = new Page("C", log);
			b.RefuseNextOnce = true;
			WizardStep sa = new WizardStep(a, WizardButtons.Welcome);
			WizardStep sb = new WizardStep(b, WizardButtons.Standard);
			WizardStep sc = new WizardStep(c, WizardButtons.ProceedAndFinish);
			sa.Next = sb; sb.Previous = sa; sb.Next = sc; sc.Previous = sb;
			Wizard wizard = new Wizard();
			wizard.Steps.Add(sa); wizard.Steps.Add(sb); wizard.Steps.Add(sc);
			object finishA = null; bool finishHasC = false;
			wizard.Finish += delegate(object sender, WizardEventArgs e) { finishA = e.StateBag["A"]; finishHasC = e.StateBag.Contains("C"); };

			Action<Form> next = delegate(Form f) { TestDisplay.FindButton(f, "Next").PerformClick(); };
			Action<Form> back = delegate(Form f) { TestDisplay.FindButton(f, "Back").PerformClick(); };
			Action<Form> finish = delegate(Form f) { TestDisplay.FindButton(f, "Finish").PerformClick(); };
			using (System.Windows.Forms.Timer timer = TestDisplay.Drive(next, back, next, next, next, finish))
			{
				Assert.Equal(DialogResult.OK, wizard.Show(null));
			}

			// Back returns to A; the first Next on B is refused and keeps B; the next one reaches C.
			// A's value is the one saved when A was left the second time.
			Assert.Equal(new object[] { "A", "B", "A", "B", "C" }, log.ToArray());
			Assert.Equal(3, finishA);
			Assert.True(finishHasC);
			Assert.Throws<InvalidOperationException>(delegate { object bag = wizard.StateBag; });
		}
	}

	public class PropertyDialogTests
	{
		private class SheetBase : IPropertySheet
		{
			public virtual string Title { get { return GetType().Name; } }
			public Size MinimumSize { get { return new Size(100, 100); } }
			public virtual int Priority { get { return 0; } }
			public bool Initialize(object value) { return true; }
			public void Attach(TabPage page) { page.Controls.Add(new Label()); }
			public void ApplyChanges() { }
			public void ShowHelp(IWin32Window owner) { }
			public event EventHandler Modified;
			public void Dispose() { }
		}

		private class TextSheet : SheetBase
		{
			public static bool Match(object value) { return value is string; }
		}

		private class FirstTextSheet : SheetBase
		{
			public override int Priority { get { return 5; } }
			public static bool Match(object value) { return value is string; }
		}

		private class NumberSheet : SheetBase
		{
			public static bool Match(object value) { return value is int; }
		}

		[Fact]
		public void ShowsOnlyTheSheetsWhoseMatchAcceptsTheValueHighestPriorityFirst()
		{
			TestDisplay.Ensure();
			// The test host is the entry assembly here, so the sheets of this assembly are added
			// to what PropertyDialog found by itself.
			foreach (Type type in new Type[] { typeof(TextSheet), typeof(FirstTextSheet), typeof(NumberSheet) })
			{
				PropertyDialog.Types[type] = type.GetMethod("Match");
			}

			string[] titles = null;
			using (System.Windows.Forms.Timer timer = TestDisplay.Drive(delegate(Form f)
			{
				TabControl tabs = (TabControl)f.Controls.Find("tabs", true)[0];
				titles = new string[tabs.TabCount];
				for (int i = 0; i < tabs.TabCount; i++)
					titles[i] = tabs.TabPages[i].Text;
				f.Close();
			}))
			{
				PropertyDialog.Show(null, "text");
			}

			Assert.Equal(new string[] { "FirstTextSheet", "TextSheet" }, titles);
			Assert.Equal(DialogResult.Abort, PropertyDialog.Show(null, 1.5));
		}
	}
}
