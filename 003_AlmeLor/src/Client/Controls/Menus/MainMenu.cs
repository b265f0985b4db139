/*
 * Builds the application's main menu bar and handles its commands. MainMenu is a Form that holds a
 * System.Windows.Forms.MainMenu built from resources in InitializeComponent. Attach creates an
 * instance inside the parent's component container and gives its menu to the parent form. Each
 * top-level menu's Popup handler recomputes Enabled, Visible and Checked states from the session,
 * the current tree and photo-view selection, and the settings. Click handlers pass the work to
 * helper classes and show an informational message, under the main form's queue lock, when a
 * helper reports it had nothing to act on. The Photos menu rebuilds its blog-account and
 * source-file submenus on each popup, and Dispose removes those dynamic items again.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;

using AlmeLor.Configuration;
using AlmeLor.Client.Controls.Pages;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using SubmissionFlags = Gardatra.AlmeLor.SubmissionFlags;
using AlmeLor.Data;

using Gardatra;
using Gardatra.Collections;
using Gardatra.Threading;
using Gardatra.Windows.Forms;
using Gardatra.Net;

namespace AlmeLor.Client.Controls.Menus
{
  /// <summary>
  /// The form is only a designer host for the menu tree. Callers use it through Attach and the Menu
  /// property.
  /// </summary>
  public class MainMenu : Form
  {
    #region Fields

    /// <summary>
    /// Maps each blog-account MenuItem that BuildPostPhotoBlogMenu creates to its PhotoBlogAccount.
    /// Keys are the MenuItem instances themselves, so postPhotoBlog_Click can look an account up
    /// from the sender it receives. ClearPostPhotoBlogMenu empties the map whenever it removes
    /// those items.
    /// </summary>
    private Hashtable photoBlogAccounts = new Hashtable();

    #endregion

    /// <summary>
    /// Designer container that owns the bitmap extender. It is disposed together with this form.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Supplies the images for menu items. Every item, including those created at run time, is
    /// registered with it, and most are registered with a null bitmap.
    /// </summary>
    private BitmapMenuExtender bitmapMenuExtender;
    /// <summary>
    /// The menu bar handed to the parent form. It contains File, Photos, Contacts, Groups, Tools,
    /// View and Help, in that order.
    /// </summary>
    private System.Windows.Forms.MainMenu menu;
    private MenuItem fileMenu;
    private MenuItem createAccountFileMenu;
    private MenuItem connectFileMenu;
    private MenuItem disconnectFileMenu;
    private MenuItem blankFileMenu;
    private MenuItem exitFileMenu;
    private MenuItem photosMenu;
    private MenuItem sharePhotosMenu;
    private MenuItem browsePhotosMenu;
    private MenuItem fullscreenPhotosMenu;
    private MenuItem blankPhotosMenu;
    private MenuItem editPhotosMenu;
    private MenuItem renamePhotosMenu;
    private MenuItem accessRightsPhotosMenu;
    private MenuItem blankPhotosMenu2;
    private MenuItem hidePhotosMenu;
    private MenuItem showPhotosMenu;
    private MenuItem removeSelectedPhotosMenu;
    private MenuItem removeEventPhotosMenu;
    private MenuItem blankPhotosMenu3;
    private MenuItem emailPhotosMenu;
    private MenuItem clipboardPhotosMenu;
    private MenuItem requestPhotosMenu;
    private MenuItem sourcePhotosMenu;
    private MenuItem contactsMenu;
    private MenuItem addContactsMenu;
    private MenuItem removeContactsMenu;
    private MenuItem replyContactsMenu;
    private MenuItem cancelContactsMenu;
    private MenuItem blankContactsMenu;
    private MenuItem messageContactsMenu;
    private MenuItem renameContactsMenu;
    private MenuItem accessRightsContactsMenu;
    private MenuItem groupsMenu;
    private MenuItem createGroupsMenu;
    private MenuItem modifyGroupsMenu;
    private MenuItem deleteGroupsMenu;
    private MenuItem blankGroupsMenu;
    private MenuItem accessRightsGroupsMenu;
    private MenuItem toolsMenu;
    private MenuItem searchToolsMenu;
    private MenuItem bannerToolsMenu;
    private MenuItem wizardToolsMenu;
    private MenuItem blankToolsMenu;
    private MenuItem updatesToolsMenu;
    private MenuItem blankToolsMenu2;
    private MenuItem settingsToolsMenu;
    private MenuItem debugErrorToolsMenu;
    private MenuItem viewMenu;
    private MenuItem contactsViewMenu;
    private MenuItem eventsViewMenu;
    private MenuItem photosViewMenu;
    private MenuItem blankViewMenu;
    private MenuItem homeViewMenu;
    private MenuItem downloadsViewMenu;
    private MenuItem traceViewMenu;
    private MenuItem blankViewMenu2;
    private MenuItem calendarViewMenu;
    private MenuItem hiddenEventsViewMenu;
    private MenuItem helpMenu;
    private MenuItem contentsHelpMenu;
    private MenuItem forumHelpMenu;
    private MenuItem blogHelpMenu;
    private MenuItem aboutHelpMenu;
    /// <summary>
    /// Fixed first child of sourcePhotosMenu. ClearPhotoOpenMenu skips it, so it survives every
    /// rebuild and is only shown or hidden.
    /// </summary>
    private MenuItem noActionPhotosMenu;
    /// <summary>
    /// File-menu item shown instead of the create-account item once an account is registered.
    /// </summary>
    private MenuItem sessionMenu;

    #region Constructors

    /// <summary>
    /// Private, so Attach is the only way to build the menu. Adding the form to the parent's
    /// container ties its disposal to the parent's.
    /// </summary>
    private MainMenu(IContainer container)
    {
      //
      // Required for Windows Form Designer support
      //
      if (container != null)
        container.Add(this);
      // Every menu item and handler exists only after this call, so nothing may touch the item
      // fields before it.
      InitializeComponent();

    }

    /// <summary>
    /// With disposing true, the dynamically added items are removed and disposed first. Then the
    /// designer container, and with it the bitmap extender, is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // These run before components.Dispose because both still use the item fields and the
        // blog-account map.
        ClearPhotoOpenMenu();
        ClearPostPhotoBlogMenu();
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Static methods

    /// <summary>
    /// Takes its container from parent.Components, so the menu object lives as long as the main
    /// form and is disposed with it.
    /// </summary>
    public static void Attach(MainForm parent)
    {
      MainMenu mm = new MainMenu(parent.Components);
      // Only the menu bar is attached. The MainMenu form itself is not shown here.
      parent.Menu = mm.Menu;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Exposes the designer-built menu bar so Attach can assign it to the main form.
    /// </summary>
    public System.Windows.Forms.MainMenu Menu
    {
      get
      {
        return this.menu;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Removes every child of the source submenu except noActionPhotosMenu and disposes each
    /// removed item, leaving the submenu ready for a fresh set of file-association actions.
    /// </summary>
    private void ClearPhotoOpenMenu()
    {
      // The children are first copied into an array because removing items from MenuItems while
      // iterating it directly would change the collection under the loop.
      MenuItem[] list = new MenuItem[sourcePhotosMenu.MenuItems.Count];
      sourcePhotosMenu.MenuItems.CopyTo(list, 0);
      foreach (MenuItem item in list)
      {
        if (item != noActionPhotosMenu)
        {
          sourcePhotosMenu.MenuItems.Remove(item);
          item.Dispose();
        }
      }
    }

    /// <summary>
    /// Strips the per-account items from the blog submenu, keeping only the new-blog item and its
    /// separator, then empties photoBlogAccounts so no stale MenuItem keys remain.
    /// </summary>
    private void ClearPostPhotoBlogMenu()
    {
      MenuItem[] list = new MenuItem[postBlogPhotoMenu.MenuItems.Count];
      postBlogPhotoMenu.MenuItems.CopyTo(list, 0);
      foreach (MenuItem item in list)
      {
        // newBlogPhotoMenu and blankPhotoMenu5 are the submenu's fixed children, and everything
        // else was added by BuildPostPhotoBlogMenu.
        if (item != newBlogPhotoMenu && item != blankPhotoMenu5)
        {
          postBlogPhotoMenu.MenuItems.Remove(item);
          item.Dispose();
        }
      }
      photoBlogAccounts.Clear();
    }

    /// <summary>
    /// Appends one item per configured blog account after the fixed children, so it expects
    /// ClearPostPhotoBlogMenu to have run first. Otherwise every popup would add another copy of
    /// each account.
    /// </summary>
    private void BuildPostPhotoBlogMenu()
    {
      // Accounts are read from the settings at each call, so accounts added or removed elsewhere
      // show up the next time the Photos menu opens.
      PhotoBlogAccount[] items = Settings.Handler.GetBlogAccounts();
      foreach (PhotoBlogAccount account in items)
      {
        // The item text is built from a localized format string filled with the account login and
        // the service name.
        string txt = string.Format(Messages.Message[ResMainWindow.PhotoBlogAccountName],
          account.Login, account.Service.Name);
        // All account items share postPhotoBlog_Click, which tells them apart through
        // photoBlogAccounts.
        MenuItem mi = new MenuItem(txt, new EventHandler(postPhotoBlog_Click));
        postBlogPhotoMenu.MenuItems.Add(mi);
        bitmapMenuExtender.SetBitmap(mi, null);
        // Each MenuItem is new, so Hashtable.Add never meets a duplicate key here even when two
        // accounts have the same text.
        photoBlogAccounts.Add(mi, account);
      }
      // The separator between the new-blog item and the account list is shown only when there is a
      // list. For example, with 0 accounts only the new-blog item is visible.
      blankPhotoMenu5.Visible = (items.Length != 0);
    }

    #endregion

    #region File menu handling methods

    /// <summary>
    /// Runs each time the File menu opens, so visibility follows the current account and session
    /// state instead of the state at startup.
    /// </summary>
    private void fileMenu_Popup(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Exactly one of the create-account and session items is visible: create-account before
      // registration, session after it.
      bool isAccountRegistered = AccountHelper.IsRegistered;
      this.createAccountFileMenu.Visible = !isAccountRegistered;
      this.sessionMenu.Visible = isAccountRegistered;
      // Connect is offered only while the session is offline. A session that is still
      // connecting counts with a connected one, so only Disconnect is offered.
      this.connectFileMenu.Visible = (SessionHelper.SessionState == SessionState.Offline);
      this.disconnectFileMenu.Visible = (SessionHelper.SessionState == SessionState.Connected
        || SessionHelper.SessionState == SessionState.Connectiong);
    }

    /// <summary>
    /// After creating an account, the main form refreshes its buttons, which may depend on
    /// registration state.
    /// </summary>
    private void createAccountFileMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      AccountHelper.CreateAccount();
      EntryPoint.MainForm.UpdateButtons();
    }

    /// <summary>
    /// The main form's buttons are refreshed after the session change so they match the new
    /// session.
    /// </summary>
    private void sessionMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SessionHelper.ChangeSession();
      EntryPoint.MainForm.UpdateButtons();
    }

    /// <summary>
    /// Connecting and disconnecting only flip SessionHelper.WorkOffline, and the session helper
    /// carries out the change.
    /// </summary>
    private void connectFileMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SessionHelper.WorkOffline = false;
    }

    private void disconnectFileMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SessionHelper.WorkOffline = true;
    }

    private void exitFileMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Exit is requested through the main form, so its own shutdown logic runs.
      EntryPoint.MainForm.Exit(false, false);
    }

    /// <summary>
    /// Shows the backup wizard modally. The wait cursor covers the wizard's construction, and the
    /// queue lock is held for as long as the dialog is open.
    /// </summary>
    private void backupMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // The nested using blocks release in reverse order: the wizard is disposed, then the queue
      // lock, then the cursor handler.
      using (CursorHandler cursor = EntryPoint.MainForm.WaitCursor)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          using (Wizards.BackupWizard wiz = new Wizards.BackupWizard())
          {
            // The cursor is reset just before the wizard appears, so the user does not see a wait
            // cursor while interacting with it.
            cursor.Reset();
            wiz.ShowBackup(EntryPoint.BestParentWindow);
          }
        }
      }
    }

    /// <summary>
    /// Same sequence as backupMenu_Click, but for the restore wizard.
    /// </summary>
    private void restoreMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      using (CursorHandler cursor = EntryPoint.MainForm.WaitCursor)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          using (Wizards.RestoreWizard wiz = new Wizards.RestoreWizard())
          {
            cursor.Reset();
            wiz.ShowRestore(EntryPoint.BestParentWindow);
          }
        }
      }
    }

    #endregion

    #region Photos menu handling methods


    /// <summary>
    /// Recomputes the whole Photos menu on each opening. It enables most items only while a session
    /// is open, rebuilds the blog-account submenu, and chooses hide or show, remove-selected or
    /// remove-event, and which of the source, repair and request items appear, based on the tree
    /// selection and on the photo view's focus and selection.
    /// </summary>
    private void photosMenu_Popup(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Read once so every item in this popup is judged against the same session state.
      bool sessionOpen = SessionHelper.IsSessionOpen;

      this.sharePhotosMenu.Enabled = sessionOpen;
      this.editPhotosMenu.Enabled = sessionOpen;
      this.renamePhotosMenu.Enabled = sessionOpen;
      this.datePhotosMenu.Enabled = sessionOpen;
      this.removeSelectedPhotosMenu.Enabled = sessionOpen;
      this.removeEventPhotosMenu.Enabled = sessionOpen;
      this.accessRightsPhotosMenu.Enabled = sessionOpen;
      this.browsePhotosMenu.Enabled = sessionOpen;
      this.fullscreenPhotosMenu.Enabled = sessionOpen;
      this.postBlogPhotoMenu.Enabled = sessionOpen;
      this.propertiesPhotosMenu.Enabled = sessionOpen;
      this.licensePhotosMenu.Enabled = sessionOpen;
      this.metadataPhotosMenu.Enabled = sessionOpen;
      this.requestPhotosMenu.Enabled = sessionOpen;
      this.sourcePhotosMenu.Enabled = sessionOpen;
      this.repairPhotoMenu.Enabled = sessionOpen;
      this.repairEventPhotoMenu.Enabled = sessionOpen;
      // Clear comes before Build because Build only appends.
      ClearPostPhotoBlogMenu();
      BuildPostPhotoBlogMenu();

      // Both the selected tree and the photo view are read from the main form at popup time. The
      // branches below depend on which of the two has focus.
      SubmissionTreeView tree = EntryPoint.MainForm.SelectedTree;
      PhotoView view = EntryPoint.MainForm.PhotoView;

      // Handle hide/show
      bool visible;
      // A selected submission takes precedence over a selected event. With neither selected,
      // visible is treated as true, so Hide is offered.
      if (tree.SelectedSubmission != null)
        visible = tree.SelectedSubmission.Visible;
      else if (tree.SelectedEvent != null)
        visible = tree.SelectedEvent.Visible;
      else
        visible = true;
      // Hide and Show are mutually exclusive. For example, a hidden submission (Visible false)
      // shows only the Show item.
      this.hidePhotosMenu.Visible = visible;
      this.hidePhotosMenu.Enabled = sessionOpen;
      this.showPhotosMenu.Visible = !visible;

      this.clipboardPhotosMenu.Enabled = sessionOpen;
      this.emailPhotosMenu.Enabled = sessionOpen;

      // Starts false, so with no open session, or without a suitable photo selection, the menu
      // offers removing the whole event.
      bool visibleRemove = false;
      if (sessionOpen)
      {
        #region Remove photos
        // The remove, source, request and repair decisions below need a selected submission. When
        // there is none, the request and event-repair items are shown.
        Submission submission = tree.SelectedSubmission;
        if (submission != null)
        {
          // BUG FIX: If the focus was on the other tree control you are getting only the photosview.focused but if you click
          // on another event in the event tree this event photos will also be included in the removal if i not gets a zero result we're checking if it is not focused.
          if (!tree.Focused && view.Focused && view.SelectedItems.Count > 0)
          {
            // Remove-selected is offered only for an editable submission and only when fewer than
            // all its photos are selected. For example, 3 of 10 selected gives remove-selected,
            // while 10 of 10 falls back to remove-event.
            visibleRemove = submission is EditableSubmission
              && view.SelectedItems.Count < submission.PhotoCount;
            #region Build source and request menus

            // With photos selected in the view, repair works on the selected photo through
            // repairPhotoMenu rather than on the whole event.
            this.repairEventPhotoMenu.Visible = false;

            // Source and repair actions need exactly one photo. A multiple selection only offers
            // requesting the photos.
            if (view.SelectedItems.Count == 1)
            {
              #region Photo requestmenu fill

              // The list-view item's Tag carries the Photo it displays.
              Photo photo = view.SelectedItems[0].Tag as Photo;

              // These flags summarize the photo's source file. validSource and badSource are set
              // only when the source is available, and referencedSource only when it is not.
              string filePath = null;
              bool validSource = false;
              bool badSource = false;
              bool referencedSource = false;
              // badSource marks a source file that exists but is reported as not valid.
              if (photo.IsSourceAvailable)
              {
                filePath = photo.SourceFilePath;
                validSource = true;
                badSource = photo.IsSourceValid == false;
              }
              else
              {
                referencedSource = photo.IsSourceReferenced;
              }

              // Load source menu
              this.sourcePhotosMenu.Visible = false;
              // The previous photo's open actions are removed before this photo's actions are
              // added.
              ClearPhotoOpenMenu();
              // Open actions appear only with a source file, and only if the submission is not
              // restricted or the photo is shared locally.
              this.sourcePhotosMenu.Visible = validSource &&
                ((photo.Submission.Flags & SubmissionFlags.Restricted) == 0
                || photo.IsLocallyShared);
              // referencedSource is set only when the source is unavailable, so this is true
              // exactly when the source is missing, referenced and shared locally. For example, a
              // locally shared photo whose file is gone but still referenced gets Repair.
              this.repairPhotoMenu.Visible = referencedSource && photo.IsLocallyShared
                && (validSource == false || badSource);
              // Request is the fallback: it appears only when neither open nor repair applies, so
              // at most one of the three is visible.
              this.requestPhotosMenu.Visible = this.sourcePhotosMenu.Visible == false
                && this.repairPhotoMenu.Visible == false;
              if (sourcePhotosMenu.Visible)
              {
                // Builds the file-association actions for the source path. It may return null, in
                // which case only the fixed no-action item remains.
                FileAssociationContextMenu sourceMenu = PhotoHelper.GetContextMenu(filePath, this.bitmapMenuExtender);
                if (sourceMenu != null)
                {
                  // The association items are copied into sourcePhotosMenu, after
                  // noActionPhotosMenu, using the same bitmap extender.
                  sourceMenu.CopyTo(this.sourcePhotosMenu, -1, false, this.bitmapMenuExtender);
                }
                // The placeholder is shown only when the helper reports zero file associations, so
                // the submenu is not empty.
                this.noActionPhotosMenu.Visible = PhotoHelper.CurrentFileAssociationsCount == 0;
              }
              #endregion Photo requestmenu fill
            }
            else
            {
              // Several photos selected: only requesting sources is offered.
              this.sourcePhotosMenu.Visible = false;
              this.repairPhotoMenu.Visible = false;
              this.requestPhotosMenu.Visible = true;
            }
            #endregion
          }
          else
          {
            // The photo view is not the active selection, so the event-level repair item is shown
            // instead of the per-photo repair submenu.
            this.sourcePhotosMenu.Visible = false;
            this.repairPhotoMenu.Visible = false;
            this.requestPhotosMenu.Visible = true;
            this.repairEventPhotoMenu.Visible = true;
          }
        }
        else
        {
          // No submission selected: same choice as when the view lacks focus.
          this.sourcePhotosMenu.Visible = false;
          this.repairPhotoMenu.Visible = false;
          this.requestPhotosMenu.Visible = true;
          this.repairEventPhotoMenu.Visible = true;
        }
        #endregion
      }

      // Exactly one of the two remove items is visible after every popup.
      this.removeSelectedPhotosMenu.Visible = visibleRemove;
      this.removeEventPhotosMenu.Visible = !visibleRemove;
    }

    /// <summary>
    /// Adding photos is handled entirely by SubmissionHelper, with no selection check here.
    /// </summary>
    private void sharePhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SubmissionHelper.AddPhotos();
    }

    private void browsePhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // The argument picks normal browsing here and full screen in fullscreenPhotosMenu_Click. A
      // false result means no event was selected and triggers the message.
      if (PhotoContainerHelper.BrowseSelectedContainer(false) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          // Every message box in this class is shown under the main form's queue lock and parented
          // to EntryPoint.BestParentWindow.
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void fullscreenPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoContainerHelper.BrowseSelectedContainer(true) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Edit, rename, date and the other handlers below follow one pattern: call the helper and,
    /// only if it returns false, explain which selection was missing.
    /// </summary>
    private void editPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.EditSelectedSubmissionPhotos() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void renamePhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.RenameSelectedSubmission() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void datePhotosMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.ChangeSelectedSubmissionDate() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void accessRightsPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.EditSelectedItemAuthorizations() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventOrContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Hides the photo container selected in the tree by setting Visible to false.
    /// showPhotosMenu_Click does the reverse, and photosMenu_Popup reads the same flag to choose
    /// between the two items.
    /// </summary>
    private void hidePhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // SelectedPhotoContainer is null when the tree selection is not an event or submission,
      // which leads to the no-event message.
      IPhotoContainer photoContainer = EntryPoint.MainForm.SelectedTree.SelectedPhotoContainer;
      if (photoContainer != null)
        photoContainer.Visible = false;
      else
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void showPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      IPhotoContainer photoContainer = EntryPoint.MainForm.SelectedTree.SelectedPhotoContainer;
      if (photoContainer != null)
        photoContainer.Visible = true;
      else
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Deletes only the photos selected in the view. photosMenu_Popup shows this item only for a
    /// partial selection in an editable submission.
    /// </summary>
    private void removeSelectedPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.DeleteSelectedPhotos() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedPhotosSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Deletes the whole selected submission. This is the alternative that photosMenu_Popup offers
    /// when removing only the selected photos does not apply.
    /// </summary>
    private void removeEventPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.DeleteSelectedSubmission() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Passes a null account, the case for posting without one of the configured accounts.
    /// </summary>
    private void newBlogPhotoMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.PostSelectedPhotosToBlog(null) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Shared handler for every account item built by BuildPostPhotoBlogMenu.
    /// </summary>
    private void postPhotoBlog_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // The sender is the clicked MenuItem. A key missing from the Hashtable yields null, which
      // makes the call behave like newBlogPhotoMenu_Click.
      PhotoBlogAccount account = (PhotoBlogAccount)photoBlogAccounts[ sender ];
      if (PhotoHelper.PostSelectedPhotosToBlog(account) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void emailPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.SendSelectedPhotosByEmail() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void clipboardPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.CopySelectedPhotoToClipboard() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSinglePhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// DownloadSelectedPhotosSource reports three outcomes, and each gets its own message: nothing
    /// selected, no download started, or the source is locked.
    /// </summary>
    private void requestPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      bool downloading;
      bool blocked;
      // The out values are only read when the call returns true.
      if (PhotoHelper.DownloadSelectedPhotosSource(out downloading, out blocked) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      else if (downloading == false)
      {
        // When the call succeeds but nothing is downloading, the submission-loading message is
        // shown.
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow,
            Messages.Message[ResMainWindow.SubmissionLoadingMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      else if (blocked)
      {
        // Reached only when a download did start, and tells the user the source is blocked.
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.SourceLockedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Opens the property sheet that fits the current focus and selection, checked in order: the
    /// focused photo view, then the selected photo container, then a container group, and otherwise
    /// a generic message.
    /// </summary>
    private void propertiesPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      MainForm mf = EntryPoint.MainForm;
      // Photo view focus wins even when the tree also has a selection, because the focused view is
      // where the user last acted.
      if (mf.PhotoView.Focused)
      {
        if (PhotoHelper.DisplaySelectedPhotoProperties() == false)
        {
          using (mf.QueueLock)
          {
            MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoSelectedMessage],
              Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      else if (mf.SelectedTree.SelectedPhotoContainer != null)
      {
        if (PhotoContainerHelper.DisplaySelectedPhotoContainerProperties() == false)
        {
          using (mf.QueueLock)
          {
            MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoEventSelectedMessage],
              Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      else if (mf.SelectedTree.SelectedPhotoContainerGroup != null)
      {
        if (PhotoContainerGroupHelper.DisplaySelectedGroupProperties() == false)
        {
          using (mf.QueueLock)
          {
            MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoContainerGroupSelectedMessage],
              Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      else
      {
        using (mf.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoItemSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void licensePhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.DisplaySelectedPhotoProperties(typeof(Controls.PropertySheets.LicensePropertySheet)) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSinglePhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void metadataPhotosMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.DisplaySelectedPhotoProperties(typeof(Controls.PropertySheets.MetadataPropertySheet)) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSinglePhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void photoRepairPhotoMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (PhotoHelper.DisplaySelectedPhotoProperties(typeof(Controls.PropertySheets.PhotoSourcePropertySheet)) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoPhotoSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Opens the editable-submission property sheet for the selected submission. It is wired to
    /// both repair entries: the event-level item and the per-photo submenu's event entry.
    /// </summary>
    private void eventRepairPhotoMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      MainForm mf = EntryPoint.MainForm;
      bool displayed = false;
      // The sheet opens only when exactly one submission is selected. With zero or several,
      // displayed stays false.
      SubmissionCollection select = SubmissionHelper.GetSelectedSubmissions();
      if (select.Count == 1)
      {
        // A selected submission that is not an EditableSubmission also leads to the message, since
        // only editable ones get this sheet.
        EditableSubmission submission = SubmissionHelper.FirstSelectedSubmission as EditableSubmission;
        if (submission != null)
        {
          PhotoContainerHelper.DisplayPhotoContainerProperties(EntryPoint.BestParentWindow, submission,
            typeof(Controls.PropertySheets.EditableSubmissionPropertySheet));
          displayed = true;
        }
      }
      // A single message covers every failure above.
      if (displayed == false)
      {
        using (mf.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    #endregion

    #region Contacts menu handling methods

    /// <summary>
    /// Enables the contact items for an open session, then shows exactly one of reply, cancel and
    /// remove according to the selected contact-list item.
    /// </summary>
    private void contactsMenu_Popup(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Read once so all items in this popup agree.
      bool sessionOpen = SessionHelper.IsSessionOpen;

      this.addContactsMenu.Enabled = sessionOpen;
      this.removeContactsMenu.Enabled = sessionOpen;
      this.messageContactsMenu.Enabled = sessionOpen;
      this.replyContactsMenu.Enabled = sessionOpen;
      this.renameContactsMenu.Enabled = sessionOpen;
      this.accessRightsContactsMenu.Enabled = sessionOpen;
      this.propertiesContactsMenu.Enabled = sessionOpen;
      this.camerasContactsMenu.Enabled = sessionOpen;
      this.groupsContactsMenu.Enabled = sessionOpen;

      // Prepare menus
      this.removeContactsMenu.Visible = false;
      // All three are hidden first. If the session is closed, the early return below leaves them
      // all hidden.
      this.cancelContactsMenu.Visible = false;
      this.replyContactsMenu.Visible = false;

      if (sessionOpen == false)
        return;

      SubmissionTreeView tree = EntryPoint.MainForm.SelectedTree;
      // An incoming invitation is checked first. Pending and mail invitations get cancel, and any
      // other selection gets remove.
      if (tree.SelectedIncomingInvitation != null)
      {
        this.replyContactsMenu.Visible = true;
      }
      else if (tree.SelectedPendingInvitation != null || tree.SelectedMailInvitation != null)
      {
        this.cancelContactsMenu.Visible = true;
      }
      else
      {
        this.removeContactsMenu.Visible = true;
      }
    }

    private void addContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      ContactListHelper.AddContacts();
    }

    private void removeContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (ContactListHelper.RemoveSelectedContact() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void replyContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (ContactListHelper.ReplySelectedInvitation() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoRequestingContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void cancelContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // No failure message here, unlike the neighbouring handlers: the helper's result is not
      // checked.
      ContactListHelper.CancelSelectedInvitation();
    }

    private void messageContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (ContactListHelper.ChatWithSelectedContact() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoOnlineContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void renameContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (ContactListHelper.RenameSelectedContact() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void accessRightsContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.EditSelectedItemAuthorizations() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventOrContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// The first non-null selection decides which sheet opens: identity, then incoming invitation,
    /// then user. If none is found, or the helper returns false, a single message is shown.
    /// </summary>
    private void propertiesContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Stays false when no branch applies, so the summary's message also covers an empty
      // selection.
      bool displayed = false;

      MainForm mf = EntryPoint.MainForm;
      if (mf.SelectedTree.SelectedIdentity != null)
      {
        displayed = ContactListHelper.DisplaySelectedIdentityProperties();
      }
      else if (mf.SelectedTree.SelectedIncomingInvitation != null)
      {
        displayed = ContactListHelper.DisplaySelectedIncomingInvitationProperties();
      }
      else if (mf.SelectedTree.SelectedUser != null)
      {
        displayed = ContactListHelper.DisplayUserProperties();
      }

      if (displayed == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoContactListItemSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void groupsContactsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (ContactListHelper.DisplaySelectedIdentityProperties(
        typeof(Controls.PropertySheets.IdentityGroupsPropertySheet)) == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    /// <summary>
    /// Shows the camera property sheet for the selected author, or a message when the author has no
    /// cameras.
    /// </summary>
    private void camerasContactsMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      IAuthor author = EntryPoint.MainForm.SelectedTree.SelectedAuthor;
      // The no-camera message needs a non-null author. With no author selected, control goes to
      // the helper, whose false result shows the no-contact message.
      if (author != null && author.GetCameras().Count == 0)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoCameraContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      else
      {
        if (ContactListHelper.DisplaySelectedAuthorProperties(
          typeof(Controls.PropertySheets.CameraPropertySheet)) == false)
        {
          using (EntryPoint.MainForm.QueueLock)
          {
            MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoContactSelectedMessage],
              Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
    }
    #endregion

    #region Groups menu handling methods


    /// <summary>
    /// Group commands are enabled only while a session is open. Unlike the other popups, this one
    /// has no selection-dependent visibility.
    /// </summary>
    private void groupsMenu_Popup(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      bool sessionOpen = SessionHelper.IsSessionOpen;

      this.createGroupsMenu.Enabled = sessionOpen;
      this.modifyGroupsMenu.Enabled = sessionOpen;
      this.deleteGroupsMenu.Enabled = sessionOpen;
      this.accessRightsGroupsMenu.Enabled = sessionOpen;
    }

    private void createGroupsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      ContactListHelper.ManageGroups(global::AlmeLor.Client.Wizards.ManageGroupsAction.Create);
    }

    /// <summary>
    /// Opens the group wizard in edit mode, but only when the contact list has at least one group.
    /// Otherwise the user gets the no-group message.
    /// </summary>
    private void modifyGroupsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Any exception raised while reading the session's contact list or running the wizard is
      // swallowed, so the click then ends silently.
      try
      {
        ContactList contacts = SessionHelper.Session.ContactList;
        // Zero groups means nothing to edit.
        if (contacts.Groups.Count != 0)
        {
          ContactListHelper.ManageGroups(global::AlmeLor.Client.Wizards.ManageGroupsAction.Edit);
        }
        else
        {
          using (EntryPoint.MainForm.QueueLock)
          {
            MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoGroupMessage],
              Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Same flow as modifyGroupsMenu_Click, with the wizard opened in delete mode.
    /// </summary>
    private void deleteGroupsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      try
      {
        ContactList contacts = SessionHelper.Session.ContactList;
        if (contacts.Groups.Count != 0)
        {
          ContactListHelper.ManageGroups(global::AlmeLor.Client.Wizards.ManageGroupsAction.Delete);
        }
        else
        {
          using (EntryPoint.MainForm.QueueLock)
          {
            MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoGroupMessage],
              Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      catch { }
    }

    private void accessRightsGroupsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      if (SubmissionHelper.EditSelectedItemAuthorizations() == false)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoSharedEventOrContactSelectedMessage],
            Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }
    #endregion

    #region Tools menu handling methods


    /// <summary>
    /// Enables search, wizard and banner only with an open session. The debug item is hidden on
    /// every popup, whatever its resource setting.
    /// </summary>
    private void toolsMenu_Popup(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      bool sessionOpen = SessionHelper.IsSessionOpen;

      this.searchToolsMenu.Enabled = sessionOpen;
      this.wizardToolsMenu.Enabled = sessionOpen;
      this.bannerToolsMenu.Enabled = sessionOpen;
      // Set on each opening, so even if the resources mark the debug item visible, it is hidden
      // before the menu is drawn.
      this.debugErrorToolsMenu.Visible = false;
    }

    private void searchToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SearchHelper.Show();
    }

    private void wizardToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      using (CursorHandler cursor = EntryPoint.MainForm.WaitCursor)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          using (Wizards.FirstLoginWizard wiz = new Wizards.FirstLoginWizard())
          {
            cursor.Reset();
            wiz.ShowFirstLogin(EntryPoint.BestParentWindow);
          }
        }
      }
    }

    /// <summary>
    /// Failures launching the browser are caught and ignored, so the click then has no visible
    /// effect.
    /// </summary>
    private void onlineProfileToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      try
      {
        Gardatra.Net.WebBrowser.Launch(Constants.OnlineProfileUrl);
      }
      catch { }
    }

    private void cameraToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      PhotoHelper.BrowseCamera(null);
    }

    /// <summary>
    /// The banner URL is built from the current user's number, which requires an open session. Any
    /// exception, including one from reading the session, is swallowed.
    /// </summary>
    private void bannerToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      try
      {
        Gardatra.Net.WebBrowser.Launch(Constants.GetWebIndicatorUrl(SessionHelper.Session.ContactList.User.UserNumber));
      }
      catch { }
    }

    private void updatesToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      UpdateHelper.Check();
    }

    private void settingsToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.ShowSettingsForm();
    }

    /// <summary>
    /// Throws an InvalidOperationException on purpose. toolsMenu_Popup hides this item each time
    /// the menu opens.
    /// </summary>
    private void debugErrorToolsMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      throw new InvalidOperationException("AlmeLor Debug Exception");
    }

    #endregion

    #region View menu handling methods

    /// <summary>
    /// Sets the check marks of the View menu from the main form's mode, the selected tree and two
    /// stored boolean settings.
    /// </summary>
    private void viewMenu_Popup(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      MainForm mf = EntryPoint.MainForm;
      Settings settings = Settings.Handler;

      // Without an open session the menu reports Home, whatever mode the form is in.
      ViewMode viewMode = mf.Mode;
      if (!SessionHelper.IsSessionOpen)
        viewMode = ViewMode.Home;

      this.homeViewMenu.Checked = (viewMode == ViewMode.Home);
      this.downloadsViewMenu.Checked = (viewMode == ViewMode.Downloads);
      this.networkActivityViewMenu.Checked = (viewMode == ViewMode.NetworkActivity);

      // The tree items are checked only in a tree mode. For example, with mode Downloads, only
      // downloadsViewMenu is checked and none of the three tree items.
      bool tree = (
        viewMode != ViewMode.Home
        && viewMode != ViewMode.Downloads
        && viewMode != ViewMode.NetworkActivity);

      // Each tree item follows the corresponding Trees flag, but only when the mode is a tree
      // mode.
      this.contactsViewMenu.Checked = tree && mf.Trees.ContactsTreeSelected;
      this.eventsViewMenu.Checked = tree && mf.Trees.EventsTreeSelected;
      this.photosViewMenu.Checked = tree && mf.Trees.PhotosTreeSelected;

      // These two checks come straight from the stored settings, which the click handlers below
      // toggle.
      this.calendarViewMenu.Checked = settings.GetBoolValue("OrganizeByCalendar");
      this.hiddenEventsViewMenu.Checked = settings.GetBoolValue("ShowHiddenNodes");
    }

    private void contactsViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.Trees.ContactsTreeSelected = true;
    }

    private void eventsViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.Trees.EventsTreeSelected = true;
    }

    private void photosViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.Trees.PhotosTreeSelected = true;
    }

    private void homeViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.SetHome();
    }

    private void downloadsViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.SetDownloads();
    }

    private void networkActivityViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      EntryPoint.MainForm.SetNetworkActivity();
    }

    private void traceViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions
    }

    /// <summary>
    /// Toggles calendar organization by writing the opposite of the item's current check, saving,
    /// and reconfiguring the trees.
    /// </summary>
    private void calendarViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      Settings settings = Settings.Handler;
      // The check was set from this same setting by viewMenu_Popup, so negating it flips the
      // stored value. The item's own Checked property is not updated here, and the next popup
      // re-reads the setting.
      settings.SetBoolValue("OrganizeByCalendar", !this.calendarViewMenu.Checked);
      settings.Save();
      // Saving comes before reconfiguring, so the trees are rebuilt from the stored value.
      EntryPoint.MainForm.Trees.Configure(false, false);
    }

    /// <summary>
    /// Same toggle-save-reconfigure sequence as calendarViewMenu_Click, for showing hidden nodes.
    /// </summary>
    private void hiddenEventsViewMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      Settings settings = Settings.Handler;
      settings.SetBoolValue("ShowHiddenNodes", !hiddenEventsViewMenu.Checked);
      settings.Save();
      EntryPoint.MainForm.Trees.Configure(false, false);
    }

    /// <summary>
    /// Preset sizes that the toolbar submenu can check, used only inside this class.
    /// </summary>
    private enum ToolBarViewMode
    {
      /// <summary>
      /// Used when the stored settings match none of the presets, so no size item is checked.
      /// </summary>
      Unknown = 0,
      Small,
      Medium,
      Large
    }

    /// <summary>
    /// Works out which toolbar preset matches the four stored settings and checks its item. Any mix
    /// that matches no preset leaves all three unchecked.
    /// </summary>
    private void toolbarSizeViewMenu_Popup(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      Settings settings = Settings.Handler;
      // The stored integers are cast back to ToolBarMode, matching how SetViewMode writes them.
      ToolBarMode barMode = (ToolBarMode)settings.GetInt32Value("ToolBarMode");
      ToolBarMode tabBarMode = (ToolBarMode)settings.GetInt32Value("BrowserToolBarMode");
      ToolBarMode tabMode = (ToolBarMode)settings.GetInt32Value("TabMode");
      // The header size must equal a preset's constant exactly for that preset to match.
      int headerSize = settings.GetInt32Value("HeaderSize");

      ToolBarViewMode viewMode;
      // A preset matches only when all four values agree. For example, after
      // mediumToolbarViewMenu_Click, TabMode is IconMask, both bar modes are AllTextOnRight and
      // the header size is MediumHeaderSize, which gives Medium.
      if (tabMode == ToolBarMode.AllTextOnRight && barMode == ToolBarMode.AllTextOnRight
        && tabBarMode == ToolBarMode.AllTextOnRight && headerSize == Constants.LargeHeaderSize)
      {
        viewMode = ToolBarViewMode.Large;
      }
      else if (tabMode == ToolBarMode.IconMask && barMode == ToolBarMode.AllTextOnRight
        && tabBarMode == ToolBarMode.AllTextOnRight && headerSize == Constants.MediumHeaderSize)
      {
        viewMode = ToolBarViewMode.Medium;
      }
      else if (tabMode == ToolBarMode.SmallIconsWithSomeText && barMode == ToolBarMode.SmallIconsWithSomeText
        && tabBarMode == ToolBarMode.SmallIconsWithSomeText && headerSize == Constants.SmallHeaderSize)
      {
        viewMode = ToolBarViewMode.Small;
      }
      else
      {
        // Values set some other way that match no preset fall through to here.
        viewMode = ToolBarViewMode.Unknown;
      }

      // At most one item ends up checked, because viewMode holds a single value.
      this.smallToolbarViewMenu.Checked = (viewMode == ToolBarViewMode.Small);
      this.mediumToolbarViewMenu.Checked = (viewMode == ToolBarViewMode.Medium);
      this.largeToolbarViewMenu.Checked = (viewMode == ToolBarViewMode.Large);
    }

    /// <summary>
    /// Each size item passes SetViewMode the bar mode, tab mode and header size of its preset, the
    /// same combinations toolbarSizeViewMenu_Popup checks for.
    /// </summary>
    private void smallToolbarViewMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SetViewMode(ToolBarMode.SmallIconsWithSomeText, ToolBarMode.SmallIconsWithSomeText, Constants.SmallHeaderSize);
    }

    private void mediumToolbarViewMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      // Medium keeps the text-on-right bars but uses IconMask for tabs, which is what separates it
      // from Large in the popup's check.
      SetViewMode(ToolBarMode.AllTextOnRight, ToolBarMode.IconMask, Constants.MediumHeaderSize);
    }

    private void largeToolbarViewMenu_Click(object sender, EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      SetViewMode(ToolBarMode.AllTextOnRight, ToolBarMode.AllTextOnRight, Constants.LargeHeaderSize);
    }

    /// <summary>
    /// Writes one preset into the four settings and applies it to the main form at once.
    /// </summary>
    private void SetViewMode(ToolBarMode barMode, ToolBarMode tabMode, int headerSize)
    {
      #region Preconditions
      #endregion Preconditions

      Settings settings = Settings.Handler;
      // Together with the next line, the same bar mode goes into both ToolBarMode and
      // BrowserToolBarMode. The popup relies on the two being equal to recognize a preset.
      settings.SetInt32Value("ToolBarMode", (int)barMode);
      settings.SetInt32Value("BrowserToolBarMode", (int)barMode);
      settings.SetInt32Value("TabMode", (int)tabMode);
      settings.SetInt32Value("HeaderSize", headerSize);
      // Applies the new layout right away instead of waiting for the settings to be read again.
      EntryPoint.MainForm.SetInterfaceMode(barMode, tabMode, headerSize);
    }

    #endregion

    #region Help menu handling methods

    /// <summary>
    /// Shows the problem-report form modally, with the same cursor and queue-lock sequence the
    /// wizards use.
    /// </summary>
    private void reportProblemMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      using (CursorHandler cursor = EntryPoint.MainForm.WaitCursor)
      {
        using (EntryPoint.MainForm.QueueLock)
        {
          using (global::AlmeLor.Client.Forms.BugReportForm dialog = new global::AlmeLor.Client.Forms.BugReportForm())
          {
            // The wait cursor is reset before the dialog appears, so the user can work in it
            // normally.
            cursor.Reset();
            dialog.ShowDialog(EntryPoint.BestParentWindow);
          }
        }
      }
    }

    /// <summary>
    /// Opens the URL returned by HelpHelper in a browser. Failures are caught and ignored.
    /// </summary>
    private void contentsHelpMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      try
      {
        Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl());
      }
      catch { }
    }

    private void forumHelpMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      try
      {
        Gardatra.Net.WebBrowser.Launch(Constants.ForumUrl);
      }
      catch { }
    }

    private void blogHelpMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      try
      {
        Gardatra.Net.WebBrowser.Launch(Constants.BlogUrl);
      }
      catch { }
    }

    /// <summary>
    /// Shows the About dialog modally, holding the main form's queue lock for its lifetime.
    /// </summary>
    private void aboutHelpMenu_Click(object sender, System.EventArgs e)
    {
      #region Preconditions
      #endregion Preconditions

      MainForm container = EntryPoint.MainForm;
      using (CursorHandler cursor = container.WaitCursor)
      {
        using (container.QueueLock)
        {
          using (AboutForm dialog = new AboutForm())
          {
            cursor.Reset();
            dialog.ShowDialog(EntryPoint.BestParentWindow);
          }
        }
      }
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the whole menu tree. Every item's Text, Enabled, Visible, Shortcut and ShowShortcut
    /// come from the resource manager, keyed by the field name, and Index fixes its position within
    /// its parent. Items are registered with the bitmap extender, Popup handlers are wired on the
    /// menus whose contents depend on state, and Click handlers are wired on command items. Both
    /// repairEventPhotoMenu and eventRepairPhotoMenu are wired to eventRepairPhotoMenu_Click.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainMenu));
      this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
      this.fileMenu = new System.Windows.Forms.MenuItem();
      this.createAccountFileMenu = new System.Windows.Forms.MenuItem();
      this.sessionMenu = new System.Windows.Forms.MenuItem();
      this.connectFileMenu = new System.Windows.Forms.MenuItem();
      this.disconnectFileMenu = new System.Windows.Forms.MenuItem();
      this.blankFileMenu = new System.Windows.Forms.MenuItem();
      this.archiveMenu = new System.Windows.Forms.MenuItem();
      this.backupMenu = new System.Windows.Forms.MenuItem();
      this.restoreMenu = new System.Windows.Forms.MenuItem();
      this.blankFileMenu2 = new System.Windows.Forms.MenuItem();
      this.exitFileMenu = new System.Windows.Forms.MenuItem();
      this.photosMenu = new System.Windows.Forms.MenuItem();
      this.sharePhotosMenu = new System.Windows.Forms.MenuItem();
      this.browsePhotosMenu = new System.Windows.Forms.MenuItem();
      this.fullscreenPhotosMenu = new System.Windows.Forms.MenuItem();
      this.blankPhotosMenu = new System.Windows.Forms.MenuItem();
      this.editPhotosMenu = new System.Windows.Forms.MenuItem();
      this.renamePhotosMenu = new System.Windows.Forms.MenuItem();
      this.datePhotosMenu = new System.Windows.Forms.MenuItem();
      this.accessRightsPhotosMenu = new System.Windows.Forms.MenuItem();
      this.blankPhotosMenu2 = new System.Windows.Forms.MenuItem();
      this.hidePhotosMenu = new System.Windows.Forms.MenuItem();
      this.showPhotosMenu = new System.Windows.Forms.MenuItem();
      this.removeSelectedPhotosMenu = new System.Windows.Forms.MenuItem();
      this.removeEventPhotosMenu = new System.Windows.Forms.MenuItem();
      this.blankPhotosMenu3 = new System.Windows.Forms.MenuItem();
      this.postBlogPhotoMenu = new System.Windows.Forms.MenuItem();
      this.newBlogPhotoMenu = new System.Windows.Forms.MenuItem();
      this.blankPhotoMenu5 = new System.Windows.Forms.MenuItem();
      this.emailPhotosMenu = new System.Windows.Forms.MenuItem();
      this.requestPhotosMenu = new System.Windows.Forms.MenuItem();
      this.repairEventPhotoMenu = new System.Windows.Forms.MenuItem();
      this.repairPhotoMenu = new System.Windows.Forms.MenuItem();
      this.photoRepairPhotoMenu = new System.Windows.Forms.MenuItem();
      this.eventRepairPhotoMenu = new System.Windows.Forms.MenuItem();
      this.sourcePhotosMenu = new System.Windows.Forms.MenuItem();
      this.noActionPhotosMenu = new System.Windows.Forms.MenuItem();
      this.clipboardPhotosMenu = new System.Windows.Forms.MenuItem();
      this.blankPhotosMenu4 = new System.Windows.Forms.MenuItem();
      this.licensePhotosMenu = new System.Windows.Forms.MenuItem();
      this.metadataPhotosMenu = new System.Windows.Forms.MenuItem();
      this.blankPhotosMenu5 = new System.Windows.Forms.MenuItem();
      this.propertiesPhotosMenu = new System.Windows.Forms.MenuItem();
      this.contactsMenu = new System.Windows.Forms.MenuItem();
      this.addContactsMenu = new System.Windows.Forms.MenuItem();
      this.renameContactsMenu = new System.Windows.Forms.MenuItem();
      this.removeContactsMenu = new System.Windows.Forms.MenuItem();
      this.replyContactsMenu = new System.Windows.Forms.MenuItem();
      this.cancelContactsMenu = new System.Windows.Forms.MenuItem();
      this.blankContactsMenu = new System.Windows.Forms.MenuItem();
      this.messageContactsMenu = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.camerasContactsMenu = new System.Windows.Forms.MenuItem();
      this.groupsContactsMenu = new System.Windows.Forms.MenuItem();
      this.accessRightsContactsMenu = new System.Windows.Forms.MenuItem();
      this.blankContactsMenu2 = new System.Windows.Forms.MenuItem();
      this.propertiesContactsMenu = new System.Windows.Forms.MenuItem();
      this.groupsMenu = new System.Windows.Forms.MenuItem();
      this.createGroupsMenu = new System.Windows.Forms.MenuItem();
      this.modifyGroupsMenu = new System.Windows.Forms.MenuItem();
      this.deleteGroupsMenu = new System.Windows.Forms.MenuItem();
      this.blankGroupsMenu = new System.Windows.Forms.MenuItem();
      this.accessRightsGroupsMenu = new System.Windows.Forms.MenuItem();
      this.toolsMenu = new System.Windows.Forms.MenuItem();
      this.searchToolsMenu = new System.Windows.Forms.MenuItem();
      this.wizardToolsMenu = new System.Windows.Forms.MenuItem();
      this.blankToolsMenu = new System.Windows.Forms.MenuItem();
      this.onlineProfileToolsMenu = new System.Windows.Forms.MenuItem();
      this.cameraToolsMenu = new System.Windows.Forms.MenuItem();
      this.bannerToolsMenu = new System.Windows.Forms.MenuItem();
      this.blankToolsMenu2 = new System.Windows.Forms.MenuItem();
      this.updatesToolsMenu = new System.Windows.Forms.MenuItem();
      this.reportProblemMenu = new System.Windows.Forms.MenuItem();
      this.blankToolsMenu3 = new System.Windows.Forms.MenuItem();
      this.settingsToolsMenu = new System.Windows.Forms.MenuItem();
      this.debugErrorToolsMenu = new System.Windows.Forms.MenuItem();
      this.viewMenu = new System.Windows.Forms.MenuItem();
      this.contactsViewMenu = new System.Windows.Forms.MenuItem();
      this.eventsViewMenu = new System.Windows.Forms.MenuItem();
      this.photosViewMenu = new System.Windows.Forms.MenuItem();
      this.blankViewMenu = new System.Windows.Forms.MenuItem();
      this.homeViewMenu = new System.Windows.Forms.MenuItem();
      this.downloadsViewMenu = new System.Windows.Forms.MenuItem();
      this.networkActivityViewMenu = new System.Windows.Forms.MenuItem();
      this.traceViewMenu = new System.Windows.Forms.MenuItem();
      this.blankViewMenu2 = new System.Windows.Forms.MenuItem();
      this.toolbarSizeViewMenu = new System.Windows.Forms.MenuItem();
      this.largeToolbarViewMenu = new System.Windows.Forms.MenuItem();
      this.mediumToolbarViewMenu = new System.Windows.Forms.MenuItem();
      this.smallToolbarViewMenu = new System.Windows.Forms.MenuItem();
      this.calendarViewMenu = new System.Windows.Forms.MenuItem();
      this.hiddenEventsViewMenu = new System.Windows.Forms.MenuItem();
      this.helpMenu = new System.Windows.Forms.MenuItem();
      this.contentsHelpMenu = new System.Windows.Forms.MenuItem();
      this.forumHelpMenu = new System.Windows.Forms.MenuItem();
      this.blogHelpMenu = new System.Windows.Forms.MenuItem();
      this.blankHelpMenu2 = new System.Windows.Forms.MenuItem();
      this.aboutHelpMenu = new System.Windows.Forms.MenuItem();
      this.menu = new System.Windows.Forms.MainMenu();
      this.blankHelpMenu1 = new System.Windows.Forms.MenuItem();
      // 
      // fileMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.fileMenu, null);
      this.fileMenu.Enabled = ((bool)(resources.GetObject("fileMenu.Enabled")));
      this.fileMenu.Index = 0;
      this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.createAccountFileMenu,
        this.sessionMenu,
        this.connectFileMenu,
        this.disconnectFileMenu,
        this.blankFileMenu,
        this.archiveMenu,
        this.blankFileMenu2,
        this.exitFileMenu});
      this.fileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("fileMenu.Shortcut")));
      this.fileMenu.ShowShortcut = ((bool)(resources.GetObject("fileMenu.ShowShortcut")));
      this.fileMenu.Text = resources.GetString("fileMenu.Text");
      this.fileMenu.Visible = ((bool)(resources.GetObject("fileMenu.Visible")));
      this.fileMenu.Popup += new System.EventHandler(this.fileMenu_Popup);
      // 
      // createAccountFileMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.createAccountFileMenu, null);
      this.createAccountFileMenu.Enabled = ((bool)(resources.GetObject("createAccountFileMenu.Enabled")));
      this.createAccountFileMenu.Index = 0;
      this.createAccountFileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("createAccountFileMenu.Shortcut")));
      this.createAccountFileMenu.ShowShortcut = ((bool)(resources.GetObject("createAccountFileMenu.ShowShortcut")));
      this.createAccountFileMenu.Text = resources.GetString("createAccountFileMenu.Text");
      this.createAccountFileMenu.Visible = ((bool)(resources.GetObject("createAccountFileMenu.Visible")));
      this.createAccountFileMenu.Click += new System.EventHandler(this.createAccountFileMenu_Click);
      // 
      // sessionMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.sessionMenu, null);
      this.sessionMenu.Enabled = ((bool)(resources.GetObject("sessionMenu.Enabled")));
      this.sessionMenu.Index = 1;
      this.sessionMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sessionMenu.Shortcut")));
      this.sessionMenu.ShowShortcut = ((bool)(resources.GetObject("sessionMenu.ShowShortcut")));
      this.sessionMenu.Text = resources.GetString("sessionMenu.Text");
      this.sessionMenu.Visible = ((bool)(resources.GetObject("sessionMenu.Visible")));
      this.sessionMenu.Click += new System.EventHandler(this.sessionMenu_Click);
      // 
      // connectFileMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.connectFileMenu, ((System.Drawing.Bitmap)(resources.GetObject("connectFileMenu.Bitmap"))));
      this.connectFileMenu.Enabled = ((bool)(resources.GetObject("connectFileMenu.Enabled")));
      this.connectFileMenu.Index = 2;
      this.connectFileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("connectFileMenu.Shortcut")));
      this.connectFileMenu.ShowShortcut = ((bool)(resources.GetObject("connectFileMenu.ShowShortcut")));
      this.connectFileMenu.Text = resources.GetString("connectFileMenu.Text");
      this.connectFileMenu.Visible = ((bool)(resources.GetObject("connectFileMenu.Visible")));
      this.connectFileMenu.Click += new System.EventHandler(this.connectFileMenu_Click);
      // 
      // disconnectFileMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.disconnectFileMenu, ((System.Drawing.Bitmap)(resources.GetObject("disconnectFileMenu.Bitmap"))));
      this.disconnectFileMenu.Enabled = ((bool)(resources.GetObject("disconnectFileMenu.Enabled")));
      this.disconnectFileMenu.Index = 3;
      this.disconnectFileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("disconnectFileMenu.Shortcut")));
      this.disconnectFileMenu.ShowShortcut = ((bool)(resources.GetObject("disconnectFileMenu.ShowShortcut")));
      this.disconnectFileMenu.Text = resources.GetString("disconnectFileMenu.Text");
      this.disconnectFileMenu.Visible = ((bool)(resources.GetObject("disconnectFileMenu.Visible")));
      this.disconnectFileMenu.Click += new System.EventHandler(this.disconnectFileMenu_Click);
      // 
      // blankFileMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankFileMenu, null);
      this.blankFileMenu.Enabled = ((bool)(resources.GetObject("blankFileMenu.Enabled")));
      this.blankFileMenu.Index = 4;
      this.blankFileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankFileMenu.Shortcut")));
      this.blankFileMenu.ShowShortcut = ((bool)(resources.GetObject("blankFileMenu.ShowShortcut")));
      this.blankFileMenu.Text = resources.GetString("blankFileMenu.Text");
      this.blankFileMenu.Visible = ((bool)(resources.GetObject("blankFileMenu.Visible")));
      // 
      // archiveMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.archiveMenu, null);
      this.archiveMenu.Enabled = ((bool)(resources.GetObject("archiveMenu.Enabled")));
      this.archiveMenu.Index = 5;
      this.archiveMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.backupMenu,
        this.restoreMenu});
      this.archiveMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("archiveMenu.Shortcut")));
      this.archiveMenu.ShowShortcut = ((bool)(resources.GetObject("archiveMenu.ShowShortcut")));
      this.archiveMenu.Text = resources.GetString("archiveMenu.Text");
      this.archiveMenu.Visible = ((bool)(resources.GetObject("archiveMenu.Visible")));
      // 
      // backupMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.backupMenu, null);
      this.backupMenu.Enabled = ((bool)(resources.GetObject("backupMenu.Enabled")));
      this.backupMenu.Index = 0;
      this.backupMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("backupMenu.Shortcut")));
      this.backupMenu.ShowShortcut = ((bool)(resources.GetObject("backupMenu.ShowShortcut")));
      this.backupMenu.Text = resources.GetString("backupMenu.Text");
      this.backupMenu.Visible = ((bool)(resources.GetObject("backupMenu.Visible")));
      this.backupMenu.Click += new System.EventHandler(this.backupMenu_Click);
      // 
      // restoreMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.restoreMenu, null);
      this.restoreMenu.Enabled = ((bool)(resources.GetObject("restoreMenu.Enabled")));
      this.restoreMenu.Index = 1;
      this.restoreMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("restoreMenu.Shortcut")));
      this.restoreMenu.ShowShortcut = ((bool)(resources.GetObject("restoreMenu.ShowShortcut")));
      this.restoreMenu.Text = resources.GetString("restoreMenu.Text");
      this.restoreMenu.Visible = ((bool)(resources.GetObject("restoreMenu.Visible")));
      this.restoreMenu.Click += new System.EventHandler(this.restoreMenu_Click);
      // 
      // blankFileMenu2
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankFileMenu2, null);
      this.blankFileMenu2.Enabled = ((bool)(resources.GetObject("blankFileMenu2.Enabled")));
      this.blankFileMenu2.Index = 6;
      this.blankFileMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankFileMenu2.Shortcut")));
      this.blankFileMenu2.ShowShortcut = ((bool)(resources.GetObject("blankFileMenu2.ShowShortcut")));
      this.blankFileMenu2.Text = resources.GetString("blankFileMenu2.Text");
      this.blankFileMenu2.Visible = ((bool)(resources.GetObject("blankFileMenu2.Visible")));
      // 
      // exitFileMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.exitFileMenu, null);
      this.exitFileMenu.Enabled = ((bool)(resources.GetObject("exitFileMenu.Enabled")));
      this.exitFileMenu.Index = 7;
      this.exitFileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exitFileMenu.Shortcut")));
      this.exitFileMenu.ShowShortcut = ((bool)(resources.GetObject("exitFileMenu.ShowShortcut")));
      this.exitFileMenu.Text = resources.GetString("exitFileMenu.Text");
      this.exitFileMenu.Visible = ((bool)(resources.GetObject("exitFileMenu.Visible")));
      this.exitFileMenu.Click += new System.EventHandler(this.exitFileMenu_Click);
      // 
      // photosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.photosMenu, null);
      this.photosMenu.Enabled = ((bool)(resources.GetObject("photosMenu.Enabled")));
      this.photosMenu.Index = 1;
      this.photosMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.sharePhotosMenu,
        this.browsePhotosMenu,
        this.fullscreenPhotosMenu,
        this.blankPhotosMenu,
        this.editPhotosMenu,
        this.renamePhotosMenu,
        this.datePhotosMenu,
        this.accessRightsPhotosMenu,
        this.blankPhotosMenu2,
        this.hidePhotosMenu,
        this.showPhotosMenu,
        this.removeSelectedPhotosMenu,
        this.removeEventPhotosMenu,
        this.blankPhotosMenu3,
        this.postBlogPhotoMenu,
        this.emailPhotosMenu,
        this.requestPhotosMenu,
        this.repairEventPhotoMenu,
        this.repairPhotoMenu,
        this.sourcePhotosMenu,
        this.clipboardPhotosMenu,
        this.blankPhotosMenu4,
        this.licensePhotosMenu,
        this.metadataPhotosMenu,
        this.blankPhotosMenu5,
        this.propertiesPhotosMenu});
      this.photosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("photosMenu.Shortcut")));
      this.photosMenu.ShowShortcut = ((bool)(resources.GetObject("photosMenu.ShowShortcut")));
      this.photosMenu.Text = resources.GetString("photosMenu.Text");
      this.photosMenu.Visible = ((bool)(resources.GetObject("photosMenu.Visible")));
      this.photosMenu.Popup += new System.EventHandler(this.photosMenu_Popup);
      // 
      // sharePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.sharePhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("sharePhotosMenu.Bitmap"))));
      this.sharePhotosMenu.Enabled = ((bool)(resources.GetObject("sharePhotosMenu.Enabled")));
      this.sharePhotosMenu.Index = 0;
      this.sharePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sharePhotosMenu.Shortcut")));
      this.sharePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("sharePhotosMenu.ShowShortcut")));
      this.sharePhotosMenu.Text = resources.GetString("sharePhotosMenu.Text");
      this.sharePhotosMenu.Visible = ((bool)(resources.GetObject("sharePhotosMenu.Visible")));
      this.sharePhotosMenu.Click += new System.EventHandler(this.sharePhotosMenu_Click);
      // 
      // browsePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.browsePhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("browsePhotosMenu.Bitmap"))));
      this.browsePhotosMenu.Enabled = ((bool)(resources.GetObject("browsePhotosMenu.Enabled")));
      this.browsePhotosMenu.Index = 1;
      this.browsePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("browsePhotosMenu.Shortcut")));
      this.browsePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("browsePhotosMenu.ShowShortcut")));
      this.browsePhotosMenu.Text = resources.GetString("browsePhotosMenu.Text");
      this.browsePhotosMenu.Visible = ((bool)(resources.GetObject("browsePhotosMenu.Visible")));
      this.browsePhotosMenu.Click += new System.EventHandler(this.browsePhotosMenu_Click);
      // 
      // fullscreenPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.fullscreenPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("fullscreenPhotosMenu.Bitmap"))));
      this.fullscreenPhotosMenu.Enabled = ((bool)(resources.GetObject("fullscreenPhotosMenu.Enabled")));
      this.fullscreenPhotosMenu.Index = 2;
      this.fullscreenPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("fullscreenPhotosMenu.Shortcut")));
      this.fullscreenPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("fullscreenPhotosMenu.ShowShortcut")));
      this.fullscreenPhotosMenu.Text = resources.GetString("fullscreenPhotosMenu.Text");
      this.fullscreenPhotosMenu.Visible = ((bool)(resources.GetObject("fullscreenPhotosMenu.Visible")));
      this.fullscreenPhotosMenu.Click += new System.EventHandler(this.fullscreenPhotosMenu_Click);
      // 
      // blankPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankPhotosMenu, null);
      this.blankPhotosMenu.Enabled = ((bool)(resources.GetObject("blankPhotosMenu.Enabled")));
      this.blankPhotosMenu.Index = 3;
      this.blankPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankPhotosMenu.Shortcut")));
      this.blankPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("blankPhotosMenu.ShowShortcut")));
      this.blankPhotosMenu.Text = resources.GetString("blankPhotosMenu.Text");
      this.blankPhotosMenu.Visible = ((bool)(resources.GetObject("blankPhotosMenu.Visible")));
      // 
      // editPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.editPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("editPhotosMenu.Bitmap"))));
      this.editPhotosMenu.Enabled = ((bool)(resources.GetObject("editPhotosMenu.Enabled")));
      this.editPhotosMenu.Index = 4;
      this.editPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("editPhotosMenu.Shortcut")));
      this.editPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("editPhotosMenu.ShowShortcut")));
      this.editPhotosMenu.Text = resources.GetString("editPhotosMenu.Text");
      this.editPhotosMenu.Visible = ((bool)(resources.GetObject("editPhotosMenu.Visible")));
      this.editPhotosMenu.Click += new System.EventHandler(this.editPhotosMenu_Click);
      // 
      // renamePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.renamePhotosMenu, null);
      this.renamePhotosMenu.Enabled = ((bool)(resources.GetObject("renamePhotosMenu.Enabled")));
      this.renamePhotosMenu.Index = 5;
      this.renamePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("renamePhotosMenu.Shortcut")));
      this.renamePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("renamePhotosMenu.ShowShortcut")));
      this.renamePhotosMenu.Text = resources.GetString("renamePhotosMenu.Text");
      this.renamePhotosMenu.Visible = ((bool)(resources.GetObject("renamePhotosMenu.Visible")));
      this.renamePhotosMenu.Click += new System.EventHandler(this.renamePhotosMenu_Click);
      // 
      // datePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.datePhotosMenu, null);
      this.datePhotosMenu.Enabled = ((bool)(resources.GetObject("datePhotosMenu.Enabled")));
      this.datePhotosMenu.Index = 6;
      this.datePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("datePhotosMenu.Shortcut")));
      this.datePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("datePhotosMenu.ShowShortcut")));
      this.datePhotosMenu.Text = resources.GetString("datePhotosMenu.Text");
      this.datePhotosMenu.Visible = ((bool)(resources.GetObject("datePhotosMenu.Visible")));
      this.datePhotosMenu.Click += new System.EventHandler(this.datePhotosMenu_Click);
      // 
      // accessRightsPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.accessRightsPhotosMenu, null);
      this.accessRightsPhotosMenu.Enabled = ((bool)(resources.GetObject("accessRightsPhotosMenu.Enabled")));
      this.accessRightsPhotosMenu.Index = 7;
      this.accessRightsPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("accessRightsPhotosMenu.Shortcut")));
      this.accessRightsPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("accessRightsPhotosMenu.ShowShortcut")));
      this.accessRightsPhotosMenu.Text = resources.GetString("accessRightsPhotosMenu.Text");
      this.accessRightsPhotosMenu.Visible = ((bool)(resources.GetObject("accessRightsPhotosMenu.Visible")));
      this.accessRightsPhotosMenu.Click += new System.EventHandler(this.accessRightsPhotosMenu_Click);
      // 
      // blankPhotosMenu2
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankPhotosMenu2, null);
      this.blankPhotosMenu2.Enabled = ((bool)(resources.GetObject("blankPhotosMenu2.Enabled")));
      this.blankPhotosMenu2.Index = 8;
      this.blankPhotosMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankPhotosMenu2.Shortcut")));
      this.blankPhotosMenu2.ShowShortcut = ((bool)(resources.GetObject("blankPhotosMenu2.ShowShortcut")));
      this.blankPhotosMenu2.Text = resources.GetString("blankPhotosMenu2.Text");
      this.blankPhotosMenu2.Visible = ((bool)(resources.GetObject("blankPhotosMenu2.Visible")));
      // 
      // hidePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.hidePhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("hidePhotosMenu.Bitmap"))));
      this.hidePhotosMenu.Enabled = ((bool)(resources.GetObject("hidePhotosMenu.Enabled")));
      this.hidePhotosMenu.Index = 9;
      this.hidePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("hidePhotosMenu.Shortcut")));
      this.hidePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("hidePhotosMenu.ShowShortcut")));
      this.hidePhotosMenu.Text = resources.GetString("hidePhotosMenu.Text");
      this.hidePhotosMenu.Visible = ((bool)(resources.GetObject("hidePhotosMenu.Visible")));
      this.hidePhotosMenu.Click += new System.EventHandler(this.hidePhotosMenu_Click);
      // 
      // showPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.showPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("showPhotosMenu.Bitmap"))));
      this.showPhotosMenu.Enabled = ((bool)(resources.GetObject("showPhotosMenu.Enabled")));
      this.showPhotosMenu.Index = 10;
      this.showPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("showPhotosMenu.Shortcut")));
      this.showPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("showPhotosMenu.ShowShortcut")));
      this.showPhotosMenu.Text = resources.GetString("showPhotosMenu.Text");
      this.showPhotosMenu.Visible = ((bool)(resources.GetObject("showPhotosMenu.Visible")));
      this.showPhotosMenu.Click += new System.EventHandler(this.showPhotosMenu_Click);
      // 
      // removeSelectedPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.removeSelectedPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("removeSelectedPhotosMenu.Bitmap"))));
      this.removeSelectedPhotosMenu.Enabled = ((bool)(resources.GetObject("removeSelectedPhotosMenu.Enabled")));
      this.removeSelectedPhotosMenu.Index = 11;
      this.removeSelectedPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeSelectedPhotosMenu.Shortcut")));
      this.removeSelectedPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("removeSelectedPhotosMenu.ShowShortcut")));
      this.removeSelectedPhotosMenu.Text = resources.GetString("removeSelectedPhotosMenu.Text");
      this.removeSelectedPhotosMenu.Visible = ((bool)(resources.GetObject("removeSelectedPhotosMenu.Visible")));
      this.removeSelectedPhotosMenu.Click += new System.EventHandler(this.removeSelectedPhotosMenu_Click);
      // 
      // removeEventPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.removeEventPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("removeEventPhotosMenu.Bitmap"))));
      this.removeEventPhotosMenu.Enabled = ((bool)(resources.GetObject("removeEventPhotosMenu.Enabled")));
      this.removeEventPhotosMenu.Index = 12;
      this.removeEventPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeEventPhotosMenu.Shortcut")));
      this.removeEventPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("removeEventPhotosMenu.ShowShortcut")));
      this.removeEventPhotosMenu.Text = resources.GetString("removeEventPhotosMenu.Text");
      this.removeEventPhotosMenu.Visible = ((bool)(resources.GetObject("removeEventPhotosMenu.Visible")));
      this.removeEventPhotosMenu.Click += new System.EventHandler(this.removeEventPhotosMenu_Click);
      // 
      // blankPhotosMenu3
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankPhotosMenu3, null);
      this.blankPhotosMenu3.Enabled = ((bool)(resources.GetObject("blankPhotosMenu3.Enabled")));
      this.blankPhotosMenu3.Index = 13;
      this.blankPhotosMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankPhotosMenu3.Shortcut")));
      this.blankPhotosMenu3.ShowShortcut = ((bool)(resources.GetObject("blankPhotosMenu3.ShowShortcut")));
      this.blankPhotosMenu3.Text = resources.GetString("blankPhotosMenu3.Text");
      this.blankPhotosMenu3.Visible = ((bool)(resources.GetObject("blankPhotosMenu3.Visible")));
      // 
      // postBlogPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.postBlogPhotoMenu, ((System.Drawing.Bitmap)(resources.GetObject("postBlogPhotoMenu.Bitmap"))));
      this.postBlogPhotoMenu.Enabled = ((bool)(resources.GetObject("postBlogPhotoMenu.Enabled")));
      this.postBlogPhotoMenu.Index = 14;
      this.postBlogPhotoMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.newBlogPhotoMenu,
        this.blankPhotoMenu5});
      this.postBlogPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("postBlogPhotoMenu.Shortcut")));
      this.postBlogPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("postBlogPhotoMenu.ShowShortcut")));
      this.postBlogPhotoMenu.Text = resources.GetString("postBlogPhotoMenu.Text");
      this.postBlogPhotoMenu.Visible = ((bool)(resources.GetObject("postBlogPhotoMenu.Visible")));
      // 
      // newBlogPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.newBlogPhotoMenu, null);
      this.newBlogPhotoMenu.Enabled = ((bool)(resources.GetObject("newBlogPhotoMenu.Enabled")));
      this.newBlogPhotoMenu.Index = 0;
      this.newBlogPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("newBlogPhotoMenu.Shortcut")));
      this.newBlogPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("newBlogPhotoMenu.ShowShortcut")));
      this.newBlogPhotoMenu.Text = resources.GetString("newBlogPhotoMenu.Text");
      this.newBlogPhotoMenu.Visible = ((bool)(resources.GetObject("newBlogPhotoMenu.Visible")));
      this.newBlogPhotoMenu.Click += new System.EventHandler(this.newBlogPhotoMenu_Click);
      // 
      // blankPhotoMenu5
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankPhotoMenu5, null);
      this.blankPhotoMenu5.Enabled = ((bool)(resources.GetObject("blankPhotoMenu5.Enabled")));
      this.blankPhotoMenu5.Index = 1;
      this.blankPhotoMenu5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankPhotoMenu5.Shortcut")));
      this.blankPhotoMenu5.ShowShortcut = ((bool)(resources.GetObject("blankPhotoMenu5.ShowShortcut")));
      this.blankPhotoMenu5.Text = resources.GetString("blankPhotoMenu5.Text");
      this.blankPhotoMenu5.Visible = ((bool)(resources.GetObject("blankPhotoMenu5.Visible")));
      // 
      // emailPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.emailPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("emailPhotosMenu.Bitmap"))));
      this.emailPhotosMenu.Enabled = ((bool)(resources.GetObject("emailPhotosMenu.Enabled")));
      this.emailPhotosMenu.Index = 15;
      this.emailPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("emailPhotosMenu.Shortcut")));
      this.emailPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("emailPhotosMenu.ShowShortcut")));
      this.emailPhotosMenu.Text = resources.GetString("emailPhotosMenu.Text");
      this.emailPhotosMenu.Visible = ((bool)(resources.GetObject("emailPhotosMenu.Visible")));
      this.emailPhotosMenu.Click += new System.EventHandler(this.emailPhotosMenu_Click);
      // 
      // requestPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.requestPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("requestPhotosMenu.Bitmap"))));
      this.requestPhotosMenu.Enabled = ((bool)(resources.GetObject("requestPhotosMenu.Enabled")));
      this.requestPhotosMenu.Index = 16;
      this.requestPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("requestPhotosMenu.Shortcut")));
      this.requestPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("requestPhotosMenu.ShowShortcut")));
      this.requestPhotosMenu.Text = resources.GetString("requestPhotosMenu.Text");
      this.requestPhotosMenu.Visible = ((bool)(resources.GetObject("requestPhotosMenu.Visible")));
      this.requestPhotosMenu.Click += new System.EventHandler(this.requestPhotosMenu_Click);
      // 
      // repairEventPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.repairEventPhotoMenu, null);
      this.repairEventPhotoMenu.Enabled = ((bool)(resources.GetObject("repairEventPhotoMenu.Enabled")));
      this.repairEventPhotoMenu.Index = 17;
      this.repairEventPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairEventPhotoMenu.Shortcut")));
      this.repairEventPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("repairEventPhotoMenu.ShowShortcut")));
      this.repairEventPhotoMenu.Text = resources.GetString("repairEventPhotoMenu.Text");
      this.repairEventPhotoMenu.Visible = ((bool)(resources.GetObject("repairEventPhotoMenu.Visible")));
      this.repairEventPhotoMenu.Click += new System.EventHandler(this.eventRepairPhotoMenu_Click);
      // 
      // repairPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.repairPhotoMenu, null);
      this.repairPhotoMenu.Enabled = ((bool)(resources.GetObject("repairPhotoMenu.Enabled")));
      this.repairPhotoMenu.Index = 18;
      this.repairPhotoMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.photoRepairPhotoMenu,
        this.eventRepairPhotoMenu});
      this.repairPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairPhotoMenu.Shortcut")));
      this.repairPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("repairPhotoMenu.ShowShortcut")));
      this.repairPhotoMenu.Text = resources.GetString("repairPhotoMenu.Text");
      this.repairPhotoMenu.Visible = ((bool)(resources.GetObject("repairPhotoMenu.Visible")));
      // 
      // photoRepairPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.photoRepairPhotoMenu, null);
      this.photoRepairPhotoMenu.Enabled = ((bool)(resources.GetObject("photoRepairPhotoMenu.Enabled")));
      this.photoRepairPhotoMenu.Index = 0;
      this.photoRepairPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("photoRepairPhotoMenu.Shortcut")));
      this.photoRepairPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("photoRepairPhotoMenu.ShowShortcut")));
      this.photoRepairPhotoMenu.Text = resources.GetString("photoRepairPhotoMenu.Text");
      this.photoRepairPhotoMenu.Visible = ((bool)(resources.GetObject("photoRepairPhotoMenu.Visible")));
      this.photoRepairPhotoMenu.Click += new System.EventHandler(this.photoRepairPhotoMenu_Click);
      // 
      // eventRepairPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.eventRepairPhotoMenu, null);
      this.eventRepairPhotoMenu.Enabled = ((bool)(resources.GetObject("eventRepairPhotoMenu.Enabled")));
      this.eventRepairPhotoMenu.Index = 1;
      this.eventRepairPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("eventRepairPhotoMenu.Shortcut")));
      this.eventRepairPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("eventRepairPhotoMenu.ShowShortcut")));
      this.eventRepairPhotoMenu.Text = resources.GetString("eventRepairPhotoMenu.Text");
      this.eventRepairPhotoMenu.Visible = ((bool)(resources.GetObject("eventRepairPhotoMenu.Visible")));
      this.eventRepairPhotoMenu.Click += new System.EventHandler(this.eventRepairPhotoMenu_Click);
      // 
      // sourcePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.sourcePhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("sourcePhotosMenu.Bitmap"))));
      this.sourcePhotosMenu.Enabled = ((bool)(resources.GetObject("sourcePhotosMenu.Enabled")));
      this.sourcePhotosMenu.Index = 19;
      this.sourcePhotosMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.noActionPhotosMenu});
      this.sourcePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sourcePhotosMenu.Shortcut")));
      this.sourcePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("sourcePhotosMenu.ShowShortcut")));
      this.sourcePhotosMenu.Text = resources.GetString("sourcePhotosMenu.Text");
      this.sourcePhotosMenu.Visible = ((bool)(resources.GetObject("sourcePhotosMenu.Visible")));
      // 
      // noActionPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.noActionPhotosMenu, null);
      this.noActionPhotosMenu.Enabled = ((bool)(resources.GetObject("noActionPhotosMenu.Enabled")));
      this.noActionPhotosMenu.Index = 0;
      this.noActionPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("noActionPhotosMenu.Shortcut")));
      this.noActionPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("noActionPhotosMenu.ShowShortcut")));
      this.noActionPhotosMenu.Text = resources.GetString("noActionPhotosMenu.Text");
      this.noActionPhotosMenu.Visible = ((bool)(resources.GetObject("noActionPhotosMenu.Visible")));
      // 
      // clipboardPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.clipboardPhotosMenu, null);
      this.clipboardPhotosMenu.Enabled = ((bool)(resources.GetObject("clipboardPhotosMenu.Enabled")));
      this.clipboardPhotosMenu.Index = 20;
      this.clipboardPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("clipboardPhotosMenu.Shortcut")));
      this.clipboardPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("clipboardPhotosMenu.ShowShortcut")));
      this.clipboardPhotosMenu.Text = resources.GetString("clipboardPhotosMenu.Text");
      this.clipboardPhotosMenu.Visible = ((bool)(resources.GetObject("clipboardPhotosMenu.Visible")));
      this.clipboardPhotosMenu.Click += new System.EventHandler(this.clipboardPhotosMenu_Click);
      // 
      // blankPhotosMenu4
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankPhotosMenu4, null);
      this.blankPhotosMenu4.Enabled = ((bool)(resources.GetObject("blankPhotosMenu4.Enabled")));
      this.blankPhotosMenu4.Index = 21;
      this.blankPhotosMenu4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankPhotosMenu4.Shortcut")));
      this.blankPhotosMenu4.ShowShortcut = ((bool)(resources.GetObject("blankPhotosMenu4.ShowShortcut")));
      this.blankPhotosMenu4.Text = resources.GetString("blankPhotosMenu4.Text");
      this.blankPhotosMenu4.Visible = ((bool)(resources.GetObject("blankPhotosMenu4.Visible")));
      // 
      // licensePhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.licensePhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("licensePhotosMenu.Bitmap"))));
      this.licensePhotosMenu.Enabled = ((bool)(resources.GetObject("licensePhotosMenu.Enabled")));
      this.licensePhotosMenu.Index = 22;
      this.licensePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("licensePhotosMenu.Shortcut")));
      this.licensePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("licensePhotosMenu.ShowShortcut")));
      this.licensePhotosMenu.Text = resources.GetString("licensePhotosMenu.Text");
      this.licensePhotosMenu.Visible = ((bool)(resources.GetObject("licensePhotosMenu.Visible")));
      this.licensePhotosMenu.Click += new System.EventHandler(this.licensePhotosMenu_Click);
      // 
      // metadataPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.metadataPhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("metadataPhotosMenu.Bitmap"))));
      this.metadataPhotosMenu.Enabled = ((bool)(resources.GetObject("metadataPhotosMenu.Enabled")));
      this.metadataPhotosMenu.Index = 23;
      this.metadataPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("metadataPhotosMenu.Shortcut")));
      this.metadataPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("metadataPhotosMenu.ShowShortcut")));
      this.metadataPhotosMenu.Text = resources.GetString("metadataPhotosMenu.Text");
      this.metadataPhotosMenu.Visible = ((bool)(resources.GetObject("metadataPhotosMenu.Visible")));
      this.metadataPhotosMenu.Click += new System.EventHandler(this.metadataPhotosMenu_Click);
      // 
      // blankPhotosMenu5
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankPhotosMenu5, null);
      this.blankPhotosMenu5.Enabled = ((bool)(resources.GetObject("blankPhotosMenu5.Enabled")));
      this.blankPhotosMenu5.Index = 24;
      this.blankPhotosMenu5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankPhotosMenu5.Shortcut")));
      this.blankPhotosMenu5.ShowShortcut = ((bool)(resources.GetObject("blankPhotosMenu5.ShowShortcut")));
      this.blankPhotosMenu5.Text = resources.GetString("blankPhotosMenu5.Text");
      this.blankPhotosMenu5.Visible = ((bool)(resources.GetObject("blankPhotosMenu5.Visible")));
      // 
      // propertiesPhotosMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.propertiesPhotosMenu, null);
      this.propertiesPhotosMenu.Enabled = ((bool)(resources.GetObject("propertiesPhotosMenu.Enabled")));
      this.propertiesPhotosMenu.Index = 25;
      this.propertiesPhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesPhotosMenu.Shortcut")));
      this.propertiesPhotosMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesPhotosMenu.ShowShortcut")));
      this.propertiesPhotosMenu.Text = resources.GetString("propertiesPhotosMenu.Text");
      this.propertiesPhotosMenu.Visible = ((bool)(resources.GetObject("propertiesPhotosMenu.Visible")));
      this.propertiesPhotosMenu.Click += new System.EventHandler(this.propertiesPhotosMenu_Click);
      // 
      // contactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.contactsMenu, null);
      this.contactsMenu.Enabled = ((bool)(resources.GetObject("contactsMenu.Enabled")));
      this.contactsMenu.Index = 2;
      this.contactsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.addContactsMenu,
        this.renameContactsMenu,
        this.removeContactsMenu,
        this.replyContactsMenu,
        this.cancelContactsMenu,
        this.blankContactsMenu,
        this.messageContactsMenu,
        this.menuItem1,
        this.camerasContactsMenu,
        this.groupsContactsMenu,
        this.accessRightsContactsMenu,
        this.blankContactsMenu2,
        this.propertiesContactsMenu});
      this.contactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contactsMenu.Shortcut")));
      this.contactsMenu.ShowShortcut = ((bool)(resources.GetObject("contactsMenu.ShowShortcut")));
      this.contactsMenu.Text = resources.GetString("contactsMenu.Text");
      this.contactsMenu.Visible = ((bool)(resources.GetObject("contactsMenu.Visible")));
      this.contactsMenu.Popup += new System.EventHandler(this.contactsMenu_Popup);
      // 
      // addContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.addContactsMenu, ((System.Drawing.Bitmap)(resources.GetObject("addContactsMenu.Bitmap"))));
      this.addContactsMenu.Enabled = ((bool)(resources.GetObject("addContactsMenu.Enabled")));
      this.addContactsMenu.Index = 0;
      this.addContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addContactsMenu.Shortcut")));
      this.addContactsMenu.ShowShortcut = ((bool)(resources.GetObject("addContactsMenu.ShowShortcut")));
      this.addContactsMenu.Text = resources.GetString("addContactsMenu.Text");
      this.addContactsMenu.Visible = ((bool)(resources.GetObject("addContactsMenu.Visible")));
      this.addContactsMenu.Click += new System.EventHandler(this.addContactsMenu_Click);
      // 
      // renameContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.renameContactsMenu, null);
      this.renameContactsMenu.Enabled = ((bool)(resources.GetObject("renameContactsMenu.Enabled")));
      this.renameContactsMenu.Index = 1;
      this.renameContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("renameContactsMenu.Shortcut")));
      this.renameContactsMenu.ShowShortcut = ((bool)(resources.GetObject("renameContactsMenu.ShowShortcut")));
      this.renameContactsMenu.Text = resources.GetString("renameContactsMenu.Text");
      this.renameContactsMenu.Visible = ((bool)(resources.GetObject("renameContactsMenu.Visible")));
      this.renameContactsMenu.Click += new System.EventHandler(this.renameContactsMenu_Click);
      // 
      // removeContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.removeContactsMenu, ((System.Drawing.Bitmap)(resources.GetObject("removeContactsMenu.Bitmap"))));
      this.removeContactsMenu.Enabled = ((bool)(resources.GetObject("removeContactsMenu.Enabled")));
      this.removeContactsMenu.Index = 2;
      this.removeContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeContactsMenu.Shortcut")));
      this.removeContactsMenu.ShowShortcut = ((bool)(resources.GetObject("removeContactsMenu.ShowShortcut")));
      this.removeContactsMenu.Text = resources.GetString("removeContactsMenu.Text");
      this.removeContactsMenu.Visible = ((bool)(resources.GetObject("removeContactsMenu.Visible")));
      this.removeContactsMenu.Click += new System.EventHandler(this.removeContactsMenu_Click);
      // 
      // replyContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.replyContactsMenu, null);
      this.replyContactsMenu.Enabled = ((bool)(resources.GetObject("replyContactsMenu.Enabled")));
      this.replyContactsMenu.Index = 3;
      this.replyContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("replyContactsMenu.Shortcut")));
      this.replyContactsMenu.ShowShortcut = ((bool)(resources.GetObject("replyContactsMenu.ShowShortcut")));
      this.replyContactsMenu.Text = resources.GetString("replyContactsMenu.Text");
      this.replyContactsMenu.Visible = ((bool)(resources.GetObject("replyContactsMenu.Visible")));
      this.replyContactsMenu.Click += new System.EventHandler(this.replyContactsMenu_Click);
      // 
      // cancelContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.cancelContactsMenu, null);
      this.cancelContactsMenu.Enabled = ((bool)(resources.GetObject("cancelContactsMenu.Enabled")));
      this.cancelContactsMenu.Index = 4;
      this.cancelContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cancelContactsMenu.Shortcut")));
      this.cancelContactsMenu.ShowShortcut = ((bool)(resources.GetObject("cancelContactsMenu.ShowShortcut")));
      this.cancelContactsMenu.Text = resources.GetString("cancelContactsMenu.Text");
      this.cancelContactsMenu.Visible = ((bool)(resources.GetObject("cancelContactsMenu.Visible")));
      this.cancelContactsMenu.Click += new System.EventHandler(this.cancelContactsMenu_Click);
      // 
      // blankContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankContactsMenu, null);
      this.blankContactsMenu.Enabled = ((bool)(resources.GetObject("blankContactsMenu.Enabled")));
      this.blankContactsMenu.Index = 5;
      this.blankContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankContactsMenu.Shortcut")));
      this.blankContactsMenu.ShowShortcut = ((bool)(resources.GetObject("blankContactsMenu.ShowShortcut")));
      this.blankContactsMenu.Text = resources.GetString("blankContactsMenu.Text");
      this.blankContactsMenu.Visible = ((bool)(resources.GetObject("blankContactsMenu.Visible")));
      // 
      // messageContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.messageContactsMenu, ((System.Drawing.Bitmap)(resources.GetObject("messageContactsMenu.Bitmap"))));
      this.messageContactsMenu.Enabled = ((bool)(resources.GetObject("messageContactsMenu.Enabled")));
      this.messageContactsMenu.Index = 6;
      this.messageContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("messageContactsMenu.Shortcut")));
      this.messageContactsMenu.ShowShortcut = ((bool)(resources.GetObject("messageContactsMenu.ShowShortcut")));
      this.messageContactsMenu.Text = resources.GetString("messageContactsMenu.Text");
      this.messageContactsMenu.Visible = ((bool)(resources.GetObject("messageContactsMenu.Visible")));
      this.messageContactsMenu.Click += new System.EventHandler(this.messageContactsMenu_Click);
      // 
      // menuItem1
      // 
      this.bitmapMenuExtender.SetBitmap(this.menuItem1, null);
      this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
      this.menuItem1.Index = 7;
      this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
      this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
      this.menuItem1.Text = resources.GetString("menuItem1.Text");
      this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
      // 
      // camerasContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.camerasContactsMenu, ((System.Drawing.Bitmap)(resources.GetObject("camerasContactsMenu.Bitmap"))));
      this.camerasContactsMenu.Enabled = ((bool)(resources.GetObject("camerasContactsMenu.Enabled")));
      this.camerasContactsMenu.Index = 8;
      this.camerasContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("camerasContactsMenu.Shortcut")));
      this.camerasContactsMenu.ShowShortcut = ((bool)(resources.GetObject("camerasContactsMenu.ShowShortcut")));
      this.camerasContactsMenu.Text = resources.GetString("camerasContactsMenu.Text");
      this.camerasContactsMenu.Visible = ((bool)(resources.GetObject("camerasContactsMenu.Visible")));
      this.camerasContactsMenu.Click += new System.EventHandler(this.camerasContactsMenu_Click);
      // 
      // groupsContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.groupsContactsMenu, null);
      this.groupsContactsMenu.Enabled = ((bool)(resources.GetObject("groupsContactsMenu.Enabled")));
      this.groupsContactsMenu.Index = 9;
      this.groupsContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("groupsContactsMenu.Shortcut")));
      this.groupsContactsMenu.ShowShortcut = ((bool)(resources.GetObject("groupsContactsMenu.ShowShortcut")));
      this.groupsContactsMenu.Text = resources.GetString("groupsContactsMenu.Text");
      this.groupsContactsMenu.Visible = ((bool)(resources.GetObject("groupsContactsMenu.Visible")));
      this.groupsContactsMenu.Click += new System.EventHandler(this.groupsContactsMenu_Click);
      // 
      // accessRightsContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.accessRightsContactsMenu, ((System.Drawing.Bitmap)(resources.GetObject("accessRightsContactsMenu.Bitmap"))));
      this.accessRightsContactsMenu.Enabled = ((bool)(resources.GetObject("accessRightsContactsMenu.Enabled")));
      this.accessRightsContactsMenu.Index = 10;
      this.accessRightsContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("accessRightsContactsMenu.Shortcut")));
      this.accessRightsContactsMenu.ShowShortcut = ((bool)(resources.GetObject("accessRightsContactsMenu.ShowShortcut")));
      this.accessRightsContactsMenu.Text = resources.GetString("accessRightsContactsMenu.Text");
      this.accessRightsContactsMenu.Visible = ((bool)(resources.GetObject("accessRightsContactsMenu.Visible")));
      this.accessRightsContactsMenu.Click += new System.EventHandler(this.accessRightsContactsMenu_Click);
      // 
      // blankContactsMenu2
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankContactsMenu2, null);
      this.blankContactsMenu2.Enabled = ((bool)(resources.GetObject("blankContactsMenu2.Enabled")));
      this.blankContactsMenu2.Index = 11;
      this.blankContactsMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankContactsMenu2.Shortcut")));
      this.blankContactsMenu2.ShowShortcut = ((bool)(resources.GetObject("blankContactsMenu2.ShowShortcut")));
      this.blankContactsMenu2.Text = resources.GetString("blankContactsMenu2.Text");
      this.blankContactsMenu2.Visible = ((bool)(resources.GetObject("blankContactsMenu2.Visible")));
      // 
      // propertiesContactsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.propertiesContactsMenu, null);
      this.propertiesContactsMenu.Enabled = ((bool)(resources.GetObject("propertiesContactsMenu.Enabled")));
      this.propertiesContactsMenu.Index = 12;
      this.propertiesContactsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesContactsMenu.Shortcut")));
      this.propertiesContactsMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesContactsMenu.ShowShortcut")));
      this.propertiesContactsMenu.Text = resources.GetString("propertiesContactsMenu.Text");
      this.propertiesContactsMenu.Visible = ((bool)(resources.GetObject("propertiesContactsMenu.Visible")));
      this.propertiesContactsMenu.Click += new System.EventHandler(this.propertiesContactsMenu_Click);
      // 
      // groupsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.groupsMenu, null);
      this.groupsMenu.Enabled = ((bool)(resources.GetObject("groupsMenu.Enabled")));
      this.groupsMenu.Index = 3;
      this.groupsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.createGroupsMenu,
        this.modifyGroupsMenu,
        this.deleteGroupsMenu,
        this.blankGroupsMenu,
        this.accessRightsGroupsMenu});
      this.groupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("groupsMenu.Shortcut")));
      this.groupsMenu.ShowShortcut = ((bool)(resources.GetObject("groupsMenu.ShowShortcut")));
      this.groupsMenu.Text = resources.GetString("groupsMenu.Text");
      this.groupsMenu.Visible = ((bool)(resources.GetObject("groupsMenu.Visible")));
      this.groupsMenu.Popup += new System.EventHandler(this.groupsMenu_Popup);
      // 
      // createGroupsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.createGroupsMenu, ((System.Drawing.Bitmap)(resources.GetObject("createGroupsMenu.Bitmap"))));
      this.createGroupsMenu.Enabled = ((bool)(resources.GetObject("createGroupsMenu.Enabled")));
      this.createGroupsMenu.Index = 0;
      this.createGroupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("createGroupsMenu.Shortcut")));
      this.createGroupsMenu.ShowShortcut = ((bool)(resources.GetObject("createGroupsMenu.ShowShortcut")));
      this.createGroupsMenu.Text = resources.GetString("createGroupsMenu.Text");
      this.createGroupsMenu.Visible = ((bool)(resources.GetObject("createGroupsMenu.Visible")));
      this.createGroupsMenu.Click += new System.EventHandler(this.createGroupsMenu_Click);
      // 
      // modifyGroupsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.modifyGroupsMenu, null);
      this.modifyGroupsMenu.Enabled = ((bool)(resources.GetObject("modifyGroupsMenu.Enabled")));
      this.modifyGroupsMenu.Index = 1;
      this.modifyGroupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("modifyGroupsMenu.Shortcut")));
      this.modifyGroupsMenu.ShowShortcut = ((bool)(resources.GetObject("modifyGroupsMenu.ShowShortcut")));
      this.modifyGroupsMenu.Text = resources.GetString("modifyGroupsMenu.Text");
      this.modifyGroupsMenu.Visible = ((bool)(resources.GetObject("modifyGroupsMenu.Visible")));
      this.modifyGroupsMenu.Click += new System.EventHandler(this.modifyGroupsMenu_Click);
      // 
      // deleteGroupsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.deleteGroupsMenu, ((System.Drawing.Bitmap)(resources.GetObject("deleteGroupsMenu.Bitmap"))));
      this.deleteGroupsMenu.Enabled = ((bool)(resources.GetObject("deleteGroupsMenu.Enabled")));
      this.deleteGroupsMenu.Index = 2;
      this.deleteGroupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteGroupsMenu.Shortcut")));
      this.deleteGroupsMenu.ShowShortcut = ((bool)(resources.GetObject("deleteGroupsMenu.ShowShortcut")));
      this.deleteGroupsMenu.Text = resources.GetString("deleteGroupsMenu.Text");
      this.deleteGroupsMenu.Visible = ((bool)(resources.GetObject("deleteGroupsMenu.Visible")));
      this.deleteGroupsMenu.Click += new System.EventHandler(this.deleteGroupsMenu_Click);
      // 
      // blankGroupsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankGroupsMenu, null);
      this.blankGroupsMenu.Enabled = ((bool)(resources.GetObject("blankGroupsMenu.Enabled")));
      this.blankGroupsMenu.Index = 3;
      this.blankGroupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankGroupsMenu.Shortcut")));
      this.blankGroupsMenu.ShowShortcut = ((bool)(resources.GetObject("blankGroupsMenu.ShowShortcut")));
      this.blankGroupsMenu.Text = resources.GetString("blankGroupsMenu.Text");
      this.blankGroupsMenu.Visible = ((bool)(resources.GetObject("blankGroupsMenu.Visible")));
      // 
      // accessRightsGroupsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.accessRightsGroupsMenu, null);
      this.accessRightsGroupsMenu.Enabled = ((bool)(resources.GetObject("accessRightsGroupsMenu.Enabled")));
      this.accessRightsGroupsMenu.Index = 4;
      this.accessRightsGroupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("accessRightsGroupsMenu.Shortcut")));
      this.accessRightsGroupsMenu.ShowShortcut = ((bool)(resources.GetObject("accessRightsGroupsMenu.ShowShortcut")));
      this.accessRightsGroupsMenu.Text = resources.GetString("accessRightsGroupsMenu.Text");
      this.accessRightsGroupsMenu.Visible = ((bool)(resources.GetObject("accessRightsGroupsMenu.Visible")));
      this.accessRightsGroupsMenu.Click += new System.EventHandler(this.accessRightsGroupsMenu_Click);
      // 
      // toolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.toolsMenu, null);
      this.toolsMenu.Enabled = ((bool)(resources.GetObject("toolsMenu.Enabled")));
      this.toolsMenu.Index = 4;
      this.toolsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.searchToolsMenu,
        this.wizardToolsMenu,
        this.blankToolsMenu,
        this.onlineProfileToolsMenu,
        this.cameraToolsMenu,
        this.bannerToolsMenu,
        this.blankToolsMenu2,
        this.updatesToolsMenu,
        this.blankToolsMenu3,
        this.settingsToolsMenu,
        this.debugErrorToolsMenu});
      this.toolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("toolsMenu.Shortcut")));
      this.toolsMenu.ShowShortcut = ((bool)(resources.GetObject("toolsMenu.ShowShortcut")));
      this.toolsMenu.Text = resources.GetString("toolsMenu.Text");
      this.toolsMenu.Visible = ((bool)(resources.GetObject("toolsMenu.Visible")));
      this.toolsMenu.Popup += new System.EventHandler(this.toolsMenu_Popup);
      // 
      // searchToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.searchToolsMenu, null);
      this.searchToolsMenu.Enabled = ((bool)(resources.GetObject("searchToolsMenu.Enabled")));
      this.searchToolsMenu.Index = 0;
      this.searchToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("searchToolsMenu.Shortcut")));
      this.searchToolsMenu.ShowShortcut = ((bool)(resources.GetObject("searchToolsMenu.ShowShortcut")));
      this.searchToolsMenu.Text = resources.GetString("searchToolsMenu.Text");
      this.searchToolsMenu.Visible = ((bool)(resources.GetObject("searchToolsMenu.Visible")));
      this.searchToolsMenu.Click += new System.EventHandler(this.searchToolsMenu_Click);
      // 
      // wizardToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.wizardToolsMenu, null);
      this.wizardToolsMenu.Enabled = ((bool)(resources.GetObject("wizardToolsMenu.Enabled")));
      this.wizardToolsMenu.Index = 1;
      this.wizardToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("wizardToolsMenu.Shortcut")));
      this.wizardToolsMenu.ShowShortcut = ((bool)(resources.GetObject("wizardToolsMenu.ShowShortcut")));
      this.wizardToolsMenu.Text = resources.GetString("wizardToolsMenu.Text");
      this.wizardToolsMenu.Visible = ((bool)(resources.GetObject("wizardToolsMenu.Visible")));
      this.wizardToolsMenu.Click += new System.EventHandler(this.wizardToolsMenu_Click);
      // 
      // blankToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankToolsMenu, null);
      this.blankToolsMenu.Enabled = ((bool)(resources.GetObject("blankToolsMenu.Enabled")));
      this.blankToolsMenu.Index = 2;
      this.blankToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankToolsMenu.Shortcut")));
      this.blankToolsMenu.ShowShortcut = ((bool)(resources.GetObject("blankToolsMenu.ShowShortcut")));
      this.blankToolsMenu.Text = resources.GetString("blankToolsMenu.Text");
      this.blankToolsMenu.Visible = ((bool)(resources.GetObject("blankToolsMenu.Visible")));
      // 
      // onlineProfileToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.onlineProfileToolsMenu, null);
      this.onlineProfileToolsMenu.Enabled = ((bool)(resources.GetObject("onlineProfileToolsMenu.Enabled")));
      this.onlineProfileToolsMenu.Index = 3;
      this.onlineProfileToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("onlineProfileToolsMenu.Shortcut")));
      this.onlineProfileToolsMenu.ShowShortcut = ((bool)(resources.GetObject("onlineProfileToolsMenu.ShowShortcut")));
      this.onlineProfileToolsMenu.Text = resources.GetString("onlineProfileToolsMenu.Text");
      this.onlineProfileToolsMenu.Visible = ((bool)(resources.GetObject("onlineProfileToolsMenu.Visible")));
      this.onlineProfileToolsMenu.Click += new System.EventHandler(this.onlineProfileToolsMenu_Click);
      // 
      // cameraToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.cameraToolsMenu, null);
      this.cameraToolsMenu.Enabled = ((bool)(resources.GetObject("cameraToolsMenu.Enabled")));
      this.cameraToolsMenu.Index = 4;
      this.cameraToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cameraToolsMenu.Shortcut")));
      this.cameraToolsMenu.ShowShortcut = ((bool)(resources.GetObject("cameraToolsMenu.ShowShortcut")));
      this.cameraToolsMenu.Text = resources.GetString("cameraToolsMenu.Text");
      this.cameraToolsMenu.Visible = ((bool)(resources.GetObject("cameraToolsMenu.Visible")));
      this.cameraToolsMenu.Click += new System.EventHandler(this.cameraToolsMenu_Click);
      // 
      // bannerToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.bannerToolsMenu, null);
      this.bannerToolsMenu.Enabled = ((bool)(resources.GetObject("bannerToolsMenu.Enabled")));
      this.bannerToolsMenu.Index = 5;
      this.bannerToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("bannerToolsMenu.Shortcut")));
      this.bannerToolsMenu.ShowShortcut = ((bool)(resources.GetObject("bannerToolsMenu.ShowShortcut")));
      this.bannerToolsMenu.Text = resources.GetString("bannerToolsMenu.Text");
      this.bannerToolsMenu.Visible = ((bool)(resources.GetObject("bannerToolsMenu.Visible")));
      this.bannerToolsMenu.Click += new System.EventHandler(this.bannerToolsMenu_Click);
      // 
      // blankToolsMenu2
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankToolsMenu2, null);
      this.blankToolsMenu2.Enabled = ((bool)(resources.GetObject("blankToolsMenu2.Enabled")));
      this.blankToolsMenu2.Index = 6;
      this.blankToolsMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankToolsMenu2.Shortcut")));
      this.blankToolsMenu2.ShowShortcut = ((bool)(resources.GetObject("blankToolsMenu2.ShowShortcut")));
      this.blankToolsMenu2.Text = resources.GetString("blankToolsMenu2.Text");
      this.blankToolsMenu2.Visible = ((bool)(resources.GetObject("blankToolsMenu2.Visible")));
      // 
      // updatesToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.updatesToolsMenu, null);
      this.updatesToolsMenu.Enabled = ((bool)(resources.GetObject("updatesToolsMenu.Enabled")));
      this.updatesToolsMenu.Index = 7;
      this.updatesToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("updatesToolsMenu.Shortcut")));
      this.updatesToolsMenu.ShowShortcut = ((bool)(resources.GetObject("updatesToolsMenu.ShowShortcut")));
      this.updatesToolsMenu.Text = resources.GetString("updatesToolsMenu.Text");
      this.updatesToolsMenu.Visible = ((bool)(resources.GetObject("updatesToolsMenu.Visible")));
      this.updatesToolsMenu.Click += new System.EventHandler(this.updatesToolsMenu_Click);
      // 
      // reportProblemMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.reportProblemMenu, null);
      this.reportProblemMenu.Enabled = ((bool)(resources.GetObject("reportProblemMenu.Enabled")));
      this.reportProblemMenu.Index = 4;
      this.reportProblemMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("reportProblemMenu.Shortcut")));
      this.reportProblemMenu.ShowShortcut = ((bool)(resources.GetObject("reportProblemMenu.ShowShortcut")));
      this.reportProblemMenu.Text = resources.GetString("reportProblemMenu.Text");
      this.reportProblemMenu.Visible = ((bool)(resources.GetObject("reportProblemMenu.Visible")));
      this.reportProblemMenu.Click += new System.EventHandler(this.reportProblemMenu_Click);
      // 
      // blankToolsMenu3
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankToolsMenu3, null);
      this.blankToolsMenu3.Enabled = ((bool)(resources.GetObject("blankToolsMenu3.Enabled")));
      this.blankToolsMenu3.Index = 8;
      this.blankToolsMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankToolsMenu3.Shortcut")));
      this.blankToolsMenu3.ShowShortcut = ((bool)(resources.GetObject("blankToolsMenu3.ShowShortcut")));
      this.blankToolsMenu3.Text = resources.GetString("blankToolsMenu3.Text");
      this.blankToolsMenu3.Visible = ((bool)(resources.GetObject("blankToolsMenu3.Visible")));
      // 
      // settingsToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.settingsToolsMenu, ((System.Drawing.Bitmap)(resources.GetObject("settingsToolsMenu.Bitmap"))));
      this.settingsToolsMenu.Enabled = ((bool)(resources.GetObject("settingsToolsMenu.Enabled")));
      this.settingsToolsMenu.Index = 9;
      this.settingsToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("settingsToolsMenu.Shortcut")));
      this.settingsToolsMenu.ShowShortcut = ((bool)(resources.GetObject("settingsToolsMenu.ShowShortcut")));
      this.settingsToolsMenu.Text = resources.GetString("settingsToolsMenu.Text");
      this.settingsToolsMenu.Visible = ((bool)(resources.GetObject("settingsToolsMenu.Visible")));
      this.settingsToolsMenu.Click += new System.EventHandler(this.settingsToolsMenu_Click);
      // 
      // debugErrorToolsMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.debugErrorToolsMenu, null);
      this.debugErrorToolsMenu.Enabled = ((bool)(resources.GetObject("debugErrorToolsMenu.Enabled")));
      this.debugErrorToolsMenu.Index = 10;
      this.debugErrorToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("debugErrorToolsMenu.Shortcut")));
      this.debugErrorToolsMenu.ShowShortcut = ((bool)(resources.GetObject("debugErrorToolsMenu.ShowShortcut")));
      this.debugErrorToolsMenu.Text = resources.GetString("debugErrorToolsMenu.Text");
      this.debugErrorToolsMenu.Visible = ((bool)(resources.GetObject("debugErrorToolsMenu.Visible")));
      this.debugErrorToolsMenu.Click += new System.EventHandler(this.debugErrorToolsMenu_Click);
      // 
      // viewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.viewMenu, null);
      this.viewMenu.Enabled = ((bool)(resources.GetObject("viewMenu.Enabled")));
      this.viewMenu.Index = 5;
      this.viewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.contactsViewMenu,
        this.eventsViewMenu,
        this.photosViewMenu,
        this.blankViewMenu,
        this.homeViewMenu,
        this.downloadsViewMenu,
        this.networkActivityViewMenu,
        this.traceViewMenu,
        this.blankViewMenu2,
        this.toolbarSizeViewMenu,
        this.calendarViewMenu,
        this.hiddenEventsViewMenu});
      this.viewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("viewMenu.Shortcut")));
      this.viewMenu.ShowShortcut = ((bool)(resources.GetObject("viewMenu.ShowShortcut")));
      this.viewMenu.Text = resources.GetString("viewMenu.Text");
      this.viewMenu.Visible = ((bool)(resources.GetObject("viewMenu.Visible")));
      this.viewMenu.Popup += new System.EventHandler(this.viewMenu_Popup);
      // 
      // contactsViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.contactsViewMenu, ((System.Drawing.Bitmap)(resources.GetObject("contactsViewMenu.Bitmap"))));
      this.contactsViewMenu.Enabled = ((bool)(resources.GetObject("contactsViewMenu.Enabled")));
      this.contactsViewMenu.Index = 0;
      this.contactsViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contactsViewMenu.Shortcut")));
      this.contactsViewMenu.ShowShortcut = ((bool)(resources.GetObject("contactsViewMenu.ShowShortcut")));
      this.contactsViewMenu.Text = resources.GetString("contactsViewMenu.Text");
      this.contactsViewMenu.Visible = ((bool)(resources.GetObject("contactsViewMenu.Visible")));
      this.contactsViewMenu.Click += new System.EventHandler(this.contactsViewMenu_Click);
      // 
      // eventsViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.eventsViewMenu, ((System.Drawing.Bitmap)(resources.GetObject("eventsViewMenu.Bitmap"))));
      this.eventsViewMenu.Enabled = ((bool)(resources.GetObject("eventsViewMenu.Enabled")));
      this.eventsViewMenu.Index = 1;
      this.eventsViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("eventsViewMenu.Shortcut")));
      this.eventsViewMenu.ShowShortcut = ((bool)(resources.GetObject("eventsViewMenu.ShowShortcut")));
      this.eventsViewMenu.Text = resources.GetString("eventsViewMenu.Text");
      this.eventsViewMenu.Visible = ((bool)(resources.GetObject("eventsViewMenu.Visible")));
      this.eventsViewMenu.Click += new System.EventHandler(this.eventsViewMenu_Click);
      // 
      // photosViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.photosViewMenu, ((System.Drawing.Bitmap)(resources.GetObject("photosViewMenu.Bitmap"))));
      this.photosViewMenu.Enabled = ((bool)(resources.GetObject("photosViewMenu.Enabled")));
      this.photosViewMenu.Index = 2;
      this.photosViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("photosViewMenu.Shortcut")));
      this.photosViewMenu.ShowShortcut = ((bool)(resources.GetObject("photosViewMenu.ShowShortcut")));
      this.photosViewMenu.Text = resources.GetString("photosViewMenu.Text");
      this.photosViewMenu.Visible = ((bool)(resources.GetObject("photosViewMenu.Visible")));
      this.photosViewMenu.Click += new System.EventHandler(this.photosViewMenu_Click);
      // 
      // blankViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankViewMenu, null);
      this.blankViewMenu.Enabled = ((bool)(resources.GetObject("blankViewMenu.Enabled")));
      this.blankViewMenu.Index = 3;
      this.blankViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankViewMenu.Shortcut")));
      this.blankViewMenu.ShowShortcut = ((bool)(resources.GetObject("blankViewMenu.ShowShortcut")));
      this.blankViewMenu.Text = resources.GetString("blankViewMenu.Text");
      this.blankViewMenu.Visible = ((bool)(resources.GetObject("blankViewMenu.Visible")));
      // 
      // homeViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.homeViewMenu, ((System.Drawing.Bitmap)(resources.GetObject("homeViewMenu.Bitmap"))));
      this.homeViewMenu.Enabled = ((bool)(resources.GetObject("homeViewMenu.Enabled")));
      this.homeViewMenu.Index = 4;
      this.homeViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("homeViewMenu.Shortcut")));
      this.homeViewMenu.ShowShortcut = ((bool)(resources.GetObject("homeViewMenu.ShowShortcut")));
      this.homeViewMenu.Text = resources.GetString("homeViewMenu.Text");
      this.homeViewMenu.Visible = ((bool)(resources.GetObject("homeViewMenu.Visible")));
      this.homeViewMenu.Click += new System.EventHandler(this.homeViewMenu_Click);
      // 
      // downloadsViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.downloadsViewMenu, ((System.Drawing.Bitmap)(resources.GetObject("downloadsViewMenu.Bitmap"))));
      this.downloadsViewMenu.Enabled = ((bool)(resources.GetObject("downloadsViewMenu.Enabled")));
      this.downloadsViewMenu.Index = 5;
      this.downloadsViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("downloadsViewMenu.Shortcut")));
      this.downloadsViewMenu.ShowShortcut = ((bool)(resources.GetObject("downloadsViewMenu.ShowShortcut")));
      this.downloadsViewMenu.Text = resources.GetString("downloadsViewMenu.Text");
      this.downloadsViewMenu.Visible = ((bool)(resources.GetObject("downloadsViewMenu.Visible")));
      this.downloadsViewMenu.Click += new System.EventHandler(this.downloadsViewMenu_Click);
      // 
      // networkActivityViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.networkActivityViewMenu, null);
      this.networkActivityViewMenu.Enabled = ((bool)(resources.GetObject("networkActivityViewMenu.Enabled")));
      this.networkActivityViewMenu.Index = 6;
      this.networkActivityViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("networkActivityViewMenu.Shortcut")));
      this.networkActivityViewMenu.ShowShortcut = ((bool)(resources.GetObject("networkActivityViewMenu.ShowShortcut")));
      this.networkActivityViewMenu.Text = resources.GetString("networkActivityViewMenu.Text");
      this.networkActivityViewMenu.Visible = ((bool)(resources.GetObject("networkActivityViewMenu.Visible")));
      this.networkActivityViewMenu.Click += new System.EventHandler(this.networkActivityViewMenu_Click);
      // 
      // traceViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.traceViewMenu, null);
      this.traceViewMenu.Enabled = ((bool)(resources.GetObject("traceViewMenu.Enabled")));
      this.traceViewMenu.Index = 7;
      this.traceViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("traceViewMenu.Shortcut")));
      this.traceViewMenu.ShowShortcut = ((bool)(resources.GetObject("traceViewMenu.ShowShortcut")));
      this.traceViewMenu.Text = resources.GetString("traceViewMenu.Text");
      this.traceViewMenu.Visible = ((bool)(resources.GetObject("traceViewMenu.Visible")));
      this.traceViewMenu.Click += new System.EventHandler(this.traceViewMenu_Click);
      // 
      // blankViewMenu2
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankViewMenu2, null);
      this.blankViewMenu2.Enabled = ((bool)(resources.GetObject("blankViewMenu2.Enabled")));
      this.blankViewMenu2.Index = 8;
      this.blankViewMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankViewMenu2.Shortcut")));
      this.blankViewMenu2.ShowShortcut = ((bool)(resources.GetObject("blankViewMenu2.ShowShortcut")));
      this.blankViewMenu2.Text = resources.GetString("blankViewMenu2.Text");
      this.blankViewMenu2.Visible = ((bool)(resources.GetObject("blankViewMenu2.Visible")));
      // 
      // toolbarSizeViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.toolbarSizeViewMenu, null);
      this.toolbarSizeViewMenu.Enabled = ((bool)(resources.GetObject("toolbarSizeViewMenu.Enabled")));
      this.toolbarSizeViewMenu.Index = 9;
      this.toolbarSizeViewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.largeToolbarViewMenu,
        this.mediumToolbarViewMenu,
        this.smallToolbarViewMenu});
      this.toolbarSizeViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("toolbarSizeViewMenu.Shortcut")));
      this.toolbarSizeViewMenu.ShowShortcut = ((bool)(resources.GetObject("toolbarSizeViewMenu.ShowShortcut")));
      this.toolbarSizeViewMenu.Text = resources.GetString("toolbarSizeViewMenu.Text");
      this.toolbarSizeViewMenu.Visible = ((bool)(resources.GetObject("toolbarSizeViewMenu.Visible")));
      this.toolbarSizeViewMenu.Popup += new System.EventHandler(this.toolbarSizeViewMenu_Popup);
      // 
      // largeToolbarViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.largeToolbarViewMenu, null);
      this.largeToolbarViewMenu.Enabled = ((bool)(resources.GetObject("largeToolbarViewMenu.Enabled")));
      this.largeToolbarViewMenu.Index = 0;
      this.largeToolbarViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("largeToolbarViewMenu.Shortcut")));
      this.largeToolbarViewMenu.ShowShortcut = ((bool)(resources.GetObject("largeToolbarViewMenu.ShowShortcut")));
      this.largeToolbarViewMenu.Text = resources.GetString("largeToolbarViewMenu.Text");
      this.largeToolbarViewMenu.Visible = ((bool)(resources.GetObject("largeToolbarViewMenu.Visible")));
      this.largeToolbarViewMenu.Click += new System.EventHandler(this.largeToolbarViewMenu_Click);
      // 
      // mediumToolbarViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.mediumToolbarViewMenu, null);
      this.mediumToolbarViewMenu.Enabled = ((bool)(resources.GetObject("mediumToolbarViewMenu.Enabled")));
      this.mediumToolbarViewMenu.Index = 1;
      this.mediumToolbarViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mediumToolbarViewMenu.Shortcut")));
      this.mediumToolbarViewMenu.ShowShortcut = ((bool)(resources.GetObject("mediumToolbarViewMenu.ShowShortcut")));
      this.mediumToolbarViewMenu.Text = resources.GetString("mediumToolbarViewMenu.Text");
      this.mediumToolbarViewMenu.Visible = ((bool)(resources.GetObject("mediumToolbarViewMenu.Visible")));
      this.mediumToolbarViewMenu.Click += new System.EventHandler(this.mediumToolbarViewMenu_Click);
      // 
      // smallToolbarViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.smallToolbarViewMenu, null);
      this.smallToolbarViewMenu.Enabled = ((bool)(resources.GetObject("smallToolbarViewMenu.Enabled")));
      this.smallToolbarViewMenu.Index = 2;
      this.smallToolbarViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("smallToolbarViewMenu.Shortcut")));
      this.smallToolbarViewMenu.ShowShortcut = ((bool)(resources.GetObject("smallToolbarViewMenu.ShowShortcut")));
      this.smallToolbarViewMenu.Text = resources.GetString("smallToolbarViewMenu.Text");
      this.smallToolbarViewMenu.Visible = ((bool)(resources.GetObject("smallToolbarViewMenu.Visible")));
      this.smallToolbarViewMenu.Click += new System.EventHandler(this.smallToolbarViewMenu_Click);
      // 
      // calendarViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.calendarViewMenu, null);
      this.calendarViewMenu.Enabled = ((bool)(resources.GetObject("calendarViewMenu.Enabled")));
      this.calendarViewMenu.Index = 10;
      this.calendarViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("calendarViewMenu.Shortcut")));
      this.calendarViewMenu.ShowShortcut = ((bool)(resources.GetObject("calendarViewMenu.ShowShortcut")));
      this.calendarViewMenu.Text = resources.GetString("calendarViewMenu.Text");
      this.calendarViewMenu.Visible = ((bool)(resources.GetObject("calendarViewMenu.Visible")));
      this.calendarViewMenu.Click += new System.EventHandler(this.calendarViewMenu_Click);
      // 
      // hiddenEventsViewMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.hiddenEventsViewMenu, null);
      this.hiddenEventsViewMenu.Enabled = ((bool)(resources.GetObject("hiddenEventsViewMenu.Enabled")));
      this.hiddenEventsViewMenu.Index = 11;
      this.hiddenEventsViewMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("hiddenEventsViewMenu.Shortcut")));
      this.hiddenEventsViewMenu.ShowShortcut = ((bool)(resources.GetObject("hiddenEventsViewMenu.ShowShortcut")));
      this.hiddenEventsViewMenu.Text = resources.GetString("hiddenEventsViewMenu.Text");
      this.hiddenEventsViewMenu.Visible = ((bool)(resources.GetObject("hiddenEventsViewMenu.Visible")));
      this.hiddenEventsViewMenu.Click += new System.EventHandler(this.hiddenEventsViewMenu_Click);
      // 
      // helpMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.helpMenu, null);
      this.helpMenu.Enabled = ((bool)(resources.GetObject("helpMenu.Enabled")));
      this.helpMenu.Index = 6;
      this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.contentsHelpMenu,
        this.forumHelpMenu,
        this.blogHelpMenu,
        this.blankHelpMenu1,
        this.reportProblemMenu,
        this.blankHelpMenu2,
        this.aboutHelpMenu});
      this.helpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("helpMenu.Shortcut")));
      this.helpMenu.ShowShortcut = ((bool)(resources.GetObject("helpMenu.ShowShortcut")));
      this.helpMenu.Text = resources.GetString("helpMenu.Text");
      this.helpMenu.Visible = ((bool)(resources.GetObject("helpMenu.Visible")));
      // 
      // contentsHelpMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.contentsHelpMenu, ((System.Drawing.Bitmap)(resources.GetObject("contentsHelpMenu.Bitmap"))));
      this.contentsHelpMenu.Enabled = ((bool)(resources.GetObject("contentsHelpMenu.Enabled")));
      this.contentsHelpMenu.Index = 0;
      this.contentsHelpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contentsHelpMenu.Shortcut")));
      this.contentsHelpMenu.ShowShortcut = ((bool)(resources.GetObject("contentsHelpMenu.ShowShortcut")));
      this.contentsHelpMenu.Text = resources.GetString("contentsHelpMenu.Text");
      this.contentsHelpMenu.Visible = ((bool)(resources.GetObject("contentsHelpMenu.Visible")));
      this.contentsHelpMenu.Click += new System.EventHandler(this.contentsHelpMenu_Click);
      // 
      // forumHelpMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.forumHelpMenu, null);
      this.forumHelpMenu.Enabled = ((bool)(resources.GetObject("forumHelpMenu.Enabled")));
      this.forumHelpMenu.Index = 1;
      this.forumHelpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("forumHelpMenu.Shortcut")));
      this.forumHelpMenu.ShowShortcut = ((bool)(resources.GetObject("forumHelpMenu.ShowShortcut")));
      this.forumHelpMenu.Text = resources.GetString("forumHelpMenu.Text");
      this.forumHelpMenu.Visible = ((bool)(resources.GetObject("forumHelpMenu.Visible")));
      this.forumHelpMenu.Click += new System.EventHandler(this.forumHelpMenu_Click);
      // 
      // blogHelpMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blogHelpMenu, null);
      this.blogHelpMenu.Enabled = ((bool)(resources.GetObject("blogHelpMenu.Enabled")));
      this.blogHelpMenu.Index = 2;
      this.blogHelpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blogHelpMenu.Shortcut")));
      this.blogHelpMenu.ShowShortcut = ((bool)(resources.GetObject("blogHelpMenu.ShowShortcut")));
      this.blogHelpMenu.Text = resources.GetString("blogHelpMenu.Text");
      this.blogHelpMenu.Visible = ((bool)(resources.GetObject("blogHelpMenu.Visible")));
      this.blogHelpMenu.Click += new System.EventHandler(this.blogHelpMenu_Click);
      // 
      // blankHelpMenu2
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankHelpMenu2, null);
      this.blankHelpMenu2.Enabled = ((bool)(resources.GetObject("blankHelpMenu2.Enabled")));
      this.blankHelpMenu2.Index = 5;
      this.blankHelpMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankHelpMenu2.Shortcut")));
      this.blankHelpMenu2.ShowShortcut = ((bool)(resources.GetObject("blankHelpMenu2.ShowShortcut")));
      this.blankHelpMenu2.Text = resources.GetString("blankHelpMenu2.Text");
      this.blankHelpMenu2.Visible = ((bool)(resources.GetObject("blankHelpMenu2.Visible")));
      // 
      // aboutHelpMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.aboutHelpMenu, ((System.Drawing.Bitmap)(resources.GetObject("aboutHelpMenu.Bitmap"))));
      this.aboutHelpMenu.Enabled = ((bool)(resources.GetObject("aboutHelpMenu.Enabled")));
      this.aboutHelpMenu.Index = 6;
      this.aboutHelpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("aboutHelpMenu.Shortcut")));
      this.aboutHelpMenu.ShowShortcut = ((bool)(resources.GetObject("aboutHelpMenu.ShowShortcut")));
      this.aboutHelpMenu.Text = resources.GetString("aboutHelpMenu.Text");
      this.aboutHelpMenu.Visible = ((bool)(resources.GetObject("aboutHelpMenu.Visible")));
      this.aboutHelpMenu.Click += new System.EventHandler(this.aboutHelpMenu_Click);
      // 
      // menu
      // 
      this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.fileMenu,
        this.photosMenu,
        this.contactsMenu,
        this.groupsMenu,
        this.toolsMenu,
        this.viewMenu,
        this.helpMenu});
      this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
      // 
      // blankHelpMenu1
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankHelpMenu1, null);
      this.blankHelpMenu1.Enabled = ((bool)(resources.GetObject("blankHelpMenu1.Enabled")));
      this.blankHelpMenu1.Index = 3;
      this.blankHelpMenu1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankHelpMenu1.Shortcut")));
      this.blankHelpMenu1.ShowShortcut = ((bool)(resources.GetObject("blankHelpMenu1.ShowShortcut")));
      this.blankHelpMenu1.Text = resources.GetString("blankHelpMenu1.Text");
      this.blankHelpMenu1.Visible = ((bool)(resources.GetObject("blankHelpMenu1.Visible")));
      // 
      // MainMenu
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "MainMenu";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
    }

    #endregion

    /// <summary>
    /// Separator in the Photos menu, before the license and metadata items.
    /// </summary>
    private MenuItem blankPhotosMenu4;
    private MenuItem propertiesPhotosMenu;
    /// <summary>
    /// Submenu holding newBlogPhotoMenu, blankPhotoMenu5 and the per-account items that
    /// BuildPostPhotoBlogMenu appends.
    /// </summary>
    private MenuItem postBlogPhotoMenu;
    private MenuItem newBlogPhotoMenu;
    /// <summary>
    /// Separator inside the blog submenu, shown only when accounts are listed. This is a different
    /// field from blankPhotosMenu5, the separator in the Photos menu itself.
    /// </summary>
    private MenuItem blankPhotoMenu5;
    private MenuItem blankContactsMenu2;
    private MenuItem propertiesContactsMenu;
    /// <summary>
    /// File submenu holding the backup and restore items.
    /// </summary>
    private MenuItem archiveMenu;
    private MenuItem backupMenu;
    private MenuItem restoreMenu;
    /// <summary>
    /// Checked in viewMenu_Popup when the main form is in network-activity mode.
    /// </summary>
    private MenuItem networkActivityViewMenu;
    private MenuItem blankFileMenu2;
    private MenuItem menuItem1;
    private MenuItem camerasContactsMenu;
    private MenuItem groupsContactsMenu;
    /// <summary>
    /// Separator in the Photos menu before the properties item. This is a different field from
    /// blankPhotoMenu5 inside the blog submenu.
    /// </summary>
    private MenuItem blankPhotosMenu5;
    private MenuItem licensePhotosMenu;
    private MenuItem metadataPhotosMenu;
    /// <summary>
    /// Parent of the three toolbar size items. Its Popup handler sets their check marks.
    /// </summary>
    private MenuItem toolbarSizeViewMenu;
    private MenuItem smallToolbarViewMenu;
    private MenuItem mediumToolbarViewMenu;
    private MenuItem largeToolbarViewMenu;
    /// <summary>
    /// Per-photo repair submenu, shown by photosMenu_Popup only for a single selected photo whose
    /// source is missing but referenced and shared locally.
    /// </summary>
    private MenuItem repairPhotoMenu;
    private MenuItem photoRepairPhotoMenu;
    private MenuItem eventRepairPhotoMenu;
    /// <summary>
    /// Top-level event repair item, shown when the photo view is not the active selection.
    /// </summary>
    private MenuItem repairEventPhotoMenu;
    private MenuItem onlineProfileToolsMenu;
    private MenuItem blankToolsMenu3;
    private MenuItem cameraToolsMenu;
    /// <summary>
    /// Lives in the Help menu even though it is declared next to the tools items in
    /// InitializeComponent.
    /// </summary>
    private MenuItem reportProblemMenu;
    private MenuItem blankHelpMenu2;
    private MenuItem blankHelpMenu1;
    /// <summary>
    /// Enabled only while a session is open, like the other Photos items.
    /// </summary>
    private MenuItem datePhotosMenu;
  }
}
