/*
 * Shows an author's cameras in a two-column list (model, then manufacturer) and offers browse and
 * remove actions for the selected camera. Initialize accepts only an IAuthor, builds an underlined
 * font, fills the list through Reload, sorts by manufacturer, then selects the first row so the
 * task group is set up. Each row's Tag holds the raw Camera returned by GetCameras, while its text
 * shows the friendly name from PhotoHelper; sorting, browsing and removal all read the Tag.
 * Clicking a row's model cell browses that camera, the same as the search link.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Controls.PropertySheets
{
    /// <summary>
    /// Summary description for CameraPropertySheet.
    /// </summary>
    public class CameraPropertySheet : PropertySheetBase
    {
        /// <summary>
        /// Set only by Initialize; Reload and the visibility of the remove link depend on it, so
        /// Reload must not run before Initialize has succeeded.
        /// </summary>
        private IAuthor author;
        /// <summary>
        /// -1 means no column sorted yet, so the first SortColumn call always starts in ascending
        /// order.
        /// </summary>
        private int sortColumn = -1;
        private bool sortAscending = true;

        #region Private

        /// <summary>
        /// Orders items by the Camera in each Tag, not the displayed text, so friendly names do not
        /// affect order. Column 0 compares Model and any other index compares Manufacturer.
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
                // string.Compare treats null as lower than any string, so cameras with a missing
                // Model or Manufacturer sort first when ascending and last when descending.
                int result = string.Compare(GetProperty((ListViewItem)x), GetProperty((ListViewItem)y));

                if (asc)
                    return result;
                else
                    return -result;
            }

            private string GetProperty(ListViewItem item)
            {
                Camera camera = (Camera)item.Tag;

                switch (col)
                {
                    case 0:
                        return camera.Model;

                    default:
                        return camera.Manufacturer;
                }
            }
        }

        #endregion
        /// <summary>
        /// Built in Initialize from the list's own font with Underline added; Reload assigns it to
        /// each model cell, so it must exist before the first Reload.
        /// </summary>
        private System.Drawing.Font underlineFont;
        private System.Windows.Forms.ColumnHeader columnManufacturer;
        private System.Windows.Forms.ColumnHeader columnModel;
        private Gardatra.Windows.Forms.ListViewEx listCameras;
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox selectedCameraGroup;
        private Gardatra.Windows.Forms.Themes.ThemeLinkLabel searchLink;
        private Gardatra.Windows.Forms.Themes.ThemeLinkLabel removeLink;
        private Gardatra.Windows.Forms.Themes.ThemeLabel descriptionLabel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Public

        public CameraPropertySheet()
            : this(null)
        { }


        /// <summary>
        /// A non-null container takes ownership of this sheet so the sheet is disposed along with
        /// the container.
        /// </summary>
        public CameraPropertySheet(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            if (container != null)
            {
                container.Add(this);
            }

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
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

        /// <summary>
        /// Static test used by Initialize; true only for IAuthor values.
        /// </summary>
        public static bool Match(object value)
        {
            return value is IAuthor;
        }


        /// <summary>
        /// Returns false for a non-IAuthor value, and also when any step throws, because the catch
        /// swallows the exception.
        /// </summary>
        public override bool Initialize(object value)
        {
            try
            {
                UIHelper.SetLinkArea(searchLink);
                UIHelper.SetLinkArea(removeLink);

                if (!Match(value))
                    return false;
                author = (IAuthor)value;
                underlineFont = new Font(listCameras.Font.FontFamily, listCameras.Font.SizeInPoints, listCameras.Font.Style | FontStyle.Underline);
                // Removal is offered only when the listed cameras belong to the signed-in user.
                removeLink.Visible = author.IsCurrentUser;

                Reload();

                // With sortColumn still -1 this sorts by manufacturer, ascending; assigning the
                // sorter makes the ListView re-sort its items.
                SortColumn(1);

                // Check if properties need to be visible
                if (listCameras.Items.Count > 0)
                {
                    // Selecting the first sorted row raises SelectedIndexChanged, which calls
                    // UpdateCamera; an empty list gets an explicit call instead so the group is
                    // disabled.
                    listCameras.Items[0].Selected = true;
                }
                else
                {
                    UpdateCamera();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Keeps the column widths fitted to the sheet whenever it is resized.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateHeaderSize();
        }

        #endregion

        #region Private

        /// <summary>
        /// Rebuilds every row from the author's cameras and reselects the camera that was selected
        /// before, matched with == against each new Tag.
        /// </summary>
        private void Reload()
        {
            Camera selectedCamera = null;

            if (this.listCameras.SelectedItems.Count > 0)
            {
                selectedCamera = (Camera)this.listCameras.SelectedItems[0].Tag;
            }

            listCameras.Items.Clear();
            listCameras.BeginUpdate();

            try
            {
                foreach (Camera c in this.author.GetCameras())
                {
                    Camera friendlyCamera = PhotoHelper.GetCameraFriendlyName(c);
                    ListViewItem item = new ListViewItem(friendlyCamera.Model);
                    
                    // Without this the item style would override the per-cell font and color, and
                    // the model cell would not look like a link.
                    item.UseItemStyleForSubItems = false;
                    
                    // Set camera
                    item.Tag = c;

                    // Check if selected
                    if (selectedCamera == c)
                        item.Selected = true;

                    // Set the style for the first subitem to be a link
                    item.SubItems[0].Font = this.underlineFont;
                    item.SubItems[0].ForeColor = ControlColor.Link;

                    // Construct remaining subitems
                    item.SubItems.Add(friendlyCamera.Manufacturer);
                    listCameras.Items.Add(item);
                }
            }
            finally
            {
                listCameras.EndUpdate();
            }

            // Column widths are recomputed after the rows change.
            UpdateHeaderSize();
        }

        private void UpdateHeaderSize()
        {
            // Resize the header
            UIHelper.SetColumnsWidth(listCameras, new int[] { 1, 1 });
        }

        /// <summary>
        /// Clicking the column already sorted flips its direction; a new column starts ascending.
        /// For example, the initial SortColumn(1) sorts manufacturer ascending, a click on that
        /// header makes it descending, and a click on the model header sorts by model ascending.
        /// </summary>
        private void SortColumn(int column)
        {
            // Set the sorter
            if (column == sortColumn)
            {
                sortAscending = !sortAscending;
            }
            else
            {
                sortColumn = column;
                sortAscending = true;
            }
            listCameras.ListViewItemSorter = new ListViewItemComparer(sortColumn, sortAscending);
        }

        /// <summary>
        /// An empty selection disables the task group and shows the generic caption; otherwise the
        /// caption names the friendly manufacturer and model of the selected camera.
        /// </summary>
        private void UpdateCamera()
        {
            // Check if items need to be enabled
            if (listCameras.SelectedItems.Count == 0)
            {
                // Do not raise any update events
                selectedCameraGroup.Enabled = false;
                selectedCameraGroup.Text = Messages.Message[ResCameraProperties.Tasks];
            }
            else
            {
                Camera c = listCameras.SelectedItems[0].Tag as Camera;
                c = PhotoHelper.GetCameraFriendlyName(c);

                // Do not raise any update events
                selectedCameraGroup.Enabled = true;
                selectedCameraGroup.Text = string.Format(Messages.Message[ResCameraProperties.TasksFormat],
                    c.Manufacturer, c.Model);
            }
        }

        /// <summary>
        /// Header clicks re-sort by that column through SortColumn.
        /// </summary>
        private void listCameras_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortColumn(e.Column);
        }

        /// <summary>
        /// Does nothing when no row is selected; otherwise browses the camera in the row's Tag and
        /// marks the link visited.
        /// </summary>
        private void searchLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.listCameras.SelectedItems.Count == 0)
                return;

            // Retrieve the selected camera
            Camera selectedCamera = this.listCameras.SelectedItems[0].Tag as Camera;
            PhotoHelper.BrowseCamera(selectedCamera);
            this.searchLink.LinkVisited = true;
        }

        /// <summary>
        /// Asks for confirmation, requires the session to be online, removes the camera through a
        /// controller on the session user, and only then removes the row.
        /// </summary>
        private void removeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.listCameras.SelectedItems.Count == 0)
                return;

            if (MessageBox.Show(this, Messages.Message[ResCameraProperties.RemoveMessage], Constants.ApplicationDisplayName,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Declining to go online after confirming leaves both the data and the list
                // unchanged.
                if (!SessionHelper.EnsureIsOnline())
                    return;

                // Retrieve the selected camera
                ListViewItem prevItem = this.listCameras.SelectedItems[0];

                // Update database
                RemoveCamerasController controller = Context.Current.Session.User.RemoveCameras();
                controller.RemoveCamera(prevItem.Tag as Camera);
                controller.Apply();

                // Retrieve the position of the selected item
                ListViewItem newItem;

                // The neighbour is chosen before removal, while indexes still hold: the next row
                // if there is one, otherwise the previous one. With three rows, removing index 2
                // selects index 1; removing the only row leaves none selected.
                if (prevItem.Index < this.listCameras.Items.Count - 1)
                {
                    newItem = this.listCameras.Items[prevItem.Index + 1];
                }
                else if (prevItem.Index > 0)
                {
                    newItem = this.listCameras.Items[prevItem.Index - 1];
                }
                else
                {
                    newItem = null;
                }

                // Remove from list
                this.listCameras.Items.Remove(prevItem);

                // Select the next item
                if (newItem != null)
                    newItem.Selected = true;
                else
                    UpdateCamera();
            }
        }

        /// <summary>
        /// Any selection change refreshes the task group.
        /// </summary>
        private void listCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCamera();
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CameraPropertySheet));
            this.descriptionLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.listCameras = new Gardatra.Windows.Forms.ListViewEx();
            this.columnModel = new System.Windows.Forms.ColumnHeader();
            this.columnManufacturer = new System.Windows.Forms.ColumnHeader();
            this.selectedCameraGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.searchLink = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
            this.removeLink = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
            this.selectedCameraGroup.SuspendLayout();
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
            this.descriptionLabel.Tooltip = null;
            this.descriptionLabel.Trimming = System.Drawing.StringTrimming.None;
            this.descriptionLabel.UseMnemonic = false;
            this.descriptionLabel.Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
            // 
            // listCameras
            // 
            this.listCameras.AccessibleDescription = resources.GetString("listCameras.AccessibleDescription");
            this.listCameras.AccessibleName = resources.GetString("listCameras.AccessibleName");
            this.listCameras.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listCameras.Alignment")));
            this.listCameras.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listCameras.Anchor")));
            this.listCameras.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listCameras.BackgroundImage")));
            this.listCameras.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnModel,
            this.columnManufacturer});
            this.listCameras.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listCameras.Dock")));
            this.listCameras.EmptyMessage = resources.GetString("listCameras.EmptyMessage");
            this.listCameras.Enabled = ((bool)(resources.GetObject("listCameras.Enabled")));
            this.listCameras.Font = ((System.Drawing.Font)(resources.GetObject("listCameras.Font")));
            this.listCameras.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listCameras.ImeMode")));
            this.listCameras.LabelWrap = ((bool)(resources.GetObject("listCameras.LabelWrap")));
            this.listCameras.Location = ((System.Drawing.Point)(resources.GetObject("listCameras.Location")));
            this.listCameras.MultiSelect = false;
            this.listCameras.Name = "listCameras";
            this.listCameras.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listCameras.RightToLeft")));
            this.listCameras.Size = ((System.Drawing.Size)(resources.GetObject("listCameras.Size")));
            this.listCameras.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listCameras.TabIndex = ((int)(resources.GetObject("listCameras.TabIndex")));
            this.listCameras.Text = resources.GetString("listCameras.Text");
            this.listCameras.View = System.Windows.Forms.View.Details;
            this.listCameras.Visible = ((bool)(resources.GetObject("listCameras.Visible")));
            this.listCameras.Click += new System.EventHandler(this.listCameras_Click);
            this.listCameras.SelectedIndexChanged += new System.EventHandler(this.listCameras_SelectedIndexChanged);
            this.listCameras.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listCameras_ColumnClick);
            // 
            // columnModel
            // 
            this.columnModel.Text = resources.GetString("columnModel.Text");
            this.columnModel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnModel.TextAlign")));
            this.columnModel.Width = ((int)(resources.GetObject("columnModel.Width")));
            // 
            // columnManufacturer
            // 
            this.columnManufacturer.Text = resources.GetString("columnManufacturer.Text");
            this.columnManufacturer.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnManufacturer.TextAlign")));
            this.columnManufacturer.Width = ((int)(resources.GetObject("columnManufacturer.Width")));
            // 
            // selectedCameraGroup
            // 
            this.selectedCameraGroup.AccessibleDescription = resources.GetString("selectedCameraGroup.AccessibleDescription");
            this.selectedCameraGroup.AccessibleName = resources.GetString("selectedCameraGroup.AccessibleName");
            this.selectedCameraGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("selectedCameraGroup.Anchor")));
            this.selectedCameraGroup.BackColor = System.Drawing.Color.Transparent;
            this.selectedCameraGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("selectedCameraGroup.BackgroundImage")));
            this.selectedCameraGroup.Controls.Add(this.searchLink);
            this.selectedCameraGroup.Controls.Add(this.removeLink);
            this.selectedCameraGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("selectedCameraGroup.Dock")));
            this.selectedCameraGroup.Enabled = ((bool)(resources.GetObject("selectedCameraGroup.Enabled")));
            this.selectedCameraGroup.Font = ((System.Drawing.Font)(resources.GetObject("selectedCameraGroup.Font")));
            this.selectedCameraGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("selectedCameraGroup.ImeMode")));
            this.selectedCameraGroup.Location = ((System.Drawing.Point)(resources.GetObject("selectedCameraGroup.Location")));
            this.selectedCameraGroup.Name = "selectedCameraGroup";
            this.selectedCameraGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("selectedCameraGroup.RightToLeft")));
            this.selectedCameraGroup.Size = ((System.Drawing.Size)(resources.GetObject("selectedCameraGroup.Size")));
            this.selectedCameraGroup.TabIndex = ((int)(resources.GetObject("selectedCameraGroup.TabIndex")));
            this.selectedCameraGroup.TabStop = false;
            this.selectedCameraGroup.Text = resources.GetString("selectedCameraGroup.Text");
            this.selectedCameraGroup.Visible = ((bool)(resources.GetObject("selectedCameraGroup.Visible")));
            // 
            // searchLink
            // 
            this.searchLink.AccessibleDescription = resources.GetString("searchLink.AccessibleDescription");
            this.searchLink.AccessibleName = resources.GetString("searchLink.AccessibleName");
            this.searchLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("searchLink.Anchor")));
            this.searchLink.AutoSize = ((bool)(resources.GetObject("searchLink.AutoSize")));
            this.searchLink.BackColor = System.Drawing.Color.Transparent;
            this.searchLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("searchLink.Dock")));
            this.searchLink.Enabled = ((bool)(resources.GetObject("searchLink.Enabled")));
            this.searchLink.Font = ((System.Drawing.Font)(resources.GetObject("searchLink.Font")));
            this.searchLink.Image = ((System.Drawing.Image)(resources.GetObject("searchLink.Image")));
            this.searchLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("searchLink.ImageAlign")));
            this.searchLink.ImageIndex = ((int)(resources.GetObject("searchLink.ImageIndex")));
            this.searchLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("searchLink.ImeMode")));
            this.searchLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("searchLink.LinkArea")));
            this.searchLink.Location = ((System.Drawing.Point)(resources.GetObject("searchLink.Location")));
            this.searchLink.Name = "searchLink";
            this.searchLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("searchLink.RightToLeft")));
            this.searchLink.Size = ((System.Drawing.Size)(resources.GetObject("searchLink.Size")));
            this.searchLink.TabIndex = ((int)(resources.GetObject("searchLink.TabIndex")));
            this.searchLink.TabStop = true;
            this.searchLink.Text = resources.GetString("searchLink.Text");
            this.searchLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("searchLink.TextAlign")));
            this.searchLink.Tooltip = null;
            this.searchLink.Trimming = false;
            this.searchLink.UseMnemonic = false;
            this.searchLink.Visible = ((bool)(resources.GetObject("searchLink.Visible")));
            this.searchLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.searchLink_LinkClicked);
            // 
            // removeLink
            // 
            this.removeLink.AccessibleDescription = resources.GetString("removeLink.AccessibleDescription");
            this.removeLink.AccessibleName = resources.GetString("removeLink.AccessibleName");
            this.removeLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeLink.Anchor")));
            this.removeLink.AutoSize = ((bool)(resources.GetObject("removeLink.AutoSize")));
            this.removeLink.BackColor = System.Drawing.Color.Transparent;
            this.removeLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeLink.Dock")));
            this.removeLink.Enabled = ((bool)(resources.GetObject("removeLink.Enabled")));
            this.removeLink.Font = ((System.Drawing.Font)(resources.GetObject("removeLink.Font")));
            this.removeLink.Image = ((System.Drawing.Image)(resources.GetObject("removeLink.Image")));
            this.removeLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeLink.ImageAlign")));
            this.removeLink.ImageIndex = ((int)(resources.GetObject("removeLink.ImageIndex")));
            this.removeLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeLink.ImeMode")));
            this.removeLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("removeLink.LinkArea")));
            this.removeLink.Location = ((System.Drawing.Point)(resources.GetObject("removeLink.Location")));
            this.removeLink.Name = "removeLink";
            this.removeLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeLink.RightToLeft")));
            this.removeLink.Size = ((System.Drawing.Size)(resources.GetObject("removeLink.Size")));
            this.removeLink.TabIndex = ((int)(resources.GetObject("removeLink.TabIndex")));
            this.removeLink.Text = resources.GetString("removeLink.Text");
            this.removeLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeLink.TextAlign")));
            this.removeLink.Tooltip = null;
            this.removeLink.Trimming = false;
            this.removeLink.UseMnemonic = false;
            this.removeLink.Visible = ((bool)(resources.GetObject("removeLink.Visible")));
            this.removeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.removeLink_LinkClicked);
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.selectedCameraGroup);
            this.Controls.Add(this.listCameras);
            this.Controls.Add(this.descriptionLabel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "CameraPropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.selectedCameraGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// PointToClient gives the cursor in sheet coordinates, and subtracting the list's Left and
        /// Top turns that into list coordinates. For example, with the list at Left 8, Top 30, a
        /// click at sheet point (50, 60) becomes (42, 30).
        /// </summary>
        private void listCameras_Click(object sender, EventArgs e)
        {
            Point mousePosition = PointToClient(MousePosition);
            mousePosition.Offset(- listCameras.Left, - listCameras.Top);

            // If there is a click in the client area, check if the
            // click has occurred on a link, and if yes, follow the link
            if (listCameras.ClientRectangle.Contains(mousePosition))
            {
                // Only clicks left of the model column's width, which is the underlined link cell,
                // browse the camera.
                ListViewItem item = this.listCameras.GetItemAt(mousePosition.X, mousePosition.Y);

                // Any item and click on the first subitem
                if (item != null && mousePosition.X < columnModel.Width)
                {
                    PhotoHelper.BrowseCamera(item.Tag as Camera);
                }
            }
        }
    }
}
