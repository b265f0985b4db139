/*
 * Lists the current user's submissions and shows whether one trusted identity is granted access to
 * each. Initialize accepts only an identity (via Match), builds the link font, restores the "all
 * submissions" checkbox from settings, fills the list with Reload and sorts by the access column.
 * Clicking a submission name opens an access-rights wizard for it and reloads afterwards. Toggling
 * the checkbox stores the setting and reloads, and column widths are recomputed after every reload
 * and resize.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;
using Gardatra.Drawing;
using AlmeLor.Remoting;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Helpers;
using AlmeLor.Client.Wizards;

namespace AlmeLor.Client.Controls.PropertySheets
{
    public class IdentityAccessRightsPropertySheet : PropertySheetBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Underlined copy of the list font for the name cells, so they look like links; created in
        /// Initialize before the first Reload and disposed in Dispose.
        /// </summary>
        Font underlineFont;
        private System.Windows.Forms.ColumnHeader columnDate;
        /// <summary>
        /// Identity whose rights are checked on each submission; set in Initialize, and Reload
        /// depends on it being set first.
        /// </summary>
        private ITrustedIdentity identity;
        /// <summary>
        /// Orders rows by a string key taken from the sorted column, negating the result for
        /// descending order.
        /// </summary>
        private class ListViewItemComparer : IComparer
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
                int value = string.Compare(GetProperty((ListViewItem)x), GetProperty((ListViewItem)y));
                return (asc ? value : -value);
            }
        
            /// <summary>
            /// Column 0 uses the name, and column 1 uses a fixed-width yyyyMMdd key so string order
            /// matches date order. Any other column uses 1 minus the icon index, so authorized rows
            /// (icon 1) get "0" and denied rows get "1", which puts authorized rows first when
            /// ascending.
            /// </summary>
            private string GetProperty(ListViewItem item)
            {
                Submission item2 = item.Tag as Submission;
                switch(col)
                {
                    case 0:  return item2.Name;
                    case 1:  return item2.Date.Begin.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    default: return (1 - item.ImageIndex).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        private Gardatra.Windows.Forms.Themes.ThemeCheckBox checkAll;
        private Gardatra.Windows.Forms.ListViewEx listSubmissions;
        private System.Windows.Forms.ColumnHeader columnName;
        private Gardatra.Windows.Forms.Themes.ThemeLabel descriptionLabel;
        private System.Windows.Forms.ColumnHeader columnAccess;
        private Gardatra.Windows.Forms.AlphaImageList imageList;

        /// <summary>
        /// -1 means no column is sorted yet, so the first SortColumn call always starts ascending.
        /// </summary>
        private int sortColumn = -1;
        private bool sortAscending = true;

        public IdentityAccessRightsPropertySheet()
            : this(null)
        {
        }

        public IdentityAccessRightsPropertySheet(IContainer container)
        {
            if(container != null)
                container.Add(this);

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                    components.Dispose();

                if(underlineFont != null)
                    underlineFont.Dispose();
            }
            base.Dispose(disposing);
        }

        public static bool Match(object value)
        {
            //Can only handle a single object
            return (value is ITrustedIdentity);
        }

        /// <summary>
        /// Returns false for anything that is not an identity, and also when any step throws, for
        /// example when reading settings fails.
        /// </summary>
        public override bool Initialize(object value)
        {
            try
            {
                //Validate object type
                if(!Match(value))
                    return false;
			
                //Retrieve parameter
                this.identity = (ITrustedIdentity)value;

                underlineFont = new Font(listSubmissions.Font.FontFamily, listSubmissions.Font.SizeInPoints, listSubmissions.Font.Style | FontStyle.Underline);

                // CheckedChanged is already wired by InitializeComponent, so if the stored value
                // differs from the designer default, the handler also runs here, writing the
                // setting back and reloading.
                checkAll.Checked = AlmeLor.Configuration.Settings.Handler.GetBoolValue("ContactSecurityAllSubmissions");
                Reload();

                // Because sortColumn starts at -1, this selects column 2 ascending, listing
                // authorized submissions first.
                SortColumn(2);

                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged (e);

            UpdateHeaderSize();
        }

        /// <summary>
        /// Rebuilds every row from the user's submissions, then reselects the previously selected
        /// submission by reference if it is still present.
        /// </summary>
        private void Reload()
        {
            //Remember selection
            Submission selected = null;
            if(listSubmissions.SelectedItems.Count > 0)
                selected = (Submission)listSubmissions.SelectedItems[0].Tag;

            listSubmissions.Items.Clear();
            listSubmissions.BeginUpdate();

            try
            {
                //Load all submissions
                foreach(EditableSubmission submission in Context.Current.Session.ContactList.User.Submissions)
                {
                    bool isGranted = submission.GetAccessRights().IsIdentityGranted(this.identity);

                    int icon;
                    string text;
                    if(isGranted == false)
                    {
                        icon = 0;
                        text = Messages.Message[ResContactSecurity.Denied];
                    }
                    else
                    {
                        icon = 1;
                        text = Messages.Message[ResContactSecurity.Authorized];
                    }

                    // Granted submissions are always listed; denied ones are listed only when the
                    // checkbox is checked.
                    if(isGranted || checkAll.Checked)
                    {
                        ListViewItem item = new ListViewItem(submission.Name, icon);
                        // Without this, the per-cell font and color set below would be ignored in
                        // favour of the item's style.
                        item.UseItemStyleForSubItems = false;
                        item.Tag = submission;
                    
                        if(selected == submission)
                            item.Selected = true;

                        item.SubItems[0].Font      = underlineFont;
                        item.SubItems[0].ForeColor = ControlColor.Link;
                        // The displayed date follows the UI culture, while sorting uses the
                        // invariant key from the comparer.
                        item.SubItems.Add(submission.Date.Begin.ToString("d", System.Globalization.CultureInfo.CurrentUICulture));
                        item.SubItems.Add(text);
                    

                        listSubmissions.Items.Add(item);
                    }
                }
            }
            finally
            {
                listSubmissions.EndUpdate();
            }

            UpdateHeaderSize();
        }

        /// <summary>
        /// Date and access columns are fixed at 80 pixels and the name column takes what remains.
        /// For example, a client width of 400 gives 396, and the name column gets 396 - 80 - 80 - 1
        /// = 235.
        /// </summary>
        private void UpdateHeaderSize()
        {
            listSubmissions.BeginUpdate();

            try
            {
                int[] columnSizes = { 0, 80, 80 };
                int totalWidth = listSubmissions.ClientBounds.Width - 4;

                //Adjust size on user name if necessary
                columnSizes[0] = (totalWidth - columnSizes[1] - columnSizes[2] - 1);
                
                //Resize header's
                for(int index = 0; index < columnSizes.Length; index++)
                    listSubmissions.Columns[index].Width = columnSizes[index];
            }
            finally
            {
                listSubmissions.EndUpdate();
            }
        }

        /// <summary>
        /// Clicking the same column again flips the direction, and a different column restarts
        /// ascending. Assigning a new comparer makes the list re-sort.
        /// </summary>
        private void SortColumn(int column)
        {
            if(column == sortColumn)
                sortAscending = !sortAscending;
            else
            {
                sortColumn = column;
                sortAscending = true;
            }

            listSubmissions.ListViewItemSorter = new ListViewItemComparer(sortColumn, sortAscending);
        }

        #region Header Handlers

        private void listSubmissions_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            SortColumn(e.Column);
        }

        #endregion

        #region Items Handlers

        /// <summary>
        /// Translates the mouse position into list coordinates by subtracting the list's offset
        /// within this sheet. Only clicks that fall inside the name column's width open the wizard.
        /// </summary>
        private void listSubmissions_Click(object sender, System.EventArgs e)
        {
            Point p = PointToClient(Control.MousePosition);
            p.Offset(-listSubmissions.Left, -listSubmissions.Top);

            if(listSubmissions.ClientRectangle.Contains(p))
            {
                ListViewItem item = listSubmissions.GetItemAt(p.X, p.Y);
                if(item != null)
                {
                    if(p.X < this.columnName.Width) 
                    {
                        EditableSubmission submission = item.Tag as EditableSubmission;
                        // The wizard only opens for editable submissions and only when the session
                        // is online.
                        if((submission != null) && SessionHelper.EnsureIsOnline())
                        { 
                            // Repaints before the wizard is built so the sheet is not left
                            // half-drawn behind it.
                            this.Refresh();

                            using(CursorHandler cursor = new CursorHandler(this, Cursors.AppStarting))
                            { 
                                using(EditAccessRightsWizard wizard = new EditAccessRightsWizard(components))
                                {
                                    // The busy cursor covers only wizard construction and is
                                    // restored before the dialog appears.
                                    cursor.Reset();
                                    wizard.Show(this, submission);
                                    // Reloads after the wizard closes so the rows show any changed
                                    // rights.
                                    Reload();
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Persists the choice so later sheets start with it, then rebuilds the rows with the new
        /// filter.
        /// </summary>
        private void checkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            AlmeLor.Configuration.Settings.Handler.SetBoolValue("ContactSecurityAllSubmissions", checkAll.Checked);
            Reload();
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IdentityAccessRightsPropertySheet));
			this.descriptionLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.checkAll = new Gardatra.Windows.Forms.Themes.ThemeCheckBox();
			this.listSubmissions = new Gardatra.Windows.Forms.ListViewEx();
			this.imageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnDate = new System.Windows.Forms.ColumnHeader();
			this.columnAccess = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AccessibleDescription = resources.GetString("descriptionLabel.AccessibleDescription");
			this.descriptionLabel.AccessibleName = resources.GetString("descriptionLabel.AccessibleName");
			this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabel.Anchor")));
			this.descriptionLabel.AutoSize = ((bool)(resources.GetObject("descriptionLabel.AutoSize")));
			this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.descriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabel.Dock")));
			this.descriptionLabel.Enabled = ((bool)(resources.GetObject("descriptionLabel.Enabled")));
			this.descriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Font")));
			this.descriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabel.Image")));
			this.descriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.ImageAlign")));
			this.descriptionLabel.ImageIndex = ((int)(resources.GetObject("descriptionLabel.ImageIndex")));
			this.descriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionLabel.ImeMode")));
			this.descriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("descriptionLabel.Location")));
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionLabel.RightToLeft")));
			this.descriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("descriptionLabel.Size")));
			this.descriptionLabel.TabIndex = ((int)(resources.GetObject("descriptionLabel.TabIndex")));
			this.descriptionLabel.Text = resources.GetString("descriptionLabel.Text");
			this.descriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.TextAlign")));
			this.descriptionLabel.UseMnemonic = false;
			this.descriptionLabel.Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
			// 
			// checkAll
			// 
			this.checkAll.AccessibleDescription = resources.GetString("checkAll.AccessibleDescription");
			this.checkAll.AccessibleName = resources.GetString("checkAll.AccessibleName");
			this.checkAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkAll.Anchor")));
			this.checkAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkAll.Appearance")));
			this.checkAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkAll.BackgroundImage")));
			this.checkAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAll.CheckAlign")));
			this.checkAll.Checked = true;
			this.checkAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkAll.Dock")));
			this.checkAll.Enabled = ((bool)(resources.GetObject("checkAll.Enabled")));
			this.checkAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkAll.FlatStyle")));
			this.checkAll.Font = ((System.Drawing.Font)(resources.GetObject("checkAll.Font")));
			this.checkAll.Image = ((System.Drawing.Image)(resources.GetObject("checkAll.Image")));
			this.checkAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAll.ImageAlign")));
			this.checkAll.ImageIndex = ((int)(resources.GetObject("checkAll.ImageIndex")));
			this.checkAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkAll.ImeMode")));
			this.checkAll.Location = ((System.Drawing.Point)(resources.GetObject("checkAll.Location")));
			this.checkAll.Name = "checkAll";
			this.checkAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkAll.RightToLeft")));
			this.checkAll.Size = ((System.Drawing.Size)(resources.GetObject("checkAll.Size")));
			this.checkAll.TabIndex = ((int)(resources.GetObject("checkAll.TabIndex")));
			this.checkAll.Text = resources.GetString("checkAll.Text");
			this.checkAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkAll.TextAlign")));
			this.checkAll.Visible = ((bool)(resources.GetObject("checkAll.Visible")));
			this.checkAll.CheckedChanged += new System.EventHandler(this.checkAll_CheckedChanged);
			// 
			// listSubmissions
			// 
			this.listSubmissions.AccessibleDescription = resources.GetString("listSubmissions.AccessibleDescription");
			this.listSubmissions.AccessibleName = resources.GetString("listSubmissions.AccessibleName");
			this.listSubmissions.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listSubmissions.Alignment")));
			this.listSubmissions.AlphaImageList = this.imageList;
			this.listSubmissions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listSubmissions.Anchor")));
			this.listSubmissions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listSubmissions.BackgroundImage")));
			this.listSubmissions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnName,
																							  this.columnDate,
																							  this.columnAccess});
			this.listSubmissions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listSubmissions.Dock")));
			this.listSubmissions.EmptyMessage = resources.GetString("listSubmissions.EmptyMessage");
			this.listSubmissions.Enabled = ((bool)(resources.GetObject("listSubmissions.Enabled")));
			this.listSubmissions.Font = ((System.Drawing.Font)(resources.GetObject("listSubmissions.Font")));
			this.listSubmissions.FullRowSelect = true;
			this.listSubmissions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listSubmissions.ImeMode")));
			this.listSubmissions.LabelWrap = ((bool)(resources.GetObject("listSubmissions.LabelWrap")));
			this.listSubmissions.Location = ((System.Drawing.Point)(resources.GetObject("listSubmissions.Location")));
			this.listSubmissions.MultiSelect = false;
			this.listSubmissions.Name = "listSubmissions";
			this.listSubmissions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listSubmissions.RightToLeft")));
			this.listSubmissions.Size = ((System.Drawing.Size)(resources.GetObject("listSubmissions.Size")));
			this.listSubmissions.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listSubmissions.TabIndex = ((int)(resources.GetObject("listSubmissions.TabIndex")));
			this.listSubmissions.Text = resources.GetString("listSubmissions.Text");
			this.listSubmissions.View = System.Windows.Forms.View.Details;
			this.listSubmissions.Visible = ((bool)(resources.GetObject("listSubmissions.Visible")));
			this.listSubmissions.Click += new System.EventHandler(this.listSubmissions_Click);
			this.listSubmissions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listSubmissions_ColumnClick);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			// 
			// columnName
			// 
			this.columnName.Text = resources.GetString("columnName.Text");
			this.columnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnName.TextAlign")));
			this.columnName.Width = ((int)(resources.GetObject("columnName.Width")));
			// 
			// columnDate
			// 
			this.columnDate.Text = resources.GetString("columnDate.Text");
			this.columnDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnDate.TextAlign")));
			this.columnDate.Width = ((int)(resources.GetObject("columnDate.Width")));
			// 
			// columnAccess
			// 
			this.columnAccess.Text = resources.GetString("columnAccess.Text");
			this.columnAccess.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnAccess.TextAlign")));
			this.columnAccess.Width = ((int)(resources.GetObject("columnAccess.Width")));
			// 
			// IdentityAccessRightsPropertySheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.checkAll);
			this.Controls.Add(this.listSubmissions);
			this.Controls.Add(this.descriptionLabel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "IdentityAccessRightsPropertySheet";
			this.Priority = ((int)(resources.GetObject("$this.Priority")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.ResumeLayout(false);

		}
        #endregion
    }
}
