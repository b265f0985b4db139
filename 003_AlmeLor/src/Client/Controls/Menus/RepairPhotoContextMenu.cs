/*
 * Offers repair actions for a photo whose source is referenced but not available. The caller
 * passes the photo to Show or Popup, which stores it in activePhoto before opening the menu; the
 * popup handler and both click handlers then use that stored photo. On popup, one item is enabled
 * for the active photo alone, and the other is enabled when some other photo in the main photo
 * view needs the same repair. Like the group menu, one instance is created lazily by Current and
 * dropped on Dispose.
 */
using AlmeLor.PhotoSharing.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms;

using AlmeLor.Client.Controls.Pages;
using AlmeLor.Client.Helpers;
using AlmeLor.Data;

namespace AlmeLor.Client.Controls.Menus
{
    public class RepairPhotoContextMenu : UserControl
    {
        private ContextMenu menu;
        private MenuItem repairPhotoMenu;
        private MenuItem repairEventMenu;

        private BitmapMenuExtender bitmapMenuExtender;
        private System.ComponentModel.IContainer components;

        private static RepairPhotoContextMenu contextMenu;
        /// <summary>
        /// The photo from the latest Popup call; the popup and click handlers read it, and Dispose
        /// clears it.
        /// </summary>
        private Photo activePhoto;

        private RepairPhotoContextMenu(IContainer containter)
        {
            if (containter != null)
            {
                containter.Add(this);
            }

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            this.activePhoto = null;
            // Resets the shared field so that Current creates a new menu after this one is
            // disposed.
            contextMenu = null;
            base.Dispose(disposing);
        }

        public static RepairPhotoContextMenu Current
        {
            get
            {
                if (contextMenu == null)
                {
                    contextMenu = new RepairPhotoContextMenu(EntryPoint.MainForm.Components);
                }
                return contextMenu;
            }
        }

        public static void Show(Control control, Point location, Photo activePhoto)
        {
            RepairPhotoContextMenu.Current.Popup(control, location, activePhoto);
        }

        public void Popup(Control control, Point location, Photo photo)
        {
            // Must be assigned before Show, because showing the menu raises Popup, whose handler
            // reads activePhoto.
            this.activePhoto = photo;
            menu.Show(control, location);
        }

        private void menu_Popup(object sender, EventArgs e)
        {
            MainForm mainForm = EntryPoint.MainForm;
            SubmissionTreeView tree = mainForm.SelectedTree;
            PhotoView photoView = mainForm.PhotoView;

            // Enabled only when the photo names a source that cannot currently be reached.
            this.repairPhotoMenu.Enabled = activePhoto.IsSourceReferenced && !activePhoto.IsSourceAvailable;
            // Starts disabled and stays so when the tree has no selected submission. Otherwise the
            // loop stops at the first other photo with a referenced but unavailable source; with
            // items A (active, missing), B (fine) and C (missing), it enables at C.
            this.repairEventMenu.Enabled = false;
            Submission selectedPhotoContainer = tree.SelectedSubmission;
            if (selectedPhotoContainer != null)
            {
                foreach (PictureViewItem view in photoView.Items)
                {
                    Photo photo = view.Tag as Photo;
                    if (photo != activePhoto && photo.IsSourceReferenced && !photo.IsSourceAvailable)
                    {
                        this.repairEventMenu.Enabled = true;
                        break;
                    }
                }
            }
        }

        private void repairPhotoMenu_Click(object sender, EventArgs e)
        {
            // Opens the active photo's properties directly on the PhotoSourcePropertySheet page.
            PhotoHelper.DisplayPhotoProperties(EntryPoint.MainForm, activePhoto, typeof(Client.Controls.PropertySheets.PhotoSourcePropertySheet));
        }

        private void repairEventMenu_Click(object sender, EventArgs e)
        {
            // Opens the active photo's submission properties on the
            // EditableSubmissionPropertySheet page.
            PhotoContainerHelper.DisplayPhotoContainerProperties(EntryPoint.MainForm, activePhoto.Submission, typeof(Client.Controls.PropertySheets.EditableSubmissionPropertySheet));
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RepairPhotoContextMenu));
            this.menu = new System.Windows.Forms.ContextMenu();
            this.repairPhotoMenu = new System.Windows.Forms.MenuItem();
            this.repairEventMenu = new System.Windows.Forms.MenuItem();
            this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
            // 
            // menu
            // 
            this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.repairPhotoMenu,
                                                                                 this.repairEventMenu});
            this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
            this.menu.Popup += new System.EventHandler(this.menu_Popup);
            // 
            // repairPhotoMenu
            // 
            this.bitmapMenuExtender.SetBitmap(this.repairPhotoMenu, global::AlmeLor.Client.Resource.Images.Play_PlayIcon12x12);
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
            this.bitmapMenuExtender.SetBitmap(this.repairEventMenu, global::AlmeLor.Client.Resource.Images.Play_PlayIcon12x12);
            this.repairEventMenu.Enabled = ((bool)(resources.GetObject("repairEventMenu.Enabled")));
            this.repairEventMenu.Index = 1;
            this.repairEventMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairEventMenu.Shortcut")));
            this.repairEventMenu.ShowShortcut = ((bool)(resources.GetObject("repairEventMenu.ShowShortcut")));
            this.repairEventMenu.Text = resources.GetString("repairEventMenu.Text");
            this.repairEventMenu.Visible = ((bool)(resources.GetObject("repairEventMenu.Visible")));
            this.repairEventMenu.Click += new System.EventHandler(this.repairEventMenu_Click);
            // 
            // $this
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
            this.Name = "RepairPhotoContextMenu";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }
        #endregion
    }
}
