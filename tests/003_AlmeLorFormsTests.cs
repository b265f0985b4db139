using System;
using System.IO;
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
				using (Timer timer = TestDisplay.Drive(removeFirstThenAdd, typePixel, ok))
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
}
