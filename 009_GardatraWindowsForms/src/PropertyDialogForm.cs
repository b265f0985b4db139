/*
 * Builds a tabbed property dialog for one object from the sheet types registered in
 * PropertyDialog.Types. Each entry pairs a sheet type with an optional static predicate. A sheet
 * is kept only if the predicate and then the sheet's own Initialize accept the value; kept sheets
 * are sorted with SheetComparer and each is attached to its own ThemeTabPage. The Apply button's
 * enabled state serves as the pending-changes flag: a sheet's Modified event turns it on, and
 * applying turns it off. The private modified field records whether any apply ever ran, and that
 * decides whether OK closes with OK or Cancel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

namespace Gardatra.Windows.Forms {
    internal sealed class PropertyDialogForm : Form {
        internal PropertyDialogForm(object value, string displayName, Type defaultSheetType) {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            this.value = value;
            this.defaultSheetType = defaultSheetType;
            // The space around a page (tab headers, buttons, borders) is measured from the
            // designer's empty page before Initialize removes that page and resizes the form. For
            // example, a 400x300 form around a 380x220 page gives 20x80.
            this.layoutSize = this.Size - this.emptyPage.ClientSize;
            Initialize();
            this.Text = string.Format(Messages.Message[ResPropertyDialog.Title],
                displayName);
        }

        #region Fields

        private object value;
        private Type defaultSheetType;
        private Size layoutSize;
        /// <summary>
        /// This stays true once any apply has run, unlike the Modified property, which only reports
        /// pending changes.
        /// </summary>
        private bool modified;

        #endregion Fields

        #region Methods

        private void Initialize() {
            this.tabs.TabPages.Clear();
            ArrayList list = new ArrayList();
            foreach (DictionaryEntry entry in PropertyDialog.Types) {
                bool match = true;
                MethodInfo method = (MethodInfo)entry.Value;
                if (method != null) {
                    // The registered method is called as a static method with the value and must
                    // return a bool, or the cast throws.
                    match = (bool)method.Invoke(null, new object[] { this.value });
                }
                IPropertySheet sheet = null;
                if (match) {
                    sheet = (IPropertySheet)Activator.CreateInstance((Type)entry.Key);
                    // A sheet can still reject the value after its predicate passed.
                    match = sheet.Initialize(this.value);
                }
                if (match) {
                    list.Add(sheet);
                } else if (sheet != null) {
                    // Sheets that were created but rejected are disposed here, because they never
                    // reach a tab page.
                    sheet.Dispose();
                }
            }

            list.Sort(new SheetComparer());

            IPropertySheet[] array = new IPropertySheet[list.Count];
            list.CopyTo(array);

            // The starting page size comes from the form's own minimum, so a form whose sheets are
            // all small still keeps that minimum.
            Size minimumSize = this.MinimumSize - this.layoutSize;
            foreach (IPropertySheet sheet in array) {
                ThemeTabPage page = new ThemeTabPage(sheet.Title);
                this.tabs.TabPages.Add(page);
                sheet.Attach(page);
                Size sheetMinimum = sheet.MinimumSize;
                // The page size is the larger of each dimension on its own. For example, sheets of
                // 300x200 and 250x260 give 300x260.
                minimumSize.Width = Math.Max(sheetMinimum.Width,
                    minimumSize.Width);
                minimumSize.Height = Math.Max(sheetMinimum.Height,
                    minimumSize.Height);
                sheet.Modified += new EventHandler(sheet_Modified);
                // If several sheets match the default type, the last one added stays selected.
                if (this.defaultSheetType != null &&
                    this.defaultSheetType.IsInstanceOfType(sheet)) {
                    this.tabs.SelectedTab = page;
                }
            }
            // Newly built sheets have no pending changes.
            this.applyButton.Enabled = false;

            this.Size = minimumSize + this.layoutSize;
        }

        #endregion Methods

        #region Dispose

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyDialogForm));
            this.tabs = new TabControl();
            this.emptyPage = new TabPage();
            this.applyButton = new Button();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.tabs.SuspendLayout();
            this.SuspendLayout();
            //
            // tabs
            //
            this.tabs.AccessibleDescription = resources.GetString("tabs.AccessibleDescription");
            this.tabs.AccessibleName = resources.GetString("tabs.AccessibleName");
            this.tabs.Alignment = ((TabAlignment)(resources.GetObject("tabs.Alignment")));
            this.tabs.Anchor = ((AnchorStyles)(resources.GetObject("tabs.Anchor")));
            this.tabs.Appearance = ((TabAppearance)(resources.GetObject("tabs.Appearance")));
            this.tabs.BackgroundImage = ((Image)(resources.GetObject("tabs.BackgroundImage")));
            this.tabs.Controls.Add(this.emptyPage);
            this.tabs.Dock = ((DockStyle)(resources.GetObject("tabs.Dock")));
            this.tabs.Enabled = ((bool)(resources.GetObject("tabs.Enabled")));
            this.tabs.Font = ((Font)(resources.GetObject("tabs.Font")));
            this.tabs.ImeMode = ((ImeMode)(resources.GetObject("tabs.ImeMode")));
            this.tabs.ItemSize = ((Size)(resources.GetObject("tabs.ItemSize")));
            this.tabs.Location = ((Point)(resources.GetObject("tabs.Location")));
            this.tabs.Name = "tabs";
            this.tabs.Padding = ((Point)(resources.GetObject("tabs.Padding")));
            this.tabs.RightToLeft = ((RightToLeft)(resources.GetObject("tabs.RightToLeft")));
            this.tabs.SelectedIndex = 0;
            this.tabs.ShowToolTips = ((bool)(resources.GetObject("tabs.ShowToolTips")));
            this.tabs.Size = ((Size)(resources.GetObject("tabs.Size")));
            this.tabs.TabIndex = ((int)(resources.GetObject("tabs.TabIndex")));
            this.tabs.Text = resources.GetString("tabs.Text");
            this.tabs.Visible = ((bool)(resources.GetObject("tabs.Visible")));
            //
            // emptyPage
            //
            this.emptyPage.AccessibleDescription = resources.GetString("emptyPage.AccessibleDescription");
            this.emptyPage.AccessibleName = resources.GetString("emptyPage.AccessibleName");
            this.emptyPage.Anchor = ((AnchorStyles)(resources.GetObject("emptyPage.Anchor")));
            this.emptyPage.AutoScroll = ((bool)(resources.GetObject("emptyPage.AutoScroll")));
            this.emptyPage.AutoScrollMargin = ((Size)(resources.GetObject("emptyPage.AutoScrollMargin")));
            this.emptyPage.AutoScrollMinSize = ((Size)(resources.GetObject("emptyPage.AutoScrollMinSize")));
            this.emptyPage.BackgroundImage = ((Image)(resources.GetObject("emptyPage.BackgroundImage")));
            this.emptyPage.Dock = ((DockStyle)(resources.GetObject("emptyPage.Dock")));
            this.emptyPage.Enabled = ((bool)(resources.GetObject("emptyPage.Enabled")));
            this.emptyPage.Font = ((Font)(resources.GetObject("emptyPage.Font")));
            this.emptyPage.ImageIndex = ((int)(resources.GetObject("emptyPage.ImageIndex")));
            this.emptyPage.ImeMode = ((ImeMode)(resources.GetObject("emptyPage.ImeMode")));
            this.emptyPage.Location = ((Point)(resources.GetObject("emptyPage.Location")));
            this.emptyPage.Name = "emptyPage";
            this.emptyPage.RightToLeft = ((RightToLeft)(resources.GetObject("emptyPage.RightToLeft")));
            this.emptyPage.Size = ((Size)(resources.GetObject("emptyPage.Size")));
            this.emptyPage.TabIndex = ((int)(resources.GetObject("emptyPage.TabIndex")));
            this.emptyPage.Text = resources.GetString("emptyPage.Text");
            this.emptyPage.ToolTipText = resources.GetString("emptyPage.ToolTipText");
            this.emptyPage.Visible = ((bool)(resources.GetObject("emptyPage.Visible")));
            //
            // applyButton
            //
            this.applyButton.AccessibleDescription = resources.GetString("applyButton.AccessibleDescription");
            this.applyButton.AccessibleName = resources.GetString("applyButton.AccessibleName");
            this.applyButton.Anchor = ((AnchorStyles)(resources.GetObject("applyButton.Anchor")));
            this.applyButton.BackgroundImage = ((Image)(resources.GetObject("applyButton.BackgroundImage")));
            this.applyButton.Dock = ((DockStyle)(resources.GetObject("applyButton.Dock")));
            this.applyButton.Enabled = ((bool)(resources.GetObject("applyButton.Enabled")));
            this.applyButton.FlatStyle = ((FlatStyle)(resources.GetObject("applyButton.FlatStyle")));
            this.applyButton.Font = ((Font)(resources.GetObject("applyButton.Font")));
            this.applyButton.Image = ((Image)(resources.GetObject("applyButton.Image")));
            this.applyButton.ImageAlign = ((ContentAlignment)(resources.GetObject("applyButton.ImageAlign")));
            this.applyButton.ImageIndex = ((int)(resources.GetObject("applyButton.ImageIndex")));
            this.applyButton.ImeMode = ((ImeMode)(resources.GetObject("applyButton.ImeMode")));
            this.applyButton.Location = ((Point)(resources.GetObject("applyButton.Location")));
            this.applyButton.Name = "applyButton";
            this.applyButton.RightToLeft = ((RightToLeft)(resources.GetObject("applyButton.RightToLeft")));
            this.applyButton.Size = ((Size)(resources.GetObject("applyButton.Size")));
            this.applyButton.TabIndex = ((int)(resources.GetObject("applyButton.TabIndex")));
            this.applyButton.Text = resources.GetString("applyButton.Text");
            this.applyButton.TextAlign = ((ContentAlignment)(resources.GetObject("applyButton.TextAlign")));
            this.applyButton.Visible = ((bool)(resources.GetObject("applyButton.Visible")));
            this.applyButton.Click += new EventHandler(this.applyButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
            this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
            this.cancelButton.Anchor = ((AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
            this.cancelButton.BackgroundImage = ((Image)(resources.GetObject("cancelButton.BackgroundImage")));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Dock = ((DockStyle)(resources.GetObject("cancelButton.Dock")));
            this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
            this.cancelButton.FlatStyle = ((FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
            this.cancelButton.Font = ((Font)(resources.GetObject("cancelButton.Font")));
            this.cancelButton.Image = ((Image)(resources.GetObject("cancelButton.Image")));
            this.cancelButton.ImageAlign = ((ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
            this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
            this.cancelButton.ImeMode = ((ImeMode)(resources.GetObject("cancelButton.ImeMode")));
            this.cancelButton.Location = ((Point)(resources.GetObject("cancelButton.Location")));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.RightToLeft = ((RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
            this.cancelButton.Size = ((Size)(resources.GetObject("cancelButton.Size")));
            this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
            this.cancelButton.Text = resources.GetString("cancelButton.Text");
            this.cancelButton.TextAlign = ((ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
            this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
            //
            // okButton
            //
            this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
            this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
            this.okButton.Anchor = ((AnchorStyles)(resources.GetObject("okButton.Anchor")));
            this.okButton.BackgroundImage = ((Image)(resources.GetObject("okButton.BackgroundImage")));
            this.okButton.Dock = ((DockStyle)(resources.GetObject("okButton.Dock")));
            this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
            this.okButton.FlatStyle = ((FlatStyle)(resources.GetObject("okButton.FlatStyle")));
            this.okButton.Font = ((Font)(resources.GetObject("okButton.Font")));
            this.okButton.Image = ((Image)(resources.GetObject("okButton.Image")));
            this.okButton.ImageAlign = ((ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
            this.okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
            this.okButton.ImeMode = ((ImeMode)(resources.GetObject("okButton.ImeMode")));
            this.okButton.Location = ((Point)(resources.GetObject("okButton.Location")));
            this.okButton.Name = "okButton";
            this.okButton.RightToLeft = ((RightToLeft)(resources.GetObject("okButton.RightToLeft")));
            this.okButton.Size = ((Size)(resources.GetObject("okButton.Size")));
            this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
            this.okButton.Text = resources.GetString("okButton.Text");
            this.okButton.TextAlign = ((ContentAlignment)(resources.GetObject("okButton.TextAlign")));
            this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
            this.okButton.Click += new EventHandler(this.okButton_Click);
            //
            // PropertyDialogForm
            //
            this.AcceptButton = this.okButton;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.cancelButton;
            this.ClientSize = ((Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.tabs);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "PropertyDialogForm";
            this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.HelpRequested += new HelpEventHandler(this.PropertyDialog_HelpRequested);
            this.tabs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #region Controls Declarations

        private TabControl tabs;
        private Button applyButton;
        private Button cancelButton;
        private Button okButton;
        private TabPage emptyPage;
        private System.ComponentModel.Container components = null;

        #endregion Controls Declarations

        #region Properties

        public int TabCount {
            get {
                return this.tabs.TabCount;
            }
        }

        /// <summary>
        /// Pending changes are read from the Apply button rather than from a separate field.
        /// </summary>
        public bool Modified {
            get {
                return this.applyButton.Enabled;
            }
        }
        #endregion Properties

        #region Methods

        private void ApplyChanges() {
            if (this.Modified == false) {
                return;
            }
            foreach (TabPage page in this.tabs.TabPages) {
                if (page.Controls.Count == 0) {
                    continue;
                }
                // Attach adds the sheet as the page's only control, so it is found at index 0.
                IPropertySheet sheet = page.Controls[0] as IPropertySheet;
                if (sheet != null) {
                    sheet.ApplyChanges();
                }
            }
            this.modified = true;
            this.applyButton.Enabled = false;
        }
        #endregion Methods

        #region Event Handlers

        private void okButton_Click(object sender, EventArgs e) {
            if (this.Modified) {
                this.ApplyChanges();
            }
            // OK reports OK if any apply happened while the dialog was open, even an earlier Apply
            // click.
            if (this.modified) {
                this.DialogResult = DialogResult.OK;
            } else {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void PropertyDialog_HelpRequested(object sender,
            HelpEventArgs e) {
            // The event is marked handled before the checks, so default help is suppressed even
            // when no sheet can answer.
            e.Handled = true;
            TabPage page = this.tabs.SelectedTab;
            if (page == null || page.Controls.Count == 0) {
                return;
            }
            IPropertySheet sheet = page.Controls[0] as IPropertySheet;
            if (sheet != null) {
                sheet.ShowHelp(this);
            }
        }

        private void sheet_Modified(object sender, EventArgs e) {
            this.applyButton.Enabled = true;
        }

        private void applyButton_Click(object sender, EventArgs e) {
            ApplyChanges();
            // The current tab's sheet type is remembered so that the rebuild below reselects the
            // same tab. The sheets are then recreated against the value as it stands after the
            // changes.
            this.defaultSheetType = this.tabs.SelectedTab.Controls[0].GetType();
            Initialize();
        }
        #endregion Event Handlers
    }
}
