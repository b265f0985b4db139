/*
 * Shows every configuration sheet in one dialog: a tree on the left picks which sheet is visible
 * in the panel beside it. On load, each sealed IConfigurationSheet type in the assembly is
 * instantiated once, attached to the panel, placed in the tree under its Parent type, and told to
 * load its settings. Selection flows from tree clicks through SelectSheet(TreeNode) and a one-shot
 * timer into SelectSheet(Type), which shows exactly one sheet. OK saves all sheets only if every
 * sheet agrees it can save.
 */
namespace AlmeLor.Client.Forms
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using AlmeLor.Client.Controls;
	using AlmeLor.Client.Controls.ConfigurationSheets;
	using AlmeLor.Client.Helpers;
	using AlmeLor.Configuration;

	public class SettingsForm : Form, IConfigurationDialog
	{
		#region Fields
		/// <summary>
		/// Filled once per process by reflection; every dialog instance creates its own sheet
		/// objects from this list.
		/// </summary>
		static Type[] sheetTypes = LoadSheetTypes();
		static readonly Point sheetsOffset = new Point(0, 0);
		/// <summary>
		/// Maps each sheet Type to its single instance; tree node Tags hold the same Type keys.
		/// </summary>
		Hashtable sheets = new Hashtable();
		Type selectedSheet;
		Type defaultSheet = typeof( StartupConfigurationSheet );
		Button buttonCancel;
		Button buttonOk;
		Container components = null;
		/// <summary>
		/// Top and bottom y, in panel coordinates, of the gap box_Paint leaves in the panel's left
		/// border; {0,0} leaves almost no gap.
		/// </summary>
		int[] selectedSheetLimits = new int[] { 0, 0 };
        ToolTip toolTip;
		SmallHeaderControl header;
		ConfigurationTreeView treeSheets;
		Panel box;
        Timer timer;
		#endregion

		#region Constructors
		public SettingsForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods and properties

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lets callers open the dialog on a chosen sheet instead of StartupConfigurationSheet;
		/// OnLoad reads defaultSheet.
		/// </summary>
		public DialogResult ShowDialog( Type defaultSelectedSheet )
		{
			this.defaultSheet = defaultSelectedSheet;
			return base.ShowDialog();
		}
		public DialogResult ShowDialog( IWin32Window owner, Type defaultSelectedSheet )
		{
			this.defaultSheet = defaultSelectedSheet;
			return base.ShowDialog( owner );
		}

		/// <summary>
		/// F1 or the help button goes to the visible sheet's own help; marking it handled comes
		/// before the base call.
		/// </summary>
		protected override void OnHelpRequested( HelpEventArgs e )
		{
			this.SelectedSheet.ShowHelp();
			e.Handled = true;
			base.OnHelpRequested( e );
		}

		/// <summary>
		/// Sheets must be created and loaded before a sheet can be selected, so Initialize runs
		/// first.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad (e);
			Initialize();
			SelectSheet( this.defaultSheet );
		}

		IConfigurationSheet SelectedSheet
		{
			get
			{
				return ((IConfigurationDialog)this).GetSheet( this.selectedSheet );
			}
		}

		static Type[] LoadSheetTypes()
		{
			Type baseType = typeof( IConfigurationSheet );
			ArrayList types = new ArrayList();

			foreach( Type type in Assembly.GetExecutingAssembly().GetTypes() )
			{
				// Matches the interface by name and keeps only sealed types, so a non-sealed sheet
				// type is never instantiated.
				if( type.GetInterface( baseType.Name ) != null &&
					type.IsSealed )
				{
					types.Add( type );
				}
			}

			Type[] result = new Type[ types.Count ];
			types.CopyTo( result );
			return result;
		}

		void IConfigurationDialog.Navigate( Type type )
		{
			if( type != null )
			{
				SelectSheet( type );
			}
		}

		IConfigurationSheet IConfigurationDialog.GetSheet( Type type )
		{
			if( type == null )
			{
				return null;
			}
			else
			{
				return (IConfigurationSheet)this.sheets[ type ];
			}
		}

		/// <summary>
		/// Any failure to open the help page is swallowed, so help never breaks the dialog.
		/// </summary>
		void IConfigurationDialog.ShowHelp()
		{
			try
			{
				Gardatra.Net.WebBrowser.Launch( HelpHelper.GetHelpUrl( HelpCategory.Settings, HelpTopic.Settings ) );
			}
			catch
			{
			}
		}

		void Initialize()
		{
			this.LoadTree();
			this.LoadSettings();
		}

		void LoadSettings()
		{
			foreach( IConfigurationSheet sheet in this.sheets.Values )
			{
				sheet.LoadSettings();
			}
		}

		/// <summary>
		/// Validation and saving are two passes: the first sheet that refuses CanSave is brought
		/// into view and nothing is saved.
		/// </summary>
		bool SaveSettings()
		{
			foreach( IConfigurationSheet sheet in this.sheets.Values )
			{
				if( sheet.CanSave() == false )
				{
					this.SelectSheet( sheet.GetType() );
					return false;
				}
			}

			foreach( IConfigurationSheet sheet in this.sheets.Values )
			{
				sheet.SaveSettings();
			}

			// Persisting happens only after every sheet has written its values.
			Settings.Handler.Save();
			return true;
		}

		void LoadTree()
		{
			this.treeSheets.BeginUpdate();
			try
			{
				foreach( Type type in sheetTypes )
				{
					// Instances must exist before AddSheets, which walks this table to build the
					// tree.
					sheets.Add( type, Activator.CreateInstance( type ) );
				}
				AddSheets( null, this.treeSheets.Nodes );
			}
			finally
			{
				this.treeSheets.EndUpdate();
			}
		}

		/// <summary>
		/// Recursively adds the sheets whose Parent equals type (null for top level) under
		/// nodeCollection, ordered by Priority, bolding top-level nodes.
		/// </summary>
		void AddSheets( Type type, TreeNodeCollection nodeCollection )
		{
			ArrayList list = new ArrayList();
			foreach( DictionaryEntry entry in this.sheets )
			{
				IConfigurationSheet sheet = (IConfigurationSheet)entry.Value;
				if( sheet.Parent == type )
				{
					list.Add( sheet );
				}
			}
			list.Sort( new SheetComparer( true ) );

			foreach( IConfigurationSheet sheet in list )
			{
				TreeNode node = nodeCollection.Add( sheet.Category );

				if( sheet.Parent == null )
				{
					node.NodeFont = new Font( this.treeSheets.Font, this.treeSheets.Font.Style | FontStyle.Bold );
				}
				node.Tag = sheet.GetType();
				sheet.Attach( this, this.box, SettingsForm.sheetsOffset );
				AddSheets( sheet.GetType(), node.Nodes );
			}
		}

		/// <summary>
		/// Handles a tree click: shows the clicked sheet at once and restarts the timer, whose tick
		/// re-runs SelectSheet(Type) to settle selection and visibility.
		/// </summary>
		void SelectSheet( TreeNode node )
		{
			this.treeSheets.BeginUpdate();
			try
			{
				this.timer.Stop();
				Type type = node.Tag as Type;
				this.selectedSheet = type;
				foreach( IConfigurationSheet sheet in this.sheets.Values )
				{
					sheet.Visible = ( this.selectedSheet == sheet.GetType() );
				}
				UpdateExpandedNode();
				this.timer.Start();
			}
			finally
			{
				this.treeSheets.EndUpdate();
			}
		}

		/// <summary>
		/// Only top-level nodes are visited: each stays expanded if it is the selected sheet or its
		/// parent, and is collapsed otherwise.
		/// </summary>
		void UpdateExpandedNode()
		{
			foreach( TreeNode expandedNode in this.treeSheets.Nodes )
			{
				Type expandedType = expandedNode.Tag as Type;
				if( this.selectedSheet == expandedType ||
					this.SelectedSheet.Parent == expandedType )
				{
					expandedNode.Expand();
				}
				else
				{
					expandedNode.Collapse();
				}
			}
		}

		/// <summary>
		/// Finds the node tagged sheetType, selects it, and makes only that sheet visible; unknown
		/// types fall back to defaultSheet.
		/// </summary>
		void SelectSheet( Type sheetType )
		{
			Type oldSelected = null;
			TreeNode oldNode = this.treeSheets.SelectedNode;
			if( oldNode != null )
			{
				oldSelected = (Type)oldNode.Tag;
			}

			if( oldSelected != sheetType )
			{
				// Pre-order walk: child first, then next sibling, then the parent's next sibling;
				// when that is null the walk ends.
				TreeNode node = this.treeSheets.Nodes[0];
				while( node != null )
				{
					if( (Type)node.Tag == sheetType )
					{
						break;
					}

					if( node.FirstNode != null )
					{
						node = node.FirstNode;
					}
					else if( node.NextNode != null )
					{
						node = node.NextNode;
					}
					else if( node.Parent != null )
					{
						node = node.Parent.NextNode;
					}
					else
					{
						node = null;
					}
				}

				if( node != null )
				{
					this.treeSheets.BeginUpdate();
					try
					{
						// Setting SelectedNode raises AfterSelect, which updates selectedSheet and
						// restarts the timer.
						this.treeSheets.SelectedNode = node;
						node.EnsureVisible();
						oldSelected = node.Tag as Type;
						UpdateExpandedNode();
					}
					finally
					{
						this.treeSheets.EndUpdate();
					}
				}
			}

			else if( ((IConfigurationDialog)this).GetSheet( oldSelected ).Visible == true )
			{
				// Already selected and showing: nothing to change, which also ends the re-entry
				// from timer_Tick.
				return;
			}


			// Nothing selected and no match: retry with the default, unless sheetType already is
			// the default, which would loop forever.
			if( oldSelected == null &&
				sheetType != this.defaultSheet )
			{
				SelectSheet( this.defaultSheet );
				return;
			}

			// When no node matched but a node was already selected, that earlier sheet stays the
			// visible one.
			foreach( IConfigurationSheet sheet in this.sheets.Values )
			{
				sheet.Visible = ( sheet.GetType() == oldSelected );
			}
		}
		#endregion

		#region Event handlers
		void buttonOk_Click( object sender, EventArgs e )
		{
			if( this.SaveSettings() == true )
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// One-shot: confirms the clicked sheet through the full selection path, then stops.
		/// </summary>
		void timer_Tick( object sender, EventArgs e )
		{
			this.SelectSheet( this.selectedSheet );
			this.timer.Stop();
		}

		void treeSheets_AfterSelect( object sender, TreeViewEventArgs e )
		{
			SelectSheet( e.Node );
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( SettingsForm ) );
			this.treeSheets = new AlmeLor.Client.Controls.ConfigurationTreeView();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.header = new AlmeLor.Client.Controls.SmallHeaderControl();
			this.box = new System.Windows.Forms.Panel();
			this.timer = new System.Windows.Forms.Timer( this.components );
			this.SuspendLayout();

			this.treeSheets.AccessibleDescription = resources.GetString( "treeSheets.AccessibleDescription" );
			this.treeSheets.AccessibleName = resources.GetString( "treeSheets.AccessibleName" );
			this.treeSheets.AlphaImageList = null;
			this.treeSheets.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "treeSheets.Anchor" ) ) );
			this.treeSheets.BackColor = System.Drawing.SystemColors.Control;
			this.treeSheets.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "treeSheets.BackgroundImage" ) ) );
			this.treeSheets.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeSheets.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "treeSheets.Dock" ) ) );
			this.treeSheets.Enabled = ( (bool)( resources.GetObject( "treeSheets.Enabled" ) ) );
			this.treeSheets.Font = ( (System.Drawing.Font)( resources.GetObject( "treeSheets.Font" ) ) );
			this.treeSheets.FullRowSelect = true;
			this.treeSheets.HideSelection = false;
			this.treeSheets.ImageIndex = ( (int)( resources.GetObject( "treeSheets.ImageIndex" ) ) );
			this.treeSheets.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "treeSheets.ImeMode" ) ) );
			this.treeSheets.Indent = ( (int)( resources.GetObject( "treeSheets.Indent" ) ) );
			this.treeSheets.ItemHeight = ( (int)( resources.GetObject( "treeSheets.ItemHeight" ) ) );
			this.treeSheets.Location = ( (System.Drawing.Point)( resources.GetObject( "treeSheets.Location" ) ) );
			this.treeSheets.Name = "treeSheets";
			this.treeSheets.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "treeSheets.RightToLeft" ) ) );
			this.treeSheets.SelectedImageIndex = ( (int)( resources.GetObject( "treeSheets.SelectedImageIndex" ) ) );
			this.treeSheets.ShowLines = false;
			this.treeSheets.ShowRootLines = false;
			this.treeSheets.Size = ( (System.Drawing.Size)( resources.GetObject( "treeSheets.Size" ) ) );
			this.treeSheets.TabIndex = ( (int)( resources.GetObject( "treeSheets.TabIndex" ) ) );
			this.treeSheets.Text = resources.GetString( "treeSheets.Text" );
			this.toolTip.SetToolTip( this.treeSheets, resources.GetString( "treeSheets.ToolTip" ) );
			this.treeSheets.Visible = ( (bool)( resources.GetObject( "treeSheets.Visible" ) ) );
			this.treeSheets.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeSheets_AfterSelect );
			this.treeSheets.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler( this.treeSheets_BeforeCollapse );
			this.treeSheets.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler( this.treeSheets_BeforeExpand );

			this.buttonCancel.AccessibleDescription = resources.GetString( "buttonCancel.AccessibleDescription" );
			this.buttonCancel.AccessibleName = resources.GetString( "buttonCancel.AccessibleName" );
			this.buttonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "buttonCancel.Anchor" ) ) );
			this.buttonCancel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "buttonCancel.BackgroundImage" ) ) );
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "buttonCancel.Dock" ) ) );
			this.buttonCancel.Enabled = ( (bool)( resources.GetObject( "buttonCancel.Enabled" ) ) );
			this.buttonCancel.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "buttonCancel.FlatStyle" ) ) );
			this.buttonCancel.Font = ( (System.Drawing.Font)( resources.GetObject( "buttonCancel.Font" ) ) );
			this.buttonCancel.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonCancel.Image" ) ) );
			this.buttonCancel.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "buttonCancel.ImageAlign" ) ) );
			this.buttonCancel.ImageIndex = ( (int)( resources.GetObject( "buttonCancel.ImageIndex" ) ) );
			this.buttonCancel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "buttonCancel.ImeMode" ) ) );
			this.buttonCancel.Location = ( (System.Drawing.Point)( resources.GetObject( "buttonCancel.Location" ) ) );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "buttonCancel.RightToLeft" ) ) );
			this.buttonCancel.Size = ( (System.Drawing.Size)( resources.GetObject( "buttonCancel.Size" ) ) );
			this.buttonCancel.TabIndex = ( (int)( resources.GetObject( "buttonCancel.TabIndex" ) ) );
			this.buttonCancel.Text = resources.GetString( "buttonCancel.Text" );
			this.buttonCancel.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "buttonCancel.TextAlign" ) ) );
			this.toolTip.SetToolTip( this.buttonCancel, resources.GetString( "buttonCancel.ToolTip" ) );
			this.buttonCancel.Visible = ( (bool)( resources.GetObject( "buttonCancel.Visible" ) ) );

			this.buttonOk.AccessibleDescription = resources.GetString( "buttonOk.AccessibleDescription" );
			this.buttonOk.AccessibleName = resources.GetString( "buttonOk.AccessibleName" );
			this.buttonOk.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "buttonOk.Anchor" ) ) );
			this.buttonOk.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "buttonOk.BackgroundImage" ) ) );
			this.buttonOk.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "buttonOk.Dock" ) ) );
			this.buttonOk.Enabled = ( (bool)( resources.GetObject( "buttonOk.Enabled" ) ) );
			this.buttonOk.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "buttonOk.FlatStyle" ) ) );
			this.buttonOk.Font = ( (System.Drawing.Font)( resources.GetObject( "buttonOk.Font" ) ) );
			this.buttonOk.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonOk.Image" ) ) );
			this.buttonOk.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "buttonOk.ImageAlign" ) ) );
			this.buttonOk.ImageIndex = ( (int)( resources.GetObject( "buttonOk.ImageIndex" ) ) );
			this.buttonOk.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "buttonOk.ImeMode" ) ) );
			this.buttonOk.Location = ( (System.Drawing.Point)( resources.GetObject( "buttonOk.Location" ) ) );
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "buttonOk.RightToLeft" ) ) );
			this.buttonOk.Size = ( (System.Drawing.Size)( resources.GetObject( "buttonOk.Size" ) ) );
			this.buttonOk.TabIndex = ( (int)( resources.GetObject( "buttonOk.TabIndex" ) ) );
			this.buttonOk.Text = resources.GetString( "buttonOk.Text" );
			this.buttonOk.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "buttonOk.TextAlign" ) ) );
			this.toolTip.SetToolTip( this.buttonOk, resources.GetString( "buttonOk.ToolTip" ) );
			this.buttonOk.Visible = ( (bool)( resources.GetObject( "buttonOk.Visible" ) ) );
			this.buttonOk.Click += new System.EventHandler( this.buttonOk_Click );

			this.header.AccessibleDescription = resources.GetString( "header.AccessibleDescription" );
			this.header.AccessibleName = resources.GetString( "header.AccessibleName" );
			this.header.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "header.Anchor" ) ) );
			this.header.AutoScroll = ( (bool)( resources.GetObject( "header.AutoScroll" ) ) );
			this.header.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "header.AutoScrollMargin" ) ) );
			this.header.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "header.AutoScrollMinSize" ) ) );
			this.header.BackColor = System.Drawing.SystemColors.Control;
			this.header.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "header.BackgroundImage" ) ) );
			this.header.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "header.Dock" ) ) );
			this.header.Enabled = ( (bool)( resources.GetObject( "header.Enabled" ) ) );
			this.header.Font = ( (System.Drawing.Font)( resources.GetObject( "header.Font" ) ) );
			this.header.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "header.ImeMode" ) ) );
			this.header.Location = ( (System.Drawing.Point)( resources.GetObject( "header.Location" ) ) );
			this.header.Name = "header";
			this.header.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "header.RightToLeft" ) ) );
			this.header.Size = ( (System.Drawing.Size)( resources.GetObject( "header.Size" ) ) );
			this.header.TabIndex = ( (int)( resources.GetObject( "header.TabIndex" ) ) );
			this.header.Title = resources.GetString( "header.Title" );
			this.toolTip.SetToolTip( this.header, resources.GetString( "header.ToolTip" ) );
			this.header.Visible = ( (bool)( resources.GetObject( "header.Visible" ) ) );

			this.box.AccessibleDescription = resources.GetString( "box.AccessibleDescription" );
			this.box.AccessibleName = resources.GetString( "box.AccessibleName" );
			this.box.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "box.Anchor" ) ) );
			this.box.AutoScroll = ( (bool)( resources.GetObject( "box.AutoScroll" ) ) );
			this.box.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "box.AutoScrollMargin" ) ) );
			this.box.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "box.AutoScrollMinSize" ) ) );
			this.box.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.box.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "box.BackgroundImage" ) ) );
			this.box.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "box.Dock" ) ) );
			this.box.Enabled = ( (bool)( resources.GetObject( "box.Enabled" ) ) );
			this.box.Font = ( (System.Drawing.Font)( resources.GetObject( "box.Font" ) ) );
			this.box.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "box.ImeMode" ) ) );
			this.box.Location = ( (System.Drawing.Point)( resources.GetObject( "box.Location" ) ) );
			this.box.Name = "box";
			this.box.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "box.RightToLeft" ) ) );
			this.box.Size = ( (System.Drawing.Size)( resources.GetObject( "box.Size" ) ) );
			this.box.TabIndex = ( (int)( resources.GetObject( "box.TabIndex" ) ) );
			this.box.Text = resources.GetString( "box.Text" );
			this.toolTip.SetToolTip( this.box, resources.GetString( "box.ToolTip" ) );
			this.box.Visible = ( (bool)( resources.GetObject( "box.Visible" ) ) );
			this.box.Paint += new System.Windows.Forms.PaintEventHandler( this.box_Paint );
			this.timer.Tick += new System.EventHandler( this.timer_Tick );

			this.AcceptButton = this.buttonOk;
			this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
			this.AccessibleName = resources.GetString( "$this.AccessibleName" );
			this.AutoScaleBaseSize = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScaleBaseSize" ) ) );
			this.AutoScroll = ( (bool)( resources.GetObject( "$this.AutoScroll" ) ) );
			this.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMargin" ) ) );
			this.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMinSize" ) ) );
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ( (System.Drawing.Size)( resources.GetObject( "$this.ClientSize" ) ) );
			this.Controls.Add( this.box );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonOk );
			this.Controls.Add( this.treeSheets );
			this.Controls.Add( this.header );
			this.Enabled = ( (bool)( resources.GetObject( "$this.Enabled" ) ) );
			this.Font = ( (System.Drawing.Font)( resources.GetObject( "$this.Font" ) ) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "$this.ImeMode" ) ) );
			this.KeyPreview = true;
			this.Location = ( (System.Drawing.Point)( resources.GetObject( "$this.Location" ) ) );
			this.MaximizeBox = false;
			this.MaximumSize = ( (System.Drawing.Size)( resources.GetObject( "$this.MaximumSize" ) ) );
			this.MinimizeBox = false;
			this.MinimumSize = ( (System.Drawing.Size)( resources.GetObject( "$this.MinimumSize" ) ) );
			this.Name = "SettingsForm";
			this.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "$this.RightToLeft" ) ) );
			this.ShowInTaskbar = false;
			this.StartPosition = ( (System.Windows.Forms.FormStartPosition)( resources.GetObject( "$this.StartPosition" ) ) );
			this.Text = resources.GetString( "$this.Text" );
			this.toolTip.SetToolTip( this, resources.GetString( "$this.ToolTip" ) );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// Keeps the selected sheet's node and its parent's node from collapsing.
		/// </summary>
		private void treeSheets_BeforeCollapse( object sender, TreeViewCancelEventArgs e )
		{
			IConfigurationSheet sheet = this.sheets[ e.Node.Tag ] as IConfigurationSheet;
			if( sheet == this.SelectedSheet ||
				sheet.GetType() == this.SelectedSheet.Parent )
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Expansion is allowed only for the selected sheet or its parent; with no selection every
		/// expand is refused.
		/// </summary>
		private void treeSheets_BeforeExpand( object sender, TreeViewCancelEventArgs e )
		{
			IConfigurationSheet sheet = this.sheets[ e.Node.Tag ] as IConfigurationSheet;
			IConfigurationSheet selectedSheet = this.SelectedSheet;
			if( selectedSheet == null )
			{
				e.Cancel = true;
			}
			else if ( sheet != selectedSheet &&
						sheet.GetType() != selectedSheet.Parent )
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Draws the panel border in the highlight colour, leaving the left edge open between
		/// selectedSheetLimits[0] and [1] so the panel appears joined to the selected tree row.
		/// </summary>
		private void box_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear( SystemColors.ControlLightLight );
			e.Graphics.DrawLines( SystemPens.Highlight,
				new Point[]
				{
					new Point(
						0,
						this.selectedSheetLimits[ 0 ] - 1 ),
					new Point(
						0,
						0 ),
					new Point(
						this.box.Width - 1,
						0 ),
					new Point(
						this.box.Width - 1,
						this.box.Height - 1 ),
					new Point(
						0,
						this.box.Height - 1 ),
					new Point(
						0,
						this.selectedSheetLimits[ 1 ] )
				}
			);
		}

		public void SetSelectedSheetLimits( int top, int bottom )
		{
			// Converts tree-relative y to panel y; with box.Top 40 and treeSheets.Top 50, top 20
			// becomes 30.
			top -= this.box.Top - this.treeSheets.Top;
			bottom -= this.box.Top - this.treeSheets.Top;

			if( this.selectedSheetLimits[ 0 ] != top ||
				this.selectedSheetLimits[ 1 ] != bottom )
			{
				this.selectedSheetLimits[ 0 ] = top;
				this.selectedSheetLimits[ 1 ] = bottom;
				// Repaints only when the limits really change.
				this.box.Refresh();
			}
		}

		/// <summary>
		/// Orders sheets by Priority, ascending for true; non-sheet objects compare as equal.
		/// </summary>
		class SheetComparer : IComparer
		{
			#region Fields
			int sortFactor;
			#endregion

			#region Constructors
			public SheetComparer( bool ascending )
			{
				if( ascending == true )
				{
					this.sortFactor = +1;
				}
				else
				{
					this.sortFactor = -1;
				}
			}
			#endregion

			#region IComparer Members
			public int Compare( object x, object y )
			{
				IConfigurationSheet sheetX = x as IConfigurationSheet;
				IConfigurationSheet sheetY = y as IConfigurationSheet;
				if( sheetX == null ||
					sheetY == null )
				{
					return 0;
				}
				// Sign keeps the result at -1, 0 or +1; priorities 3 and 5 ascending give -1, so 3
				// comes first.
				return this.sortFactor * Math.Sign( sheetX.Priority - sheetY.Priority );
			}
			#endregion
		}
	}
}
