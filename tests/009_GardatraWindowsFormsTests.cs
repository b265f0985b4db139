using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using Xunit;

// Windows Forms under Mono serves one thread's windows at a time: the tests run one after the
// other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gardatra.Windows.Forms.Tests
{
	/// <summary>
	/// Windows Forms under Mono needs an X display: where none is set, an Xvfb of the test run's
	/// own is started (and ended after the process). Call Ensure before any control is made.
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
				while (File.Exists("/tmp/.X" + number + "-lock"))
					number++;
				// The shell ends the server once this process is gone, however it ends.
				ProcessStartInfo info = new ProcessStartInfo("sh", "-c \"Xvfb :" + number + " -nolisten tcp & x=$!; while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; kill $x\"");
				info.UseShellExecute = false;
				xvfb = Process.Start(info);
				for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + number); i++)
					Thread.Sleep(50);
				Environment.SetEnvironmentVariable("DISPLAY", ":" + number);
			}
		}

		/// <summary>
		/// Runs the actions one by one from the message loop of a modal dialog, on the dialog that
		/// this thread has open at that time.
		/// </summary>
		public static System.Windows.Forms.Timer Drive(params Action<Form>[] actions)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			int next = 0;
			Form seen = null;
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The newest visible dialog of this thread: tests of other classes may run theirs
				// at the same time.
				Form form = null;
				for (int i = Application.OpenForms.Count - 1; i >= 0 && form == null; i--)
				{
					if (!Application.OpenForms[i].InvokeRequired && Application.OpenForms[i].Visible)
						form = Application.OpenForms[i];
				}
				// A dialog is acted on from the tick after the one that first saw it, once it has
				// loaded.
				if (form == null || form != seen || next >= actions.Length)
				{
					seen = form;
					return;
				}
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

	[Collection("Modal dialogs")]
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

		/// <summary>
		/// A wizard left with no step ends through Finish, with no step, as the setup's update
		/// relies on to start the program again.
		/// </summary>
		[Fact]
		public void WizardLeftWithNoStepEndsAsFinished()
		{
			TestDisplay.Ensure();
			WizardStep step = new WizardStep(new Page("A", new ArrayList()), WizardButtons.Finish);
			Wizard wizard = new Wizard();
			wizard.Steps.Add(step);
			bool finishedWithNoStep = false;
			wizard.Finish += delegate(object sender, WizardEventArgs e) { finishedWithNoStep = e.Step == null; };

			// Were the dialog still open after the step is gone, the second action would finish it.
			Action<Form> leave = delegate(Form f) { wizard.CurrentStep = null; };
			Action<Form> finish = delegate(Form f) { wizard.CurrentStep = step; TestDisplay.FindButton(f, "Finish").PerformClick(); };
			using (System.Windows.Forms.Timer timer = TestDisplay.Drive(leave, finish))
			{
				Assert.Equal(DialogResult.OK, wizard.Show(null));
			}
			Assert.True(finishedWithNoStep);
		}

		/// <summary>
		/// A wizard cancelled on its second step starts at its first step when it is shown again,
		/// and its second step shows again, as the manage-groups link of the groups page shows
		/// its wizard once per click.
		/// </summary>
		[Fact]
		public void WizardShownAgainStartsAtItsFirstStep()
		{
			TestDisplay.Ensure();
			ArrayList log = new ArrayList();
			Page a = new Page("A", log), b = new Page("B", log);
			WizardStep sa = new WizardStep(a, WizardButtons.Welcome);
			WizardStep sb = new WizardStep(b, WizardButtons.Standard);
			sa.Next = sb; sb.Previous = sa;
			Wizard wizard = new Wizard();
			wizard.Steps.Add(sa); wizard.Steps.Add(sb);
			Exception error = null;
			wizard.Error += delegate(object sender, WizardErrorEventArgs e) { error = e.Error; };

			Action<Form> next = delegate(Form f) { TestDisplay.FindButton(f, "Next").PerformClick(); };
			Action<Form> cancel = delegate(Form f) { TestDisplay.FindButton(f, "Cancel").PerformClick(); };
			// The second run is left with no step, which ends it whatever buttons it shows.
			Action<Form> leave = delegate(Form f) { wizard.CurrentStep = null; };
			using (System.Windows.Forms.Timer timer = TestDisplay.Drive(next, cancel))
			{
				Assert.Equal(DialogResult.Cancel, wizard.Show(null));
			}
			using (System.Windows.Forms.Timer timer = TestDisplay.Drive(next, leave))
			{
				wizard.Show(null);
			}

			Assert.Equal(new object[] { "A", "B", "A", "B" }, log.ToArray());
			Assert.Null(error);
		}
	}

	[Collection("Modal dialogs")]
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

	public class PictureViewTests
	{
		/// <summary>
		/// A layout with a size wraps the items into as many columns as fit, and a point finds the
		/// item drawn there: none past the last item.
		/// </summary>
		[Fact]
		public void ItemsWrapIntoTheColumnsThatFitAndAPointFindsItsItem()
		{
			TestDisplay.Ensure();
			using (PictureSelectView view = new PictureSelectView())
			{
				view.ThumbnailSize = new Size(64, 64);
				view.Padding = new Size(10, 10);
				PictureSelectViewItem[] items = new PictureSelectViewItem[5];
				for (int i = 0; i < items.Length; i++)
				{
					items[i] = new PictureSelectViewItem();
					view.Items.Add(items[i]);
				}
				// Columns of 64 + 2 * 10 px, rows of 64 + 2 * 10 + 16 px for the caption + 32 px for the shade.
				view.Size = new Size(3 * 84 + 20, 300);
				view.PerformLayout();

				Assert.Same(items[1], view.GetItemAt(new Point(84 + 40, 40)));
				Assert.Same(items[4], view.GetItemAt(new Point(84 + 40, 132 + 40)));
				Assert.Null(view.GetItemAt(new Point(2 * 84 + 40, 132 + 40)));
			}
		}

		/// <summary>
		/// An item's image is drawn in its frame: the background leaves the image area out, and
		/// under Mono the foreground paints with the same Graphics.
		/// </summary>
		[Fact]
		public void AnItemIsDrawnWithItsImage()
		{
			TestDisplay.Ensure();
			using (PictureSelectView view = new PictureSelectView())
			using (Bitmap image = new Bitmap(64, 48))
			using (Bitmap shot = new Bitmap(200, 200))
			{
				using (Graphics g = Graphics.FromImage(image))
					g.Clear(Color.Red);
				view.ThumbnailSize = new Size(64, 64);
				view.Padding = new Size(10, 10);
				PictureSelectViewItem item = new PictureSelectViewItem();
				item.Image = image;
				view.Items.Add(item);
				item.Enabled = true;
				view.Size = shot.Size;
				view.PerformLayout();

				view.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
				Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(10 + 32, 10 + 32).ToArgb());
			}
		}
	}

	[Collection("Modal dialogs")]
	public class SendMailDialogTests
	{
		/// <summary>
		/// Photos e-mailed through the mail dialog reach the user's mail client as one message:
		/// subject, text, recipient and each file attached under its title.
		/// </summary>
		[Fact]
		public void TheMailClientGetsOneMessageWithTheAttachments()
		{
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			byte[] photo = new byte[] { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };
			File.WriteAllBytes(Path.Combine(folder, "photo one.jpg"), photo);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			try
			{
				Assert.True(SendMailDialog.IsAvailable);
				using (SendMailDialog mail = new SendMailDialog())
				{
					mail.Subject = "Photos of Lisbon";
					mail.Body = "\n\nphoto one.jpg";
					mail.Recipients.Add("Ann <ann@example.com>");
					mail.Attachments.Add(Path.Combine(folder, "photo one.jpg"));
					Assert.Equal(DialogResult.OK, mail.Show(null));
				}

				string[] sent = Directory.GetFiles(Path.Combine(folder, "Outbox"), "*.eml");
				Assert.Single(sent);
				string message = File.ReadAllText(sent[0]);
				Assert.Contains("Subject: Photos of Lisbon\r\n", message);
				Assert.Contains("To: Ann <ann@example.com>\r\n", message);
				Assert.Contains("filename=\"Photo One.Jpg\"", message);
				Assert.Contains(Convert.ToBase64String(photo), message);
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				Directory.Delete(folder, true);
			}
		}
	}

	public class MainFormTests
	{
		private class TrayForm : MainForm
		{
			public FormWindowState LoadState = (FormWindowState)(-1);
			public int MinimizedWhileShown;

			/// <summary>Started as the client starts minimized: state set, handle made, not shown.</summary>
			public TrayForm()
			{
				MinimizeToSystray = true;
				WindowState = FormWindowState.Minimized;
				CreateHandle();
			}

			protected override void OnLoad(EventArgs e)
			{
				LoadState = WindowState;
				base.OnLoad(e);
			}

			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged(e);
				if (Visible && WindowState == FormWindowState.Minimized)
					MinimizedWhileShown++;
			}
		}

		/// <summary>
		/// Restoring a main form started minimized to the tray loads it while still minimized (the
		/// client readies its trees for a later show then), does not report it minimized again while
		/// it is being shown, and leaves it shown.
		/// </summary>
		[Fact]
		public void RestoringAMinimizedStartLoadsItMinimizedAndShowsIt()
		{
			TestDisplay.Ensure();
			using (TrayForm form = new TrayForm())
			{
				form.Restore();
				Application.DoEvents();

				Assert.Equal(FormWindowState.Minimized, form.LoadState);
				Assert.Equal(0, form.MinimizedWhileShown);
				Assert.True(form.Visible);
				Assert.NotEqual(FormWindowState.Minimized, form.WindowState);
			}
		}
	}

	public class BalloonFormTests
	{
		/// <summary>
		/// A balloon's Region has an area, so its body, outline and close box paint.
		/// </summary>
		[Fact]
		public void TheRegionCoversTheBody()
		{
			TestDisplay.Ensure();
			using (BalloonForm balloon = new BalloonForm())
			{
				balloon.Size = new Size(240, 120);
				using (Graphics graphics = balloon.CreateGraphics())
					Assert.False(balloon.Region.IsEmpty(graphics));
			}
		}

		/// <summary>
		/// Shows a balloon with the stem direction at the target and tells whether the screen point,
		/// which lies outside the balloon's body, is inside its stem.
		/// </summary>
		private static bool StemCovers(StemDirection direction, Rectangle target, Point point)
		{
			TestDisplay.Ensure();
			using (BalloonForm balloon = new BalloonForm())
			{
				balloon.Size = new Size(240, 120);
				balloon.StemDirection = direction;
				balloon.Show(target);
				Assert.Equal(direction, balloon.StemDirection);
				return balloon.Region.IsVisible(point.X - balloon.Left, point.Y - balloon.Top);
			}
		}

		/// <summary>
		/// A top-centre stem points at the middle of the target's bottom edge; a left-bottom or
		/// right-bottom stem points at the target's side near its bottom, as a left-top or
		/// right-top stem points at it near its top.
		/// </summary>
		[Fact]
		public void EachStemPointsAtItsPlaceOnTheTarget()
		{
			Rectangle target = new Rectangle(400, 300, 100, 40);
			Assert.True(StemCovers(StemDirection.TopCenterLeft, target, new Point(450 - 2, 340 + 5)));
			// The stem tip is roundSize + stemDistance (10) above the target's bottom.
			Assert.True(StemCovers(StemDirection.LeftBottom, target, new Point(500 + 5, 340 - 10 - 2)));
			Assert.True(StemCovers(StemDirection.RightBottom, target, new Point(400 - 5, 340 - 10 - 2)));
		}
	}

	public class FirewallConfigurationPanelTests
	{
		private static Control Panel(FirewallConfigurationPanel panel, string name)
		{
			return (Control)typeof(FirewallConfigurationPanel).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
		}

		/// <summary>
		/// The Windows Firewall manager's firewall (SP2) takes program permissions and gets the
		/// application panel; the older sharing firewall takes port mappings and gets the endpoint
		/// panel, where a new port saved over a translated mapping (8000 to 5000) is the port the
		/// mapping forwards to, so the permission shows again on reload.
		/// </summary>
		[Fact]
		public void EachFirewallGetsThePanelOfItsPermissions()
		{
			TestDisplay.Ensure();
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(folder, "ComHosts"));
			// The sharing stand-in names a connection after the MD5 of its interface's name.
			byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()[0].Name));
			string connection = new Guid(hash).ToString("B");
			File.WriteAllText(Path.Combine(folder, "ComHosts/sharing.txt"), "firewall\t" + connection + "\nmap\t" + connection + "\tGardatraTest\t6\t8000\t5000\tTrue\n");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			try
			{
				using (Form form = new Form())
				{
					FirewallConfigurationPanel panel = new FirewallConfigurationPanel();
					panel.PermissionName = "GardatraTest";
					panel.ListenPort = panel.PublicPort = 5000;
					form.Controls.Add(panel);
					form.Show();

					panel.LoadSettings(Gardatra.Net.Configuration.FirewallConfiguration.FromType(Gardatra.Net.Configuration.FirewallType.InternetConnectionFirewallSP2));
					Assert.True(Panel(panel, "panelFirewallICF2").Visible);
					Assert.False(Panel(panel, "panelFirewallICF1").Visible);

					panel.LoadSettings(Gardatra.Net.Configuration.FirewallConfiguration.FromType(Gardatra.Net.Configuration.FirewallType.InternetConnectionFirewall));
					Assert.True(Panel(panel, "panelFirewallICF1").Visible);
					Assert.False(Panel(panel, "panelFirewallICF2").Visible);

					Panel(panel, "textFirewallICF1InternalPort").Text = "6000";
					panel.SaveSettings(Gardatra.Net.Configuration.FirewallConfiguration.FromType(Gardatra.Net.Configuration.FirewallType.InternetConnectionFirewall));
					panel.LoadSettings(Gardatra.Net.Configuration.FirewallConfiguration.FromType(Gardatra.Net.Configuration.FirewallType.InternetConnectionFirewall));
					Assert.True(((CheckBox)Panel(panel, "checkFirewallICF1")).Checked);
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				Directory.Delete(folder, true);
			}
		}
	}
}
