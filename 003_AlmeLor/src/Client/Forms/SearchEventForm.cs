/*
 * Searches the current session's events by name and lists the matches with their begin date and
 * sorted author names. Search first checks that the text is not blank and the session is not
 * offline. It then normalizes the query and each event name the same way and keeps events whose
 * name contains every space-separated word. Activating a row raises SearchResult with that row's
 * Event, and clicking a column header re-sorts the list through ListViewItemComparer. The window's
 * normal-state bounds are tracked while it moves and resizes, restored from Settings in Show and
 * saved back when it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Security;

using Gardatra;
using Gardatra.Data;
using Gardatra.Net;
using Gardatra.Threading;
using Gardatra.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;

using AlmeLor.Client.Controls;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Summary description for SearchEventForm.
	/// </summary>
	public class SearchEventForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textSearch;
		private System.Windows.Forms.Button buttonSearch;

		private System.ComponentModel.IContainer components;
		private ListViewEx listResults;
		private System.Windows.Forms.ColumnHeader headerName;
		private System.Windows.Forms.ColumnHeader headerDate;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelResults;
		private System.Windows.Forms.Label labelSearch;
		private SmallHeaderControl header;
		private FormValidator validator;
		private CustomValidator wordsValidator;
		private CustomValidator stateValidator;
		private System.Windows.Forms.ColumnHeader headerAuthors;

		/// <summary>
		/// Starts at column 0, ascending; SortColumn flips the direction when the same column is
		/// clicked again.
		/// </summary>
		private int sortColumn;
		private bool sortAscending = true;

		private Font underlineFont;
		/// <summary>
		/// Captured only while WindowState is Normal; OnClosed saves it only once it is no longer
		/// empty.
		/// </summary>
		private Rectangle normalSizeBounds;

		/// <summary>
		/// Key under which Settings stores and restores this window's placement.
		/// </summary>
		public static readonly Guid WindowId = new Guid("{3A5A0E48-B3BE-4083-A9AE-1757F4D4E348}");

		public SearchEventForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Underlined copy of the list font, used to draw result names as links; Dispose
			// releases it.
			underlineFont = new Font(
				listResults.Font.FontFamily,
				listResults.Font.SizeInPoints,
				listResults.Font.Style | FontStyle.Underline
				);

			Clear();
			UpdateHeaderSize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
				if (underlineFont != null)
				{
					underlineFont.Dispose();
					underlineFont = null;
				}
			}
			base.Dispose( disposing );
		}

		public new void Show()
		{
			bool state = true;

			normalSizeBounds = Bounds;
			// GetWindow fills normalSizeBounds by ref. The stored rectangle is applied only when
			// it was found and ValidateRectangle accepts it; otherwise the designer start position
			// stays.
			if (Settings.Handler.GetWindow(WindowId, ref normalSizeBounds, ref state) && LightweightShell.ValidateRectangle(normalSizeBounds))
			{
				StartPosition = FormStartPosition.Manual;
				Bounds = normalSizeBounds;
			}

			UpdateHeaderSize();
			base.Show();
		}

		public void Clear()
		{
			listResults.BeginUpdate();
			try
			{
				listResults.Items.Clear();
				// The placeholder row has no Tag, so activating it raises no SearchResult.
				listResults.Items.Add(Messages.Message[ResSearchEvent.NoResult]);
			}
			finally	{ listResults.EndUpdate(); }
		}

		public void Search()
		{
			// Stays true when validation fails or nothing matches; in both cases the list ends up
			// holding only the placeholder, via Clear.
			bool empty = true;
			Context context = Context.Current;

			// Nothing is listed unless validation passes; the handlers below reject blank text and
			// an offline session.
			if (validator.Validate())
			{
				listResults.BeginUpdate();
				try
				{
					listResults.Items.Clear();

					// The session returns the events already sorted, with the direction taken from
					// the SortEventsAscending setting, and rows are added in that order.
					AlmeLor.PhotoSharing.Data.Collections.SortedEventCollection events = context.Session.GetSortedEvents(Settings.Handler.GetBoolValue("SortEventsAscending"));

					// The query and each event name get the same lowercasing and Simplify options,
					// so the containment test compares like with like.
					string search = StringUtility.Simplify(textSearch.Text.Trim().ToLower(CultureInfo.CurrentUICulture), SimplifyOptions.FormC | SimplifyOptions.StripMarks);

					// Splits on single spaces: "a  b" gives "a", "", "b". The empty word matches
					// every name, because IndexOf("") returns 0.
					string[] words = search.Split(' ');

					foreach (Event evnt in events)
					{
						bool match = true;

						foreach (string word in words)
						{
							// Word order is ignored, and the loop stops at the first word that is
							// missing. For example, "par fin" matches "Final Party".
							match = StringUtility.Simplify(evnt.Name.ToLower(CultureInfo.CurrentUICulture), SimplifyOptions.FormC | SimplifyOptions.StripMarks).IndexOf(word) >= 0;
							if (!match)
							{
								break;
							}
						}

						if (match)
						{
							empty = false;

							ListViewItem item = listResults.Items.Add(evnt.Name);
							// Without this, the Font and ForeColor set on subitem 0 below would be
							// overridden by the item style.
							item.UseItemStyleForSubItems = false;
							item.Tag = evnt;
							item.SubItems.Add(evnt.Date.Begin.ToString("d", CultureInfo.CurrentUICulture));
							// One entry per submission, so an author with several submissions
							// appears several times.
							string[] authors = new string[evnt.Submissions.Count];
							int i = 0;
							foreach (Submission submission in evnt.Submissions)
							{
								authors[i++] = submission.Author.DisplayName;
							}
							Array.Sort(authors);
							item.SubItems.Add(String.Join(Messages.Message[ResList.Separator], authors));
							item.SubItems[0].Font = underlineFont;
							item.SubItems[0].ForeColor = ControlColor.Link;
						}
					}
				}
				finally { listResults.EndUpdate(); }
			}

			if (empty)
			{
				Clear();
			}

			UpdateHeaderSize();
		}

		//
		// Events
		//

		public event SearchResultEventHandler SearchResult;

		protected override void OnMove(EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				// Minimized or maximized bounds are never recorded, so the saved placement is the
				// restorable one.
				normalSizeBounds = Bounds;
			}
			base.OnMove(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			UpdateHeaderSize();
			if (WindowState == FormWindowState.Normal)
			{
				normalSizeBounds = Bounds;
			}
			base.OnSizeChanged(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			// Stays empty only if no bounds were ever captured, and then nothing is written.
			if (normalSizeBounds != Rectangle.Empty)
			{
				Settings.Handler.SetWindow(WindowId, normalSizeBounds, false);
			}
			base.OnClosed (e);
		}

		protected override void OnHelpRequested(HelpEventArgs e)
		{
			ShowHelp();
			// Marks the request handled after opening the help URL.
			e.Handled = true;
			base.OnHelpRequested (e);
		}

		#region Private Methods

		private void UpdateHeaderSize()
		{
			listResults.BeginUpdate();
			try
			{
				//leave some margin to avoid scrollbar
				int width = listResults.ClientBounds.Width - 4;
				// Example: a client width of 404 gives width 400, 80 and 100 for the second and
				// third columns, and 400 - 180 - 1 = 219 for the first column.
				int eventWidth = (int)(width * 0.20f);
				int dateWidth = (int)(width * 0.25f);
				int[] w = new int[] { width - (eventWidth + dateWidth) - 1, eventWidth, dateWidth };
				for (int i = 0; i < w.Length; i++)
				{
					listResults.Columns[i].Width = w[i];
				}
			}
			finally { listResults.EndUpdate(); }
		}

		private void Browse()
		{
			if (listResults.SelectedItems.Count == 1)
			{
				Event evnt = listResults.SelectedItems[0].Tag as Event;
				if (evnt != null)
				{
					OnSearchResult(new SearchResultEventArgs(evnt));
				}
				// Recolors the activated row like a visited link, even when its Tag held no Event.
				listResults.SelectedItems[0].SubItems[0].ForeColor = Color.Purple;
			}
		}

		private void SortColumn(int column)
		{
			if (column == sortColumn)
			{
				sortAscending = !sortAscending;
			}
			else
			{
				sortColumn = column;
				sortAscending = true;
			}
			// Assigning a new comparer makes the ListView re-sort its items.
			listResults.ListViewItemSorter = new ListViewItemComparer(sortColumn, sortAscending);
		}

		private void ShowHelp()
		{
			try
			{
				// Any failure to launch the browser is caught, so a help request never raises an
				// error out of the form.
				Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl());
			}
			catch
			{
			}
		}

		#endregion

		#region event handlers

		private void OnSearchResult(SearchResultEventArgs e)
		{
			if (SearchResult != null)
			{
				SearchResult(this, e);
			}
		}

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		private void listResults_ItemActivate(object sender, System.EventArgs e)
		{
			Browse();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void listResults_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SortColumn(e.Column);
		}

		private void stateValidator_Validating(object sender, ValidationEventArgs e)
		{
			//event are published only online
			e.IsValid = Context.Current.SessionState != SessionState.Offline;
		}

		private void wordsValidator_Validating(object sender, ValidationEventArgs e)
		{
			// Text made only of whitespace fails.
			e.IsValid = textSearch.Text.Trim().Length != 0;
		}

		#endregion

		#region Designer Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchEventForm));
			this.textSearch = new System.Windows.Forms.TextBox();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.listResults = new ListViewEx();
			this.headerName = new System.Windows.Forms.ColumnHeader();
			this.headerDate = new System.Windows.Forms.ColumnHeader();
			this.headerAuthors = new System.Windows.Forms.ColumnHeader();
			this.labelResults = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelSearch = new System.Windows.Forms.Label();
			this.header = new AlmeLor.Client.Controls.SmallHeaderControl();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.wordsValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.stateValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wordsValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// textSearch
			// 
			this.textSearch.AccessibleDescription = resources.GetString("textSearch.AccessibleDescription");
			this.textSearch.AccessibleName = resources.GetString("textSearch.AccessibleName");
			this.textSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSearch.Anchor")));
			this.textSearch.AutoSize = ((bool)(resources.GetObject("textSearch.AutoSize")));
			this.textSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSearch.BackgroundImage")));
			this.textSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSearch.Dock")));
			this.textSearch.Enabled = ((bool)(resources.GetObject("textSearch.Enabled")));
			this.textSearch.Font = ((System.Drawing.Font)(resources.GetObject("textSearch.Font")));
			this.textSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSearch.ImeMode")));
			this.textSearch.Location = ((System.Drawing.Point)(resources.GetObject("textSearch.Location")));
			this.textSearch.MaxLength = ((int)(resources.GetObject("textSearch.MaxLength")));
			this.textSearch.Multiline = ((bool)(resources.GetObject("textSearch.Multiline")));
			this.textSearch.Name = "textSearch";
			this.textSearch.PasswordChar = ((char)(resources.GetObject("textSearch.PasswordChar")));
			this.textSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSearch.RightToLeft")));
			this.textSearch.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSearch.ScrollBars")));
			this.textSearch.Size = ((System.Drawing.Size)(resources.GetObject("textSearch.Size")));
			this.textSearch.TabIndex = ((int)(resources.GetObject("textSearch.TabIndex")));
			this.textSearch.Text = resources.GetString("textSearch.Text");
			this.textSearch.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSearch.TextAlign")));
			this.textSearch.Visible = ((bool)(resources.GetObject("textSearch.Visible")));
			this.textSearch.WordWrap = ((bool)(resources.GetObject("textSearch.WordWrap")));
			// 
			// buttonSearch
			// 
			this.buttonSearch.AccessibleDescription = resources.GetString("buttonSearch.AccessibleDescription");
			this.buttonSearch.AccessibleName = resources.GetString("buttonSearch.AccessibleName");
			this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSearch.Anchor")));
			this.buttonSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSearch.BackgroundImage")));
			this.buttonSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSearch.Dock")));
			this.buttonSearch.Enabled = ((bool)(resources.GetObject("buttonSearch.Enabled")));
			this.buttonSearch.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSearch.FlatStyle")));
			this.buttonSearch.Font = ((System.Drawing.Font)(resources.GetObject("buttonSearch.Font")));
			this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
			this.buttonSearch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSearch.ImageAlign")));
			this.buttonSearch.ImageIndex = ((int)(resources.GetObject("buttonSearch.ImageIndex")));
			this.buttonSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSearch.ImeMode")));
			this.buttonSearch.Location = ((System.Drawing.Point)(resources.GetObject("buttonSearch.Location")));
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSearch.RightToLeft")));
			this.buttonSearch.Size = ((System.Drawing.Size)(resources.GetObject("buttonSearch.Size")));
			this.buttonSearch.TabIndex = ((int)(resources.GetObject("buttonSearch.TabIndex")));
			this.buttonSearch.Text = resources.GetString("buttonSearch.Text");
			this.buttonSearch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSearch.TextAlign")));
			this.buttonSearch.Visible = ((bool)(resources.GetObject("buttonSearch.Visible")));
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// listResults
			// 
			this.listResults.AccessibleDescription = resources.GetString("listResults.AccessibleDescription");
			this.listResults.AccessibleName = resources.GetString("listResults.AccessibleName");
			this.listResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listResults.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listResults.Alignment")));
			this.listResults.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listResults.Anchor")));
			this.listResults.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listResults.BackgroundImage")));
			this.listResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.headerName,
																								   this.headerDate,
																								   this.headerAuthors});
			this.listResults.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listResults.Dock")));
			this.listResults.EmptyMessage = resources.GetString("listResults.EmptyMessage");
			this.listResults.Enabled = ((bool)(resources.GetObject("listResults.Enabled")));
			this.listResults.Font = ((System.Drawing.Font)(resources.GetObject("listResults.Font")));
			this.listResults.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listResults.ImeMode")));
			this.listResults.LabelWrap = ((bool)(resources.GetObject("listResults.LabelWrap")));
			this.listResults.Location = ((System.Drawing.Point)(resources.GetObject("listResults.Location")));
			this.listResults.MultiSelect = false;
			this.listResults.Name = "listResults";
			this.listResults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listResults.RightToLeft")));
			this.listResults.Size = ((System.Drawing.Size)(resources.GetObject("listResults.Size")));
			this.listResults.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listResults.TabIndex = ((int)(resources.GetObject("listResults.TabIndex")));
			this.listResults.Text = resources.GetString("listResults.Text");
			this.listResults.View = System.Windows.Forms.View.Details;
			this.listResults.Visible = ((bool)(resources.GetObject("listResults.Visible")));
			this.listResults.ItemActivate += new System.EventHandler(this.listResults_ItemActivate);
			this.listResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listResults_ColumnClick);
			// 
			// headerName
			// 
			this.headerName.Text = resources.GetString("headerName.Text");
			this.headerName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerName.TextAlign")));
			this.headerName.Width = ((int)(resources.GetObject("headerName.Width")));
			// 
			// headerDate
			// 
			this.headerDate.Text = resources.GetString("headerDate.Text");
			this.headerDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerDate.TextAlign")));
			this.headerDate.Width = ((int)(resources.GetObject("headerDate.Width")));
			// 
			// headerAuthors
			// 
			this.headerAuthors.Text = resources.GetString("headerAuthors.Text");
			this.headerAuthors.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerAuthors.TextAlign")));
			this.headerAuthors.Width = ((int)(resources.GetObject("headerAuthors.Width")));
			// 
			// labelResults
			// 
			this.labelResults.AccessibleDescription = resources.GetString("labelResults.AccessibleDescription");
			this.labelResults.AccessibleName = resources.GetString("labelResults.AccessibleName");
			this.labelResults.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelResults.Anchor")));
			this.labelResults.AutoSize = ((bool)(resources.GetObject("labelResults.AutoSize")));
			this.labelResults.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelResults.Dock")));
			this.labelResults.Enabled = ((bool)(resources.GetObject("labelResults.Enabled")));
			this.labelResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelResults.Font = ((System.Drawing.Font)(resources.GetObject("labelResults.Font")));
			this.labelResults.Image = ((System.Drawing.Image)(resources.GetObject("labelResults.Image")));
			this.labelResults.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelResults.ImageAlign")));
			this.labelResults.ImageIndex = ((int)(resources.GetObject("labelResults.ImageIndex")));
			this.labelResults.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelResults.ImeMode")));
			this.labelResults.Location = ((System.Drawing.Point)(resources.GetObject("labelResults.Location")));
			this.labelResults.Name = "labelResults";
			this.labelResults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelResults.RightToLeft")));
			this.labelResults.Size = ((System.Drawing.Size)(resources.GetObject("labelResults.Size")));
			this.labelResults.TabIndex = ((int)(resources.GetObject("labelResults.TabIndex")));
			this.labelResults.Text = resources.GetString("labelResults.Text");
			this.labelResults.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelResults.TextAlign")));
			this.labelResults.UseMnemonic = false;
			this.labelResults.Visible = ((bool)(resources.GetObject("labelResults.Visible")));
			// 
			// buttonClose
			// 
			this.buttonClose.AccessibleDescription = resources.GetString("buttonClose.AccessibleDescription");
			this.buttonClose.AccessibleName = resources.GetString("buttonClose.AccessibleName");
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonClose.Anchor")));
			this.buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.BackgroundImage")));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonClose.Dock")));
			this.buttonClose.Enabled = ((bool)(resources.GetObject("buttonClose.Enabled")));
			this.buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonClose.FlatStyle")));
			this.buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("buttonClose.Font")));
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonClose.ImageAlign")));
			this.buttonClose.ImageIndex = ((int)(resources.GetObject("buttonClose.ImageIndex")));
			this.buttonClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonClose.ImeMode")));
			this.buttonClose.Location = ((System.Drawing.Point)(resources.GetObject("buttonClose.Location")));
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonClose.RightToLeft")));
			this.buttonClose.Size = ((System.Drawing.Size)(resources.GetObject("buttonClose.Size")));
			this.buttonClose.TabIndex = ((int)(resources.GetObject("buttonClose.TabIndex")));
			this.buttonClose.Text = resources.GetString("buttonClose.Text");
			this.buttonClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonClose.TextAlign")));
			this.buttonClose.Visible = ((bool)(resources.GetObject("buttonClose.Visible")));
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelSearch
			// 
			this.labelSearch.AccessibleDescription = resources.GetString("labelSearch.AccessibleDescription");
			this.labelSearch.AccessibleName = resources.GetString("labelSearch.AccessibleName");
			this.labelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSearch.Anchor")));
			this.labelSearch.AutoSize = ((bool)(resources.GetObject("labelSearch.AutoSize")));
			this.labelSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSearch.Dock")));
			this.labelSearch.Enabled = ((bool)(resources.GetObject("labelSearch.Enabled")));
			this.labelSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSearch.Font = ((System.Drawing.Font)(resources.GetObject("labelSearch.Font")));
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSearch.ImageAlign")));
			this.labelSearch.ImageIndex = ((int)(resources.GetObject("labelSearch.ImageIndex")));
			this.labelSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSearch.ImeMode")));
			this.labelSearch.Location = ((System.Drawing.Point)(resources.GetObject("labelSearch.Location")));
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSearch.RightToLeft")));
			this.labelSearch.Size = ((System.Drawing.Size)(resources.GetObject("labelSearch.Size")));
			this.labelSearch.TabIndex = ((int)(resources.GetObject("labelSearch.TabIndex")));
			this.labelSearch.Text = resources.GetString("labelSearch.Text");
			this.labelSearch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSearch.TextAlign")));
			this.labelSearch.UseMnemonic = false;
			this.labelSearch.Visible = ((bool)(resources.GetObject("labelSearch.Visible")));
			// 
			// header
			// 
			this.header.AccessibleDescription = resources.GetString("header.AccessibleDescription");
			this.header.AccessibleName = resources.GetString("header.AccessibleName");
			this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("header.Anchor")));
			this.header.AutoScroll = ((bool)(resources.GetObject("header.AutoScroll")));
			this.header.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("header.AutoScrollMargin")));
			this.header.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("header.AutoScrollMinSize")));
			this.header.BackColor = System.Drawing.SystemColors.Control;
			this.header.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("header.BackgroundImage")));
			this.header.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("header.Dock")));
			this.header.Enabled = ((bool)(resources.GetObject("header.Enabled")));
			this.header.Font = ((System.Drawing.Font)(resources.GetObject("header.Font")));
			this.header.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("header.ImeMode")));
			this.header.Location = ((System.Drawing.Point)(resources.GetObject("header.Location")));
			this.header.Name = "header";
			this.header.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("header.RightToLeft")));
			this.header.Size = ((System.Drawing.Size)(resources.GetObject("header.Size")));
			this.header.TabIndex = ((int)(resources.GetObject("header.TabIndex")));
			this.header.Title = resources.GetString("header.Title");
			this.header.Visible = ((bool)(resources.GetObject("header.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// wordsValidator
			// 
			this.wordsValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.wordsValidator.ControlToValidate = this.textSearch;
			this.wordsValidator.Text = resources.GetString("wordsValidator.Text");
			this.wordsValidator.Title = resources.GetString("wordsValidator.Title");
			this.wordsValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.wordsValidator_Validating);
			// 
			// stateValidator
			// 
			this.stateValidator.Alignment = System.Drawing.ContentAlignment.BottomRight;
			this.stateValidator.ControlToValidate = this.buttonSearch;
			this.stateValidator.Text = resources.GetString("stateValidator.Text");
			this.stateValidator.Title = resources.GetString("stateValidator.Title");
			this.stateValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.stateValidator_Validating);
			// 
			// SearchEventForm
			// 
			this.AcceptButton = this.buttonSearch;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.header);
			this.Controls.Add(this.labelSearch);
			this.Controls.Add(this.labelResults);
			this.Controls.Add(this.textSearch);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.listResults);
			this.Controls.Add(this.buttonSearch);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SearchEventForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wordsValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region helper classes

		/// <summary>
		/// Compares two rows by the text of one column of their tagged Events, case-insensitively
		/// in the current UI culture, and negates the result for descending order.
		/// </summary>
		private class ListViewItemComparer : System.Collections.IComparer 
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
				Event a = ((ListViewItem)x).Tag as Event;
				Event b = ((ListViewItem)y).Tag as Event;

				int compare = String.Compare(GetProperty(a), GetProperty(b), true, CultureInfo.CurrentUICulture);

				if (asc)
				{
					return compare;
				}
				else
				{
					return -compare;
				}
			}

			private string GetProperty(Event evnt)
			{
				switch (col)
				{
					case 0:
						return evnt.Name;
					case 1:
						// A fixed-width year-month-day string makes a plain string comparison
						// order the dates chronologically.
						return evnt.Date.Begin.ToString("yyyyMMdd", CultureInfo.CurrentUICulture);
					// Every column index other than 0 and 1 sorts by the author list, built the
					// same way Search builds it.
					default:
						string[] authors = new string[evnt.Submissions.Count];
						int i = 0;
						foreach (Submission submission in evnt.Submissions)
						{
							authors[i++] = submission.Author.DisplayName;
						}
						Array.Sort(authors);
						return String.Join(Messages.Message[ResList.Separator], authors);
				}
			}
		}

		#endregion
	}
}
