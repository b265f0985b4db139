/*
 * Provides the tray icon's single shared context menu, created on first access to Current and
 * added to TrayIcon.Components. UpdateMenu sets which items are enabled and visible from the main
 * form and the session state. Each click handler checks the queue lock again before it acts on the
 * main form or the offline flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.Menus
{
	public class TrayIconContextMenu : System.Windows.Forms.UserControl
	{
		private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
		private System.Windows.Forms.ContextMenu menu;
		private System.Windows.Forms.MenuItem openMenu;
		private System.Windows.Forms.MenuItem minimizeMenu;
		private System.Windows.Forms.MenuItem blankMenu;
		private System.Windows.Forms.MenuItem connectMenu;
		private System.Windows.Forms.MenuItem disconnectMenu;
		private System.Windows.Forms.MenuItem blankMenu2;
		private System.Windows.Forms.MenuItem exitMenu;
		
		private System.ComponentModel.IContainer components;
		
		private static TrayIconContextMenu current;
		
		private TrayIconContextMenu(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		public static TrayIconContextMenu Current
		{
			get
			{
				if (current == null)
				{
					current = new TrayIconContextMenu(TrayIcon.Components);
				}
				
				return current;
			}
		}
		
		public ContextMenu Menu
		{
			get
			{
				return this.menu;
			}
		}
		
		/// <summary>
		/// Reads state only at the moment it is called, and nothing here handles the menu's Popup
		/// event. The items keep their last state until this method runs again.
		/// </summary>
		public void UpdateMenu()
		{
			MainForm form = EntryPoint.MainForm;
			bool unlocked = !form.IsQueueLocked;
			
			// While the queue is locked every command is disabled. Open and Minimize are never
			// enabled together, because the window state decides between them.
			this.openMenu.Enabled = unlocked && form.WindowState == FormWindowState.Minimized;
			this.minimizeMenu.Enabled = unlocked && form.WindowState != FormWindowState.Minimized;
			this.disconnectMenu.Enabled = unlocked;
			this.connectMenu.Enabled = unlocked;
			this.exitMenu.Enabled = unlocked;

			// The first separator and Connect need an open session, and Disconnect shows only
			// while online.
			this.blankMenu.Visible = SessionHelper.IsSessionOpen;
			this.disconnectMenu.Visible = SessionHelper.IsOnline;
			this.connectMenu.Visible = SessionHelper.IsSessionOpen && !SessionHelper.IsOnline;
		}
		
		private void openMenu_Click(object sender, System.EventArgs e)
		{
			// The lock is checked again because it may have changed after UpdateMenu set the
			// items.
			if (EntryPoint.MainForm.IsQueueLocked == false)
			{
				EntryPoint.MainForm.Restore();
			}
		}
		
		private void minimizeMenu_Click(object sender, System.EventArgs e)
		{
			if (EntryPoint.MainForm.IsQueueLocked == false)
			{
				EntryPoint.MainForm.WindowState = FormWindowState.Minimized;
			}
		}
		
		private void connectMenu_Click(object sender, System.EventArgs e)
		{
			if (EntryPoint.MainForm.IsQueueLocked == false)
			{
				// Connecting here only clears the offline flag on SessionHelper.
				SessionHelper.WorkOffline = false;
			}
		}
		
		private void disconnectMenu_Click(object sender, System.EventArgs e)
		{
			if (EntryPoint.MainForm.IsQueueLocked == false)
			{
				SessionHelper.WorkOffline = true;
			}
		}
		
		private void exitMenu_Click(object sender, System.EventArgs e)
		{
			if (EntryPoint.MainForm.IsQueueLocked == false)
			{
				EntryPoint.MainForm.Exit(false, false);
			}
		}	

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrayIconContextMenu));
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.openMenu = new System.Windows.Forms.MenuItem();
			this.minimizeMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.connectMenu = new System.Windows.Forms.MenuItem();
			this.disconnectMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
			this.exitMenu = new System.Windows.Forms.MenuItem();
			this.menu = new System.Windows.Forms.ContextMenu();
			// 
			// openMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.openMenu, ((System.Drawing.Bitmap)(resources.GetObject("openMenu.Bitmap"))));
			this.openMenu.Enabled = ((bool)(resources.GetObject("openMenu.Enabled")));
			this.openMenu.Index = 0;
			this.openMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("openMenu.Shortcut")));
			this.openMenu.ShowShortcut = ((bool)(resources.GetObject("openMenu.ShowShortcut")));
			this.openMenu.Text = resources.GetString("openMenu.Text");
			this.openMenu.Visible = ((bool)(resources.GetObject("openMenu.Visible")));
			this.openMenu.Click += new System.EventHandler(this.openMenu_Click);
			// 
			// minimizeMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.minimizeMenu, ((System.Drawing.Bitmap)(resources.GetObject("minimizeMenu.Bitmap"))));
			this.minimizeMenu.Enabled = ((bool)(resources.GetObject("minimizeMenu.Enabled")));
			this.minimizeMenu.Index = 1;
			this.minimizeMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("minimizeMenu.Shortcut")));
			this.minimizeMenu.ShowShortcut = ((bool)(resources.GetObject("minimizeMenu.ShowShortcut")));
			this.minimizeMenu.Text = resources.GetString("minimizeMenu.Text");
			this.minimizeMenu.Visible = ((bool)(resources.GetObject("minimizeMenu.Visible")));
			this.minimizeMenu.Click += new System.EventHandler(this.minimizeMenu_Click);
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
			// connectMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.connectMenu, ((System.Drawing.Bitmap)(resources.GetObject("connectMenu.Bitmap"))));
			this.connectMenu.Enabled = ((bool)(resources.GetObject("connectMenu.Enabled")));
			this.connectMenu.Index = 3;
			this.connectMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("connectMenu.Shortcut")));
			this.connectMenu.ShowShortcut = ((bool)(resources.GetObject("connectMenu.ShowShortcut")));
			this.connectMenu.Text = resources.GetString("connectMenu.Text");
			this.connectMenu.Visible = ((bool)(resources.GetObject("connectMenu.Visible")));
			this.connectMenu.Click += new System.EventHandler(this.connectMenu_Click);
			// 
			// disconnectMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.disconnectMenu, ((System.Drawing.Bitmap)(resources.GetObject("disconnectMenu.Bitmap"))));
			this.disconnectMenu.Enabled = ((bool)(resources.GetObject("disconnectMenu.Enabled")));
			this.disconnectMenu.Index = 4;
			this.disconnectMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("disconnectMenu.Shortcut")));
			this.disconnectMenu.ShowShortcut = ((bool)(resources.GetObject("disconnectMenu.ShowShortcut")));
			this.disconnectMenu.Text = resources.GetString("disconnectMenu.Text");
			this.disconnectMenu.Visible = ((bool)(resources.GetObject("disconnectMenu.Visible")));
			this.disconnectMenu.Click += new System.EventHandler(this.disconnectMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, ((System.Drawing.Bitmap)(null)));
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 5;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// exitMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.exitMenu, ((System.Drawing.Bitmap)(null)));
			this.exitMenu.Enabled = ((bool)(resources.GetObject("exitMenu.Enabled")));
			this.exitMenu.Index = 6;
			this.exitMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exitMenu.Shortcut")));
			this.exitMenu.ShowShortcut = ((bool)(resources.GetObject("exitMenu.ShowShortcut")));
			this.exitMenu.Text = resources.GetString("exitMenu.Text");
			this.exitMenu.Visible = ((bool)(resources.GetObject("exitMenu.Visible")));
			this.exitMenu.Click += new System.EventHandler(this.exitMenu_Click);
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.openMenu,
				this.minimizeMenu,
				this.blankMenu,
				this.connectMenu,
				this.disconnectMenu,
				this.blankMenu2,
				this.exitMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			// 
			// TrayIconContextMenu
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
			this.Name = "TrayIconContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
	}
}
