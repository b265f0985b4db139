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
	[Collection("Modal dialogs")]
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
				using (BadPixelsEditorForm editor = new BadPixelsEditorForm(path))
				using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
				{
					// Each tick acts on the dialog that is open: remove the first pixel and add one,
					// type the new pixel, then close the editor with OK.
					int step = 0;
					timer.Interval = 50;
					timer.Tick += delegate
					{
						Form top = Application.OpenForms[Application.OpenForms.Count - 1];
						if (step == 0 && top == editor && editor.Visible)
						{
							step = 1;
							((ListBox)editor.Controls[0]).SelectedIndex = 0;
							TestDisplay.FindButton(editor, "Remove").PerformClick();
							// The pixel dialog is opened from the message loop, so the timer keeps ticking.
							editor.BeginInvoke(new MethodInvoker(TestDisplay.FindButton(editor, "Add").PerformClick));
						}
						else if (step == 1 && top is BadPixelEditForm && top.Visible)
						{
							step = 2;
							top.Controls.Find("columnText", true)[0].Text = "5";
							top.Controls.Find("rowText", true)[0].Text = "6";
							Click(top, "okButton");
						}
						else if (step == 2 && top == editor)
						{
							step = 3;
							TestDisplay.FindButton(editor, "OK").PerformClick();
						}
					};
					timer.Start();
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

		/// <summary>
		/// OK on the pixel dialog with its row box emptied keeps the dialog open and leaves the
		/// pixel as it was, instead of failing with the column already written.
		/// </summary>
		[Fact]
		public void OkWithAnEmptyBoxKeepsTheDialogAndThePixel()
		{
			TestDisplay.Ensure();
			Gardatra.Drawing.Raw.BadPixel pixel = new Gardatra.Drawing.Raw.BadPixel(10, 20, new DateTime(2005, 7, 14));
			using (BadPixelEditForm form = new BadPixelEditForm(pixel))
			{
				form.Show();
				form.Controls.Find("columnText", true)[0].Text = "5";
				form.Controls.Find("rowText", true)[0].Text = "";
				Click(form, "okButton");
				Assert.Equal(DialogResult.None, form.DialogResult);
				Assert.Equal(10, pixel.Column);
				Assert.Equal(20, pixel.Row);
			}
		}
	}

	[Collection("Modal dialogs")]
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

	public class AccountPageTests
	{
		private static bool Valid(string email, string password, string confirm)
		{
			using (Form form = new Form())
			{
				// The validators answer for the form that holds the page.
				AlmeLor.Client.Wizards.WizardEditAccountControl page = new AlmeLor.Client.Wizards.WizardEditAccountControl();
				form.Controls.Add(page);
				IntPtr handle = form.Handle;
				page.Controls.Find("textEmail", true)[0].Text = email;
				page.Controls.Find("textPassword", true)[0].Text = password;
				page.Controls.Find("textConfirmPassword", true)[0].Text = confirm;
				object validator = typeof(AlmeLor.Client.Wizards.WizardEditAccountControl).GetField("validator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				bool valid = ((Gardatra.Windows.Forms.FormValidator)validator).Validate();
				// The error display is posted to the form: it runs before the form goes.
				Application.DoEvents();
				return valid;
			}
		}

		/// <summary>
		/// Creating an account goes on only with a valid e-mail and a confirmed password of 5 to 10
		/// characters.
		/// </summary>
		[Fact]
		public void AccountPageChecksEmailAndPassword()
		{
			TestDisplay.Ensure();
			Assert.True(Valid("ann@example.com", "secret", "secret"));
			Assert.False(Valid("ann@example.com", "four", "four"));
			Assert.False(Valid("ann@example.com", "secret", "secreT"));
			Assert.False(Valid("ann.example.com", "secret", "secret"));
		}
	}

	public class AddContactWizardTests
	{
		/// <summary>
		/// The add-contact wizard's look-up page, as the wizard builds it, lets Next go on by
		/// e-mail only with a well-formed address, and says which of the two is wrong.
		/// </summary>
		[Fact]
		public void LookupPageRefusesAMissingOrMalformedEmail()
		{
			TestDisplay.Ensure();
			using (AlmeLor.Client.Wizards.AddContactWizard wizard = new AlmeLor.Client.Wizards.AddContactWizard())
			using (Form form = new Form())
			{
				BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
				Control page = (Control)typeof(AlmeLor.Client.Wizards.AddContactWizard).GetField("wcLookupUser", field).GetValue(wizard);
				form.Controls.Add(page);
				IntPtr handle = form.Handle;
				Gardatra.Windows.Forms.FormValidator validator = (Gardatra.Windows.Forms.FormValidator)page.GetType().GetField("validator", field).GetValue(page);
				Gardatra.Windows.Forms.CustomValidator emailValidator = (Gardatra.Windows.Forms.CustomValidator)page.GetType().GetField("emailValidator", field).GetValue(page);
				((RadioButton)page.Controls.Find("radioByEmail", true)[0]).Checked = true;
				Control email = page.Controls.Find("textEmail", true)[0];

				email.Text = " ";
				Assert.False(validator.Validate());
				Assert.Equal(AlmeLor.Client.Messages.Message[AlmeLor.Client.ResWizardLookupUser.NoEmailAddress], emailValidator.Text);
				email.Text = "bob.example.com";
				Assert.False(validator.Validate());
				Assert.Equal(AlmeLor.Client.Messages.Message[AlmeLor.Client.ResWizardLookupUser.InvalidEmailAddress], emailValidator.Text);
				email.Text = "bob@example.com";
				Assert.True(validator.Validate());
				// The error display is posted to the form: it runs before the form goes.
				Application.DoEvents();
			}
		}

		/// <summary>
		/// By member number, Next goes on with a number that the box holds as a number, and a
		/// longer one is refused on the page instead of failing the wizard when the page is left.
		/// </summary>
		[Fact]
		public void LookupPageRefusesAMemberNumberTooLargeToHold()
		{
			TestDisplay.Ensure();
			using (Form form = new Form())
			{
				AlmeLor.Client.Wizards.WizardLookupUserControl page = new AlmeLor.Client.Wizards.WizardLookupUserControl();
				form.Controls.Add(page);
				IntPtr handle = form.Handle;
				Gardatra.Windows.Forms.FormValidator validator = (Gardatra.Windows.Forms.FormValidator)typeof(AlmeLor.Client.Wizards.WizardLookupUserControl).GetField("validator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				((RadioButton)page.Controls.Find("radioByNumber", true)[0]).Checked = true;
				Control number = page.Controls.Find("textNumber", true)[0];
				Gardatra.Windows.Forms.Wizards.WizardStateBag bag = new Gardatra.Windows.Forms.Wizards.WizardStateBag();

				number.Text = "1234";
				Assert.True(validator.Validate());
				page.SaveStateBag(bag);
				Assert.Equal(1234, bag["Number"]);

				bag = new Gardatra.Windows.Forms.Wizards.WizardStateBag();
				number.Text = "99999999999";
				Assert.False(validator.Validate());
				page.SaveStateBag(bag);
				Assert.Null(bag["Number"]);
				// The error display is posted to the form: it runs before the form goes.
				Application.DoEvents();
			}
		}
	}

	public class ReplyRequestWizardTests
	{
		/// <summary>
		/// The reply wizard, opened for one request by a user with no groups, shows its reply
		/// page under a title, and after Accept a groups page whose list is titled and says
		/// that there are no groups.
		/// </summary>
		[Fact]
		public void ReplyPageHasATitleAndTheGroupsPageSaysThereAreNone()
		{
			TestDisplay.Ensure();
			string folder = Path.Combine(Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
			settings.BaseCachePath = folder;
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(new AlmeLor.PhotoSharing.Tests.InlineInvoke(), Path.Combine(folder, "almelor.odb"), settings);
			string replyTitle = null, listTitle = null, firstRow = null;
			try
			{
				context.OpenSession(AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid()));
				AlmeLor.PhotoSharing.Data.IncomingInvitation invitation = new AlmeLor.PhotoSharing.Data.IncomingInvitation(Guid.NewGuid(), Guid.NewGuid(), "bob", "Bob", "Ray", "US", 8, "Hi");
				using (AlmeLor.Client.Wizards.ReplyRequestWizard wizard = new AlmeLor.Client.Wizards.ReplyRequestWizard())
				using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
				{
					// Each tick acts on the window in front: Next on the reply page, Cancel on the
					// groups page, Yes when the cancel is to be confirmed.
					timer.Interval = 50;
					timer.Tick += delegate
					{
						Form top = Application.OpenForms[Application.OpenForms.Count - 1];
						Control[] accept = top.Controls.Find("acceptRadio", true);
						Control[] groups = top.Controls.Find("listItems", true);
						if (replyTitle == null && accept.Length != 0 && accept[0].Visible)
						{
							replyTitle = accept[0].Parent.Controls.Find("labelTitle", true)[0].Text;
							TestDisplay.FindButton(top, "Next").PerformClick();
						}
						else if (listTitle == null && groups.Length != 0 && groups[0].Visible)
						{
							listTitle = groups[0].Parent.Text;
							firstRow = ((ListBox)groups[0]).Items[0].ToString();
							top.BeginInvoke(new MethodInvoker(TestDisplay.FindButton(top, "Cancel").PerformClick));
						}
						else if (listTitle != null && TestDisplay.FindButton(top, "Yes") != null)
						{
							TestDisplay.FindButton(top, "Yes").PerformClick();
						}
					};
					timer.Start();
					wizard.Show(null, invitation);
				}
			}
			finally
			{
				if (context.Session != null)
					context.CloseSession();
				context.Close();
				try { Directory.Delete(folder, true); } catch { }
			}

			Assert.Equal(Messages.Message[ResRequestingContact.AcceptMessage], replyTitle);
			Assert.Equal(Messages.Message[ResWizardMain.AddContactGroupsList], listTitle);
			Assert.Equal(Messages.Message[ResWizardMain.AddContactGroupsEmpty], firstRow);
		}
	}

	public class FirstLoginWizardTests
	{
		/// <summary>
		/// Share photos, picked on the page a sent contact request ends on, goes on to the folder
		/// page with a new submission, not to the error page.
		/// </summary>
		[Fact]
		public void SharePhotosAfterAContactRequestOpensTheFolderPage()
		{
			TestDisplay.Ensure();
			string folder = Path.Combine(Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
			settings.BaseCachePath = folder;
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(new AlmeLor.PhotoSharing.Tests.InlineInvoke(), Path.Combine(folder, "almelor.odb"), settings);
			string shown = null;
			object controller = null;
			try
			{
				context.OpenSession(AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid()));
				using (AlmeLor.Client.Wizards.FirstLoginWizard wizard = new AlmeLor.Client.Wizards.FirstLoginWizard())
				{
					BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
					Gardatra.Windows.Forms.Wizards.Wizard steps = (Gardatra.Windows.Forms.Wizards.Wizard)typeof(AlmeLor.Client.Wizards.FirstLoginWizard).GetField("wizardFirstLogin", field).GetValue(wizard);
					using (System.Windows.Forms.Timer timer = TestDisplay.Drive(
						// A sent request ends on the contact-added page, as the invite's end handler puts it.
						delegate(Form form) { steps.CurrentStep = (Gardatra.Windows.Forms.Wizards.WizardStep)typeof(AlmeLor.Client.Wizards.FirstLoginWizard).GetField("wsContactAdded", field).GetValue(wizard); },
						delegate(Form form)
						{
							((RadioButton)form.Controls.Find("radioOption2", true)[0]).Checked = true;
							TestDisplay.FindButton(form, "Next").PerformClick();
						},
						delegate(Form form)
						{
							shown = form.Controls.Find("contentPanel", true)[0].Controls[0].Name;
							controller = steps.StateBag["Controller"];
							form.BeginInvoke(new MethodInvoker(TestDisplay.FindButton(form, "Cancel").PerformClick));
						},
						delegate(Form form) { TestDisplay.FindButton(form, "Yes").PerformClick(); }))
					{
						wizard.ShowFirstLogin(null);
					}
				}
			}
			finally
			{
				if (context.Session != null)
					context.CloseSession();
				context.Close();
				try { Directory.Delete(folder, true); } catch { }
			}

			Assert.Equal("wcSubmissionFolder", shown);
			Assert.NotNull(controller);
		}

		/// <summary>
		/// With two requests pending at the first login, Next on the first one's reply page shows
		/// the second one on that page.
		/// </summary>
		[Fact]
		public void NextOnTheFirstOfTwoRequestsShowsTheSecond()
		{
			string shown = null, request = null;
			AlmeLor.Client.Controls.Tests.ContextTests.WithAnnSession(delegate(AlmeLor.PhotoSharing.Data.Context context, AlmeLor.PhotoSharing.Data.AccountInfo account)
			{
				foreach (string nickname in new string[] { "bob", "carol" })
				{
					AlmeLor.PhotoSharing.Data.Helpers.IncomingInvitationInfo info = new AlmeLor.PhotoSharing.Data.Helpers.IncomingInvitationInfo();
					info.UserId = Guid.NewGuid();
					info.MessageId = Guid.NewGuid();
					info.Nickname = nickname;
					info.FirstName = nickname;
					info.LastName = "Ray";
					info.Country = new System.Globalization.RegionInfo("US");
					info.Text = "";
					context.Session.ContactList.AddIncomingInvitationFromServer(info);
				}
				using (AlmeLor.Client.Wizards.FirstLoginWizard wizard = new AlmeLor.Client.Wizards.FirstLoginWizard())
				using (System.Windows.Forms.Timer timer = TestDisplay.Drive(
					// Answer later, which sends nothing.
					delegate(Form form)
					{
						((RadioButton)form.Controls.Find("laterRadio", true)[0]).Checked = true;
						TestDisplay.FindButton(form, "Next").PerformClick();
					},
					delegate(Form form)
					{
						Control page = form.Controls.Find("contentPanel", true)[0].Controls[0];
						shown = page.Name;
						request = page.Controls.Find("requestLabel", true).Length != 0 ? page.Controls.Find("requestLabel", true)[0].Text : null;
						form.BeginInvoke(new MethodInvoker(TestDisplay.FindButton(form, "Cancel").PerformClick));
					},
					delegate(Form form) { TestDisplay.FindButton(form, "Yes").PerformClick(); }))
				{
					wizard.ShowFirstLogin(null, true);
				}
			});

			Assert.Equal("wcReplyRequest", shown);
			Assert.StartsWith("carol", request);
		}
	}

	[Collection("Modal dialogs")]
	public class RestoreWizardTests
	{
		/// <summary>
		/// Next on the restore wizard's file page with an empty path is refused by the page, and
		/// the wizard stays there instead of reading the file and ending on its error page.
		/// </summary>
		[Fact]
		public void NextWithAnEmptyPathStaysOnTheFilePage()
		{
			TestDisplay.Ensure();
			using (AlmeLor.Client.Wizards.RestoreWizard restore = new AlmeLor.Client.Wizards.RestoreWizard())
			{
				BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
				Gardatra.Windows.Forms.Wizards.Wizard wizard = (Gardatra.Windows.Forms.Wizards.Wizard)typeof(AlmeLor.Client.Wizards.RestoreWizard).GetField("wizard", field).GetValue(restore);
				object fileStep = typeof(AlmeLor.Client.Wizards.RestoreWizard).GetField("wsChooseFile", field).GetValue(restore);
				object stepAfterNext = null;
				Action<Form> next = delegate(Form f)
				{
					f.Controls.Find("fileText", true)[0].Text = "";
					TestDisplay.FindButton(f, "Next").PerformClick();
				};
				// The page's balloon may be the newest form by then: the wizard is left through its step.
				Action<Form> close = delegate(Form f)
				{
					stepAfterNext = wizard.CurrentStep;
					wizard.CurrentStep = null;
				};
				using (System.Windows.Forms.Timer timer = TestDisplay.Drive(next, close))
				{
					restore.ShowRestore(null);
				}
				// The page's balloon outlives the wizard here: left open, a later test would find it.
				Form balloon = Application.OpenForms["BalloonTipForm"];
				if (balloon != null) balloon.Close();
				Assert.Same(fileStep, stepAfterNext);
			}
		}
	}

	public class ImportContactsFormTests
	{
		/// <summary>
		/// Import lists the contacts of every kind that the dialog offers: the load takes the
		/// messenger's and the mail client's contacts, and the dialog's filter finds them.
		/// </summary>
		[Fact]
		public void ListsTheContactsOfEveryKindItOffers()
		{
			TestDisplay.Ensure();
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(folder, "ComHosts"));
			File.WriteAllText(Path.Combine(folder, "ComHosts/messenger.txt"), "ann@example.com\tAnn\t2\nme@example.com\tMe\t2\tself\n");
			File.WriteAllText(Path.Combine(folder, "ComHosts/outlook.txt"), "contact\tBob Brown\tBob\tBrown\tbobby\tbob@example.com\n");
			Gardatra.Net.MailContactCollection contacts;
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			try
			{
				AlmeLor.Client.Helpers.ContactListHelper.LoadMailContacts(true);
				contacts = AlmeLor.Client.Helpers.ContactListHelper.MailContacts;
				for (int i = 0; i < 200 && !contacts.Loaded; i++)
					Thread.Sleep(50);
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				Directory.Delete(folder, true);
			}

			using (ImportContactsForm form = new ImportContactsForm(contacts))
			{
				ListView list = (ListView)form.Controls.Find("listContacts", true)[0];
				Assert.Equal(3, list.Items.Count);
				Assert.Equal("Ann", list.Items[0].Text);
				Assert.Equal("bob@example.com", list.Items[1].SubItems[1].Text);
			}
		}
	}
	public class ViewerAndChatTests
	{
		/// <summary>
		/// Browsing a shared event opens the viewer, and a contact's chat window opens, through the
		/// managers the main window uses.
		/// </summary>
		[Fact]
		public void ViewerAndChatWindowOpen()
		{
			TestDisplay.Ensure();
			string folder = Path.Combine(Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			FieldInfo mainField = typeof(EntryPoint).GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static);
			MainForm main = new MainForm(false);
			IntPtr handle = main.Handle;
			mainField.SetValue(null, main);
			PictureViewManager views = new PictureViewManager();
			ContactChatManager chats = new ContactChatManager();
			// The viewer offers the JPEG "open" verb, which Windows always has (here the registry
			// stand-in of the README writes it).
			bool addVerb = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".jpg") == null;
			if (addVerb)
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".jpg\\shell\\open\\command").SetValue("", "true \"%1\"");
			try
			{
				AlmeLor.PhotoSharing.Data.Context.Current.Close();
				AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
				settings.BaseCachePath = folder;
				settings.DisplayImageSize = new System.Drawing.Size(800, 600);
				AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(main, Path.Combine(folder, "almelor.odb"), settings);
				AlmeLor.PhotoSharing.Data.AccountInfo account = AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid());
				context.OpenSession(account);
				DateTime day = new DateTime(2005, 7, 14);
				AlmeLor.PhotoSharing.Data.Submission submission = AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake",
					new Gardatra.TimeRange(day, day.AddDays(1)), account.UserId, day, day, true, (Gardatra.AlmeLor.SubmissionFlags)0, true, false);
				string photo = Path.Combine(folder, "a.jpg");
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(640, 480))
					bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
				AlmeLor.PhotoSharing.Data.Helpers.SubmissionHelper.AddPhotos(submission, new object[] { new AlmeLor.PhotoSharing.Data.EditablePhotoInfo(photo, false, false, false) });

				views.Open(submission, null);
				Assert.True(views[submission].Visible);

				AlmeLor.PhotoSharing.Data.Contact bob = AlmeLor.PhotoSharing.Data.Helpers.ContactHelper.CreateContact(Guid.NewGuid(), "bob", "Bob", "Ray", new System.Globalization.RegionInfo("US"), 8, 0);
				// An incoming message opens the chat without activating it; its buttons stay inside it.
				chats.Open(bob, false);
				Assert.True(chats.Contains(bob));
				Application.DoEvents();
				Form chat = Application.OpenForms["ContactChatForm"];
				Assert.True(chat.Controls["buttonCancel"].Right <= chat.ClientSize.Width);
			}
			finally
			{
				views.Close();
				chats.Close();
				if (AlmeLor.PhotoSharing.Data.Context.Current.Session != null)
					AlmeLor.PhotoSharing.Data.Context.Current.CloseSession();
				AlmeLor.PhotoSharing.Data.Context.Current.Close();
				mainField.SetValue(null, null);
				main.Dispose();
				if (addVerb)
					Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(".jpg");
				try { Directory.Delete(folder, true); } catch { }
			}
		}
	}

	public class ImportAuthorizeFormTests
	{
		/// <summary>
		/// The address-book question shown under an e-mail box leaves the box the focus, so the
		/// keys typed after the first still reach it.
		/// </summary>
		[Fact]
		public void TheBoxKeepsTheFocus()
		{
			TestDisplay.Ensure();
			using (Form form = new Form())
			using (ImportAuthorizeForm question = new ImportAuthorizeForm())
			{
				TextBox box = new TextBox();
				form.Controls.Add(box);
				form.Show();
				box.Focus();
				Application.DoEvents();
				question.Show(box);
				Application.DoEvents();
				Assert.True(question.Visible);
				Assert.True(box.Focused);
			}
		}
	}

	public class NotifyFormTests
	{
		/// <summary>
		/// A notice calls its event only when clicked: left alone it hides without it, and so does
		/// its close box, which keeps the form for the next message. A message that comes while
		/// one shows waits its turn.
		/// </summary>
		[Fact]
		public void OnlyAClickCallsTheEvent()
		{
			TestDisplay.Ensure();
			int calls = 0;
			MethodInvoker count = delegate { calls++; };
			using (NotifyForm notice = new NotifyForm())
			{
				notice.Duration = 100;
				notice.ShowMessage("left alone", null, NotifyDefaultAction.CallEvent, count);
				for (DateTime end = DateTime.Now.AddSeconds(5); notice.Visible && DateTime.Now < end; Thread.Sleep(10))
					Application.DoEvents();
				Assert.False(notice.Visible);

				notice.Duration = 60000;
				notice.ShowMessage("closed", null, NotifyDefaultAction.CallEvent, count);
				notice.Close();
				Assert.False(notice.Visible);
				Assert.Equal(0, calls);

				notice.ShowMessage("clicked", null, NotifyDefaultAction.CallEvent, count);
				notice.ShowMessage("next", null, NotifyDefaultAction.Discard, null);
				Assert.Equal("clicked", notice.Controls["messageLabel"].Text);
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(notice.Controls["messageLabel"], new object[] { EventArgs.Empty });
				Assert.Equal(1, calls);
				Assert.True(notice.Visible);
				Assert.Equal("next", notice.Controls["messageLabel"].Text);
			}
		}
	}

	[Collection("011 Context")]
	public class RequestNoticeTests
	{
		/// <summary>
		/// A contact request that the server hands over, a change the other member made, shows its
		/// notice on the invited client.
		/// </summary>
		[Fact]
		public void AnIncomingRequestShowsItsNotice()
		{
			TestDisplay.Ensure();
			string folder = Path.Combine(Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			MainForm main = new MainForm(false);
			IntPtr handle = main.Handle;
			try
			{
				AlmeLor.PhotoSharing.Data.Context.Current.Close();
				AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
				settings.BaseCachePath = folder;
				AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(main, Path.Combine(folder, "almelor.odb"), settings);
				// The main window listens to the context as it does at its start.
				context.IncomingInvitationChanged += (AlmeLor.PhotoSharing.Data.IncomingInvitationEventHandler)Delegate.CreateDelegate(typeof(AlmeLor.PhotoSharing.Data.IncomingInvitationEventHandler), main, "Context_IncomingInvitationChanged");
				context.OpenSession(AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid()));
				AlmeLor.PhotoSharing.Data.Helpers.IncomingInvitationInfo request = new AlmeLor.PhotoSharing.Data.Helpers.IncomingInvitationInfo();
				request.UserId = Guid.NewGuid();
				request.MessageId = Guid.NewGuid();
				request.Nickname = "bob";
				request.FirstName = "Bob";
				request.LastName = "Ray";
				request.Country = new System.Globalization.RegionInfo("US");
				request.Text = "";
				context.Session.ContactList.AddIncomingInvitationFromServer(request);

				Form notice = (Form)typeof(MainForm).GetField("notifyForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
				Assert.True(notice.Visible);
				Assert.Equal("bob (Bob Ray) asks to become your contact.", notice.Controls["messageLabel"].Text);
			}
			finally
			{
				if (AlmeLor.PhotoSharing.Data.Context.Current.Session != null)
					AlmeLor.PhotoSharing.Data.Context.Current.CloseSession();
				AlmeLor.PhotoSharing.Data.Context.Current.Close();
				main.Dispose();
				try { Directory.Delete(folder, true); } catch { }
			}
		}
	}
}
