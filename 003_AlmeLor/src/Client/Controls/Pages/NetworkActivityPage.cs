/*
 * Shows the session's downloads and uploads in two lists, each grouped as a header row per
 * submission followed by one row per person sending or receiving it. Build fills both lists from
 * Context.Current.Session. ProcessDownloadInfoChanged and ProcessUploadInfoChanged then apply
 * single inserted or deleted entries, and both paths go through AddDownloadInfo or AddUploadInfo
 * so the row layout stays the same. The downloads and uploads fields index submission entries by
 * id, and each entry tracks its people and their ListViewItems, which the removal paths delete
 * from the lists. While the page is visible, a one-second timer rewrites each person row's text
 * from that person's current entry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Net;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using Gardatra.Windows.Forms;
using AlmeLor.Remoting;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.Pages
{
	public class NetworkActivityPage : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ColumnHeader photoColumnHeader;
		private System.Windows.Forms.ColumnHeader sentByColumnHeader;
		private System.Windows.Forms.ColumnHeader progressColumnHeader;
		private System.Windows.Forms.ColumnHeader sizeColumnHeader;
		private Gardatra.Windows.Forms.ListViewEx downloadList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel downloadPanel;
		private System.Windows.Forms.Panel uploadPanel;
		private System.Windows.Forms.Label label2;
		private Gardatra.Windows.Forms.ListViewEx uploadList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		
		public NetworkActivityPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.downloadList = new Gardatra.Windows.Forms.ListViewEx();
			this.photoColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.sentByColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.progressColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.sizeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.downloadPanel = new System.Windows.Forms.Panel();
			this.uploadPanel = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.uploadList = new Gardatra.Windows.Forms.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.downloadPanel.SuspendLayout();
			this.uploadPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// downloadList
			// 
			this.downloadList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.downloadList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.photoColumnHeader,
																							this.sentByColumnHeader,
																							this.progressColumnHeader,
																							this.sizeColumnHeader});
			this.downloadList.EmptyMessage = "(no downloads)";
			this.downloadList.Location = new System.Drawing.Point(8, 40);
			this.downloadList.Name = "downloadList";
			this.downloadList.Size = new System.Drawing.Size(616, 152);
			this.downloadList.TabIndex = 0;
			this.downloadList.View = System.Windows.Forms.View.Details;
			// 
			// photoColumnHeader
			// 
			this.photoColumnHeader.Text = "Photo";
			this.photoColumnHeader.Width = 205;
			// 
			// sentByColumnHeader
			// 
			this.sentByColumnHeader.Text = "Sent by";
			this.sentByColumnHeader.Width = 84;
			// 
			// progressColumnHeader
			// 
			this.progressColumnHeader.Text = "Progress";
			this.progressColumnHeader.Width = 158;
			// 
			// sizeColumnHeader
			// 
			this.sizeColumnHeader.Text = "Size";
			this.sizeColumnHeader.Width = 69;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 2;
			this.label1.Text = "Downloads";
			// 
			// downloadPanel
			// 
			this.downloadPanel.Controls.Add(this.label1);
			this.downloadPanel.Controls.Add(this.downloadList);
			this.downloadPanel.Location = new System.Drawing.Point(0, 24);
			this.downloadPanel.Name = "downloadPanel";
			this.downloadPanel.Size = new System.Drawing.Size(640, 200);
			this.downloadPanel.TabIndex = 4;
			// 
			// uploadPanel
			// 
			this.uploadPanel.Controls.Add(this.label2);
			this.uploadPanel.Controls.Add(this.uploadList);
			this.uploadPanel.Location = new System.Drawing.Point(0, 240);
			this.uploadPanel.Name = "uploadPanel";
			this.uploadPanel.Size = new System.Drawing.Size(640, 200);
			this.uploadPanel.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Uploads";
			// 
			// uploadList
			// 
			this.uploadList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.uploadList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader1,
																						 this.columnHeader2,
																						 this.columnHeader3,
																						 this.columnHeader4});
			this.uploadList.EmptyMessage = "(no uploads)";
			this.uploadList.Location = new System.Drawing.Point(8, 40);
			this.uploadList.Name = "uploadList";
			this.uploadList.Size = new System.Drawing.Size(616, 152);
			this.uploadList.TabIndex = 0;
			this.uploadList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Photo";
			this.columnHeader1.Width = 205;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Sent to";
			this.columnHeader2.Width = 84;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Progress";
			this.columnHeader3.Width = 158;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Size";
			this.columnHeader4.Width = 69;
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// NetworkActivityPage
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.uploadPanel);
			this.Controls.Add(this.downloadPanel);
			this.Name = "NetworkActivityPage";
			this.Size = new System.Drawing.Size(656, 456);
			this.downloadPanel.ResumeLayout(false);
			this.uploadPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs timer_Tick every 1000 ms; OnVisibleChanged enables it only while the page is shown.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Owns the timer, so Dispose releasing this container also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Submission entries for the download list, looked up by submission id through IIded.Id;
		/// each entry's Item is its header row in downloadList.
		/// </summary>
		private IdedList downloads = new IdedList();
		/// <summary>
		/// Same as downloads, for the upload list.
		/// </summary>
		private IdedList uploads = new IdedList();

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Ties the refresh timer to visibility so rows are rewritten only while the page is
			// shown.
			timer.Enabled = base.Visible;
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			SuspendLayout();
			try{
				int topMultihomeost = 20;
				int middleMultihomeost = 20;
				int bottomMultihomeost = 20;
				// Splits what remains after the three 20-pixel gaps evenly between the panels,
				// with integer division: a height of 456 gives (456 - 60) / 2 = 198 for each.
				int height = (Height - topMultihomeost - middleMultihomeost - bottomMultihomeost) / 2;
				downloadPanel.Height = height;
				downloadPanel.Width = Width;
				uploadPanel.Height = height;
				// The download panel keeps its designer Top, so with Top 24 and height 198 its
				// Bottom is 222 and the upload panel starts at 242.
				uploadPanel.Top = downloadPanel.Bottom + middleMultihomeost;
				uploadPanel.Width = Width;
			}finally{
				ResumeLayout();
			}
			base.OnSizeChanged (e);
		}
			
		/// <summary>
		/// Clears each index and its rows before refilling, so a repeated call does not duplicate
		/// entries; BeginUpdate and EndUpdate sit in try/finally so redraw is held off during the
		/// refill and is restored even if adding throws.
		/// </summary>
		public void Build()
		{
			downloadList.BeginUpdate();
	
			try{
				downloads.Clear();
				downloadList.Items.Clear();
		
				foreach (DownloadInfo info in Context.Current.Session.Downloads)
				{
					AddDownloadInfo(info);
				}
			}finally{
				downloadList.EndUpdate();
			}
				
			uploadList.BeginUpdate();

			try{
				uploads.Clear();
				uploadList.Items.Clear();
			
				foreach (UploadInfo info in Context.Current.Session.Uploads)
				{
					AddUploadInfo(info);
				}
			}finally{
				uploadList.EndUpdate();
			}
		}

		/// <summary>
		/// Negative sizes show as N/A, so -1 becomes "N/A" and 2048 becomes "2048"; the number is
		/// printed without units.
		/// </summary>
		private static string GetSizeString(int size)
		{
			if (size >= 0){
				return size.ToString();
			}else{
				return "N/A";
			}
		}

		public void ProcessDownloadInfoChanged(DownloadInfoEventArgs e)
		{
			// Only Inserted and Deleted actions are handled; any other action leaves the list as
			// it is.
			if (e.Action == ItemAction.Inserted)
			{
				DownloadInfo info = e.DownloadInfo;

				AddDownloadInfo(info);
			}else if (e.Action == ItemAction.Deleted){
				DownloadInfo info = e.DownloadInfo;

				// A deleted entry whose submission is not indexed is ignored.
				SubmissionDownloadInfo submissionInfo = (SubmissionDownloadInfo)downloads[info.Submission.SubmissionId];

				if (submissionInfo != null){
					// A true result means that person left. The header row goes too once no
					// person remains for the submission.
					if (submissionInfo.RemoveInfo(info)){
						if (submissionInfo.Servants.Count > 0){
							return;
						}
						submissionInfo.Item.Remove();
						downloads.Remove(submissionInfo);		
					}else{
						// When the person still has entries left, RemoveInfo returns false and
						// their row is rewritten from the entry CurrentInfo now picks.
						ServantDownloadInfo servantInfo = GetServantDownloadInfo(info);
						servantInfo.UpdateItem();
					}
				}				
			}
		}

		private static string GetDescription(DownloadInfo info)
		{
			if (info.Photo != null){
				// Shows the ordinal of the photo being loaded: with CompletedCount 2 and
				// PhotoCount 10 the count reads (3/10). An entry without a photo is described as a
				// thumbnail load.
				return string.Format("Loading {0} {1} ({2}/{3})", info.Submission.Name, info.PhotoIndex, info.CompletedCount + 1, info.Submission.PhotoCount);
			}else{
				return string.Format("Loading {0} thumbnails", info.Submission.Name);
			}
		}

		private static string GetDescription(UploadInfo info)
		{
			if (info.Photo != null){
				// Unlike the download text, this shows PhotoIndex itself over PhotoCount, with no
				// completed count.
				return string.Format("Uploading {0} {1}/{2}", info.Submission.Name, info.PhotoIndex, info.Submission.PhotoCount);
			}else{
				return string.Format("Uploading {0} thumbnails", info.Submission.Name);
			}
		}

		/// <summary>
		/// Groups the download entries of one submission by person; it is kept in the downloads
		/// index under its submission id and owns the header row in Item.
		/// </summary>
		private class SubmissionDownloadInfo : IIded
		{
			private Guid submissionId;
			private ListViewItem item;
			/// <summary>
			/// servants gives lookup by person id and orderedServants keeps insertion order; both
			/// change together, and new row positions are computed from the ordered count.
			/// </summary>
			private IdedList servants = new IdedList();
			private ArrayList orderedServants = new ArrayList();
			
			public SubmissionDownloadInfo(DownloadInfo info)
			{
				submissionId = info.Submission.SubmissionId;

				// The first entry creates the first person, so Servants[0] exists right after
				// construction, which AddDownloadInfo relies on.
				AddInfo(info);
			}

			public ListViewItem Item
			{
				get
				{
					return item;
				}
				set
				{
					item = value;
				}
			}

			public System.Guid SubmissionId
			{
				get
				{
					return submissionId;
				}
			}

			Guid IIded.Id
			{
				get
				{
					return SubmissionId;
				}
			}

			public ArrayList Servants
			{
				get
				{
					return orderedServants;
				}
			}

			public void AddInfo(DownloadInfo info)
			{
				// A repeated person id adds the entry to that existing person instead of creating
				// a second one.
				ServantDownloadInfo servantInfo = (ServantDownloadInfo)servants[info.ServantId];

				if (servantInfo == null){
					servantInfo = new ServantDownloadInfo(info);
					servants.Add(servantInfo);
					orderedServants.Add(servantInfo);
				}else{
					servantInfo.AddInfo(info);
				}
			}

			/// <summary>
			/// Returns true only when the person's last entry was removed, in which case the person
			/// leaves both collections and their row leaves the list; Item must already be set by
			/// then.
			/// </summary>
			public bool RemoveInfo(DownloadInfo info)
			{
				ServantDownloadInfo servantInfo = (ServantDownloadInfo)servants[info.ServantId];

				if (servantInfo != null){
					servantInfo.RemoveInfo(info);

					if (servantInfo.IsEmpty){
						servants.Remove(servantInfo);
						orderedServants.Remove(servantInfo);

						servantInfo.Item.Remove();
						return true;
					}
				}

				return false;
			}

			public ServantDownloadInfo GetServantDownloadInfo(Guid servantId)
			{
				return (ServantDownloadInfo)servants[servantId];
			}

			public void UpdateItem()
			{
			}
		}

		/// <summary>
		/// Holds one person's current download entries for a submission, plus that person's row in
		/// Item.
		/// </summary>
		private class ServantDownloadInfo : IIded
		{
			private Guid userId;
			private ListViewItem item;
			private ArrayList infos = new ArrayList();
			
			public ServantDownloadInfo(DownloadInfo info)
			{
				userId = info.ServantId;
				
				infos.Add(info);
			}

			public ListViewItem Item
			{
				get
				{
					return item;
				}
				set
				{
					item = value;
				}
			}

			public System.Guid UserId
			{
				get
				{
					return userId;
				}
			}

			Guid IIded.Id
			{
				get
				{
					return UserId;
				}
			}

			public bool IsEmpty
			{
				get
				{
					return infos.Count == 0;
				}
			}

			public DownloadInfo CurrentInfo
			{
				get
				{
					foreach (DownloadInfo info in infos){
						// Prefers the first entry with a known total size (Total >= 0), falling
						// back to the first entry; with no entries infos[0] throws, so at least
						// one is needed.
						if (info.Progress.Total >= 0){
							return info;
						}
					}

					return (DownloadInfo)infos[0];
				}
			}

			public void RemoveInfo(DownloadInfo info)
			{
				// Removes one matching entry by Equals; an entry that is not present is ignored.
				infos.Remove(info);
			}

			public void AddInfo(DownloadInfo info)
			{
				infos.Add(info);
			}

			public void UpdateItem()
			{
				// Rewrites only the description column; the size column is set in AddDownloadInfo
				// and not refreshed here.
				item.Text = NetworkActivityPage.GetDescription(CurrentInfo);
			}
		}

		/// <summary>
		/// Upload counterpart of SubmissionDownloadInfo, with the same two-collection bookkeeping
		/// and the same RemoveInfo result.
		/// </summary>
		private class SubmissionUploadInfo : IIded
		{
			private Guid submissionId;
			private ListViewItem item;
			private IdedList servants = new IdedList();
			private ArrayList orderedServants = new ArrayList();
			
			public SubmissionUploadInfo(UploadInfo info)
			{
				submissionId = info.Submission.SubmissionId;

				AddInfo(info);
			}

			public ListViewItem Item
			{
				get
				{
					return item;
				}
				set
				{
					item = value;
				}
			}

			public System.Guid SubmissionId
			{
				get
				{
					return submissionId;
				}
			}

			Guid IIded.Id
			{
				get
				{
					return SubmissionId;
				}
			}

			public ArrayList Servants
			{
				get
				{
					return orderedServants;
				}
			}

			public void AddInfo(UploadInfo info)
			{
				ServantUploadInfo servantInfo = (ServantUploadInfo)servants[info.ServantId];

				if (servantInfo == null){
					servantInfo = new ServantUploadInfo(info);
					servants.Add(servantInfo);
					orderedServants.Add(servantInfo);
				}else{
					servantInfo.AddInfo(info);
				}
			}

			public bool RemoveInfo(UploadInfo info)
			{
				ServantUploadInfo servantInfo = (ServantUploadInfo)servants[info.ServantId];

				if (servantInfo != null){
					servantInfo.RemoveInfo(info);

					if (servantInfo.IsEmpty){
						servants.Remove(servantInfo);
						orderedServants.Remove(servantInfo);

						servantInfo.Item.Remove();
						return true;
					}
				}

				return false;
			}

			public void UpdateItem()
			{
			}

			public ServantUploadInfo GetServantUploadInfo(Guid servantId)
			{
				return (ServantUploadInfo)servants[servantId];
			}
		}

		private class ServantUploadInfo : IIded
		{
			private Guid userId;
			private ListViewItem item;
			private ArrayList infos = new ArrayList();
			
			public ServantUploadInfo(UploadInfo info)
			{
				userId = info.ServantId;
				
				infos.Add(info);
			}

			public ListViewItem Item
			{
				get
				{
					return item;
				}
				set
				{
					item = value;
				}
			}

			public System.Guid UserId
			{
				get
				{
					return userId;
				}
			}

			Guid IIded.Id
			{
				get
				{
					return UserId;
				}
			}

			public bool IsEmpty
			{
				get
				{
					return infos.Count == 0;
				}
			}

			public UploadInfo CurrentInfo
			{
				get
				{
					// Always the oldest remaining entry; there is no known-size preference as on
					// the download side.
					return (UploadInfo)infos[0];
				}
			}

			public void RemoveInfo(UploadInfo info)
			{
				infos.Remove(info);
			}

			public void AddInfo(UploadInfo info)
			{
				infos.Add(info);
			}

			public void UpdateItem()
			{
				item.Text = NetworkActivityPage.GetDescription(CurrentInfo);
			}
		}

		/// <summary>
		/// A new submission gets a header row appended at the end of the list, and its first
		/// person's row is inserted right below it at item.Index + 1 with description, person name,
		/// blank progress and size.
		/// </summary>
		private void AddDownloadInfo(DownloadInfo info)
		{
			SubmissionDownloadInfo submissionInfo = (SubmissionDownloadInfo)downloads[info.Submission.SubmissionId];

			if (submissionInfo == null){
				submissionInfo = new SubmissionDownloadInfo(info);

				downloads.Add(submissionInfo);

				ListViewItem item = new ListViewItem(new string[]{info.Submission.Name, "", "", ""});
				submissionInfo.Item = item;				
				downloadList.Items.Add(item);

				ServantDownloadInfo servantInfo = (ServantDownloadInfo)submissionInfo.Servants[0];

				ListViewItem item2 = new ListViewItem(new string[]{GetDescription(servantInfo.CurrentInfo), servantInfo.CurrentInfo.ServantName, "", GetSizeString(servantInfo.CurrentInfo.Progress.Total)});
				servantInfo.Item = item2;

				downloadList.Items.Insert(item.Index + 1, item2);

				return;
			}
					
			// When AddInfo creates a new person, that person has no row yet, so one is inserted
			// after the submission's last person row.
			submissionInfo.AddInfo(info);

			ServantDownloadInfo servantInfo2 = submissionInfo.GetServantDownloadInfo(info.ServantId);

			if (servantInfo2.Item == null){
				servantInfo2.Item = new ListViewItem(new string[]{"", servantInfo2.CurrentInfo.ServantName, "", ""});
				// With the header at index 4 and this person the second, Servants.Count is 2 and
				// the row goes to index 6, right after the first person's row at 5.
				downloadList.Items.Insert(submissionInfo.Item.Index + submissionInfo.Servants.Count, servantInfo2.Item);
			}

			// Runs for new and existing people alike, since an added entry can change what
			// CurrentInfo picks and therefore the text and size shown.
			servantInfo2.Item.Text = GetDescription(servantInfo2.CurrentInfo);
			servantInfo2.Item.SubItems[3].Text = GetSizeString(servantInfo2.CurrentInfo.Progress.Total);
		}

		private SubmissionDownloadInfo GetSubmissionDownloadInfo(DownloadInfo info)
		{
			return (SubmissionDownloadInfo)downloads[info.Submission.SubmissionId];
		}

		/// <summary>
		/// Returns null when the submission is not indexed, or when the person is not found under
		/// it.
		/// </summary>
		private ServantDownloadInfo GetServantDownloadInfo(DownloadInfo info)
		{
			SubmissionDownloadInfo submissionInfo = GetSubmissionDownloadInfo(info);

			if (submissionInfo == null){
				return null;
			}else{
				return submissionInfo.GetServantDownloadInfo(info.ServantId);
			}
		}

		/// <summary>
		/// Same flow as ProcessDownloadInfoChanged, applied to the upload index and list.
		/// </summary>
		public void ProcessUploadInfoChanged(UploadInfoEventArgs e)
		{
			if (e.Action == ItemAction.Inserted)
			{
				UploadInfo info = e.UploadInfo;

				AddUploadInfo(info);
			}else if (e.Action == ItemAction.Deleted){
				UploadInfo info = e.UploadInfo;

				SubmissionUploadInfo submissionInfo = (SubmissionUploadInfo)uploads[info.Submission.SubmissionId];

				if (submissionInfo != null){
					if (submissionInfo.RemoveInfo(info)){
						if (submissionInfo.Servants.Count > 0){
							return;
						}
						submissionInfo.Item.Remove();
						uploads.Remove(submissionInfo);		
					}else{
						ServantUploadInfo servantInfo = GetServantUploadInfo(info);
						servantInfo.UpdateItem();
					}
				}				
			}
		}

		private SubmissionUploadInfo GetSubmissionUploadInfo(UploadInfo info)
		{
			return (SubmissionUploadInfo)uploads[info.Submission.SubmissionId];
		}

		private ServantUploadInfo GetServantUploadInfo(UploadInfo info)
		{
			SubmissionUploadInfo submissionInfo = GetSubmissionUploadInfo(info);

			if (submissionInfo == null){
				return null;
			}else{
				return submissionInfo.GetServantUploadInfo(info.ServantId);
			}
		}

		private void AddUploadInfo(UploadInfo info)
		{
			SubmissionUploadInfo submissionInfo = (SubmissionUploadInfo)uploads[info.Submission.SubmissionId];

			if (submissionInfo == null){
				submissionInfo = new SubmissionUploadInfo(info);

				uploads.Add(submissionInfo);

				ListViewItem item = new ListViewItem(new string[]{info.Submission.Name, "", "", ""});
				submissionInfo.Item = item;				
				uploadList.Items.Add(item);

				ServantUploadInfo servantInfo = (ServantUploadInfo)submissionInfo.Servants[0];

				// Upload rows leave the size column blank, and AddUploadInfo never fills it later.
				ListViewItem item2 = new ListViewItem(new string[]{GetDescription(servantInfo.CurrentInfo), servantInfo.CurrentInfo.ServantName, "", ""});
				servantInfo.Item = item2;

				uploadList.Items.Insert(item.Index + 1, item2);

				return;
			}
					
			submissionInfo.AddInfo(info);

			ServantUploadInfo servantInfo2 = submissionInfo.GetServantUploadInfo(info.ServantId);

			if (servantInfo2.Item == null){
				servantInfo2.Item = new ListViewItem(new string[]{"", servantInfo2.CurrentInfo.ServantName, "", ""});
				uploadList.Items.Insert(submissionInfo.Item.Index + submissionInfo.Servants.Count, servantInfo2.Item);
			}

			servantInfo2.Item.Text = GetDescription(servantInfo2.CurrentInfo);
		}

		/// <summary>
		/// Each list's refresh sits between BeginUpdate and an EndUpdate in finally, so the list
		/// redraws once per tick and redraw resumes even if an UpdateItem throws.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			downloadList.BeginUpdate();
			
			try{
				foreach (SubmissionDownloadInfo info in downloads)
				{
					info.UpdateItem();

					foreach (ServantDownloadInfo info2 in info.Servants)
					{
						info2.UpdateItem();
					}
				}
			}finally{
				downloadList.EndUpdate();
			}

      		uploadList.BeginUpdate();
			
			try{
				foreach (SubmissionUploadInfo info in uploads)
				{
					info.UpdateItem();

					foreach (ServantUploadInfo info2 in info.Servants)
					{
						info2.UpdateItem();
					}
				}
			}finally{
				uploadList.EndUpdate();
			}
      	}
	}
}
