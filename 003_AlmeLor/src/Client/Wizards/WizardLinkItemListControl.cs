/*
 * Shows a collection from the wizard state bag as a two-column list: the item name, and a blue
 * underlined link column holding either a fixed link text or the item's absolute URL. Names and
 * URLs are read by reflection from the string and Uri properties named by DisplayMember and
 * UrlMember. OnUpdateControls fills the list from the bag entries named by ListName and
 * SelectedItemName, and OnUpdateStateBag writes the chosen item back. Clicking the link column
 * opens that URL, and Next is cancelled when validation fails, with the custom validator's check
 * passed on to the Validating event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using Gardatra.Net;

namespace AlmeLor.Client.Wizards
{
	public class WizardLinkItemListControl : WizardStandardControl
	{
		private ColumnHeader nameHeader;
		private ColumnHeader urlHeader;

		private FormValidator validator;
		private CustomValidator customValidator;
		private ListView itemList;
		private Label listLabel;

		private string linkName;
		private Font subItemFont;

		private IContainer components = null;
		private bool needSelection = true;
		private string displayName = "Name";
		private string displayMember = "Name";
		private string urlMember = "Url";
		private string listName = "Items";
		private string selectedItemName = "SelectedItem";

		public WizardLinkItemListControl(): this(null)
		{
		}
		public WizardLinkItemListControl(IContainer container): base(container)
		{
            InitializeComponent();            
			// The underlined copy of the list font belongs to this control and is released in
			// Dispose.
			subItemFont = new Font(itemList.Font.FontFamily, itemList.Font.SizeInPoints, itemList.Font.Style|FontStyle.Underline);
		}

		[Browsable(false)]
		public CustomValidator CustomValidator { get { return customValidator; } }

		[
		 Localizable(true),
		 DefaultValue("")
		]
		public string ListTitle
		{
			get { return listLabel.Text; }
			set { listLabel.Text = value; }
		}
		[
		 Localizable(true),
		 DefaultValue("Name")
		]
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}
		[DefaultValue("Name")]
		public string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value; }
		}
		[DefaultValue("Url")]
		public string UrlMember
		{
			get { return urlMember; }
			set { urlMember = value; }
		}
		[
		 Localizable(true),
		 DefaultValue((string)null)
		]
		public string LinkName
		{
			get { return linkName; }
			set { linkName = value; }
		}
		[DefaultValue(true)]
		public bool NeedSelection
		{
			get { return needSelection; }
			set { needSelection = value; }
		}
		[DefaultValue("Items")]
		public string ListName
		{
			get { return listName; }
			set { listName = value; }
		}
		[DefaultValue("SelectedItem")]
		public string SelectedItemName
		{
			get { return selectedItemName; }
			set { selectedItemName = value; }
		}
		[Browsable(false)]
		public object SelectedItem
		{
			get
			{
				if(itemList.SelectedItems.Count == 0)
				{
					return null;
				}
				return itemList.SelectedItems[0].Tag;
			}
		}

		[Category("Wizard")]
		public event ValidationEventHandler Validating;

		protected override void Dispose(bool disposing)
		{
			// If you dispose your stuff
			// you must FIRST dispose your stuff and ONLY THEN call the master dispose
			// to give the masters destructor a chance to run
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(subItemFont != null)
				{
					subItemFont.Dispose();
					subItemFont = null;
				}
			}

			base.Dispose(disposing);
		}
		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls (e);

			// The entry named by ListName must hold an ICollection for the loop below to enumerate
			// it.
			ICollection items = e.StateBag[listName] as ICollection;
			object selectedItem = e.StateBag[selectedItemName];

			itemList.Items.Clear();

			foreach (object item in items)
			{
				ListViewItem li = new ListViewItem(GetItemName(item));
				li.Tag = item;
				// Without this the row's style would override the colour and font set on the link
				// sub-item.
				li.UseItemStyleForSubItems = false;

                string itemLinkName;
				if(linkName != null && linkName.Length != 0)
				{
				    itemLinkName = linkName;
				}
                else
				    itemLinkName = GetItemUrl(item).AbsoluteUri;

				ListViewItem.ListViewSubItem subItem = li.SubItems.Add(itemLinkName);
				subItem.ForeColor = Color.Blue;
				subItem.Font = subItemFont;

				itemList.Items.Add(li);
				// With no stored selection and NeedSelection set, the first item enumerated gets
				// selected. Because the list sorts ascending, that item may not be the top row.
				if (needSelection && selectedItem == null)
				{
					selectedItem = item;
				}
				// The match uses reference equality, so the stored item must be the very instance
				// found in the collection.
				li.Selected = selectedItem == item;
			}
		}
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag (e);

			// MultiSelect is off, so the count is 0 or 1; with no selection null is stored,
			// clearing any earlier choice.
			if (itemList.SelectedItems.Count == 1)
			{
				e.StateBag[selectedItemName] = itemList.SelectedItems[0].Tag;
			}
			else
			{
				e.StateBag[selectedItemName] = null;
			}
		}
		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext(e);

			// The |= keeps a cancel already set by the base class; a failed validation can only
			// add one.
			e.Cancel |= ! validator.Validate();
		}
		private string GetItemName(object item)
		{
			// Only a property with this name and a string return type matches; otherwise pi is
			// null.
			PropertyInfo pi = item.GetType().GetProperty(displayMember, typeof(string));
			return (string)pi.GetValue(item, null);
		}
		private Uri GetItemUrl(object item)
		{
			PropertyInfo pi = item.GetType().GetProperty(urlMember, typeof(Uri));
			return (Uri)pi.GetValue(item, null);
		}
		private void itemList_Click(object sender, EventArgs e)
		{
			Point mousePos = itemList.PointToClient(Control.MousePosition);
			ListViewItem item = itemList.GetItemAt(mousePos.X, mousePos.Y);
			// Only clicks right of the first column act as links: with a 120-pixel first column, a
			// click at x=150 opens the URL, while x=80 just selects the row.
			if(item != null && mousePos.X > itemList.Columns[0].Width)
			{
				Uri link = GetItemUrl(item.Tag);
				if(link != null)
				{
					Gardatra.Net.WebBrowser.Launch(link);
				}
			}
		}
		private void customValidator_Validating(object sender, ValidationEventArgs e)
		{
			// Subscribers to Validating decide whether the list's state passes.
			OnValidate(e);
		}
		private void OnValidate(ValidationEventArgs e)
		{
			if (Validating != null)
			{
				Validating (this, e);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (WizardLinkItemListControl));
			this.itemList = new System.Windows.Forms.ListView();
			this.nameHeader = new System.Windows.Forms.ColumnHeader();
			this.urlHeader = new System.Windows.Forms.ColumnHeader();
			this.listLabel = new System.Windows.Forms.Label();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.customValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customValidator)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.itemList, "itemList");
			this.itemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.nameHeader, 
																					   this.urlHeader});
			this.itemList.FullRowSelect = true;
			this.itemList.LabelWrap = ((bool)(resources.GetObject("itemList.LabelWrap")));
			this.itemList.MultiSelect = false;
			this.itemList.Name = "itemList";
			this.itemList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.itemList.View = System.Windows.Forms.View.Details;
			this.itemList.Click += new System.EventHandler(this.itemList_Click);
			resources.ApplyResources(this.nameHeader, "nameHeader");
			resources.ApplyResources(this.urlHeader, "urlHeader");
			resources.ApplyResources(this.listLabel, "listLabel");
			this.listLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.listLabel.Name = "listLabel";
			this.validator.ControlToValidate = this;
			resources.ApplyResources(this.customValidator, "customValidator");
			this.customValidator.ControlToValidate = this.itemList;
			this.customValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.customValidator_Validating);
			resources.ApplyResources(this, "$this");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.Controls.Add(this.listLabel);
			this.Controls.Add(this.itemList);
			this.Name = "WizardLinkItemListControl";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.itemList, 0);
			this.Controls.SetChildIndex(this.listLabel, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
