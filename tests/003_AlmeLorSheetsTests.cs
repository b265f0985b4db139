using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AlmeLor.Client.Controls.ConfigurationSheets;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using Gardatra.Windows.Forms;
using Xunit;

namespace AlmeLor.Client.Controls.Tests
{
	public class SheetsTests
	{
		private class Dialog : IConfigurationDialog
		{
			public Type Navigated;
			public ArrayList Asked = new ArrayList();
			public WebProxyConfigurationSheet Web = null;

			public IConfigurationSheet GetSheet(Type type) { Asked.Add(type); return type == typeof(WebProxyConfigurationSheet) ? (Web != null ? Web : new WebProxyConfigurationSheet()) : null; }
			public void Navigate(Type type) { Navigated = type; }
			public void ShowHelp() { }
		}

		/// <summary>
		/// The tabs the property dialog offers for a value: every property sheet of the client
		/// whose static Match takes it, as PropertyDialog finds them.
		/// </summary>
		private static string[] TabsFor(Type valueType)
		{
			object value = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(valueType);
			ArrayList names = new ArrayList();
			foreach (Type type in typeof(IConfigurationSheet).Assembly.GetTypes())
			{
				MethodInfo match = type.GetMethod("Match", BindingFlags.Public | BindingFlags.Static);
				if (type.GetInterface(typeof(IPropertySheet).Name) != null && (bool)match.Invoke(null, new object[] { value }))
					names.Add(type.Name);
			}
			names.Sort();
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>
		/// The given sheets that the client holds, sorted.
		/// </summary>
		private static string[] Sheets(params string[] names)
		{
			ArrayList held = new ArrayList();
			foreach (string name in names)
				if (typeof(IConfigurationSheet).Assembly.GetType("AlmeLor.Client.Controls.PropertySheets." + name) != null)
					held.Add(name);
			held.Sort();
			return (string[])held.ToArray(typeof(string));
		}

		[Fact]
		public void EachObjectGetsTheTabsThatMatchIt()
		{
			Assert.Equal(Sheets("IdentityAccessRightsPropertySheet", "IdentityGroupsPropertySheet", "InvitationPropertySheet"), TabsFor(typeof(PendingInvitation)));
			Assert.Equal(Sheets("InvitationPropertySheet"), TabsFor(typeof(IncomingInvitation)));
			Assert.Equal(Sheets("AuthorPropertySheet", "CameraPropertySheet", "IdentityAccessRightsPropertySheet", "IdentityGroupsPropertySheet"), TabsFor(typeof(Contact)));
			Assert.Equal(Sheets("EditablePhotoPropertySheet", "MetadataPropertySheet"), TabsFor(typeof(EditablePhotoInfo)));
			Assert.Equal(Sheets("EditableSubmissionPropertySheet", "SubmissionAccessRightsPropertySheet", "SubmissionPropertySheet"), TabsFor(typeof(EditableSubmission)));
			Assert.Contains("InvitationPropertySheet", TabsFor(typeof(PendingInvitation)));
		}

		/// <summary>
		/// The settings dialog takes every sealed sheet and hangs it under its Parent: each Parent
		/// must be one of those sheets, or the page never shows.
		/// </summary>
		[Fact]
		public void EverySettingsSheetHangsInTheTree()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Hashtable sheets = new Hashtable();
			foreach (Type type in typeof(IConfigurationSheet).Assembly.GetTypes())
				if (type.GetInterface(typeof(IConfigurationSheet).Name) != null && type.IsSealed)
					sheets[type] = Activator.CreateInstance(type);
			Assert.True(sheets.Count > 1);
			foreach (IConfigurationSheet sheet in sheets.Values)
			{
				Assert.True(sheet.Parent == null || sheets.Contains(sheet.Parent), sheet.GetType().Name);
				Assert.NotEqual(string.Empty, sheet.Category);
				sheet.Dispose();
			}
		}

		/// <summary>
		/// A section's link asks the dialog the sheet was attached to for its page.
		/// </summary>
		[Fact]
		public void SectionLinkNavigatesTheDialog()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Dialog dialog = new Dialog();
			using (Panel box = new Panel())
			using (SharingSectionSheet sheet = new SharingSectionSheet())
			{
				sheet.Attach(dialog, box, new Point(0, 0));
				Assert.Same(box, ((Control)sheet).Parent);
				typeof(SharingSectionSheet).GetMethod("wizardLink_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new object[] { null, null });
				Assert.Equal(typeof(AddPhotosConfigurationSheet), dialog.Navigated);
			}
		}

		/// <summary>
		/// Check borrows the HTTP proxy page for HTTP CONNECT with "Use the HTTP proxy settings"
		/// ticked, and not for SOCKS 5, whose own fields it checks while that box, hidden, stays
		/// ticked. The check's server name need not resolve.
		/// </summary>
		[Fact]
		public void P2PProxyCheckBorrowsTheHttpProxyForHttpConnectOnly()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Settings settings = Settings.Handler;
			int old = settings.GetInt32Value("P2PProxyMode", false);
			try
			{
				settings.SetInt32Value("P2PProxyMode", 1);
				Dialog dialog = new Dialog();
				using (Panel box = new Panel())
				using (P2PProxyConfigurationSheet sheet = new P2PProxyConfigurationSheet())
				{
					sheet.Attach(dialog, box, new Point(0, 0));
					sheet.LoadSettings();
					MethodInfo check = typeof(P2PProxyConfigurationSheet).GetMethod("buttonCheckP2PProxy_Click", BindingFlags.NonPublic | BindingFlags.Instance);
					check.Invoke(sheet, new object[] { null, EventArgs.Empty });
					Assert.Equal(typeof(WebProxyConfigurationSheet), Assert.Single(dialog.Asked));
					ComboBox type = (ComboBox)typeof(P2PProxyConfigurationSheet).GetField("listSocksType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
					type.SelectedIndex = type.FindStringExact("SOCKS 5");
					check.Invoke(sheet, new object[] { null, EventArgs.Empty });
					Assert.Single(dialog.Asked);
				}
			}
			finally
			{
				settings.SetInt32Value("P2PProxyMode", old);
				// The check's balloon has no form to close with: left open, a later test would find it.
				Form balloon = Application.OpenForms["BalloonTipForm"];
				if (balloon != null) balloon.Close();
			}
		}

		private static void SetField(object sheet, string name, object value)
		{
			object control = sheet.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
			control.GetType().GetProperty(control is TextBox ? "Text" : "Checked").SetValue(control, value, null);
		}

		/// <summary>
		/// The balloon the check shows, closed: its text.
		/// </summary>
		private static string CloseBalloon()
		{
			Form balloon = Application.OpenForms["BalloonTipForm"];
			Assert.NotNull(balloon);
			string text = balloon.Controls.Find("descriptionLabel", true)[0].Text;
			balloon.Close();
			return text;
		}

		/// <summary>
		/// A proxy host that is no host name ("a b") fails its check with a balloon: on the HTTP
		/// proxy page, and on the peer-to-peer page for HTTP CONNECT, which borrows the HTTP proxy
		/// page's host, and for SOCKS 5.
		/// </summary>
		[Fact]
		public void ProxyChecksReportAHostUriRefuses()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			// A balloon an earlier test left open would be read before the check's own.
			foreach (Form open in new ArrayList(Application.OpenForms))
				if (open.Name == "BalloonTipForm") open.Close();
			Dialog dialog = new Dialog();
			using (Panel box = new Panel())
			using (WebProxyConfigurationSheet web = new WebProxyConfigurationSheet())
			using (P2PProxyConfigurationSheet sheet = new P2PProxyConfigurationSheet())
			{
				try
				{
					dialog.Web = web;
					web.Attach(dialog, box, new Point(0, 0));
					SetField(web, "radioProxyCustom", true);
					SetField(web, "textProxyName", "a b");
					SetField(web, "textProxyPort", "8080");
					typeof(WebProxyConfigurationSheet).GetMethod("buttonCheckHTTPProxy_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(web, new object[] { null, EventArgs.Empty });
					Assert.Equal("Cannot connect to the HTTP proxy.", CloseBalloon());

					sheet.Attach(dialog, box, new Point(0, 0));
					sheet.LoadSettings();
					SetField(sheet, "radioSocksCustom", true);
					ComboBox type = (ComboBox)typeof(P2PProxyConfigurationSheet).GetField("listSocksType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
					foreach (string proxy in new string[] { "HTTP CONNECT", "SOCKS 5" })
					{
						type.SelectedIndex = type.FindStringExact(proxy);
						SetField(sheet, "checkUseHttpProxy", true);
						SetField(sheet, "textSocksName", "a b");
						SetField(sheet, "textSocksPort", "1080");
						typeof(P2PProxyConfigurationSheet).GetMethod("buttonCheckP2PProxy_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new object[] { null, EventArgs.Empty });
						Assert.StartsWith("The peer-to-peer proxy check failed: Invalid URI", CloseBalloon());
					}
					Assert.Single(dialog.Asked);
				}
				finally
				{
					Form balloon = Application.OpenForms["BalloonTipForm"];
					if (balloon != null) balloon.Close();
				}
			}
		}

		/// <summary>
		/// A page saved as it was loaded, or reset, stores what it shows: a ratio of 1.15 stays
		/// 1.15 on the image quality and RAW pages, and the add photos page's reset stores the
		/// default.
		/// </summary>
		[Fact]
		public void SavedPagesStoreWhatTheyShow()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Settings settings = Settings.Handler;
			double stretch = settings.GetDoubleValue("MaximumStretchRatio", false), red = settings.GetDoubleValue("RawRedMultiplier", false);
			bool keep = settings.GetBoolValue("KeepSubmissionEndDate", false);
			try
			{
				settings.SetDoubleValue("MaximumStretchRatio", 1.15);
				settings.SetDoubleValue("RawRedMultiplier", 1.15);
				settings.SetBoolValue("KeepSubmissionEndDate", !settings.GetBoolDefaultValue("KeepSubmissionEndDate"));
				foreach (ConfigurationSheetBase sheet in new ConfigurationSheetBase[] { new ImageQualityConfigurationSheet(), new RawConfigurationSheet(), new AddPhotosConfigurationSheet() })
				{
					sheet.LoadSettings();
					if (sheet is AddPhotosConfigurationSheet)
						typeof(AddPhotosConfigurationSheet).GetMethod("linkResetAddPhotos_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new object[] { null, null });
					sheet.SaveSettings();
					sheet.Dispose();
				}
				Assert.Equal(1.15, settings.GetDoubleValue("MaximumStretchRatio", false));
				Assert.Equal(1.15, settings.GetDoubleValue("RawRedMultiplier", false));
				Assert.Equal(settings.GetBoolDefaultValue("KeepSubmissionEndDate"), settings.GetBoolValue("KeepSubmissionEndDate", false));
			}
			finally
			{
				settings.SetDoubleValue("MaximumStretchRatio", stretch);
				settings.SetDoubleValue("RawRedMultiplier", red);
				settings.SetBoolValue("KeepSubmissionEndDate", keep);
			}
		}

		/// <summary>
		/// A sheet shows the stored value and stores the one the user picks.
		/// </summary>
		[Fact]
		public void SheetShowsAndStoresTheSetting()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Settings settings = Settings.Handler;
			int old = settings.GetInt32Value("SourceRotationMode", false);
			try
			{
				using (SourceRotationConfigurationSheet sheet = new SourceRotationConfigurationSheet())
				{
					settings.SetInt32Value("SourceRotationMode", 2);
					sheet.LoadSettings();
					RadioButton always = (RadioButton)typeof(SourceRotationConfigurationSheet).GetField("radioRotationAlways", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
					RadioButton never = (RadioButton)typeof(SourceRotationConfigurationSheet).GetField("radioRotationNever", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
					Assert.True(always.Checked);
					never.Checked = true;
					sheet.SaveSettings();
					Assert.Equal(0, settings.GetInt32Value("SourceRotationMode", false));
				}
			}
			finally
			{
				settings.SetInt32Value("SourceRotationMode", old);
			}
		}
	}

	[Collection("011 Context")]
	public class EditableSubmissionPropertySheetTests
	{
		/// <summary>
		/// Of an event's three sources, two moved to another folder: a repair pointed at that
		/// folder finds them, and the sheet's balloon says that all the sources were found.
		/// </summary>
		[Fact]
		public void RepairThatFindsTheMovedSourcesSaysAllWereFound()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			string moved = System.IO.Path.Combine(folder, "moved");
			System.IO.Directory.CreateDirectory(moved);
			FieldInfo mainField = typeof(EntryPoint).GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static);
			MainForm main = new MainForm(false);
			IntPtr handle = main.Handle;
			mainField.SetValue(null, main);
			try
			{
				AlmeLor.PhotoSharing.Data.Context.Current.Close();
				AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
				settings.BaseCachePath = folder;
				AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(main, System.IO.Path.Combine(folder, "almelor.odb"), settings);
				AlmeLor.PhotoSharing.Data.AccountInfo account = AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid());
				context.OpenSession(account);
				DateTime day = new DateTime(2005, 7, 14);
				EditableSubmission submission = AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake",
					new Gardatra.TimeRange(day, day.AddDays(1)), account.UserId, day, day, true, (Gardatra.AlmeLor.SubmissionFlags)0, true, false);
				Color[] colors = { Color.Red, Color.Green, Color.Blue };
				object[] infos = new object[colors.Length];
				for (int i = 0; i < colors.Length; i++)
				{
					string file = System.IO.Path.Combine(folder, i + ".jpg");
					using (Bitmap bitmap = new Bitmap(64, 48))
					{
						using (Graphics g = Graphics.FromImage(bitmap))
							g.Clear(colors[i]);
						bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					AlmeLor.PhotoSharing.Data.EditablePhotoInfo info = new AlmeLor.PhotoSharing.Data.EditablePhotoInfo(file, false, false, false);
					info.PhotoId = Guid.NewGuid();
					infos[i] = info;
				}
				AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.AddPhotos(submission, infos);
				System.IO.File.Move(System.IO.Path.Combine(folder, "1.jpg"), System.IO.Path.Combine(moved, "1.jpg"));
				System.IO.File.Move(System.IO.Path.Combine(folder, "2.jpg"), System.IO.Path.Combine(moved, "2.jpg"));

				using (Form form = new Form())
				using (AlmeLor.Client.Controls.PropertySheets.EditableSubmissionPropertySheet sheet = new AlmeLor.Client.Controls.PropertySheets.EditableSubmissionPropertySheet())
				{
					form.Controls.Add(sheet);
					form.Show();
					Assert.True(sheet.Initialize(submission));
					// What the Repair button does with the folder the user picks.
					typeof(AlmeLor.Client.Controls.PropertySheets.EditableSubmissionPropertySheet).GetMethod("Repair", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new object[] { moved });
					Form balloon = null;
					for (int i = 0; i < 200 && balloon == null; i++)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(20);
						balloon = Application.OpenForms["BalloonTipForm"];
					}
					Assert.NotNull(balloon);
					Assert.Equal("All the source files were found.", balloon.Controls.Find("descriptionLabel", true)[0].Text);
				}
			}
			finally
			{
				if (AlmeLor.PhotoSharing.Data.Context.Current.Session != null)
					AlmeLor.PhotoSharing.Data.Context.Current.CloseSession();
				AlmeLor.PhotoSharing.Data.Context.Current.Close();
				mainField.SetValue(null, null);
				main.Dispose();
				try { System.IO.Directory.Delete(folder, true); } catch { }
			}
		}
	}

	public class CameraPropertySheetTests
	{
		/// <summary>
		/// A click on a camera column's header sorts by what the column shows: the first by the
		/// model, the second by the manufacturer.
		/// </summary>
		[Fact]
		public void EachColumnSortsByWhatItShows()
		{
			Type comparer = typeof(AlmeLor.Client.Controls.PropertySheets.CameraPropertySheet).GetNestedType("ListViewItemComparer", BindingFlags.NonPublic);
			// Rows as the sheet fills them: the model, then the manufacturer.
			ListViewItem canon = new ListViewItem(new string[] { "EOS 10D", "Canon" });
			canon.Tag = new Camera("Canon", "EOS 10D");
			ListViewItem nikon = new ListViewItem(new string[] { "D70", "Nikon" });
			nikon.Tag = new Camera("Nikon", "D70");
			for (int column = 0; column < 2; column++)
			{
				IComparer ascending = (IComparer)Activator.CreateInstance(comparer, column, true);
				Assert.Equal(Math.Sign(string.Compare(canon.SubItems[column].Text, nikon.SubItems[column].Text)), Math.Sign(ascending.Compare(canon, nikon)));
			}
		}
	}
}
