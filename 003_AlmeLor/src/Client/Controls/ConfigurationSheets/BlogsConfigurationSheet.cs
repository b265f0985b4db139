/*
 * Shows the user's blog accounts from Settings.Handler in a three-column list (service, login,
 * blog name). The user can add an account through a wizard or remove the selected one after a
 * Yes/No confirmation. After either change the list is rebuilt from settings and LoadSettings runs
 * again, which re-evaluates whether Remove is enabled. A click in the blog-name column opens that
 * account's blog URL. The underlined font for that column is created in the constructor and
 * disposed with the sheet.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Net;
using WebBrowser = Gardatra.Net.WebBrowser;
using Gardatra.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.Client.Wizards;
using AlmeLor.Configuration;
using AlmeLor.Data;

#endregion

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Represents the blogs configuration page.
	/// </summary>
	public sealed class BlogsConfigurationSheet : ConfigurationSheetBase
	{
		#region Fields

		private GroupBox groupCurrentAccount;
		private Button removeButton;
		private Button addButton;
		private ListViewEx accountsList;
		private ColumnHeader loginHeader;
		private ColumnHeader blogHeader;
		/// <summary>
		/// Underlined copy of the list's font, used for the blog-name subitem so it looks like a
		/// link; this sheet owns it and releases it in Dispose.
		/// </summary>
		private Font subItemFont;
		private ColumnHeader serviceHeader;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BlogsConfigurationSheet"/> class.
		/// </summary>
		public BlogsConfigurationSheet()
		{
			InitializeComponent();

			this.ParentCategory = typeof( AccountSectionSheet );
			UIHelper.SetColumnsWidth( this.accountsList, 1, 2, 2 );

			// Must run after InitializeComponent, because it reads accountsList.Font, and before
			// LoadAccounts, which applies this font to every row.
			subItemFont = new Font( this.accountsList.Font.FontFamily, this.accountsList.Font.SizeInPoints, this.accountsList.Font.Style | FontStyle.Underline );

			LoadAccounts();
		}

		#endregion

		#region Properties

		private PhotoBlogAccount SelectedAccount
		{
			get
			{
				// MultiSelect is false, so at most one item matches; Tag holds the account stored
				// by LoadAccounts, and null means nothing is selected.
				foreach( ListViewItem item in this.accountsList.Items )
					if( item.Selected )
						return (PhotoBlogAccount)item.Tag;
				return null;
			}
		} 

		#endregion

		#region Methods

		private void LoadAccounts()
		{
			// Clearing first keeps rows from being duplicated, since this runs again after every
			// add and remove.
			this.accountsList.Items.Clear();

			foreach( PhotoBlogAccount account in Settings.Handler.GetBlogAccounts() )
			{
				ListViewItem item = new ListViewItem( account.Service.Name );
				item.Tag = account;
				// Without this the row style would override the blue color and underlined font
				// given to the blog-name subitem.
				item.UseItemStyleForSubItems = false;
				item.SubItems.Add( account.Login ); 
				item.SubItems.Add( account.BlogName, Color.Blue, item.BackColor, 
					this.subItemFont );

				accountsList.Items.Add( item );
			}
		}

		private void UpdateButtons()
		{
			// Enabled only while an account is selected: Remove acts on the selected account.
			removeButton.Enabled = ( this.SelectedAccount != null );
		}

		#endregion

		#region Event Handlers

		private void accountList_SelectedIndexChanged( object sender, EventArgs e )
		{
			UpdateButtons();
		}

		private void addButton_Click( object sender, EventArgs e )
		{
			using( AddPhotoBlogWizard wizard = new AddPhotoBlogWizard() )
				wizard.Show( this );

			// The wizard's outcome is not checked; the list is reloaded whenever the dialog
			// closes.
			LoadAccounts();
			this.LoadSettings();
		}

		private void removeButton_Click( object sender, EventArgs e )
		{
			if( MessageBox.Show( 
				this, 
				Messages.Message[ ResPreferences.RemoveAccountMessage ], 
				Constants.ApplicationDisplayName, 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				Settings.RemoveBlogAccount( this.SelectedAccount );
				this.LoadAccounts();	
				this.LoadSettings();
			}
		}

		private void accountsList_Click( object sender, EventArgs e )
		{
			Point pt = this.accountsList.PointToClient( Control.MousePosition );
			ListViewItem item = accountsList.GetItemAt( pt.X, pt.Y ); 
			// Treats the click as a link click only right of the first two columns; with widths 80
			// and 120, X must exceed 200, which puts it in the blog-name column.
			if( item != null && pt.X > this.accountsList.Columns[ 0 ].Width + this.accountsList.Columns[ 1 ].Width )
			{
				PhotoBlogAccount account = (PhotoBlogAccount)item.Tag;
				// A failed browser launch is swallowed, so the click does nothing rather than
				// raising an error.
				try
				{
					if( account.BlogUrl != null )
						WebBrowser.Launch( account.BlogUrl );
				}
				catch
				{}
			}
		}

		#endregion

		#region ConfigurationSheetBase Members

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:AlmeLor.Client.Controls.ConfigurationSheets.BlogsConfigurationSheet"></see> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null )
				{
					components.Dispose();
				}

				if( this.subItemFont != null )
				{
					this.subItemFont.Dispose();
					// Nulling the field makes a second Dispose call skip the font.
					this.subItemFont = null;
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Loads the settings.
		/// </summary>
		public override void LoadSettings()
		{
			// Refreshes the Remove button state from the current selection before the base class
			// loads its settings.
			this.UpdateButtons();
			base.LoadSettings();		
		}

		/// <summary>
		/// Shows page help.
		/// </summary>
		public override void ShowHelp()
		{
			try
			{
				WebBrowser.Launch( HelpHelper.GetHelpUrl( HelpCategory.Settings, HelpTopic.Account ) );
			}
			catch{}
		}
        
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BlogsConfigurationSheet ) );
			this.groupCurrentAccount = new System.Windows.Forms.GroupBox();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.accountsList = new Gardatra.Windows.Forms.ListViewEx();
			this.serviceHeader = new System.Windows.Forms.ColumnHeader();
			this.loginHeader = new System.Windows.Forms.ColumnHeader();
			this.blogHeader = new System.Windows.Forms.ColumnHeader();
			this.groupCurrentAccount.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupCurrentAccount
			// 
			resources.ApplyResources( this.groupCurrentAccount, "groupCurrentAccount" );
			this.groupCurrentAccount.Controls.Add( this.removeButton );
			this.groupCurrentAccount.Controls.Add( this.addButton );
			this.groupCurrentAccount.Controls.Add( this.accountsList );
			this.groupCurrentAccount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupCurrentAccount.Name = "groupCurrentAccount";
			this.groupCurrentAccount.TabStop = false;
			// 
			// removeButton
			// 
			resources.ApplyResources( this.removeButton, "removeButton" );
			this.removeButton.Name = "removeButton";
			this.removeButton.Click += new System.EventHandler( this.removeButton_Click );
			// 
			// addButton
			// 
			resources.ApplyResources( this.addButton, "addButton" );
			this.addButton.Name = "addButton";
			this.addButton.Click += new System.EventHandler( this.addButton_Click );
			// 
			// accountsList
			// 
			resources.ApplyResources( this.accountsList, "accountsList" );
			this.accountsList.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
																							this.serviceHeader,
																							this.loginHeader,
																							this.blogHeader} );
			this.accountsList.EmptyMessage = resources.GetString( "accountsList.EmptyMessage" );
			this.accountsList.FullRowSelect = true;
			this.accountsList.MultiSelect = false;
			this.accountsList.Name = "accountsList";
			this.accountsList.View = System.Windows.Forms.View.Details;
			this.accountsList.Click += new System.EventHandler( this.accountsList_Click );
			this.accountsList.SelectedIndexChanged += new System.EventHandler( this.accountList_SelectedIndexChanged );
			// 
			// serviceHeader
			// 
			resources.ApplyResources( this.serviceHeader, "serviceHeader" );
			// 
			// loginHeader
			// 
			resources.ApplyResources( this.loginHeader, "loginHeader" );
			// 
			// blogHeader
			// 
			resources.ApplyResources( this.blogHeader, "blogHeader" );
			// 
			// BlogsConfigurationSheet
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScroll = ( (bool)( resources.GetObject( "$this.AutoScroll" ) ) );
			this.Category = resources.GetString( "$this.Category" );
			this.Controls.Add( this.groupCurrentAccount );
			this.Name = "BlogsConfigurationSheet";
			this.Priority = 3;
			this.Title = resources.GetString( "$this.Title" );
			this.Controls.SetChildIndex( this.groupCurrentAccount, 0 );
			this.groupCurrentAccount.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion
	}
}
