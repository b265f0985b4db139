/*
 * Provides one shared context menu for the home, downloads and network-activity views, and fills a
 * task header with the title, description, image, task items and details that fit the main form's
 * current mode and session state. A static field holds the single instance. Current creates it on
 * demand inside the main form's component container, and Reset or Dispose clear it so the next
 * access builds a fresh one. Before a header is filled or the menu pops up, UpdateMenu recomputes
 * which view item is checked and which online or offline items are visible. Clicking an item
 * either switches the main form's view or flips the session helper's offline flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Gardatra.Resources;
using Gardatra.Windows.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Configuration;


namespace AlmeLor.Client.Controls.Menus
{
    /// <summary>
    /// Implements IDropMenu so a header control can show these items as its extra-tasks drop-down.
    /// </summary>
    public class HomeContextMenu : System.Windows.Forms.UserControl, IDropMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Controls

        /// <summary>
        /// Attaches the bitmaps set in InitializeComponent to the menu items; SetHeaderInformation
        /// hands it to the header so the items shown there keep their images.
        /// </summary>
        private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
        private Gardatra.Windows.Forms.ContextMenuEx menu;

        private System.Windows.Forms.MenuItem homePageMenu;

        private System.Windows.Forms.MenuItem sourceRequestsMenu;

        private System.Windows.Forms.MenuItem networkActivityMenu;

        /// <summary>
        /// Separator between the online/offline items and the view items; UpdateMenu shows it only
        /// when one of those two is visible.
        /// </summary>
        private System.Windows.Forms.MenuItem blankMenu;

        private System.Windows.Forms.MenuItem workOnlineMenu;

        private System.Windows.Forms.MenuItem workOfflineMenu;

        #endregion
        
        
        #region Constructors/Destructors/Empty Delegates

        /// <summary>
        /// Standard side menu control constructor. Don't use directly,
        /// use Current instead to be sure to have the right control instance.
        /// </summary>
        /// <param name="container"></param>
        private HomeContextMenu(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            if(container != null)
            {
                // Registering with the container lets the container dispose this control with its
                // owner; Reset removes it again before disposing.
                container.Add(this);
            }
            
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            // Clearing the shared field here, and not only in Reset, means a control disposed by
            // any path is replaced by a new instance on the next Current access instead of a
            // disposed one being handed out.
            contextMenu = null;
            base.Dispose(disposing);
        }

        #endregion

        #region Instance

        private static HomeContextMenu contextMenu;

        /// <summary>
        /// Gets the current home context menu. Always prefer this
        /// instance to constructor to reuse control. Creates an
        /// instance if it not already exists or if the instance 
        /// has been disposed.
        /// </summary>
        public static HomeContextMenu Current
        {
            get
            {
                if ( contextMenu == null )
                {
                    // Constructed inside the main form's Components so the instance is owned and
                    // disposed with the form.
                    contextMenu = new HomeContextMenu(EntryPoint.MainForm.Components);
                }
                return contextMenu;
            }
        }
        
        /// <summary>
        /// Resets the instance. This method is called by application when
        /// a change of view occurs.
        /// </summary>
        public static void Reset()
        {
            if (contextMenu != null)
            {
                // A disposed instance still held in the field is only dropped; removing it from
                // its container and disposing it again are skipped.
                if(!contextMenu.IsDisposed)
                {
                    contextMenu.Container.Remove(contextMenu);
                    contextMenu.Dispose();
                }
                
                contextMenu = null;
            }
        }

        #endregion

        #region IDropMenu Methodes

        /// <summary>
        /// Popup menu. This method is required by IDropMenu
        /// interface.
        /// </summary>
        /// <param name="location"></param>
        public void Popup(Control control, Point location, ContextMenuOptions options)
        {
            menu.Show(control, location, options);
        }

        /// <summary>
        /// Sets the header information. This method is required
        /// by IDropMenu interface.
        /// </summary>
        /// <param name="headerView"></param>
        public void SetHeaderInformation(TasksHeaderControl headerView)
        {
            // Header updates may arrive after the shared instance was disposed by Reset or by its
            // container; returning early avoids touching disposed menu items.
            if(IsDisposed)
            {
                return;
            }
            
            // While the menu is open, its Popup handler has already refreshed the items, so they
            // are refreshed here only when it is closed.
            if(menu != null && !menu.IsPopup)
            {
                UpdateMenu();
            }

            // Updates header view

            MainForm main = EntryPoint.MainForm;

            Context x = Context.Current;
            // Without a context or without a session, the header falls back to the no-session
            // texts below.
            Session s = (x != null) ? x.Session : null;

            if(s == null)
            {
                // Header info uses application title
                // in case of no active session

                headerView.Title = string.Format(CultureInfo.CurrentUICulture,
                    Messages.Message[ResMainWindow.NoSessionTitle],
                    Constants.ApplicationDisplayName);

                headerView.Description = Messages.Message[
                    ResMainWindow.NoSessionDetails];

                headerView.Image = main.GetHeaderImage(HeaderImage.NoSession);
            }
            else
            {
                // The downloads and network-activity modes add the home item to the header's task
                // list, and the home mode adds the work-online item. These are the same MenuItem
                // instances the drop-down uses, so their Checked and Visible states come from the
                // UpdateMenu call above.
                switch(main.Mode)
                {
                    case ViewMode.Downloads:

                        headerView.Title = Messages.Message[
                            ResMainWindow.SourceRequestsTitle];

                        int requestCount;

                        if (s != null)
                        {
                            requestCount = s.SourceRequests.Count;
                        }
                        else
                        {
                            requestCount = 0;
                        }

                        headerView.Description = string.Format(CultureInfo.CurrentUICulture,
                            Messages.Message[ResMainWindow.SourceRequestsDetails], requestCount);

                        headerView.Image = main.GetHeaderImage(HeaderImage.DownloadsPage);
                        headerView.Tasks.Add(homePageMenu);
                        break;

                    case ViewMode.NetworkActivity:

                        headerView.Title = "Network Activity";
                        headerView.Tasks.Add(homePageMenu);
                        break;

                    case ViewMode.Home:

                        headerView.Title = string.Format(CultureInfo.CurrentUICulture,
                            Messages.Message[ResMainWindow.ConnectedTitle],
                            Constants.ApplicationDisplayName, s.User.Nickname);

                        // Only the description depends on the connection state; any state other
                        // than Connected or Connecting, including working offline, shows the
                        // not-connected text.
                        switch(x.SessionState)
                        {
                            case SessionState.Connected:

                                headerView.Description = Messages.Message[
                                    ResMainWindow.ConnectedDetails];

                                break;

                            case SessionState.Connecting:

                                headerView.Description = Messages.Message[
                                    ResMainWindow.ConnectingDetails];

                                break;

                            default:

                                headerView.Description = Messages.Message[
                                    ResMainWindow.NotConnectedDetails];

                                break;
                        }

                        headerView.Image = main.GetHeaderImage(HeaderImage.HomePage);
						headerView.Tasks.Add(workOnlineMenu);
                        
                        int userNumber = s.User.UserNumber;
                        int userCount = x.ServiceUserCount;
            
                        // When Control is held and the clipboard holds a fixed text, both
                        // displayed numbers are lowered by the same constant. For example, a user
                        // count of 30000 is shown as 8802. The session values themselves are not
                        // changed.
                        if((Control.ModifierKeys & Keys.Control) != 0)
                        {						
                            // Clipboard access needs OLE initialised on the calling thread, so
                            // this is called before reading the data object.
                            Application.OleRequired();
                            IDataObject obj = Clipboard.GetDataObject();
            
                            if(obj.GetDataPresent(DataFormats.Text) &&
                                (string)obj.GetData(DataFormats.Text) == "I LOVE GARDATRA !")
                            {
                                userCount -= 21198;
                                userNumber -= 21198;
                            }
                        }
						
                        headerView.Details.Add(
                            Messages.Message[ResPersonProperties.UserNumberDetailName],
                            userNumber.ToString(CultureInfo.CurrentUICulture));
                    
                        headerView.Details.Add(
                            Messages.Message[ResPersonProperties.AlmeLorUsersDetailName],
                            userCount.ToString(CultureInfo.CurrentUICulture));

                        break;
                }			
            }
            
            // Adds dynamic menus

            headerView.MoreTasksMenu = this;
            // The header gets this control as its more-tasks menu together with the extender, so
            // opening it goes through Popup and shows the same bitmaps.
            headerView.BitmapMenuExtender = bitmapMenuExtender;
        }

        /// <summary>
        /// Refreshes the items each time the menu opens, since the mode and session state may have
        /// changed since the last header update.
        /// </summary>
        private void menu_Popup(object sender, EventArgs e)
        {
            UpdateMenu();
        }

        private void UpdateMenu()
        {
            ViewMode m = EntryPoint.MainForm.Mode;

            homePageMenu.Checked = (m == ViewMode.Home);
            sourceRequestsMenu.Checked = (m == ViewMode.Downloads);
            networkActivityMenu.Checked = (m == ViewMode.NetworkActivity);
            // Example: in the Connected or Connecting state only the work-offline item shows, and
            // in WorkOffline only work-online shows. In any other state both are hidden, and the
            // separator hides with them.
            workOnlineMenu.Visible = (SessionHelper.SessionState == SessionState.WorkOffline);
            workOfflineMenu.Visible = (SessionHelper.SessionState == SessionState.Connected ||
                SessionHelper.SessionState == SessionState.Connecting);
			blankMenu.Visible = workOnlineMenu.Visible || workOfflineMenu.Visible;        
		}

        #endregion

        #region Event Handlers
        
        private void homePageMenu_Click(object sender, System.EventArgs e)
        {
            EntryPoint.MainForm.SetHome();
        }
        
        private void sourceRequestsMenu_Click(object sender, System.EventArgs e)
        {
            EntryPoint.MainForm.SetDownloads();
        }

        private void networkActivityMenu_Click(object sender, System.EventArgs e)
        {
            EntryPoint.MainForm.SetNetworkActivity();
        }

        /// <summary>
        /// Only clears the offline flag; the menu items are not changed here, and the next popup or
        /// header update reflects the new state.
        /// </summary>
        private void workOnlineMenu_Click(object sender, System.EventArgs e)
        {
			SessionHelper.WorkOffline = false;
        }

        private void workOfflineMenu_Click(object sender, System.EventArgs e)
        {
			SessionHelper.WorkOffline = true;
        }
        
        #endregion

        #region InitializeComponent
        
        /// <summary>
        /// Builds the items and reads their images, texts, shortcuts, enabled and visible flags
        /// from the control's resources. The Index values 0 to 5 match the order passed to
        /// AddRange, which places the online and offline items first, then the separator, then the
        /// three view items.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HomeContextMenu));
            this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
            this.homePageMenu = new System.Windows.Forms.MenuItem();
            this.sourceRequestsMenu = new System.Windows.Forms.MenuItem();
            this.networkActivityMenu = new System.Windows.Forms.MenuItem();
            this.blankMenu = new System.Windows.Forms.MenuItem();
            this.workOnlineMenu = new System.Windows.Forms.MenuItem();
            this.workOfflineMenu = new System.Windows.Forms.MenuItem();
            this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
            this.bitmapMenuExtender.SetBitmap(this.homePageMenu, ((System.Drawing.Bitmap)(resources.GetObject("homePageMenu.Bitmap"))));
            this.homePageMenu.Enabled = ((bool)(resources.GetObject("homePageMenu.Enabled")));
            this.homePageMenu.Index = 3;
            this.homePageMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("homePageMenu.Shortcut")));
            this.homePageMenu.ShowShortcut = ((bool)(resources.GetObject("homePageMenu.ShowShortcut")));
            this.homePageMenu.Text = resources.GetString("homePageMenu.Text");
            this.homePageMenu.Visible = ((bool)(resources.GetObject("homePageMenu.Visible")));
            this.homePageMenu.Click += new System.EventHandler(this.homePageMenu_Click);
            this.bitmapMenuExtender.SetBitmap(this.sourceRequestsMenu, ((System.Drawing.Bitmap)(resources.GetObject("sourceRequestsMenu.Bitmap"))));
            this.sourceRequestsMenu.Enabled = ((bool)(resources.GetObject("sourceRequestsMenu.Enabled")));
            this.sourceRequestsMenu.Index = 4;
            this.sourceRequestsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sourceRequestsMenu.Shortcut")));
            this.sourceRequestsMenu.ShowShortcut = ((bool)(resources.GetObject("sourceRequestsMenu.ShowShortcut")));
            this.sourceRequestsMenu.Text = resources.GetString("sourceRequestsMenu.Text");
            this.sourceRequestsMenu.Visible = ((bool)(resources.GetObject("sourceRequestsMenu.Visible")));
            this.sourceRequestsMenu.Click += new System.EventHandler(this.sourceRequestsMenu_Click);
            this.bitmapMenuExtender.SetBitmap(this.networkActivityMenu, ((System.Drawing.Bitmap)(null)));
            this.networkActivityMenu.Enabled = ((bool)(resources.GetObject("networkActivityMenu.Enabled")));
            this.networkActivityMenu.Index = 5;
            this.networkActivityMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("networkActivityMenu.Shortcut")));
            this.networkActivityMenu.ShowShortcut = ((bool)(resources.GetObject("networkActivityMenu.ShowShortcut")));
            this.networkActivityMenu.Text = resources.GetString("networkActivityMenu.Text");
            this.networkActivityMenu.Visible = ((bool)(resources.GetObject("networkActivityMenu.Visible")));
            this.networkActivityMenu.Click += new System.EventHandler(this.networkActivityMenu_Click);
            this.bitmapMenuExtender.SetBitmap(this.blankMenu, ((System.Drawing.Bitmap)(null)));
            this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
            this.blankMenu.Index = 2;
            this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
            this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
            this.blankMenu.Text = resources.GetString("blankMenu.Text");
            this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
            this.bitmapMenuExtender.SetBitmap(this.workOnlineMenu, ((System.Drawing.Bitmap)(resources.GetObject("workOnlineMenu.Bitmap"))));
            this.workOnlineMenu.Enabled = ((bool)(resources.GetObject("workOnlineMenu.Enabled")));
            this.workOnlineMenu.Index = 0;
            this.workOnlineMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("workOnlineMenu.Shortcut")));
            this.workOnlineMenu.ShowShortcut = ((bool)(resources.GetObject("workOnlineMenu.ShowShortcut")));
            this.workOnlineMenu.Text = resources.GetString("workOnlineMenu.Text");
            this.workOnlineMenu.Visible = ((bool)(resources.GetObject("workOnlineMenu.Visible")));
            this.workOnlineMenu.Click += new System.EventHandler(this.workOnlineMenu_Click);
            this.bitmapMenuExtender.SetBitmap(this.workOfflineMenu, ((System.Drawing.Bitmap)(resources.GetObject("workOfflineMenu.Bitmap"))));
            this.workOfflineMenu.Enabled = ((bool)(resources.GetObject("workOfflineMenu.Enabled")));
            this.workOfflineMenu.Index = 1;
            this.workOfflineMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("workOfflineMenu.Shortcut")));
            this.workOfflineMenu.ShowShortcut = ((bool)(resources.GetObject("workOfflineMenu.ShowShortcut")));
            this.workOfflineMenu.Text = resources.GetString("workOfflineMenu.Text");
            this.workOfflineMenu.Visible = ((bool)(resources.GetObject("workOfflineMenu.Visible")));
            this.workOfflineMenu.Click += new System.EventHandler(this.workOfflineMenu_Click);
            this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                     this.workOnlineMenu,
                                                     this.workOfflineMenu,
                                                     this.blankMenu,
                                                     this.homePageMenu,
                                                     this.sourceRequestsMenu,
                                                     this.networkActivityMenu});
            this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
            this.menu.Popup += new System.EventHandler(this.menu_Popup);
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
            this.Name = "HomeContextMenu";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }
        #endregion

        
        
    }
}
