/*
 * A wizard page that fills a checked list from the wizard state bag and writes the checked items
 * back. When the wizard asks the page to update its controls, LoadControls rebuilds the list from
 * the "ItemsList" entry and loads per-item tooltips from "ItemsTooltips". Items that were checked
 * before the rebuild stay checked. When the wizard asks for the state bag, the checked items are
 * stored under StateBagSelectedItemsTag. Moving to the next step is cancelled when the form
 * validator fails, and listValidator fails when nothing is checked and EnableEmptySelection is
 * false.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Collections;

namespace Gardatra.Windows.Forms.Wizards
{
	public class WizardChooseItemsControl : WizardStandardControl
	{
		private System.Windows.Forms.Label labelListDescription;
		private System.Windows.Forms.CheckedListBox listItems;
		/// <summary>
		/// Key under which OnUpdateStateBag stores the checked items.
		/// </summary>
		private string stateBagTag = "SelectedItemsList";
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.LinkLabel linkLabel;
		/// <summary>
		/// Becomes the only entry of a list that loaded no items, and the list is then disabled so
		/// this entry cannot be checked.
		/// </summary>
		private string emptyListDescription = Messages.Message[ResWizardChooseItems.Empty];
		private FormValidator validator;
		private CustomValidator listValidator;
		private IndexedStringCollection toolTips;
		/// <summary>
		/// Index whose tooltip is currently set; the mouse-move handler only resets the tooltip
		/// when the cursor reaches a different index.
		/// </summary>
		private int toolTippedIndex=-1;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label labelNextLabel;
		private bool enableEmptySelection = true;
		private System.ComponentModel.IContainer components=null;

		public WizardChooseItemsControl(System.ComponentModel.IContainer container) : base(container)
		{
			// 
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of a wizard control
		/// </summary>
		public WizardChooseItemsControl() : this(null)
		{
		}

		/// <summary>
		/// The container owns the tooltip and both validators created in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components!=null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Public Properties

		[
		Category("Wizard"),
		DefaultValue("Click \"Next\" to proceed."),
		Localizable(true)
		]
		public string Title {
			get { return base.Title; }
			set { base.Title=value; }
		}

		[
		Category("Wizard"),
		DefaultValue("Choose one or more items in the list below :"),
		Localizable(true)
		]
		public string ListDescription {
			get { return labelListDescription.Text; }
			set { labelListDescription.Text=value; }
		}

		[
		Category("Wizard"),
		DefaultValue("Items :"),
		Localizable(true)
		]
		public string ListTitle {
			get { return groupBox.Text; }
			set { groupBox.Text=value; }
		}

		[
		Category("Wizard"),
		DefaultValue(true),
		Localizable(false)
		]
		public bool EnableEmptySelection {
			get { return enableEmptySelection; }
			set { enableEmptySelection=value; }
		}

		[
		Category("Wizard"),
		DefaultValue(""),
		Localizable(true)
		]
		public string NextStepDescription {
			get { return labelNextLabel.Text; }
			set { labelNextLabel.Text=value; }
		}

		[
		Category("Wizard"),
		DefaultValue("No item is currently available"),
		Localizable(true)
		]
		public string EmptyListDescription {
			get { return emptyListDescription; }
			set { emptyListDescription=value; }
		}

		[
		Category("Wizard"),
		DefaultValue(null),
		Localizable(true)
		]
		public string LinkText {
			get { return linkLabel.Text; }
			// A non-empty text shows the link over its whole length and sets the list height to
			// 109; a null or empty text hides the link and sets the height back to 124.
			set {
				linkLabel.Text = value;
				if (value != null && value.Length > 0) {
					linkLabel.Visible = true;
					linkLabel.LinkArea = new LinkArea(0,value.Length);
					listItems.Height = 109;
				}
				else {
					linkLabel.Visible = false;
					listItems.Height = 124;
				}
			}
		}

		[
		Category("Wizard"),
		DefaultValue("SelectedItemsList")
		]
		public string StateBagSelectedItemsTag {
			get { return stateBagTag; }
			set { stateBagTag=value; }
		}

		#endregion

		/// <summary>
		/// Loads all controls on the window with data from
		/// the wizard stateBag.
		/// </summary>
		/// <param name="stateBag">
		/// The stateBag to load the data from.
		/// </param>
		/// <remarks>
		/// Inheritors can override this method to implement
		/// their own control population logic.
		/// <seealso cref="WizardStateBag"/>
		/// </remarks>
		protected virtual void LoadControls(WizardStateBag stateBag) {
			// Remembers the checked items before the reload, so an item that appears in the new
			// list again is matched by Hashtable key equality and keeps its check.
			Hashtable checkedItems = new Hashtable();
			foreach (object o in listItems.CheckedItems) {
				checkedItems.Add(o,o);
			}
			ICollection items = (ICollection) stateBag["ItemsList"];
			// Replacing the tooltips also resets the cached index and clears the shown tooltip, so
			// text from the previous list does not stay visible.
			toolTips = (IndexedStringCollection) stateBag["ItemsTooltips"];
			toolTippedIndex = -1;
			toolTip.SetToolTip(listItems,"");
			listItems.Items.Clear();
			if (items != null) {
				foreach (object o in items) {
					listItems.Items.Add(o,checkedItems.Contains(o));
				}
			}
			// Enabled is decided before the placeholder is added: zero loaded items disable the
			// list, and emptyListDescription then becomes its single entry.
			listItems.Enabled = (listItems.Items.Count != 0);
			if (listItems.Items.Count == 0) {
				listItems.Items.Add(emptyListDescription);
			}
		}

		/// <summary>
		/// OnLinkClicked event handler.
		/// </summary>
		/// <param name="sender">The object issuing the event.</param>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Only marks the link visited; derived classes override this to act on the click.
			linkLabel.LinkVisited = true;
		}

		/// <summary>
		/// OnUpdateControls method
		/// </summary>
		protected override void OnUpdateControls(WizardStateBagEventArgs e) {
			base.OnUpdateControls(e);
			LoadControls(e.StateBag);
		}

		/// <summary>
		/// OnUpdateStateBag method
		/// </summary>
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
			base.OnUpdateStateBag(e);
			// A new ArrayList copies the checked items, so later changes to the list do not alter
			// the stored selection.
			e.StateBag[stateBagTag] = new ArrayList(listItems.CheckedItems);
		}

		protected override void OnNext(WizardCancelStateBagEventArgs e) {
			base.OnNext(e);
			// The |= keeps a cancel already set by base.OnNext; a failed validation adds one, and
			// a successful validation never clears one.
			e.Cancel |= !validator.Validate();
		}

		#region Event Handlers 

		private void listItems_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (toolTips != null) {
				// When no item is under the cursor, the returned index is negative and falls to
				// the else branch, which clears the tooltip. Tooltips are looked up by the item
				// object, while Count only bounds the index: with 3 tooltips, index 4 clears the
				// tooltip.
				int itemIndex = listItems.IndexFromPoint(e.X,e.Y);
				if (itemIndex != toolTippedIndex) {
					if (itemIndex < toolTips.Count && itemIndex >= 0) {
						object item = listItems.Items[itemIndex];
						toolTip.SetToolTip(listItems,toolTips[item]);
					}
					else {
						toolTip.SetToolTip(listItems,"");
					}
					toolTippedIndex = itemIndex;
				}
			}
		}

		private void listValidator_Validating(object sender, ValidationEventArgs e) {
			// For example, with EnableEmptySelection false and zero checked items, IsValid is
			// false and OnNext cancels.
			e.IsValid = enableEmptySelection || listItems.CheckedItems.Count != 0;
		}

		private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			// Forwards the designer-wired event to the virtual method so that derived classes can
			// override it.
			OnLinkClicked(sender,e);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseItemsControl));
			this.labelListDescription = new System.Windows.Forms.Label();
			this.listItems = new System.Windows.Forms.CheckedListBox();
			this.labelNextLabel = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.validator = new FormValidator(this.components);
			this.listValidator = new CustomValidator(this.components);
			this.groupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// labelListDescription
			//
			this.labelListDescription.AccessibleDescription = resources.GetString("labelListDescription.AccessibleDescription");
			this.labelListDescription.AccessibleName = resources.GetString("labelListDescription.AccessibleName");
			this.labelListDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelListDescription.Anchor")));
			this.labelListDescription.AutoSize = ((bool)(resources.GetObject("labelListDescription.AutoSize")));
			this.labelListDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelListDescription.Dock")));
			this.labelListDescription.Enabled = ((bool)(resources.GetObject("labelListDescription.Enabled")));
			this.labelListDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelListDescription.Font = ((System.Drawing.Font)(resources.GetObject("labelListDescription.Font")));
			this.labelListDescription.Image = ((System.Drawing.Image)(resources.GetObject("labelListDescription.Image")));
			this.labelListDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelListDescription.ImageAlign")));
			this.labelListDescription.ImageIndex = ((int)(resources.GetObject("labelListDescription.ImageIndex")));
			this.labelListDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelListDescription.ImeMode")));
			this.labelListDescription.Location = ((System.Drawing.Point)(resources.GetObject("labelListDescription.Location")));
			this.labelListDescription.Name = "labelListDescription";
			this.labelListDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelListDescription.RightToLeft")));
			this.labelListDescription.Size = ((System.Drawing.Size)(resources.GetObject("labelListDescription.Size")));
			this.labelListDescription.TabIndex = ((int)(resources.GetObject("labelListDescription.TabIndex")));
			this.labelListDescription.Text = resources.GetString("labelListDescription.Text");
			this.labelListDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelListDescription.TextAlign")));
			this.toolTip.SetToolTip(this.labelListDescription, resources.GetString("labelListDescription.ToolTip"));
			this.labelListDescription.Visible = ((bool)(resources.GetObject("labelListDescription.Visible")));
			// 
			// listItems
			//
			this.listItems.AccessibleDescription = resources.GetString("listItems.AccessibleDescription");
			this.listItems.AccessibleName = resources.GetString("listItems.AccessibleName");
			this.listItems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listItems.Anchor")));
			this.listItems.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listItems.BackgroundImage")));
			this.listItems.CheckOnClick = true;
			this.listItems.ColumnWidth = ((int)(resources.GetObject("listItems.ColumnWidth")));
			this.listItems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listItems.Dock")));
			this.listItems.Enabled = ((bool)(resources.GetObject("listItems.Enabled")));
			this.listItems.Font = ((System.Drawing.Font)(resources.GetObject("listItems.Font")));
			this.listItems.HorizontalExtent = ((int)(resources.GetObject("listItems.HorizontalExtent")));
			this.listItems.HorizontalScrollbar = ((bool)(resources.GetObject("listItems.HorizontalScrollbar")));
			this.listItems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listItems.ImeMode")));
			this.listItems.IntegralHeight = ((bool)(resources.GetObject("listItems.IntegralHeight")));
			this.listItems.Location = ((System.Drawing.Point)(resources.GetObject("listItems.Location")));
			this.listItems.Name = "listItems";
			this.listItems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listItems.RightToLeft")));
			this.listItems.ScrollAlwaysVisible = ((bool)(resources.GetObject("listItems.ScrollAlwaysVisible")));
			this.listItems.Size = ((System.Drawing.Size)(resources.GetObject("listItems.Size")));
			this.listItems.Sorted = true;
			this.listItems.TabIndex = ((int)(resources.GetObject("listItems.TabIndex")));
			this.toolTip.SetToolTip(this.listItems, resources.GetString("listItems.ToolTip"));
			this.listItems.Visible = ((bool)(resources.GetObject("listItems.Visible")));
			this.listItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listItems_MouseMove);
			// 
			// labelNextLabel
			//
			this.labelNextLabel.AccessibleDescription = resources.GetString("labelNextLabel.AccessibleDescription");
			this.labelNextLabel.AccessibleName = resources.GetString("labelNextLabel.AccessibleName");
			this.labelNextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNextLabel.Anchor")));
			this.labelNextLabel.AutoSize = ((bool)(resources.GetObject("labelNextLabel.AutoSize")));
			this.labelNextLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNextLabel.Dock")));
			this.labelNextLabel.Enabled = ((bool)(resources.GetObject("labelNextLabel.Enabled")));
			this.labelNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNextLabel.Font = ((System.Drawing.Font)(resources.GetObject("labelNextLabel.Font")));
			this.labelNextLabel.Image = ((System.Drawing.Image)(resources.GetObject("labelNextLabel.Image")));
			this.labelNextLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNextLabel.ImageAlign")));
			this.labelNextLabel.ImageIndex = ((int)(resources.GetObject("labelNextLabel.ImageIndex")));
			this.labelNextLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNextLabel.ImeMode")));
			this.labelNextLabel.Location = ((System.Drawing.Point)(resources.GetObject("labelNextLabel.Location")));
			this.labelNextLabel.Name = "labelNextLabel";
			this.labelNextLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNextLabel.RightToLeft")));
			this.labelNextLabel.Size = ((System.Drawing.Size)(resources.GetObject("labelNextLabel.Size")));
			this.labelNextLabel.TabIndex = ((int)(resources.GetObject("labelNextLabel.TabIndex")));
			this.labelNextLabel.Text = resources.GetString("labelNextLabel.Text");
			this.labelNextLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNextLabel.TextAlign")));
			this.toolTip.SetToolTip(this.labelNextLabel, resources.GetString("labelNextLabel.ToolTip"));
			this.labelNextLabel.Visible = ((bool)(resources.GetObject("labelNextLabel.Visible")));
			// 
			// groupBox
			//
			this.groupBox.AccessibleDescription = resources.GetString("groupBox.AccessibleDescription");
			this.groupBox.AccessibleName = resources.GetString("groupBox.AccessibleName");
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox.Anchor")));
			this.groupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox.BackgroundImage")));
			this.groupBox.Controls.Add(this.listItems);
			this.groupBox.Controls.Add(this.linkLabel);
			this.groupBox.Controls.Add(this.labelListDescription);
			this.groupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox.Dock")));
			this.groupBox.Enabled = ((bool)(resources.GetObject("groupBox.Enabled")));
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Font = ((System.Drawing.Font)(resources.GetObject("groupBox.Font")));
			this.groupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox.ImeMode")));
			this.groupBox.Location = ((System.Drawing.Point)(resources.GetObject("groupBox.Location")));
			this.groupBox.Name = "groupBox";
			this.groupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox.RightToLeft")));
			this.groupBox.Size = ((System.Drawing.Size)(resources.GetObject("groupBox.Size")));
			this.groupBox.TabIndex = ((int)(resources.GetObject("groupBox.TabIndex")));
			this.groupBox.TabStop = false;
			this.groupBox.Text = resources.GetString("groupBox.Text");
			this.toolTip.SetToolTip(this.groupBox, resources.GetString("groupBox.ToolTip"));
			this.groupBox.Visible = ((bool)(resources.GetObject("groupBox.Visible")));
			// 
			// linkLabel
			//
			this.linkLabel.AccessibleDescription = resources.GetString("linkLabel.AccessibleDescription");
			this.linkLabel.AccessibleName = resources.GetString("linkLabel.AccessibleName");
			this.linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel.Anchor")));
			this.linkLabel.AutoSize = ((bool)(resources.GetObject("linkLabel.AutoSize")));
			this.linkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel.Dock")));
			this.linkLabel.Enabled = ((bool)(resources.GetObject("linkLabel.Enabled")));
			this.linkLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel.Font")));
			this.linkLabel.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel.Image")));
			this.linkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel.ImageAlign")));
			this.linkLabel.ImageIndex = ((int)(resources.GetObject("linkLabel.ImageIndex")));
			this.linkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel.ImeMode")));
			this.linkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel.LinkArea")));
			this.linkLabel.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel.Location")));
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel.RightToLeft")));
			this.linkLabel.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel.Size")));
			this.linkLabel.TabIndex = ((int)(resources.GetObject("linkLabel.TabIndex")));
			this.linkLabel.Text = resources.GetString("linkLabel.Text");
			this.linkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel.TextAlign")));
			this.toolTip.SetToolTip(this.linkLabel, resources.GetString("linkLabel.ToolTip"));
			this.linkLabel.Visible = ((bool)(resources.GetObject("linkLabel.Visible")));
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// validator
			//
			this.validator.ControlToValidate = this;
			// 
			// listValidator
			//
			this.listValidator.ControlToValidate = this.listItems;
			this.listValidator.Text = resources.GetString("listValidator.Text");
			this.listValidator.Title = resources.GetString("listValidator.Title");
			this.listValidator.Validating += new ValidationEventHandler(this.listValidator_Validating);
			// 
			// WizardChooseItemsControl
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.labelNextLabel);
			this.Controls.Add(this.groupBox);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChooseItemsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Controls.SetChildIndex(this.groupBox, 0);
			this.Controls.SetChildIndex(this.labelNextLabel, 0);
			this.groupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listValidator)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
