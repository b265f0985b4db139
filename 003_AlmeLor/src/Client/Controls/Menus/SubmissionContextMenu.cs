/*
 * Provides one shared context menu for submissions, and reuses its menu items to fill a task
 * header panel. Current creates the instance on first access and registers it with the main form's
 * component container. Before the menu pops up, and before a header is filled, UpdateMenu first
 * disables every item and then enables or swaps items based on the current selection. The click
 * handlers read the selection again at click time, and rely on the enabled states set earlier to
 * keep single-selection actions off for multiple selections.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Windows.Forms;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using SubmissionFlags = Gardatra.AlmeLor.SubmissionFlags;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Helpers;
using AlmeLor.Client.Controls.PropertySheets;

namespace AlmeLor.Client.Controls.Menus
{
	public class SubmissionContextMenu : UserControl, IDropMenu
	{
		private System.ComponentModel.IContainer components;
		private Gardatra.Windows.Forms.ContextMenuEx menu;
		private System.Windows.Forms.MenuItem blankMenu;
		private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
		private System.Windows.Forms.MenuItem browseMenu;
		private System.Windows.Forms.MenuItem fullscreenMenu;
		private System.Windows.Forms.MenuItem editMenu;
		private System.Windows.Forms.MenuItem renameMenu;
		private System.Windows.Forms.MenuItem dateMenu;
		private System.Windows.Forms.MenuItem accessRightsMenu;
		private System.Windows.Forms.MenuItem blankMenu2;
		private System.Windows.Forms.MenuItem markAsSeenMenu;
		private System.Windows.Forms.MenuItem hideMenu;
		private System.Windows.Forms.MenuItem showMenu;
		private System.Windows.Forms.MenuItem removeMenu;
		private System.Windows.Forms.MenuItem blankMenu3;
		private System.Windows.Forms.MenuItem propertiesMenu;
		private System.Windows.Forms.MenuItem markAsNotSeenMenu;
		private System.Windows.Forms.MenuItem sourceFilesMenu;
		private System.Windows.Forms.MenuItem morePhotosMenu;

		/// <summary>
		/// Backing field for Current; it is null until first access and becomes null again after
		/// Dispose.
		/// </summary>
		private  static  SubmissionContextMenu  contextMenu;

		// Private constructor that avoids instantiation of multiple instances
		private SubmissionContextMenu(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			if (container != null)
			{
				// Adding this control to the container ties its disposal to the container; in
				// Current, that container is the main form's.
				container.Add(this);
			}

			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			// Cleared on every Dispose call, whether or not disposing is true, so the next Current
			// access builds a fresh instance instead of returning the disposed one.
			contextMenu = null;

			// Call base dispose() method
			base.Dispose(disposing);
		}

		///<summary>
		/// Gets <see cref="SubmissionContextMenu"/> instance currently used within the application
		/// </summary>
		public static SubmissionContextMenu Current
		{
			get
			{
				if ( contextMenu == null )
				{
					// Created lazily with the main form's Components as its container, so the main
					// form must already exist on first access.
					contextMenu = new SubmissionContextMenu(EntryPoint.MainForm.Components);
				}

				return contextMenu;
			}
		}

		/// <summary>
		/// Displays the submission context menu for the current submission.
		/// </summary>
		/// <param name="control"><see cref="Control"/> to use as the source </param>
		/// <param name="location"><see cref="Point"/> used for the source point</param>
		public static void Show(Control control, Point location)
		{
            // Always pops up with ContextMenuOptions.None; call Popup directly to pass other
            // options.
            Current.Popup(control, location, ContextMenuOptions.None);
		}

		/// <summary>
		/// Displays the submission context menu at a specified location.
		/// </summary>
		/// <param name="control"><see cref="System.Windows.Forms.Control"/> to use as the source </param>
		/// <param name="location"><see cref="System.Drawing.Point"/> used for the source point within the control (<paramref name="control"/>)</param>
		/// <param name="options"><see cref="ContextMenuOptions"/> to use when displaying the menu</param>
        public void Popup(Control control, Point location, ContextMenuOptions options)
        {
            this.menu.Show(control, location, options);
        }

		/// <summary>
		/// Sets the <see cref="Gardatra.Windows.Forms.TasksHeaderControl"/> to reflect the currently selected submission
		/// </summary>
		/// <param name="headerView">Associated <see cref="Gardatra.Windows.Forms.TasksHeaderControl"/> used as the view</param>
		/// <returns>True if the header was set successfully, otherwise false.</returns>
		public bool SetHeaderInformation(TasksHeaderControl headerView)
		{
			// Returns false without touching the header once this instance has been disposed.
			if (IsDisposed)
				return false;

			MainForm mainForm = EntryPoint.MainForm;
			
			// The header tasks added below are these same MenuItem objects, so their Enabled
			// states are refreshed first; this is skipped while the menu reports it is popped up,
			// because menu_Popup refreshes them on opening.
			if (menu != null && menu.IsPopup == false)
				UpdateMenu();
					
			Submission submission = mainForm.SelectedTree.SelectedSubmission;

			// The menu refresh above has already run, even when nothing is selected and false is
			// returned.
			if (submission == null)
				return false;

			EditableSubmission editableSubmission = submission as EditableSubmission;

			// update the information to have the latest sources.
			if (editableSubmission != null)
				editableSubmission.UpdateInformation(false);

			headerView.Title = SubmissionHelper.GetTitle(submission);
			headerView.ShowImageBorder = true;
			headerView.Description = SubmissionHelper.GetDescription(submission);

			headerView.BackColor = UIColors.HeaderEventLeft;
			headerView.GradientBackColor = UIColors.HeaderEventRight;
			headerView.ForeColor = UIColors.HeaderEventText;
			headerView.DetailNameColor = UIColors.HeaderEventDetailName;
			headerView.LinkColor = UIColors.HeaderEventLink;
			headerView.ActiveLinkColor = UIColors.HeaderEventLink;
			headerView.DisabledLinkColor = UIColors.HeaderEventDisabledLink; ;
			headerView.VisitedLinkColor = UIColors.HeaderEventVisitedLink;

			headerView.MoreTasksMenu = Current;
			headerView.BitmapMenuExtender = bitmapMenuExtender;
								
			Image image = submission.GetThumbnail(false);

			// When there is no thumbnail, editable submissions fall back to the MyPhotos header
			// image and all others to the Submission header image.
			if ( image == null)
			{
				if (editableSubmission != null)
					image = mainForm.GetHeaderImage(HeaderImage.MyPhotos);
				else
					image = mainForm.GetHeaderImage(HeaderImage.Submission);                
			}

			headerView.Image = image;

			headerView.Tasks.Add(morePhotosMenu);
            

			headerView.Tasks.Add(browseMenu);
			headerView.Tasks.Add(fullscreenMenu);

			// The editing tasks are added only for editable submissions; their enabled state still
			// comes from UpdateMenu.
			if (editableSubmission != null)
			{
				headerView.Tasks.Add(editMenu);
				headerView.Tasks.Add(renameMenu);
                headerView.Tasks.Add(dateMenu);
				headerView.Tasks.Add(accessRightsMenu);
				headerView.Tasks.Add(sourceFilesMenu);
			}

			VisibilitySummary visibilitySummary = submission.GetPhotoSummary();

			// The hidden-photo count is listed only when it is non-zero.
			if ( visibilitySummary.HiddenCount != 0 )
				headerView.Details.Add(Messages.Message[ResEventsProperties.HiddenPhotosDetailName],  visibilitySummary.HiddenCount.ToString(CultureInfo.CurrentUICulture));
            
			if (editableSubmission != null)
			{
				headerView.Details.Add(Messages.Message[ResEventsProperties.AccessRightsDetailName], StringUtility.ToFirstLetterTitleCase(SubmissionHelper.GetAccessRightsSummary(editableSubmission)));
				headerView.Details.Add(Messages.Message[ResEventsProperties.LocallySharedDetailName], UIHelper.GetBoolText(editableSubmission.IsLocallyShared));
			}

			headerView.Details.Add(Messages.Message[ResEventsProperties.LastModifiedDetailName], StringUtility.ToFirstLetterTitleCase(submission.LastChange.ToString("D")));
			headerView.Details.Add(Messages.Message[ResEventsProperties.AvailableDetailName], Messages.Message[submission.LoadState]);

			// This detail is shown only for non-editable submissions whose LocalCreationDate is
			// not DateTime.MinValue.
			if ( editableSubmission == null && submission.LocalCreationDate != DateTime.MinValue )      
				headerView.Details.Add(Messages.Message[ResEventsProperties.LocalCreationDetailName], StringUtility.ToFirstLetterTitleCase(submission.LocalCreationDate.ToString("D")));


			if ( editableSubmission != null )
			{
				ReadOnlyStringCollection sourceFolders = editableSubmission.SourceFolders;

				// newEvent here only means that at least one source folder exists; it gates the
				// source-file details below.
				bool newEvent = sourceFolders.Count > 0;
                                    
				// One folder shows its last path segment. With more folders, the first folder's
				// segment is followed by the TooManyItems text; for example, C:\Pics\Trip and
				// C:\Pics\Home give Trip plus that suffix.
				if ( sourceFolders.Count == 1 )
					headerView.Details.Add(Messages.Message[ResEventsProperties.SourceFoldersDetailName], StringUtility.ToFirstLetterTitleCase( System.IO.Path.GetFileName(sourceFolders[0]) ) );
				else if ( sourceFolders.Count > 0 )
					headerView.Details.Add(Messages.Message[ResEventsProperties.SourceFoldersDetailName], StringUtility.ToFirstLetterTitleCase( System.IO.Path.GetFileName(sourceFolders[0]) )  + Messages.Message[ResList.TooManyItems] );
                
				if ( newEvent )
				{
					headerView.Details.Add(Messages.Message[ResEventsProperties.SourceFilesAvailableDetailName], UIHelper.GetBoolText(editableSubmission.SourceFilesAvailable));
                    
					if ( editableSubmission.SourceFilesAvailable )
					{
						// Sources count as shared when the PrivateSource flag is absent.
						headerView.Details.Add(Messages.Message[ResEventsProperties.SourcesSharedDetailName], UIHelper.GetBoolText(!((submission.Flags & SubmissionFlags.PrivateSource) == SubmissionFlags.PrivateSource)).ToString());
					}

					headerView.Details.Add(Messages.Message[ResEventsProperties.SourceFilesLocationDetailName], Messages.Message[editableSubmission.DriveType]);
				}
			}
			else
			{
				// Non-editable submissions get the sources-shared detail unconditionally, computed
				// from the PrivateSource flag in the same way as above.
				headerView.Details.Add(Messages.Message[ResEventsProperties.SourcesSharedDetailName], UIHelper.GetBoolText(!((submission.Flags & SubmissionFlags.PrivateSource) == SubmissionFlags.PrivateSource)).ToString());
			}

			return true;
		}

		/// <summary>
		/// Recomputes item states from the current selection. Every item is first disabled, and
		/// each seen/hide pair is reset to its first item. The selection count then re-enables what
		/// applies. With one editable submission selected, every item is enabled, except that more
		/// photos depends on its event. With two selected, browse, fullscreen, properties, more
		/// photos and the editing items stay disabled, while the seen and hide items are enabled.
		/// </summary>
		private void UpdateMenu()
		{
			browseMenu.Enabled = false;
			fullscreenMenu.Enabled = false;

			editMenu.Enabled = false;
			renameMenu.Enabled = false;
            dateMenu.Enabled = false;
			accessRightsMenu.Enabled = false;
			removeMenu.Enabled = false;
			sourceFilesMenu.Enabled = false;
			morePhotosMenu.Enabled = false;
		
			markAsSeenMenu.Enabled = false;
			markAsSeenMenu.Visible = true;
			markAsNotSeenMenu.Visible = false;

			hideMenu.Enabled = false;
			hideMenu.Visible = true;
			showMenu.Visible = false;

			propertiesMenu.Enabled = false;

			SubmissionCollection submissions = SubmissionHelper.GetSelectedSubmissions();

			bool defaultFullscreen = PhotoContainerHelper.DefaultBrowseFullscreen;
  
			// Exactly one of browse and fullscreen becomes the default item, chosen by
			// DefaultBrowseFullscreen.
			browseMenu.DefaultItem = ! defaultFullscreen;
			fullscreenMenu.DefaultItem = defaultFullscreen;
     
			if ( submissions.Count == 1 )
			{
				browseMenu.Enabled = true;
				fullscreenMenu.Enabled = true;
				propertiesMenu.Enabled = true;
                
				// Enabled only when the selected submission's event holds more than one
				// submission.
				morePhotosMenu.Enabled = submissions.First.Event.Submissions.Count > 1;
			}
            
			if ( submissions.Count > 0 )
			{
				bool hasVisibleItems = false;
				bool hasUnseenItems = false;
				bool hasOnlyEditableSubmissions = true;

				foreach(Submission submission in submissions)
				{
					if (! submission.Seen )
						hasUnseenItems = true;

					// hasVisibleItems is set when a submission is not Visible; it then picks the
					// show item over the hide item below.
					if ( ! submission.Visible)
						hasVisibleItems = true;

					if ( ! ( submission is EditableSubmission ) )
						hasOnlyEditableSubmissions = false;

					// Stops early once all three flags have moved off their starting values, since
					// later submissions cannot change any of them.
					if ( hasUnseenItems && ! hasOnlyEditableSubmissions && hasVisibleItems)
						break;
				}


				markAsSeenMenu.Enabled = true;
				// Exactly one item of each pair is visible: mark-as-seen when any selected
				// submission is unseen, otherwise mark-as-not-seen; likewise show when any is
				// hidden, otherwise hide.
				markAsSeenMenu.Visible = hasUnseenItems;
				markAsNotSeenMenu.Visible = ! hasUnseenItems;

				
				hideMenu.Enabled = true;
				hideMenu.Visible = ! hasVisibleItems;
				showMenu.Visible = hasVisibleItems;

				// Editing actions require exactly one selected submission, and it must be an
				// EditableSubmission.
				bool newEvent = hasOnlyEditableSubmissions && submissions.Count == 1;

				removeMenu.Enabled = newEvent;
				accessRightsMenu.Enabled = newEvent;
				renameMenu.Enabled = newEvent;
                dateMenu.Enabled = newEvent;
				editMenu.Enabled = newEvent;  
				sourceFilesMenu.Enabled = newEvent;
			}
		}


		#region Designer Event Handlers

		private void menu_Popup(object sender, System.EventArgs e)
		{
			// Refreshes item states each time the menu opens, so they match the selection at that
			// moment.
			UpdateMenu();
		}


		private void browseMenu_Click(object sender, System.EventArgs e)
		{
			// Acts only on the first selected submission; UpdateMenu enables this item only when
			// exactly one submission is selected.
			PhotoContainerHelper.BrowseContainer(SubmissionHelper.FirstSelectedSubmission, null, false);
		}

		private void fullscreenMenu_Click(object sender, System.EventArgs e)
		{
			PhotoContainerHelper.BrowseContainer(SubmissionHelper.FirstSelectedSubmission, null, true);
		}

		private void editMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionHelper.EditSelectedSubmissionPhotos();
		}

		private void renameMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionHelper.RenameSelectedSubmission();
		}

        private void dateMenu_Click(object sender, EventArgs e)
        {
            SubmissionHelper.ChangeSelectedSubmissionDate();
        }

		private void accessRightsMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionHelper.EditSelectedItemAuthorizations();
		}

		private void markAsSeenMenu_Click(object sender, System.EventArgs e)
		{
			// Seen, not-seen, hide and show apply to every selected submission, read again when
			// the item is clicked.
			SubmissionCollection submissions = SubmissionHelper.GetSelectedSubmissions();

			foreach(Submission submission in submissions)
			{
				PhotoContainerHelper.MarkAsSeen(submission);
			}
		}

		private void markAsNotSeenMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionCollection submissions = SubmissionHelper.GetSelectedSubmissions();

			foreach(Submission submission in submissions)
			{
				PhotoContainerHelper.MarkAsNotSeen(submission);
			}
		}

		private void hideMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionCollection submissions = SubmissionHelper.GetSelectedSubmissions();
			
			foreach(Submission submission in submissions)
			{
				submission.Visible = false;
			}
		}

		private void showMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionCollection submissions = SubmissionHelper.GetSelectedSubmissions();
			
			foreach(Submission submission in submissions)
			{
				submission.Visible = true;
			}
		}

		private void removeMenu_Click(object sender, System.EventArgs e)
		{
			// The cast yields null for a non-editable submission; UpdateMenu enables this item
			// only when the single selected submission is editable.
			SubmissionHelper.DeleteSubmission(SubmissionHelper.FirstSelectedSubmission as EditableSubmission);
		}

		private void propertiesMenu_Click(object sender, System.EventArgs e)
		{
			// Passes null as the last argument, whereas sourceFilesMenu passes the
			// EditableSubmissionPropertySheet type to the same call.
			PhotoContainerHelper.DisplayPhotoContainerProperties(EntryPoint.BestParentWindow, SubmissionHelper.FirstSelectedSubmission, null);
		}

		private void sourceFilesMenu_Click(object sender, System.EventArgs e)
		{
			PhotoContainerHelper.DisplayPhotoContainerProperties(EntryPoint.BestParentWindow, SubmissionHelper.FirstSelectedSubmission, typeof(EditableSubmissionPropertySheet));
		}

		private void morePhotosMenu_Click(object sender, System.EventArgs e)
		{
			// Navigates to the event that contains the first selected submission; the item is
			// enabled only when that event holds more than one submission.
			MainFormHelper.GoTo( SubmissionHelper.FirstSelectedSubmission.Event);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SubmissionContextMenu));
			this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
			this.browseMenu = new System.Windows.Forms.MenuItem();
			this.fullscreenMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.editMenu = new System.Windows.Forms.MenuItem();
			this.renameMenu = new System.Windows.Forms.MenuItem();
            this.dateMenu = new System.Windows.Forms.MenuItem();
			this.accessRightsMenu = new System.Windows.Forms.MenuItem();
			this.sourceFilesMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
			this.morePhotosMenu = new System.Windows.Forms.MenuItem();
			this.markAsSeenMenu = new System.Windows.Forms.MenuItem();
			this.markAsNotSeenMenu = new System.Windows.Forms.MenuItem();
			this.hideMenu = new System.Windows.Forms.MenuItem();
			this.showMenu = new System.Windows.Forms.MenuItem();
			this.removeMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu3 = new System.Windows.Forms.MenuItem();
			this.propertiesMenu = new System.Windows.Forms.MenuItem();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.browseMenu,
																				 this.fullscreenMenu,
																				 this.blankMenu,
																				 this.editMenu,
																				 this.renameMenu,
                                                                                 this.dateMenu,
																				 this.accessRightsMenu,
                                                                                 this.sourceFilesMenu,
																				 this.blankMenu2,
																				 this.morePhotosMenu,
																				 this.markAsSeenMenu,
                                                                                 this.markAsNotSeenMenu,
																				 this.hideMenu,
																				 this.showMenu,
																				 this.removeMenu,
																				 this.blankMenu3,
																				 this.propertiesMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// browseMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.browseMenu, ((System.Drawing.Bitmap)(resources.GetObject("browseMenu.Bitmap"))));
			this.browseMenu.Enabled = ((bool)(resources.GetObject("browseMenu.Enabled")));
			this.browseMenu.Index = 0;
			this.browseMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("browseMenu.Shortcut")));
			this.browseMenu.ShowShortcut = ((bool)(resources.GetObject("browseMenu.ShowShortcut")));
			this.browseMenu.Text = resources.GetString("browseMenu.Text");
			this.browseMenu.Visible = ((bool)(resources.GetObject("browseMenu.Visible")));
			this.browseMenu.Click += new System.EventHandler(this.browseMenu_Click);
			// 
			// fullscreenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.fullscreenMenu, ((System.Drawing.Bitmap)(resources.GetObject("fullscreenMenu.Bitmap"))));
			this.fullscreenMenu.Enabled = ((bool)(resources.GetObject("fullscreenMenu.Enabled")));
			this.fullscreenMenu.Index = 1;
			this.fullscreenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("fullscreenMenu.Shortcut")));
			this.fullscreenMenu.ShowShortcut = ((bool)(resources.GetObject("fullscreenMenu.ShowShortcut")));
			this.fullscreenMenu.Text = resources.GetString("fullscreenMenu.Text");
			this.fullscreenMenu.Visible = ((bool)(resources.GetObject("fullscreenMenu.Visible")));
			this.fullscreenMenu.Click += new System.EventHandler(this.fullscreenMenu_Click);
			// 
			// blankMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu, ((System.Drawing.Bitmap)(null)));
			this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
			this.blankMenu.Index = 2;
			this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
			this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
			this.blankMenu.Text = resources.GetString("blankMenu.Text");
			this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
			// 
			// editMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.editMenu, ((System.Drawing.Bitmap)(resources.GetObject("editMenu.Bitmap"))));
			this.editMenu.Enabled = ((bool)(resources.GetObject("editMenu.Enabled")));
			this.editMenu.Index = 3;
			this.editMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("editMenu.Shortcut")));
			this.editMenu.ShowShortcut = ((bool)(resources.GetObject("editMenu.ShowShortcut")));
			this.editMenu.Text = resources.GetString("editMenu.Text");
			this.editMenu.Visible = ((bool)(resources.GetObject("editMenu.Visible")));
			this.editMenu.Click += new System.EventHandler(this.editMenu_Click);
			// 
			// renameMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.renameMenu, ((System.Drawing.Bitmap)(null)));
			this.renameMenu.Enabled = ((bool)(resources.GetObject("renameMenu.Enabled")));
			this.renameMenu.Index = 4;
			this.renameMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("renameMenu.Shortcut")));
			this.renameMenu.ShowShortcut = ((bool)(resources.GetObject("renameMenu.ShowShortcut")));
			this.renameMenu.Text = resources.GetString("renameMenu.Text");
			this.renameMenu.Visible = ((bool)(resources.GetObject("renameMenu.Visible")));
			this.renameMenu.Click += new System.EventHandler(this.renameMenu_Click);
			// 
            // dateMenu
			// 
            this.bitmapMenuExtender.SetBitmap(this.dateMenu, ((System.Drawing.Bitmap)(null)));
            this.dateMenu.Enabled = ((bool)(resources.GetObject("dateMenu.Enabled")));
            this.dateMenu.Index = 5;
            this.dateMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("dateMenu.Shortcut")));
            this.dateMenu.ShowShortcut = ((bool)(resources.GetObject("dateMenu.ShowShortcut")));
            this.dateMenu.Text = resources.GetString("dateMenu.Text");
            this.dateMenu.Visible = ((bool)(resources.GetObject("dateMenu.Visible")));
            this.dateMenu.Click += new System.EventHandler(this.dateMenu_Click);
			// 
			// accessRightsMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.accessRightsMenu, ((System.Drawing.Bitmap)(null)));
			this.accessRightsMenu.Enabled = ((bool)(resources.GetObject("accessRightsMenu.Enabled")));
            this.accessRightsMenu.Index = 6;
			this.accessRightsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("accessRightsMenu.Shortcut")));
			this.accessRightsMenu.ShowShortcut = ((bool)(resources.GetObject("accessRightsMenu.ShowShortcut")));
			this.accessRightsMenu.Text = resources.GetString("accessRightsMenu.Text");
			this.accessRightsMenu.Visible = ((bool)(resources.GetObject("accessRightsMenu.Visible")));
			this.accessRightsMenu.Click += new System.EventHandler(this.accessRightsMenu_Click);
			// 
			// sourceFilesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.sourceFilesMenu, ((System.Drawing.Bitmap)(null)));
			this.sourceFilesMenu.Enabled = ((bool)(resources.GetObject("sourceFilesMenu.Enabled")));
			this.sourceFilesMenu.Index = 7;
			this.sourceFilesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sourceFilesMenu.Shortcut")));
			this.sourceFilesMenu.ShowShortcut = ((bool)(resources.GetObject("sourceFilesMenu.ShowShortcut")));
			this.sourceFilesMenu.Text = resources.GetString("sourceFilesMenu.Text");
			this.sourceFilesMenu.Visible = ((bool)(resources.GetObject("sourceFilesMenu.Visible")));
			this.sourceFilesMenu.Click += new System.EventHandler(this.sourceFilesMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, ((System.Drawing.Bitmap)(null)));
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 8;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// morePhotosMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.morePhotosMenu, ((System.Drawing.Bitmap)(null)));
			this.morePhotosMenu.Enabled = ((bool)(resources.GetObject("morePhotosMenu.Enabled")));
			this.morePhotosMenu.Index = 9;
			this.morePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("morePhotosMenu.Shortcut")));
			this.morePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("morePhotosMenu.ShowShortcut")));
			this.morePhotosMenu.Text = resources.GetString("morePhotosMenu.Text");
			this.morePhotosMenu.Visible = ((bool)(resources.GetObject("morePhotosMenu.Visible")));
			this.morePhotosMenu.Click += new System.EventHandler(this.morePhotosMenu_Click);
			// 
			// markAsSeenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.markAsSeenMenu, ((System.Drawing.Bitmap)(null)));
			this.markAsSeenMenu.Enabled = ((bool)(resources.GetObject("markAsSeenMenu.Enabled")));
			this.markAsSeenMenu.Index = 10;
			this.markAsSeenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("markAsSeenMenu.Shortcut")));
			this.markAsSeenMenu.ShowShortcut = ((bool)(resources.GetObject("markAsSeenMenu.ShowShortcut")));
			this.markAsSeenMenu.Text = resources.GetString("markAsSeenMenu.Text");
			this.markAsSeenMenu.Visible = ((bool)(resources.GetObject("markAsSeenMenu.Visible")));
			this.markAsSeenMenu.Click += new System.EventHandler(this.markAsSeenMenu_Click);
			// 
			// markAsNotSeenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.markAsNotSeenMenu, ((System.Drawing.Bitmap)(null)));
			this.markAsNotSeenMenu.Enabled = ((bool)(resources.GetObject("markAsNotSeenMenu.Enabled")));
			this.markAsNotSeenMenu.Index = 11;
			this.markAsNotSeenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("markAsNotSeenMenu.Shortcut")));
			this.markAsNotSeenMenu.ShowShortcut = ((bool)(resources.GetObject("markAsNotSeenMenu.ShowShortcut")));
			this.markAsNotSeenMenu.Text = resources.GetString("markAsNotSeenMenu.Text");
			this.markAsNotSeenMenu.Visible = ((bool)(resources.GetObject("markAsNotSeenMenu.Visible")));
			this.markAsNotSeenMenu.Click += new System.EventHandler(this.markAsNotSeenMenu_Click);
			// 
			// hideMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.hideMenu, ((System.Drawing.Bitmap)(resources.GetObject("hideMenu.Bitmap"))));
			this.hideMenu.Enabled = ((bool)(resources.GetObject("hideMenu.Enabled")));
			this.hideMenu.Index = 12;
			this.hideMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("hideMenu.Shortcut")));
			this.hideMenu.ShowShortcut = ((bool)(resources.GetObject("hideMenu.ShowShortcut")));
			this.hideMenu.Text = resources.GetString("hideMenu.Text");
			this.hideMenu.Visible = ((bool)(resources.GetObject("hideMenu.Visible")));
			this.hideMenu.Click += new System.EventHandler(this.hideMenu_Click);
			// 
			// showMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.showMenu, ((System.Drawing.Bitmap)(resources.GetObject("showMenu.Bitmap"))));
			this.showMenu.Enabled = ((bool)(resources.GetObject("showMenu.Enabled")));
			this.showMenu.Index = 13;
			this.showMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("showMenu.Shortcut")));
			this.showMenu.ShowShortcut = ((bool)(resources.GetObject("showMenu.ShowShortcut")));
			this.showMenu.Text = resources.GetString("showMenu.Text");
			this.showMenu.Visible = ((bool)(resources.GetObject("showMenu.Visible")));
			this.showMenu.Click += new System.EventHandler(this.showMenu_Click);
			// 
			// removeMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.removeMenu, ((System.Drawing.Bitmap)(resources.GetObject("removeMenu.Bitmap"))));
			this.removeMenu.Enabled = ((bool)(resources.GetObject("removeMenu.Enabled")));
			this.removeMenu.Index = 14;
			this.removeMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeMenu.Shortcut")));
			this.removeMenu.ShowShortcut = ((bool)(resources.GetObject("removeMenu.ShowShortcut")));
			this.removeMenu.Text = resources.GetString("removeMenu.Text");
			this.removeMenu.Visible = ((bool)(resources.GetObject("removeMenu.Visible")));
			this.removeMenu.Click += new System.EventHandler(this.removeMenu_Click);
			// 
			// blankMenu3
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu3, ((System.Drawing.Bitmap)(null)));
			this.blankMenu3.Enabled = ((bool)(resources.GetObject("blankMenu3.Enabled")));
			this.blankMenu3.Index = 15;
			this.blankMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu3.Shortcut")));
			this.blankMenu3.ShowShortcut = ((bool)(resources.GetObject("blankMenu3.ShowShortcut")));
			this.blankMenu3.Text = resources.GetString("blankMenu3.Text");
			this.blankMenu3.Visible = ((bool)(resources.GetObject("blankMenu3.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, ((System.Drawing.Bitmap)(null)));
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 16;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// SubmissionContextMenu
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SubmissionContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion

	}
}
