/*
 * Shows one trusted identity's membership in the session's contact-list groups as a checkable
 * list, and writes any membership the user changed back to the groups. Initialize stores the
 * identity, restores the persisted "all groups" choice, fills the list through Reload and sorts it
 * by name. Each tick updates the shown member counts at once and signals a modification when it
 * differs from the saved membership. ApplyChanges then adds or removes the identity, only in
 * groups whose tick differs from actual membership and only when the session is online. Toggling
 * the show-all box saves that choice and rebuilds the list.
 */
using System.Globalization;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;

using Group = AlmeLor.PhotoSharing.Data.Group;

namespace AlmeLor.Client.Controls.PropertySheets
{
    public class IdentityGroupsPropertySheet : PropertySheetBase
    {
        /// <summary>
        /// Set by Initialize; Reload, ApplyChanges and the check handlers all read it, so none of
        /// them should run before Initialize succeeds.
        /// </summary>
        private ITrustedIdentity identity;
        private ThemeCheckBox checkAll;
        private ColumnHeader columnName;
        private ThemeLabel descriptionLabel;
        private ColumnHeader columnMembers;
        private ListViewEx listGroups;
        /// <summary>
        /// -1 means no column is sorted yet, so the first SortColumn call starts ascending instead
        /// of toggling.
        /// </summary>
        private int sortColumn = -1;
        private bool sortAscending = true;
        private IContainer components = null;

        public IdentityGroupsPropertySheet()
            : this(null)
        {
        }

        /// <summary>
        /// When a container is given, the sheet is added to it so that it is disposed along with
        /// the container.
        /// </summary>
        public IdentityGroupsPropertySheet(IContainer container)
        {
            if (container != null)
                container.Add(this);

            InitializeComponent();
        }

        #region Public Methods

        public static bool Match(object value)
        {
            return value is ITrustedIdentity;
        }

        /// <summary>
        /// Returns false for a value that is not an ITrustedIdentity, or if anything during setup
        /// throws.
        /// </summary>
        public override bool Initialize(object value)
        {
            try
            {
                if (!Match(value))
                    return false;

                this.identity = (ITrustedIdentity)value;

                // The identity must already be assigned here: if this changes the box's state,
                // CheckedChanged runs Reload, and Reload uses the identity.
                this.checkAll.Checked = Settings.Handler.GetBoolValue("ContactSecurityAllGroups");

                this.Reload();
                // With sortColumn still at -1, this picks column 0 ascending. A second call with 0
                // would flip the order to descending.
                this.SortColumn(0);

                return true;

            }
            catch
            {
                return false;
            }
        }

        public override void ApplyChanges()
        {
            // Update settings
            base.ApplyChanges();

            // Update group memberships
            if (SessionHelper.EnsureIsOnline())
            {
                // Each item's Tag holds the Group it was built from in Reload.
                foreach (ListViewItem item in this.listGroups.Items)
                {
                    Group group = item.Tag as Group;

                    // Only update if membership changed
                    if (group.Contains(this.identity) != item.Checked)
                    {
                        // The member change is only committed by the Modify call on the controller
                        // below.
                        ModifyGroupController mgc = group.Modify();

                        if (item.Checked)
                            mgc.AddMember(this.identity);
                        else
                            mgc.RemoveMember(this.identity);

                        mgc.Modify();
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateHeaderSize();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the list from the session's contact list. Check marks come from real
        /// membership, so ticks that have not been applied are replaced.
        /// </summary>
        private void Reload()
        {
            Group selectedGroup = null;

            // Cache selection
            if (this.listGroups.SelectedItems.Count > 0)
                selectedGroup = (Group)this.listGroups.SelectedItems[0].Tag;

            this.listGroups.Items.Clear();
            this.listGroups.BeginUpdate();

            try
            {
                foreach (Group group in Context.Current.Session.ContactList.Groups)
                {
                    bool isMember = group.Contains(this.identity);

                    // With the show-all box cleared, only groups that already contain the identity
                    // are listed.
                    if (isMember || this.checkAll.Checked)
                    {
                        ListViewItem li = new ListViewItem(group.Name);
                        li.Tag = group;

                        if (selectedGroup == group)
                            li.Selected = true;

                        li.Checked = isMember;
                        // Displayed with the current UI culture, while the sort key in GetProperty
                        // uses the invariant culture.
                        li.SubItems.Add(group.GetMemberCount().ToString(CultureInfo.CurrentUICulture));

                        this.listGroups.Items.Add(li);
                    }
                }
            }
            finally
            {
                this.listGroups.EndUpdate();
            }

            this.UpdateHeaderSize();
        }

        private void UpdateHeaderSize()
        {
            UIHelper.SetColumnsWidth(this.listGroups, new int[] { 4, 1 });
        }

        #endregion

        #region Sorting Code

        /// <summary>
        /// Clicking the column that is already sorted reverses the order; any other column starts
        /// ascending. For example, clicking column 1 twice sorts ascending and then descending.
        /// </summary>
        private void SortColumn(int column)
        {
            if (column == this.sortColumn)
                this.sortAscending = !this.sortAscending;
            else
            {
                this.sortColumn = column;
                this.sortAscending = true;
            }

            this.listGroups.ListViewItemSorter = new ListViewItemComparer(
                this.sortColumn, this.sortAscending);
        }

        private class ListViewItemComparer : IComparer
        {
            private int col;
            private bool asc;

            public ListViewItemComparer(int column, bool sortAscending)
            {
                this.col = column;
                this.asc = sortAscending;
            }

            public int Compare(object x, object y)
            {
                // Both keys are strings from GetProperty, so the member-count column is compared
                // as text.
                int result = String.Compare(
                    this.GetProperty((ListViewItem)x),
                    this.GetProperty((ListViewItem)y)
                    );

                if (this.asc)
                    return result;
                else
                    return -result;
            }

            private string GetProperty(ListViewItem item)
            {
                Group group = item.Tag as Group;

                switch (this.col)
                {
                    // Column 0 sorts by group name; every other index sorts by member count.
                    case 0:
                        return group.Name;

                    default:
                        return group.GetMemberCount().ToString(
                            CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion

        #region Code Responding to Group Selection

        /// <summary>
        /// Previews member counts as if the current ticks were applied. A group of 5 that contains
        /// the identity shows 4 when unticked, and a group of 5 without it shows 6 when ticked.
        /// </summary>
        private void UpdateGroups(Group modifiedGroup, bool newState)
        {
            foreach (ListViewItem item in this.listGroups.Items)
            {
                Group group = item.Tag as Group;

                int memberCount = group.GetMemberCount();
                bool isChecked = item.Checked;

                // ItemCheck fires before the item's Checked property changes, so the pending state
                // of the clicked group is passed in explicitly.
                if (group == modifiedGroup)
                    isChecked = newState;

                bool isMember = group.Contains(this.identity);

                if (isMember && !isChecked)
                    memberCount--;
                else if (!isMember && isChecked)
                    memberCount++;

                item.SubItems[1].Text =
                    memberCount.ToString(CultureInfo.CurrentUICulture);
            }
        }

        #endregion

        #region Event Handlers for listSubmissions

        private void listSubmissions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.SortColumn(e.Column);
        }

        private void checkAll_CheckedChanged(object sender, EventArgs e)
        {
            // The saved value is read again by Initialize the next time a sheet is opened.
            Settings.Handler.SetBoolValue("ContactSecurityAllGroups", this.checkAll.Checked);
            this.Reload();
        }

        private void listGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Group group = this.listGroups.Items[e.Index].Tag as Group;

            if (group != null)
            {
                bool newState = e.NewValue == CheckState.Checked;

                this.UpdateGroups(group, newState);
                // Only a tick that differs from the saved membership marks the sheet as modified;
                // undoing a change raises nothing.
                if (group.Contains(this.identity) != newState)
                    this.OnModified(EventArgs.Empty);
            }
        }

         #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IdentityGroupsPropertySheet));
            this.descriptionLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.checkAll = new Gardatra.Windows.Forms.Themes.ThemeCheckBox();
            this.listGroups = new Gardatra.Windows.Forms.ListViewEx();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnMembers = new System.Windows.Forms.ColumnHeader();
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
            // listGroups
            // 
            this.listGroups.AccessibleDescription = resources.GetString("listGroups.AccessibleDescription");
            this.listGroups.AccessibleName = resources.GetString("listGroups.AccessibleName");
            this.listGroups.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listGroups.Alignment")));
            this.listGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listGroups.Anchor")));
            this.listGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listGroups.BackgroundImage")));
            this.listGroups.CheckBoxes = true;
            this.listGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnMembers});
            this.listGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listGroups.Dock")));
            this.listGroups.EmptyMessage = resources.GetString("listGroups.EmptyMessage");
            this.listGroups.Enabled = ((bool)(resources.GetObject("listGroups.Enabled")));
            this.listGroups.Font = ((System.Drawing.Font)(resources.GetObject("listGroups.Font")));
            this.listGroups.FullRowSelect = true;
            this.listGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listGroups.ImeMode")));
            this.listGroups.LabelWrap = ((bool)(resources.GetObject("listGroups.LabelWrap")));
            this.listGroups.Location = ((System.Drawing.Point)(resources.GetObject("listGroups.Location")));
            this.listGroups.MultiSelect = false;
            this.listGroups.Name = "listGroups";
            this.listGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listGroups.RightToLeft")));
            this.listGroups.Size = ((System.Drawing.Size)(resources.GetObject("listGroups.Size")));
            this.listGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listGroups.TabIndex = ((int)(resources.GetObject("listGroups.TabIndex")));
            this.listGroups.Text = resources.GetString("listGroups.Text");
            this.listGroups.View = System.Windows.Forms.View.Details;
            this.listGroups.Visible = ((bool)(resources.GetObject("listGroups.Visible")));
            this.listGroups.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listSubmissions_ColumnClick);
            this.listGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listGroups_ItemCheck);
            // 
            // columnName
            // 
            this.columnName.Text = resources.GetString("columnName.Text");
            this.columnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnName.TextAlign")));
            this.columnName.Width = ((int)(resources.GetObject("columnName.Width")));
            // 
            // columnMembers
            // 
            this.columnMembers.Text = resources.GetString("columnMembers.Text");
            this.columnMembers.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnMembers.TextAlign")));
            this.columnMembers.Width = ((int)(resources.GetObject("columnMembers.Width")));
            // 
            // IdentityGroupsPropertySheet
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.checkAll);
            this.Controls.Add(this.listGroups);
            this.Controls.Add(this.descriptionLabel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "IdentityGroupsPropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the designer component container before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
