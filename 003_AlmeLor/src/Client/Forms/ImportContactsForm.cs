/*
 * Shows a modal dialog that lists mail contacts of three types, filtered by three checkboxes, and
 * lets the user pick one by double-click, the OK button, or a search box with autocomplete. The
 * constructor restores the checkbox mask from settings. If the collection is already loaded it
 * fills the list at once; otherwise Initialize runs on a background thread, polls until loading
 * finishes, and posts SyncInitialize back to the UI thread with BeginInvoke. ShowDialog restores
 * the saved bounds, OnMove and OnSizeChanged track them, and OnClosing and OnClosed write the
 * checkbox mask and bounds back to settings. The chosen contact is read afterwards through
 * SelectedContact.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

using System.Runtime.Remoting.Messaging;

using System.Windows.Forms;

using Gardatra;
using Gardatra.Windows.Forms;
using Gardatra.Net;
using Gardatra.AlmeLor;

using AlmeLor;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Data;

namespace AlmeLor.Client.Forms
{
	public class ImportContactsForm : System.Windows.Forms.Form
	{
		#region Private members

		/// <summary>
		/// Last bounds seen while the window state was Normal, so a minimized or maximized size is
		/// never stored; it stays Rectangle.Empty until ShowDialog, a move or a resize sets it.
		/// </summary>
		Rectangle normalSizeBounds;

		private SmallHeaderControl header;

		private MailContact selectedContact;
		
		/// <summary>
		/// Can be replaced from the background thread in Initialize with
		/// ContactListHelper.MailContacts.
		/// </summary>
		private MailContactCollection mailContacts;
		/// <summary>
		/// Read once in the constructor from the Control key and passed as the second index of the
		/// collection indexer in UpdateList.
		/// </summary>
		private bool showDuplicates;
		
		/// <summary>
		/// A value of -1 means no column is sorted yet, so the first SortColumn(0) call sets
		/// ascending order instead of toggling it.
		/// </summary>
		private int sortColumn = -1;
		private bool sortAscending = true;

		#endregion

		#region Windows Form Designer generated code

		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.Button buttonOk;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkMSN;
		private Gardatra.Windows.Forms.ListViewEx listContacts;
		private System.Windows.Forms.CheckBox checkOutlook;
		private System.Windows.Forms.CheckBox checkOutlookExpress;
		private System.Windows.Forms.ColumnHeader columnEmail;
		private System.Windows.Forms.ColumnHeader columnType;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.TextBox textSearch;
		private Gardatra.Windows.Forms.AutoComplete autoComplete;
		private AlmeLor.Client.Controls.WaitingControl waitingControl;

		#endregion
		
		#region Construction

		public ImportContactsForm(MailContactCollection mailContacts)
		{
			InitializeComponent();

			// Members
			this.mailContacts = mailContacts;
			this.showDuplicates = (Control.ModifierKeys & Keys.Control) != 0;

			// Initialize member states
			MailContactTypes mailContactTypes = (MailContactTypes) Settings.Handler.GetInt32Value("ImportContactsTypes");
			
			// A box is checked only when its bit is in the saved mask, which overrides the
			// designer default of checked. The checkboxes are wired to Click, not CheckedChanged,
			// so setting Checked here does not call UpdateList.
			this.checkMSN.Checked = (mailContactTypes & MailContactTypes.Msn) != 0;
			this.checkOutlook.Checked = (mailContactTypes & MailContactTypes.Outlook) != 0;
			this.checkOutlookExpress.Checked = (mailContactTypes & MailContactTypes.OutlookExpress) != 0;
			
			// A null collection or one not yet loaded takes the background path.
			if( mailContacts != null && mailContacts.Loaded )
			{
				this.SyncInitialize();
			}
			else
			{
				if( !this.IsHandleCreated )
				{
					// The background thread calls BeginInvoke on this form, which needs a window
					// handle before the dialog is shown.
					this.CreateHandle();
				}
				
				// The delegate runs Initialize on a thread-pool thread with no callback.
				new VoidDelegate(this.Initialize).BeginInvoke(null, null);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Public properties

		public MailContact SelectedContact
		{
			get
			{
				return this.selectedContact;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Because this method hides the base method with new, the saved bounds are restored only
		/// when the call is made through an ImportContactsForm reference.
		/// </summary>
		new public DialogResult ShowDialog(IWin32Window owner)
		{
			// Get normal size bounds
			this.normalSizeBounds = this.Bounds;
			bool maximized = false;
			
			// Load window state
			if( Settings.Handler.GetWindow(WindowId, ref this.normalSizeBounds, ref maximized) &&
				LightweightShell.ValidateRectangle(this.normalSizeBounds) )
			{
				// Restored only if settings hold an entry for WindowId and the rectangle
				// validates; otherwise the designer start position applies.
				this.StartPosition = FormStartPosition.Manual;
				this.Bounds = this.normalSizeBounds;
			}

			// Required to set initial window size
			this.UpdateHeaderSize();
			
			return base.ShowDialog(owner);
		}

		#endregion

		#region Event handling

		protected override void OnMove(EventArgs e)
		{
			// Get normal size bounds
			if( this.WindowState == FormWindowState.Normal )
			{
				this.normalSizeBounds = this.Bounds;
			}
			
			base.OnMove(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Make sure grid gets updated
			this.UpdateHeaderSize();
			
			// Get normal size bounds
			if( this.WindowState == FormWindowState.Normal )
			{
				this.normalSizeBounds = this.Bounds;
			}
			
			base.OnSizeChanged (e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Builds the inverse of the constructor's mapping, e.g. only Outlook checked stores
			// just the Outlook bit.
			MailContactTypes mailContactTypes = 0;
			
			if( this.checkMSN.Checked ) mailContactTypes |= MailContactTypes.Msn;
			if( this.checkOutlook.Checked ) mailContactTypes |= MailContactTypes.Outlook;
			if( this.checkOutlookExpress.Checked ) mailContactTypes |= MailContactTypes.OutlookExpress;
			
			Settings.Handler.SetInt32Value("ImportContactsTypes", (int)mailContactTypes);
			
			base.OnClosing (e);
		}

		protected override void OnClosed(EventArgs e)
		{
			// Empty means no bounds were ever captured, so nothing is written.
			if( this.normalSizeBounds != Rectangle.Empty )
			{
				Settings.Handler.SetWindow(WindowId, this.normalSizeBounds, false);
			}
			
			base.OnClosed (e);
		}

		protected override void OnHelpRequested(HelpEventArgs e)
		{
			this.ShowHelp();
			
			// Marking the event handled keeps the default help processing from running after
			// ShowHelp.
			e.Handled = true;
			base.OnHelpRequested(e);
		}

		[OneWay]
		private void Initialize()
		{
			// Polls Loaded every 100 ms and posts the running count to the UI on each pass. It
			// stops silently if the form is disposed while waiting.
			ContactListHelper.LoadMailContacts(true);
			
			this.mailContacts = ContactListHelper.MailContacts;
			while( !this.mailContacts.Loaded )
			{
				if( this.IsDisposed )
				{
					// Abandonned
					return;
				}

				// Locking SyncRoot while reading Count keeps the read consistent with the loader
				// filling the collection.
				lock( this.mailContacts.SyncRoot )
				{
					this.BeginInvoke(
						new IntDelegate(this.SetLoadedContactsCount),
						this.mailContacts.Count);
				}
				
				System.Threading.Thread.Sleep(100);
			}

			// SyncInitialize is posted only if the form is still alive after loading completes.
			if( !this.IsDisposed )
			{
				this.BeginInvoke(
					new VoidDelegate(this.SyncInitialize));
			}
		}

		[OneWay]
		private void SetLoadedContactsCount( int count )
		{
			this.waitingControl.Text = string.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResImportContacts.ContactsCount],
				count);
		}

		/// <summary>
		/// Must run on the UI thread. Each checkbox is enabled only when the collection contains
		/// that type. The list is then filled, sorted ascending on the name column, and shown in
		/// place of the waiting control. Header widths are recomputed after the list becomes
		/// visible.
		/// </summary>
		private void SyncInitialize()
		{
			this.UpdateHeaderSize();
			
			// Update toggles
			this.checkMSN.Enabled = this.mailContacts.Contains(MailContactTypes.Msn);
			this.checkOutlook.Enabled = this.mailContacts.Contains(MailContactTypes.Outlook);
			this.checkOutlookExpress.Enabled = this.mailContacts.Contains(MailContactTypes.OutlookExpress);
			
			// Update list
			this.UpdateList();
			
			// Sort list
			this.SortColumn(0);

			// Eable list
			this.listContacts.Visible = true;
			
			// Hide wait control
			this.waitingControl.Enabled = false;
			this.waitingControl.Visible = false;
			
			// Update size
			this.UpdateHeaderSize();
		}

		private void UpdateList()
		{
			if( this.mailContacts == null )
			{
				return;
			}
			
			// Clearing the items drops the selection, so OK stays disabled until
			// SelectedIndexChanged or TextChanged enables it again.
			this.buttonOk.Enabled = false;
			
			this.listContacts.BeginUpdate();
			try
			{
				this.listContacts.Items.Clear();
				
				// With no box checked the filter mask is 0 and is passed to the indexer as is.
				MailContactTypes filter = 0;
				
				if( this.checkMSN.Checked ) filter |= MailContactTypes.Msn;
				if( this.checkOutlook.Checked ) filter |= MailContactTypes.Outlook;
				if( this.checkOutlookExpress.Checked ) filter |= MailContactTypes.OutlookExpress;
				
				foreach(MailContact mailContact in this.mailContacts[filter, this.showDuplicates])
				{
					ListViewItem item = this.listContacts.Items.Add(mailContact.Name);
					item.SubItems.Add(mailContact.Email);
					item.SubItems.Add(Messages.Message["ResImportContacts." + mailContact.Type]);
					// The Tag holds the contact; the comparer, the selection handlers and the
					// autocomplete all read it back from there.
					item.Tag = mailContact;
				}
			}
			finally
			{
				this.listContacts.EndUpdate();
			}
		}

		private void UpdateHeaderSize()
		{
			this.listContacts.BeginUpdate();
			try
			{
				// The Type column gets a fixed 100 and the rest is split evenly. For example, a
				// client width of 505 gives 505 - 4 - 100 = 401, so Name and Email are each 200
				// and the odd pixel is dropped.
				int width = this.listContacts.ClientBounds.Width - 4 - 100;

				this.columnType.Width = 100;
				this.columnEmail.Width = this.columnName.Width = width / 2;
			}
			finally
			{
				this.listContacts.EndUpdate();
			}
		}

		// Sort a column and reverse the sort order if the same
		// column is sorted again
		private void SortColumn(int column)
		{
			// Check new vs old
			if(column == this.sortColumn)
			{
				// Clicking the same column twice gives ascending, then descending.
				this.sortAscending = !this.sortAscending;
			}
			else
			{
				this.sortColumn = column;
				this.sortAscending = true;
			}
			
			// Assigning a new comparer makes the list view re-sort its items.
			this.listContacts.ListViewItemSorter = new ListViewItemComparer(
				this.sortColumn, this.sortAscending);
		}

		/// <summary>
		/// Orders rows by the Name, Email or localized type string of the tagged contact. Rows
		/// without a contact yield null, which String.Compare orders before any string.
		/// </summary>
		private class ListViewItemComparer : System.Collections.IComparer
		{
			private int col;
			private bool asc;

			public ListViewItemComparer(int column, bool sortAscending)
			{
				col = column;
				asc = sortAscending;
			}

			public int Compare(object x, object y)
			{
				int returnVal = String.Compare(
					GetProperty((ListViewItem) x),
					GetProperty((ListViewItem) y));

				// Negating the result reverses the order for descending sorts.
				return asc ? returnVal : -returnVal;
			}
			
			private string GetProperty(ListViewItem item)
			{
				MailContact mailContact = item.Tag as MailContact;
				if( mailContact == null )
				{
					return null;
				}

				switch( col )
				{
					case 0 : return mailContact.Name;
					case 1 : return mailContact.Email;
					// Covers column 2 and any other index.
					default : return Messages.Message["ResImportContacts." + mailContact.Type];
				}
			}
		}

		private void ShowHelp()
		{
			try
			{
				// Any exception from opening the help page is discarded, so the dialog stays open.
				Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl());
			}
			catch
			{
			}
		}

		private void listContacts_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			this.SortColumn(e.Column);
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Only a single selected row sets selectedContact. The button's DialogResult.OK, set
			// in the designer, closes the dialog either way, so text typed in the search box alone
			// leaves SelectedContact unchanged.
			if( this.listContacts.SelectedItems.Count == 1 )
			{
				this.selectedContact = this.listContacts.SelectedItems[0].Tag as MailContact;
			}
		}

		private void checkType_Checked(object sender, System.EventArgs e)
		{
			this.UpdateList();
		}

		private void listContacts_DoubleClick(object sender, System.EventArgs e)
		{
			if( this.listContacts.SelectedItems.Count == 1 )
			{
				this.selectedContact = this.listContacts.SelectedItems[0].Tag as MailContact;
				// A double-click is not routed through buttonOk, so the result is set and the
				// dialog closed here.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Rebuilds the suggestions for the typed text s. Each contact is tried first against word
		/// pairs of its simplified name, then as an email prefix, then as a prefix of the whole
		/// formatted text. The first match found gives a suggestion whose highlight starts at the
		/// match offset and spans s.Length characters.
		/// </summary>
		private void autoComplete_UpdateItems(object sender, System.EventArgs e)
		{
			this.autoComplete.Items.Clear();
			
			string s = this.textSearch.Text;
			
			foreach(MailContact mailContact in this.mailContacts)
			{
				string text = UrlUtility.FormatEmailAddress( mailContact.Name, mailContact.Email );

				AutoCompleteItem item = null;
				
				// One part match
				string[] texts =
					StringUtility.Simplify(mailContact.Name, SimplifyOptions.All).Split(' ');
				// Each part is a word joined with its following word, and the last part is the
				// last word alone. For example, "ann lee smith" gives "ann lee", "lee smith" and
				// "smith".
				string[] parts = new string[texts.Length];

				parts[parts.Length - 1] = texts[parts.Length - 1];
				for(int i = parts.Length - 2; i >= 0; i--)
				{
					parts[i] = texts[i] + " " + texts[i+1];
				}
				
				int index = 0;
				for(int i = 0; i < parts.Length; i++)
				{
					// Compares the first s.Length characters of the simplified search text with
					// the part, ignoring case.
					if( String.Compare(
						StringUtility.Simplify(s, SimplifyOptions.All),
						0,
						parts[i],
						0,
						s.Length,
						true,
						CultureInfo.CurrentUICulture )== 0 )
					{
						item = new AutoCompleteItem(text, index, s.Length);
						
						break;
					}
					
					// Advances the offset past word i and one space. In "ann lee smith" the
					// offsets are 0, 4 and 8, counted in the simplified name.
					index += 1 + texts[i].Length;
				}
				
				// Search for email
				if( item == null &&
					String.Compare( s, 0, mailContact.Email, 0, s.Length, true, CultureInfo.CurrentUICulture ) == 0 )
				{
					// An email match starts its highlight at the name's length plus two within the
					// formatted text.
					item = new AutoCompleteItem(text, 2 + mailContact.Name.Length, s.Length);
				}
				
				// Exact match
				if( item == null &&
					String.Compare( s, 0, text, 0, s.Length, true, CultureInfo.CurrentUICulture ) == 0 )
				{
					item = new AutoCompleteItem(text, 0, s.Length);
				}
				
				if( item != null )
				{
					item.Tag = mailContact;
					this.autoComplete.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Clears the selection, then selects, focuses and scrolls to the first row whose tagged
		/// contact is == to the suggestion's. A null item only clears the selection.
		/// </summary>
		private void autoComplete_SelectItem(object sender, Gardatra.Windows.Forms.AutoCompleteEventArgs e)
		{
			this.listContacts.BeginUpdate();
			try
			{
				this.listContacts.SelectedItems.Clear();
				
				if( e.Item != null )
				{
					// Get the chosen contact
					MailContact selectedMailContact = e.Item.Tag as MailContact;
					
					foreach(ListViewItem item in this.listContacts.Items)
					{
						// Check for item matching the chosen contact
						MailContact mailContact = item.Tag as MailContact;
						if( mailContact == selectedMailContact )
						{
							item.Focused = true;
							item.EnsureVisible();
							item.Selected = true;
							
							break;
						}
					}
				}
				
				// Only needed because we are no longer looping in the LVN_ITEMCHANGED notification
				this.listContacts.Refresh();
			}
			finally
			{
				this.listContacts.EndUpdate();
			}
		}

		private void listContacts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Autocomplete is off while this handler writes textSearch.Text, and the finally block
			// turns it back on, including after the early return.
			this.autoComplete.Enabled = false;
			
			try
			{
				if( this.listContacts.SelectedItems.Count > 0 )
				{
					// Get the selected contact
					MailContact mailContact = this.listContacts.SelectedItems[0].Tag as MailContact;
					if( mailContact != null )
					{
						this.textSearch.Text = UrlUtility.FormatEmailAddress(
							mailContact.Name, mailContact.Email);
						this.buttonOk.Enabled = true;
						
						return;
					}
				}
				
				// Reached with no selected row or a row without a contact.
				this.buttonOk.Enabled = false;
				this.textSearch.Text = "";
			}
			finally
			{
				this.autoComplete.Enabled = true;
			}
		}

		private void textSearch_TextChanged(object sender, System.EventArgs e)
		{
			// Update list selection
			foreach(ListViewItem item in this.listContacts.Items)
			{
				MailContact mailContact = item.Tag as MailContact;
				string text = UrlUtility.FormatEmailAddress(mailContact.Name, mailContact.Email);
				
				if(String.Compare(this.textSearch.Text, text, true, CultureInfo.CurrentUICulture) == 0)
				{
					this.buttonOk.Enabled = true;
					return;
				}
			}
			
			this.buttonOk.Enabled = false;
		}

		/// <summary>
		/// Designer layout: most properties come from resources. The three checkboxes share
		/// checkType_Checked through Click, and autoComplete is bound to textSearch.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportContactsForm));
			this.header = new AlmeLor.Client.Controls.SmallHeaderControl();
			this.checkMSN = new System.Windows.Forms.CheckBox();
			this.listContacts = new Gardatra.Windows.Forms.ListViewEx();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnEmail = new System.Windows.Forms.ColumnHeader();
			this.columnType = new System.Windows.Forms.ColumnHeader();
			this.buttonOk = new System.Windows.Forms.Button();
			this.checkOutlook = new System.Windows.Forms.CheckBox();
			this.checkOutlookExpress = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.waitingControl = new AlmeLor.Client.Controls.WaitingControl(this.components);
			this.labelSearch = new System.Windows.Forms.Label();
			this.textSearch = new System.Windows.Forms.TextBox();
			this.autoComplete = new Gardatra.Windows.Forms.AutoComplete(this.components);
			((System.ComponentModel.ISupportInitialize)(this.autoComplete)).BeginInit();
			this.SuspendLayout();
			// 
			// header
			// 
			this.header.AccessibleDescription = resources.GetString("header.AccessibleDescription");
			this.header.AccessibleName = resources.GetString("header.AccessibleName");
			this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("header.Anchor")));
			this.header.AutoScroll = ((bool)(resources.GetObject("header.AutoScroll")));
			this.header.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("header.AutoScrollMargin")));
			this.header.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("header.AutoScrollMinSize")));
			this.header.BackColor = System.Drawing.SystemColors.Control;
			this.header.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("header.BackgroundImage")));
			this.header.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("header.Dock")));
			this.header.Enabled = ((bool)(resources.GetObject("header.Enabled")));
			this.header.Font = ((System.Drawing.Font)(resources.GetObject("header.Font")));
			this.header.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("header.ImeMode")));
			this.header.Location = ((System.Drawing.Point)(resources.GetObject("header.Location")));
			this.header.Name = "header";
			this.header.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("header.RightToLeft")));
			this.header.Size = ((System.Drawing.Size)(resources.GetObject("header.Size")));
			this.header.TabIndex = ((int)(resources.GetObject("header.TabIndex")));
			this.header.Title = resources.GetString("header.Title");
			this.header.Visible = ((bool)(resources.GetObject("header.Visible")));
			// 
			// checkMSN
			// 
			this.checkMSN.AccessibleDescription = resources.GetString("checkMSN.AccessibleDescription");
			this.checkMSN.AccessibleName = resources.GetString("checkMSN.AccessibleName");
			this.checkMSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkMSN.Anchor")));
			this.checkMSN.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkMSN.Appearance")));
			this.checkMSN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkMSN.BackgroundImage")));
			this.checkMSN.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkMSN.CheckAlign")));
			this.checkMSN.Checked = true;
			this.checkMSN.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkMSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkMSN.Dock")));
			this.checkMSN.Enabled = ((bool)(resources.GetObject("checkMSN.Enabled")));
			this.checkMSN.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkMSN.FlatStyle")));
			this.checkMSN.Font = ((System.Drawing.Font)(resources.GetObject("checkMSN.Font")));
			this.checkMSN.Image = ((System.Drawing.Image)(resources.GetObject("checkMSN.Image")));
			this.checkMSN.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkMSN.ImageAlign")));
			this.checkMSN.ImageIndex = ((int)(resources.GetObject("checkMSN.ImageIndex")));
			this.checkMSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkMSN.ImeMode")));
			this.checkMSN.Location = ((System.Drawing.Point)(resources.GetObject("checkMSN.Location")));
			this.checkMSN.Name = "checkMSN";
			this.checkMSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkMSN.RightToLeft")));
			this.checkMSN.Size = ((System.Drawing.Size)(resources.GetObject("checkMSN.Size")));
			this.checkMSN.TabIndex = ((int)(resources.GetObject("checkMSN.TabIndex")));
			this.checkMSN.Text = resources.GetString("checkMSN.Text");
			this.checkMSN.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkMSN.TextAlign")));
			this.checkMSN.Visible = ((bool)(resources.GetObject("checkMSN.Visible")));
			this.checkMSN.Click += new System.EventHandler(this.checkType_Checked);
			// 
			// listContacts
			// 
			this.listContacts.AccessibleDescription = resources.GetString("listContacts.AccessibleDescription");
			this.listContacts.AccessibleName = resources.GetString("listContacts.AccessibleName");
			this.listContacts.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listContacts.Alignment")));
			this.listContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listContacts.Anchor")));
			this.listContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listContacts.BackgroundImage")));
			this.listContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnName,
																						   this.columnEmail,
																						   this.columnType});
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
			this.listContacts.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listContacts.TabIndex = ((int)(resources.GetObject("listContacts.TabIndex")));
			this.listContacts.Text = resources.GetString("listContacts.Text");
			this.listContacts.View = System.Windows.Forms.View.Details;
			this.listContacts.Visible = ((bool)(resources.GetObject("listContacts.Visible")));
			this.listContacts.DoubleClick += new System.EventHandler(this.listContacts_DoubleClick);
			this.listContacts.SelectedIndexChanged += new System.EventHandler(this.listContacts_SelectedIndexChanged);
			this.listContacts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listContacts_ColumnClick);
			// 
			// columnName
			// 
			this.columnName.Text = resources.GetString("columnName.Text");
			this.columnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnName.TextAlign")));
			this.columnName.Width = ((int)(resources.GetObject("columnName.Width")));
			// 
			// columnEmail
			// 
			this.columnEmail.Text = resources.GetString("columnEmail.Text");
			this.columnEmail.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnEmail.TextAlign")));
			this.columnEmail.Width = ((int)(resources.GetObject("columnEmail.Width")));
			// 
			// columnType
			// 
			this.columnType.Text = resources.GetString("columnType.Text");
			this.columnType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnType.TextAlign")));
			this.columnType.Width = ((int)(resources.GetObject("columnType.Width")));
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = resources.GetString("buttonOk.AccessibleDescription");
			this.buttonOk.AccessibleName = resources.GetString("buttonOk.AccessibleName");
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
			this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
			this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
			this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
			this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
			this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
			this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
			this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
			this.buttonOk.TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
			this.buttonOk.Text = resources.GetString("buttonOk.Text");
			this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
			this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// checkOutlook
			// 
			this.checkOutlook.AccessibleDescription = resources.GetString("checkOutlook.AccessibleDescription");
			this.checkOutlook.AccessibleName = resources.GetString("checkOutlook.AccessibleName");
			this.checkOutlook.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkOutlook.Anchor")));
			this.checkOutlook.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkOutlook.Appearance")));
			this.checkOutlook.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkOutlook.BackgroundImage")));
			this.checkOutlook.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOutlook.CheckAlign")));
			this.checkOutlook.Checked = true;
			this.checkOutlook.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkOutlook.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkOutlook.Dock")));
			this.checkOutlook.Enabled = ((bool)(resources.GetObject("checkOutlook.Enabled")));
			this.checkOutlook.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkOutlook.FlatStyle")));
			this.checkOutlook.Font = ((System.Drawing.Font)(resources.GetObject("checkOutlook.Font")));
			this.checkOutlook.Image = ((System.Drawing.Image)(resources.GetObject("checkOutlook.Image")));
			this.checkOutlook.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOutlook.ImageAlign")));
			this.checkOutlook.ImageIndex = ((int)(resources.GetObject("checkOutlook.ImageIndex")));
			this.checkOutlook.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkOutlook.ImeMode")));
			this.checkOutlook.Location = ((System.Drawing.Point)(resources.GetObject("checkOutlook.Location")));
			this.checkOutlook.Name = "checkOutlook";
			this.checkOutlook.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkOutlook.RightToLeft")));
			this.checkOutlook.Size = ((System.Drawing.Size)(resources.GetObject("checkOutlook.Size")));
			this.checkOutlook.TabIndex = ((int)(resources.GetObject("checkOutlook.TabIndex")));
			this.checkOutlook.Text = resources.GetString("checkOutlook.Text");
			this.checkOutlook.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOutlook.TextAlign")));
			this.checkOutlook.Visible = ((bool)(resources.GetObject("checkOutlook.Visible")));
			this.checkOutlook.Click += new System.EventHandler(this.checkType_Checked);
			// 
			// checkOutlookExpress
			// 
			this.checkOutlookExpress.AccessibleDescription = resources.GetString("checkOutlookExpress.AccessibleDescription");
			this.checkOutlookExpress.AccessibleName = resources.GetString("checkOutlookExpress.AccessibleName");
			this.checkOutlookExpress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkOutlookExpress.Anchor")));
			this.checkOutlookExpress.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkOutlookExpress.Appearance")));
			this.checkOutlookExpress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkOutlookExpress.BackgroundImage")));
			this.checkOutlookExpress.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOutlookExpress.CheckAlign")));
			this.checkOutlookExpress.Checked = true;
			this.checkOutlookExpress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkOutlookExpress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkOutlookExpress.Dock")));
			this.checkOutlookExpress.Enabled = ((bool)(resources.GetObject("checkOutlookExpress.Enabled")));
			this.checkOutlookExpress.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkOutlookExpress.FlatStyle")));
			this.checkOutlookExpress.Font = ((System.Drawing.Font)(resources.GetObject("checkOutlookExpress.Font")));
			this.checkOutlookExpress.Image = ((System.Drawing.Image)(resources.GetObject("checkOutlookExpress.Image")));
			this.checkOutlookExpress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOutlookExpress.ImageAlign")));
			this.checkOutlookExpress.ImageIndex = ((int)(resources.GetObject("checkOutlookExpress.ImageIndex")));
			this.checkOutlookExpress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkOutlookExpress.ImeMode")));
			this.checkOutlookExpress.Location = ((System.Drawing.Point)(resources.GetObject("checkOutlookExpress.Location")));
			this.checkOutlookExpress.Name = "checkOutlookExpress";
			this.checkOutlookExpress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkOutlookExpress.RightToLeft")));
			this.checkOutlookExpress.Size = ((System.Drawing.Size)(resources.GetObject("checkOutlookExpress.Size")));
			this.checkOutlookExpress.TabIndex = ((int)(resources.GetObject("checkOutlookExpress.TabIndex")));
			this.checkOutlookExpress.Text = resources.GetString("checkOutlookExpress.Text");
			this.checkOutlookExpress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkOutlookExpress.TextAlign")));
			this.checkOutlookExpress.Visible = ((bool)(resources.GetObject("checkOutlookExpress.Visible")));
			this.checkOutlookExpress.Click += new System.EventHandler(this.checkType_Checked);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// waitingControl
			// 
			this.waitingControl.AccessibleDescription = resources.GetString("waitingControl.AccessibleDescription");
			this.waitingControl.AccessibleName = resources.GetString("waitingControl.AccessibleName");
			this.waitingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("waitingControl.Anchor")));
			this.waitingControl.BackColor = System.Drawing.SystemColors.Control;
			this.waitingControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("waitingControl.BackgroundImage")));
			this.waitingControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("waitingControl.Dock")));
			this.waitingControl.Enabled = ((bool)(resources.GetObject("waitingControl.Enabled")));
			this.waitingControl.Font = ((System.Drawing.Font)(resources.GetObject("waitingControl.Font")));
			this.waitingControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("waitingControl.ImeMode")));
			this.waitingControl.Location = ((System.Drawing.Point)(resources.GetObject("waitingControl.Location")));
			this.waitingControl.Name = "waitingControl";
			this.waitingControl.ProgressBarPosition = 0F;
			this.waitingControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("waitingControl.RightToLeft")));
			this.waitingControl.Size = ((System.Drawing.Size)(resources.GetObject("waitingControl.Size")));
			this.waitingControl.TabIndex = ((int)(resources.GetObject("waitingControl.TabIndex")));
			this.waitingControl.Text = resources.GetString("waitingControl.Text");
			this.waitingControl.Visible = ((bool)(resources.GetObject("waitingControl.Visible")));
			// 
			// labelSearch
			// 
			this.labelSearch.AccessibleDescription = resources.GetString("labelSearch.AccessibleDescription");
			this.labelSearch.AccessibleName = resources.GetString("labelSearch.AccessibleName");
			this.labelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSearch.Anchor")));
			this.labelSearch.AutoSize = ((bool)(resources.GetObject("labelSearch.AutoSize")));
			this.labelSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSearch.Dock")));
			this.labelSearch.Enabled = ((bool)(resources.GetObject("labelSearch.Enabled")));
			this.labelSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSearch.Font = ((System.Drawing.Font)(resources.GetObject("labelSearch.Font")));
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSearch.ImageAlign")));
			this.labelSearch.ImageIndex = ((int)(resources.GetObject("labelSearch.ImageIndex")));
			this.labelSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSearch.ImeMode")));
			this.labelSearch.Location = ((System.Drawing.Point)(resources.GetObject("labelSearch.Location")));
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSearch.RightToLeft")));
			this.labelSearch.Size = ((System.Drawing.Size)(resources.GetObject("labelSearch.Size")));
			this.labelSearch.TabIndex = ((int)(resources.GetObject("labelSearch.TabIndex")));
			this.labelSearch.Text = resources.GetString("labelSearch.Text");
			this.labelSearch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSearch.TextAlign")));
			this.labelSearch.UseMnemonic = false;
			this.labelSearch.Visible = ((bool)(resources.GetObject("labelSearch.Visible")));
			// 
			// textSearch
			// 
			this.textSearch.AccessibleDescription = resources.GetString("textSearch.AccessibleDescription");
			this.textSearch.AccessibleName = resources.GetString("textSearch.AccessibleName");
			this.textSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSearch.Anchor")));
			this.textSearch.AutoSize = ((bool)(resources.GetObject("textSearch.AutoSize")));
			this.textSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSearch.BackgroundImage")));
			this.textSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSearch.Dock")));
			this.textSearch.Enabled = ((bool)(resources.GetObject("textSearch.Enabled")));
			this.textSearch.Font = ((System.Drawing.Font)(resources.GetObject("textSearch.Font")));
			this.textSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSearch.ImeMode")));
			this.textSearch.Location = ((System.Drawing.Point)(resources.GetObject("textSearch.Location")));
			this.textSearch.MaxLength = ((int)(resources.GetObject("textSearch.MaxLength")));
			this.textSearch.Multiline = ((bool)(resources.GetObject("textSearch.Multiline")));
			this.textSearch.Name = "textSearch";
			this.textSearch.PasswordChar = ((char)(resources.GetObject("textSearch.PasswordChar")));
			this.textSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSearch.RightToLeft")));
			this.textSearch.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSearch.ScrollBars")));
			this.textSearch.Size = ((System.Drawing.Size)(resources.GetObject("textSearch.Size")));
			this.textSearch.TabIndex = ((int)(resources.GetObject("textSearch.TabIndex")));
			this.textSearch.Text = resources.GetString("textSearch.Text");
			this.textSearch.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSearch.TextAlign")));
			this.textSearch.Visible = ((bool)(resources.GetObject("textSearch.Visible")));
			this.textSearch.WordWrap = ((bool)(resources.GetObject("textSearch.WordWrap")));
			this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
			// 
			// autoComplete
			// 
			this.autoComplete.AutoAppend = false;
			this.autoComplete.TextBox = this.textSearch;
			this.autoComplete.SelectItem += new Gardatra.Windows.Forms.AutoCompleteEventHandler(this.autoComplete_SelectItem);
			this.autoComplete.UpdateItems += new System.EventHandler(this.autoComplete_UpdateItems);
			// 
			// ImportContactsForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.waitingControl);
			this.Controls.Add(this.textSearch);
			this.Controls.Add(this.labelSearch);
			this.Controls.Add(this.checkOutlookExpress);
			this.Controls.Add(this.checkOutlook);
			this.Controls.Add(this.checkMSN);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.header);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.listContacts);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ImportContactsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.autoComplete)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Window id

		/// <summary>
		/// Key under which the settings store and restore this dialog's bounds.
		/// </summary>
		public static readonly Guid WindowId = new Guid("{161FE233-7FAE-405F-A101-9D8B37F65540}");

		#endregion
	}
}
