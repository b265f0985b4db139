/*
 * Runs a single shared context menu for photos, which sets up its items again each time it opens,
 * based on what is selected. The selection comes either from a picture view window (pictureView
 * set) or from the main form's photo view, and ParentWindow, FirstPhoto and GetSelectedPhotos all
 * choose between the two the same way. UpdateMenu turns that selection into the state of every
 * item. It also rebuilds the blog account submenu and the "open with" submenu.
 * SetHeaderInformation reuses the same items as tasks in a picture view header and fills its
 * detail rows from the photo and its EXIF data. Each click handler passes ParentWindow, FirstPhoto
 * or the selected photos to PhotoHelper or PhotoContainerHelper.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

using Gardatra;
using Gardatra.Web;
using Gardatra.Drawing;
using Gardatra.Windows;
using Gardatra.Windows.Forms;
using Gardatra.Drawing.Metadata;
using Gardatra.Configuration;
using Gardatra.Security.Licensing;

using AlmeLor.Data;
using AlmeLor.Client;
using AlmeLor.Configuration;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing;
using AlmeLor.PhotoSharing.Data;
using SubmissionFlags = Gardatra.AlmeLor.SubmissionFlags;
using AlmeLor.Client.Controls.Pages;
using AlmeLor.Client.Controls.PropertySheets;

#endregion

namespace AlmeLor.Client.Controls.Menus
{
    /// <summary>
    /// The constructor is private, so the only instance is the one handed out by Current.
    /// </summary>
    public class PhotoContextMenu : System.Windows.Forms.UserControl, IDropMenu
    {
        #region Variables Declaration

        /// <summary>
        /// Owns bitmapMenuExtender and is disposed in Dispose, which frees the extender with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Gardatra.Windows.Forms.ContextMenuEx menu;
        private System.Windows.Forms.MenuItem blankMenu;
        private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
        private System.Windows.Forms.MenuItem browseMenu;
        private System.Windows.Forms.MenuItem fullscreenMenu;
        private System.Windows.Forms.MenuItem emailMenu;
        private System.Windows.Forms.MenuItem clipboardMenu;
        private System.Windows.Forms.MenuItem requestMenu;
        private System.Windows.Forms.MenuItem sourceMenu;
        private System.Windows.Forms.MenuItem removeMenu;
        private System.Windows.Forms.MenuItem noActionMenu;
        private System.Windows.Forms.MenuItem blankMenu2;
        /// <summary>
        /// When set, every handler acts on this form's current photo instead of the main form's
        /// selection. SetHeaderInformation sets it and Popup clears it.
        /// </summary>
        private PictureViewForm pictureView;
        /// <summary>
        /// A cached "open with" menu for one file name. GetContextMenu reuses it while the name
        /// matches and disposes it when a different file is asked for.
        /// </summary>
        private Gardatra.Windows.Forms.FileAssociationContextMenu fileAssociationContextMenu;
        private System.Windows.Forms.MenuItem propertiesMenu;
        private System.Windows.Forms.MenuItem blankMenu3;
        private System.Windows.Forms.MenuItem postBlogMenu;
        private System.Windows.Forms.MenuItem newBlogMenu;
        private System.Windows.Forms.MenuItem blankMenu4;
        /// <summary>
        /// Maps each generated blog account MenuItem to its PhotoBlogAccount, so
        /// postPhotoBlog_Click can find the account from the clicked sender. It is cleared and
        /// refilled on every UpdateMenu.
        /// </summary>
        private Hashtable photoBlogAccounts = new Hashtable();
        private MenuItem licenseMenu;
        private MenuItem metadataMenu;
        private MenuItem repairMenu;
        private MenuItem repairPhotoMenu;
        private MenuItem repairEventMenu;
        /// <summary>
        /// The lazily built shared instance. Dispose resets it to null so that the next access to
        /// Current builds a fresh menu instead of returning a disposed one.
        /// </summary>
        private static PhotoContextMenu contextMenu;
        private MenuItem blankMenu5;

        #endregion

        #region Constructors
               
        /// <summary>
        /// Adding the control to the container ties its disposal to the container's disposal.
        /// </summary>
        private PhotoContextMenu(IContainer container)
        {
            if (container != null)
                container.Add(this);
            
            InitializeComponent();
        }
        
        #endregion

        #region Destructors

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the managed resources
            if(disposing && this.components != null)
                this.components.Dispose();
            
            // Clears the static reference so Current never hands out this disposed instance again.
            contextMenu = null;
            base.Dispose(disposing);
        }
        
        #endregion

		#region Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoContextMenu));
			this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
			this.browseMenu = new System.Windows.Forms.MenuItem();
			this.fullscreenMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.requestMenu = new System.Windows.Forms.MenuItem();
			this.repairMenu = new System.Windows.Forms.MenuItem();
			this.repairPhotoMenu = new System.Windows.Forms.MenuItem();
			this.repairEventMenu = new System.Windows.Forms.MenuItem();
			this.sourceMenu = new System.Windows.Forms.MenuItem();
			this.noActionMenu = new System.Windows.Forms.MenuItem();
			this.postBlogMenu = new System.Windows.Forms.MenuItem();
			this.newBlogMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu4 = new System.Windows.Forms.MenuItem();
			this.emailMenu = new System.Windows.Forms.MenuItem();
			this.clipboardMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu5 = new System.Windows.Forms.MenuItem();
			this.licenseMenu = new System.Windows.Forms.MenuItem();
			this.metadataMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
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
																				 this.requestMenu,
																				 this.repairMenu,
																				 this.sourceMenu,
																				 this.postBlogMenu,
																				 this.emailMenu,
																				 this.clipboardMenu,
																				 this.blankMenu5,
																				 this.licenseMenu,
																				 this.metadataMenu,
																				 this.blankMenu2,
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
			this.bitmapMenuExtender.SetBitmap(this.blankMenu, null);
			this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
			this.blankMenu.Index = 2;
			this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
			this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
			this.blankMenu.Text = resources.GetString("blankMenu.Text");
			this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
			// 
			// requestMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.requestMenu, ((System.Drawing.Bitmap)(resources.GetObject("requestMenu.Bitmap"))));
			this.requestMenu.Enabled = ((bool)(resources.GetObject("requestMenu.Enabled")));
			this.requestMenu.Index = 3;
			this.requestMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("requestMenu.Shortcut")));
			this.requestMenu.ShowShortcut = ((bool)(resources.GetObject("requestMenu.ShowShortcut")));
			this.requestMenu.Text = resources.GetString("requestMenu.Text");
			this.requestMenu.Visible = ((bool)(resources.GetObject("requestMenu.Visible")));
			this.requestMenu.Click += new System.EventHandler(this.requestMenu_Click);
			// 
			// repairMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.repairMenu, null);
			this.repairMenu.Enabled = ((bool)(resources.GetObject("repairMenu.Enabled")));
			this.repairMenu.Index = 4;
			this.repairMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.repairPhotoMenu,
																					   this.repairEventMenu});
			this.repairMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairMenu.Shortcut")));
			this.repairMenu.ShowShortcut = ((bool)(resources.GetObject("repairMenu.ShowShortcut")));
			this.repairMenu.Text = resources.GetString("repairMenu.Text");
			this.repairMenu.Visible = ((bool)(resources.GetObject("repairMenu.Visible")));
			// 
			// repairPhotoMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.repairPhotoMenu, null);
			this.repairPhotoMenu.Enabled = ((bool)(resources.GetObject("repairPhotoMenu.Enabled")));
			this.repairPhotoMenu.Index = 0;
			this.repairPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairPhotoMenu.Shortcut")));
			this.repairPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("repairPhotoMenu.ShowShortcut")));
			this.repairPhotoMenu.Text = resources.GetString("repairPhotoMenu.Text");
			this.repairPhotoMenu.Visible = ((bool)(resources.GetObject("repairPhotoMenu.Visible")));
			this.repairPhotoMenu.Click += new System.EventHandler(this.repairPhotoMenu_Click);
			// 
			// repairEventMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.repairEventMenu, null);
			this.repairEventMenu.Enabled = ((bool)(resources.GetObject("repairEventMenu.Enabled")));
			this.repairEventMenu.Index = 1;
			this.repairEventMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairEventMenu.Shortcut")));
			this.repairEventMenu.ShowShortcut = ((bool)(resources.GetObject("repairEventMenu.ShowShortcut")));
			this.repairEventMenu.Text = resources.GetString("repairEventMenu.Text");
			this.repairEventMenu.Visible = ((bool)(resources.GetObject("repairEventMenu.Visible")));
			this.repairEventMenu.Click += new System.EventHandler(this.repairEventMenu_Click);
			// 
			// sourceMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.sourceMenu, ((System.Drawing.Bitmap)(resources.GetObject("sourceMenu.Bitmap"))));
			this.sourceMenu.Enabled = ((bool)(resources.GetObject("sourceMenu.Enabled")));
			this.sourceMenu.Index = 5;
			this.sourceMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.noActionMenu});
			this.sourceMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sourceMenu.Shortcut")));
			this.sourceMenu.ShowShortcut = ((bool)(resources.GetObject("sourceMenu.ShowShortcut")));
			this.sourceMenu.Text = resources.GetString("sourceMenu.Text");
			this.sourceMenu.Visible = ((bool)(resources.GetObject("sourceMenu.Visible")));
			// 
			// noActionMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.noActionMenu, null);
			this.noActionMenu.Enabled = ((bool)(resources.GetObject("noActionMenu.Enabled")));
			this.noActionMenu.Index = 0;
			this.noActionMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("noActionMenu.Shortcut")));
			this.noActionMenu.ShowShortcut = ((bool)(resources.GetObject("noActionMenu.ShowShortcut")));
			this.noActionMenu.Text = resources.GetString("noActionMenu.Text");
			this.noActionMenu.Visible = ((bool)(resources.GetObject("noActionMenu.Visible")));
			// 
			// postBlogMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.postBlogMenu, ((System.Drawing.Bitmap)(resources.GetObject("postBlogMenu.Bitmap"))));
			this.postBlogMenu.Enabled = ((bool)(resources.GetObject("postBlogMenu.Enabled")));
			this.postBlogMenu.Index = 6;
			this.postBlogMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.newBlogMenu,
																						 this.blankMenu4});
			this.postBlogMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("postBlogMenu.Shortcut")));
			this.postBlogMenu.ShowShortcut = ((bool)(resources.GetObject("postBlogMenu.ShowShortcut")));
			this.postBlogMenu.Text = resources.GetString("postBlogMenu.Text");
			this.postBlogMenu.Visible = ((bool)(resources.GetObject("postBlogMenu.Visible")));
			// 
			// newBlogMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.newBlogMenu, null);
			this.newBlogMenu.Enabled = ((bool)(resources.GetObject("newBlogMenu.Enabled")));
			this.newBlogMenu.Index = 0;
			this.newBlogMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("newBlogMenu.Shortcut")));
			this.newBlogMenu.ShowShortcut = ((bool)(resources.GetObject("newBlogMenu.ShowShortcut")));
			this.newBlogMenu.Text = resources.GetString("newBlogMenu.Text");
			this.newBlogMenu.Visible = ((bool)(resources.GetObject("newBlogMenu.Visible")));
			this.newBlogMenu.Click += new System.EventHandler(this.newBlogMenu_Click);
			// 
			// blankMenu4
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu4, null);
			this.blankMenu4.Enabled = ((bool)(resources.GetObject("blankMenu4.Enabled")));
			this.blankMenu4.Index = 1;
			this.blankMenu4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu4.Shortcut")));
			this.blankMenu4.ShowShortcut = ((bool)(resources.GetObject("blankMenu4.ShowShortcut")));
			this.blankMenu4.Text = resources.GetString("blankMenu4.Text");
			this.blankMenu4.Visible = ((bool)(resources.GetObject("blankMenu4.Visible")));
			// 
			// emailMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.emailMenu, ((System.Drawing.Bitmap)(resources.GetObject("emailMenu.Bitmap"))));
			this.emailMenu.Enabled = ((bool)(resources.GetObject("emailMenu.Enabled")));
			this.emailMenu.Index = 7;
			this.emailMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("emailMenu.Shortcut")));
			this.emailMenu.ShowShortcut = ((bool)(resources.GetObject("emailMenu.ShowShortcut")));
			this.emailMenu.Text = resources.GetString("emailMenu.Text");
			this.emailMenu.Visible = ((bool)(resources.GetObject("emailMenu.Visible")));
			this.emailMenu.Click += new System.EventHandler(this.emailMenu_Click);
			// 
			// clipboardMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.clipboardMenu, null);
			this.clipboardMenu.Enabled = ((bool)(resources.GetObject("clipboardMenu.Enabled")));
			this.clipboardMenu.Index = 8;
			this.clipboardMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("clipboardMenu.Shortcut")));
			this.clipboardMenu.ShowShortcut = ((bool)(resources.GetObject("clipboardMenu.ShowShortcut")));
			this.clipboardMenu.Text = resources.GetString("clipboardMenu.Text");
			this.clipboardMenu.Visible = ((bool)(resources.GetObject("clipboardMenu.Visible")));
			this.clipboardMenu.Click += new System.EventHandler(this.clipboardMenu_Click);
			// 
			// blankMenu5
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu5, null);
			this.blankMenu5.Enabled = ((bool)(resources.GetObject("blankMenu5.Enabled")));
			this.blankMenu5.Index = 9;
			this.blankMenu5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu5.Shortcut")));
			this.blankMenu5.ShowShortcut = ((bool)(resources.GetObject("blankMenu5.ShowShortcut")));
			this.blankMenu5.Text = resources.GetString("blankMenu5.Text");
			this.blankMenu5.Visible = ((bool)(resources.GetObject("blankMenu5.Visible")));
			// 
			// licenseMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.licenseMenu, ((System.Drawing.Bitmap)(resources.GetObject("licenseMenu.Bitmap"))));
			this.licenseMenu.Enabled = ((bool)(resources.GetObject("licenseMenu.Enabled")));
			this.licenseMenu.Index = 10;
			this.licenseMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("licenseMenu.Shortcut")));
			this.licenseMenu.ShowShortcut = ((bool)(resources.GetObject("licenseMenu.ShowShortcut")));
			this.licenseMenu.Text = resources.GetString("licenseMenu.Text");
			this.licenseMenu.Visible = ((bool)(resources.GetObject("licenseMenu.Visible")));
			this.licenseMenu.Click += new System.EventHandler(this.licenseMenu_Click);
			// 
			// metadataMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.metadataMenu, ((System.Drawing.Bitmap)(resources.GetObject("metadataMenu.Bitmap"))));
			this.metadataMenu.Enabled = ((bool)(resources.GetObject("metadataMenu.Enabled")));
			this.metadataMenu.Index = 11;
			this.metadataMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("metadataMenu.Shortcut")));
			this.metadataMenu.ShowShortcut = ((bool)(resources.GetObject("metadataMenu.ShowShortcut")));
			this.metadataMenu.Text = resources.GetString("metadataMenu.Text");
			this.metadataMenu.Visible = ((bool)(resources.GetObject("metadataMenu.Visible")));
			this.metadataMenu.Click += new System.EventHandler(this.metadataMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, null);
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 12;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// removeMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.removeMenu, ((System.Drawing.Bitmap)(resources.GetObject("removeMenu.Bitmap"))));
			this.removeMenu.Enabled = ((bool)(resources.GetObject("removeMenu.Enabled")));
			this.removeMenu.Index = 13;
			this.removeMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeMenu.Shortcut")));
			this.removeMenu.ShowShortcut = ((bool)(resources.GetObject("removeMenu.ShowShortcut")));
			this.removeMenu.Text = resources.GetString("removeMenu.Text");
			this.removeMenu.Visible = ((bool)(resources.GetObject("removeMenu.Visible")));
			this.removeMenu.Click += new System.EventHandler(this.removeMenu_Click);
			// 
			// blankMenu3
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu3, null);
			this.blankMenu3.Enabled = ((bool)(resources.GetObject("blankMenu3.Enabled")));
			this.blankMenu3.Index = 14;
			this.blankMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu3.Shortcut")));
			this.blankMenu3.ShowShortcut = ((bool)(resources.GetObject("blankMenu3.ShowShortcut")));
			this.blankMenu3.Text = resources.GetString("blankMenu3.Text");
			this.blankMenu3.Visible = ((bool)(resources.GetObject("blankMenu3.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, null);
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 15;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// PhotoContextMenu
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
			this.Name = "PhotoContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion
        
        #region Photo Context Methods

        /// <summary>
        /// On first use, creates the instance inside the main form's component container, so the
        /// menu is disposed together with the main form.
        /// </summary>
        public static PhotoContextMenu Current
        {
            get
            {
                if (contextMenu == null)
                    contextMenu = new PhotoContextMenu(EntryPoint.MainForm.Components);
                
                return contextMenu;
            }
        }

        /// <summary>
        /// The literal 0 converts to ContextMenuOptions and means no option flags.
        /// </summary>
        public static void Show(Control control, Point location)
        {
            Current.Popup(control, location, 0);
        }

        public void Popup(Control control, Point location, ContextMenuOptions options)
        {
            // Clearing pictureView makes ParentWindow resolve through the menu's SourceControl.
            // menu_Popup, hooked to the menu's Popup event, then sets up the items for the main
            // form's selection.
            this.pictureView = null;
            menu.Show(control, location, options);
        }

        /// <summary>
        /// pictureView must be assigned before UpdateMenu, so that the menu state reflects the
        /// form's current photo. The header then receives those already updated items.
        /// </summary>
        public void SetHeaderInformation(PictureViewForm newPictureView, TasksHeaderControl viewHeader)
        {
            // A disposed singleton is not touched; Current will build a new one on its next
            // access.
            if (IsDisposed)
                return;

            pictureView = newPictureView;
            UpdateMenu();

            // Reached only if ParentWindow did not resolve to a PictureViewForm, which guards the
            // casts and the CurrentPhoto use below.
            if (!IsPictureView)
                throw new InvalidOperationException();

            Photo photo = newPictureView.CurrentPhoto;
            
            // The index is zero-based, so it is shown plus one. For example, index 4 in a
            // container of 12 photos gives the arguments name, 5, 12.
            viewHeader.Title = string.Format(CultureInfo.CurrentUICulture, 
                Messages.Message[ResPictureView.PhotoTitle],
                newPictureView.PhotoContainer.Name, 
                newPictureView.CurrentPhotoIndex + 1, newPictureView.PhotoContainer.PhotoCount);
            viewHeader.Description = PhotoHelper.GetDescription(photo);
            // The header's extra menu is this same shared instance, so its items share state with
            // the task links.
            viewHeader.MoreTasksMenu = Current;
            viewHeader.BitmapMenuExtender = bitmapMenuExtender;

            // The tasks are the menu's own MenuItem objects, whose Visible and Enabled flags
            // UpdateMenu has just set.
            viewHeader.Tasks.Add(requestMenu);
            viewHeader.Tasks.Add(sourceMenu);
            viewHeader.Tasks.Add(repairMenu);
            viewHeader.Tasks.Add(postBlogMenu);
            viewHeader.Tasks.Add(emailMenu);
            viewHeader.Tasks.Add(clipboardMenu);
            viewHeader.Tasks.Add(licenseMenu);
            viewHeader.Tasks.Add(metadataMenu);

            viewHeader.Details.Add(Messages.Message[ResPhotoProperties.VisibleDetailName],
                UIHelper.GetBoolText(photo.Visible));

            // The locally shared row is added only when the current user is the photo's author.
            if (photo.Author.IsCurrentUser)
                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.LocallySharedDetailName],
                    UIHelper.GetBoolText(photo.IsLocallyShared));

            // The EXIF rows need the display image file. Any exception while reading it is
            // swallowed, so an unreadable file just leaves out the camera, license and source
            // document rows. The finally block still disposes the image.
            if (photo.IsDisplayAvailable)
            {
                ImageStorage image = null;

                try
                {
                    image = ImageStorage.FromFile(photo.DisplayFilePath);
                    ExifPropertyCollection properties = image.ExifProperties;

                    Camera camera = Camera.FromExifProperties(properties);

                    if (camera != null)
                    {
                        // Replaces the camera with a friendly name version. If it has no
                        // manufacturer, only the model is shown.
                        camera = PhotoHelper.GetCameraFriendlyName(camera);

                        if (camera.Manufacturer != null)
                            viewHeader.Details.Add(Messages.Message[ResPhotoProperties.CameraDetailName],
                                camera.Manufacturer + " " + camera.Model);
                        else
                            viewHeader.Details.Add(Messages.Message[ResPhotoProperties.CameraDetailName],
                                camera.Model);
                    }

                    if (properties.Contains(IfdPropertyTag.Xmp))
                    {
                        // The XMP packet is read as an XmlDocument; the license row is added only
                        // when a Creative Commons license can be parsed from it.
                        XmlDocument xmp = ((IfdProperty)properties[IfdPropertyTag.Xmp]).Value as XmlDocument;
                        CreativeCommonsLicense license = CreativeCommonsLicense.FromXmp(xmp);

                        if (license != null)
                            viewHeader.Details.Add(new LicenseDetail(Messages.Message[ResPhotoProperties.LicenseDetailName],
                                license));
                    }

                    if (properties.Contains(IfdPropertyTag.DocumentName))
                    {
                        // A DocumentName value that is not a string is treated as empty, which
                        // suppresses the row.
                        string source = ((IfdProperty)properties[IfdPropertyTag.DocumentName]).Value as string;

                        if (source == null)
                            source = String.Empty;

                        if (photo.IsSourceAvailable)
                        {
                            // Hides the document name when it repeats the source file's name, with
                            // or without extension, ignoring case. For example, source
                            // "C:\x\IMG_7.CR2" and DocumentName "img_7" gives null, so no row.
                            if (String.Compare(source, Path.GetFileNameWithoutExtension(photo.SourceFilePath), true, CultureInfo.CurrentUICulture) == 0 ||
                                String.Compare(source, Path.GetFileName(photo.SourceFilePath), true, CultureInfo.CurrentUICulture) == 0)
                                source = null;
                        }

                        // Only a non-empty name is shown, with its first letter in title case.
                        if (source != null && source.Length != 0)
                            viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceDocumentDetailName],
                                StringUtility.ToFirstLetterTitleCase(source));
                    }
                }
                catch
                {}
                finally
                {
                    if (image != null)
                        image.Dispose();
                }
            }

            // Source availability has three states: available (plus file name and format rows),
            // downloading, or unavailable.
            if (photo.IsSourceAvailable)
            {
                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceAvailableDetailName],
                    Messages.Message[LoadState.Available]);

                // The file name is lowercased first, so "IMG_7.CR2" is shown as "Img_7.cr2".
                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceFileDetailName],
                    StringUtility.ToFirstLetterTitleCase(Path.GetFileName(photo.SourceFilePath).ToLower()));

                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceFormatDetailName],
                    StringUtility.ToFirstLetterTitleCase(photo.SourceImageFormat.Description));
            }
            else if (photo.IsSourceDownloading)
                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceAvailableDetailName],
                    Messages.Message[LoadState.Downloading]);
            else
                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceAvailableDetailName],
                    Messages.Message[LoadState.Unavailable]);
            
            // The source counts as shared exactly when the PrivateSource flag is not set on the
            // submission.
            viewHeader.Details.Add(Messages.Message[ResPhotoProperties.SourceSharedDetailName],
                UIHelper.GetBoolText((photo.Submission.Flags & SubmissionFlags.PrivateSource) != SubmissionFlags.PrivateSource));

            // The watermark row appears only when a display image exists.
            if (photo.IsDisplayAvailable)
                viewHeader.Details.Add(Messages.Message[ResPhotoProperties.WatermarkDetailName],
                    UIHelper.GetBoolText(photo.HasWatermark));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolves to the picture view if one is set, otherwise to the form that holds the control
        /// the menu was opened over.
        /// </summary>
        private Form ParentWindow
        {
            get
            {
                if (pictureView != null)
                    return pictureView;

                return menu.SourceControl.FindForm();
            }
        }

        /// <summary>
        /// This test decides, for every selection-based member, whether to read the picture view or
        /// the main form.
        /// </summary>
        private bool IsPictureView
        {
            get { return ParentWindow is PictureViewForm; }
        }

        /// <summary>
        /// The photo container being browsed: the picture view's container, or the one selected in
        /// the main form's tree.
        /// </summary>
        private IPhotoContainer SelectedContainer
        {
            get
            {
                if (IsPictureView)
                {
                    PictureViewForm form = (PictureViewForm)ParentWindow;
                    return form.PhotoContainer;
                }
                else
                    return EntryPoint.MainForm.SelectedTree.SelectedPhotoContainer;
            }
        }

        /// <summary>
        /// In the main form, returns the first selected photo only if the photo view has focus, a
        /// container is selected and at least one item is selected. Otherwise, or when that item's
        /// Tag is not a Photo, it returns null.
        /// </summary>
        private Photo FirstPhoto
        {
            get
            {
                if (IsPictureView)
                {
                    PictureViewForm form = (PictureViewForm)ParentWindow;
                    return form.CurrentPhoto;
                }
                else
                {
                    MainForm mainForm = EntryPoint.MainForm;
                    SubmissionTreeView submitTree = mainForm.SelectedTree;
                    PhotoView photoView = mainForm.PhotoView;

                    if (photoView.Focused && submitTree.SelectedPhotoContainer != null && photoView.SelectedItems.Count > 0)
                        return photoView.SelectedItems[0].Tag as Photo;
                }

                return null;
            }
        }
        #endregion

        #region Menu Handlers

        /// <summary>
        /// The items are copied to an array first, because removing them while iterating the live
        /// collection would disturb the enumeration. The fixed "new blog" item and its separator
        /// are kept; the generated account items are disposed.
        /// </summary>
        private void ClearPostPhotoBlogMenu()
        {
            // remove existing settings
            MenuItem[] items = new MenuItem[postBlogMenu.MenuItems.Count];
            postBlogMenu.MenuItems.CopyTo(items,0);

            foreach (MenuItem item in items)
            {
                if (item != newBlogMenu && item != blankMenu4)
                {
                    postBlogMenu.MenuItems.Remove(item);
                    item.Dispose();
                }
            }

            photoBlogAccounts.Clear();
        }

        /// <summary>
        /// Adds one item per configured account, titled from the account login and service name,
        /// all sharing one click handler. This must follow ClearPostPhotoBlogMenu, or old items
        /// would pile up and the lookup table would hold stale entries.
        /// </summary>
        private void BuildPostPhotoBlogMenu()
        {
            // add photo blog accounts
            PhotoBlogAccount[] accounts = Settings.Handler.GetBlogAccounts();

            foreach (PhotoBlogAccount account in accounts)
            {
                string title = string.Format(Messages.Message[ResMainWindow.PhotoBlogAccountName],
                    account.Login, account.Service.Name);
                MenuItem menuItem = new MenuItem(title, new EventHandler(postPhotoBlog_Click));
                postBlogMenu.MenuItems.Add(menuItem);
                bitmapMenuExtender.SetBitmap(menuItem, null);
                photoBlogAccounts.Add(menuItem, account);
            }

            // The separator after the "new blog" item shows only when at least one account item
            // follows it.
            blankMenu4.Visible = accounts.Length != 0;
        }
        
        /// <summary>
        /// Removes and disposes every "open with" entry copied in earlier, keeping only the
        /// placeholder noActionMenu.
        /// </summary>
        private void ClearPhotoOpenMenu()
        {
            // remove existing settings
            MenuItem[] items = new MenuItem[sourceMenu.MenuItems.Count];
            sourceMenu.MenuItems.CopyTo(items,0);

            for (int i = 0; i < items.Length; i += 1)
            {
                MenuItem item = items[i];
                
                if (item != noActionMenu)
                {                      
                    sourceMenu.MenuItems.Remove(item);
                    item.Dispose();
                }
            }
        } 

        /// <summary>
        /// Picture view gives exactly the current photo. The main form gives the selected items
        /// whose Tag is a Photo, but only while the photo view has focus and a container is
        /// selected. Otherwise the collection is empty.
        /// </summary>
        private PhotoCollection GetSelectedPhotos()
        {
            ArrayList items = new ArrayList();
            
            if (IsPictureView)
            {
                PictureViewForm form = (PictureViewForm)ParentWindow;
                items.Add(form.CurrentPhoto);
            }
            else
            {
                MainForm mainForm = EntryPoint.MainForm;
                SubmissionTreeView submitTree = mainForm.SelectedTree;
                PhotoView photoView = mainForm.PhotoView;
                
                if (photoView.Focused && submitTree.SelectedPhotoContainer != null)
                {
                    foreach (PictureViewItem item in photoView.SelectedItems)
                    {
                        Photo photo = item.Tag as Photo;
                        
                        if (photo != null)
                            items.Add(photo);
                    }
                }
            }

            return new PhotoCollection(items);
        }

        /// <summary>
        /// Recomputes every item from the selection: the single, multiple and empty cases set the
        /// source, repair and request items, and a final block enables the per-photo actions.
        /// </summary>
        private void UpdateMenu()
        {
            PhotoCollection photos = GetSelectedPhotos();
            bool hasOne = photos.Count >= 1;
            bool imageAvailable = false;
            bool isAuthor = false;

			// Browse is hidden inside a picture view. There, fullscreen is the default item; in
			// the main form, the DefaultBrowseFullscreen setting picks which of the two is the
			// default.
			browseMenu.Visible = !IsPictureView;
            browseMenu.Enabled = hasOne;
            fullscreenMenu.Enabled = hasOne;

            bool browseFullscreen = PhotoContainerHelper.DefaultBrowseFullscreen;
            browseMenu.DefaultItem = !IsPictureView && !browseFullscreen;
            fullscreenMenu.DefaultItem = IsPictureView ? true : browseFullscreen;

            // Both start disabled, so a branch that does not set them leaves them off.
            // postBlogMenu is set again at the end whenever photos are selected.
            postBlogMenu.Enabled = false;
            requestMenu.Enabled = false;
            ClearPostPhotoBlogMenu();
            BuildPostPhotoBlogMenu();

            if (photos.Count == 1)
            {
                Photo photo = (Photo)photos.First;
                isAuthor = photo.Author.IsCurrentUser;
                imageAvailable = photo.IsDisplayAvailable;
                string sourceFile = null;
                bool referenced = false;
                bool available = false;
                bool downloading = false;
                bool valid = false;

                if (photo.IsSourceAvailable)
                {
                    sourceFile = photo.SourceFilePath;
                    available = true;
                    valid = photo.IsSourceValid;
                }
                else
                {
                    referenced = photo.IsSourceReferenced;
                    downloading = photo.IsSourceDownloading;
                }

                sourceMenu.Visible = false;
                ClearPhotoOpenMenu();
                // Open-with shows when the source file is present and the photo is either public
                // (no PrivateSource flag) or locally shared.
                sourceMenu.Visible = available && ((photo.Submission.Flags & SubmissionFlags.PrivateSource) == 0 || photo.IsLocallyShared);
                // referenced is read only in the branch where the source is missing, so it stays
                // false whenever the source is available. As a result, repair shows only for a
                // missing, referenced, locally shared source.
                repairMenu.Visible = referenced && photo.IsLocallyShared && (!available || !valid);
                // Request takes the slot only when neither open-with nor repair is shown.
                requestMenu.Visible = !sourceMenu.Visible && !repairMenu.Visible;
                // Request is possible for a displayable photo whose source is neither present nor
                // downloading, and which is locally shared or public.
                requestMenu.Enabled = photo.IsDisplayAvailable && !available && !downloading &&
                    (photo.IsLocallyShared || (photo.Submission.Flags & SubmissionFlags.PrivateSource) == 0);

                if (sourceMenu.Visible)
                {
                    // The local menu hides the field of the same name. The association entries are
                    // copied into the submenu, and the placeholder shows only when there is
                    // nothing to open with.
                    FileAssociationContextMenu menu = GetContextMenu(sourceFile);
                    
                    if (menu != null)
                        menu.CopyTo(sourceMenu, -1, false, bitmapMenuExtender);

                    noActionMenu.Visible = fileAssociationContextMenu == null || fileAssociationContextMenu.FileAssociations.Count == 0;
                }
            }
            else if (photos.Count > 1)
            {
                // isAuthor and imageAvailable start true and drop to false on the first photo that
                // disproves them; anyRequest turns true on the first candidate.
                bool anyRequest = false;
                isAuthor = true;
                imageAvailable = true;

                foreach (Photo photo in photos)
                {
                    if (photo.IsDisplayAvailable)
                    {
                        // In a multi-photo selection, a request is possible for a displayable
                        // photo whose source is neither present nor downloading, and which
                        // is public or locally shared.
                        if (!photo.IsSourceAvailable && !photo.IsSourceDownloading &&
                            (photo.IsLocallyShared || (photo.Submission.Flags & SubmissionFlags.PrivateSource) != SubmissionFlags.PrivateSource))
                            anyRequest = true;
                    }
                    else
                        imageAvailable = false;

                    if (!photo.Author.IsCurrentUser)
                        isAuthor = false;

                    // Stops early once all three flags have reached values that no later photo
                    // could change.
                    if (anyRequest && !imageAvailable && !isAuthor)
                        break;
                }
                
                sourceMenu.Visible = false;
                repairMenu.Visible = false;
                requestMenu.Visible = true;
                requestMenu.Enabled = anyRequest; 
            }
            else
            {
                // With nothing selected, request stays visible but disabled, and the source items
                // are hidden.
                requestMenu.Visible = true;
                requestMenu.Enabled = false;
                sourceMenu.Visible = false;
                repairMenu.Visible = false;
            }

            if (photos.Count == 0)
            {
				clipboardMenu.Enabled = false;
				emailMenu.Enabled = false;
				removeMenu.Enabled = false;
                propertiesMenu.Enabled = false;
                licenseMenu.Enabled = false;
                metadataMenu.Enabled = false;
            }
            else
            {
                // Properties, clipboard, license and metadata need exactly one photo. Email and
                // blog accept several. Delete needs every selected photo to be authored by the
                // current user.
                bool hasOnePhoto = photos.Count == 1;
                propertiesMenu.Enabled = hasOnePhoto;
				clipboardMenu.Enabled = imageAvailable && hasOnePhoto;
                licenseMenu.Enabled = imageAvailable && hasOnePhoto;
                metadataMenu.Enabled = imageAvailable && hasOnePhoto;
                emailMenu.Enabled = imageAvailable && hasOne;
                postBlogMenu.Enabled = imageAvailable && hasOne;
                removeMenu.Enabled = isAuthor;
            }
        }

        /// <summary>
        /// Runs as the menu opens, so its items always match the current selection.
        /// </summary>
        private void menu_Popup(object sender, EventArgs e)
        {
            UpdateMenu();
        }

        /// <summary>
        /// The last argument chooses windowed (false) or fullscreen (true) browsing, starting at
        /// FirstPhoto.
        /// </summary>
        private void browseMenu_Click(object sender, System.EventArgs e)
        {
            PhotoContainerHelper.BrowseContainer(SelectedContainer, FirstPhoto, false);
        }

        private void fullscreenMenu_Click(object sender, System.EventArgs e)
        {
            PhotoContainerHelper.BrowseContainer(SelectedContainer, FirstPhoto, true);
        }

        private void emailMenu_Click(object sender, System.EventArgs e)
        {
            PhotoHelper.SendPhotosByEmail(ParentWindow, GetSelectedPhotos());
        }

        private void clipboardMenu_Click(object sender, System.EventArgs e)
        {
            PhotoHelper.CopyPhotoToClipboard(ParentWindow, FirstPhoto);
        }

        /// <summary>
        /// The approved and denied results are received but not used here.
        /// </summary>
        private void requestMenu_Click(object sender, System.EventArgs e)
        {
            bool approved;
            bool denied;
            
            PhotoHelper.DownloadPhotosSource(GetSelectedPhotos(), out approved, out denied);
        }
        
        private void removeMenu_Click(object sender, System.EventArgs e)
        {
            PhotoHelper.DeletePhotos(GetSelectedPhotos());
        }
                
        /// <summary>
        /// Reuses the cached menu when the file name matches, ignoring case. Otherwise it disposes
        /// the old one and builds a new one from the file's image associations, or caches null when
        /// there are none. For example, asking twice for "a.JPG" and then "A.jpg" builds the menu
        /// once.
        /// </summary>
        private FileAssociationContextMenu GetContextMenu(string fileName)
        {
            if (fileAssociationContextMenu == null || String.Compare(fileAssociationContextMenu.FileName, fileName, true) != 0)
            {
                if (fileAssociationContextMenu != null)
                    fileAssociationContextMenu.Dispose();

                Gardatra.Configuration.FileAssociationCollection associations = ImageFileAssociations.FromFile(fileName);
                
                if (associations != null)
                    fileAssociationContextMenu = new FileAssociationContextMenu(fileName, associations);
                else
                    fileAssociationContextMenu = null;
            }

            return fileAssociationContextMenu;
        }

        private void propertiesMenu_Click(object sender, EventArgs e)
        {
            PhotoHelper.DisplayPhotoProperties(ParentWindow, this.FirstPhoto);
        }

        private void newBlogMenu_Click(object sender, EventArgs e)
        {
            // A null account means the user is posting to a new blog rather than an existing
            // account.
            PhotoHelper.PostPhotosToBlog(this.ParentWindow, null, GetSelectedPhotos());
        }

        private void postPhotoBlog_Click(object sender, EventArgs e)
        {
            // The sender is the clicked account item, registered as a key by
            // BuildPostPhotoBlogMenu.
            PhotoBlogAccount account = (PhotoBlogAccount)photoBlogAccounts[sender];
            PhotoHelper.PostPhotosToBlog(this.ParentWindow, account, GetSelectedPhotos());
        }

        private void licenseMenu_Click(object sender, EventArgs e)
        {
            // Opens the photo's properties directly on the license sheet; the metadata and repair
            // handlers follow the same pattern with their own sheets.
            PhotoHelper.DisplayPhotoProperties(this.ParentWindow, this.FirstPhoto,
                typeof(LicensePropertySheet));
        }

        private void metadataMenu_Click(object sender, EventArgs e)
        {
            PhotoHelper.DisplayPhotoProperties(this.ParentWindow, this.FirstPhoto,
                typeof(MetadataPropertySheet));
        }

        private void repairPhotoMenu_Click(object sender, System.EventArgs e)
        {
            PhotoHelper.DisplayPhotoProperties(ParentWindow, FirstPhoto, typeof(PhotoSourcePropertySheet));
        }

        private void repairEventMenu_Click(object sender, System.EventArgs e)
        {
            // Opens the properties of the submission that owns the first photo, on the
            // EditableSubmissionCollection page.
            PhotoContainerHelper.DisplayPhotoContainerProperties(ParentWindow, FirstPhoto.Submission, typeof(EditableSubmissionCollection));
        }
        #endregion
    }
}
