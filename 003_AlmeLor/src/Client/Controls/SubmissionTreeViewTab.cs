/*
 * Shows three SubmissionTreeView trees (contacts, events and the user's own photos) on one tab
 * control, and passes each contact, invitation and submission change to every tree that shows that
 * kind of item. After a submission change it recomputes whether the photos tab shows its tree or
 * the NoPhotosView placeholder. The tab-bar style, the last selected tab and each tree's view
 * state are read from Settings and written back to it. Changing the tab or the node selection
 * saves the tab and posts MainForm.UpdateView, and keyboard selection is delayed first by a 250 ms
 * timer. Configure applies settings to the trees, and SaveState and LoadState move each tree's
 * view state to and from Settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AlmeLor.Client.Controls.Menus;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls
{
	public class SubmissionTreeViewTab : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList            imageList;
		private System.Windows.Forms.TabControl       tabs;
		private System.Windows.Forms.ToolTip          toolTip;
		private Gardatra.Windows.Forms.AlphaImageList    itemsImageList;
		private ConnectionInfoTip                     infoTipEvents;
		private ConnectionInfoTip                     infoTipPhotos;
		private ConnectionInfoTip                     infoTipContacts;
		private System.Windows.Forms.Timer            updateViewTimer;
		private ToolBarSizeContextMenu                toolBarSizeMenu;
		private Gardatra.Windows.Forms.Themes.ThemeTabPage   contactsTab;
		private SubmissionTreeView                    contactsTree;
		private Gardatra.Windows.Forms.Themes.ThemeTabPage   eventsTab;
		private SubmissionTreeView                    eventsTree;
		private Gardatra.Windows.Forms.Themes.ThemeTabPage   photosTab;
		private AlmeLor.Client.Controls.Pages.NoPhotosView noPhotosView;
		private SubmissionTreeView                    photosTree;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListSmall;
		/// <summary>
		/// Slot order is contacts, events, photos, which is also the order of the tab pages;
		/// UpdateUserStatus pairs TabPages[i] with trees[i], so the two orders must stay the same.
		/// </summary>
		private SubmissionTreeView[] trees = new SubmissionTreeView[3];

		public SubmissionTreeViewTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The localized texts must be set before UpdateTabBar runs, because its first call
			// copies each page's Text into Tag and restores the tab text from Tag after that.
			contactsTab.Text = Messages.Message[ResSubmissionTreeView.ContactsTab];
			contactsTab.ToolTipText = Messages.Message[ResSubmissionTreeView.ContactsTabToolTip];
			eventsTab.Text = Messages.Message[ResSubmissionTreeView.EventsTab];
			eventsTab.ToolTipText = Messages.Message[ResSubmissionTreeView.EventsTabToolTip];
			photosTab.Text = Messages.Message[ResSubmissionTreeView.PhotosTab];
			photosTab.ToolTipText = Messages.Message[ResSubmissionTreeView.PhotosTabToolTip];

			try 
			{
				this.trees[0] = this.contactsTree;
				this.trees[1] = this.eventsTree;
				this.trees[2] = this.photosTree;

				// The designer creates each tree with Scrollable false; scrolling is switched on
				// here, and every tree shares the one item image list.
				for (int i = 0; i < this.trees.Length; i++)
				{
					this.trees [i].Scrollable = true;
					this.trees [i].AlphaImageList = this.itemsImageList;
				}

				// The saved "TabMode" integer is cast to ToolBarMode; when the menu changes,
				// toolBarSizeMenu_ToolBarSizeChanged writes the new mode back to that same
				// setting.
				this.toolBarSizeMenu = new ToolBarSizeContextMenu(this.components, (ToolBarMode)Settings.Handler.GetInt32Value("TabMode"),
					ToolBarOptions.Tabs);
				this.toolBarSizeMenu.ToolBarSizeChanged += new EventHandler(this.toolBarSizeMenu_ToolBarSizeChanged);

				this.UpdateTabBar();
			}
			catch {}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region "Properties"

		public ToolBarMode TabMode
		{
			get
			{
				// The mode is held only by the context menu; this setter redraws the tab bar but
				// does not write the "TabMode" setting.
				return this.toolBarSizeMenu.ToolBarMode;
			}

			set
			{
				this.toolBarSizeMenu.ToolBarMode = value;
				this.UpdateTabBar();
			}
		}

		[ 
		System.ComponentModel.Browsable(false),
		]
		public bool ContactsTreeSelected
		{
			get
			{
				// Reads SelectedTree, so it throws InvalidOperationException when no known tab is
				// selected.
				return (this.SelectedTree == this.contactsTree);
			}

			set 
			{
				// Assigning false has no effect; the tree is deselected only when another tree is
				// selected.
				if (value == true) this.SetSelectedTree(this.contactsTree);
			}
		}

		[ 
		System.ComponentModel.Browsable(false),
		]

		public bool EventsTreeSelected
		{
			get
			{
				return (this.SelectedTree == this.eventsTree);
			}

			set 
			{
				if (value == true) this.SetSelectedTree(this.eventsTree);
			}
		}

		[ 
		System.ComponentModel.Browsable(false),
		]

		public bool PhotosTreeSelected
		{
			get
			{
				return (this.SelectedTree == this.photosTree);
			}

			set 
			{
				if (value == true) this.SetSelectedTree(this.photosTree);
			}
		}
		
		public SubmissionTreeView SelectedTree
		{
			get
			{
				// Maps the selected page to its tree; a null or unknown SelectedTab throws instead
				// of returning null.
				if (this.tabs.SelectedTab == this.photosTab)
					return this.photosTree;
				else if (this.tabs.SelectedTab == this.eventsTab)
					return this.eventsTree;
				else if (this.tabs.SelectedTab == this.contactsTab)
					return this.contactsTree;
				else
					throw new InvalidOperationException();
			}
		}

		#endregion


		#region Methods

		public void EnableEvents()
		{
			// The setting is stored 1-based (tabs_SelectedIndexChanged writes index + 1), so a
			// stored 2 selects index 1, the events tab.
			int selectedIndex = Settings.Handler.GetInt32Value("LastSelectedTree") - 1;
			this.tabs.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// force rebuilds each tree even when nothing has changed; loading marks a tree as
		/// configured instead of rebuilding it.
		/// </summary>
		public void Configure(bool force, bool loading)
		{
			Settings settingsHandler = Settings.Handler;

			bool sortAscending = settingsHandler.GetBoolValue("SortEventsAscending");
			bool organizeByCalendar = settingsHandler.GetBoolValue("OrganizeByCalendar");
			bool autoExpandContacts = settingsHandler.GetBoolValue("AutoExpandContacts");
			int months = settingsHandler.GetInt32Value("KeepLastMonths");
			bool showStatus = settingsHandler.GetBoolValue("ShowContactsStatus");
			bool showHidden = settingsHandler.GetBoolValue("ShowHiddenNodes");
			bool hiddenSubmissionsChanged = false;

			foreach (SubmissionTreeView tree in this.trees)
			{
				if (tree.IsDisposed) continue; // Ignore

				tree.ToolTip = this.toolTip;
				// Auto-expansion is applied only to the contacts tree, whatever the setting says.
				tree.AutoExpandContacts = autoExpandContacts && tree == this.contactsTree;
				
				tree.SortAscending = sortAscending;

				if (force || sortAscending != tree.SortAscending ||
					organizeByCalendar != tree.OrganizeByCalendar ||
					months != tree.KeepFlatMonths ||
					showHidden != tree.ShowHiddenNodes ||
					(tree == this.contactsTree && showStatus != tree.ShowContactsStatus))
				{
					// The view state is captured before the display properties change and restored
					// after EndUpdate, so expansion and selection carry over the reorganisation.
					SubmissionTreeViewState state = tree.ViewState;

					tree.BeginUpdate();
					try
					{
						// Compared before ShowHiddenNodes is assigned below, so this picks up a
						// real change on any tree.
						hiddenSubmissionsChanged = hiddenSubmissionsChanged || (showHidden != tree.ShowHiddenNodes); 
						
						// The photos tree shows root lines only when organised by calendar; the
						// other two trees always show them.
						tree.ShowRootLines = organizeByCalendar || (tree != this.photosTree);
						tree.ShowPlusMinus = true;
						tree.KeepFlatMonths = months;
						tree.SortAscending = sortAscending;
						tree.ShowContactsStatus = showStatus && tree == this.contactsTree;
						tree.OrganizeByCalendar = organizeByCalendar;
						tree.ShowHiddenNodes = showHidden;
					}
					finally
					{
						tree.EndUpdate();
					}

					tree.ViewState = state;

					if (loading)
						tree.SetConfigured();
					else
						tree.Rebuild();
				}
			}

			// Only values from 1 to TabCount move the selection; for example, 0 or 4 with three
			// tabs leaves the current tab selected.
			int selectedIndex = settingsHandler.GetInt32Value("LastSelectedTree");
			if (selectedIndex >= 1 && selectedIndex <= this.tabs.TabCount)
				this.tabs.SelectedIndex = selectedIndex - 1;

			// HiddenSubmissionsChanged is raised only while a session is open, and only once even
			// if several trees changed.
			if (SessionHelper.IsSessionOpen && hiddenSubmissionsChanged)
				OnHiddenSubmissionsChanged(EventArgs.Empty);

			if (SessionHelper.IsSessionOpen)
				this.UpdateUserSubmissions();
		}

		public void StartMaximized()
		{
			foreach (SubmissionTreeView tree in this.trees)
				tree.SetConfigured ();
		}

		public void SaveState()
		{
			foreach (SubmissionTreeView tree in this.trees)
			{
				// Trees that are still loading are skipped so that their partial view state does
				// not replace the saved one.
				if (tree.Loading) continue;
				Settings.Handler.SetViewState(tree.Type, tree.ViewState);
			}
		}

		public void LoadState()
		{
			foreach (SubmissionTreeView tree in this.trees)
			{
				if (tree.Loading) continue;
				tree.ViewState = Settings.Handler.GetViewState(tree.Type);
			}
		}

		public void Clear()
		{
			foreach (SubmissionTreeView tree in this.trees)
			{
				// Unlike SaveState, this stores the view state of every tree, including loading
				// ones, before the tree is emptied.
				Settings.Handler.SetViewState(tree.Type, tree.ViewState);
				tree.Clear();
			}

			this.noPhotosView.Author = null;
			// With the author cleared and, when no session is open, the count check skipped, this
			// shows the photos tree and hides the placeholder.
			this.UpdateUserSubmissions();
		}

		/// <summary>
		/// Must be paired with EndUpdate; the Ensure* methods below make the pairing with
		/// try/finally.
		/// </summary>
		public void BeginUpdate ()
		{
			this.contactsTree.BeginUpdate();
			this.eventsTree.BeginUpdate();
			this.photosTree.BeginUpdate();
		}

		public void EndUpdate ()
		{
			this.contactsTree.EndUpdate();
			this.eventsTree.EndUpdate();
			this.photosTree.EndUpdate();
		}

		public void EnsureAuthorVisible(IAuthor author)
		{
			this.BeginUpdate();
			try
			{
				this.contactsTree.EnsureVisible(author);
				this.contactsTree.Expand(author);
				this.SetSelectedTree(this.contactsTree);
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public void RemoveContact(Contact contact)
		{
			// Contacts appear in the contacts and events trees only; the photos tree is not told
			// about them.
			this.contactsTree.RemoveContact(contact);
			this.eventsTree.RemoveContact(contact);
		}

		public void AddContact(Contact contact)
		{
			this.contactsTree.AddContact(contact);
			this.eventsTree.AddContact(contact);
		}

		public void AddPendingInvitation(PendingInvitation invitation)
		{
			this.contactsTree.AddPendingInvitation(invitation);
		}

		public void RemovePendingInvitation(PendingInvitation invitation)
		{
			this.contactsTree.RemovePendingInvitation(invitation);
		}

		public void AddIncomingInvitation(IncomingInvitation invitation)
		{
			this.contactsTree.AddIncomingInvitation(invitation);
		}

		public void RemoveIncomingInvitation(IncomingInvitation invitation)
		{
			this.contactsTree.RemoveIncomingInvitation(invitation);
		}

		public void AddMailInvitation(MailInvitation invitation)
		{
			this.contactsTree.AddMailInvitation(invitation);
		}

		public void RemoveMailInvitation(MailInvitation invitation)
		{
			this.contactsTree.RemoveMailInvitation(invitation);
		}

		public void UpdateAuthorStatus(IAuthor author)
		{
			this.contactsTree.UpdateAuthorStatus(author);
		}

		public void UpdateContactsStatus()
		{
			this.contactsTree.UpdateContactsStatus();
		}

		public void UpdateUserStatus()
		{
			// Returns without any work when there is no context or session; otherwise status,
			// placeholder visibility, info tips and layout are all refreshed.
			Context context = Context.Current;
			if (context == null || context.Session == null)
				return;

			this.UpdateAuthorStatus(context.Session.User);
			this.UpdateUserSubmissions();

			bool sessionOpen = context.SessionState == SessionState.Connected;

			this.infoTipPhotos.UpdateState();
			this.infoTipEvents.UpdateState();
			this.infoTipContacts.UpdateState();

			// When connected, the trees move up to y = 4 and cover the space of the 40-pixel info
			// tip at y = 4; otherwise they start at 48 below it. On a 470-pixel page the height is
			// 462 when connected and 418 otherwise.
			int topMargin = sessionOpen ? 4 : 48;

			for (int i = 0; i < this.tabs.TabPages.Count; i++)
			{
				TabPage page = this.tabs.TabPages[i];
				SubmissionTreeView tree = this.trees[i];
				Rectangle rect = tree.Bounds;

				rect.Y = topMargin;
				rect.Height = page.ClientRectangle.Height - topMargin - 4;
				tree.Bounds = rect;

				if (page == this.photosTab)
				{
					rect = this.noPhotosView.Bounds;
					rect.Y = topMargin;
					rect.Height = page.ClientRectangle.Height - topMargin - 4;
					this.noPhotosView.Bounds = rect;
				}
			}
		}

		private void UpdateUserSubmissions()
		{
			// Starts as true so that, without a session, the photos tree stays visible and the
			// placeholder stays hidden; if reading the user throws before the count is taken, the
			// value also stays true.
			bool hasSubmissions = true;

			if (SessionHelper.IsSessionOpen)
			{
				try
				{
					User user = SessionHelper.Session.ContactList.User;
					hasSubmissions = user.Submissions.Count != 0;
					this.noPhotosView.Author = user;
				}
				catch {}
			}

			this.photosTree.Visible = hasSubmissions;
			this.noPhotosView.Visible = !hasSubmissions;
		}

		public void AddMultipleSubmission(SubmissionCollection submissions)
		{
			// Submission changes go to all three trees, and the placeholder check then follows the
			// new count.
			this.contactsTree.AddSubmissions(submissions);
			this.eventsTree.AddSubmissions(submissions);
			this.photosTree.AddSubmissions(submissions);
			this.UpdateUserSubmissions();
		}

		public void MoveSubmission(Event fromEvent, Submission submission, Submission toSubmission)
		{
			this.contactsTree.MoveSubmission(fromEvent, submission, toSubmission);
			this.eventsTree.MoveSubmission(fromEvent, submission, toSubmission);
			this.photosTree.MoveSubmission(fromEvent, submission, toSubmission);
			this.UpdateUserSubmissions();
		}

		public void AddSubmission(Submission submission)
		{
			this.contactsTree.AddSubmission(submission);
			this.eventsTree.AddSubmission(submission);
			this.photosTree.AddSubmission(submission);
			this.UpdateUserSubmissions();
		}

		public void EnsureEventVisible(Event evnt)
		{
			this.BeginUpdate();
			try
			{
				this.eventsTree.EnsureVisible(evnt);
				this.SetSelectedTree(this.eventsTree);
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public void EnsureSubmissionVisible(Submission sub, object parent)
		{
			this.BeginUpdate();
			try
			{
				// A null parent falls back to the overload below, which picks a tree from the
				// current tab.
				if (parent == null)
				{
					this.EnsureSubmissionVisible(sub); 
					return;
				}

				IAuthor author = parent as IAuthor;
				SubmissionTreeView tree;

				// The current user as author leads to the photos tree, any other author to the
				// contacts tree, and a parent that is not an author to the events tree.
				if (author != null)
				{
					if (author.IsCurrentUser)
						tree = this.photosTree;
					else
						tree = this.contactsTree;
				}
				else
					tree = this.eventsTree;

				tree.EnsureVisible(sub);
				this.SetSelectedTree(tree);
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public void EnsureSubmissionVisible(Submission sub)
		{
			this.BeginUpdate();
			try
			{
				SubmissionTreeView tree;
				// A submission that is not an EditableSubmission, requested while the photos tab
				// is active, is shown in the events tree instead.
				if (!(sub is EditableSubmission) && this.SelectedTree == this.photosTree) 
					tree = this.eventsTree;
				else
					tree = this.SelectedTree;

				tree.EnsureVisible(sub);
				this.SetSelectedTree(tree);
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public void UpdatePhotoContainerStatus(IPhotoContainer container, bool updateChildren)
		{
			this.contactsTree.UpdatePhotoContainerStatus(container, updateChildren);
			this.eventsTree.UpdatePhotoContainerStatus(container, updateChildren);
			this.photosTree.UpdatePhotoContainerStatus(container, updateChildren);
		}

		public void UpdateMultiplePhotoContainerStatus(SubmissionCollection submissions)
		{
			this.contactsTree.UpdatePhotoContainersStatus(submissions);
			this.eventsTree.UpdatePhotoContainersStatus(submissions);
			this.photosTree.UpdatePhotoContainersStatus(submissions);
		}

		public void UpdateMultiplePhotoContainerStatus(EventCollection events, bool updateChildren)
		{
			this.contactsTree.UpdatePhotoContainersStatus(events, updateChildren);
			this.eventsTree.UpdatePhotoContainersStatus(events, updateChildren);
			this.photosTree.UpdatePhotoContainersStatus(events, updateChildren);
		}

		public void RemoveSubmission(Submission submission)
		{
			this.contactsTree.RemoveSubmission(submission);
			this.eventsTree.RemoveSubmission(submission);
			this.photosTree.RemoveSubmission(submission);
			this.UpdateUserSubmissions();
		}

		public void RemoveMultipleSubmission(SubmissionCollection submissions)
		{
			this.contactsTree.RemoveSubmissions(submissions);
			this.eventsTree.RemoveSubmissions(submissions);
			this.photosTree.RemoveSubmissions(submissions);
			this.UpdateUserSubmissions();
		}

		public void UpdateAuthorProfile(IAuthor author)
		{
			// The contacts tree gets the new name and profile; the events tree moves the author's
			// submissions to their new positions and then updates the profile.
			this.contactsTree.UpdateAuthorName(author);
			this.contactsTree.UpdateAuthorProfile(author);
			this.eventsTree.UpdateSubmissionsPosition(author.Submissions);
			this.eventsTree.UpdateAuthorProfile(author);
		}

		public event EventHandler HiddenSubmissionsChanged;

		#endregion


		#region Control Events

		private void UpdateTabBar()
		{
			ToolBarMode mode = this.toolBarSizeMenu.ToolBarMode;

			ToolBarMode iconMode = mode & ToolBarMode.IconMask;

			// The 16x16 list is used only when every icon bit equals IconMask; all other icon
			// modes use the 32x32 list.
			if (iconMode != ToolBarMode.AllTextOnRight && iconMode == ToolBarMode.IconMask)
				this.tabs.ImageList = this.imageListSmall;
			else
				this.tabs.ImageList = this.imageList;

			ToolBarMode textMode = mode & ToolBarMode.TextMask;

			foreach (TabPage page in this.tabs.TabPages)
			{
				// Tag keeps the full caption from the first call, so text that has been hidden can
				// be restored later.
				if (page.Tag == null) page.Tag = page.Text;

				// SelectiveTextOnRight hides the caption only on the photos tab; NoText hides it
				// on every tab.
				if (textMode == ToolBarMode.NoText || (textMode == ToolBarMode.SelectiveTextOnRight && page == this.photosTab))
					page.Text = string.Empty;
				else
					page.Text = (string)page.Tag;
			}

			// The tab height is the icon height plus 8, which gives 40 with the 32x32 list and 24
			// with the 16x16 list.
			Size size = this.tabs.ImageList.ImageSize;
			size.Height += 8;

			this.tabs.ItemSize = size;
			this.tabs.SizeMode = TabSizeMode.Normal;
			this.tabs.Update();
		}

		private void SetSelectedTree(SubmissionTreeView value)
		{
			// Throws InvalidOperationException for any tree that is not one of the three hosted
			// here.
			if (value == this.photosTree)
				this.tabs.SelectedTab = this.photosTab;
			else if (value == this.eventsTree)
				this.tabs.SelectedTab = this.eventsTab;
			else if (value == this.contactsTree)
				this.tabs.SelectedTab = this.contactsTab;
			else
				throw new InvalidOperationException();
		}


		private void OnHiddenSubmissionsChanged(EventArgs e)
		{
			if (HiddenSubmissionsChanged != null)
				HiddenSubmissionsChanged (this, e);
		}

		private void tabs_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click anywhere on the tab control opens the tab-size menu at the cursor.
			if(e.Button == MouseButtons.Right)
			{
				this.toolBarSizeMenu.Popup (this.tabs, new Point(e.X, e.Y));
			}
		}

		private void tabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Focus always moves to the new tree; while that tree is loading, the tab is neither
			// saved nor used to refresh the main view.
			this.SelectedTree.Focus();

			if (this.SelectedTree.Loading) return;

			Settings.Handler.SetInt32Value("LastSelectedTree", this.tabs.SelectedIndex + 1);
			this.UpdateView(TreeViewAction.Unknown);
		}

		private void UpdateView(System.Windows.Forms.TreeViewAction action)
		{
			// Each keyboard selection restarts the timer, so a run of arrow-key presses leads to
			// one update 250 ms after the last press.
			if (action == TreeViewAction.ByKeyboard)
			{
				this.updateViewTimer.Stop();
				this.updateViewTimer.Start();
				return;
			}

			MainForm mainForm = EntryPoint.MainForm;

			// Skipped while the main form has no window handle or has been disposed, because
			// BeginInvoke needs a live handle.
			if (!mainForm.IsHandleCreated || mainForm.IsDisposed)
				return;

			// BeginInvoke queues the update on the main form's thread and returns without waiting
			// for it.
			mainForm.BeginInvoke (new VoidDelegate(mainForm.UpdateView));
		}

		private void Tree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right && this.SelectedTree.Visible)
			{
				object o = this.SelectedTree.GetItemNodeAt(e.X, e.Y);

				TreeNode node = this.SelectedTree.GetNodeAt(e.X,e.Y);
				// The node under the cursor is selected first, so the menu acts on the
				// right-clicked item; the first type test that matches chooses the menu, and other
				// items get none.
				this.SelectedTree.SelectedNode = node;

				Point loc = new Point(e.X, e.Y);

				if(o is User)
					UserContextMenu.Show(this.SelectedTree, loc);
				else if(o is Contact)
					ContactContextMenu.Show(this.SelectedTree, loc);
				else if(o is IncomingInvitation || o is PendingInvitation || o is MailInvitation)
					InvitationContextMenu.Show(this.SelectedTree, loc);
				else if (o is Submission)
					SubmissionContextMenu.Show(this.SelectedTree, loc);
				else if (o is Event)
					EventContextMenu.Show(this.SelectedTree, loc);
				else if (o is IPhotoContainerGroup)
					PhotoGroupContextMenu.Show (this.SelectedTree, loc);
			}
		}

		private void Tree_ItemsDoubleClick(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			PhotoContainerHelper.BrowsePhotos();
		}
		
		private void Tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Ignores selections from trees behind the active tab and from a tree that is still
			// loading.
			if (sender != this.SelectedTree || this.SelectedTree.Loading) return;

			this.UpdateView(e.Action);
		}

		private void toolBarSizeMenu_ToolBarSizeChanged(object sender, EventArgs e)
		{
			Settings.Handler.SetInt32Value("TabMode", (int)this.toolBarSizeMenu.ToolBarMode);
			this.UpdateTabBar();
		}

		private void updateViewTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer stops itself, so each keyboard burst fires one update, and Unknown keeps
			// that update from restarting the timer.
			updateViewTimer.Stop ();
			UpdateView (TreeViewAction.Unknown);
		}

		#endregion


		#region Designer generated code

		/// <summary>
		/// All three trees share the same MouseUp, AfterSelect and ItemDoubleClick handlers, so
		/// every handler checks which tree is the selected one.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SubmissionTreeViewTab));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tabs = new System.Windows.Forms.TabControl();
			this.contactsTab = new Gardatra.Windows.Forms.Themes.ThemeTabPage();
			this.infoTipContacts = new ConnectionInfoTip();
			this.contactsTree = new SubmissionTreeView();
			this.itemsImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.eventsTab = new Gardatra.Windows.Forms.Themes.ThemeTabPage();
			this.infoTipEvents = new ConnectionInfoTip();
			this.eventsTree = new SubmissionTreeView();
			this.photosTab = new Gardatra.Windows.Forms.Themes.ThemeTabPage();
			this.infoTipPhotos = new ConnectionInfoTip();
			this.noPhotosView = new AlmeLor.Client.Controls.Pages.NoPhotosView();
			this.photosTree = new SubmissionTreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
			this.updateViewTimer = new System.Windows.Forms.Timer(this.components);
			this.tabs.SuspendLayout();
			this.contactsTab.SuspendLayout();
			this.eventsTab.SuspendLayout();
			this.photosTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1500;
			this.toolTip.ReshowDelay = 500;
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.contactsTab);
			this.tabs.Controls.Add(this.eventsTab);
			this.tabs.Controls.Add(this.photosTab);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.HotTrack = true;
			this.tabs.ImageList = this.imageList;
			this.tabs.ItemSize = new System.Drawing.Size(92, 34);
			this.tabs.Location = new System.Drawing.Point(0, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(288, 512);
			this.tabs.TabIndex = 4;
			this.tabs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseUp);
			this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
			// 
			// contactsTab
			// 
			this.contactsTab.Controls.Add(this.infoTipContacts);
			this.contactsTab.Controls.Add(this.contactsTree);
			this.contactsTab.ImageIndex = 0;
			this.contactsTab.Location = new System.Drawing.Point(4, 38);
			this.contactsTab.Name = "contactsTab";
			this.contactsTab.Size = new System.Drawing.Size(280, 470);
			this.contactsTab.TabIndex = 0;
			this.contactsTab.Text = "Contacts";
			this.contactsTab.ToolTipText = "Display photos sorted by contacts";
			// 
			// infoTipContacts
			// 
			this.infoTipContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.infoTipContacts.BackColor = System.Drawing.SystemColors.Info;
			this.infoTipContacts.Image = ((System.Drawing.Image)(resources.GetObject("infoTipContacts.Image")));
			this.infoTipContacts.Location = new System.Drawing.Point(4, 4);
			this.infoTipContacts.Name = "infoTipContacts";
			this.infoTipContacts.Size = new System.Drawing.Size(272, 40);
			this.infoTipContacts.TabIndex = 8;
			// 
			// contactsTree
			// 
			this.contactsTree.AlphaImageList = this.itemsImageList;
			this.contactsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.contactsTree.FullRowSelect = true;
			this.contactsTree.HideSelection = false;
			this.contactsTree.Indent = 20;
			this.contactsTree.ItemHeight = 17;
			this.contactsTree.Location = new System.Drawing.Point(4, 48);
			this.contactsTree.Name = "contactsTree";
			this.contactsTree.Scrollable = false;
			this.contactsTree.ShowLines = false;
			this.contactsTree.ShowRootLines = false;
			this.contactsTree.SingleClickExpand = true;
			this.contactsTree.Size = new System.Drawing.Size(272, 416);
			this.contactsTree.SortAscending = false;
			this.contactsTree.TabIndex = 7;
			this.contactsTree.ToolTip = null;
			this.contactsTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tree_MouseUp);
			this.contactsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
			this.contactsTree.ItemDoubleClick += new System.Windows.Forms.TreeViewEventHandler(this.Tree_ItemsDoubleClick);
			// 
			// itemsImageList
			// 
			this.itemsImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("itemsImageList.ImageStream")));
			// 
			// eventsTab
			// 
			this.eventsTab.Controls.Add(this.infoTipEvents);
			this.eventsTab.Controls.Add(this.eventsTree);
			this.eventsTab.ImageIndex = 1;
			this.eventsTab.Location = new System.Drawing.Point(4, 38);
			this.eventsTab.Name = "eventsTab";
			this.eventsTab.Size = new System.Drawing.Size(280, 470);
			this.eventsTab.TabIndex = 1;
			this.eventsTab.Text = "Events";
			this.eventsTab.ToolTipText = "Display photos sorted by events";
			this.eventsTab.Visible = false;
			// 
			// infoTipEvents
			// 
			this.infoTipEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.infoTipEvents.BackColor = System.Drawing.SystemColors.Info;
			this.infoTipEvents.Image = ((System.Drawing.Image)(resources.GetObject("infoTipEvents.Image")));
			this.infoTipEvents.Location = new System.Drawing.Point(4, 4);
			this.infoTipEvents.Name = "infoTipEvents";
			this.infoTipEvents.Size = new System.Drawing.Size(272, 40);
			this.infoTipEvents.TabIndex = 9;
			// 
			// eventsTree
			// 
			this.eventsTree.AlphaImageList = this.itemsImageList;
			this.eventsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.eventsTree.FullRowSelect = true;
			this.eventsTree.HideSelection = false;
			this.eventsTree.Indent = 20;
			this.eventsTree.ItemHeight = 17;
			this.eventsTree.Location = new System.Drawing.Point(4, 48);
			this.eventsTree.Name = "eventsTree";
			this.eventsTree.Scrollable = false;
			this.eventsTree.ShowLines = false;
			this.eventsTree.ShowRootLines = false;
			this.eventsTree.SingleClickExpand = true;
			this.eventsTree.Size = new System.Drawing.Size(272, 416);
			this.eventsTree.SortAscending = false;
			this.eventsTree.TabIndex = 2;
			this.eventsTree.ToolTip = null;
			this.eventsTree.Type = SubmissionTreeViewType.Events;
			this.eventsTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tree_MouseUp);
			this.eventsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
			this.eventsTree.ItemDoubleClick += new System.Windows.Forms.TreeViewEventHandler(this.Tree_ItemsDoubleClick);
			// 
			// photosTab
			// 
			this.photosTab.Controls.Add(this.infoTipPhotos);
			this.photosTab.Controls.Add(this.noPhotosView);
			this.photosTab.Controls.Add(this.photosTree);
			this.photosTab.ImageIndex = 2;
			this.photosTab.Location = new System.Drawing.Point(4, 38);
			this.photosTab.Name = "photosTab";
			this.photosTab.Size = new System.Drawing.Size(280, 470);
			this.photosTab.TabIndex = 2;
			this.photosTab.Text = "My Photos";
			this.photosTab.ToolTipText = "Display the photos you are sharing";
			this.photosTab.Visible = false;
			// 
			// infoTipPhotos
			// 
			this.infoTipPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.infoTipPhotos.BackColor = System.Drawing.SystemColors.Info;
			this.infoTipPhotos.Image = ((System.Drawing.Image)(resources.GetObject("infoTipPhotos.Image")));
			this.infoTipPhotos.Location = new System.Drawing.Point(4, 4);
			this.infoTipPhotos.Name = "infoTipPhotos";
			this.infoTipPhotos.Size = new System.Drawing.Size(272, 40);
			this.infoTipPhotos.TabIndex = 10;
			// 
			// noPhotosView
			// 
			this.noPhotosView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.noPhotosView.Author = null;
			this.noPhotosView.BackColor = System.Drawing.SystemColors.Window;
			this.noPhotosView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.noPhotosView.Location = new System.Drawing.Point(4, 48);
			this.noPhotosView.Name = "noPhotosView";
			this.noPhotosView.Size = new System.Drawing.Size(272, 416);
			this.noPhotosView.TabIndex = 4;
			this.noPhotosView.Visible = false;
			// 
			// photosTree
			// 
			this.photosTree.AlphaImageList = this.itemsImageList;
			this.photosTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.photosTree.FullRowSelect = true;
			this.photosTree.HideSelection = false;
			this.photosTree.Indent = 20;
			this.photosTree.ItemHeight = 17;
			this.photosTree.Location = new System.Drawing.Point(4, 48);
			this.photosTree.Name = "photosTree";
			this.photosTree.Scrollable = false;
			this.photosTree.ShowLines = false;
			this.photosTree.ShowRootLines = false;
			this.photosTree.SingleClickExpand = true;
			this.photosTree.Size = new System.Drawing.Size(272, 416);
			this.photosTree.SortAscending = false;
			this.photosTree.TabIndex = 3;
			this.photosTree.ToolTip = null;
			this.photosTree.Type = SubmissionTreeViewType.MyPhotos;
			this.photosTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tree_MouseUp);
			this.photosTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
			this.photosTree.ItemDoubleClick += new System.Windows.Forms.TreeViewEventHandler(this.Tree_ItemsDoubleClick);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListSmall
			// 
			this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListSmall.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
			this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// updateViewTimer
			// 
			this.updateViewTimer.Interval = 250;
			this.updateViewTimer.Tick += new System.EventHandler(this.updateViewTimer_Tick);
			// 
			// SubmissionTreeViewTab
			// 
			this.Controls.Add(this.tabs);
			this.Name = "SubmissionTreeViewTab";
			this.Size = new System.Drawing.Size(288, 512);
			this.tabs.ResumeLayout(false);
			this.contactsTab.ResumeLayout(false);
			this.eventsTab.ResumeLayout(false);
			this.photosTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
