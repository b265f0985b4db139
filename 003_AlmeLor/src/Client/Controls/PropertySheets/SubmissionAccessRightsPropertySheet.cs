/*
 * Shows which groups and trusted identities in the current session's contact list are granted
 * access to an EditableSubmission. Initialize accepts only that type, restores the two checkbox
 * options from settings, fills the list through Reload and sorts it by the access column. Reload
 * rebuilds the list from the submission's access rights whenever a checkbox changes or the rights
 * wizard closes, and it keeps the selected entity selected. UpdateHeaderSize refits the columns
 * after each rebuild and on every resize.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Gardatra.Windows.Forms;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.PropertySheets {

    public class SubmissionAccessRightsPropertySheet : PropertySheetBase {
        private EditableSubmission submission;
        private ColumnHeader columnName;
        private ColumnHeader columnAccess;
        private AlphaImageList imageList;
        private Gardatra.Windows.Forms.Themes.ThemeCheckBox displayAllCheck;
        private ListViewEx listIdentities;
        private Gardatra.Windows.Forms.Themes.ThemeCheckBox expandGroupsCheck;
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox optionsGroup;
        private Gardatra.Windows.Forms.Themes.ThemeButton modifyRightsButton;

        public SubmissionAccessRightsPropertySheet() : this(null) {
        }

        /// <summary>
        /// Orders list items by display name for column 0, and by a key built from the item's image
        /// index for any other column.
        /// </summary>
        private class ListViewItemComparer : IComparer {
            private int col;
            private bool asc;

            public ListViewItemComparer(int column, bool sortAscending) {
                col = column;
                asc = sortAscending;
            }

            public int Compare(object x, object y) {
                int result = String.Compare(GetProperty((ListViewItem)x), GetProperty((ListViewItem)y));
                // Negating the culture-aware string comparison reverses the order when sorting
                // descending.
                return (asc ? result : -result);
            }

            private string GetProperty(ListViewItem item) {
                ITrustedEntity entity = item.Tag as ITrustedEntity;
                switch (col) {
                    case 0: return entity.DisplayName;
                    // The four image indexes map to these keys: denied identity 0 gives "1",
                    // granted identity 1 gives "0", denied group 2 gives "-1", granted group 3
                    // gives "-2".
                    default: return (1 - item.ImageIndex).ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The value -1 matches no column, so the first SortColumn call always sorts ascending.
        /// </summary>
        private int sortColumn = -1;
        private bool sortAscending = true;

        // Contains clean-up routines
        private System.ComponentModel.IContainer components = null;
        public SubmissionAccessRightsPropertySheet(System.ComponentModel.IContainer container) {
            // Registers the sheet with the given container, if there is one, so that it is
            // disposed along with it.
            if (container != null) container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public static bool Match(object value) {
            return (value is EditableSubmission);
        }

        /// <summary>
        /// Returns false when the value is not an EditableSubmission or when any step throws. The
        /// submission is assigned before the checkboxes are set, because changing Checked can raise
        /// CheckedChanged, which saves the value and calls Reload, and Reload reads the
        /// submission's rights.
        /// </summary>
        public override bool Initialize(object value) {
            try {
                if (!Match(value)) return false;

                submission = (EditableSubmission) value;

                Settings settings = Settings.Handler;
                displayAllCheck.Checked = settings.GetBoolValue("SubmissionSecurityAllEntities");
                expandGroupsCheck.Checked = settings.GetBoolValue("SubmissionSecurityExpandGroups");
                Reload();
                // This is the first sort call, so it sorts by the access column in ascending
                // order.
                SortColumn(1);

                return true;
            } catch {
                return false;
            }
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged (e);
            UpdateHeaderSize();
        }

        private void Reload() {
            // The selection is remembered by object reference, so it survives only if the contact
            // list returns the same entity instances.
            ITrustedEntity seletedEntity = null;
            if (listIdentities.SelectedItems.Count>0) {
                seletedEntity = (ITrustedEntity) listIdentities.SelectedItems[0].Tag;
            }
            listIdentities.Items.Clear();
            listIdentities.BeginUpdate();
            try {
                Session session = Context.Current.Session;
                ContactList contactList = session.ContactList;
                ArrayList all = new ArrayList();
                foreach (Group group in contactList.Groups) {
                    all.Add(group);
                }
                foreach (ITrustedIdentity identity in contactList.TrustedIdentities) {
                    // Identities that belong to a group are listed only when expandGroupsCheck is
                    // checked. All groups are always added.
                    if (identity.GetGroups().Count == 0 || expandGroupsCheck.Checked) {
                        all.Add(identity);
                    }
                }

                AccessRights accessRights = submission.GetAccessRights();
                foreach (ITrustedEntity entity in all) {
                    // For example, a granted group gets image 1 + 2 = 3 and the Authorized text,
                    // and a denied identity gets image 0 and the Denied text.
                    bool isGranted = accessRights.IsEntityGranted(entity);
                    int imageIndex;
                    string message;
                    if (!isGranted) {
                        imageIndex = 0;
                        message = Messages.Message[ResContactSecurity.Denied];
                    } else {
                        imageIndex = 1;
                        message = Messages.Message[ResContactSecurity.Authorized];
                    }

                    if (!(entity is ITrustedIdentity)) {
                        imageIndex += 2;
                    }

                    // Denied entities are listed only when displayAllCheck is checked.
                    if (isGranted || displayAllCheck.Checked) {
                        ListViewItem item = new ListViewItem(entity.DisplayName, imageIndex);
                        item.Tag = entity;
                        if (seletedEntity==entity) {
                            item.Selected = true;
                        }
                        item.SubItems.Add(message);
                        listIdentities.Items.Add(item);
                    }
                }
            } finally {
                listIdentities.EndUpdate();
            }
            UpdateHeaderSize();
        }

        private void UpdateHeaderSize() {
            listIdentities.BeginUpdate();
            try {
                // For example, a client width of 400 gives a total of 396. The access column is
                // fixed at 80, so the name column gets 396 - 80 - 1 = 315.
                int totalWidth = listIdentities.ClientBounds.Width - 4;
                int[] sizes = new int[] { -1, 80 };
                sizes[0] = totalWidth - sizes[1] - 1;
                for (int i=0; i<sizes.Length; i++) {
                    listIdentities.Columns[i].Width = sizes[i];
                }
            } finally {
                listIdentities.EndUpdate();
            }
        }

        private void SortColumn(int column) {
            // Clicking the same column again flips the direction, and a new column starts
            // ascending. Each call assigns a new comparer, which makes the list sort again.
            if (column == sortColumn) {
                sortAscending = !sortAscending;
            } else {
                sortColumn = column;
                sortAscending = true;
            }
            listIdentities.ListViewItemSorter = new ListViewItemComparer(sortColumn, sortAscending);
        }

        private void listSubmissions_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
            SortColumn(e.Column);
        }

        private void displayAllCheck_CheckedChanged(object sender, System.EventArgs e) {
            Settings.Handler.SetBoolValue("SubmissionSecurityAllEntities", displayAllCheck.Checked);
            Reload();
        }

        private void modifyRightsButton_Click(object sender, System.EventArgs e) {
            // Does nothing unless the session is online.
            if (!Client.Helpers.SessionHelper.EnsureIsOnline()) return;

            using (CursorHandler cursor = new CursorHandler(this, Cursors.AppStarting)) {
                using (Client.Wizards.EditAccessRightsWizard wizard = new Client.Wizards.EditAccessRightsWizard(components)) {
                    // The busy cursor covers only the wizard's construction and is reset before
                    // the wizard is shown.
                    cursor.Reset();
                    wizard.Show(this, submission);
                    // Rebuilds the list afterwards so that it shows any rights the wizard changed.
                    Reload();
                }
            }
        }

        private void expandGroupsCheck_CheckedChanged(object sender, System.EventArgs e) {
            // Saves the option before rebuilding, so the next Initialize restores it.
            Settings.Handler.SetBoolValue("SubmissionSecurityExpandGroups", expandGroupsCheck.Checked);
            Reload();
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SubmissionAccessRightsPropertySheet));
            this.displayAllCheck = new Gardatra.Windows.Forms.Themes.ThemeCheckBox();
            this.listIdentities = new Gardatra.Windows.Forms.ListViewEx();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnAccess = new System.Windows.Forms.ColumnHeader();
            this.imageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
            this.expandGroupsCheck = new Gardatra.Windows.Forms.Themes.ThemeCheckBox();
            this.optionsGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.modifyRightsButton = new Gardatra.Windows.Forms.Themes.ThemeButton();
            this.optionsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // displayAllCheck
            // 
            this.displayAllCheck.AccessibleDescription = resources.GetString("displayAllCheck.AccessibleDescription");
            this.displayAllCheck.AccessibleName = resources.GetString("displayAllCheck.AccessibleName");
            this.displayAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("displayAllCheck.Anchor")));
            this.displayAllCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("displayAllCheck.Appearance")));
            this.displayAllCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("displayAllCheck.BackgroundImage")));
            this.displayAllCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayAllCheck.CheckAlign")));
            this.displayAllCheck.Checked = true;
            this.displayAllCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayAllCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("displayAllCheck.Dock")));
            this.displayAllCheck.Enabled = ((bool)(resources.GetObject("displayAllCheck.Enabled")));
            this.displayAllCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("displayAllCheck.FlatStyle")));
            this.displayAllCheck.Font = ((System.Drawing.Font)(resources.GetObject("displayAllCheck.Font")));
            this.displayAllCheck.Image = ((System.Drawing.Image)(resources.GetObject("displayAllCheck.Image")));
            this.displayAllCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayAllCheck.ImageAlign")));
            this.displayAllCheck.ImageIndex = ((int)(resources.GetObject("displayAllCheck.ImageIndex")));
            this.displayAllCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("displayAllCheck.ImeMode")));
            this.displayAllCheck.Location = ((System.Drawing.Point)(resources.GetObject("displayAllCheck.Location")));
            this.displayAllCheck.Name = "displayAllCheck";
            this.displayAllCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("displayAllCheck.RightToLeft")));
            this.displayAllCheck.Size = ((System.Drawing.Size)(resources.GetObject("displayAllCheck.Size")));
            this.displayAllCheck.TabIndex = ((int)(resources.GetObject("displayAllCheck.TabIndex")));
            this.displayAllCheck.Text = resources.GetString("displayAllCheck.Text");
            this.displayAllCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayAllCheck.TextAlign")));
            this.displayAllCheck.Visible = ((bool)(resources.GetObject("displayAllCheck.Visible")));
            this.displayAllCheck.CheckedChanged += new System.EventHandler(this.displayAllCheck_CheckedChanged);
            // 
            // listIdentities
            // 
            this.listIdentities.AccessibleDescription = resources.GetString("listIdentities.AccessibleDescription");
            this.listIdentities.AccessibleName = resources.GetString("listIdentities.AccessibleName");
            this.listIdentities.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listIdentities.Alignment")));
            this.listIdentities.AlphaImageList = this.imageList;
            this.listIdentities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listIdentities.Anchor")));
            this.listIdentities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listIdentities.BackgroundImage")));
            this.listIdentities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                              this.columnName,
                                                                                              this.columnAccess});
            this.listIdentities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listIdentities.Dock")));
            this.listIdentities.EmptyMessage = resources.GetString("listIdentities.EmptyMessage");
            this.listIdentities.Enabled = ((bool)(resources.GetObject("listIdentities.Enabled")));
            this.listIdentities.Font = ((System.Drawing.Font)(resources.GetObject("listIdentities.Font")));
            this.listIdentities.FullRowSelect = true;
            this.listIdentities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listIdentities.ImeMode")));
            this.listIdentities.LabelWrap = ((bool)(resources.GetObject("listIdentities.LabelWrap")));
            this.listIdentities.Location = ((System.Drawing.Point)(resources.GetObject("listIdentities.Location")));
            this.listIdentities.MultiSelect = false;
            this.listIdentities.Name = "listIdentities";
            this.listIdentities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listIdentities.RightToLeft")));
            this.listIdentities.Size = ((System.Drawing.Size)(resources.GetObject("listIdentities.Size")));
            this.listIdentities.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listIdentities.TabIndex = ((int)(resources.GetObject("listIdentities.TabIndex")));
            this.listIdentities.Text = resources.GetString("listIdentities.Text");
            this.listIdentities.View = System.Windows.Forms.View.Details;
            this.listIdentities.Visible = ((bool)(resources.GetObject("listIdentities.Visible")));
            this.listIdentities.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listSubmissions_ColumnClick);
            // 
            // columnName
            // 
            this.columnName.Text = resources.GetString("columnName.Text");
            this.columnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnName.TextAlign")));
            this.columnName.Width = ((int)(resources.GetObject("columnName.Width")));
            // 
            // columnAccess
            // 
            this.columnAccess.Text = resources.GetString("columnAccess.Text");
            this.columnAccess.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnAccess.TextAlign")));
            this.columnAccess.Width = ((int)(resources.GetObject("columnAccess.Width")));
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            // 
            // expandGroupsCheck
            // 
            this.expandGroupsCheck.AccessibleDescription = resources.GetString("expandGroupsCheck.AccessibleDescription");
            this.expandGroupsCheck.AccessibleName = resources.GetString("expandGroupsCheck.AccessibleName");
            this.expandGroupsCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("expandGroupsCheck.Anchor")));
            this.expandGroupsCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("expandGroupsCheck.Appearance")));
            this.expandGroupsCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("expandGroupsCheck.BackgroundImage")));
            this.expandGroupsCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("expandGroupsCheck.CheckAlign")));
            this.expandGroupsCheck.Checked = true;
            this.expandGroupsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.expandGroupsCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("expandGroupsCheck.Dock")));
            this.expandGroupsCheck.Enabled = ((bool)(resources.GetObject("expandGroupsCheck.Enabled")));
            this.expandGroupsCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("expandGroupsCheck.FlatStyle")));
            this.expandGroupsCheck.Font = ((System.Drawing.Font)(resources.GetObject("expandGroupsCheck.Font")));
            this.expandGroupsCheck.Image = ((System.Drawing.Image)(resources.GetObject("expandGroupsCheck.Image")));
            this.expandGroupsCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("expandGroupsCheck.ImageAlign")));
            this.expandGroupsCheck.ImageIndex = ((int)(resources.GetObject("expandGroupsCheck.ImageIndex")));
            this.expandGroupsCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("expandGroupsCheck.ImeMode")));
            this.expandGroupsCheck.Location = ((System.Drawing.Point)(resources.GetObject("expandGroupsCheck.Location")));
            this.expandGroupsCheck.Name = "expandGroupsCheck";
            this.expandGroupsCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("expandGroupsCheck.RightToLeft")));
            this.expandGroupsCheck.Size = ((System.Drawing.Size)(resources.GetObject("expandGroupsCheck.Size")));
            this.expandGroupsCheck.TabIndex = ((int)(resources.GetObject("expandGroupsCheck.TabIndex")));
            this.expandGroupsCheck.Text = resources.GetString("expandGroupsCheck.Text");
            this.expandGroupsCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("expandGroupsCheck.TextAlign")));
            this.expandGroupsCheck.Visible = ((bool)(resources.GetObject("expandGroupsCheck.Visible")));
            this.expandGroupsCheck.CheckedChanged += new System.EventHandler(this.expandGroupsCheck_CheckedChanged);
            // 
            // optionsGroup
            // 
            this.optionsGroup.AccessibleDescription = resources.GetString("optionsGroup.AccessibleDescription");
            this.optionsGroup.AccessibleName = resources.GetString("optionsGroup.AccessibleName");
            this.optionsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optionsGroup.Anchor")));
            this.optionsGroup.BackColor = System.Drawing.Color.Transparent;
            this.optionsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optionsGroup.BackgroundImage")));
            this.optionsGroup.Controls.Add(this.modifyRightsButton);
            this.optionsGroup.Controls.Add(this.expandGroupsCheck);
            this.optionsGroup.Controls.Add(this.displayAllCheck);
            this.optionsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optionsGroup.Dock")));
            this.optionsGroup.Enabled = ((bool)(resources.GetObject("optionsGroup.Enabled")));
            this.optionsGroup.Font = ((System.Drawing.Font)(resources.GetObject("optionsGroup.Font")));
            this.optionsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optionsGroup.ImeMode")));
            this.optionsGroup.Location = ((System.Drawing.Point)(resources.GetObject("optionsGroup.Location")));
            this.optionsGroup.Name = "optionsGroup";
            this.optionsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optionsGroup.RightToLeft")));
            this.optionsGroup.Size = ((System.Drawing.Size)(resources.GetObject("optionsGroup.Size")));
            this.optionsGroup.TabIndex = ((int)(resources.GetObject("optionsGroup.TabIndex")));
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = resources.GetString("optionsGroup.Text");
            this.optionsGroup.Visible = ((bool)(resources.GetObject("optionsGroup.Visible")));
            // 
            // modifyRightsButton
            // 
            this.modifyRightsButton.AccessibleDescription = resources.GetString("modifyRightsButton.AccessibleDescription");
            this.modifyRightsButton.AccessibleName = resources.GetString("modifyRightsButton.AccessibleName");
            this.modifyRightsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modifyRightsButton.Anchor")));
            this.modifyRightsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modifyRightsButton.BackgroundImage")));
            this.modifyRightsButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modifyRightsButton.Dock")));
            this.modifyRightsButton.Enabled = ((bool)(resources.GetObject("modifyRightsButton.Enabled")));
            this.modifyRightsButton.Font = ((System.Drawing.Font)(resources.GetObject("modifyRightsButton.Font")));
            this.modifyRightsButton.Image = ((System.Drawing.Image)(resources.GetObject("modifyRightsButton.Image")));
            this.modifyRightsButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modifyRightsButton.ImageAlign")));
            this.modifyRightsButton.ImageIndex = ((int)(resources.GetObject("modifyRightsButton.ImageIndex")));
            this.modifyRightsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modifyRightsButton.ImeMode")));
            this.modifyRightsButton.Location = ((System.Drawing.Point)(resources.GetObject("modifyRightsButton.Location")));
            this.modifyRightsButton.Name = "modifyRightsButton";
            this.modifyRightsButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modifyRightsButton.RightToLeft")));
            this.modifyRightsButton.Size = ((System.Drawing.Size)(resources.GetObject("modifyRightsButton.Size")));
            this.modifyRightsButton.TabIndex = ((int)(resources.GetObject("modifyRightsButton.TabIndex")));
            this.modifyRightsButton.Text = resources.GetString("modifyRightsButton.Text");
            this.modifyRightsButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modifyRightsButton.TextAlign")));
            this.modifyRightsButton.Visible = ((bool)(resources.GetObject("modifyRightsButton.Visible")));
            this.modifyRightsButton.Click += new System.EventHandler(this.modifyRightsButton_Click);
            // 
            // SubmissionAccessRightsPropertySheet
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.optionsGroup);
            this.Controls.Add(this.listIdentities);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SubmissionAccessRightsPropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.optionsGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
