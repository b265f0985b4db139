/*
 * Shows the current session's source requests as rows of a details list view, each row giving a
 * description, size, status, progress and date. The requests dictionary maps each SourceRequest to
 * its ListViewItem, and the add, update and remove paths all look rows up through it.
 * ProcessSourceRequestChanged and ProcessDownloadInfoChanged send outside notifications into those
 * paths. Build clears and reloads every row, and a one-second timer keeps refreshing rows while
 * any request is not yet downloaded. The clear, remove, edit and boost toolbar buttons are
 * recomputed by UpdateButtons after selection changes, clicks and row updates.
 */
namespace AlmeLor.Client.Controls.Pages {
	using System;
	using Gardatra;
	using Gardatra.Windows.Forms;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows.Forms;
	using Gardatra.Collections;
	using Gardatra.Configuration;
	using Gardatra.IO;
	using AlmeLor.Client.Controls;
	using AlmeLor.Configuration;
	using AlmeLor.PhotoSharing.Data;

	/// <summary>
	/// MyPage que mostra as requisições envolvidas.
	/// </summary>
	public class DownloadsPage : UserControl {

		// fields ----------------------------------------------------------------------
		private ListViewEx listDownloads;
		private ColumnHeader headerName;
		private ColumnHeader headerSize;
		private ColumnHeader headerStatus;
		private ColumnHeader headerProgress;
		private ToolBarEx toolBar;
		private AlphaImageList imageList;
		private ToolBarButton buttonRemove;
		private ToolBarButton buttonEdit;
		private ToolBarButton buttonClear;
		private System.ComponentModel.IContainer components;
		private BitmapMenuExtender bitmapMenuExtender;
		private ColumnHeader headerDate;
		private ToolBarButton buttonBoost;
		private Timer timer;
		private Gardatra.Windows.Forms.AlphaImageList hotImageList;
		/// <summary>
		/// Maps each shown SourceRequest to its ListViewItem. Its keys are what ClearCompleted,
		/// UpdateButtons and UpdateRequests walk, and its Count decides whether the timer runs.
		/// </summary>
		private IDictionary requests = new Hashtable();

		// constructors ----------------------------------------------------------------
		/// <summary>
		///   Constrói uma instância de tipo DownloadsPage.
		/// </summary>
		public DownloadsPage() {
			InitializeComponent();
			// Replaces the button and image sizes that InitializeComponent loaded from resources.
			this.toolBar.ButtonSize = Size.Empty;
			this.toolBar.ImageSize = new Size(32, 32);
			// The event is static, so it holds a reference to this page until Dispose detaches it.
			// Detaching with a new delegate works because delegates compare equal by target and
			// method.
			ImageFileAssociations.DefaultAssociationChanged += new EventHandler(ImageFileAssociations_DefaultAssociationChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				ImageFileAssociations.DefaultAssociationChanged -= new EventHandler(ImageFileAssociations_DefaultAssociationChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Monta os itens da página.
		/// </summary>
		public void Build() {
			// Clearing must come first, because AddRequest skips requests it already tracks, so
			// rows for requests that left the session would otherwise stay. Widths and buttons are
			// computed once the rows exist.
			ClearItems();
			LoadItems();
			UpdateHeaderSize();
			UpdateButtons();
		}

		///<summary>
		///  Indica quantos itens estão selecionados na página.
		///</summary>
		public int SelectedItemsCount {
			get {return this.listDownloads.SelectedItems.Count;}
		}

		/// <summary>
		/// Apaga os downloads que já foram completados.
		/// </summary>
		public void ClearCompleted() {
			// The keys are copied so the loop does not enumerate the dictionary itself while
			// requests are being removed.
			ArrayList keys = new ArrayList(this.requests.Keys);
			//Ativado o Begin e End update para evitar o unadjustment dos itens.
			this.listDownloads.BeginUpdate();
			try
			{
				foreach(SourceRequest request in keys){
					if (request.State == SourceRequestState.Completed) {
						request.Remove();
					}
				}
			}
			finally
			{
				this.listDownloads.EndUpdate();
			}
		}

		/// <summary>
		/// Apaga todos os itens selecionados.
		/// </summary>
		public void DeleteSelectedItems(){
			// Stays true only if every selected request is Downloaded. One unfinished request is
			// enough to require confirmation.
			bool deleteCompleted = true;
			foreach(ListViewItem i in listDownloads.SelectedItems){
				SourceRequest request = (SourceRequest)i.Tag;
				if (request.Downloaded == false){
					//Existe um item não concluído, e este não será deletado.
					deleteCompleted = false;
					break;
				}
			}
			// Nothing happens with an empty selection. Because of short-circuiting, the Yes/No
			// prompt appears only when some selected request is unfinished.
			if(this.SelectedItemsCount>0 && (deleteCompleted || MessageBox.Show(this, Messages.Message[ResDownloads.ClearCompletedMessage], Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)){
				this.listDownloads.BeginUpdate();
				try
				{
					foreach(ListViewItem i in listDownloads.SelectedItems){
						SourceRequest request = i.Tag as SourceRequest;
						if (request!=null) {
							request.Remove();
						}
					}
				}
				finally
				{
					this.listDownloads.EndUpdate();
				}
			}
		}

		/// <summary>
		///   Processa a alteração feita na informação de um download.
		/// </summary>
		public void ProcessDownloadInfoChanged(DownloadInfoEventArgs args) {
			//Se o tipo for de download, atualiza o request, caso contrário não faz nada.
			if (args.DownloadInfo.Type == TransferType.Download) {
				// The request is looked up by photo id, and the row is refreshed only when the
				// session still holds a request for that photo.
				SourceRequest request = Context.Current.Session.SourceRequests[args.DownloadInfo.Photo.PhotoId];
				if(request != null){
					UpdateRequest(request);
				}				
			}
		}

		/// <summary>
		///   Processa a alteração feita em uma requisição.
		/// </summary>
		public void ProcessSourceRequestChanged(SourceRequestEventArgs e) {
			// Any other action is ignored.
			switch (e.Action) {
				case ItemAction.Add:
					AddRequest(e.Request);
					break;
				case ItemAction.Remove:
					RemoveRequest(e.Request);
					break;
				case ItemAction.Update:
					UpdateRequest(e.Request);
					break;
			}
		}

		protected override void OnSizeChanged(EventArgs e) {
			UpdateHeaderSize();
			base.OnSizeChanged(e);
		}

		private void UpdateHeaderSize() {
			this.listDownloads.BeginUpdate();
			try {
				Rectangle clientBounds = this.listDownloads.ClientBounds;
				// Example: a client width of 504 gives total 500. Size, status and progress get 55
				// each and date gets 100, so name gets 500 - 265 - 1 = 234.
				int total = clientBounds.Width - 4;//Border
				int[] sizes = new int[] {
					0, //0, HeaderName will use the remain
					(int)(total * 0.11f), //1, HeaderSize
					(int)(total * 0.11f), //2, HeaderStatus
					(int)(total * 0.11f), //3, HeaderProgress
					(int)(total * 0.20f) //4, HeaderDate
				};
				sizes[0] = total - (sizes[1] + sizes[2] + sizes[3] + sizes[4]) - 1;
				// Widths are assigned by column index, so the array order must match the order of
				// Columns.AddRange in InitializeComponent.
				for (int i = 0; i < sizes.Length; i++)
					this.listDownloads.Columns[i].Width = sizes[i];
			}
			finally {
				this.listDownloads.EndUpdate();
			}
		}

		//Atualiza os botões da mesma forma que é atualizado na página de gerenciamento de SourceRequest.
		private void UpdateButtons() {
			//Inicialmente, desabilita os botões e deixa só aqueles que satisfazem a condição
			//para serem habilitados.
			this.buttonClear.Enabled = false;
			// Every button starts disabled and is re-enabled only if its own condition holds
			// below. With no rows, all of them stay disabled.
			this.buttonRemove.Enabled = false;
			this.buttonEdit.Enabled = false;
			this.buttonBoost.Enabled = false;

			//Se não existirem itens na ListView, nada é alterado no estado dos botões.
			if(this.requests.Count > 0){
				//Verifica se algum dos itens (concluídos) podem ser removidos.
				foreach(SourceRequest request in this.requests.Keys){
					// Clear is enabled as soon as any tracked request is in the Completed state.
					if(request.State == SourceRequestState.Completed){
						this.buttonClear.Enabled = true;
					}
				}
				//Verifica se algum dos itens está selecionado, caso sim eles podem ser removidos.
				if(this.listDownloads.SelectedItems.Count > 0){
					this.buttonRemove.Enabled = true;					
				}
				//Verifica se só existe um item selecionado, somente nesse caso o botão de edit vai estar habilitado.
				if(this.listDownloads.SelectedItems.Count == 1){
					// The direct cast relies on AddRequest always setting Tag to the request.
					SourceRequest request = (SourceRequest) this.listDownloads.SelectedItems[0].Tag;
					if ((request.State & SourceRequestState.Completed) != 0) {
						Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);
						if (photo!=null && photo.IsSourceAvailable) {
							this.buttonEdit.Enabled = true;
							string filePath = photo.SourceFilePath;
							// Edit ends up enabled only if a context menu could be built for the
							// source file. A null menu disables it again.
							FileAssociationContextMenu cm = AlmeLor.Client.Helpers.PhotoHelper.GetContextMenu(filePath, bitmapMenuExtender);
							this.buttonEdit.DropDownMenu = cm;
							this.buttonEdit.Enabled = (cm != null);
						}
					}

					// Boost applies only to a single selected request whose Completed bit is not
					// set.
					if ((request.State & SourceRequestState.Completed) == 0) {
						this.buttonBoost.Enabled = true;
					}
				}
				// Runs only when rows exist, so the Edit text keeps its last value when the list
				// becomes empty.
				UpdateEditButtonText();
			}
		}

		//Atualiza o texto do botão Edit.
		private void UpdateEditButtonText(){
			FileAssociation association = null;
			if(this.listDownloads.SelectedItems.Count == 1){
				SourceRequest request = (SourceRequest) this.listDownloads.SelectedItems[0].Tag;
				if (request != null) {
					Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);
					if (photo != null && photo.IsSourceAvailable) {
						FileAssociationCollection fac = ImageFileAssociations.FromFile(photo.SourceFilePath);
						if (fac != null)
							association = fac.DefaultAssociation;
					}
				}
			}
			// Uses the file's default association name, shortened to Constants.MaxImageVerbLength,
			// when exactly one selected request has an available source file. Otherwise it uses
			// the name of ImageFileAssociations.Default.
			this.buttonEdit.Text = association!=null ? LightweightShell.GetShortenedString(association.Name, Constants.MaxImageVerbLength) : ImageFileAssociations.Default.Name;
		}

		//Carrega os itens da sessão atual.
		private void LoadItems() {
			// Returns early when there is no context or no session, leaving the list as ClearItems
			// left it.
			if (Context.Current == null || Context.Current.SessionState == SessionState.NoSession) // On shutdown
				return;

			//Retira o Update da listView até que seja finalizado o carregamento "manual".
			this.listDownloads.BeginUpdate();
			try {
				//Carrega os items no DownloadsPage.
				foreach (SourceRequest request in Context.Current.Session.SourceRequests) {
					AddRequest(request);
				}
				// The timer runs only when at least one row was loaded.
				this.timer.Enabled = (this.requests.Count != 0);
			}
			finally {
				this.listDownloads.EndUpdate();
			}
		}

		private void ClearItems() {
			this.listDownloads.BeginUpdate();
			try {
				this.listDownloads.Items.Clear();
				requests.Clear();
			}
			finally {
				this.listDownloads.EndUpdate();
			}
		}

		private void AddRequest(SourceRequest request){
			if (!this.requests.Contains(request)) {
				// Items in the list are dropped before the first tracked row is inserted, so no
				// untagged item is left for the Tag casts in the ordering loop below.
				if (requests.Count == 0) { //empty message
					this.listDownloads.Items.Clear();
				}
				ListViewItem item;
				Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);
				string text;
				if (photo!=null) {
					// Formats the resource pattern with the current UI culture, using the
					// submission's begin date, submission name, author display name and photo
					// date. A request without a photo gets the not-applicable text instead.
					text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResDownloads.Description], 
						photo.Submission.Date.Begin, photo.Submission.Name, photo.Author.DisplayName, photo.Date);
				}else{
					text = Messages.Message[ResDownloads.SizeNotApplicable];
				}
				int index;
				//Calcula o index da posição que deve ser inserido o item na ordem
				//do Collection de requests.
				for (index = 0; index < this.listDownloads.Items.Count; index++) {
					// Rows are kept in descending CompareTo order. Example: with rows A, B, C, a
					// request that compares above B but not above A stops at index 1 and goes
					// between A and B.
					SourceRequest sr = (SourceRequest) this.listDownloads.Items[index].Tag;
					if (request.CompareTo(sr) > 0) {
						break;
					}
				}
				item = this.listDownloads.Items.Insert(index, text);
				item.Tag = request;
				//Add the request in the requests collection
				this.requests.Add(request, item);
				// Four empty sub-items create columns 1 to 4, which UpdateRequest then fills by
				// index.
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
			}
			// Runs for requests that were already tracked too, so adding the same request again
			// just refreshes its row.
			UpdateRequest(request);
			this.timer.Enabled = requests.Count > 0;
		}

		private void UpdateRequest(SourceRequest request){
			// Item is null for an untracked request. The move and the row text are then skipped,
			// but the download search still runs.
			ListViewItem item = this.requests[request] as ListViewItem;
			//updates the position on the listview.
			//calcula o index do item que poderá sofrer mudanças.
			int newIndex = 0;
			// Counts the rows, other than this request's own row, that should come before it, so
			// the result is directly comparable with item.Index. Example: for rows X, R, Y where R
			// compares at most X but above Y, X is counted, R is skipped and the loop stops at Y,
			// so newIndex is 1 and R stays put.
			for (int index = 0; index < this.listDownloads.Items.Count; index++) {
				SourceRequest sr = this.listDownloads.Items[index].Tag as SourceRequest;
				if (sr != request) {
					if (request.CompareTo(sr) > 0) {
						break;
					}
					newIndex++;
				}
			}
			if (item != null && newIndex != item.Index) {
				item.Remove();
				this.listDownloads.Items.Insert(newIndex, item);
			}
			//Processo de update na linha.
			DownloadInfoCollection downloads = Context.Current.Session.Downloads;
			DownloadInfo downloadInfo = null;
			// The first Download-type entry for the same photo marks the request as actively
			// loading.
			foreach(DownloadInfo d in downloads){
				if(d.Type == TransferType.Download && d.Photo.PhotoId == request.PhotoId){
					downloadInfo = d;
					break;
				}
			}
			Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);
			if (item != null) {
				Progress progress = Progress.Empty;
				if (downloadInfo!=null) {
					progress = downloadInfo.Progress;
				}else if (request.Downloaded && photo!=null && photo.IsSourceAvailable) {
					// A finished file with no active transfer is shown as its on-disk size out of
					// itself, which is 100 percent.
					int fileSize = (int)File.GetCompressedFileSize(photo.SourceFilePath);
					progress = new Progress(fileSize, fileSize);
				}
				// Size and progress read not applicable when there is no progress. Status is
				// loading while a transfer exists, waiting until Downloaded, and completed after
				// that.
				item.SubItems[1].Text = progress == Progress.Empty ? Messages.Message[ResDownloads.SizeNotApplicable] : LightweightShell.FormatByteSize(progress.Total);
				item.SubItems[2].Text = downloadInfo != null ? Messages.Message[ResDownloads.StateLoading] : !request.Downloaded ? Messages.Message[ResDownloads.StateWaiting] : Messages.Message[ResDownloads.StateCompleted];
				item.SubItems[3].Text = progress == Progress.Empty ? Messages.Message[ResDownloads.SizeNotApplicable] : string.Format(CultureInfo.CurrentUICulture, "{0:p0} ({1})", progress.CurrentProgress, LightweightShell.FormatByteSize(progress.Current));
				item.SubItems[4].Text = request.Date.ToString("G", CultureInfo.CurrentUICulture);
				// This runs for every row refresh, so each timer tick recomputes the buttons once
				// per tracked request.
				UpdateButtons();
			}
		}

		private void RemoveRequest(SourceRequest request){
			// The Hashtable indexer returns null for a missing key, so an unknown request leaves
			// the list unchanged.
			ListViewItem item = (ListViewItem) this.requests[request];
			if (item!=null) {
				this.requests.Remove(request);
				this.listDownloads.Items.Remove(item);
			}
			// Stops the timer when the last row goes. AddRequest and LoadItems start it again.
			this.timer.Enabled = requests.Count > 0;
		}

		// methods --------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DownloadsPage));
			this.listDownloads = new Gardatra.Windows.Forms.ListViewEx();
			this.headerName = new System.Windows.Forms.ColumnHeader();
			this.headerSize = new System.Windows.Forms.ColumnHeader();
			this.headerStatus = new System.Windows.Forms.ColumnHeader();
			this.headerProgress = new System.Windows.Forms.ColumnHeader();
			this.headerDate = new System.Windows.Forms.ColumnHeader();
			this.toolBar = new Gardatra.Windows.Forms.ToolBarEx();
			this.buttonEdit = new System.Windows.Forms.ToolBarButton();
			this.buttonRemove = new System.Windows.Forms.ToolBarButton();
			this.buttonClear = new System.Windows.Forms.ToolBarButton();
			this.buttonBoost = new System.Windows.Forms.ToolBarButton();
			this.hotImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.imageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// listDownloads
			// 
			this.listDownloads.AccessibleDescription = resources.GetString("listDownloads.AccessibleDescription");
			this.listDownloads.AccessibleName = resources.GetString("listDownloads.AccessibleName");
			this.listDownloads.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listDownloads.Alignment")));
			this.listDownloads.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listDownloads.Anchor")));
			this.listDownloads.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listDownloads.BackgroundImage")));
			this.listDownloads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.headerName,
																							this.headerSize,
																							this.headerStatus,
																							this.headerProgress,
																							this.headerDate});
			this.listDownloads.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listDownloads.Dock")));
			this.listDownloads.EmptyMessage = resources.GetString("listDownloads.EmptyMessage");
			this.listDownloads.Enabled = ((bool)(resources.GetObject("listDownloads.Enabled")));
			this.listDownloads.Font = ((System.Drawing.Font)(resources.GetObject("listDownloads.Font")));
			this.listDownloads.FullRowSelect = true;
			this.listDownloads.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listDownloads.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listDownloads.ImeMode")));
			this.listDownloads.LabelWrap = ((bool)(resources.GetObject("listDownloads.LabelWrap")));
			this.listDownloads.Location = ((System.Drawing.Point)(resources.GetObject("listDownloads.Location")));
			this.listDownloads.Name = "listDownloads";
			this.listDownloads.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listDownloads.RightToLeft")));
			this.listDownloads.Size = ((System.Drawing.Size)(resources.GetObject("listDownloads.Size")));
			this.listDownloads.TabIndex = ((int)(resources.GetObject("listDownloads.TabIndex")));
			this.listDownloads.Text = resources.GetString("listDownloads.Text");
			this.listDownloads.View = System.Windows.Forms.View.Details;
			this.listDownloads.Visible = ((bool)(resources.GetObject("listDownloads.Visible")));
			this.listDownloads.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listDownloads_KeyDown);
			this.listDownloads.SelectedIndexChanged += new System.EventHandler(this.listDownloads_SelectedIndexChanged);
			// 
			// headerName
			// 
			this.headerName.Text = resources.GetString("headerName.Text");
			this.headerName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerName.TextAlign")));
			this.headerName.Width = ((int)(resources.GetObject("headerName.Width")));
			// 
			// headerSize
			// 
			this.headerSize.Text = resources.GetString("headerSize.Text");
			this.headerSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerSize.TextAlign")));
			this.headerSize.Width = ((int)(resources.GetObject("headerSize.Width")));
			// 
			// headerStatus
			// 
			this.headerStatus.Text = resources.GetString("headerStatus.Text");
			this.headerStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerStatus.TextAlign")));
			this.headerStatus.Width = ((int)(resources.GetObject("headerStatus.Width")));
			// 
			// headerProgress
			// 
			this.headerProgress.Text = resources.GetString("headerProgress.Text");
			this.headerProgress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerProgress.TextAlign")));
			this.headerProgress.Width = ((int)(resources.GetObject("headerProgress.Width")));
			// 
			// headerDate
			// 
			this.headerDate.Text = resources.GetString("headerDate.Text");
			this.headerDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerDate.TextAlign")));
			this.headerDate.Width = ((int)(resources.GetObject("headerDate.Width")));
			// 
			// toolBar
			// 
			this.toolBar.AccessibleDescription = resources.GetString("toolBar.AccessibleDescription");
			this.toolBar.AccessibleName = resources.GetString("toolBar.AccessibleName");
			this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar.Anchor")));
			this.toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar.Appearance")));
			this.toolBar.AutoSize = ((bool)(resources.GetObject("toolBar.AutoSize")));
			this.toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar.BackgroundImage")));
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.buttonEdit,
																					   this.buttonRemove,
																					   this.buttonClear,
																					   this.buttonBoost});
			this.toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar.ButtonSize")));
			this.toolBar.Divider = false;
			this.toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar.Dock")));
			this.toolBar.DropDownArrows = ((bool)(resources.GetObject("toolBar.DropDownArrows")));
			this.toolBar.Enabled = ((bool)(resources.GetObject("toolBar.Enabled")));
			this.toolBar.Font = ((System.Drawing.Font)(resources.GetObject("toolBar.Font")));
			this.toolBar.HotImageList = this.hotImageList;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar.ImeMode")));
			this.toolBar.Location = ((System.Drawing.Point)(resources.GetObject("toolBar.Location")));
			this.toolBar.Name = "toolBar";
			this.toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar.RightToLeft")));
			this.toolBar.ShowToolTips = ((bool)(resources.GetObject("toolBar.ShowToolTips")));
			this.toolBar.Size = ((System.Drawing.Size)(resources.GetObject("toolBar.Size")));
			this.toolBar.TabIndex = ((int)(resources.GetObject("toolBar.TabIndex")));
			this.toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar.TextAlign")));
			this.toolBar.Visible = ((bool)(resources.GetObject("toolBar.Visible")));
			this.toolBar.Wrappable = ((bool)(resources.GetObject("toolBar.Wrappable")));
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Enabled = ((bool)(resources.GetObject("buttonEdit.Enabled")));
			this.buttonEdit.ImageIndex = ((int)(resources.GetObject("buttonEdit.ImageIndex")));
			this.buttonEdit.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.buttonEdit.Text = resources.GetString("buttonEdit.Text");
			this.buttonEdit.ToolTipText = resources.GetString("buttonEdit.ToolTipText");
			this.buttonEdit.Visible = ((bool)(resources.GetObject("buttonEdit.Visible")));
			// 
			// buttonRemove
			// 
			this.buttonRemove.Enabled = ((bool)(resources.GetObject("buttonRemove.Enabled")));
			this.buttonRemove.ImageIndex = ((int)(resources.GetObject("buttonRemove.ImageIndex")));
			this.buttonRemove.Text = resources.GetString("buttonRemove.Text");
			this.buttonRemove.ToolTipText = resources.GetString("buttonRemove.ToolTipText");
			this.buttonRemove.Visible = ((bool)(resources.GetObject("buttonRemove.Visible")));
			// 
			// buttonClear
			// 
			this.buttonClear.Enabled = ((bool)(resources.GetObject("buttonClear.Enabled")));
			this.buttonClear.ImageIndex = ((int)(resources.GetObject("buttonClear.ImageIndex")));
			this.buttonClear.Text = resources.GetString("buttonClear.Text");
			this.buttonClear.ToolTipText = resources.GetString("buttonClear.ToolTipText");
			this.buttonClear.Visible = ((bool)(resources.GetObject("buttonClear.Visible")));
			// 
			// buttonBoost
			// 
			this.buttonBoost.Enabled = ((bool)(resources.GetObject("buttonBoost.Enabled")));
			this.buttonBoost.ImageIndex = ((int)(resources.GetObject("buttonBoost.ImageIndex")));
			this.buttonBoost.Text = resources.GetString("buttonBoost.Text");
			this.buttonBoost.ToolTipText = resources.GetString("buttonBoost.ToolTipText");
			this.buttonBoost.Visible = ((bool)(resources.GetObject("buttonBoost.Visible")));
			// 
			// hotImageList
			// 
			this.hotImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("hotImageList.ImageStream")));
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// DownloadsPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.listDownloads);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DownloadsPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Edit opens the selected completed request's source file with its default association.
		/// Every click ends by recomputing the buttons.
		/// </summary>
		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			if (e.Button == buttonClear) {
				ClearCompleted();
			}else if (e.Button == buttonEdit && this.listDownloads.SelectedItems.Count == 1) {
				SourceRequest request = (SourceRequest) this.listDownloads.SelectedItems[0].Tag;
				if ((request != null) && ((request.State & SourceRequestState.Completed) != 0)) {
					Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);
					if (photo!=null && photo.IsSourceAvailable) {
						string filePath = photo.SourceFilePath;
						FileAssociationCollection fac = ImageFileAssociations.FromFile(filePath);
						if (fac != null)
							fac.ExecuteDefault(filePath);
					}
				}
			}else if (e.Button == buttonRemove) {
				DeleteSelectedItems();
			}else if (e.Button == buttonBoost) {
				BoostSelectedItem();
			}
			UpdateButtons();
		}

		/// <summary>
		/// Asks the photo to be fetched again, passing the request's ForPrinting flag. This only
		/// happens for one selected request without the Completed bit.
		/// </summary>
		private void BoostSelectedItem() {
			if (this.listDownloads.SelectedItems.Count == 1) {
				SourceRequest request = (SourceRequest) this.listDownloads.SelectedItems[0].Tag;
				if ((request != null) && ((request.State & SourceRequestState.Completed) == 0)) {
					Photo photo = Context.Current.Session.GetPhoto(request.PhotoId);
					if (photo != null)
						photo.Need(request.ForPrinting);
				}
			}
		}

		private void listDownloads_SelectedIndexChanged(object sender, System.EventArgs e) {
			UpdateButtons();
		}

		private void ImageFileAssociations_DefaultAssociationChanged(object sender, EventArgs e) {
			UpdateEditButtonText();
		}

		private void listDownloads_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+A selects every row, and the key is marked handled.
			if (e.Control && e.KeyCode == Keys.A) { //SELECT ALL
				for (int i = 0; i < this.listDownloads.Items.Count; i++)
					this.listDownloads.Items[i].Selected = true;
				e.Handled = true;
			}
		}

		private void timer_Tick(object sender, EventArgs e) {
			// Once nothing is left to download, or the session is gone, the timer turns itself
			// off.
			if (UpdateRequests() == false) {
				this.timer.Enabled = false;
			}
		}

		/// <summary>
		/// Refreshes every tracked row on each call and returns true while any request is not yet
		/// Downloaded. UpdateRequest does not change the dictionary, so enumerating its keys here
		/// stays valid.
		/// </summary>
		private bool UpdateRequests() {
			if (Context.Current == null || Context.Current.SessionState == SessionState.NoSession)
				return false;
			bool needUpdate = false;
			foreach (SourceRequest request in this.requests.Keys) {
				if (!request.Downloaded) {
					needUpdate = true;
				}
				UpdateRequest(request);
			}
			return needUpdate;
		}
	}
}
