using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlmeLor.Client.Forms;
using Gardatra.Windows.Forms.Tests;
using Xunit;

namespace AlmeLor.Client.Forms.Tests
{
	public class BadPixelsEditorFormTests
	{
		private static void Click(Form form, string name)
		{
			((Button)form.Controls.Find(name, true)[0]).PerformClick();
		}

		/// <summary>
		/// The raw settings edit the bad pixels file: a pixel removed and one added through the
		/// pixel dialog are saved on OK, and the file's comment stays.
		/// </summary>
		[Fact]
		public void RemoveAndAddAreSavedAndCommentsKept()
		{
			TestDisplay.Ensure();
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "# camera one\n  10   20 0\n  30   40 0\n");
			try
			{
				Action<Form> removeFirstThenAdd = delegate(Form f)
				{
					((ListBox)f.Controls[0]).SelectedIndex = 0;
					TestDisplay.FindButton(f, "Remove").PerformClick();
					// The pixel dialog is opened from the message loop, so the driving timer keeps ticking.
					f.BeginInvoke(new MethodInvoker(TestDisplay.FindButton(f, "Add").PerformClick));
				};
				Action<Form> typePixel = delegate(Form f)
				{
					f.Controls.Find("columnText", true)[0].Text = "5";
					f.Controls.Find("rowText", true)[0].Text = "6";
					Click(f, "okButton");
				};
				Action<Form> ok = delegate(Form f) { TestDisplay.FindButton(f, "OK").PerformClick(); };
				using (BadPixelsEditorForm editor = new BadPixelsEditorForm(path))
				using (System.Windows.Forms.Timer timer = TestDisplay.Drive(removeFirstThenAdd, typePixel, ok))
				{
					Assert.Equal(DialogResult.OK, editor.ShowDialog());
				}

				string[] lines = File.ReadAllText(path).Split('\n');
				Assert.Equal("# camera one", lines[0]);
				Assert.StartsWith("  30   40 ", lines[1]);
				Assert.StartsWith("   5    6 ", lines[2]);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}

	public class WaitingFormTests
	{
		/// <summary>
		/// Long tasks run off the window's thread behind the waiting dialog: OK when the work ends,
		/// and its failure reaches the caller.
		/// </summary>
		[Fact]
		public void WorkRunsAwayFromTheDialogAndItsFailureIsRethrown()
		{
			TestDisplay.Ensure();
			int uiThread = Thread.CurrentThread.ManagedThreadId;
			int workThread = uiThread;
			AlmeLor.Data.VoidDelegate work = delegate { workThread = Thread.CurrentThread.ManagedThreadId; };
			Assert.Equal(DialogResult.OK, WaitingForm.Show(null, work, null, "Working", false));
			Assert.NotEqual(uiThread, workThread);

			AlmeLor.Data.VoidDelegate failing = delegate { throw new IOException("disk"); };
			TargetInvocationException error = Assert.Throws<TargetInvocationException>(delegate { WaitingForm.Show(null, failing, null, "Working", false); });
			Assert.IsType<IOException>(error.InnerException);
		}
	}
}
