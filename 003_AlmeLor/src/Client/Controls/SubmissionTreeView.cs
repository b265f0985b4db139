/*
 * Shows the photo-sharing session as a Windows Forms tree in one of three layouts chosen by Type:
 * contacts with their submissions, events with each author's submission, or only the current
 * user's own submissions. When calendar grouping is on, items older than a recent flat window go
 * under year and month nodes. Rebuild clears the tree and runs the matching Build method, keeping
 * expansion and selection through ViewState, while most public Add, Remove and Update methods
 * patch single nodes and do nothing until the window handle exists. A reverse table maps data
 * objects to their nodes and calendar group ids to their group objects and nodes, so incremental
 * changes find their targets without searching. Bold marks unseen loaded content and is pushed
 * upward through UpdateParentNodeStatus, and a nested update counter plus the loading flag defer
 * rebuilds until the guard closes or the handle is created.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Collections;
using Gardatra.Configuration;
using Gardatra.Drawing;
using Gardatra.Security.Cryptography;

using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using SubmissionFlags = Gardatra.AlmeLor.SubmissionFlags;

namespace AlmeLor.Client.Controls {
	/// <summary>
	/// Bold state is read back by comparing a node's NodeFont with Font, and a node with a null
	/// NodeFont would read as bold. For that reason each node this class creates gets NodeFont set
	/// explicitly to either Font or the bold font.
	/// </summary>
	public class SubmissionTreeView : Gardatra.Windows.Forms.TreeViewEx {
		/// <summary>
		/// Positions in the tree's image list. Node icons are set from these values, and
		/// InternalUpdateSubmissionStatus reads HiddenSubmission and HiddenUserSubmission back from
		/// ImageIndex to detect a shown node that is marked hidden.
		/// </summary>
		private enum TreeViewImageIndex {
			User = 0,
			Contact = 1,
			OnlineContact = 2,
			PendingInvitation = 3,
			IncomingInvitation = 4,
			Year = 5,
			HiddenYear = 6,
			Month = 7,
			HiddenMonth = 8,
			Event = 9,
			HiddenEvent = 10,
			OnlineEvent = 11,
			ErrorEvent = 12,
			Submission = 13,
			HiddenSubmission = 14,
			OnlineSubmission = 15,
			MissingSubmission = 16,
			UserSubmission = 17,
			HiddenUserSubmission = 18,
			ErrorUserSubmission = 19,
			LockedUserSubmission = 20
		}

		/// <summary>
		/// False sorts each level in descending order. The insertion scans place a new item before
		/// the first sibling it compares greater than, so later dates come first.
		/// </summary>
		bool sortAscending = false;

		/// <summary>
		/// Tooltips are disabled while this is null.
		/// </summary>
		ToolTip toolTip;
		/// <summary>
		/// Node whose tooltip text is current. UpdateToolTip returns early while the mouse stays
		/// over it, so the text is rebuilt only when the hovered node changes. Clear resets it
		/// because the old node leaves the tree.
		/// </summary>
		TreeNode toolTippedNode;

		/// <summary>
		/// Owned by this control and disposed in Dispose, SetFont and OnSystemColorsChanged. Nodes
		/// compare their NodeFont against this exact instance when fonts are swapped.
		/// </summary>
		Font boldFont;
		/// <summary>
		/// Cached control font returned by Font. It is not disposed here because it is the base
		/// control's own font object.
		/// </summary>
		Font baseFont;

		/// <summary>
		/// When false, hidden submissions and events get no node. With calendar grouping they are
		/// still recorded in their year and month groups, so tooltip counts include them.
		/// </summary>
		bool showHiddenNodes = false;
		bool organizeByCalendar = false;
		/// <summary>
		/// Nesting depth of this class's BeginUpdate/EndUpdate pairs. While it is above zero,
		/// Rebuild only sets modified and Clear does nothing.
		/// </summary>
		int updateCount = 0;
		/// <summary>
		/// Set when a Rebuild was requested while rebuilding was deferred. EndUpdate and
		/// OnHandleCreated check it and run the postponed rebuild.
		/// </summary>
		bool modified = false;

		/// <summary>
		/// Selects which Build method runs and changes how nearly every insert, remove and update
		/// behaves. Its setter does not rebuild.
		/// </summary>
		SubmissionTreeViewType treeType = SubmissionTreeViewType.ContactList;

		/// <summary>
		/// Format strings are fetched lazily from Messages on first use. perEventSubmissionMessage
		/// is shared by event node text and by submission text in the contact and own-photo trees.
		/// </summary>
		string perEventSubmissionMessage = null;
		string perContactSubmissionMessage = null;
		bool showContactsStatus = true;
		/// <summary>
		/// Read only when an author node is created, so changing it leaves existing nodes as they
		/// are.
		/// </summary>
		bool autoExpandContacts = true;
		/// <summary>
		/// Width of the flat window in IsFlatDate. With 3 and a reference date in a 30-day month,
		/// items dated within the last 90 days stay flat and older ones go under year and month
		/// nodes.
		/// </summary>
		int keepFlatMonths = 3;

		/// <summary>
		/// Set by SetConfigured. OnHandleCreated restores saved view state and runs a deferred
		/// rebuild only after this is true.
		/// </summary>
		bool configured = false;

		/// <summary>
		/// Orders contacts by Nickname using string.CompareTo, so the order follows the current
		/// culture.
		/// </summary>
		class ContactComparer : IComparer {
			public int Compare(object x, object y) {
				Contact a = (Contact)x, b = (Contact)y;
				return a.Nickname.CompareTo(b.Nickname);
			}
		}

		/// <summary>
		/// Null or non-container arguments sort before containers. Containers are ordered by begin
		/// date, then by Name, then by Id. For example, two events starting the same day named
		/// "Beach" and "City" compare as negative.
		/// </summary>
		class PhotoContainerComparer : IComparer {
			public int Compare(object x, object y) {
				IPhotoContainer a = x as IPhotoContainer, b = y as IPhotoContainer;
				
				if (a == null && b == null)
					return 0;
				
				if (a == null)
					return -1;
				
				if(b == null)
					return 1;
				
				int cmp = DateTime.Compare(a.Date.Begin, b.Date.Begin);
				// Same date, compare titles
				if (cmp == 0) {
					cmp = string.Compare(a.Name, b.Name);
				}
				// Same titles, compare Ids
				if (cmp == 0) {
					// Reached only when date and name tie. Both arguments must then implement
					// IIded, or the cast throws InvalidCastException.
					cmp = Gardatra.GuidUtility.Compare(((IIded) a).Id, ((IIded) b).Id);
				}
				return cmp;
			}
		}

		/// <summary>
		/// Pairs a calendar group with its node, if any. Hidden items create groups with a null
		/// Node. InsertYearNode and InsertMonthNode later attach a node through the setter, so
		/// contents gathered while no node existed are kept.
		/// </summary>
		private class ContainerGroupAndNode {
			private IPhotoContainerGroup group;
			private TreeNode node;

			public ContainerGroupAndNode(IPhotoContainerGroup group, TreeNode node) {
				this.group = group;
				this.node = node;
			}

			public IPhotoContainerGroup Group {
				get {
					return this.group;
				}
			}

			public TreeNode Node {
				get {
					return this.node;
				}
				set {
					this.node = value;
				}
			}
		}

		/// <summary>
		/// Captured once at construction. Several public methods read Context.Current directly
		/// instead.
		/// </summary>
		Context context = PhotoSharing.Data.Context.Current;
		/// <summary>
		/// Reference point for IsFlatDate. MinValue means "use DateTime.Now". The Build methods set
		/// it to the first shown submission's date when that date lies in the future.
		/// </summary>
		DateTime referenceDate = DateTime.MinValue;
		/// <summary>
		/// Holds two kinds of entries: a data object such as a Contact, Submission, Event or
		/// invitation maps to its TreeNode, and a ContainerGroupId maps to a ContainerGroupAndNode.
		/// GetReverseNode picks the cast by key type.
		/// </summary>
		Hashtable reverseTable = new Hashtable();
		/// <summary>
		/// True until the first handle creation. While true, Rebuild without ignoreUpdateCount is
		/// deferred.
		/// </summary>
		bool loading = true;

		/// <summary>
		/// The bold font is derived from the base font at construction. It is replaced when Font is
		/// set or when system colours change.
		/// </summary>
		public SubmissionTreeView() {
			// Initialize base components
			InitializeComponent();

			// Store fonts
			Font boldFontBase = base.Font;
			this.boldFont = new Font(boldFontBase.FontFamily, boldFontBase.SizeInPoints, boldFontBase.Style | FontStyle.Bold);
		}

		/// <summary>
		/// Disposes the component container and the bold font. The cached base font is not disposed
		/// here.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);

			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
					this.components = null;
				}
				// Free memory
				if (this.boldFont != null) {
					this.boldFont.Dispose ();
					this.boldFont = null;
				}
			}
		}

		/// <summary>
		/// The first handle creation ends the loading phase. If the control is configured, it runs
		/// any rebuild requested during loading, then restores the expansion and selection saved in
		/// settings for this tree type.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			if (this.loading) {
				this.loading = false;
				if (this.configured) {
					// Passing true bypasses the update counter as well.
					if (this.modified)
						Rebuild(true);

					this.ViewState = Settings.Handler.GetViewState(this.treeType);
				}
			}
		}

		/// <summary>
		/// Uses the base BeginUpdate, which leaves this class's counter untouched. Any exception
		/// stops the build and leaves whatever nodes were added up to that point.
		/// </summary>
		private void Build() {
			base.BeginUpdate();
			try {
				switch (this.treeType) {
				case SubmissionTreeViewType.ContactList:
					BuildContactList();
					break;
				case SubmissionTreeViewType.Events:
					BuildEvents();
					break;
				case SubmissionTreeViewType.MyPhotos:
					BuildMyPhotos();
					break;
				}
			}
			catch {
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Does nothing while this class's update counter is open, so a rebuild requested inside
		/// BeginUpdate/EndUpdate cannot empty the tree early.
		/// </summary>
		public override void Clear() {
			if (this.updateCount != 0)
				return;
			base.BeginUpdate();

			try {

				base.SelectedNode= null;
				base.Clear();
				// Group entries are dropped too, so year and month groups start empty on the next
				// build.
				this.reverseTable.Clear();
				this.toolTippedNode = null;
			}
			finally {
				base.EndUpdate();
			}
		}
		public void Rebuild() {
			Rebuild(false);
		}
		/// <summary>
		/// Deferred calls only set modified; EndUpdate or OnHandleCreated replays them. The base
		/// BeginUpdate is used so that the Clear inside still runs while the counter is zero.
		/// </summary>
		public void Rebuild(bool ignoreUpdateCount) {
			if (!ignoreUpdateCount && (this.updateCount != 0 || this.loading)) {
				this.modified = true;
				return;
			}

			base.BeginUpdate();
			try {
				this.modified = false;

				// Captured before Clear, because ViewState is read from the live nodes.
				SubmissionTreeViewState state = ViewState;
				Clear();
				// With no session, the tree stays empty.
				if (this.context.SessionState != SessionState.Undefined) {
					Build();
				}
				// Nodes are matched by their data objects and group ids, so state survives even
				// though every node is new.
				ViewState = state;
				Invalidate();
			}
			finally {
				base.EndUpdate();
			}
		}

		internal bool Loading {
			get {
				return this.loading;
			}
		}

		/// <summary>
		/// Changing it rebuilds, because items move between flat and year/month positions.
		/// </summary>
		[Category("Submissions"), DefaultValue(false)]
		public bool OrganizeByCalendar {
			get {
				return this.organizeByCalendar;
			}
			set {
				if (this.organizeByCalendar == value)
					return;
					
				this.organizeByCalendar = value;
				Rebuild();
			}
		}
		[Category("Submissions"), DefaultValue(false)]
		public bool ShowHiddenNodes {
			get {
				return this.showHiddenNodes;
			}
			set {
				if (this.showHiddenNodes == value)
					return;

				this.showHiddenNodes = value;
				Rebuild();
			}
		}

		/// <summary>
		/// Changing it rebuilds, because the flat window decides which parent each item gets.
		/// </summary>
		[Category("Submissions"), DefaultValue(3)]
		public int KeepFlatMonths
		{
			get
			{
				return this.keepFlatMonths;
			}
			set
			{
				if (this.keepFlatMonths == value)
				{
					return;
				}
				this.keepFlatMonths = value;
				Rebuild();
			}
		}

		[Category("Submissions"), DefaultValue(true)]
		public bool AutoExpandContacts {
			get {
				return this.autoExpandContacts;
			}
			set {
				this.autoExpandContacts = value;
			}
		}

		/// <summary>
		/// Refreshes the text of existing contact nodes in place instead of rebuilding. Only
		/// objects in the Contacts collection are walked, so the current user's node is not
		/// refreshed here.
		/// </summary>
		[Category("Submissions"), DefaultValue(true)]
		public bool ShowContactsStatus {
			get {
				return this.showContactsStatus;
			}
			set {
				if (this.showContactsStatus == value)
					return;
				this.showContactsStatus = value;

				if (this.context.SessionState != SessionState.Undefined) {
					base.BeginUpdate();
					try {
						foreach (Contact contact in this.context.Session.ContactList.Contacts) {
							TreeNode node = GetReverseNode(contact);
							if (node != null)
								UpdateAuthorNodeStatus(node);
						}
					}
					finally {
						base.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Does not rebuild; callers set it before the tree is built.
		/// </summary>
		[Category("Submissions"), DefaultValue(SubmissionTreeViewType.ContactList)]
		public SubmissionTreeViewType Type {
			get {
				return this.treeType;
			}
			set {
				this.treeType = value;
			}
		}

		/// <summary>
		/// Changing it rebuilds, because the insertion scans assume siblings are already ordered in
		/// the current direction.
		/// </summary>
		[Category("Submissions"), DefaultValue(true)]
		public bool SortAscending {
			get {
				return this.sortAscending;
			}
			set {
				if (this.sortAscending == value)
					return;
				this.sortAscending = value;
				Rebuild();
			}
		}
		[Browsable(false)]
		public ToolTip ToolTip {
			get {
				return this.toolTip;
			}
			set {
				this.toolTip = value;
			}
		}

		/// <summary>
		/// Maps node tags or group ids to a status. 0 means expanded, 1 means expanded and
		/// selected, and 2 means collapsed but selected. Collapsed unselected nodes are not
		/// recorded.
		/// </summary>
		[Browsable(false)]
		public SubmissionTreeViewState ViewState {
			get {
				SubmissionTreeViewState state = new SubmissionTreeViewState();
				foreach (TreeNode node in this.Nodes) {
					SaveState(null, node, state);
				}
				return state;
			}
			// Collapses everything first, so only recorded nodes end up expanded.
			set {
				BeginUpdate();
				try {
					CollapseAll();
					foreach (object key in value.Keys) {
						TreeNode node = GetReverseNode(key);
						int status = value[key];
						// Statuses 0 and 1 expand the node; 2 marks a selected node that was
						// collapsed.
						if (node != null && status != 2) {
							node.Expand();
						}
						// Statuses 1 and 2 select the node.
						if (status != 0 && this.SelectedNode != node) {
							this.SelectedNode = node;
						}
					}
				}
				finally {
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Replaces the bold font and forces the base font to be re-read, then swaps the fonts of
		/// existing nodes so that bold comparisons keep matching the new instances.
		/// </summary>
		protected override void OnSystemColorsChanged(EventArgs e) {
			base.OnSystemColorsChanged(e);
			Font oldBaseFont = this.baseFont;
			Font oldBoldFont = this.boldFont;
			// A null cache makes the next Font read fetch base.Font again.
			this.baseFont = null;
			this.boldFont = new Font(Font.FontFamily, Font.SizeInPoints, Font.Style | FontStyle.Bold);
			ReplaceNodeFonts(this.Nodes, oldBaseFont, oldBoldFont);
			// Disposed only after the nodes stop referring to it.
			if (oldBoldFont != null)
				oldBoldFont.Dispose ();
		}

		/// <summary>
		/// Walks the whole subtree recursively. Nodes using the old bold font get the new bold
		/// font, and nodes using the old base font get the current Font.
		/// </summary>
		private void ReplaceNodeFonts(TreeNodeCollection nodes, Font oldBaseFont, Font oldBoldFont) {
			foreach (TreeNode node in nodes) {
				if (oldBoldFont != null && node.NodeFont == oldBoldFont)
					node.NodeFont = this.boldFont;
				else if (oldBaseFont != null && node.NodeFont == oldBaseFont)
					node.NodeFont = this.Font;
				ReplaceNodeFonts(node.Nodes, oldBaseFont, oldBoldFont);
			}
		}

		/// <summary>
		/// Caching keeps Font returning the same object. Bold detection compares NodeFont with Font
		/// by reference, so a different instance on each read would make every node look bold.
		/// </summary>
		private Font BaseFont {
			get {
				if (this.baseFont == null)
					this.baseFont = base.Font;
				return this.baseFont;
			}
		}
		/// <summary>
		/// Setting a font disposes and rebuilds the bold variant from it.
		/// </summary>
		public override Font Font {
			get {
				return BaseFont;
			}
			set {
				base.Font = value;
				if (this.boldFont != null)
					this.boldFont.Dispose ();
				this.boldFont = new Font(Font.FontFamily, Font.SizeInPoints, Font.Style | FontStyle.Bold);
			}
		}

		/// <summary>
		/// Nested counter. Only the outermost call suspends painting in the base control.
		/// </summary>
		public void BeginUpdate() {
			if (this.updateCount == 0)
				base.BeginUpdate();
			this.updateCount++;
		}

		/// <summary>
		/// When the outermost pair closes, a rebuild requested inside the guard runs before
		/// painting resumes.
		/// </summary>
		public void EndUpdate() {
			this.updateCount--;
			if (this.updateCount == 0) {
				// See if any updates were triggered while in the update guard
				if (this.modified)
					Rebuild();

				base.EndUpdate();
			}
		}

		/// <summary>
		/// Recursively records the status codes read by the ViewState setter. Group nodes are keyed
		/// by ContainerGroupId rather than by their group objects, because groups are recreated on
		/// rebuild. The author from the nearest author ancestor is passed down, so contact-list
		/// groups are keyed per contact.
		/// </summary>
		private void SaveState(IAuthor author, TreeNode node, SubmissionTreeViewState viewState) {
			int nodeState = -1;
			if (node.IsExpanded) {
				if (this.SelectedNode == node) {
					nodeState = 1;
				}
				else {
					nodeState = 0;
				}
			}
			else if (this.SelectedNode == node) {
				nodeState = 2;
			}
			if (nodeState >= 0) {
				if (node.Tag is IPhotoContainerGroup) {
					IPhotoContainerGroup group = (IPhotoContainerGroup) node.Tag;
					// Groups of this type are keyed by their start date (month groups); other
					// groups are keyed by year.
					if (group is PhotoContainerCollection) {
						viewState.Add(GetGroupId(author, group.Date.Begin), nodeState);
					} else {
						viewState.Add(GetGroupId(author, group.Date.Begin.Year), nodeState);
					}
				} else if (node.Tag != null) {
					viewState.Add(node.Tag, nodeState);
				}
			}
			// Non-author nodes pass on the author inherited from above.
			IAuthor nodeAuthor;
			if (node.Tag is IAuthor) {
				nodeAuthor = (IAuthor) node.Tag;
			} else {
				nodeAuthor = author;
			}
			foreach (TreeNode childNode in node.Nodes) {
				SaveState(nodeAuthor, childNode, viewState);
			}
		}

		/// <summary>
		/// Overwrites an existing entry instead of calling Hashtable.Add, which throws on a
		/// duplicate key.
		/// </summary>
		private void AddReverseGroupAndNode(ContainerGroupId key, ContainerGroupAndNode groupAndNode) {
			if (this.reverseTable.Contains(key)) {
				this.reverseTable[key] = groupAndNode;
				return;
			}
			this.reverseTable.Add(key, groupAndNode);
		}
		/// <summary>
		/// Same overwrite rule as for group entries, so inserting the same object twice points the
		/// entry at the newer node.
		/// </summary>
		private void AddReverseNode(object key, TreeNode node) {
			if (this.reverseTable.Contains(key)) {
				this.reverseTable[key] = node;
				return;
			}

			this.reverseTable.Add(key, node);
		}

		/// <summary>
		/// Removal depends on GetReverseNode finding a node, so a group entry whose Node is still
		/// null is left in the table.
		/// </summary>
		private void RemoveReverseNode(object key) {
			TreeNode node = GetReverseNode(key);
			if (node == null)
				return;

			this.reverseTable.Remove(key);
		}

		/// <summary>
		/// Returns the Node of a group entry (which can be null) for ContainerGroupId keys, the
		/// stored TreeNode for other keys, and null when the key is absent.
		/// </summary>
		private TreeNode GetReverseNode(object key) {
			if (key is ContainerGroupId) {
				if (this.reverseTable.Contains(key))
					return ((ContainerGroupAndNode) this.reverseTable[key]).Node;
			}
			else if (this.reverseTable.Contains(key))
				return (TreeNode) this.reverseTable[key];
			return null;
		}
		private ContainerGroupAndNode GetReverseGroupAndNode(ContainerGroupId groupId) {
			if (this.reverseTable.Contains(groupId))
				return (ContainerGroupAndNode) this.reverseTable[groupId];
			return null;
		}

		/// <summary>
		/// Returns one of the two font instances that the bold comparisons rely on.
		/// </summary>
		private Font GetNodeFont(bool bold) {
			if (bold)
				return this.boldFont;
			else
				return this.Font;
		}

		/// <summary>
		/// Builds tooltip text from the hovered node's tag using localized format strings. The
		/// branch is chosen by tag type, with the more specific types tested before the broader
		/// group interface.
		/// </summary>
		private void UpdateToolTip(TreeNode node) {
			if (this.toolTip == null || this.toolTippedNode == node)
				return;
			this.toolTippedNode = node;

			string toolTipText = string.Empty;
			// With no node or no session, the tooltip is set to an empty string.
			if (node != null && this.context.SessionState != SessionState.Undefined) {
				try {
					if (node.Tag is Contact) {
						Contact contact = (Contact) node.Tag;
						// Supplies the hidden and total photo counts shown in the contact tooltip.
						VisibilitySummary summary = contact.GetPhotoSummary();
						
						string isOnline;
						if (contact.IsOnline) {
							isOnline = Messages.Message[ResBoolean.Yes];
						} else {
							isOnline = Messages.Message[ResBoolean.No];
						}

						toolTipText = 
							string.Format(CultureInfo.CurrentUICulture,
								Messages.Message[ResSubmissionsTree.ContactTooltip], 
								contact.DisplayName, 
								contact.Nickname,  
								contact.FirstName, contact.LastName,
								contact.Country.DisplayName,
								contact.Submissions.Count, 
								summary.HiddenCount, 
								summary.TotalCount,
								isOnline);
					}
					else if (node.Tag is User) {
						User user = node.Tag as User;
						VisibilitySummary summary = user.GetPhotoSummary();

						string isOnline;
						// For the current user, the online flag comes from the Application bit of
						// Status rather than IsOnline.
						if ((user.Status & ContactStatus.Application) != 0) {
							isOnline = Messages.Message[ResBoolean.Yes];
						} else {
							isOnline = Messages.Message[ResBoolean.No];
						}

						toolTipText = 
							string.Format(CultureInfo.CurrentUICulture,
							Messages.Message[ResSubmissionsTree.CurrentUserTooltip],
							user.DisplayName, 
							user.FirstName, user.LastName,
							user.Country.DisplayName,
							user.UserNumber,
							user.Submissions.Count,
							summary.HiddenCount,
							summary.TotalCount,
							isOnline);
					}
					else if (node.Tag is IncomingInvitation) {
						IncomingInvitation incomingInvitation = (IncomingInvitation) node.Tag;

						string toolTipFormat;
						// Selects the format with or without the invitation message, depending on
						// whether Text is empty.
						if (incomingInvitation.Text.Length != 0) {
							toolTipFormat = Messages.Message[ResSubmissionsTree.RequestingContactTooltip];
						} else {
							toolTipFormat = Messages.Message[ResSubmissionsTree.RequestingContactNoMessageTooltip];
						}
						toolTipText = 
							string.Format(CultureInfo.CurrentUICulture,
								toolTipFormat,
								incomingInvitation.Nickname,
								incomingInvitation.FirstName,
								incomingInvitation.LastName,
								incomingInvitation.Country.DisplayName,
								incomingInvitation.Text);
					}
					else if (node.Tag is PendingInvitation) {
						PendingInvitation pendingInvitation = (PendingInvitation) node.Tag;

						toolTipText = 
							string.Format(CultureInfo.CurrentUICulture,
								Messages.Message[ResSubmissionsTree.PendingRequestTooltip],
								pendingInvitation.Nickname,
								pendingInvitation.FirstName,
								pendingInvitation.LastName,
								pendingInvitation.Country.DisplayName);
					}
					else if (node.Tag is MailInvitation) {
						MailInvitation mailInvitation = (MailInvitation) node.Tag;

						toolTipText = 
							string.Format(CultureInfo.CurrentUICulture,
								Messages.Message[ResSubmissionsTree.MailRequestTooltip],
								mailInvitation.Email);
					}
					else if (node.Tag is Submission) {
						Submission submission = (Submission) node.Tag;
						string isHidden;

						if (submission.Visible) {
							isHidden = Messages.Message[ResBoolean.No];
						} else {
							isHidden = Messages.Message[ResBoolean.Yes];
						}
						// The user's own submissions use a separate format that omits the author's
						// first and last name.
						if (submission is EditableSubmission) {
							toolTipText = 
								string.Format(CultureInfo.CurrentUICulture,
									Messages.Message[ResEvents.UserSubmissionTooltip],
									submission.Name,
									submission.Author.DisplayName,
									submission.Date.Begin,
									submission.Date.End,
									submission.PhotoCount,
									isHidden
								);
						} else {
							toolTipText = 
								string.Format(CultureInfo.CurrentUICulture,
									Messages.Message[ResEvents.SubmissionTooltip],
									submission.Name,
									submission.Author.DisplayName,
									submission.Author.FirstName,
									submission.Author.LastName,
									submission.Date.Begin,
									submission.Date.End,
									submission.PhotoCount,
									0,
									isHidden
								);
						}
					}
					else if (node.Tag is Event) {
						Event evnt = (Event) node.Tag;
						toolTipText = 
							string.Format(CultureInfo.CurrentUICulture,
								Messages.Message[ResEvents.EventTooltip],
								evnt.Name,
								evnt.Date.Begin,
								evnt.Date.End,
								evnt.Submissions.Count,
								evnt.GetPhotoSummary().HiddenCount,
								evnt.PhotoCount,
								0
							);
					}
					else if (node.Tag is IPhotoContainerGroup) {
						IPhotoContainerGroup group = (IPhotoContainerGroup) node.Tag;
						// Month groups report their own count. Any other group is treated as a
						// year, and its count is summed over its child groups.
						if (node.Tag is SubmissionGroup || node.Tag is EventGroup) {
							toolTipText = 
								string.Format(CultureInfo.CurrentUICulture,
									Messages.Message[ResSubmissionsTree.MonthTooltip],
									group.Date.Begin,
									group.Date.End,
									group.Count,
									group.GetPhotoContainerSummary().HiddenCount
								);
						} else {
							int count = 0, hiddenCount = 0;
							// For example, child months holding 2 and 3 items, 1 of them hidden,
							// give a count of 5 and a hidden count of 1.
							foreach (IPhotoContainerGroup childGroup in group) {
								count += childGroup.Count;
								hiddenCount += childGroup.GetPhotoContainerSummary().HiddenCount;
							}
							toolTipText = 
								string.Format(CultureInfo.CurrentUICulture,
									Messages.Message[ResSubmissionsTree.YearTooltip],
									group.Date.Begin,
									group.Date.End,
									count,
									hiddenCount
								);
						}
						
					}
				}
				catch {
					// Any failure while formatting yields an empty tooltip instead of an exception
					// during a mouse move.
					toolTipText = string.Empty;
				}
			}
			try {
				// Toggling Active off and on around SetToolTip makes the new text take effect.
				this.toolTip.Active = false;
				this.toolTip.SetToolTip(this, toolTipText);
				this.toolTip.Active = true;
			}
			catch {
			}
		}

		/// <summary>
		/// Creating the handle runs OnHandleCreated, which may build the tree first. The event must
		/// belong to the current session, and the result tells whether a node was found and
		/// selected.
		/// </summary>
		public bool EnsureVisible(Event evnt) {
			if (!IsHandleCreated) {
				CreateHandle();
			}

			if (!PhotoSharing.Data.Context.Current.Session.Events.Contains(evnt))
				return false;

			return SelectAndEnsureVisible(GetReverseNode(evnt));
		}
		/// <summary>
		/// Same steps as the event overload, checked against the session's submissions.
		/// </summary>
		public bool EnsureVisible(Submission submission) {
			if (!IsHandleCreated) {
				CreateHandle();
			}

			if (!PhotoSharing.Data.Context.Current.Session.Submissions.Contains(submission))
				return false;

			return SelectAndEnsureVisible(GetReverseNode(submission));
		}
		/// <summary>
		/// Same steps, checked against the contact list's authors.
		/// </summary>
		public bool EnsureVisible(IAuthor author) {
			if (!IsHandleCreated) {
				CreateHandle();
			}

			if (!PhotoSharing.Data.Context.Current.Session.ContactList.Authors.Contains(author))
				return false;

			return SelectAndEnsureVisible(GetReverseNode(author));
		}

		/// <summary>
		/// Selects the node and scrolls it into view, returning false for a null node.
		/// </summary>
		private bool SelectAndEnsureVisible(TreeNode node) {
			if (node != null) {
				this.SelectedNode = node;
				node.EnsureVisible();
			}
			return node != null;
		}

		public void Expand(IAuthor author) {
			TreeNode node = GetReverseNode(author);
			if (node != null) {
				node.Expand();
			}
		}

		/// <summary>
		/// Collapses only the node and its direct children; deeper levels keep their state.
		/// </summary>
		private static void CollapseAll(TreeNode node) {
			foreach (TreeNode childNode in node.Nodes) {
				childNode.Collapse();
			}
			node.Collapse();
		}

		/// <summary>
		/// A null author means root level. A non-null author with no node yields null.
		/// </summary>
		private TreeNodeCollection GetAuthorChildNodes(IAuthor author) {
			if (author != null) {
				TreeNode node = GetReverseNode(author);
				if (node != null) {
					return node.Nodes;
				}
				return null;
			}
			return this.Nodes;
		}
		/// <summary>
		/// Only the contact list keeps separate calendars per contact, so other tree types use a
		/// null owner and share one calendar.
		/// </summary>
		private ContainerGroupId GetGroupId(IAuthor owner, int year) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				return new ContainerGroupId(owner, year);
			} else {
				return new ContainerGroupId(null, year);
			}
		}
		private ContainerGroupId GetGroupId(IAuthor owner, DateTime date) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				return new ContainerGroupId(owner, date);
			} else {
				return new ContainerGroupId(null, date);
			}
		}

		/// <summary>
		/// Refreshes the year node for the date and returns it only when it is a year tree node.
		/// </summary>
		private TreeNode UpdateYearStatus(IAuthor author, DateTime date) {
			TreeNode yearNode = GetReverseNode(GetGroupId(author, date.Year));
			UpdateYearNodeStatus(yearNode);
			if (yearNode != null && yearNode.Tag is PhotoContainerTree) {
				return yearNode;
			} else {
				return null;
			}
		}
		/// <summary>
		/// Sets the icon from the year tree's visibility and the font from MarkableAsSeen. When the
		/// bold state changes, the parent is updated as well, so bold propagates toward the root.
		/// </summary>
		private void UpdateYearNodeStatus(TreeNode node) {
			if (node == null)
				return;
			PhotoContainerTree tree = node.Tag as PhotoContainerTree;
			if (tree != null) {
				int nodeIndex;
				if (tree.Visible) {
					nodeIndex = (int) TreeViewImageIndex.Year;
				} else {
					nodeIndex = (int) TreeViewImageIndex.HiddenYear;
				}
				if (node.ImageIndex != nodeIndex) {
					node.ImageIndex = nodeIndex;
					node.SelectedImageIndex = nodeIndex;
				}
				// Bold state is read back from the node itself by font identity.
				bool containsNewSubmissions = (node.NodeFont != this.Font);
				bool containerContainsNewSubmissions = tree.MarkableAsSeen;
				if (containsNewSubmissions != containerContainsNewSubmissions) {
					node.NodeFont = GetNodeFont(containerContainsNewSubmissions);
					UpdateParentNodeStatus(node.Parent);
				}
			}
		}
		/// <summary>
		/// Returns the existing year node or creates one in sorted position under the author (or
		/// the root). It reuses a group registered earlier without a node, so items already counted
		/// stay counted.
		/// </summary>
		private TreeNode InsertYearNode(IAuthor author, DateTime date) {
			TreeNode yearNode = GetReverseNode(GetGroupId(author, date.Year));
			if (yearNode != null)
				return yearNode;
				
			TreeNodeCollection nodes = GetAuthorChildNodes(author);

			bool inserted = false;
			int i = 0;
			// Year nodes are compared by year number, and flat containers by full date. The
			// decrement followed by the loop increment leaves i at the matching sibling. For
			// example, descending siblings Y+1 and Y−1 with year Y: at i=1 the comparison gives 1
			// > 0, so the new node is inserted at index 1.
			while (i < nodes.Count && !inserted) {
				bool impl = false;
				int cmp = 0;
				if (nodes[i].Tag is PhotoContainerTree) {
					PhotoContainerTree nodeTree = nodes[i].Tag as PhotoContainerTree;
					cmp = date.Year - nodeTree.Date.Begin.Year;
					impl = true;
				} else if (nodes[i].Tag is IPhotoContainer) {
					IPhotoContainer nodeContainer = nodes[i].Tag as IPhotoContainer;
					cmp = DateTime.Compare(date, nodeContainer.Date.Begin);
					impl = true;
				}
				if (impl) {
					if (this.sortAscending && cmp < 0) {
						inserted = true;
						--i;
					} else if (!this.sortAscending && cmp > 0) {
						inserted = true;
						--i;
					} else if (cmp == 0) {
						// A year node with the same year already exists under this parent but was
						// not found in the table, so it is returned instead of duplicating it.
						return nodes[i];
					}
				}
				i++;
			}

			yearNode = new TreeNode(date.Year.ToString(CultureInfo.CurrentUICulture), (int) TreeViewImageIndex.Year, (int) TreeViewImageIndex.Year);
			if (inserted)
				nodes.Insert(i, yearNode);
			else
				nodes.Add(yearNode);

			ContainerGroupId groupId = GetGroupId(author, date.Year);
			ContainerGroupAndNode groupAndNode = GetReverseGroupAndNode(groupId);
			PhotoContainerTree group;
			if (groupAndNode == null) {
				// The year group spans the first to the last day of that year.
				group = new PhotoContainerTree(new Gardatra.TimeRange(new DateTime(date.Year, 1, 1), new DateTime(date.Year, 12, 31)), author);
				AddReverseGroupAndNode(groupId, new ContainerGroupAndNode(group, yearNode));
			} else {
				group = (PhotoContainerTree) groupAndNode.Group;
				groupAndNode.Node = yearNode;
			}
			yearNode.Tag = group;
			yearNode.NodeFont = GetNodeFont(group.MarkableAsSeen);
			return yearNode;
		}
		/// <summary>
		/// Refreshes the month node for the date and returns it only when it is a month group
		/// rather than a year tree.
		/// </summary>
		private TreeNode UpdateMonthStatus(IAuthor author, DateTime date) {
			TreeNode monthNode = GetReverseNode(GetGroupId(author, date));
			UpdateMonthNodeStatus(monthNode);
			if (monthNode != null && monthNode.Tag is IPhotoContainerGroup && !(monthNode.Tag is PhotoContainerTree)) {
				return monthNode;
			} else {
				return null;
			}
		}
		/// <summary>
		/// Same icon and bold rules as UpdateYearNodeStatus, applied to month groups.
		/// </summary>
		private void UpdateMonthNodeStatus(TreeNode node) {
			if (node == null)
				return;
			IPhotoContainerGroup childGroup = node.Tag as IPhotoContainerGroup;
			if (childGroup != null && !(childGroup is PhotoContainerTree)) {
				int nodeIndex;
				if (childGroup.Visible) {
					nodeIndex = (int) TreeViewImageIndex.Month;
				} else {
					nodeIndex = (int) TreeViewImageIndex.HiddenMonth;
				}
				if (node.ImageIndex != nodeIndex) {
					node.ImageIndex = nodeIndex;
					node.SelectedImageIndex = nodeIndex;
				}
				bool nodeContainsNewSubmissions = (node.NodeFont != this.Font);
				bool groupContainsNewSubmissions = childGroup.MarkableAsSeen;
				if (nodeContainsNewSubmissions != groupContainsNewSubmissions) {
					node.NodeFont = GetNodeFont(groupContainsNewSubmissions);
					UpdateParentNodeStatus(node.Parent);
				}
			}
		}
		/// <summary>
		/// Returns the existing month node or creates one under the year node, falling back to the
		/// root when no year node exists. Siblings share a year, so only month numbers are
		/// compared.
		/// </summary>
		private TreeNode InsertMonthNode(IAuthor author, DateTime date) {
			TreeNode monthNode = GetReverseNode(GetGroupId(author, date));
			if (monthNode != null)
				return monthNode;

			TreeNode yearNode = GetReverseNode(GetGroupId(author, date.Year));
			TreeNodeCollection nodes;
			if (yearNode != null) {
				nodes = yearNode.Nodes;
			} else {
				nodes = this.Nodes;
			}
			bool inserted = false;
			int i = 0;
			while (i < nodes.Count && !inserted) {
				if (nodes[i].Tag is IPhotoContainerGroup && !(nodes[i].Tag is PhotoContainerTree)) {
					IPhotoContainerGroup childGroup = (IPhotoContainerGroup) nodes[i].Tag;
					int cmp = date.Month - childGroup.Date.Begin.Month;
					if (this.sortAscending && cmp < 0) {
						inserted = true;
						--i;
					} else if (!this.sortAscending && cmp > 0) {
						inserted = true;
						--i;
					} else if (cmp == 0) {
						return nodes[i];
					}
				}
				i++;
			}
			// Label is the full month name in the UI culture with its first letter title-cased.
			monthNode = new TreeNode(Gardatra.StringUtility.ToFirstLetterTitleCase(date.ToString("MMMM", CultureInfo.CurrentUICulture)), (int) TreeViewImageIndex.Month, (int) TreeViewImageIndex.Month);
			if (inserted)
				nodes.Insert(i, monthNode);
			else
				nodes.Add(monthNode);
			
			ContainerGroupId groupId = GetGroupId(author, date);
			ContainerGroupAndNode groupAndNode = GetReverseGroupAndNode(groupId);
			IPhotoContainerGroup group;
			if (groupAndNode == null) {
				if (this.treeType == SubmissionTreeViewType.Events) {
					// The events tree groups events per month; the other trees group submissions.
					// The range runs from the 1st to DaysInMonth, so a February in a leap year
					// ends on the 29th.
					group = new EventGroup(new Gardatra.TimeRange(new DateTime(date.Year, date.Month, 1), new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month))), author);
				} else {
					group = new SubmissionGroup(new Gardatra.TimeRange(new DateTime(date.Year, date.Month, 1), new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month))), author);
				}
				AddReverseGroupAndNode(groupId, new ContainerGroupAndNode(group, monthNode));
				// Only a newly created group is added to its parent year tree; a reused group is
				// already registered there.
				if (monthNode.Parent.Tag is PhotoContainerTree)
					((PhotoContainerTree) monthNode.Parent.Tag).Add(group);
			} else {
				group = groupAndNode.Group;
				groupAndNode.Node = monthNode;
			}
			monthNode.Tag = group;
			monthNode.NodeFont = GetNodeFont(group.MarkableAsSeen);

			return monthNode;
		}

		/// <summary>
		/// Always true when calendar grouping is off. Otherwise a date is flat when it is no
		/// earlier than the reference date minus keepFlatMonths times the length of the reference
		/// month. For example, a 31-day month with 3 gives a 93-day window.
		/// </summary>
		private bool IsFlatDate(DateTime dateEvent) {
			if (!this.organizeByCalendar) {
				return true;
			}
			DateTime referenceDate = DateTime.Now;
			if (this.referenceDate != DateTime.MinValue)
				referenceDate = this.referenceDate;
				
			TimeSpan keepFlatMonths = TimeSpan.FromDays((DateTime.DaysInMonth(referenceDate.Year, referenceDate.Month) * this.keepFlatMonths));
			return dateEvent >= (referenceDate - keepFlatMonths);
		}

		/// <summary>
		/// Flat dates go straight under the author or root. Others get their year node ensured
		/// first, because InsertMonthNode looks up the year node as the month's parent.
		/// </summary>
		private TreeNodeCollection InsertCalendarNode(IAuthor author, DateTime dateEvent) {
			if (IsFlatDate(dateEvent))
				return GetAuthorChildNodes(author);

			this.InsertYearNode(author, dateEvent);
			TreeNode monthNode = InsertMonthNode(author, dateEvent);
			return monthNode.Nodes;
		}
		/// <summary>
		/// The contact list has no shared calendar for events, so it returns null.
		/// </summary>
		private TreeNodeCollection InsertCalendarNode(Event evnt) {
			if (this.treeType == SubmissionTreeViewType.Events || this.treeType == SubmissionTreeViewType.MyPhotos) {
				return InsertCalendarNode(null, evnt.Date.Begin);
			}
			return null;
		}
		/// <summary>
		/// Contact-list submissions go into their author's own calendar; the other tree types use
		/// the shared one.
		/// </summary>
		private TreeNodeCollection InsertCalendarNode(Submission submission) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				return InsertCalendarNode(submission.Author, submission.Date.Begin);
			} else if (this.treeType == SubmissionTreeViewType.Events || this.treeType == SubmissionTreeViewType.MyPhotos) {
				return InsertCalendarNode(null, submission.Date.Begin);
			}
			return null;
		}

		/// <summary>
		/// Refreshes the year node and then the month node for the event's date.
		/// </summary>
		private void UpdatePhotoContainerGroupStatus(Submission submission) {
			this.UpdatePhotoContainerGroupStatus(submission.Author, submission.Event);
		}
		private void UpdatePhotoContainerGroupStatus(Event evnt) {
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				this.UpdatePhotoContainerGroupStatus(null, evnt);
			}
		}
		private void UpdatePhotoContainerGroupStatus(IAuthor author, Event evnt) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				UpdateYearStatus(author, evnt.Date.Begin);
				UpdateMonthStatus(author, evnt.Date.Begin);
			}
			else if (this.treeType == SubmissionTreeViewType.Events || this.treeType == SubmissionTreeViewType.MyPhotos) {
				UpdateYearStatus(null, evnt.Date.Begin);
				UpdateMonthStatus(null, evnt.Date.Begin);
			}
		}

		/// <summary>
		/// Looks up the month group by the event's begin date. It returns null when no group exists
		/// or, for the event overload, in the contact list.
		/// </summary>
		private IPhotoContainerGroup GetPhotoContainerGroup(Submission submission) {
			return GetPhotoContainerGroup(submission.Author, submission.Event);
		}
		private IPhotoContainerGroup GetPhotoContainerGroup(Event evnt) {
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return GetPhotoContainerGroup(null, evnt);
			}
			return null;
		}
		private IPhotoContainerGroup GetPhotoContainerGroup(IAuthor author, Event evnt) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				ContainerGroupAndNode groupAndNode = GetReverseGroupAndNode(GetGroupId(author, evnt.Date.Begin));
				if (groupAndNode != null)
					return groupAndNode.Group;
			}
			else if (this.treeType == SubmissionTreeViewType.Events || this.treeType == SubmissionTreeViewType.MyPhotos) {
				ContainerGroupAndNode groupAndNode = GetReverseGroupAndNode(GetGroupId(null, evnt.Date.Begin));
				if (groupAndNode != null)
					return groupAndNode.Group;
			}
			return null;
		}

		/// <summary>
		/// True for data objects and for ContainerGroupId keys, including groups that have no node.
		/// </summary>
		public bool Contains(object nodeTag) {
			return this.reverseTable.Contains(nodeTag);
		}

		[Browsable(false)]
		public object SelectedItemNode {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag;
				return null;
			}
		}
		/// <summary>
		/// Returns the tag of the node at a client point, or null for no node or an untagged node
		/// such as the empty-list placeholder.
		/// </summary>
		public object GetItemNodeAt(int x, int y) {
			TreeNode node = base.GetNodeAt(x, y);
			if (node != null && node.Tag != null)
				return node.Tag;
			return null;
		}

		/// <summary>
		/// The own-photo tree holds only EditableSubmission items, so other submissions are ignored
		/// there.
		/// </summary>
		public void RemoveSubmission(Submission submission) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			// Show only my timeline for current user, discard contacts photos
			if (this.treeType == SubmissionTreeViewType.MyPhotos && !(submission is EditableSubmission))
				return;

			base.BeginUpdate();
			try {
				InternalRemoveSubmission(submission);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Unlike RemoveSubmission, this applies no own-submission filter.
		/// </summary>
		public void RemoveSubmissions(SubmissionCollection submissions) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			base.BeginUpdate();
			try {
				foreach (Submission submission in submissions) {
					InternalRemoveSubmission(submission);
				}
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// When hidden items are shown, refreshes the submission node, its event node and the
		/// calendar groups. Otherwise it removes the node of a now-hidden submission while keeping
		/// its reverse-table entries and group membership.
		/// </summary>
		private void InternalSetVisibilitySubmission(Submission submission) {
			if (this.showHiddenNodes) {
				UpdateSubmissionNodeStatus(GetReverseNode(submission));
				UpdateEventNodeStatus(GetReverseNode(submission.Event), false);
				UpdatePhotoContainerGroupStatus(submission);
						
			}
			else
			{
				if (!submission.Visible)
					InternalRemoveSubmissionNode(submission.Event, submission, false);
			}
		}

		/// <summary>
		/// Full removal: the node, its reverse entries and its group membership.
		/// </summary>
		private void InternalRemoveSubmission(Submission submission) {
			InternalRemoveSubmissionNode(submission.Event, submission, true);
		}

		/// <summary>
		/// Removes a submission's node and any ancestors it leaves empty. It then refreshes the
		/// owning event or author and drops the submission from its month group. removeReversing
		/// controls whether reverse entries and group contents are also cleaned up.
		/// </summary>
		private void InternalRemoveSubmissionNode(Event parentEvent, Submission submission, bool removeReversing) {
			TreeNode submissionNode = GetReverseNode(submission);
			// No node, but full removal requested: the submission was only recorded in calendar
			// groups, for example while hidden, so only the group bookkeeping is undone.
			if (submissionNode == null && removeReversing == true) {
				DateTime date = parentEvent.Date.Begin;
				ContainerGroupAndNode yearGroupAndNode = GetReverseGroupAndNode(GetGroupId(submission.Author, date.Year));
				ContainerGroupAndNode monthGroupAndNode = GetReverseGroupAndNode(GetGroupId(submission.Author, date));
				if (yearGroupAndNode != null && monthGroupAndNode != null) {
					if (this.treeType == SubmissionTreeViewType.Events) {
						// In the events tree, groups hold events, so the event leaves its month
						// group only once it has no submissions left.
						if (parentEvent.Submissions.Count == 0) {
							EventGroup group = monthGroupAndNode.Group as EventGroup;
							if (group != null) {
								group.Remove(parentEvent);
							}
						}
					} else {
						SubmissionGroup monthGroup = monthGroupAndNode.Group as SubmissionGroup;
						if (monthGroup != null) {
							monthGroup.Remove(submission);
						}
					}
					// An emptied month group is dropped from the table and from its year, and an
					// emptied year is dropped from the table as well.
					if (monthGroupAndNode.Group.Count == 0) {
						RemoveReverseNode(GetGroupId(submission.Author, date));
						PhotoContainerTree yearGroup = (PhotoContainerTree) yearGroupAndNode.Group;
						yearGroup.Remove(monthGroupAndNode.Group);
						if (yearGroupAndNode.Group.Count == 0) {
							RemoveReverseNode(GetGroupId(submission.Author, date.Year));
						}
					}
				}
			}
			if (submissionNode != null) {
				TreeNodeCollection childNodes;
				if (submissionNode.Parent != null) {
					childNodes = submissionNode.Parent.Nodes;
				} else {
					childNodes = this.Nodes;
				}

				// deleteNode tracks the highest node that would be left empty. The loop climbs
				// while the current node is its parent's only child, so one final Remove takes out
				// the whole empty chain.
				TreeNode deleteNode = submissionNode;
				while (submissionNode != null && childNodes != null) {
					if (removeReversing) {
						if (submissionNode.Tag is Submission) {
							RemoveReverseNode((Submission) submissionNode.Tag);
						} else if (submissionNode.Tag is Event) {
							RemoveReverseNode((Event) submissionNode.Tag);
						} else if (submissionNode.Tag is EventGroup || (submissionNode.Tag is SubmissionGroup)) {
							IPhotoContainerGroup group = (IPhotoContainerGroup) submissionNode.Tag;
							RemoveReverseNode(GetGroupId(group.Owner, group.Date.Begin));
						} else if (submissionNode.Tag is PhotoContainerTree) {
							PhotoContainerTree group = (PhotoContainerTree) submissionNode.Tag;
							RemoveReverseNode(GetGroupId(group.Owner, group.Date.Begin.Year));
						}
					}
					TreeNode parentNode = submissionNode.Parent;
					// Only child: the parent would become empty, so removal moves up a level. For
					// example, with Contact > year > month > submission, the walk climbs to the
					// year node and stops at the contact.
					if (childNodes.Count == 1) {
						// Author nodes are never removed this way. A "no submission" placeholder
						// is added under the author instead, and the walk stops with the top empty
						// calendar node as deleteNode.
						if (this.treeType == SubmissionTreeViewType.ContactList && parentNode != null && parentNode.Tag is IAuthor) {
							TreeNode node = childNodes.Add(Messages.Message[ResSubmissionsTree.NoSubmission]);
							node.NodeFont = GetNodeFont(false);
							if (node.ImageIndex != (int) TreeViewImageIndex.MissingSubmission) {
								node.ImageIndex = (int) TreeViewImageIndex.MissingSubmission;
								node.SelectedImageIndex = (int) TreeViewImageIndex.MissingSubmission;
							}
							break;
						}
						submissionNode = parentNode;
						if (submissionNode != null) {
							deleteNode = submissionNode;
							if (submissionNode.Parent != null) {
								childNodes = submissionNode.Parent.Nodes;
							} else {
								childNodes = this.Nodes;
							}
						} else {
							childNodes = null;
						}
					} else if (parentNode != null) {
						if (removeReversing) {
							if (parentNode.Tag is SubmissionGroup) {
								((SubmissionGroup) parentNode.Tag).Remove(submission);
							} else if (parentNode.Tag is EventGroup) {
								((EventGroup) parentNode.Tag).Remove(parentEvent);
							} else if (parentNode.Tag is PhotoContainerTree && submissionNode.Tag is IPhotoContainerGroup) {
								((PhotoContainerTree) parentNode.Tag).Remove(submissionNode.Tag as IPhotoContainerGroup);
							}
						}
						submissionNode = null;
						childNodes = null;
					} else {
						submissionNode = null;
						childNodes = null;
					}
				}
				if (deleteNode != null) {
					if (deleteNode.Parent != null) {
						childNodes = deleteNode.Parent.Nodes;
					} else {
						childNodes = this.Nodes;
					}
					// Removal failures are ignored, so cleanup of the table has already happened
					// regardless.
					try {
						childNodes.Remove(deleteNode);
					}
					catch {
					}
				}
			}
			// The event or author above may lose its bold state now that the submission is gone.
			if (this.treeType == SubmissionTreeViewType.Events) {
				TreeNode eventNode = GetReverseNode(submission.Event);
				if (eventNode != null) {
					UpdateEventNodeStatus(eventNode, false);
				}
			} else if (this.treeType == SubmissionTreeViewType.ContactList) {
				TreeNode authorNode = GetReverseNode(submission.Author);
				if (authorNode != null) {
					UpdateAuthorNodeStatus(authorNode);
				}
			}
			// Also removes the submission when it was shown flat, because its month group may
			// still hold it from an earlier calendar placement.
			SubmissionGroup submissionGroup = GetPhotoContainerGroup(submission) as SubmissionGroup;
			if (submissionGroup != null) {
				submissionGroup.Remove(submission);
			}
		}
		/// <summary>
		/// Returns the index at which a new submission node should go, or -1 to append. Submissions
		/// are compared by their events first (date, name, id), then by the submissions themselves.
		/// </summary>
		private int InsertSubmissionAfter(Submission submission, TreeNodeCollection nodes) {
			PhotoContainerComparer comparer = new PhotoContainerComparer();
			int i;
			bool inserted = false;
			for (i = 0; i < nodes.Count && !inserted; i++) {
				if (nodes[i].Tag is Submission) {
					int cmp = comparer.Compare(submission.Event, ((Submission) (nodes[i].Tag)).Event);
					if (this.sortAscending && cmp < 0) {
						inserted = true;
						i--;
					} else if (!this.sortAscending && cmp > 0) {
						inserted = true;
						i--;
					} else if (cmp == 0) {
						// Within the same event, ordering is ascending whatever the sort
						// direction. Reaching the same submission again places the node at its
						// current position.
						cmp = comparer.Compare(submission, nodes[i].Tag);
						if (cmp < 0) {
							inserted = true;
							i--;
						} else if (cmp == 0 && submission == (Submission) (nodes[i].Tag)) {
							inserted = true;
							i--;
						}

					}
				} else if (nodes[i].Tag is IPhotoContainerGroup) {
					// Against a calendar group node the event's begin date is compared. An
					// ascending tie places the submission before the group.
					int cmp = DateTime.Compare(submission.Event.Date.Begin, ((IPhotoContainerGroup)(nodes[i].Tag)).Date.Begin);
					if (this.sortAscending && cmp <= 0) {
						inserted = true;
						i--;
					} else if (!this.sortAscending && cmp > 0) {
						inserted = true;
						i--;
					}
				}
			}
			if (inserted) {
				return i;
			} else {
				return -1;
			}
		}
		/// <summary>
		/// Returns the existing node or creates one under the parent chosen for the tree type. It
		/// returns null when the submission is hidden, when its author or event has no node, or
		/// when it is not the user's own in the own-photo tree.
		/// </summary>
		private TreeNode InsertSubmission(Submission submission) {
			TreeNode submissionNode = GetReverseNode(submission);
			if (submissionNode != null) {
				return submissionNode;
			}
			// A hidden submission outside the flat window gets no node but is still added to year
			// and month groups created without nodes, so group counts and later node creation
			// include it.
			if (!submission.Visible && !this.showHiddenNodes) {
				DateTime date = submission.Date.Begin;
				if (!IsFlatDate(date))
				{
					ContainerGroupAndNode groupAndNode = GetReverseGroupAndNode(GetGroupId(submission.Author, date.Year));
					if (groupAndNode == null) {
						groupAndNode = new ContainerGroupAndNode(new PhotoContainerTree(
										new Gardatra.TimeRange(new DateTime(date.Year, 1, 1), new DateTime(date.Year, 12, 31)), submission.Author), 
										null);
						AddReverseGroupAndNode(GetGroupId(submission.Author, date.Year), groupAndNode);
					}
					ContainerGroupAndNode monthGroupAndNode = GetReverseGroupAndNode(GetGroupId(submission.Author, date));
					if (monthGroupAndNode == null) {
						IPhotoContainerGroup monthGroup = new SubmissionGroup(
							new Gardatra.TimeRange(new DateTime(date.Year, date.Month, 1), new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month))), 
							submission.Author); 
						monthGroupAndNode = new ContainerGroupAndNode(monthGroup, null);
						AddReverseGroupAndNode(GetGroupId(submission.Author, date), monthGroupAndNode);
						((PhotoContainerTree) (groupAndNode.Group)).Add(monthGroup);
					}
					SubmissionGroup monthSubmissionGroup = monthGroupAndNode.Group as SubmissionGroup;
					if (monthSubmissionGroup != null) {
						monthSubmissionGroup.Add(submission);
					}
				}			
				return null;
			}
			TreeNodeCollection nodes = null;
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				TreeNode authorNode = GetReverseNode(submission.Author);
				// The author node must exist first, because submissions are nested under it.
				if (authorNode == null) {
					return null;
				}
				if (this.organizeByCalendar) {
					nodes = InsertCalendarNode(submission);
				} else {
					nodes = authorNode.Nodes;
				}
			} else if (this.treeType == SubmissionTreeViewType.Events) {
				// InsertEvent creates the event node if needed and returns null for hidden events
				// that are not shown.
				TreeNode eventNode = InsertEvent(submission.Event);
				if (eventNode == null) {
					return null;
				}
				nodes = eventNode.Nodes;
			} else if (this.treeType == SubmissionTreeViewType.MyPhotos) {
				if (!(submission is EditableSubmission)) {
					return null;
				}
				if (this.organizeByCalendar) {
					nodes = this.InsertCalendarNode(submission);
				} else {
					nodes = this.Nodes;
				}
			}

			// The node is built before its position is searched; the search reads only sibling
			// tags.
			TreeNode node = CreateSubmissionNode(submission);
			int afterNodeIndex = InsertSubmissionAfter(submission, nodes);
			if (afterNodeIndex >= 0) {
				nodes.Insert(afterNodeIndex, node);
			} else {
				nodes.Add(node);
			}
			node.Tag = submission;
			AddReverseNode(submission, node);

			// Adds the submission to its month group and refreshes the year and month nodes so
			// their icon and bold state include it.
			if (this.organizeByCalendar) {
				SubmissionGroup group = GetPhotoContainerGroup(submission) as SubmissionGroup;
				if (group != null) {
					group.Add(submission);
				}
				UpdatePhotoContainerGroupStatus(submission);
			}

			// The new node may be bold, so the parent chain is re-evaluated.
			if (node.Parent != null) {
				UpdateParentNodeStatus(node.Parent);
			}
			return node;
		}
		/// <summary>
		/// Submissions are refreshed one by one. Events refresh their node in the events tree, and
		/// each of their submissions elsewhere. Objects no longer in the session are ignored.
		/// </summary>
		public void UpdatePhotoContainerStatus(IPhotoContainer container, bool updateChildren) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}

			Submission submission = container as Submission;
			Event evnt = container as Event;
			if (submission != null && PhotoSharing.Data.Context.Current.Session.Submissions.Contains(submission)) {
				InternalUpdateSubmissionStatus(submission);
			}
			else if (evnt != null && PhotoSharing.Data.Context.Current.Session.Events.Contains(evnt)) {
				switch (this.treeType) {
				case SubmissionTreeViewType.Events:
					UpdateEventNodeStatus(GetReverseNode(evnt), updateChildren);
					break;
				default:
					foreach (Submission submissionChild in evnt.Submissions) {
						InternalUpdateSubmissionStatus(submissionChild);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Only the events tree sorts submissions within an event, so other types return. Each
		/// submission is re-sorted among its siblings and refreshed. The selection is saved and
		/// restored around it because removing and reinserting a node can move the selection.
		/// </summary>
		public void UpdateSubmissionsPosition(SubmissionCollection submissions) {
			if (!IsHandleCreated) {
				return;
			}
			if (this.treeType != SubmissionTreeViewType.Events) {
				return;
			}
			try {
				base.BeginUpdate();
				foreach (Submission submission in submissions) {
					if (PhotoSharing.Data.Context.Current.Session.Submissions.Contains(submission)) {
						TreeNode selectedNode = this.SelectedNode;
						InternalUpdateSubmissionPosition(submission);
						InternalUpdateSubmissionStatus(submission);
						this.SelectedNode = selectedNode;
					}
				}
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes without touching child nodes.
		/// </summary>
		public void UpdatePhotoContainerStatus(IPhotoContainer container) {
			UpdatePhotoContainerStatus(container, false);
		}
		/// <summary>
		/// Same per-submission refresh as above, in one painting batch, skipping submissions no
		/// longer in the session.
		/// </summary>
		public void UpdatePhotoContainersStatus(SubmissionCollection submissions) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			base.BeginUpdate();
			try {
				foreach (Submission submission in submissions) {
					if (PhotoSharing.Data.Context.Current.Session.Submissions.Contains(submission)) {
						InternalUpdateSubmissionStatus(submission);
					}
				}
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Refreshes each event node still in the session; child submission nodes are refreshed
		/// when updateChildren is true.
		/// </summary>
		public void UpdatePhotoContainersStatus(EventCollection events, bool updateChildren) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			base.BeginUpdate();
			try {
				foreach (Event evnt in events) {
					if (PhotoSharing.Data.Context.Current.Session.Events.Contains(evnt)) {
						UpdateEventNodeStatus(GetReverseNode(evnt), updateChildren);
					}
				}
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Removes the node from its siblings and reinserts it where InsertSubmissionAfter now
		/// places it. Root-level nodes are not moved.
		/// </summary>
		private void InternalUpdateSubmissionPosition(Submission submission) {
			TreeNode submissionNode = GetReverseNode(submission);
			if (submissionNode != null && submissionNode.Parent != null) {
				TreeNodeCollection nodes = submissionNode.Parent.Nodes;
				try {
					nodes.Remove(submissionNode);
				}
				catch {
				}
				int afterNodeIndex = InsertSubmissionAfter(submission, nodes);
				if (afterNodeIndex >= 0) {
					nodes.Insert(afterNodeIndex, submissionNode);
				} else {
					nodes.Add(submissionNode);
				}
			}
		}

		/// <summary>
		/// A visible submission with no node gets added. A hidden one is removed or refreshed
		/// depending on showHiddenNodes. A visible one whose icon still shows hidden has become
		/// visible again and goes through InternalSetVisibilitySubmission.
		/// </summary>
		private void InternalUpdateSubmissionStatus(Submission submission) {
			TreeNode submissionNode = GetReverseNode(submission);
			if (submissionNode == null && submission.Visible) {
				InternalAddSubmission(submission);
			}
			else if (submissionNode != null) {
				if (!submission.Visible) {
					if (!this.showHiddenNodes)
						InternalSetVisibilitySubmission(submission);
					else
						UpdateSubmissionNodeStatus(submissionNode);
				}
				else if ( (submissionNode.ImageIndex == (int) TreeViewImageIndex.HiddenSubmission) || 
					 (submissionNode.ImageIndex == (int) TreeViewImageIndex.HiddenUserSubmission) )
					 InternalSetVisibilitySubmission(submission);
				else
					UpdateSubmissionNodeStatus(submissionNode);
				
				// Month and year nodes are refreshed afterwards, because visibility and seen state
				// feed their icons and fonts.
				UpdateMonthStatus(submission.Author, submission.Date.Begin);
				UpdateYearStatus(submission.Author, submission.Date.Begin);
			}
		}
		/// <summary>
		/// Updates text and icon only when they differ. The colour is recomputed only when the
		/// loaded state flips, and the loaded state is judged by whether ForeColor equals the
		/// loaded colour. Bold means not the user's own, loaded and not yet seen.
		/// </summary>
		private void UpdateSubmissionNodeStatus(TreeNode node) {
			if (node == null)
				return;
			Submission submission = (Submission) node.Tag;
			string text = GetSubmissionNodeText(submission);
			if (text != node.Text) {
				node.Text = text;
			}
			int icon = GetSubmissionNodeImage(submission);
			if (icon != node.ImageIndex)
			{
				node.ImageIndex = icon;
				node.SelectedImageIndex = icon;
			}
			bool wasLoaded = (node.ForeColor == Configuration.UIColors.TreeSubmissionLoaded);
			bool isLoaded = ((submission.LoadState & LoadState.StateMask) == LoadState.Online);
			if (wasLoaded != isLoaded) {
				if (!submission.Visible) {
					node.ForeColor = Configuration.UIColors.TreeSubmissionNotVisible;
				} else if (!isLoaded) {
					node.ForeColor = Configuration.UIColors.TreeSubmissionNotLoaded;
				} else {
					node.ForeColor = Configuration.UIColors.TreeSubmissionLoaded;
				}
			}
			bool bold = (node.NodeFont != this.Font);
			bool boldShown = (!(submission is EditableSubmission) && isLoaded && !submission.Seen);
			if (bold != boldShown) {
				node.NodeFont = GetNodeFont(boldShown);
			}
			// The parent chain is re-evaluated only when the loaded or bold state actually
			// changed.
			if (wasLoaded != isLoaded || bold != boldShown) {
				UpdateParentNodeStatus(node.Parent);
			}
		}

		/// <summary>
		/// Applies the same colour and bold rules as UpdateSubmissionNodeStatus, so later updates
		/// read the node's state correctly.
		/// </summary>
		private TreeNode CreateSubmissionNode(Submission submission) {
			string text = GetSubmissionNodeText(submission);
			int icon = GetSubmissionNodeImage(submission);
			TreeNode node = new TreeNode(text, icon, icon);

			bool isLoaded = ((submission.LoadState & LoadState.StateMask) == LoadState.Online);

			if (!submission.Visible) {
				node.ForeColor = Configuration.UIColors.TreeSubmissionNotVisible;
			} else if (!isLoaded) {
				node.ForeColor = Configuration.UIColors.TreeSubmissionNotLoaded;
			} else {
				node.ForeColor = Configuration.UIColors.TreeSubmissionLoaded;
			}

			bool boldShown = (!(submission is EditableSubmission) && isLoaded && !submission.Seen);
			node.NodeFont = GetNodeFont(boldShown);
			return node;
		}

		/// <summary>
		/// In the events tree a submission sits under its event and is labelled by author.
		/// Elsewhere it is labelled by event date and name. Other tree types get an empty string.
		/// </summary>
		private string GetSubmissionNodeText(Submission submission) {
			string text = string.Empty;
			if (this.treeType == SubmissionTreeViewType.Events) {
				if (this.perContactSubmissionMessage == null) {
					this.perContactSubmissionMessage = Messages.Message[ResSubmissionsTree.PerContactSubmission];
				}
				text = string.Format(CultureInfo.CurrentUICulture, this.perContactSubmissionMessage, submission.Author.DisplayName);
			} else if(this.treeType == SubmissionTreeViewType.ContactList || this.treeType == SubmissionTreeViewType.MyPhotos) {
				if (this.perEventSubmissionMessage == null) {
					this.perEventSubmissionMessage = Messages.Message[ResSubmissionsTree.PerEventSubmission];
				}
				text = string.Format(CultureInfo.CurrentUICulture, this.perEventSubmissionMessage, submission.Event.Date, submission.Event.Name);
			}
			return text;
		}

		/// <summary>
		/// Wrapped in a painting batch; does nothing before the handle exists.
		/// </summary>
		public void AddSubmission(Submission submission) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}

			base.BeginUpdate();
			try {
				InternalAddSubmission(submission);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Whether to reselect is decided before the move, because removing the old nodes can clear
		/// the selection.
		/// </summary>
		public void MoveSubmission(Event fromEvent, Submission submission, Submission toSubmission) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			base.BeginUpdate();
			try {
				bool doEnsureVisible = 
					((submission != null) && (SelectedSubmission == submission)) || ((toSubmission != null) && (SelectedSubmission == toSubmission));
				InternalMoveSubmission(fromEvent, submission, toSubmission);
				if (doEnsureVisible)
					EnsureVisible(submission);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// The user's own locally shared submissions are checked in this order: hidden, then
		/// missing source files, then locked, then normal. Everything else, including own
		/// submissions not locally shared, is checked as hidden, then online, then plain.
		/// </summary>
		private int GetSubmissionNodeImage(Submission submission) {
			EditableSubmission ownSubmission = submission as EditableSubmission;
			if (ownSubmission != null && ownSubmission.IsLocallyShared) {
				if (!submission.Visible) {
					return (int) TreeViewImageIndex.HiddenUserSubmission;
				}
				if (ownSubmission.IsLocallyShared && !ownSubmission.SourceFilesAvailable) {
					return (int) TreeViewImageIndex.ErrorUserSubmission;
				}
				if ((ownSubmission.Flags & SubmissionFlags.Locked) == SubmissionFlags.Locked) {
					return (int) TreeViewImageIndex.LockedUserSubmission;
				}
				return (int) TreeViewImageIndex.UserSubmission;
			} else if (!submission.Visible) {
				return (int) TreeViewImageIndex.HiddenSubmission;
			} else if ((submission.LoadState & LoadState.StateMask) == LoadState.Online) {
				return (int) TreeViewImageIndex.OnlineSubmission;
			} else {
				return (int) TreeViewImageIndex.Submission;
			}
		}

		/// <summary>
		/// Adding in the tree's sort order keeps most insertion scans short.
		/// </summary>
		public void AddSubmissions(SubmissionCollection submissions) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			base.BeginUpdate();
			try {
				foreach (Submission submission in submissions.SortByDate(this.sortAscending)) {
					InternalAddSubmission(submission);
				}
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Removes the submission from its old event, also removes the target submission it
		/// replaces, then adds the submission back so it lands in its new position.
		/// </summary>
		private void InternalMoveSubmission(Event fromEvent, Submission submission, Submission toSubmission) {
			if (submission == null)
				return;

			if (fromEvent != null) {
				InternalRemoveSubmissionNode(fromEvent, submission, true);
			}
			if (toSubmission != null) {
				InternalRemoveSubmissionNode(toSubmission.Event, toSubmission, true);
			}
			
			InternalAddSubmission(submission);

		}

		/// <summary>
		/// In the contact list, a first child with a null tag is the empty-list placeholder. It is
		/// removed only when the new submission will get a node; the catch covers an author node
		/// with no children.
		/// </summary>
		private void InternalAddSubmission(Submission submission) {
			if (submission == null)
				return;
			if (this.treeType == SubmissionTreeViewType.Events) {
				InsertSubmission(submission);
			} else if (this.treeType == SubmissionTreeViewType.MyPhotos) {
				if (submission is EditableSubmission) {
					InsertSubmission(submission);
				}
			} else if (this.treeType == SubmissionTreeViewType.ContactList) {
				TreeNode authorNode = GetReverseNode(submission.Author);
				if (authorNode != null) {
					// Check whether the no submission node was displayed
					try {
						if (authorNode.Nodes[0].Tag == null) {
							if (submission.Visible || this.showHiddenNodes) {
								authorNode.Nodes[0].Remove();
							}
						}
					}
					catch {
					}
					InsertSubmission(submission);
				}
			}
		}

		/// <summary>
		/// Tag of the selected node when it is any photo container, else null.
		/// </summary>
		[Browsable(false)]
		public IPhotoContainer SelectedPhotoContainer {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as IPhotoContainer;
				return null;
			}
		}

		[Browsable(false)]
		public Submission SelectedSubmission {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as Submission;
				return null;
			}
		}
		[Browsable(false)]
		public EditableSubmission SelectedEditableSubmission {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as EditableSubmission;
				return null;
			}
		}

		/// <summary>
		/// Invitations appear only at the root of the contact list.
		/// </summary>
		public void AddMailInvitation(MailInvitation mailInvitation) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}

			// Only available for ContacList view
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalAddMailInvitation(mailInvitation);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Mail invitations are shown and sorted by email address.
		/// </summary>
		private void InternalAddMailInvitation(MailInvitation mailInvitation) {
			string contactName = mailInvitation.Email;
			TreeNode contactNode = new TreeNode(contactName, (int) TreeViewImageIndex.PendingInvitation, (int) TreeViewImageIndex.PendingInvitation);
			InsertContact(contactNode, contactName);
			contactNode.Tag = mailInvitation;
			AddReverseNode(mailInvitation, contactNode);
		}

		public void AddPendingInvitation(PendingInvitation pendingInvitation) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			// Only available for ContacList view
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalAddPendingInvitation(pendingInvitation);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Pending invitations are shown and sorted by nickname.
		/// </summary>
		private void InternalAddPendingInvitation(PendingInvitation pendingInvitation) {
			string contactName = pendingInvitation.Nickname;
			TreeNode contactNode = new TreeNode(contactName, (int) TreeViewImageIndex.PendingInvitation, (int) TreeViewImageIndex.PendingInvitation);
			InsertContact(contactNode, contactName);
			contactNode.Tag = pendingInvitation;
			AddReverseNode(pendingInvitation, contactNode);
		}

		public void AddIncomingInvitation(IncomingInvitation incomingInvitation) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			// Only available for ContacList view
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalAddIncomingInvitation(incomingInvitation);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Invitation nodes live at root level, so removal looks only in the root collection.
		/// </summary>
		private void InternalRemoveIncomingInvitation(IncomingInvitation incomingInvitation) {
			TreeNode invitationNode = GetReverseNode(incomingInvitation);
			if (invitationNode != null) {
				try {
					this.Nodes.Remove(invitationNode);
				}
				catch {
				}
				RemoveReverseNode(incomingInvitation);
			}
		}
		public void RemoveIncomingInvitation(IncomingInvitation incomingInvitation) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			// Only available for ContacList view
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalRemoveIncomingInvitation(incomingInvitation);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// Incoming invitations use their own icon and are sorted by nickname.
		/// </summary>
		private void InternalAddIncomingInvitation(IncomingInvitation incomingInvitation) {
			string contactName = incomingInvitation.Nickname;
			TreeNode contactNode = new TreeNode(contactName, (int) TreeViewImageIndex.IncomingInvitation, (int) TreeViewImageIndex.IncomingInvitation);
			InsertContact(contactNode, contactName);
			contactNode.Tag = incomingInvitation;
			AddReverseNode(incomingInvitation, contactNode);
		}

		public void RemoveMailInvitation(MailInvitation mailInvitation) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			// Only available for ContacList view
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalRemoveMailInvitation(mailInvitation);
			}
			finally {
				base.EndUpdate();
			}
		}
		private void InternalRemoveMailInvitation(MailInvitation mailInvitation) {
			TreeNode invitationNode = GetReverseNode(mailInvitation);
			if (invitationNode != null) {
				try {
					this.Nodes.Remove(invitationNode);
				}
				catch {
				}
				RemoveReverseNode(mailInvitation);
			}
		}

		public void RemovePendingInvitation(PendingInvitation pendingInvitation) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			// Only available for ContacList view
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalRemovePendingInvitation(pendingInvitation);
			}
			finally {
				base.EndUpdate();
			}
		}
		private void InternalRemovePendingInvitation(PendingInvitation pendingInvitation) {
			TreeNode invitationNode = GetReverseNode(pendingInvitation);
			if (invitationNode != null) {
				try {
					this.Nodes.Remove(invitationNode);
				}
				catch {
				}
				RemoveReverseNode(pendingInvitation);
			}
		}

		[Browsable(false)]
		public PendingInvitation SelectedPendingInvitation {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as PendingInvitation;
				return null;
			}
		}

		[Browsable(false)]
		public IncomingInvitation SelectedIncomingInvitation {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as IncomingInvitation;
				return null;
			}
		}
		[Browsable(false)]
		public MailInvitation SelectedMailInvitation {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as MailInvitation;
				return null;
			}
		}

		/// <summary>
		/// Adds invitations, then contacts, then the current user at root level; InsertContact
		/// keeps the root sorted by name regardless of this order.
		/// </summary>
		private void BuildContactList() {
			this.Nodes.Clear();

			this.referenceDate = DateTime.MinValue;
			// Only the first submission in sort order is examined. If it is hidden and not shown,
			// the reference stays Now. If its date lies after Now, it becomes the reference so the
			// flat window starts from it.
			foreach(Submission submission in context.Session.GetSortedSubmissions(this.sortAscending)) {
				// The list can not be flat
				if (!submission.Visible && !this.showHiddenNodes) {
					break;
				}
				if (submission.Date.Begin > DateTime.Now) {
					this.referenceDate = submission.Date.Begin;
				}
				break;
			}
			
			ContactList contactList = context.Session.ContactList;
			foreach (IncomingInvitation incomingInvitation in contactList.IncomingInvitations) {
				InternalAddIncomingInvitation(incomingInvitation);
			}

			foreach (MailInvitation mailInvitation in contactList.MailInvitations) {
				InternalAddMailInvitation(mailInvitation);
			}

			foreach (PendingInvitation pendingInvitation in contactList.PendingInvitations) {
				// A pending invitation is skipped when the same user also sent an incoming one, so
				// each user appears once.
				if (!contactList.IncomingInvitations.Contains(pendingInvitation.UserId)) {
					InternalAddPendingInvitation(pendingInvitation);
				}
			}

			Contact[] contactArray = new Contact[contactList.Contacts.Count];
			contactList.Contacts.CopyTo(contactArray, 0);
			Array.Sort(contactArray, new ContactComparer());
			// Contacts with an outstanding invitation are represented by the invitation node
			// instead.
			foreach (Contact contact in contactList.Contacts) {
				if (!contactList.PendingInvitations.Contains(contact.UserId) &&
				    !contactList.IncomingInvitations.Contains(contact.UserId)) {
					InternalAddContact(contact);
				}
			}
			
			InternalAddUser(contactList.User);
		}
		/// <summary>
		/// Returns the index of the first root sibling whose name sorts after contactName, or -1 to
		/// append. Siblings are compared by display name, nickname or email depending on type, and
		/// nodes with no such value are skipped.
		/// </summary>
		private int InsertContactAfter(string contactName) {
			int i;
			bool inserted = false;
			for (i = 0; i < this.Nodes.Count && !inserted; i++) {
				string nodeValue = string.Empty;
				if (this.Nodes[i].Tag is User) {
					nodeValue = ((User) (this.Nodes[i].Tag)).DisplayName;
				} else if (this.Nodes[i].Tag is Contact) {
					nodeValue = ((Contact) (this.Nodes[i].Tag)).DisplayName;
				} else if (this.Nodes[i].Tag is IncomingInvitation) {
					nodeValue = ((IncomingInvitation) (this.Nodes[i].Tag)).Nickname;
				} else if (this.Nodes[i].Tag is PendingInvitation) {
					nodeValue = ((PendingInvitation) (this.Nodes[i].Tag)).Nickname;
				} else if (this.Nodes[i].Tag is MailInvitation) {
					nodeValue = ((MailInvitation) (this.Nodes[i].Tag)).Email;
				}
				if (nodeValue.Length != 0 && contactName.CompareTo(nodeValue) < 0) {
					inserted = true;
					i--;
				}
			}
			if (inserted) {
				return i;
			} else {
				return -1;
			}
		}
		/// <summary>
		/// Invitation and author nodes start in the normal font.
		/// </summary>
		private void InsertContact(TreeNode node, string name) {
			int afterNodeIndex = InsertContactAfter(name);
			if (afterNodeIndex >= 0) {
				this.Nodes.Insert(afterNodeIndex, node);
			} else {
				this.Nodes.Add(node);
			}
			node.NodeFont = this.GetNodeFont(false);
		}

		/// <summary>
		/// Adds a contact node with its submissions; does nothing before the handle exists.
		/// </summary>
		public void AddContact(Contact contact) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			base.BeginUpdate();
			try {
				InternalAddContact(contact);
			}
			finally {
				base.EndUpdate();
			}
		}
		/// <summary>
		/// The reverse entry and Tag are set before submissions are inserted, because
		/// InsertSubmission looks the author node up and parent updates cast its Tag to IAuthor.
		/// </summary>
		private void InternalAddUser(User user) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				string contactName = GetAuthorNodeText(user);
				TreeNode contactNode = CreateAuthorNode(user);
				InsertContact(contactNode, contactName);
				AddReverseNode(user, contactNode);
				contactNode.Tag = user;
				
				// Add submissions
				foreach (Submission submission in user.GetSortedSubmissions(this.sortAscending)) {
					InsertSubmission(submission);
				}
				// Empty list, does not do it in case of row addition
				if (contactNode.Nodes.Count == 0) {
					TreeNode node = contactNode.Nodes.Add(Messages.Message[ResSubmissionsTree.NoSubmission]);
					node.NodeFont = GetNodeFont(false);
					if (node.ImageIndex != (int) TreeViewImageIndex.MissingSubmission) {
						node.ImageIndex = (int) TreeViewImageIndex.MissingSubmission;
						node.SelectedImageIndex = (int) TreeViewImageIndex.MissingSubmission;
					}
				}
				if (autoExpandContacts) {
					contactNode.Expand();
				}
			}
			else if (this.treeType == SubmissionTreeViewType.Events) {
				foreach (Submission submission in user.GetSortedSubmissions(this.sortAscending)) {
					InsertSubmission(submission);
				}
			}
		}
		/// <summary>
		/// Same steps as InternalAddUser. The contact starts bold when any of its submissions is
		/// loaded and unseen.
		/// </summary>
		private void InternalAddContact(Contact contact) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				string contactName = GetAuthorNodeText(contact);
				TreeNode contactNode = CreateAuthorNode(contact);
				InsertContact(contactNode, contactName);
				AddReverseNode(contact, contactNode);

				contactNode.Tag = contact;
				
				bool containsNew = false;
				foreach (Submission submission in contact.Submissions) {
					if ( ((submission.LoadState & LoadState.StateMask) == LoadState.Online) && !submission.Seen ) {
						containsNew = true;
						break;
					}
				}
				
				contactNode.NodeFont = GetNodeFont(containsNew);
				
				// Add submissions
				foreach (Submission submission in contact.GetSortedSubmissions(this.sortAscending)) {
					InsertSubmission(submission);
				}
				// Empty list, does not do it in case of row addition
				if (contactNode.Nodes.Count == 0) {
					TreeNode node = contactNode.Nodes.Add(Messages.Message[ResSubmissionsTree.NoSubmission]);
					node.NodeFont = GetNodeFont(false);
					if (node.ImageIndex != (int) TreeViewImageIndex.MissingSubmission) {
						node.ImageIndex = (int) TreeViewImageIndex.MissingSubmission;
						node.SelectedImageIndex = (int) TreeViewImageIndex.MissingSubmission;
					}
				}
				if (autoExpandContacts) {
					contactNode.Expand();
				}
			}
			else if (this.treeType == SubmissionTreeViewType.Events) {
				foreach (Submission submission in contact.GetSortedSubmissions(this.sortAscending)) {
					InsertSubmission(submission);
				}
			}
		}
		/// <summary>
		/// Refreshes one author node in the contact list; exceptions are swallowed.
		/// </summary>
		public void UpdateAuthorStatus(IAuthor author) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}

			if (!PhotoSharing.Data.Context.Current.Session.ContactList.Authors.Contains(author))
				return;

			base.BeginUpdate();
			try {
				UpdateAuthorNodeStatus(GetReverseNode(author));
			}
			catch {
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes every contact node in the contact list; an exception stops the loop.
		/// </summary>
		public void UpdateContactsStatus() {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}

			base.BeginUpdate();
			try {
				foreach (Contact contact in PhotoSharing.Data.Context.Current.Session.ContactList.Contacts) {
					UpdateAuthorNodeStatus(GetReverseNode(contact));
				}
			}
			catch {
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes the author node in the contact list, or each of the author's submission labels
		/// in the events tree, where author names appear.
		/// </summary>
		public void UpdateAuthorProfile(IAuthor author) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}

			if (this.treeType == SubmissionTreeViewType.MyPhotos)
				return;

			if (!PhotoSharing.Data.Context.Current.Session.ContactList.Authors.Contains(author))
				return;

			if (this.treeType == SubmissionTreeViewType.ContactList) {
				UpdateAuthorNodeStatus(GetReverseNode(author));
			} else if (this.treeType == SubmissionTreeViewType.Events) {
				foreach (Submission submission in author.Submissions) {
					UpdateSubmissionNodeStatus(GetReverseNode(submission));
				}
			}
		}

		/// <summary>
		/// The current user's icon is used whatever the online state.
		/// </summary>
		private int GetAuthorNodeImage(IAuthor author) {
			if (author.IsCurrentUser) {
				return (int) TreeViewImageIndex.User;
			} else if (author.IsOnline) {
				return (int) TreeViewImageIndex.OnlineContact;
			} else {
				return (int) TreeViewImageIndex.Contact;
			}
		}

		/// <summary>
		/// Decorates the display name with an online or offline format only when ShowContactsStatus
		/// is on.
		/// </summary>
		private string GetAuthorNodeText(IAuthor author) {
			if (this.showContactsStatus == false) {
				return author.DisplayName;
			} else if (author.IsOnline) {
				return 
					string.Format(CultureInfo.CurrentUICulture,
						Messages.Message[ResSubmissionsTree.ContactOnline], 
						author.DisplayName);
			} else {
				return 
					string.Format(CultureInfo.CurrentUICulture,
					Messages.Message[ResSubmissionsTree.ContactOffline], 
					author.DisplayName);
			}
		}

		private TreeNode CreateAuthorNode(IAuthor author) {
			int icon = GetAuthorNodeImage(author);
			string text = GetAuthorNodeText(author);
			return new TreeNode(text, icon, icon);
		}

		/// <summary>
		/// Re-sorts the author node under its new display name and selects it; its subtree moves
		/// with it.
		/// </summary>
		public void UpdateAuthorName(IAuthor author) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			if (this.treeType != SubmissionTreeViewType.ContactList) {
				return;
			}
			if (!PhotoSharing.Data.Context.Current.Session.ContactList.Authors.Contains(author)) {
				return;
			}
			TreeNode authorNode = GetReverseNode(author);
			if (authorNode != null) {
				try {
					this.Nodes.Remove(authorNode);
				}
				catch {
				}
				int afterNodeIndex = InsertContactAfter(author.DisplayName);
				if (afterNodeIndex >= 0) {
					this.Nodes.Insert(afterNodeIndex, authorNode);
				} else {
					this.Nodes.Add(authorNode);
				}
				this.SelectedNode = authorNode;
				UpdateAuthorNodeStatus(authorNode);
			}
		}

		/// <summary>
		/// Refreshes icon and text, and bolds the node when any of the author's submissions is
		/// loaded and unseen. The current user's node is never bold.
		/// </summary>
		private void UpdateAuthorNodeStatus(TreeNode node) {
			if (node == null)
				return;
			// Common part
			IAuthor author = (IAuthor) node.Tag;
			int icon = this.GetAuthorNodeImage(author);
			if (node.ImageIndex != icon) {
				node.ImageIndex = icon;
				node.SelectedImageIndex = icon;
			}
			string text = this.GetAuthorNodeText(author);
			if (text != node.Text) {
				node.Text = text;
			}

			bool wasBold = (node.NodeFont != this.Font);
			bool bold = false;
			if (!author.IsCurrentUser) {
				foreach (Submission submission in author.Submissions) {
					if (((submission.LoadState & LoadState.StateMask) == LoadState.Online) && !submission.Seen) {
						bold = true;
						break;
					}
				}
			}
			if (wasBold != bold) {
				node.NodeFont = GetNodeFont(bold);
				UpdateParentNodeStatus(node.Parent);
			}
		}

		/// <summary>
		/// The own-photo tree has no contacts, so it ignores the call.
		/// </summary>
		public void RemoveContact(Contact contact) {
			// Not loaded yet
			if (!IsHandleCreated) {
				return;
			}
			
			if (this.treeType == SubmissionTreeViewType.MyPhotos)
				return;

			base.BeginUpdate();
			try {
				InternalRemoveContact(contact);
			}
			finally {
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Removes submissions first, which may add a placeholder under the contact, then removes
		/// the contact node itself.
		/// </summary>
		private void InternalRemoveContact(Contact contact) {
			if (this.treeType == SubmissionTreeViewType.ContactList) {
				foreach (Submission submission in contact.Submissions) {
					this.InternalRemoveSubmission(submission);
				}
				TreeNode contactNode = GetReverseNode(contact);
				if (contactNode != null) {
					try {
						this.Nodes.Remove(contactNode);
					}
					catch {
					}
				}
				RemoveReverseNode(contact);
			}
			else if (this.treeType == SubmissionTreeViewType.Events) {
				foreach (Submission submission in contact.Submissions) {
					this.InternalRemoveSubmission(submission);
				}
			}
		}
		/// <summary>
		/// Tag of the selected node when it is an ITrustedIdentity, else null.
		/// </summary>
		[Browsable(false)]
		public ITrustedIdentity SelectedIdentity {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as ITrustedIdentity;
				return null;
			}
		}
		[Browsable(false)]
		public IAuthor SelectedAuthor {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as IAuthor;
				return null;
			}
		}
		[Browsable(false)]
		public Contact SelectedContact {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as Contact;
				return null;
			}
		}
		[Browsable(false)]
		public User SelectedUser {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as User;
				return null;
			}
		}

		/// <summary>
		/// Picks the reference date the same way as BuildContactList, then adds each event followed
		/// by its submissions sorted by author.
		/// </summary>
		private void BuildEvents() {
			this.Nodes.Clear();
			
			this.referenceDate = DateTime.MinValue;
			foreach(Submission submission in context.Session.GetSortedSubmissions(this.sortAscending)) {
				// The list can not be flat
				if (!submission.Visible && !this.showHiddenNodes) {
					break;
				}
				if (submission.Date.Begin > DateTime.Now) {
					this.referenceDate = submission.Date.Begin;
				}
				break;
			}

			foreach (Event evnt in context.Session.GetSortedEvents(this.sortAscending)) {
				this.InsertEvent(evnt);
				foreach (Submission submission in evnt.Submissions.SortByAuthor(true)) {
					InsertSubmission(submission);
				}
			}
		}

		/// <summary>
		/// Only the events tree has event nodes. Returns the existing node or creates one in sorted
		/// position, or returns null for a hidden event that is not shown.
		/// </summary>
		private TreeNode InsertEvent(Event evnt) {
			if (this.treeType != SubmissionTreeViewType.Events) {
				return null;
			}
			TreeNode eventNode = GetReverseNode(evnt);
			if (eventNode != null)
				return eventNode;

			// A hidden event still joins its month group, created with no node if needed, so
			// counts include it.
			if (!evnt.Visible && !this.showHiddenNodes) {
				DateTime date = evnt.Date.Begin;
				ContainerGroupAndNode yearGroupAndNode = GetReverseGroupAndNode(GetGroupId(null, date.Year));
				if (yearGroupAndNode == null) {
					yearGroupAndNode = new ContainerGroupAndNode(new PhotoContainerTree(
						new Gardatra.TimeRange(new DateTime(date.Year, 1, 1), new DateTime(date.Year, 12, 31)),
						null), null);
					AddReverseGroupAndNode(GetGroupId(null, date.Year), yearGroupAndNode);
				}
				ContainerGroupAndNode monthGroupAndNode = GetReverseGroupAndNode(GetGroupId(null, date)); 
				if (monthGroupAndNode == null) {
					IPhotoContainerGroup monthGroup;
					if (this.treeType == SubmissionTreeViewType.Events) {
						monthGroup = new EventGroup(new Gardatra.TimeRange(new DateTime(date.Year, date.Month, 1), new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month))), null);
					} else {
						monthGroup = new SubmissionGroup(new Gardatra.TimeRange(new DateTime(date.Year, date.Month, 1), new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month))), null); 
					}
					monthGroupAndNode = new ContainerGroupAndNode(monthGroup, null);
					AddReverseGroupAndNode(GetGroupId(null, date), monthGroupAndNode);
					((PhotoContainerTree) (yearGroupAndNode.Group)).Add(monthGroup);
				}
				EventGroup monthEventGroup = monthGroupAndNode.Group as EventGroup;
				if (monthEventGroup != null && !monthEventGroup.Contains(evnt)) {
					monthEventGroup.Add(evnt);
				}			
				return null;
			}
			TreeNodeCollection nodes = this.Nodes;
			if (this.organizeByCalendar) {
				nodes = InsertCalendarNode(evnt);
			}

			int afterNodeIndex;
			bool inserted = false;
			PhotoContainerComparer comparer = new PhotoContainerComparer();
			// Events are compared with PhotoContainerComparer. Meeting the same event object
			// returns its node instead of inserting a duplicate.
			for (afterNodeIndex = 0; afterNodeIndex < nodes.Count && !inserted; afterNodeIndex++) {
				if (nodes[afterNodeIndex].Tag is Event) {
					Event nodeEvent = (Event) (nodes[afterNodeIndex].Tag);
					int cmp = comparer.Compare(evnt, nodeEvent);
					if (this.sortAscending && cmp < 0) {
						inserted = true;
						afterNodeIndex--;
					} else if (!this.sortAscending && cmp > 0) {
						inserted = true;
						afterNodeIndex--;
					}
					else if (cmp == 0) {
						if (evnt == nodeEvent) {							
							return nodes[afterNodeIndex];
						}
					}
				}
				else if (nodes[afterNodeIndex].Tag is IPhotoContainerGroup) {
					IPhotoContainerGroup nodeGroup = nodes[afterNodeIndex].Tag as IPhotoContainerGroup;
					int cmp = DateTime.Compare(evnt.Date.Begin, nodeGroup.Date.Begin);
					if (this.sortAscending && cmp < 0) {
						inserted = true;
						--afterNodeIndex;
					} else if (!this.sortAscending && cmp >= 0) {
						inserted = true;
						--afterNodeIndex;
					} else if (cmp == 0) {
						return nodes[afterNodeIndex];
					}
				}
			}

			bool isLoaded = ((evnt.LoadState & LoadState.StateMask) == LoadState.Online);
			eventNode = CreateEventNode(evnt);
			if (inserted)
				nodes.Insert(afterNodeIndex, eventNode);
			else
				nodes.Add(eventNode);

			// The event is bold only when it is loaded and holds a loaded, unseen submission from
			// someone other than the current user.
			bool containsNewSubmissions = false;
			foreach (Submission submission in evnt.Submissions) {
				if ( !submission.Author.IsCurrentUser && ( ((submission.LoadState & LoadState.StateMask) == LoadState.Online) ) && !submission.Seen ) {
					containsNewSubmissions = true;
					break;
				}
			}
			containsNewSubmissions = containsNewSubmissions && isLoaded;
			eventNode.NodeFont = GetNodeFont(containsNewSubmissions);

			eventNode.Tag = evnt;
			// The not-visible colour is used only when hidden items are shown; otherwise colour
			// reflects the loaded state.
			if (this.showHiddenNodes && !evnt.Visible) {
				eventNode.ForeColor = Configuration.UIColors.TreeSubmissionNotVisible;
			} else if (!isLoaded) {
				eventNode.ForeColor = Configuration.UIColors.TreeSubmissionNotLoaded;
			} else {
				eventNode.ForeColor = Configuration.UIColors.TreeSubmissionLoaded;
			}
			AddReverseNode(evnt, eventNode);

			// Registers the event in its month group once and refreshes the calendar nodes above
			// it.
			if (this.organizeByCalendar) {
				EventGroup group = GetPhotoContainerGroup(evnt) as EventGroup;
				if (group != null && !group.Contains(evnt)) {
					group.Add(evnt);
				}
				UpdatePhotoContainerGroupStatus(evnt);
			}
			return eventNode;
		}

		/// <summary>
		/// Shares its cached format string with the submission labels of the contact and own-photo
		/// trees.
		/// </summary>
		private string GetEventNodeText(Event evnt) {
			if (this.perEventSubmissionMessage == null) {
				this.perEventSubmissionMessage = Messages.Message[ResSubmissionsTree.PerEventSubmission];
			}
			return string.Format(CultureInfo.CurrentUICulture, this.perEventSubmissionMessage, evnt.Date, evnt.Name);
		}

		/// <summary>
		/// A hidden event takes priority. A loaded event shows the error icon when the user's own
		/// submission in it is locally shared but its source files are unavailable.
		/// </summary>
		private int GetEventNodeImage(Event evnt) {
			if (!evnt.Visible) {
				return (int) TreeViewImageIndex.HiddenEvent;
			} else if ((((int) (evnt.LoadState)) & 255) == 2) {
				EditableSubmission userSubmission = evnt.Submissions[PhotoSharing.Data.Context.Current.Session.User] as EditableSubmission;
				if (userSubmission != null && userSubmission.IsLocallyShared && !userSubmission.SourceFilesAvailable) {
					return (int) TreeViewImageIndex.ErrorEvent;
				}
				return (int) TreeViewImageIndex.OnlineEvent;
			} else {
				return (int) TreeViewImageIndex.Event;
			}
		}

		/// <summary>
		/// Refreshes text and icon if changed. Colour is recomputed only when the loaded state
		/// flips, using the same ForeColor test as submissions. The bold rule is the same as in
		/// InsertEvent, and child submission nodes are refreshed when updateChildren is true.
		/// </summary>
		private void UpdateEventNodeStatus(TreeNode node, bool updateChildren) {
			if (node == null)
				return;
			Event evnt = (Event) node.Tag;
			string text = this.GetEventNodeText(evnt);
			if (node.Text != text) {
				node.Text = text;
			}
			int icon = this.GetEventNodeImage(evnt);
			if (node.ImageIndex != icon) {
				node.ImageIndex = icon;
				node.SelectedImageIndex = icon;
			}
			bool wasLoaded = (node.ForeColor == Configuration.UIColors.TreeSubmissionLoaded);
			bool isLoaded = ((evnt.LoadState & LoadState.StateMask) == LoadState.Online);
			if (wasLoaded != isLoaded) {
				if (this.showHiddenNodes && !evnt.Visible) {
					node.ForeColor = Configuration.UIColors.TreeSubmissionNotVisible;
				} else if (!isLoaded) {
					node.ForeColor = Configuration.UIColors.TreeSubmissionNotLoaded;
				} else {
					node.ForeColor = Configuration.UIColors.TreeSubmissionLoaded;
				}
			}
			bool bold = (node.NodeFont != this.Font);
			bool boldShown = false;
			foreach (Submission submission in evnt.Submissions) {
				if ( !submission.Author.IsCurrentUser && ( ((submission.LoadState & LoadState.StateMask) == LoadState.Online) ) && !submission.Seen ) {
					boldShown = true;
					break;
				}
			}
			boldShown = boldShown && isLoaded;
			if (bold != boldShown) {
				node.NodeFont = GetNodeFont(boldShown);
				UpdateParentNodeStatus(node.Parent);
			}
			if (updateChildren) {
				foreach (TreeNode submissionNode in node.Nodes) {
					this.UpdateSubmissionNodeStatus(submissionNode);
				}
			}
		}

		/// <summary>
		/// Dispatches on the node's tag. Year trees also pass the group test, so they are tested
		/// before months. Each update method calls back here when its own bold state changes,
		/// carrying the change toward the root.
		/// </summary>
		private void UpdateParentNodeStatus(TreeNode node) {
			if (node == null)
				return;
			IAuthor author = (node.Tag as IAuthor);
			PhotoContainerTree year = (node.Tag as PhotoContainerTree);
			IPhotoContainerGroup month = (node.Tag as IPhotoContainerGroup);
			Event evnt = (node.Tag as Event);

			if (author != null) {
				UpdateAuthorNodeStatus(node);
			} else if (year != null) {
				UpdateYearNodeStatus(node);
			} else if (month != null) {
				UpdateMonthNodeStatus(node);
			} else if (evnt != null) {
				UpdateEventNodeStatus(node, false);
			}
		}

		/// <summary>
		/// Applies the same text and icon rules that UpdateEventNodeStatus re-checks.
		/// </summary>
		private TreeNode CreateEventNode(Event evnt) {
			string text = GetEventNodeText(evnt);
			int icon = GetEventNodeImage(evnt);
			return new TreeNode(text, icon, icon);
		}

		[Browsable(false)]
		public Event SelectedEvent {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as Event;
				return null;
			}
		}
		[Browsable(false)]
		public IPhotoContainerGroup SelectedPhotoContainerGroup {
			get {
				if (this.SelectedNode != null)
					return this.SelectedNode.Tag as IPhotoContainerGroup;
				return null;
			}
		}

		/// <summary>
		/// Inserts the user's own submissions in sort order. The reference date is taken from the
		/// first shown submission dated after Now, which affects only submissions inserted after it
		/// is set.
		/// </summary>
		private void BuildMyPhotos() {
			this.Nodes.Clear();
			
			this.referenceDate = DateTime.MinValue;
			foreach(Submission submission in context.Session.ContactList.User.GetSortedSubmissions(this.sortAscending)) {
				if (this.referenceDate == DateTime.MinValue) {
					if (submission.Visible || this.showHiddenNodes) {
						if (submission.Date.Begin > DateTime.Now) {
							this.referenceDate = submission.Date.Begin;
						}
					}
				}
				InsertSubmission(submission);
			}
		}

		/// <summary>
		/// Double-clicking the selected leaf raises ItemDoubleClick. Any other double-click keeps
		/// the default behaviour.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e) {
			Point p = PointToClient(Control.MousePosition);
			TreeNode node = GetNodeAt(p);
			if (node != null && node == this.SelectedNode && node.Nodes.Count == 0)
				OnItemDoubleClick(new TreeViewEventArgs(node, TreeViewAction.ByMouse));
			else
				base.OnDoubleClick(e);
		}
		/// <summary>
		/// Raised for double-clicks on selected leaf nodes.
		/// </summary>
		public event TreeViewEventHandler ItemDoubleClick;
		private void OnItemDoubleClick(TreeViewEventArgs e) {
			if (this.ItemDoubleClick != null)
				this.ItemDoubleClick(this, e);
		}

		/// <summary>
		/// Uses the current cursor position rather than the event arguments to find the hovered
		/// node.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e) {
			Point p = PointToClient(Control.MousePosition);
			TreeNode node = GetNodeAt(p);
			
			UpdateToolTip(node);
			
			base.OnMouseMove(e);
		}
		/// <summary>
		/// With Shift held, each child and its direct children are collapsed too, so they reopen
		/// collapsed.
		/// </summary>
		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
			if ((int) Keys.Shift == (((int) Control.ModifierKeys) & (int) Keys.Shift)) {
				// Shift pressed
				foreach (TreeNode node in e.Node.Nodes) {
					CollapseAll(node);
				}
			}
			base.OnBeforeCollapse(e);
		}
		/// <summary>
		/// With Shift held, every descendant of the expanded node is expanded as well.
		/// </summary>
		protected override void OnAfterExpand(TreeViewEventArgs e) {
			if ((int) Keys.Shift == (((int) Control.ModifierKeys) & (int) Keys.Shift)) {
				// Shift pressed
				foreach (TreeNode node in e.Node.Nodes) {
					node.ExpandAll();
				}
			}
			base.OnAfterExpand(e);
		}

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Must be called before the handle is created for OnHandleCreated to restore saved view
		/// state and run a deferred rebuild.
		/// </summary>
		public void SetConfigured() {
			this.configured = true;
		}
	}
}
