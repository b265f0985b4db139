/*
 * Tests the client's Windows Forms menus, pages and views in-process, without the main window.
 * Private fields and methods are reached by reflection, and results are read from item states,
 * label texts or pixels drawn into bitmaps. Tests that need stored data create a data context on a
 * fresh temp folder, most through ContextTests.WithAnnSession. That helper opens a session for a
 * new account and closes the session and the context afterwards, whatever the job does. The
 * classes that use a context share the "011 Context" collection, so xUnit runs them one after
 * another. This matters because the pages are given no context and find it on their own.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using AlmeLor.Client.Controls.Menus;
using Xunit;

namespace AlmeLor.Client.Controls.Tests
{
	public class ToolBarSizeContextMenuTests
	{
		/// <summary>
		/// Reads a private MenuItem field by its name. A wrong name makes GetField return null, and
		/// the cast or the click then fails.
		/// </summary>
		private static MenuItem Item(ToolBarSizeContextMenu menu, string name)
		{
			return (MenuItem)typeof(ToolBarSizeContextMenu).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
		}

		/// <summary>
		/// The menu builds its items from its .resx; a click changes only its own group of the
		/// mode and tells the tool bar.
		/// </summary>
		[Fact]
		public void ClickKeepsTheOtherGroupAndRaisesChanged()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			// Starts the mode at LargeIcons with TextUnder, with no tool bar attached.
			ToolBarSizeContextMenu menu = new ToolBarSizeContextMenu(null, ToolBarMode.LargeIcons | ToolBarMode.TextUnder, ToolBarOptions.All);
			// InitializeComponent is called here so the items exist, with their resource texts,
			// before they are clicked.
			typeof(ToolBarSizeContextMenu).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
			int raised = 0;
			menu.ToolBarSizeChanged += delegate { raised++; };

			// Small icons replaces large icons and keeps TextUnder. The No text item then replaces
			// TextUnder and keeps SmallIcons. That makes two clicks and two events.
			Item(menu, "smallIconMenu").PerformClick();
			Assert.Equal(ToolBarMode.SmallIcons | ToolBarMode.TextUnder, menu.ToolBarMode);
			Item(menu, "noTextMenu").PerformClick();
			Assert.Equal(ToolBarMode.SmallIcons | ToolBarMode.NoText, menu.ToolBarMode);
			Assert.Equal(2, raised);
			Assert.Equal("Small icons", Item(menu, "smallIconMenu").Text);
		}
	}

	[Collection("011 Context")]
	public class MainMenuTests
	{
		/// <summary>
		/// Reads the Visible state of a private menu item, found by its field name.
		/// </summary>
		private static bool Visible(AlmeLor.Client.Controls.Menus.MainMenu menu, string name)
		{
			return ((MenuItem)typeof(AlmeLor.Client.Controls.Menus.MainMenu).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu)).Visible;
		}

		/// <summary>
		/// The File menu offers Connect while the session is offline and Disconnect while it is
		/// connecting or connected.
		/// </summary>
		[Fact]
		public void FileMenuOffersConnectOfflineAndDisconnectOnline()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(folder);
			AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
			settings.BaseCachePath = folder;
			settings.SourceDownloadPath = folder;
			// The context's database file is created in the per-test folder.
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(new AlmeLor.PhotoSharing.Tests.InlineInvoke(), System.IO.Path.Combine(folder, "almelor.odb"), settings);
			try
			{
				// The menu that MainMenu.Attach hands to the main window, without the window.
				AlmeLor.Client.Controls.Menus.MainMenu menu = (AlmeLor.Client.Controls.Menus.MainMenu)Activator.CreateInstance(typeof(AlmeLor.Client.Controls.Menus.MainMenu), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null }, null);
				MenuItem file = menu.Menu.MenuItems[0];
				// OnPopup is protected. Invoking it runs the File menu's popup handling without
				// showing the menu.
				MethodInfo popup = typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance);
				AlmeLor.PhotoSharing.Data.SessionState[] states = { AlmeLor.PhotoSharing.Data.SessionState.Offline, AlmeLor.PhotoSharing.Data.SessionState.Connecting, AlmeLor.PhotoSharing.Data.SessionState.Connected };
				foreach (AlmeLor.PhotoSharing.Data.SessionState state in states)
				{
					// The state is set before each popup, so each check sees the state just set.
					// Connecting counts as online, together with Connected.
					context.SetSessionState(state, AlmeLor.PhotoSharing.Data.ChangeReason.LocalRequest, AlmeLor.PhotoSharing.Data.ServerDisconnectReason.None);
					popup.Invoke(file, new object[] { EventArgs.Empty });
					Assert.Equal(state == AlmeLor.PhotoSharing.Data.SessionState.Offline, Visible(menu, "connectFileMenu"));
					Assert.Equal(state != AlmeLor.PhotoSharing.Data.SessionState.Offline, Visible(menu, "disconnectFileMenu"));
				}
			}
			finally
			{
				context.Close();
			}
		}
	}

	[Collection("011 Context")]
	public class PhotoViewTests
	{
		/// <summary>
		/// Exposes the protected GetCustomBehaviorAt so the test can ask which item and which
		/// button lie at a point.
		/// </summary>
		private class HitView : AlmeLor.Client.Controls.Pages.PhotoView
		{
			public Gardatra.Windows.Forms.PictureViewItem At(System.Drawing.Point p, out CustomBehavior behavior)
			{
				return GetCustomBehaviorAt(p, out behavior);
			}
		}

		/// <summary>
		/// The Display button is painted in the strip under its photo, in the first of two rows, and
		/// a point on it is that photo's Display button.
		/// </summary>
		[Fact]
		public void TheDisplayButtonIsFoundWhereItIsPainted()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(folder);
			AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
			settings.BaseCachePath = folder;
			settings.DisplayImageSize = new System.Drawing.Size(800, 600);
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(new AlmeLor.PhotoSharing.Tests.InlineInvoke(), System.IO.Path.Combine(folder, "almelor.odb"), settings);
			try
			{
				AlmeLor.PhotoSharing.Data.AccountInfo account = AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid());
				context.OpenSession(account);
				DateTime day = new DateTime(2005, 7, 14);
				AlmeLor.PhotoSharing.Data.Submission submission = AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake",
					new Gardatra.TimeRange(day, day.AddDays(1)), account.UserId, day, day, true, (Gardatra.AlmeLor.SubmissionFlags)0, true, false);
				object[] infos = new object[2];
				for (int i = 0; i < infos.Length; i++)
				{
					string file = System.IO.Path.Combine(folder, i + ".jpg");
					using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(640, 480))
					{
						using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
							g.Clear(i == 0 ? System.Drawing.Color.Blue : System.Drawing.Color.Green);
						bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					AlmeLor.PhotoSharing.Data.EditablePhotoInfo info = new AlmeLor.PhotoSharing.Data.EditablePhotoInfo(file, false, false, false);
					info.PhotoId = Guid.NewGuid();
					infos[i] = info;
				}
				AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.AddPhotos(submission, infos);

				using (HitView view = new HitView())
				using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(200, 500))
				{
					// Button images of one colour, so the painted buttons are found by it.
					view.ImageListButtons = new Gardatra.Windows.Forms.AlphaImageList();
					// Eight button images, all plain red 16×16, so whichever buttons the view
					// paints show up as red.
					for (int i = 0; i < 8; i++)
					{
						System.Drawing.Bitmap button = new System.Drawing.Bitmap(16, 16);
						using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(button))
							g.Clear(System.Drawing.Color.Red);
						view.ImageListButtons.Images.Add(button);
					}
					view.ThumbnailSize = new System.Drawing.Size(120, 120);
					foreach (AlmeLor.PhotoSharing.Data.Photo photo in submission.GetPhotos())
					{
						// The display copy that sharing makes, so Display and Source are offered.
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(photo.DisplayFilePath));
						// Places a copy of a photo at each photo's display path, so each photo has
						// a display file.
						System.IO.File.Copy(System.IO.Path.Combine(folder, "0.jpg"), photo.DisplayFilePath);
						Gardatra.Windows.Forms.PictureViewItem item = new Gardatra.Windows.Forms.PictureViewItem();
						item.Image = new System.Drawing.Bitmap(120, 90);
						item.Tag = photo;
						view.Items.Add(item);
					}
					// One column: the second photo is in the row under the first.
					view.Size = shot.Size;
					view.PerformLayout();
					view.DrawToBitmap(shot, new System.Drawing.Rectangle(System.Drawing.Point.Empty, shot.Size));

					// The rightmost red pixel of the first row's strip is on its Display button.
					System.Drawing.Point found = System.Drawing.Point.Empty;
					// Scans rows from the top, but only above y = 230, and each row from right to
					// left. The first red pixel found is the top right of the rightmost button in
					// the first row. Moving it 8 pixels left and down lands inside that 16×16
					// button; for example, a hit at (150, 140) gives the probe (142, 148).
					for (int y = 0; y < 230 && found.IsEmpty; y++)
						for (int x = shot.Width - 1; x >= 0 && found.IsEmpty; x--)
							if (shot.GetPixel(x, y).ToArgb() == System.Drawing.Color.Red.ToArgb())
								found = new System.Drawing.Point(x - 8, y + 8);
					Assert.False(found.IsEmpty);
					AlmeLor.Client.Controls.Pages.PhotoView.CustomBehavior behavior;
					// The point must resolve to the first item and its Display button.
					Assert.Same(view.Items[0], view.At(found, out behavior));
					Assert.Equal(AlmeLor.Client.Controls.Pages.PhotoView.CustomBehavior.Display, behavior);
				}
			}
			finally
			{
				// The session is closed only if it was opened, since OpenSession may have thrown.
				if (context.Session != null)
					context.CloseSession();
				context.Close();
				// Deleting the folder is best effort; a failure is ignored so that it cannot hide
				// the test's own result.
				try { System.IO.Directory.Delete(folder, true); } catch { }
			}
		}
	}

	internal static class ContextTests
	{
		/// <summary>Runs the job in a session of a new user "ann", in a context of its own folder.</summary>
		internal static void WithAnnSession(Action<AlmeLor.PhotoSharing.Data.Context, AlmeLor.PhotoSharing.Data.AccountInfo> job)
		{
			// Prepares the display before any control is built. The folder holds both the cache
			// and the downloads, and the account is created before the session that opens on it.
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(folder);
			AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
			settings.BaseCachePath = folder;
			settings.SourceDownloadPath = folder;
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(new AlmeLor.PhotoSharing.Tests.InlineInvoke(), System.IO.Path.Combine(folder, "almelor.odb"), settings);
			try
			{
				AlmeLor.PhotoSharing.Data.AccountInfo account = AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid());
				context.OpenSession(account);
				job(context, account);
			}
			finally
			{
				if (context.Session != null)
					context.CloseSession();
				context.Close();
				try { System.IO.Directory.Delete(folder, true); } catch { }
			}
		}
	}

	[Collection("011 Context")]
	public class HomePageTests
	{
		private static string Text(AlmeLor.Client.Controls.Pages.HomePage page, string name)
		{
			return ((Label)typeof(AlmeLor.Client.Controls.Pages.HomePage).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Text;
		}

		/// <summary>
		/// The statistics count the events that are shown, and name photos and events: of three
		/// events of the user's own, one hidden, two are shared.
		/// </summary>
		[Fact]
		public void StatisticsCountTheShownEvents()
		{
			ContextTests.WithAnnSession(delegate(AlmeLor.PhotoSharing.Data.Context context, AlmeLor.PhotoSharing.Data.AccountInfo account)
			{
				DateTime day = new DateTime(2005, 7, 14);
				AlmeLor.PhotoSharing.Data.Submission submission = null;
				for (int i = 0; i < 3; i++)
					submission = AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake" + i,
						new Gardatra.TimeRange(day.AddDays(i), day.AddDays(i + 1)), account.UserId, day, day, true, (Gardatra.AlmeLor.SubmissionFlags)0, true, false);
				// One event was hidden in an earlier session.
				context.Session.UserStorage.SubmissionsTable.UpdateSubmissionVisible(submission, false);
				// Closing and reopening the session makes the page read the hidden flag from
				// storage.
				context.CloseSession();
				context.OpenSession(account);
				using (AlmeLor.Client.Controls.Pages.HomePage page = new AlmeLor.Client.Controls.Pages.HomePage())
				{
					// LoadStatistics is private and is called directly to fill the labels. Photos
					// count 0, since no event has any, and events count 2: three events minus the
					// hidden one.
					typeof(AlmeLor.Client.Controls.Pages.HomePage).GetMethod("LoadStatistics", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
					Assert.Equal("You share 0 photos in 2 events.", Text(page, "labelStatsMe"));
					Assert.EndsWith(", 2 of them shown.", Text(page, "labelStatsEvents"));
				}
			});
		}
	}

	[Collection("011 Context")]
	public class NoPhotosViewTests
	{
		/// <summary>
		/// The view for a user with no photos draws its centred text (under Mono a centred link
		/// label drew nothing).
		/// </summary>
		[Fact]
		public void DrawsItsText()
		{
			ContextTests.WithAnnSession(delegate(AlmeLor.PhotoSharing.Data.Context context, AlmeLor.PhotoSharing.Data.AccountInfo account)
			{
				using (Form form = new Form())
				using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(300, 300))
				{
					// In a shown form, as in the main window, so the link label has its handle.
					AlmeLor.Client.Controls.Pages.NoPhotosView view = new AlmeLor.Client.Controls.Pages.NoPhotosView();
					view.Dock = DockStyle.Fill;
					form.ClientSize = shot.Size;
					form.Controls.Add(view);
					// Showing the form creates the controls' handles before the link label is
					// drawn.
					form.Show();
					view.Controls["link"].DrawToBitmap(shot, new System.Drawing.Rectangle(System.Drawing.Point.Empty, shot.Size));
					// The text gives some 600 dark pixels; the focus box of the link alone under 100.
					int dark = 0;
					for (int y = 0; y < shot.Height; y++)
						for (int x = 0; x < shot.Width; x++)
							if (shot.GetPixel(x, y).A == 255 && shot.GetPixel(x, y).GetBrightness() < 0.5f)
								dark++;
					Assert.True(dark > 300, dark.ToString());
				}
			});
		}
	}

	[Collection("011 Context")]
	public class SubmissionTreeViewTests
	{
		/// <summary>
		/// The user's first event takes the place of the "(No photos)" node under the user (under
		/// Mono the placeholder stayed above the event).
		/// </summary>
		[Fact]
		public void FirstEventReplacesTheNoPhotosNode()
		{
			ContextTests.WithAnnSession(delegate(AlmeLor.PhotoSharing.Data.Context context, AlmeLor.PhotoSharing.Data.AccountInfo account)
			{
				using (Form form = new Form())
				{
					SubmissionTreeView tree = new SubmissionTreeView();
					form.Controls.Add(tree);
					form.Show();
					// Rebuild puts the user's node first. On an empty account, its only child is
					// the placeholder, whose Tag is null.
					tree.Rebuild();
					TreeNode userNode = tree.Nodes[0];
					Assert.Null(userNode.Nodes[0].Tag);
					DateTime day = new DateTime(2026, 1, 7);
					AlmeLor.PhotoSharing.Data.Submission submission = AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Holiday",
						new Gardatra.TimeRange(day, day.AddDays(1)), account.UserId, day, day, true, (Gardatra.AlmeLor.SubmissionFlags)0, true, false);
					// Adding the event leaves the user node with exactly one child, tagged with
					// the submission.
					tree.AddSubmission(submission);
					Assert.Equal(1, userNode.Nodes.Count);
					Assert.Same(submission, userNode.Nodes[0].Tag);
				}
			});
		}
	}

	[Collection("011 Context")]
	public class NetworkActivityPageTests
	{
		/// <summary>
		/// Two people take one event of the user's: each has a row under the event's, and the
		/// event's row stays until the last of them is done.
		/// </summary>
		[Fact]
		public void EachRecipientHasARowUntilTheLastIsDone()
		{
			ContextTests.WithAnnSession(delegate(AlmeLor.PhotoSharing.Data.Context context, AlmeLor.PhotoSharing.Data.AccountInfo account)
			{
				DateTime day = new DateTime(2005, 7, 14);
				AlmeLor.PhotoSharing.Data.Submission submission = AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake",
					new Gardatra.TimeRange(day, day.AddDays(1)), account.UserId, day, day, true, (Gardatra.AlmeLor.SubmissionFlags)0, true, false);
				using (AlmeLor.Client.Controls.Pages.NetworkActivityPage page = new AlmeLor.Client.Controls.Pages.NetworkActivityPage())
				{
					// The private list that holds the upload rows.
					ListView list = (ListView)typeof(AlmeLor.Client.Controls.Pages.NetworkActivityPage).GetField("uploadList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
					AlmeLor.PhotoSharing.Data.UploadInfo[] uploads = new AlmeLor.PhotoSharing.Data.UploadInfo[2];
					string[] names = { "Bob", "Cy" };
					for (int i = 0; i < uploads.Length; i++)
					{
						AlmeLor.PhotoSharing.P2P.Servant servant = new AlmeLor.PhotoSharing.P2P.Servant(Guid.NewGuid());
						servant.SetFriendlyName(names[i]);
						// Both uploads are for the same event and resource type, but each has its
						// own recipient.
						uploads[i] = new AlmeLor.PhotoSharing.Data.UploadInfo(Guid.NewGuid(), servant, submission, null, AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType.Thumbnails, 1);
						page.ProcessUploadInfoChanged(new AlmeLor.PhotoSharing.Data.UploadInfoEventArgs(uploads[i], AlmeLor.PhotoSharing.Data.ItemAction.Inserted));
					}
					// Each row is read as "first column/second column". The event's row has an
					// empty second column and comes before one row per recipient.
					Assert.Equal(new string[] { "Lake/", "Uploading Lake thumbnails/Bob", "Uploading Lake thumbnails/Cy" }, Rows(list));
					// Deleting Bob's upload removes only his row. Deleting Cy's, the last one,
					// removes the event's row as well, leaving the list empty.
					page.ProcessUploadInfoChanged(new AlmeLor.PhotoSharing.Data.UploadInfoEventArgs(uploads[0], AlmeLor.PhotoSharing.Data.ItemAction.Deleted));
					Assert.Equal(new string[] { "Lake/", "Uploading Lake thumbnails/Cy" }, Rows(list));
					page.ProcessUploadInfoChanged(new AlmeLor.PhotoSharing.Data.UploadInfoEventArgs(uploads[1], AlmeLor.PhotoSharing.Data.ItemAction.Deleted));
					Assert.Empty(Rows(list));
				}
			});
		}

		private static string[] Rows(ListView list)
		{
			string[] rows = new string[list.Items.Count];
			for (int i = 0; i < rows.Length; i++)
				rows[i] = list.Items[i].Text + "/" + list.Items[i].SubItems[1].Text;
			return rows;
		}
	}

	[Collection("011 Context")]
	public class DownloadsPageTests
	{
		/// <summary>
		/// Boost on a waiting request whose photo this session does not hold (its row reads
		/// "N/A") leaves the page as it was.
		/// </summary>
		[Fact]
		public void BoostOfARequestWithoutItsPhotoDoesNothing()
		{
			// The Edit button names the JPEG "open" verb, which Windows always has (here the registry
			// stand-in of the README writes it).
			bool addVerb = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".jpg") == null;
			// Writes the verb only if no .jpg key exists, and remembers having done so, so the
			// finally block deletes only what this test wrote.
			if (addVerb)
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".jpg\\shell\\open\\command").SetValue("", "true \"%1\"");
			// Clears the stored associations before the test, and again after it, so the page
			// reads the registry as it is at that moment.
			AlmeLor.Configuration.ImageFileAssociations.Clear();
			try
			{
				ContextTests.WithAnnSession(delegate(AlmeLor.PhotoSharing.Data.Context context, AlmeLor.PhotoSharing.Data.AccountInfo account)
				{
					using (AlmeLor.Client.Controls.Pages.DownloadsPage page = new AlmeLor.Client.Controls.Pages.DownloadsPage())
					{
						// The request names a random photo id that no photo in the session has.
						AlmeLor.PhotoSharing.Data.SourceRequest request = new AlmeLor.PhotoSharing.Data.SourceRequest(null, Guid.NewGuid(), DateTime.Now, AlmeLor.PhotoSharing.Data.SourceRequestState.Waiting);
						typeof(AlmeLor.Client.Controls.Pages.DownloadsPage).GetMethod("AddRequest", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { request });
						ListView list = (ListView)typeof(AlmeLor.Client.Controls.Pages.DownloadsPage).GetField("listDownloads", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
						// Selecting the row enables Boost, as the next assertion checks.
						list.Items[0].Selected = true;
						ToolBarButton boost = (ToolBarButton)typeof(AlmeLor.Client.Controls.Pages.DownloadsPage).GetField("buttonBoost", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
						Assert.True(boost.Enabled);
						// Invokes the tool bar's private click handler directly with the Boost
						// button.
						typeof(AlmeLor.Client.Controls.Pages.DownloadsPage).GetMethod("toolBar_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new ToolBarButtonClickEventArgs(boost) });
						// The page is unchanged: still one row, and it still holds the same
						// request.
						Assert.Equal(1, list.Items.Count);
						Assert.Same(request, list.Items[0].Tag);
					}
				});
			}
			finally
			{
				if (addVerb)
					Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(".jpg");
				AlmeLor.Configuration.ImageFileAssociations.Clear();
			}
		}
	}

	public class InvitationViewTests
	{
		/// <summary>
		/// The sent and received request pages show each profile title beside its value, and
		/// their description whole.
		/// </summary>
		[Fact]
		public void ProfileTitlesStandBesideTheirValues()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			// Both views are checked in the same way and disposed after their checks.
			foreach (UserControl page in new UserControl[] { new AlmeLor.Client.Controls.Pages.PendingInvitationView(), new AlmeLor.Client.Controls.Pages.IncomingInvitationView() })
			{
				foreach (string name in new string[] { "Nickname", "FirstName", "LastName", "Country" })
				{
					// The search is recursive, so labels inside nested panels are found; indexing
					// with [0] throws if a name is missing.
					Control title = page.Controls.Find("label" + name + "Title", true)[0], value = page.Controls.Find("label" + name, true)[0];
					Assert.Equal(title.Top, value.Top);
					Assert.True(value.Left >= title.Right, page.Name + " " + name);
				}
				Control description = page.Controls.Find("labelDescription", true)[0];
				// With the label's width and a height of 0, MeasureText with WordBreak returns the
				// wrapped height, which must fit the label's height.
				Assert.True(TextRenderer.MeasureText(description.Text, description.Font, new System.Drawing.Size(description.Width, 0), TextFormatFlags.WordBreak).Height <= description.Height, page.Name);
				page.Dispose();
			}
		}
	}
}
