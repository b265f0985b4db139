/*
 * Runs two dialogs for photo submissions: one creates a new submission from chosen files or
 * folders, the other modifies an existing one. Each Show path sets the texts of the content
 * controls that both dialogs share, builds an EditSubmissionController with option flags read from
 * Settings, and shows the matching wizard. The Begin handlers put that controller into the wizard
 * state bag, and the Next handlers detour through licence, options and stamp steps when
 * "AdvancedSharing" is set. The progress control's BeginProcess attaches controller events and
 * calls Apply. EndProcess detaches them and routes to a success, warning or error step, storing an
 * error log under "BugReport" when needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.Drawing.Raw;
using Gardatra.AlmeLor;
using Gardatra.Security.Licensing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.Diagnostics;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Summary description for EditSubmissionWizard.
	/// </summary>
	public class EditSubmissionWizard : Component
	{
		/// <summary>
		/// Passes null, so the component joins no container and the caller must dispose it.
		/// </summary>
		public EditSubmissionWizard() : this(null)
		{
		}

		/// <summary>
		/// When a container is given, that container disposes this component. InitializeComponent
		/// must build both wizards and every step before any Show call uses them.
		/// </summary>
		public EditSubmissionWizard(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}

		/// <summary>
		/// components owns both wizards and every content control, because each is created with
		/// this.components in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Set only in wcWaitEventPublish_BeginProcess from the result of Apply. It stays null
		/// until publishing has run, and also when Apply throws.
		/// </summary>
		public Submission CreatedSubmission
		{
			get
			{
				return createdSubmission;
			}
		}

		#region Show() overloads

		/// <summary>
		/// Add flow with nothing preselected. Passing parentVisible as true keeps the wizard out of
		/// the taskbar.
		/// </summary>
		public DialogResult Show(IWin32Window parent)
		{
			return ShowAddSubmission(parent, null, true);
		}

		/// <summary>
		/// A non-null photoFiles array is preselected in the controller and marks the flow as
		/// "Locked". Passing parentVisible as false gives the wizard its own taskbar button.
		/// </summary>
		public DialogResult Show(IWin32Window parent, string[] photoFiles, bool parentVisible)
		{
			return ShowAddSubmission(parent, photoFiles, parentVisible);
		}

		/// <summary>
		/// A null editedSubmission falls back to the add flow. Otherwise the edit flow runs, and
		/// repair adds the Repair option flag.
		/// </summary>
		public DialogResult Show(IWin32Window parent, EditableSubmission editedSubmission, bool repair)
		{
			if (editedSubmission == null)
			{
				return ShowAddSubmission(parent, null, true);
			}

			return ShowEditSubmission(parent, editedSubmission, repair);
		}

		#endregion

		#region ShowAddSubmission() overloads

		private DialogResult ShowAddSubmission(IWin32Window parent, string[] photoFiles, bool parentVisible)
		{
			// Both wizards reuse the same content control instances, so each flow rewrites the
			// titles and descriptions of those controls before showing its wizard.
			wizardAddSubmission.Title = Messages.Message[ResWizardMain.AddEventWizard];

			wcSubmissionSecurity.Description = String.Empty;

			wcWaitEventPublish.Title = Messages.Message[ResWizardMain.AddEventTitle];
			wcWaitEventPublish.Description = Messages.Message[ResWizardMain.PleaseWait];

			wcGrantSourceAccess.Title = Messages.Message[ResWizardMain.AddEventGrantSourceTitle];
			wcGrantSourceAccess.Details = Messages.Message[ResWizardMain.AddEventGrantSourceDetails];
			wcGrantSourceAccess.ValidationText = Messages.Message[ResWizardMain.AddEventGrantSourceText];

			wcChoiceWelcome.Title = Messages.Message[ResWizardMain.AddEventOkTitle];
			wcChoiceWelcome.Description = Messages.Message[ResWizardMain.AddEventOkDescription];
			// Replaces the designer value of 3 with two choices. wizardAddSubmission_Next reads
			// "WelcomeChoice": Second ends the dialog, and any other choice loops back to choosing
			// photos.
			wcChoiceWelcome.Choices = 2;
			wcChoiceWelcome.DefaultChoice = 1;
			wcChoiceWelcome.Choice1 = Messages.Message[ResWizardMain.AddEventOkShare];
			wcChoiceWelcome.Choice2 = Messages.Message[ResWizardMain.AddEventOkQuit];

			wcCompleteNotOK.Title = Messages.Message[ResWizardMain.AddEventWarningTitle];
			wcCompleteNotOK.Description = Messages.Message[ResWizardMain.AddEventWarningDescription];

			wcCompleteError.Title = Messages.Message[ResWizardMain.AddEventErrorTitle];
			wcCompleteError.Description = Messages.Message[ResWizardMain.AddEventErrorDescription];

			wizardAddSubmission.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.SharePhotos);
			wsASChooseFolder.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.SharePhotos, HelpAnchor.ChoosePhotos);
			wsASSelectDate.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.SharePhotos, HelpAnchor.EventDate);
			wsASEventName.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.SharePhotos, HelpAnchor.EventName);
			wsASEventSecurity.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.SharePhotos, HelpAnchor.EventAuthorizations);
			wsASCompleteOK.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.SharePhotos, HelpAnchor.PhotoShared);

			// files is kept in a field and is never cleared, so a later Show on the same instance
			// still reports "Locked" as true.
			if (photoFiles != null)
			{
				files = new ReadOnlyStringCollection(photoFiles);
			}

			Settings settings = Settings.Handler;

			// Starts with no flags, and each true setting ORs in one flag. For example, AutoRotate
			// and RawGenerateJpeg both true give AutoRotate | GenerateJpeg.
			EditSubmissionOptions options = 0;
			if (settings.GetBoolValue("AutoRotate"))
			{
				options |= EditSubmissionOptions.AutoRotate;
			}
			if (settings.GetBoolValue("RawUseJpegIfPresent"))
			{
				options |= EditSubmissionOptions.UseJpegIfPresent;
			}
			if (settings.GetBoolValue("RawGenerateJpeg"))
			{
				options |= EditSubmissionOptions.GenerateJpeg;
			}

			// A new controller for the session user, replacing any earlier one. It must exist
			// before wizardAddSubmission_Begin puts it in the bag.
			controller = Context.Current.Session.User.CreateSubmission(options);
			
			if (photoFiles != null)
			{
				// preserveFolderlessHierarchy is true only if the Ctrl key is held down at the
				// moment this line runs.
				bool preserveFolderlessHierarchy = (Control.ModifierKeys & Keys.Control) != 0;
				controller.SelectFilesAndFolders(new ReadOnlyStringCollection(photoFiles), preserveFolderlessHierarchy);
			}

			// Shows a taskbar button only when the parent is not visible, so the dialog can still
			// be reached from the taskbar.
			wizardAddSubmission.ShowInTaskbar = !parentVisible;

			return wizardAddSubmission.Show(parent);
		}
		#endregion

		#region ShowEditSubmission() overload

		private DialogResult ShowEditSubmission(IWin32Window parent, EditableSubmission editedSubmission,
			bool repair)
		{
			wizardEditSubmission.Title = Messages.Message[ResWizardMain.EditEventWizard];

			// Same shared-control text setup as the add flow, using the edit texts. wcCompleteOK
			// is set here only because wsESCompleteOK is its sole user.
			wcSubmissionSecurity.Description = String.Empty;

			wcWaitEventPublish.Title = Messages.Message[ResWizardMain.EditEventTitle];
			wcWaitEventPublish.Description = Messages.Message[ResWizardMain.PleaseWait];

			wcGrantSourceAccess.Title = Messages.Message[ResWizardMain.AddEventGrantSourceTitle];
			wcGrantSourceAccess.Details = Messages.Message[ResWizardMain.AddEventGrantSourceDetails];
			wcGrantSourceAccess.ValidationText = Messages.Message[ResWizardMain.AddEventGrantSourceText];

			wcCompleteOK.Title = Messages.Message[ResWizardMain.EditEventOkTitle];
			wcCompleteOK.Description = Messages.Message[ResWizardMain.EditEventOkDescription];

			wcCompleteNotOK.Title = Messages.Message[ResWizardMain.EditEventWarningTitle];
			wcCompleteNotOK.Description = Messages.Message[ResWizardMain.EditEventWarningDescription];

			wcCompleteError.Title = Messages.Message[ResWizardMain.EditEventErrorTitle];
			wcCompleteError.Description = Messages.Message[ResWizardMain.EditEventErrorDescription];

			// A non-null submission is how EndProcess and the error reporting tell edit mode apart
			// from add mode.
			submission = editedSubmission;

			Settings settings = Settings.Handler;

			// The edit flow always starts with DisableNewPhotos, then adds Repair and the
			// settings-driven flags the same way as the add flow.
			EditSubmissionOptions options = EditSubmissionOptions.DisableNewPhotos;
			if (repair)
			{
				options |= EditSubmissionOptions.Repair;
			}
			if (settings.GetBoolValue("AutoRotate"))
			{
				options |= EditSubmissionOptions.AutoRotate;
			}
			if (settings.GetBoolValue("RawUseJpegIfPresent"))
			{
				options |= EditSubmissionOptions.UseJpegIfPresent;
			}
			if (settings.GetBoolValue("RawGenerateJpeg"))
			{
				options |= EditSubmissionOptions.GenerateJpeg;
			}

			// Modify only returns the controller. Loading happens asynchronously in the
			// WaitingForm call below, before the wizard appears.
			controller = editedSubmission.Modify(options);

			// WaitingForm gets InitializeController to start loading and IsControllerInitialized
			// to check progress. The wizard is shown only after WaitingForm.Show returns.
			WaitingForm.Show(EntryPoint.BestParentWindow, new VoidDelegate(InitializeController),
				new ReturnDialogResultVoidDelegate(IsControllerInitialized),
				Messages.Message[ResWizardMain.EditEventLoading], false);

			return wizardEditSubmission.Show(parent);
		}

		#endregion

		#region IReturnDialogResultVoidDelegate
		/// <summary>
		/// Returns None while loading has not started or is still running. Once the async result
		/// reports completion, it finishes the operation with EndInitialize and returns OK.
		/// </summary>
		private DialogResult IsControllerInitialized()
		{
			if (controllerAsyncResult != null && controllerAsyncResult.IsCompleted)
			{
				controller.EndInitialize(controllerAsyncResult);
				return DialogResult.OK;
			}

			return DialogResult.None;
		}
		#endregion

		#region IVoidDelegate Members

		private void InitializeController()
		{
			// No callback and no state are passed, so completion is seen only by polling
			// IsControllerInitialized.
			controllerAsyncResult = controller.BeginInitialize(null, null);
		}

		#endregion

		#region ReportAddSubmissionError() overload

		/// <summary>
		/// The whole body sits in a catch-all, so a failure while reporting never replaces the
		/// original error. In that case "BugReport" may stay unset.
		/// </summary>
		private static void ReportAddSubmissionError(WizardStateBag bag, Exception e)
		{
			try
			{
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AddSubmission");

				LogUtility.WriteState(log);

				// Reads the controller from the bag rather than the field, so the log describes
				// the controller the wizard actually used.
				EditSubmissionController controller = bag["Controller"] as EditSubmissionController;

				if (controller == null)
				{
					log.WriteMessage("AddSubmission", "Controller is invalid");
				}
				else
				{
					log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Join existing event : {0}",
						controller.DestinationEvent != null));

					// Copies the folder collection into an array so String.Join can list it.
					string[] folders = new string[controller.Folders.Count];
					controller.Folders.CopyTo(folders, 0);
					log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Folder : {0}",
						String.Join(", ", folders)));

					// Only selected photos are logged. Each gets its own try block, so a missing
					// or unreadable file produces a shorter line with just its name and rotation
					// instead of ending the report.
					foreach (EditablePhotoInfo ei in controller.Photos)
					{
						if (ei.Selected)
						{
							try
							{
								FileInfo fi = new FileInfo(ei.FilePath);

								log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, 
									"File : {0}, Format : {1}, Rotation : {2}, Size : {3}", fi.Name, ei.ImageFormat.Description, ei.Rotation.RotateFlipType, fi.Length));
							}
							catch
							{
								log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture,
									"File : {0}, Rotation : {1}, File is invalid", Path.GetFileName(ei.FilePath), ei.Rotation.RotateFlipType));						
							}
						}
					}

					log.WriteMessage("AddSubmission", "Access rights controller");
					log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Contact-list selected : {0}",
						controller.AccessRights.IsEveryoneGranted));
					log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Groups : {0}",
						controller.AccessRights.GroupAccess.Count));
					log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Persons : {0}",
						controller.AccessRights.IdentityAccess.Count));
					log.WriteMessage("AddSubmission", "Access rights controller : Ok");

					if (controller.DestinationEvent != null)
					{
						log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Event : {0}, Id : {1}",
							controller.DestinationEvent.Name, controller.DestinationEvent.EventId));
					}
					else
					{
                        // With no destination event, logs the event name and dates that the wizard
                        // steps stored in the bag.
                        log.WriteMessage("AddSubmission", String.Format(CultureInfo.InvariantCulture, "Event : {0}, Begin : {1}, End : {2}",
							bag["SelectedEvent"], bag["DateBegin"], bag["DateEnd"]));
					}
				}
				{
					string description = "An error occurred while adding a submission";

					log.WriteError("AddSubmission", description, e);

					bag["BugReport"] = log;
				}
			}
			catch
			{
			}
		}
		#endregion

		#region ReportEditSubmissionError() overload
		/// <summary>
		/// An instance method because it reads the submission field. Apart from that, it follows
		/// the same catch-all and "BugReport" pattern as the add report.
		/// </summary>
		private void ReportEditSubmissionError(WizardStateBag bag, Exception e)
		{
			try
			{
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AddSubmission");

				LogUtility.WriteState(log);

				if (submission == null)
				{
					log.WriteMessage("EditSubmission", "Submission : invalid");
				}
				else
				{
					log.WriteMessage("EditSubmission", String.Format(CultureInfo.InvariantCulture, "Submission : {0}",
						submission.Name));

					// Photos are logged only when the bag holds an EditSubmissionController.
					EditSubmissionController editController = bag["Controller"] as EditSubmissionController;

					if (editController != null)
					{
						foreach (EditablePhotoInfo ei in editController.Photos)
						{
							if (ei.Selected)
							{
								try
								{
									FileInfo fi = new FileInfo(ei.FilePath);

									log.WriteMessage("EditSubmission", String.Format(CultureInfo.InvariantCulture, "File : {0}, Format : {1}, Rotation : {2}, Size : {3}", fi.Name, ei.ImageFormat.Description, ei.Rotation.RotateFlipType, fi.Length));
								}
								catch
								{
									log.WriteMessage("EditSubmission", String.Format(CultureInfo.InvariantCulture,
										"File : {0}, Rotation : {1}, File is invalid", Path.GetFileName(ei.FilePath), ei.Rotation.RotateFlipType));						
								}
							}
						}
					}
				}
				{					
					string description = "An error occurred while editing a submission";

					log.WriteError("EditSubmission", description, e);

					bag["BugReport"] = log;
				}
			}
			catch
			{
			}
		}
		#endregion

		#region Check advanced sharing options
		/// <summary>
		/// A missing key counts as false. When the key is present, the stored value is cast to
		/// bool.
		/// </summary>
		private bool HasAdvancedSharing(WizardStateBag bag)
		{
			return bag.Contains("AdvancedSharing") && (bool)bag["AdvancedSharing"];
		}
		#endregion

		#region InitializeAdvancedSharing()
		/// <summary>
		/// Copies the saved watermark and licence defaults from Settings into the controller
		/// options. Callers guard it with advancedSharingInitialized, so going Back and then Next
		/// again does not overwrite what the user changed in the licence and stamp steps.
		/// </summary>
		private void InitializeAdvancedSharing(EditSubmissionController editController)
		{
			Settings settings = Settings.Handler;

			WatermarkOptions watermarkOptions = editController.WatermarkOptions;

			watermarkOptions.Enabled = settings.GetBoolValue("WatermarkEnabled");
			watermarkOptions.FileName = settings["WatermarkFile"];
			watermarkOptions.FitMode = (WatermarkFitMode)settings.GetInt32Value("WatermarkFitMode");
			watermarkOptions.Alignment = (ContentAlignment)settings.GetInt32Value("WatermarkAlignment");

			LicenseOptions licenseOptions = editController.LicenseOptions;
			licenseOptions.Enabled = settings.GetBoolValue("LicenseEnabled");
			licenseOptions.Watermark = settings.GetBoolValue("LicenseWatermark");
			licenseOptions.IncludeEmailAddress = settings.GetBoolValue("LicenseIncludeEmail");
			licenseOptions.WatermarkAlignment = (ContentAlignment)settings.GetInt32Value("LicenseWatermarkAlignment");

			// The licence author is the session user's full name, and its date is the moment
			// advanced sharing is first initialized.
			licenseOptions.License = new CreativeCommonsLicense(ContactListHelper.GetAuthorFullName(Context.Current.Session.User),
				settings.GetBoolValue("LicenseNonCommercial"),
				(CreativeCommonsDerivative)settings.GetInt32Value("LicenseDerivative"),
				DateTime.Now, settings["LicenseCopyrightNotice"]);

			// Cleared again only in the add flow, when the user loops back from the completion
			// step to share more photos.
			advancedSharingInitialized = true;
		}
		#endregion

		#region Add submission

		/// <summary>
		/// Every step control and every handler that reads "Controller" relies on this entry.
		/// "Locked" is true only when files were preselected.
		/// </summary>
		private void wizardAddSubmission_Begin(object sender, WizardEventArgs e)
		{
			e.StateBag["Controller"] = controller;
			e.StateBag["Locked"] = files != null;
		}

		/// <summary>
		/// Redirects nothing when the step change was already canceled.
		/// </summary>
		private void wizardAddSubmission_Next(object sender, WizardStepEventArgs e)
		{
			if (e.Cancel)
			{
				return;
			}
			
			// With advanced sharing, the step after security becomes the licence step instead of
			// wsASWaitEventPublish set in the designer. The designer then chains licence, options
			// and stamp before publishing.
			if (e.Step == wsASEventSecurity)
			{
				if (HasAdvancedSharing(e.StateBag))
				{
					/*
					 * Add advanced sharing
					 */

					if (!advancedSharingInitialized)
					{
						EditSubmissionController editController = (EditSubmissionController)e.StateBag["Controller"];

						InitializeAdvancedSharing(editController);

						// Seeds the checkbox bound through StateBagCheckTag "GrantSourceAccess".
						// It is true when the RestrictSourceAccess bit is clear, so flags that
						// contain RestrictSourceAccess give false.
						e.StateBag["GrantSourceAccess"] = 
							(editController.AccessRights.Flags & SubmissionFlags.RestrictSourceAccess) == 0;
					}

					e.NewStep = this.wsASChooseLicense;
				}
			}
			else
			{
				// wsASCompleteOK's Next in the designer is wsASChooseFolder, so any choice other
				// than Second starts a new pass. Clearing the flag makes that pass reload the
				// defaults from Settings.
				if (e.Step == wsASCompleteOK)
				{
					if (((NumberedButton)e.StateBag["WelcomeChoice"]) == NumberedButton.Second)
					{
						// Clears the next step instead of following the designer link back to
						// wsASChooseFolder.
						e.NewStep = null;
					}
					else
					{
						/*
						 * Add more photo(s) to the event
						 */ 

						this.advancedSharingInitialized = false;
					}
				}
			}
		}
		#endregion

		#region Edit submission

		/// <summary>
		/// Unlike the add flow, this seeds "GrantSourceAccess" at Begin whether or not advanced
		/// sharing is chosen.
		/// </summary>
		private void wizardEditSubmission_Begin(object sender, WizardEventArgs e)
		{
			e.StateBag["Controller"] = controller;
			e.StateBag["GrantSourceAccess"] = (controller.AccessRights.Flags & SubmissionFlags.RestrictSourceAccess) == 0;
		}

		private void wizardEditSubmission_Next(object sender, WizardStepEventArgs e)
		{
			if (e.Cancel)
			{
				return;
			}
			
			// Without advanced sharing, the photos step goes straight to wsESWaitEventPublish as
			// set in the designer. With it, the licence step is inserted.
			if (e.Step == wsESChoosePhotos)
			{
				if (HasAdvancedSharing(e.StateBag))
				{
					/*
					 * Add advanced sharing
					 */
				
					if (!advancedSharingInitialized)
					{
						EditSubmissionController editController = (EditSubmissionController)e.StateBag["Controller"];

						InitializeAdvancedSharing(editController);

						e.StateBag["GrantSourceAccess"] = 
							(editController.AccessRights.Flags & SubmissionFlags.RestrictSourceAccess) == 0;
					}

					e.NewStep = this.wsESChooseLicense;
				}
			}
		}
		#endregion

		#region Submission publishing

		/// <summary>
		/// Shared by both wizards, because one progress control is the content of both publishing
		/// steps. Access flags change only if the bag holds a bool, so otherwise the controller
		/// keeps its current flags.
		/// </summary>
		private void wcWaitEventPublish_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			WizardStateBag bag = e.StateBag;
			
			EditSubmissionController editController = bag["Controller"] as EditSubmissionController;
			
			if (bag["GrantSourceAccess"] is bool)
			{
				if ((bool)bag["GrantSourceAccess"])
				{
					// Granting clears the RestrictSourceAccess bit, and refusing sets it, leaving
					// all other flags as they are.
					editController.AccessRights.Flags &= ~SubmissionFlags.RestrictSourceAccess;
				}
				else
				{
					editController.AccessRights.Flags |= SubmissionFlags.RestrictSourceAccess;
				}
			}

			// These subscriptions must be removed in EndProcess. Otherwise a second pass on the
			// same controller would attach duplicates and each progress event would run twice.
			editController.InformationGathering += new EventHandler(Controller_InformationGathering);
			editController.FileCreating += new EditablePhotoInfoPositionEventHandler(Controller_FileCreating);
			editController.FileConfigure += new RawOperationConfigureEventHandler(Controller_OnFileConfigure);
			editController.EventPublishing += new EventHandler(Controller_EventPublishing);
			editController.DatabaseUpdating += new EventHandler(Controller_DatabaseUpdating);
			editController.SourceModifying += new EditablePhotoInfoEventHandler(Controller_SourceModifying);
			editController.SourceNotModified += new EditablePhotoInfoEventHandler(Controller_SourceNotModified);

			Submission editedSubmission = editController.EditedSubmission;

			if (editedSubmission != null)
			{
				wcWaitEventPublish.Action = Messages.Message[ResWizardMain.EditEventActionModify];
			}
			else
			{
				wcWaitEventPublish.Action = Messages.Message[ResWizardMain.AddEventActionCreate];
			}

			// Progress text changes while Apply runs, through the handlers attached above.
			createdSubmission = editController.Apply();
		}

		/// <summary>
		/// Copies the wizard culture onto the thread raising the controller event, so String.Format
		/// calls without a provider on that thread format numbers the way the wizard does.
		/// </summary>
		private void EnsureCulture()
		{
			Thread.CurrentThread.CurrentCulture = wizardAddSubmission.CurrentCulture;
			Thread.CurrentThread.CurrentUICulture = wizardAddSubmission.CurrentCulture;
		}

		private void Controller_OnFileConfigure(object sender, RawOperationConfigureEventArgs e)
		{
			PhotoHelper.ConfigureDigitalNegative(e);
		}

		private void Controller_InformationGathering(object sender, EventArgs e)
		{
			EnsureCulture();

			wcWaitEventPublish.Action = Messages.Message[ResWizardMain.AddEventActionGather];
		}

		private void Controller_FileCreating(object sender, EditablePhotoInfoPositionEventArgs e)
		{
			EnsureCulture();

			// Shows a 1-based position. For example, Position 2 with TotalCount 8 reads as file 3
			// of 8.
			wcWaitEventPublish.Action = String.Format(Messages.Message[ResWizardMain.AddEventActionCreateFile],
				Path.GetFileName(e.PhotoInfo.FilePath), e.Position + 1, e.TotalCount);
			// Integer percentage of files already started. In the same example, 2 * 100 / 8 gives
			// 25, and the first file gives 0.
			wcWaitEventPublish.Position = e.Position * 100 / e.TotalCount;
		}
		
		private void Controller_EventPublishing(object sender, EventArgs e)
		{
			EnsureCulture();

			wcWaitEventPublish.Action = Messages.Message[ResWizardMain.AddEventActionPublish];
		}

		private void Controller_DatabaseUpdating(object sender, EventArgs e)
		{
			EnsureCulture();

			wcWaitEventPublish.Action = Messages.Message[ResWizardMain.AddEventActionFinalize];
		}

		private void Controller_SourceModifying(object sender, EditablePhotoInfoEventArgs e)
		{
			EnsureCulture();

			wcWaitEventPublish.Action = String.Format(Messages.Message[ResWizardMain.AddEventActionUpdateSource],
				Path.GetFileName(e.PhotoInfo.FilePath));
		}

		private delegate void SharedPhotoInfoDelegate(EditablePhotoInfo photoInfo);

		/// <summary>
		/// When raised off the control's thread, Control.Invoke marshals the alert to the UI thread
		/// and waits. The raising thread therefore pauses until the message box is closed.
		/// </summary>
		private void Controller_SourceNotModified(object sender, EditablePhotoInfoEventArgs e)
		{
			if (wcWaitEventPublish.InvokeRequired)
			{
				wcWaitEventPublish.Invoke(new SharedPhotoInfoDelegate(ShowSourceAlert), new object[] { e.PhotoInfo });
			}
			else
			{
				ShowSourceAlert(e.PhotoInfo);
			}
		}

		/// <summary>
		/// Informational box owned by the wizard form, naming the full path of the source that was
		/// not modified.
		/// </summary>
		void ShowSourceAlert(EditablePhotoInfo photoInfo)
		{
			Form form = wcWaitEventPublish.ParentForm;

			MessageBox.Show(form, String.Format(CultureInfo.CurrentUICulture,
				Messages.Message[ResWizardMain.AddEventCannotModifySource], photoInfo.FilePath),
				Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// New delegate instances still detach the earlier handlers, because delegate equality
		/// compares target and method.
		/// </summary>
		private void wcWaitEventPublish_EndProcess(object sender, WizardErrorEventArgs e)
		{
			EditSubmissionController editController = e.StateBag["Controller"] as EditSubmissionController;

			if (editController != null)
			{
				editController.InformationGathering -= new EventHandler(Controller_InformationGathering);
				editController.FileCreating -= new EditablePhotoInfoPositionEventHandler(Controller_FileCreating);
				editController.FileConfigure -= new RawOperationConfigureEventHandler(Controller_OnFileConfigure);
				editController.EventPublishing -= new EventHandler(Controller_EventPublishing);
				editController.DatabaseUpdating -= new EventHandler(Controller_DatabaseUpdating);
				editController.SourceModifying -= new EditablePhotoInfoEventHandler(Controller_SourceModifying);
				editController.SourceNotModified -= new EditablePhotoInfoEventHandler(Controller_SourceNotModified);
			}

			// Success. A null EditedSubmission means the add flow, which moves to its choice step
			// and shows the added photo count when it is non-zero. Otherwise the edit flow moves
			// to its completion step.
			if (e.Error == null)
			{
				if (editController != null && editController.EditedSubmission == null)
				{
					if (editController.AddedPhotoCount != 0)
					{
						wcChoiceWelcome.Description = String.Format(CultureInfo.CurrentUICulture,
							Messages.Message[ResWizardMain.AddEventOkNewPhotosDescription], editController.AddedPhotoCount);
					}

					wizardAddSubmission.CurrentStep = wsASCompleteOK;
				}
				else
				{
					wizardEditSubmission.CurrentStep = wsESCompleteOK;
				}
			}
			else if (!ExceptionUtility.IsCanceled(e.Error))
			{
				// An InvalidPhotoCountException anywhere in the inner exception chain leads to the
				// warning step rather than the error step.
				if (ExceptionUtility.HasInnerType(e.Error, typeof(InvalidPhotoCountException)))
				{
					if (submission == null)
					{
						// Add submission
						if (editController.DestinationEvent != null &&
							editController.DestinationEvent.Submissions[Context.Current.Session.User] != null)
						{
							// Add submission to an existing event
							wcCompleteNotOK.Title = Messages.Message[ResWizardMain.EditEventWarningTitle];
							wcCompleteNotOK.Description = Messages.Message[ResWizardMain.EditEventWarningDescription];
						}
						else
						{
							wcCompleteNotOK.Title = Messages.Message[ResWizardMain.AddEventWarningTitle];
							wcCompleteNotOK.Description = Messages.Message[ResWizardMain.AddEventWarningDescription];
						}

						this.wizardAddSubmission.CurrentStep = wsASCompleteNotOK;
					}
					else
					{
						// Edit submission
						this.wizardEditSubmission.CurrentStep = wsESCompleteNotOK;
					}
				}
				else if (submission == null)
				{
					ReportAddSubmissionError(e.StateBag, e.Error);

					this.wizardAddSubmission.CurrentStep = wsASCompleteError;
				}
				else
				{
					ReportEditSubmissionError(e.StateBag, e.Error);

					this.wizardEditSubmission.CurrentStep = wsESCompleteError;
				}
			}
			else
			{
				// A canceled operation only calls Cancel on the controller and leaves the current
				// step unchanged.
				if (editController != null)
				{
					editController.Cancel();
				}
			}
		}
		#endregion

		#region Wizard errors

		/// <summary>
		/// Handles errors the wizard raises outside publishing. It writes the same report and moves
		/// to the same error step as a publishing failure.
		/// </summary>
		private void wizardAddSubmission_Error(object sender, WizardErrorEventArgs e)
		{
			ReportAddSubmissionError(e.StateBag, e.Error);

			wizardAddSubmission.CurrentStep = wsASCompleteError;
		}

		/// <summary>
		/// Edit counterpart of the handler above, using the edit report and the edit error step.
		/// </summary>
		private void wizardEditSubmission_Error(object sender, WizardErrorEventArgs e)
		{
			ReportEditSubmissionError(e.StateBag, e.Error);

			wizardEditSubmission.CurrentStep = wsESCompleteError;
		}
		
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wcCompleteOK = new WizardWelcomeControl(this.components);
			this.wcCompleteError = new WizardBugReportControl(this.components);
			this.wcChoiceWelcome = new WizardWelcomeChoiceControl(this.components);
			this.wcCompleteNotOK = new WizardWelcomeControl(this.components);
			this.wizardAddSubmission = new Wizard(this.components);
			this.wsASChooseFolder = new WizardStep();
			this.wcChooseSubmissionFolder = new WizardChooseSubmissionFolderControl(this.components);
			this.wsASSelectDate = new WizardStep();
			this.wcEventDates = new WizardEventDatesControl(this.components);
			this.wsASEventName = new WizardStep();
			this.wcEventName = new WizardEventNameControl(this.components);
			this.wsASEventSecurity = new WizardStep();
			this.wcSubmissionSecurity = new WizardSubmissionSecurityControl(this.components);
			this.wsASWaitEventPublish = new WizardStep();
			this.wcWaitEventPublish = new WizardAsyncProgressControl(this.components);
			this.wsASChooseLicense = new WizardStep();
			this.wcChooseLicense = new WizardChooseLicenseControl(this.components);
			this.wsASChooseOptions = new WizardStep();
			this.wcGrantSourceAccess = new WizardCheckControl(this.components);
			this.wsASChooseStamp = new WizardStep();
			this.wcChooseStamp = new WizardChooseStampControl(this.components);
			this.wsASCompleteOK = new WizardStep();
			this.wsASCompleteError = new WizardStep();
			this.wsASCompleteNotOK = new WizardStep();
			this.wizardEditSubmission = new Wizard(this.components);
			this.wsESChoosePhotos = new WizardStep();
			this.wsESWaitEventPublish = new WizardStep();
			this.wsESChooseLicense = new WizardStep();
			this.wsESChooseOptions = new WizardStep();
			this.wsESChooseStamp = new WizardStep();
			this.wsESCompleteOK = new WizardStep();
			this.wsESCompleteNotOK = new WizardStep();
			this.wsESCompleteError = new WizardStep();
			// 
			// wcCompleteOK
			// 
			this.wcCompleteOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteOK.Location = new System.Drawing.Point(195, 20);
			this.wcCompleteOK.Name = "wcCompleteOK";
			this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteOK.TabIndex = 0;
			// 
			// wcCompleteError
			// 
			this.wcCompleteError.BackColor = System.Drawing.Color.White;
			this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteError.Location = new System.Drawing.Point(566, 95);
			this.wcCompleteError.Name = "wcCompleteError";
			this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteError.TabIndex = 0;
			// 
			// wcChoiceWelcome
			// 
			this.wcChoiceWelcome.BackColor = System.Drawing.Color.White;
			this.wcChoiceWelcome.Choices = 3;
			this.wcChoiceWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcChoiceWelcome.Location = new System.Drawing.Point(322, 20);
			this.wcChoiceWelcome.Name = "wcChoiceWelcome";
			this.wcChoiceWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcChoiceWelcome.TabIndex = 0;
			// 
			// wcCompleteNotOK
			// 
			this.wcCompleteNotOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteNotOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteNotOK.Location = new System.Drawing.Point(17, 95);
			this.wcCompleteNotOK.Name = "wcCompleteNotOK";
			this.wcCompleteNotOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteNotOK.TabIndex = 0;
			// 
			// wizardAddSubmission
			// 
			this.wizardAddSubmission.Steps.Add(this.wsASChooseFolder);
			this.wizardAddSubmission.Steps.Add(this.wsASSelectDate);
			this.wizardAddSubmission.Steps.Add(this.wsASEventName);
			this.wizardAddSubmission.Steps.Add(this.wsASEventSecurity);
			this.wizardAddSubmission.Steps.Add(this.wsASChooseLicense);
			this.wizardAddSubmission.Steps.Add(this.wsASChooseOptions);
			this.wizardAddSubmission.Steps.Add(this.wsASChooseStamp);
			this.wizardAddSubmission.Steps.Add(this.wsASWaitEventPublish);
			this.wizardAddSubmission.Steps.Add(this.wsASCompleteOK);
			this.wizardAddSubmission.Steps.Add(this.wsASCompleteError);
			this.wizardAddSubmission.Steps.Add(this.wsASCompleteNotOK);
			this.wizardAddSubmission.Title = null;
			this.wizardAddSubmission.Next += new WizardStepEventHandler(this.wizardAddSubmission_Next);
			this.wizardAddSubmission.Error += new WizardErrorEventHandler(this.wizardAddSubmission_Error);
			this.wizardAddSubmission.Begin += new WizardEventHandler(this.wizardAddSubmission_Begin);
			// 
			// wsASChooseFolder
			// 
			this.wsASChooseFolder.Buttons = WizardButtons.Cancel;
			this.wsASChooseFolder.Content = this.wcChooseSubmissionFolder;
			this.wsASChooseFolder.Next = this.wsASSelectDate;
			// 
			// wcChooseSubmissionFolder
			// 
			this.wcChooseSubmissionFolder.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseSubmissionFolder.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseSubmissionFolder.Location = new System.Drawing.Point(17, 17);
			this.wcChooseSubmissionFolder.Name = "wcChooseSubmissionFolder";
			this.wcChooseSubmissionFolder.Size = new System.Drawing.Size(495, 312);
			this.wcChooseSubmissionFolder.TabIndex = 0;
			// 
			// wsASSelectDate
			// 
			this.wsASSelectDate.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsASSelectDate.Content = this.wcEventDates;
			this.wsASSelectDate.Next = this.wsASEventName;
			this.wsASSelectDate.Previous = this.wsASChooseFolder;
			// 
			// wcEventDates
			// 
			this.wcEventDates.BackColor = System.Drawing.SystemColors.Control;
			this.wcEventDates.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcEventDates.Location = new System.Drawing.Point(445, 95);
			this.wcEventDates.Name = "wcEventDates";
			this.wcEventDates.Size = new System.Drawing.Size(495, 312);
			this.wcEventDates.TabIndex = 0;
			// 
			// wsASEventName
			// 
			this.wsASEventName.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsASEventName.Content = this.wcEventName;
			this.wsASEventName.Next = this.wsASEventSecurity;
			this.wsASEventName.Previous = this.wsASSelectDate;
			// 
			// wcEventName
			// 
			this.wcEventName.BackColor = System.Drawing.SystemColors.Control;
			this.wcEventName.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcEventName.Location = new System.Drawing.Point(465, 20);
			this.wcEventName.Name = "wcEventName";
			this.wcEventName.Size = new System.Drawing.Size(495, 312);
			this.wcEventName.TabIndex = 0;
			// 
			// wsASEventSecurity
			// 
			this.wsASEventSecurity.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsASEventSecurity.Content = this.wcSubmissionSecurity;
			this.wsASEventSecurity.Next = this.wsASWaitEventPublish;
			this.wsASEventSecurity.Previous = this.wsASEventName;
			// 
			// wcSubmissionSecurity
			// 
			this.wcSubmissionSecurity.BackColor = System.Drawing.SystemColors.Control;
			this.wcSubmissionSecurity.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcSubmissionSecurity.Location = new System.Drawing.Point(474, 251);
			this.wcSubmissionSecurity.Name = "wcSubmissionSecurity";
			this.wcSubmissionSecurity.Size = new System.Drawing.Size(495, 312);
			this.wcSubmissionSecurity.TabIndex = 0;
			// 
			// wsASWaitEventPublish
			// 
			this.wsASWaitEventPublish.Buttons = WizardButtons.Cancel;
			this.wsASWaitEventPublish.ConfirmCancel = true;
			this.wsASWaitEventPublish.Content = this.wcWaitEventPublish;
			// 
			// wcWaitEventPublish
			// 
			this.wcWaitEventPublish.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitEventPublish.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitEventPublish.Location = new System.Drawing.Point(294, 95);
			this.wcWaitEventPublish.Name = "wcWaitEventPublish";
			this.wcWaitEventPublish.Position = 0;
			this.wcWaitEventPublish.Size = new System.Drawing.Size(495, 312);
			this.wcWaitEventPublish.TabIndex = 0;
			this.wcWaitEventPublish.BeginProcess += new WizardStateBagEventHandler(this.wcWaitEventPublish_BeginProcess);
			this.wcWaitEventPublish.EndProcess += new WizardErrorEventHandler(this.wcWaitEventPublish_EndProcess);
			// 
			// wsASChooseLicense
			// 
			this.wsASChooseLicense.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsASChooseLicense.Content = this.wcChooseLicense;
			this.wsASChooseLicense.Next = this.wsASChooseOptions;
			this.wsASChooseLicense.Previous = this.wsASEventSecurity;
			// 
			// wcChooseLicense
			// 
			this.wcChooseLicense.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseLicense.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseLicense.Location = new System.Drawing.Point(177, 251);
			this.wcChooseLicense.Name = "wcChooseLicense";
			this.wcChooseLicense.Size = new System.Drawing.Size(495, 312);
			this.wcChooseLicense.TabIndex = 0;
			// 
			// wsASChooseOptions
			// 
			this.wsASChooseOptions.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsASChooseOptions.Content = this.wcGrantSourceAccess;
			this.wsASChooseOptions.Next = this.wsASChooseStamp;
			this.wsASChooseOptions.Previous = this.wsASChooseLicense;
			// 
			// wcGrantSourceAccess
			// 
			this.wcGrantSourceAccess.BackColor = System.Drawing.SystemColors.Control;
			this.wcGrantSourceAccess.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcGrantSourceAccess.Location = new System.Drawing.Point(17, 251);
			this.wcGrantSourceAccess.Name = "wcGrantSourceAccess";
			this.wcGrantSourceAccess.Size = new System.Drawing.Size(495, 312);
			this.wcGrantSourceAccess.StateBagCheckTag = "GrantSourceAccess";
			this.wcGrantSourceAccess.TabIndex = 0;
			// 
			// wsASChooseStamp
			// 
			this.wsASChooseStamp.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsASChooseStamp.Content = this.wcChooseStamp;
			this.wsASChooseStamp.Next = this.wsASWaitEventPublish;
			this.wsASChooseStamp.Previous = this.wsASChooseOptions;
			// 
			// wcChooseStamp
			// 
			this.wcChooseStamp.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseStamp.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseStamp.Location = new System.Drawing.Point(161, 95);
			this.wcChooseStamp.Name = "wcChooseStamp";
			this.wcChooseStamp.Size = new System.Drawing.Size(495, 312);
			this.wcChooseStamp.TabIndex = 0;
			// 
			// wsASCompleteOK
			// 
			this.wsASCompleteOK.Buttons = WizardButtons.Next | WizardButtons.Finish;
			this.wsASCompleteOK.Content = this.wcChoiceWelcome;
			this.wsASCompleteOK.Next = this.wsASChooseFolder;
			// 
			// wsASCompleteError
			// 
			this.wsASCompleteError.Buttons = WizardButtons.Finish;
			this.wsASCompleteError.Content = this.wcCompleteError;
			// 
			// wsASCompleteNotOK
			// 
			this.wsASCompleteNotOK.Buttons = WizardButtons.Finish;
			this.wsASCompleteNotOK.Content = this.wcCompleteNotOK;
			// 
			// wizardEditSubmission
			// 
			this.wizardEditSubmission.Steps.Add(this.wsESChoosePhotos);
			this.wizardEditSubmission.Steps.Add(this.wsESChooseLicense);
			this.wizardEditSubmission.Steps.Add(this.wsESChooseOptions);
			this.wizardEditSubmission.Steps.Add(this.wsESChooseStamp);
			this.wizardEditSubmission.Steps.Add(this.wsESWaitEventPublish);
			this.wizardEditSubmission.Steps.Add(this.wsESCompleteOK);
			this.wizardEditSubmission.Steps.Add(this.wsESCompleteNotOK);
			this.wizardEditSubmission.Steps.Add(this.wsESCompleteError);
			this.wizardEditSubmission.Title = null;
			this.wizardEditSubmission.Next += new WizardStepEventHandler(this.wizardEditSubmission_Next);
			this.wizardEditSubmission.Error += new WizardErrorEventHandler(this.wizardEditSubmission_Error);
			this.wizardEditSubmission.Begin += new WizardEventHandler(this.wizardEditSubmission_Begin);
			// 
			// wsESChoosePhotos
			// 
			this.wsESChoosePhotos.Buttons = WizardButtons.Next | WizardButtons.Cancel;
			this.wsESChoosePhotos.Content = this.wcChooseSubmissionFolder;
			this.wsESChoosePhotos.Next = this.wsESWaitEventPublish;
			// 
			// wsESWaitEventPublish
			// 
			this.wsESWaitEventPublish.Buttons = WizardButtons.Cancel;
			this.wsESWaitEventPublish.ConfirmCancel = true;
			this.wsESWaitEventPublish.Content = this.wcWaitEventPublish;
			// 
			// wsESChooseLicense
			// 
			this.wsESChooseLicense.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsESChooseLicense.Content = this.wcChooseLicense;
			this.wsESChooseLicense.Next = this.wsESChooseOptions;
			this.wsESChooseLicense.Previous = this.wsESChoosePhotos;
			// 
			// wsESChooseOptions
			// 
			this.wsESChooseOptions.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsESChooseOptions.Content = this.wcGrantSourceAccess;
			this.wsESChooseOptions.Next = this.wsESChooseStamp;
			this.wsESChooseOptions.Previous = this.wsESChooseLicense;
			// 
			// wsESChooseStamp
			// 
			this.wsESChooseStamp.Buttons = WizardButtons.Next | WizardButtons.Previous | WizardButtons.Cancel;
			this.wsESChooseStamp.Content = this.wcChooseStamp;
			this.wsESChooseStamp.Next = this.wsESWaitEventPublish;
			this.wsESChooseStamp.Previous = this.wsESChooseOptions;
			// 
			// wsESCompleteOK
			// 
			this.wsESCompleteOK.Buttons = WizardButtons.Finish;
			this.wsESCompleteOK.Content = this.wcCompleteOK;
			// 
			// wsESCompleteNotOK
			// 
			this.wsESCompleteNotOK.Buttons = WizardButtons.Finish;
			this.wsESCompleteNotOK.Content = this.wcCompleteNotOK;
			// 
			// wsESCompleteError
			// 
			this.wsESCompleteError.Buttons = WizardButtons.Finish;
			this.wsESCompleteError.Content = this.wcCompleteError;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Null in the add flow, and set only by ShowEditSubmission.
		/// </summary>
		private EditableSubmission submission;
		/// <summary>
		/// Guards InitializeAdvancedSharing so the defaults are loaded once per pass.
		/// </summary>
		private bool advancedSharingInitialized;
		/// <summary>
		/// Replaced on every Show call, and copied into the state bag by the Begin handlers.
		/// </summary>
		private EditSubmissionController controller;
		/// <summary>
		/// Null until InitializeController runs, and polled by IsControllerInitialized.
		/// </summary>
		private IAsyncResult controllerAsyncResult;
		private Submission createdSubmission = null;
		private ReadOnlyStringCollection files = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private WizardWelcomeControl wcCompleteOK;
		private WizardBugReportControl wcCompleteError;
		private WizardWelcomeChoiceControl wcChoiceWelcome;
		private Wizard wizardAddSubmission;
		/// <summary>
		/// One instance serves as content for both wsASChooseFolder and wsESChoosePhotos.
		/// </summary>
		private WizardChooseSubmissionFolderControl wcChooseSubmissionFolder;
		private WizardStep wsASChooseFolder;
		private WizardEventDatesControl wcEventDates;
		private WizardStep wsASSelectDate;
		private WizardEventNameControl wcEventName;
		private WizardStep wsASEventName;
		private WizardStep wsASEventSecurity;
		/// <summary>
		/// One instance serves as content for both wsASWaitEventPublish and wsESWaitEventPublish,
		/// which is why both flows rewrite its texts.
		/// </summary>
		private WizardAsyncProgressControl wcWaitEventPublish;
		private WizardStep wsASWaitEventPublish;
		private WizardStep wsASCompleteOK;
		private WizardStep wsASCompleteError;
		private WizardStep wsASCompleteNotOK;
		private WizardSubmissionSecurityControl wcSubmissionSecurity;
		private WizardWelcomeControl wcCompleteNotOK;
		private Wizard wizardEditSubmission;
		private WizardStep wsESChoosePhotos;
		private WizardStep wsESWaitEventPublish;
		private WizardStep wsESCompleteOK;
		private WizardStep wsESCompleteNotOK;
		private WizardChooseStampControl wcChooseStamp;
		private WizardChooseLicenseControl wcChooseLicense;
		private WizardStep wsESChooseStamp;
		private WizardStep wsESChooseLicense;
		private WizardStep wsASChooseStamp;
		private WizardStep wsASChooseLicense;
		/// <summary>
		/// Shared by both options steps, and bound to the bag key "GrantSourceAccess".
		/// </summary>
		private WizardCheckControl wcGrantSourceAccess;
		private WizardStep wsESChooseOptions;
		private WizardStep wsASChooseOptions;
		private WizardStep wsESCompleteError;
		#endregion
	}
}
