using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Base of the settings dialog pages: holds the place of the sheet in the dialog (Category,
	/// ParentCategory, Priority), shows its Title above the page, and keeps the dialog it is
	/// attached to so a page can navigate to, or reach, its sibling pages.
	/// </summary>
	public class ConfigurationSheetBase : UserControl, IConfigurationSheet
	{
		private Label titleLabel;
		private int priority;
		private Type parentCategory;
		private string category = String.Empty;
		private IConfigurationDialog configurationDialog;

		public ConfigurationSheetBase()
		{
			this.titleLabel = new Label();
			this.titleLabel.Dock = DockStyle.Top;
			this.titleLabel.Height = 24;
			this.titleLabel.Font = new Font( Control.DefaultFont, FontStyle.Bold );
			this.titleLabel.ForeColor = SystemColors.Highlight;
			this.titleLabel.UseMnemonic = false;
			this.Controls.Add( this.titleLabel );
		}

		[Category( "Configuration Sheet" )]
		[DefaultValue( 0 )]
		public int Priority
		{
			get { return this.priority; }
			set { this.priority = value; }
		}

		/// <summary>
		/// The section sheet this page is listed under; null for a section of its own.
		/// </summary>
		[Browsable( false )]
		public Type ParentCategory
		{
			get { return this.parentCategory; }
			set { this.parentCategory = value; }
		}

		/// <summary>
		/// The name of the page in the dialog's tree.
		/// </summary>
		[Localizable( true )]
		[Category( "Configuration Sheet" )]
		public string Category
		{
			get { return this.category; }
			set { this.category = value; }
		}

		[Localizable( true )]
		[Category( "Configuration Sheet" )]
		public string Title
		{
			get { return this.titleLabel.Text; }
			set { this.titleLabel.Text = value; }
		}

		Type IConfigurationSheet.Parent
		{
			get { return this.parentCategory; }
		}

		/// <summary>
		/// The dialog this sheet was attached to; null before Attach.
		/// </summary>
		protected IConfigurationDialog ConfigurationDialog
		{
			get { return this.configurationDialog; }
		}

		/// <summary>
		/// The client's settings, which every sheet loads from and saves to.
		/// </summary>
		protected AlmeLor.Configuration.Settings Settings
		{
			get { return AlmeLor.Configuration.Settings.Handler; }
		}

		/// <summary>
		/// Gives the sibling sheet of the given type from the same dialog.
		/// </summary>
		protected IConfigurationSheet GetSheet( Type type )
		{
			return this.configurationDialog.GetSheet( type );
		}

		public virtual bool CanSave()
		{
			return true;
		}

		public virtual void LoadSettings()
		{
		}

		public virtual void SaveSettings()
		{
		}

		public virtual void ShowHelp()
		{
			this.configurationDialog.ShowHelp();
		}

		/// <summary>
		/// Places the sheet in the dialog's container, hidden until the dialog selects it.
		/// </summary>
		public void Attach( IConfigurationDialog dialog, Control container, Point location )
		{
			this.configurationDialog = dialog;
			this.Visible = false;
			this.Location = location;
			this.Size = new Size( container.ClientSize.Width - location.X, container.ClientSize.Height - location.Y );
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			container.Controls.Add( this );
		}
	}
}
