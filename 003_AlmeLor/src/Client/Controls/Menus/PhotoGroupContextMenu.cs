/*
 * Provides one shared context menu for the photo container group selected in the main form's tree,
 * and fills the task header with that group's details. Current creates the instance on first use
 * and adds it to the main form's component container; Dispose clears the static field so a later
 * Current builds a fresh one. SetHeaderInformation fills a TasksHeaderControl and makes this same
 * instance the header's more-tasks menu. Every handler reads the tree's selection at the moment it
 * runs, so menu state and actions follow the current selection rather than any stored group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.Menus
{
    public class PhotoGroupContextMenu : UserControl, IDropMenu
    {
        private System.ComponentModel.IContainer components;

        private ContextMenuEx menu;

        private BitmapMenuExtender bitmapMenuExtender;
        private MenuItem markAsSeenMenu;
        private MenuItem blankMenu1;
        private MenuItem propertiesMenu;

		/// <summary>
		/// Holds the single instance; it is null until Current is first read and is set back to
		/// null by Dispose.
		/// </summary>
		private static PhotoGroupContextMenu contextMenu;

		/// <summary>
		/// Private, so instances come only from Current; adding itself to the given container ties
		/// its disposal to that container's disposal.
		/// </summary>
		private PhotoGroupContextMenu(IContainer containter)
		{
            if (containter != null)
            {
                containter.Add(this);
            }

			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            // Cleared outside the disposing check so that, whichever path disposes the control,
            // the next Current call builds a new menu instead of returning a disposed one.
            contextMenu = null;
            base.Dispose(disposing);
		}

        public static PhotoGroupContextMenu Current
        {
            get
            {
                if (contextMenu == null)
                {
                    contextMenu = new PhotoGroupContextMenu(EntryPoint.MainForm.Components);
                }
                return contextMenu;
            }
        }

        public static void Show(Control control, Point location)
        {
            PhotoGroupContextMenu.Current.Popup(control, location, ContextMenuOptions.None);
        }

		public void Popup(Control control, Point location, ContextMenuOptions options)
		{
			menu.Show(control, location, options);
		}

        /// <summary>
        /// Returns false and leaves headerView unchanged when this menu is disposed or the tree has
        /// no selected group; otherwise it fills every header field and returns true.
        /// </summary>
        public bool SetHeaderInformation(TasksHeaderControl headerView)
        {
            if (IsDisposed)
            {
                return false;
            }

            MainForm mainForm = EntryPoint.MainForm;
            SubmissionTreeView treeView = mainForm.SelectedTree;
            IPhotoContainerGroup selectedPhotoView = treeView.SelectedPhotoContainerGroup;
            if (selectedPhotoView == null)
            {
                return false;
            }

            headerView.Title = PhotoContainerGroupHelper.GetTitle(selectedPhotoView);
            headerView.Description = PhotoContainerGroupHelper.GetDescription(selectedPhotoView);
            // The header's more-tasks menu is the shared instance, so it shows the same items as a
            // right-click on the group.
            headerView.MoreTasksMenu = PhotoGroupContextMenu.Current;
            // A PhotoContainerTree gets the Year image; any other group type gets the Month image.
            if (selectedPhotoView is PhotoContainerTree)
            {
                headerView.Image = mainForm.GetHeaderImage(HeaderImage.Year);
            }
            else
            {
                headerView.Image = mainForm.GetHeaderImage(HeaderImage.Month);
            }

            // Owner wins over Authors. With no owner, one author shows that author's name; two or
            // more show the first name with the TooManyItems text appended before title-casing, so
            // three authors show only the first name plus that suffix. A null or empty Authors
            // array adds no author row.
            if (selectedPhotoView.Owner != null)
            {
                headerView.Details.Add(Messages.Message[ResContainerGroupProperties.AuthorsDetailName], StringUtility.ToFirstLetterTitleCase(selectedPhotoView.Owner.DisplayName));
            }
            else if (selectedPhotoView.Authors != null)
            {
                // Display the submitter's display name
                if (selectedPhotoView.Authors.Length == 1)
                {
                    headerView.Details.Add(Messages.Message[ResContainerGroupProperties.AuthorsDetailName], StringUtility.ToFirstLetterTitleCase(selectedPhotoView.Authors[0].DisplayName));
                }
                else if (selectedPhotoView.Authors.Length > 0)
                {
                    headerView.Details.Add(Messages.Message[ResContainerGroupProperties.AuthorsDetailName], StringUtility.ToFirstLetterTitleCase(selectedPhotoView.Authors[0].DisplayName + Messages.Message[ResList.TooManyItems]));
                }
            }

            // The container summary feeds the Events rows and the photo summary feeds the Photos
            // rows.
            VisibilitySummary photoSetSummary = selectedPhotoView.GetPhotoContainerSummary();
            VisibilitySummary summary = selectedPhotoView.GetPhotoSummary();

            headerView.Details.Add(Messages.Message[ResContainerGroupProperties.EventsDetailName], photoSetSummary.TotalCount.ToString(CultureInfo.CurrentUICulture));
            headerView.Details.Add(Messages.Message[ResContainerGroupProperties.PhotosDetailName], summary.TotalCount.ToString(CultureInfo.CurrentUICulture));
            // Hidden-count rows appear only when the count is nonzero, so a group with nothing
            // hidden shows just the totals.
            if (photoSetSummary.HiddenCount != 0)
            {
                headerView.Details.Add(Messages.Message[ResContainerGroupProperties.HiddenEventsDetailName], photoSetSummary.HiddenCount.ToString(CultureInfo.CurrentUICulture));
            }
            if (summary.HiddenCount != 0)
            {
                headerView.Details.Add(Messages.Message[ResContainerGroupProperties.HiddenPhotosDetailName], summary.HiddenCount.ToString(CultureInfo.CurrentUICulture));
            }

            // Seen and Loaded are turned into display text by UIHelper.GetBoolText rather than
            // shown as raw booleans.
            headerView.Details.Add(Messages.Message[ResContainerGroupProperties.SeenDetailName], UIHelper.GetBoolText(selectedPhotoView.Seen));
            headerView.Details.Add(Messages.Message[ResContainerGroupProperties.AvailableDetailName], UIHelper.GetBoolText(selectedPhotoView.Loaded));


            return true;
        }

        private void UpdateMenu()
        {
            MainForm mainForm = EntryPoint.MainForm;
            SubmissionTreeView tree = mainForm.SelectedTree;
            IPhotoContainerGroup selectedPhotoView = tree.SelectedPhotoContainerGroup;
          
            // Enabled only when a group is selected and it is not yet seen, so the item is greyed
            // out both with no selection and after marking.
            this.markAsSeenMenu.Enabled = selectedPhotoView != null && !selectedPhotoView.Seen;
        }

        /// <summary>
        /// Runs each time the menu opens, replacing the Enabled value the designer loaded from
        /// resources with one based on the current selection.
        /// </summary>
        private void menu_Popup(object sender, EventArgs e)
        {
            UpdateMenu();
        }

        private void markAsSeenMenu_Click(object sender, EventArgs e)
        {
            MainForm mainForm = EntryPoint.MainForm;
            SubmissionTreeView tree = mainForm.SelectedTree;

            // The selection is read again at click time, and the click does nothing if the tree
            // has no selected group by then.
            if (tree.SelectedPhotoContainerGroup != null)
            {
                PhotoContainerGroupHelper.MarkAsSeen(tree.SelectedPhotoContainerGroup);
            }
        }

        private void propertiesMenu_Click(object sender, EventArgs e)
        {
            MainForm mainForm = EntryPoint.MainForm;
            SubmissionTreeView tree = mainForm.SelectedTree;

            if (tree.SelectedPhotoContainerGroup != null)
            {
                // Opens the group's properties with EntryPoint.BestParentWindow as the owner
                // window.
                PhotoContainerGroupHelper.DisplayGroupProperties(EntryPoint.BestParentWindow, tree.SelectedPhotoContainerGroup);
            }
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoGroupContextMenu));
            this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
            this.markAsSeenMenu = new System.Windows.Forms.MenuItem();
            this.blankMenu1 = new System.Windows.Forms.MenuItem();
            this.propertiesMenu = new System.Windows.Forms.MenuItem();
            this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
            // 
            // menu
            // 
            this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.markAsSeenMenu,
                                                                                 this.blankMenu1,
                                                                                 this.propertiesMenu});
            this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
            this.menu.Popup += new System.EventHandler(this.menu_Popup);
            // 
            // markAsSeenMenu
            // 
            this.bitmapMenuExtender.SetBitmap(this.markAsSeenMenu, global::AlmeLor.Client.Resource.Images.Play_PlayIcon12x12);
            this.markAsSeenMenu.Enabled = ((bool)(resources.GetObject("markAsSeenMenu.Enabled")));
            this.markAsSeenMenu.Index = 0;
            this.markAsSeenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("markAsSeenMenu.Shortcut")));
            this.markAsSeenMenu.ShowShortcut = ((bool)(resources.GetObject("markAsSeenMenu.ShowShortcut")));
            this.markAsSeenMenu.Text = resources.GetString("markAsSeenMenu.Text");
            this.markAsSeenMenu.Visible = ((bool)(resources.GetObject("markAsSeenMenu.Visible")));
            this.markAsSeenMenu.Click += new System.EventHandler(this.markAsSeenMenu_Click);
            // 
            // blankMenu1
            // 
            this.bitmapMenuExtender.SetBitmap(this.blankMenu1, global::AlmeLor.Client.Resource.Images.Blank_12x12);
            this.blankMenu1.Enabled = ((bool)(resources.GetObject("blankMenu1.Enabled")));
            this.blankMenu1.Index = 1;
            this.blankMenu1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu1.Shortcut")));
            this.blankMenu1.ShowShortcut = ((bool)(resources.GetObject("blankMenu1.ShowShortcut")));
            this.blankMenu1.Text = resources.GetString("blankMenu1.Text");
            this.blankMenu1.Visible = ((bool)(resources.GetObject("blankMenu1.Visible")));
            // 
            // propertiesMenu
            // 
            this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, global::AlmeLor.Client.Resource.Images.Properties_12x12);
            this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
            this.propertiesMenu.Index = 2;
            this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
            this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
            this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
            this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
            this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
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
            this.Name = "PhotoGroupContextMenu";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }
		#endregion

    }
}
