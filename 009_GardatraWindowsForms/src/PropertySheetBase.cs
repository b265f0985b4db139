using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

namespace Gardatra.Windows.Forms {
    /// <summary>
    /// Defines core behavior for a property sheet.
    /// <para>This class is designed to be a base class for nested property
    /// sheets.</para>
    /// </summary>
    /// <remarks>
    /// <para>Use class PropertySheetBase to derived concrete property sheets if you use
    /// default implementer of the property dialog class.</para>
    /// </remarks>
    public class PropertySheetBase : ThemeUserControl, IPropertySheet {
        #region Class Constructor

        /// <summary>
        /// Initialize a new instance of PropertySheet class.
        /// </summary>
        public PropertySheetBase() {
            title = DefaultTitle;

            // Lets the sheet take focus as a container and draw over a theme background.
            SetStyle(ControlStyles.ContainerControl, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion Class Constructor

        #region Fields

        private string title;
        private Size minimumSize;
        /// <summary>
        /// Starts at 1, while the DefaultValue attribute says 0, so the designer always writes this
        /// value out.
        /// </summary>
        private int priority = 1;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the title of the TabPage that wrapper this
        /// <see cref="PropertySheetBase"/> object will be displayed after the TabPage
        /// is attached to this object.
        /// </summary>
        /// <returns>
        /// The title of the TabPage.</returns>
        [Localizable(true)]
        [Category("Property Sheet")]
        public string Title {
            get { return this.title; }
            set {
                this.title = value;
            }
        }

        /// <summary>
        /// Called by the designer to decide whether Title is written out. Only a title other than
        /// the default is saved.
        /// </summary>
        internal bool ShouldSerializeTitle() {
            return this.title != PropertySheetBase.DefaultTitle;
        }

        /// <summary>
        /// The designer looks for Reset plus the property name. This method's name does not follow
        /// that pattern for Title.
        /// </summary>
        internal void ResetMinimumTitle() {
            this.title = PropertySheetBase.DefaultTitle;
        }

        /// <summary>
        /// Gets or sets the minimum size of the <see cref="PropertySheetBase"/> when it
        /// is attached to the TabPage.
        /// </summary>
        /// <returns>
        /// The minimum size of the TabPage.</returns>
        [Category("Layout")]
        [Localizable(true)]
        public Size MinimumSize {
            get { return minimumSize; }
            set {
                minimumSize = value;
            }
        }

        /// <summary>
        /// An empty size means no minimum, so nothing is written out.
        /// </summary>
        internal bool ShouldSerializeMinimumSize() {
            return minimumSize.IsEmpty == false;
        }

        internal void ResetMinimumSize() {
            this.minimumSize = Size.Empty;
        }

        /// <summary>
        /// Gets or sets the priority of this <see cref="PropertySheetBase"/> object in
        /// the property dialog. The tab page that wrapper this
        /// <see cref="PropertySheetBase"/> object will be displayed before the TabPage
        /// has lower order than the TabPage that wrapper the
        /// <see cref="PropertySheetBase"/> with higher order.
        /// </summary>
        /// <returns>
        /// The priority of this <see cref="PropertySheetBase"/> oject.</returns>
        [Category("Property Sheet")]
        [Localizable(true)]
        [DefaultValue(0)]
        public int Priority {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// These explicit implementations read the fields directly, so the interface always sees
        /// the stored values.
        /// </summary>
        string IPropertySheet.Title { get { return title; } }
        Size IPropertySheet.MinimumSize { get { return minimumSize; } }
        int IPropertySheet.Priority { get { return priority; } }

        private static string DefaultTitle { get { return "Properties"; } }

        /// <summary>
        /// Attach this<see cref="PropertySheetBase"/> to TabPage as a child.
        /// </summary>
        /// <param name="page">The TabPage this <see cref="PropertySheetBase"/> that will
        /// be attached to.</param>
        public void Attach(TabPage page) {
            this.Dock = DockStyle.Fill;
            page.Controls.Add(this);
        }
        #endregion Methods

        #region IPropertySheet Members

        /// <summary>
        /// Determine whether the value can be initialized by this property sheet.
        /// <para>Notes: the implementer should ignore this methed and return
        /// false, instead of using overrides <see cref="Initialize"/>.</para>
        /// </summary>
        /// <param name="value">The object to initialize.</param>
        /// <returns>Always returns false unless overrided.</returns>
        public virtual bool Initialize(object value) {
            return false;
        }

        /// <summary>
        /// Apply change to the object that initialized by
        /// <see cref="Initialize"/>.
        /// </summary>
        public virtual void ApplyChanges() {
        }

        /// <summary>
        /// Show help to user about this property sheet.
        /// </summary>
        /// <param name="owner">Any object that implement IWin32Window and
        /// provide handle to the, usually parent window.</param>
        public virtual void ShowHelp(IWin32Window owner) {
        }

        /// <summary>
        /// Determine whether the value can be initialized by this property sheet.
        /// <para>Notes: the implementer should ignore this methed and return
        /// false, instead of using overrides <see cref="Initialize"/>.</para>
        /// </summary>
        /// <param name="value">The object to initialize.</param>
        /// <returns>Always returns false unless overrided.</returns>
        public static bool Match(object value) {
            return false;
        }
        #endregion IPropertySheet Members

        #region Events

        /// <summary>
        /// Raised when value of any controls in the this dialog is changed.
        /// </summary>
        public event EventHandler Modified;
        #endregion Events

        #region Methods

        /// <summary>
        /// Raises the <see cref="Modified"/> event
        /// </summary>
        protected virtual void OnModified(EventArgs e) {
            // Reading the field once more avoids a second null check but is not thread safe; UI
            // thread use is assumed.
            if (Modified != null) {
                Modified(this, e);
            }
        }

        #endregion Methods
    }
}
