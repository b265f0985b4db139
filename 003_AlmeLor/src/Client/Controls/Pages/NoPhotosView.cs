/*
 * Fills a centered link label with a message for an author who has no photos to show. For the
 * current user, it says whether none exist or they are hidden, and adds a share link that runs
 * SubmissionHelper.AddPhotos. For anyone else, it names the author and shows no link. UpdateLink
 * works only while the panel is visible; becoming visible and setting Author both re-run it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Helpers;
using System.Globalization;

namespace AlmeLor.Client.Controls.Pages
{
	public class NoPhotosView : System.Windows.Forms.Panel
	{
		private Gardatra.Windows.Forms.AlignedLinkLabel link;
		/// <summary>
		/// The author shown; when null it is filled from the session's current user the next time
		/// UpdateLink runs while visible.
		/// </summary>
		private IAuthor author;

		private System.ComponentModel.Container components = null;

		public NoPhotosView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			UpdateLink();
		}

		private void UpdateLink()
		{
			if (Visible){
				Context context = Context.Current;

				// No context, or a closed session, clears the text and the link.
				if (context != null && context.SessionState != SessionState.Closed)
				{
					if (author == null){
						author = context.Session.ContactList.User;
					}
					
					string s;
					string linkString;

					if (author.IsCurrentUser){
						if (author.Submissions.Count == 0){
							s = Messages.Message[ResNoPhotos.NoPhotos];
						}else{
							s = Messages.Message[ResNoPhotos.HiddenPhotos];
						}

						linkString = Messages.Message[ResNoPhotos.Share];

						link.Text = string.Format(CultureInfo.CurrentUICulture, "{0}\n\n{1}", s, linkString);
						// Links only the trailing share text: a 10-character message, two newlines
						// and a 5-character link text give length 17, so LinkArea starts at 12
						// with length 5.
						link.LinkArea = new LinkArea(link.Text.Length - linkString.Length, linkString.Length);
					}else{
						if (author.Submissions.Count == 0){
							link.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResNoPhotos.NoPhotosContact], author.DisplayName);
						}else{
							link.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResNoPhotos.HiddenPhotosContact], author.DisplayName);
						}
						// Other authors' messages are plain text with no clickable part.
						link.LinkArea = UIHelper.EmptyLinkArea;
					}
				}else{
					link.Text = String.Empty;

					link.LinkArea = UIHelper.EmptyLinkArea;
				}
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible){
				UpdateLink();
			}
			base.OnVisibleChanged (e);
		}

		public IAuthor Author
		{
			get
			{
				return author;
			}
			set
			{
				author = value;
				UpdateLink();
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.link = new Gardatra.Windows.Forms.AlignedLinkLabel();
			this.SuspendLayout();
			// 
			// link
			// 
			this.link.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.link.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.link.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.link.Location = new System.Drawing.Point(17, 17);
			this.link.Name = "link";
			this.link.Size = new System.Drawing.Size(160, 136);
			this.link.TabIndex = 1;
			this.link.TabStop = true;
			this.link.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.link.UseMnemonic = false;
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// NoPhotosView
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.link);
			this.Size = new System.Drawing.Size(176, 152);
			this.ResumeLayout(false);
		}
		#endregion

		private void link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			SubmissionHelper.AddPhotos();

			link.LinkVisited = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) {
				if (components != null) 
				{
					components.Dispose();
				}
				author = null;
			}
			base.Dispose( disposing );
		}


	}
}
