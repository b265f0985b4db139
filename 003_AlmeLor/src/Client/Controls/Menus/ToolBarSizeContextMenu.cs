/*
 * Offers a right-click menu for choosing toolbar icon size and text placement, using two bit
 * fields: the mode holds the current choice and the options hold which choices are offered. The
 * menu items are built on the first Popup call, unless design mode has already built them. Each
 * time the menu opens, menu_Popup shows the offered items and checks those that match the mode. A
 * click rewrites one bit group of the mode through UpdateToolbar, which then raises
 * ToolBarSizeChanged so the owner can read ToolBarMode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls.Menus
{
	public class ToolBarSizeContextMenu : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
		private System.Windows.Forms.ContextMenu menu;
		private System.Windows.Forms.MenuItem largeIconMenu;
		private System.Windows.Forms.MenuItem smallIconMenu;
		private System.Windows.Forms.MenuItem allTextOnRightMenu;
		private System.Windows.Forms.MenuItem selectiveTextOnRightMenu;
		private System.Windows.Forms.MenuItem textBelowMenu;
		private System.Windows.Forms.MenuItem noTextMenu;
		private System.Windows.Forms.MenuItem blankMenu;
		private ToolBarMode toolBarMode;
		/// <summary>
		/// Adding the control to the container first gives it a site, and DesignMode reads that
		/// site. Outside design mode the menu items stay null until Popup builds them.
		/// </summary>
		public ToolBarSizeContextMenu(System.ComponentModel.IContainer container, ToolBarMode mode, ToolBarOptions options)
		{
			if (container != null)
			{
				container.Add(this);
			}

			if (base.DesignMode)
			{
				InitializeComponent();
			}
			
			this.toolBarMode = mode;
			// This replaces the field's default of All, so the options passed here decide which
			// items can show.
			this.toolBarOptions = options;
		}
		
		protected override void Dispose(bool disposing)
		{
			//Clean up any resources being used.
			if (disposing && this.components != null)
			{
				// components is still null if the menu was never shown, so the null check is
				// needed.
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		public ToolBarMode ToolBarMode
		{
			get
			{
				return this.toolBarMode;
			}
			
			set
			{
				toolBarMode = value;
			}
		}
		
		private ToolBarOptions toolBarOptions = ToolBarOptions.All;
		
		public ToolBarOptions ToolBarOptions
		{
			get
			{
				return this.toolBarOptions;
			}
			
			set
			{
				this.toolBarOptions = value;
			}
		}
		
		public void Popup(Control control, Point location)
		{
			// A null components means InitializeComponent has not run yet. The menu is built once
			// and reused for later popups.
			if (this.components == null)
			{
				this.InitializeComponent();
			}
			
			this.menu.Show(control, location);
		}
		
		private event EventHandler ToolBarSizeChangedEvent;
		
		public event EventHandler ToolBarSizeChanged
		{
			add
			{
				this.ToolBarSizeChangedEvent += value;
			}
			
			remove
			{
				this.ToolBarSizeChangedEvent -= value;
			}
		}
		
		private void OnToolBarSizeChanged(EventArgs e)
		{
			if (this.ToolBarSizeChangedEvent != null)
			{
				this.ToolBarSizeChangedEvent(this, e);
			}
		}
		
		private void menu_Popup(object sender, System.EventArgs e)
		{
			// An item shows only when every bit of its flag is set in toolBarOptions.
			this.largeIconMenu.Visible = (this.toolBarOptions & ToolBarOptions.LargeIcons) == ToolBarOptions.LargeIcons;
			this.smallIconMenu.Visible = (this.toolBarOptions & ToolBarOptions.SmallIcons) == ToolBarOptions.SmallIcons;
			this.allTextOnRightMenu.Visible = (this.toolBarOptions & ToolBarOptions.AllTextOnRight) == ToolBarOptions.AllTextOnRight;
			this.selectiveTextOnRightMenu.Visible = (this.toolBarOptions & ToolBarOptions.SelectiveTextOnRight) == ToolBarOptions.SelectiveTextOnRight;
			this.textBelowMenu.Visible = (this.toolBarOptions & ToolBarOptions.TextUnder) == ToolBarOptions.TextUnder;
			this.noTextMenu.Visible = (this.toolBarOptions & ToolBarOptions.NoText) == ToolBarOptions.NoText;
			
			// The separator shows only when an icon-size item and a text-placement item are both
			// visible, so it is never left alone at one end of the menu.
			this.blankMenu.Visible = (this.largeIconMenu.Visible || this.smallIconMenu.Visible) && (this.allTextOnRightMenu.Visible || this.selectiveTextOnRightMenu.Visible || this.textBelowMenu.Visible || this.noTextMenu.Visible);
			
			// Large icons is checked when no IconMask bits are set and small icons when all of
			// them are set. Each text item compares the TextMask bits with a single value.
			this.largeIconMenu.Checked = (this.toolBarMode & ToolBarMode.IconMask) == 0;
			this.smallIconMenu.Checked = (this.toolBarMode & ToolBarMode.IconMask) == ToolBarMode.IconMask;
			this.allTextOnRightMenu.Checked = (this.toolBarMode & ToolBarMode.TextMask) == 0;
			this.selectiveTextOnRightMenu.Checked = (this.toolBarMode & ToolBarMode.TextMask) == ToolBarMode.SelectiveTextOnRight;
			this.textBelowMenu.Checked = (this.toolBarMode & ToolBarMode.TextMask) == ToolBarMode.TextUnder;
			this.noTextMenu.Checked = (this.toolBarMode & ToolBarMode.TextMask) == ToolBarMode.NoText;
		}
		
		private void largeIconMenu_Click(object sender, System.EventArgs e)
		{
			this.UpdateToolbar(ToolBarMode.IconMask, ToolBarMode.AllTextOnRight);
		}
		
		private void smallIconMenu_Click(object sender, System.EventArgs e)
		{
			// Setting every IconMask bit gives the state that menu_Popup checks as small icons.
			this.UpdateToolbar(ToolBarMode.IconMask, ToolBarMode.IconMask);
		}
		
		private void allTextOnRightMenu_Click(object sender, System.EventArgs e)
		{
			this.UpdateToolbar(ToolBarMode.TextMask, ToolBarMode.AllTextOnRight);
		}
		
		private void selectiveTextOnRightMenu_Click(object sender, System.EventArgs e)
		{
			this.UpdateToolbar(ToolBarMode.TextMask, ToolBarMode.SelectiveTextOnRight);
		}
		
		private void textBelowMenu_Click(object sender, System.EventArgs e)
		{
			this.UpdateToolbar(ToolBarMode.TextMask, ToolBarMode.TextUnder);
		}
		
		private void noTextMenu_Click(object sender, System.EventArgs e)
		{
			this.UpdateToolbar(ToolBarMode.TextMask, ToolBarMode.NoText);
		}
		
		/// <summary>
		/// Replaces only the bits under mask and keeps the rest. For example, mode 0x5, mask 0x3
		/// and value 0x2 give (0x5 &amp; ~0x3) | 0x2 = 0x6. The event fires after the field
		/// changes, even when the mode stays the same, so handlers read the new ToolBarMode.
		/// </summary>
		private void UpdateToolbar(ToolBarMode mask, ToolBarMode value)
		{
			this.toolBarMode = (ToolBarMode)(((int)this.toolBarMode & ~(int)mask) | (int)value);
			this.OnToolBarSizeChanged(EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToolBarSizeContextMenu));
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.largeIconMenu = new System.Windows.Forms.MenuItem();
			this.smallIconMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.allTextOnRightMenu = new System.Windows.Forms.MenuItem();
			this.selectiveTextOnRightMenu = new System.Windows.Forms.MenuItem();
			this.textBelowMenu = new System.Windows.Forms.MenuItem();
			this.noTextMenu = new System.Windows.Forms.MenuItem();
			this.menu = new System.Windows.Forms.ContextMenu();
			// 
			// largeIconMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.largeIconMenu, ((System.Drawing.Bitmap)(null)));
			this.largeIconMenu.Enabled = ((bool)(resources.GetObject("largeIconMenu.Enabled")));
			this.largeIconMenu.Index = 0;
			this.largeIconMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("largeIconMenu.Shortcut")));
			this.largeIconMenu.ShowShortcut = ((bool)(resources.GetObject("largeIconMenu.ShowShortcut")));
			this.largeIconMenu.Text = resources.GetString("largeIconMenu.Text");
			this.largeIconMenu.Visible = ((bool)(resources.GetObject("largeIconMenu.Visible")));
			this.largeIconMenu.Click += new System.EventHandler(this.largeIconMenu_Click);
			// 
			// smallIconMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.smallIconMenu, ((System.Drawing.Bitmap)(null)));
			this.smallIconMenu.Enabled = ((bool)(resources.GetObject("smallIconMenu.Enabled")));
			this.smallIconMenu.Index = 1;
			this.smallIconMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("smallIconMenu.Shortcut")));
			this.smallIconMenu.ShowShortcut = ((bool)(resources.GetObject("smallIconMenu.ShowShortcut")));
			this.smallIconMenu.Text = resources.GetString("smallIconMenu.Text");
			this.smallIconMenu.Visible = ((bool)(resources.GetObject("smallIconMenu.Visible")));
			this.smallIconMenu.Click += new System.EventHandler(this.smallIconMenu_Click);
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
			// allTextOnRightMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.allTextOnRightMenu, ((System.Drawing.Bitmap)(null)));
			this.allTextOnRightMenu.Enabled = ((bool)(resources.GetObject("allTextOnRightMenu.Enabled")));
			this.allTextOnRightMenu.Index = 3;
			this.allTextOnRightMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("allTextOnRightMenu.Shortcut")));
			this.allTextOnRightMenu.ShowShortcut = ((bool)(resources.GetObject("allTextOnRightMenu.ShowShortcut")));
			this.allTextOnRightMenu.Text = resources.GetString("allTextOnRightMenu.Text");
			this.allTextOnRightMenu.Visible = ((bool)(resources.GetObject("allTextOnRightMenu.Visible")));
			this.allTextOnRightMenu.Click += new System.EventHandler(this.allTextOnRightMenu_Click);
			// 
			// selectiveTextOnRightMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.selectiveTextOnRightMenu, ((System.Drawing.Bitmap)(null)));
			this.selectiveTextOnRightMenu.Enabled = ((bool)(resources.GetObject("selectiveTextOnRightMenu.Enabled")));
			this.selectiveTextOnRightMenu.Index = 4;
			this.selectiveTextOnRightMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("selectiveTextOnRightMenu.Shortcut")));
			this.selectiveTextOnRightMenu.ShowShortcut = ((bool)(resources.GetObject("selectiveTextOnRightMenu.ShowShortcut")));
			this.selectiveTextOnRightMenu.Text = resources.GetString("selectiveTextOnRightMenu.Text");
			this.selectiveTextOnRightMenu.Visible = ((bool)(resources.GetObject("selectiveTextOnRightMenu.Visible")));
			this.selectiveTextOnRightMenu.Click += new System.EventHandler(this.selectiveTextOnRightMenu_Click);
			// 
			// textBelowMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.textBelowMenu, ((System.Drawing.Bitmap)(null)));
			this.textBelowMenu.Enabled = ((bool)(resources.GetObject("textBelowMenu.Enabled")));
			this.textBelowMenu.Index = 5;
			this.textBelowMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("textBelowMenu.Shortcut")));
			this.textBelowMenu.ShowShortcut = ((bool)(resources.GetObject("textBelowMenu.ShowShortcut")));
			this.textBelowMenu.Text = resources.GetString("textBelowMenu.Text");
			this.textBelowMenu.Visible = ((bool)(resources.GetObject("textBelowMenu.Visible")));
			this.textBelowMenu.Click += new System.EventHandler(this.textBelowMenu_Click);
			// 
			// noTextMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.noTextMenu, ((System.Drawing.Bitmap)(null)));
			this.noTextMenu.Enabled = ((bool)(resources.GetObject("noTextMenu.Enabled")));
			this.noTextMenu.Index = 6;
			this.noTextMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("noTextMenu.Shortcut")));
			this.noTextMenu.ShowShortcut = ((bool)(resources.GetObject("noTextMenu.ShowShortcut")));
			this.noTextMenu.Text = resources.GetString("noTextMenu.Text");
			this.noTextMenu.Visible = ((bool)(resources.GetObject("noTextMenu.Visible")));
			this.noTextMenu.Click += new System.EventHandler(this.noTextMenu_Click);
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.largeIconMenu,
				this.smallIconMenu,
				this.blankMenu,
				this.allTextOnRightMenu,
				this.selectiveTextOnRightMenu,
				this.textBelowMenu,
				this.noTextMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// ToolBarSizeContextMenu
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
			this.Name = "ToolBarSizeContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
	}
}
