/*
 * Shows a wizard page that lists identities from the wizard state bag and lets the user pick one,
 * or several with checkboxes, and type a message. OnUpdateControls rebuilds the list from
 * "SearchResults", marks entries found in "SelectedContacts", restores "Message", sorts on the
 * first column and sizes the columns. OnUpdateStateBag writes the picked identities and the
 * message back. OnNext runs the form validator, whose list check rejects picks that already have
 * an identity type other than None, empty picks when ErrorOnEmptySelection is set, and too many
 * checked items. MaximumSelectionLength decides between single-selection and checkbox mode, and
 * every method uses the same test on it to choose between SelectedItems and CheckedItems.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Collections;

using AlmeLor.Client.Helpers;
using System.Globalization;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Wizard control to choose a contact.
	/// </summary>
	public class WizardChooseUserControl : Gardatra.Windows.Forms.Wizards.WizardStandardControl
	{
		/// <summary>
		/// These four overrides only forward to the base class; the attribute hides them from the
		/// property grid.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public override string Title
		{
			get
			{
				return base.Title;
			}
			set
			{
				base.Title = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public override string Description
		{
			get
			{
				return base.Description;
			}
			set
			{
				base.Description = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public override Color TitleColor
		{
			get
			{
				return base.TitleColor;
			}
			set
			{
				base.TitleColor = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public override Color DescriptionColor
		{
			get
			{
				return base.DescriptionColor;
			}
			set
			{
				base.DescriptionColor = value;
			}
		}

		/// <summary>
		/// Indexes into imageList, picked per IdentityType in OnUpdateControls.
		/// </summary>
		private const int imageUser = 0;
		private const int imageContact = 1;
		private const int imageIncoming = 2;
		private const int imagePending = 3;

		/// <summary>
		/// A value of 1 means single selection through SelectedItems; anything above 1 switches to
		/// checkboxes and CheckedItems.
		/// </summary>
		private int maximumSelectionLength = 1;
		private bool errorOnEmptySelection = true;

		/// <summary>
		/// Column the list is currently sorted on; OnUpdateControls resets it to -1 before sorting.
		/// </summary>
		private int sortColumn;
		private bool sortAscending = true;

		private System.Windows.Forms.Label labelChooseContact;
		private Gardatra.Windows.Forms.ListViewEx listContacts;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ColumnHeader chCountry;
		private System.Windows.Forms.ColumnHeader chNickName;
		private System.Windows.Forms.ColumnHeader chFirstName;
		private System.Windows.Forms.ColumnHeader chLastName;
		private System.Windows.Forms.Label labelClickNext;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox textMessage;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator listValidator;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizardChooseUserControl() : this(null)
		{
		}

		public WizardChooseUserControl(System.ComponentModel.IContainer container) : base(container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so its values replace the ones loaded from resources.
			Initialize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Component disposal comes first, then the base control is disposed.
			base.Dispose( disposing );
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseUserControl));
			this.labelChooseContact = new System.Windows.Forms.Label();
			this.labelClickNext = new System.Windows.Forms.Label();
			this.listContacts = new Gardatra.Windows.Forms.ListViewEx();
			this.chNickName = new System.Windows.Forms.ColumnHeader();
			this.chFirstName = new System.Windows.Forms.ColumnHeader();
			this.chLastName = new System.Windows.Forms.ColumnHeader();
			this.chCountry = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.labelMessage = new System.Windows.Forms.Label();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.listValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// labelChooseContact
			// 
			this.labelChooseContact.AccessibleDescription = resources.GetString("labelChooseContact.AccessibleDescription");
			this.labelChooseContact.AccessibleName = resources.GetString("labelChooseContact.AccessibleName");
			this.labelChooseContact.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelChooseContact.Anchor")));
			this.labelChooseContact.AutoSize = ((bool)(resources.GetObject("labelChooseContact.AutoSize")));
			this.labelChooseContact.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelChooseContact.Dock")));
			this.labelChooseContact.Enabled = ((bool)(resources.GetObject("labelChooseContact.Enabled")));
			this.labelChooseContact.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelChooseContact.Font = ((System.Drawing.Font)(resources.GetObject("labelChooseContact.Font")));
			this.labelChooseContact.Image = ((System.Drawing.Image)(resources.GetObject("labelChooseContact.Image")));
			this.labelChooseContact.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelChooseContact.ImageAlign")));
			this.labelChooseContact.ImageIndex = ((int)(resources.GetObject("labelChooseContact.ImageIndex")));
			this.labelChooseContact.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelChooseContact.ImeMode")));
			this.labelChooseContact.Location = ((System.Drawing.Point)(resources.GetObject("labelChooseContact.Location")));
			this.labelChooseContact.Name = "labelChooseContact";
			this.labelChooseContact.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelChooseContact.RightToLeft")));
			this.labelChooseContact.Size = ((System.Drawing.Size)(resources.GetObject("labelChooseContact.Size")));
			this.labelChooseContact.TabIndex = ((int)(resources.GetObject("labelChooseContact.TabIndex")));
			this.labelChooseContact.Text = resources.GetString("labelChooseContact.Text");
			this.labelChooseContact.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelChooseContact.TextAlign")));
			this.labelChooseContact.UseMnemonic = false;
			this.labelChooseContact.Visible = ((bool)(resources.GetObject("labelChooseContact.Visible")));
			// 
			// labelClickNext
			// 
			this.labelClickNext.AccessibleDescription = resources.GetString("labelClickNext.AccessibleDescription");
			this.labelClickNext.AccessibleName = resources.GetString("labelClickNext.AccessibleName");
			this.labelClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelClickNext.Anchor")));
			this.labelClickNext.AutoSize = ((bool)(resources.GetObject("labelClickNext.AutoSize")));
			this.labelClickNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelClickNext.Dock")));
			this.labelClickNext.Enabled = ((bool)(resources.GetObject("labelClickNext.Enabled")));
			this.labelClickNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelClickNext.Font = ((System.Drawing.Font)(resources.GetObject("labelClickNext.Font")));
			this.labelClickNext.Image = ((System.Drawing.Image)(resources.GetObject("labelClickNext.Image")));
			this.labelClickNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelClickNext.ImageAlign")));
			this.labelClickNext.ImageIndex = ((int)(resources.GetObject("labelClickNext.ImageIndex")));
			this.labelClickNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelClickNext.ImeMode")));
			this.labelClickNext.Location = ((System.Drawing.Point)(resources.GetObject("labelClickNext.Location")));
			this.labelClickNext.Name = "labelClickNext";
			this.labelClickNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelClickNext.RightToLeft")));
			this.labelClickNext.Size = ((System.Drawing.Size)(resources.GetObject("labelClickNext.Size")));
			this.labelClickNext.TabIndex = ((int)(resources.GetObject("labelClickNext.TabIndex")));
			this.labelClickNext.Text = resources.GetString("labelClickNext.Text");
			this.labelClickNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelClickNext.TextAlign")));
			this.labelClickNext.UseMnemonic = false;
			this.labelClickNext.Visible = ((bool)(resources.GetObject("labelClickNext.Visible")));
			// 
			// listContacts
			// 
			this.listContacts.AccessibleDescription = resources.GetString("listContacts.AccessibleDescription");
			this.listContacts.AccessibleName = resources.GetString("listContacts.AccessibleName");
			this.listContacts.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listContacts.Alignment")));
			this.listContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listContacts.Anchor")));
			this.listContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listContacts.BackgroundImage")));
			this.listContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.chNickName,
																						   this.chFirstName,
																						   this.chLastName,
																						   this.chCountry});
			this.listContacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listContacts.Dock")));
			this.listContacts.EmptyMessage = resources.GetString("listContacts.EmptyMessage");
			this.listContacts.Enabled = ((bool)(resources.GetObject("listContacts.Enabled")));
			this.listContacts.Font = ((System.Drawing.Font)(resources.GetObject("listContacts.Font")));
			this.listContacts.FullRowSelect = true;
			this.listContacts.HideSelection = false;
			this.listContacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listContacts.ImeMode")));
			this.listContacts.LabelWrap = ((bool)(resources.GetObject("listContacts.LabelWrap")));
			this.listContacts.Location = ((System.Drawing.Point)(resources.GetObject("listContacts.Location")));
			this.listContacts.MultiSelect = false;
			this.listContacts.Name = "listContacts";
			this.listContacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listContacts.RightToLeft")));
			this.listContacts.Size = ((System.Drawing.Size)(resources.GetObject("listContacts.Size")));
			this.listContacts.SmallImageList = this.imageList;
			this.listContacts.TabIndex = ((int)(resources.GetObject("listContacts.TabIndex")));
			this.listContacts.Text = resources.GetString("listContacts.Text");
			this.listContacts.View = System.Windows.Forms.View.Details;
			this.listContacts.Visible = ((bool)(resources.GetObject("listContacts.Visible")));
			this.listContacts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listContacts_ColumnClick);
			// 
			// chNickName
			// 
			this.chNickName.Text = resources.GetString("chNickName.Text");
			this.chNickName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chNickName.TextAlign")));
			this.chNickName.Width = ((int)(resources.GetObject("chNickName.Width")));
			// 
			// chFirstName
			// 
			this.chFirstName.Text = resources.GetString("chFirstName.Text");
			this.chFirstName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chFirstName.TextAlign")));
			this.chFirstName.Width = ((int)(resources.GetObject("chFirstName.Width")));
			// 
			// chLastName
			// 
			this.chLastName.Text = resources.GetString("chLastName.Text");
			this.chLastName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chLastName.TextAlign")));
			this.chLastName.Width = ((int)(resources.GetObject("chLastName.Width")));
			// 
			// chCountry
			// 
			this.chCountry.Text = resources.GetString("chCountry.Text");
			this.chCountry.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chCountry.TextAlign")));
			this.chCountry.Width = ((int)(resources.GetObject("chCountry.Width")));
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelMessage
			// 
			this.labelMessage.AccessibleDescription = resources.GetString("labelMessage.AccessibleDescription");
			this.labelMessage.AccessibleName = resources.GetString("labelMessage.AccessibleName");
			this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMessage.Anchor")));
			this.labelMessage.AutoSize = ((bool)(resources.GetObject("labelMessage.AutoSize")));
			this.labelMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMessage.Dock")));
			this.labelMessage.Enabled = ((bool)(resources.GetObject("labelMessage.Enabled")));
			this.labelMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMessage.Font = ((System.Drawing.Font)(resources.GetObject("labelMessage.Font")));
			this.labelMessage.Image = ((System.Drawing.Image)(resources.GetObject("labelMessage.Image")));
			this.labelMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.ImageAlign")));
			this.labelMessage.ImageIndex = ((int)(resources.GetObject("labelMessage.ImageIndex")));
			this.labelMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMessage.ImeMode")));
			this.labelMessage.Location = ((System.Drawing.Point)(resources.GetObject("labelMessage.Location")));
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMessage.RightToLeft")));
			this.labelMessage.Size = ((System.Drawing.Size)(resources.GetObject("labelMessage.Size")));
			this.labelMessage.TabIndex = ((int)(resources.GetObject("labelMessage.TabIndex")));
			this.labelMessage.Text = resources.GetString("labelMessage.Text");
			this.labelMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.TextAlign")));
			this.labelMessage.UseMnemonic = false;
			this.labelMessage.Visible = ((bool)(resources.GetObject("labelMessage.Visible")));
			// 
			// textMessage
			// 
			this.textMessage.AccessibleDescription = resources.GetString("textMessage.AccessibleDescription");
			this.textMessage.AccessibleName = resources.GetString("textMessage.AccessibleName");
			this.textMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textMessage.Anchor")));
			this.textMessage.AutoSize = ((bool)(resources.GetObject("textMessage.AutoSize")));
			this.textMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textMessage.BackgroundImage")));
			this.textMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textMessage.Dock")));
			this.textMessage.Enabled = ((bool)(resources.GetObject("textMessage.Enabled")));
			this.textMessage.Font = ((System.Drawing.Font)(resources.GetObject("textMessage.Font")));
			this.textMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textMessage.ImeMode")));
			this.textMessage.Location = ((System.Drawing.Point)(resources.GetObject("textMessage.Location")));
			this.textMessage.MaxLength = ((int)(resources.GetObject("textMessage.MaxLength")));
			this.textMessage.Multiline = ((bool)(resources.GetObject("textMessage.Multiline")));
			this.textMessage.Name = "textMessage";
			this.textMessage.PasswordChar = ((char)(resources.GetObject("textMessage.PasswordChar")));
			this.textMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textMessage.RightToLeft")));
			this.textMessage.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textMessage.ScrollBars")));
			this.textMessage.Size = ((System.Drawing.Size)(resources.GetObject("textMessage.Size")));
			this.textMessage.TabIndex = ((int)(resources.GetObject("textMessage.TabIndex")));
			this.textMessage.Text = resources.GetString("textMessage.Text");
			this.textMessage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textMessage.TextAlign")));
			this.textMessage.Visible = ((bool)(resources.GetObject("textMessage.Visible")));
			this.textMessage.WordWrap = ((bool)(resources.GetObject("textMessage.WordWrap")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// listValidator
			// 
			this.listValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.listValidator.ControlToValidate = this.listContacts;
			this.listValidator.Text = resources.GetString("listValidator.Text");
			this.listValidator.Title = resources.GetString("listValidator.Title");
			this.listValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.listValidator_Validating);
			// 
			// WizardChooseUserControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.textMessage);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.listContacts);
			this.Controls.Add(this.labelClickNext);
			this.Controls.Add(this.labelChooseContact);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChooseUserControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.labelChooseContact, 0);
			this.Controls.SetChildIndex(this.labelClickNext, 0);
			this.Controls.SetChildIndex(this.listContacts, 0);
			this.Controls.SetChildIndex(this.labelMessage, 0);
			this.Controls.SetChildIndex(this.textMessage, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Initialize()
		{
			DefaultTitle = Messages.Message[ResWizardChooseUser.Title];
			// Replaces the MaxLength loaded from resources.
			textMessage.MaxLength = 512;
		}

		#region Public Properties

		[System.ComponentModel.CategoryAttribute("Wizard content"),
		System.ComponentModel.DefaultValueAttribute(1)]
		public int MaximumSelectionLength
		{
			get
			{
				return maximumSelectionLength;
			}
			set
			{
				// Values below 1 throw; a valid value is applied at once, so setting 3 turns on
				// checkboxes and the multiple-choice texts.
				if( value < 1 )
				{
					throw new System.ArgumentOutOfRangeException("value");
				}

				maximumSelectionLength = value;
				UpdateMultipleSelect();
			}
		}

		[System.ComponentModel.CategoryAttribute("Wizard content"),
		System.ComponentModel.DefaultValueAttribute(true)]
		public bool ErrorOnEmptySelection
		{
			get
			{
				return errorOnEmptySelection;
			}
			set
			{
				errorOnEmptySelection = value;
			}
		}
		#endregion

		#region Base Event Overrides

		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext(e);
			// OR-ing keeps a cancel already set by the base class even when validation passes.
			e.Cancel |= !validator.Validate();
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);

			// The list is rebuilt from scratch on every update, so no earlier items or marks
			// survive.
			listContacts.Items.Clear();

			// search results
			UntrustedIdentityIdedList searchResults = e.StateBag["SearchResults"] as UntrustedIdentityIdedList;
			// selected contacts
			UntrustedIdentityIdedList selected = e.StateBag["SelectedContacts"] as UntrustedIdentityIdedList;

			if( searchResults != null )
			{
				foreach( UntrustedIdentity untrusted in searchResults )
				{
					// determine state
					int image;

					// OutgoingTrustRequest and Admin share the pending icon; any other type gets
					// -1, which leaves the item without an image.
					switch( untrusted.IdentityType )
					{
						case IdentityType.Contact:
							image = imageUser;
							break;
						case IdentityType.TrustedContact:
							image = imageContact;
							break;
						case IdentityType.IncomingTrustRequest:
							image = imageIncoming;
							break;
						case IdentityType.OutgoingTrustRequest:
						case IdentityType.Admin:
							image = imagePending;
							break;
						default:
							image = -1;
							break;
					}
			
					// create item
					ListViewItem item = new ListViewItem(
					new string[] {
								untrusted.Nickname, 
								untrusted.FirstName, 
								untrusted.LastName, 
								untrusted.Country.DisplayName
								}, image);

					// The identity is kept in Tag so OnUpdateStateBag and the validator can cast
					// it back.
					item.Tag = untrusted;

					listContacts.Items.Add(item);
					// Prior picks are restored as checks in checkbox mode and as selection
					// otherwise.
					if( selected != null && selected.Contains(untrusted) )
					{
						// mark it?
						if( maximumSelectionLength > 1 )
						{
							// multiple?
							item.Checked = true;
						}
						else
						{
							// single
							item.Selected = true;
						}
					}
				}
			}

			// Without this reset a return visit already sorted on column 0 would hit the toggle
			// branch in SortColumn and sort descending.
			sortColumn = -1;
			SortColumn(0); // this sorts ascending on the nickname

			// Only a stored message replaces the text box content.
			if( e.StateBag["Message"] != null )
			{
				textMessage.Text = (string) e.StateBag["Message"];
			}

			// might want to select the first item
			if( selected == null && listContacts.Items.Count == 1 )
			{
				// A single result is preselected only when the state bag held no earlier
				// selection.
				listContacts.Items[0].Selected = true;
			}

			// Widths are recomputed after the list has been filled.
			UpdateHeaderSize();
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);

			UntrustedIdentityIdedList selectedContacts = new UntrustedIdentityIdedList();

			if( maximumSelectionLength > 1 )
			{
				// need to grab the checked items
				foreach( ListViewItem item in listContacts.CheckedItems )
				{
					selectedContacts.Add((UntrustedIdentity) item.Tag);
				}
			}
			else if( listContacts.SelectedItems.Count != 0 )
			{
				ListViewItem item = listContacts.SelectedItems[0];
				selectedContacts.Add((UntrustedIdentity) item.Tag);
			}

			// An empty pick is stored as null, which OnUpdateControls treats as no earlier
			// selection and so allows a sole result to be preselected.
			if( selectedContacts.Count == 0 )
			{
				e.StateBag["SelectedContacts"] = null;
			}
			else
			{
				e.StateBag["SelectedContacts"] = selectedContacts;
			}

			// The message is always written, even when empty.
			e.StateBag["Message"] = textMessage.Text;
		}

		#endregion

		private void UpdateMultipleSelect()
		{
			// Both flags follow the same threshold as the rest of the class.
			listContacts.MultiSelect = maximumSelectionLength > 1;
			listContacts.CheckBoxes = maximumSelectionLength > 1;
			Description = "";

			if( maximumSelectionLength > 1 )
			{
				// update strings
				labelClickNext.Text = Messages.Message[ResWizardChooseUser.ClickNextMultiple];
				labelChooseContact.Text = Messages.Message[ResWizardChooseUser.SelectMultiple];
				DefaultTitle = Messages.Message[ResWizardChooseUser.TitleMultiple];
			}
			else
			{
				// revert strings
				labelClickNext.Text = Messages.Message[ResWizardChooseUser.ClickNext];
				labelChooseContact.Text = Messages.Message[ResWizardChooseUser.Select];
				DefaultTitle = Messages.Message[ResWizardChooseUser.Title];
			}
		}

		private void UpdateHeaderSize()
		{
			// BeginUpdate pairs with EndUpdate in finally, so redrawing resumes even if a width
			// assignment throws.
			listContacts.BeginUpdate();
			try
			{
				// set the first three columns to 28%
				int w = listContacts.ClientBounds.Width - 4;
				// Example: a client width of 504 gives w = 500, three columns of 140 each, and a
				// last column of 500 - 420 - 1 = 79.
				int[] colWidth = new int[4] { (int) (w * 0.28f), (int) (w * 0.28f), (int) (w * 0.28f), 0 };

				// last one should be the slack width
				colWidth[3] = (w - (colWidth[0] + colWidth[1] + colWidth[2])) - 1;

				// update
				for( int i = 0; i < colWidth.Length; i++ )
				{
					// Indexes 0 to 3 match the four column headers added by the designer.
					listContacts.Columns[i].Width = colWidth[i];
				}
			}
			finally
			{
				listContacts.EndUpdate();
			}
		}

		private void SortColumn(int column)
		{
			// Clicking the same column twice flips the direction; a new column starts ascending.
			// Assigning a new comparer re-sorts the list.
			if( column == sortColumn )
			{
				sortAscending = !sortAscending;
			}
			else
			{
				sortColumn = column;
				sortAscending = true;
			}

			// create comparer
			listContacts.ListViewItemSorter = new ListViewItemComparer(sortColumn, sortAscending);
		}

		#region Event Handlers

		private void listValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// check to see if someone is already a contact => error if so
			// also check to make sure someone is selected if such is wanted
			string displayName = null;

			// Only the first picked identity whose type is not None is reported; its display name
			// goes into the error text.
			if( maximumSelectionLength > 1 )
			{
				foreach( ListViewItem item in listContacts.CheckedItems )
				{
					UntrustedIdentity untrusted = (UntrustedIdentity) item.Tag;
					if( untrusted.IdentityType != IdentityType.None )
					{
						displayName = ContactListHelper.GetIdentityDisplayName(untrusted);
						break;
					}
				}
			}
			else
			{
				foreach( ListViewItem item in listContacts.SelectedItems )
				{
					UntrustedIdentity untrusted = (UntrustedIdentity) item.Tag;
					if( untrusted.IdentityType != IdentityType.None )
					{
						displayName = ContactListHelper.GetIdentityDisplayName(untrusted);
						break;
					}
				}
			}

			// Checks run in order, so an already-known identity is reported before an empty or
			// oversized selection.
			if( displayName != null )
			{
				listValidator.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardChooseUser.AlreadyInContactList], displayName);
				e.IsValid = false;
			}
			else if( errorOnEmptySelection && maximumSelectionLength == 1 && listContacts.SelectedItems.Count == 0 )
			{
				listValidator.Text = Messages.Message[ResWizardChooseUser.NoSelection];
				e.IsValid = false;
			}
			else if( errorOnEmptySelection && maximumSelectionLength > 1 && listContacts.CheckedItems.Count == 0 )
			{
				listValidator.Text = Messages.Message[ResWizardChooseUser.NoSelectionMultiple];
				e.IsValid = false;
			}
			else if( maximumSelectionLength > 1 && listContacts.CheckedItems.Count > maximumSelectionLength )
			{
				listValidator.Text = string.Format(Messages.Message[ResWizardChooseUser.MaximumLengthExceeded], maximumSelectionLength);
				e.IsValid = false;
			}
		}

		private void listContacts_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// A header click re-sorts on that column, toggling direction on repeat clicks.
			SortColumn(e.Column);
		}

		#endregion

	}
}
