/*
 * Tip box that tells the user the session state and offers a link to act on it. UpdateState reads
 * the state from Context.Current, sets the link caption and hides the control for states it has no
 * message for. OnPaint draws the border, optional image and state text from that same stored
 * state, and a link click calls the SessionHelper action for it. Message strings are fetched once
 * and cached by identifier.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using Microsoft.Win32;
using Gardatra.Windows.Forms;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls
{
	public class ConnectionInfoTip : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.LinkLabel connectLink;
		private Image image;
		/// <summary>
		/// Only UpdateState changes this, so painting and clicks follow the session as of the last
		/// call.
		/// </summary>
		private SessionState state;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Cache indexed by the ResConnectionTip value, so each identifier used must cast to 0
		/// through 6.
		/// </summary>
		private string[] messages = new string[7];

		public ConnectionInfoTip()
		{
			InitializeComponent();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			// Runs after InitializeComponent because it writes to the link label.
			UpdateState();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(image != null)
				{
					image.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// The control disposes whichever image this holds when it is disposed.
		/// </summary>
		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
				Invalidate();
			}
		}

		public void UpdateState()
		{
			if(Context.Current == null)
			{
				this.state = SessionState.NoSession;
			}
			else
			{
				this.state = Context.Current.SessionState;
			}
			bool visible = true;
			switch(this.state)
			{
				case SessionState.NoSession:
					this.connectLink.Text = GetMessage(ResConnectionTip.NoSessionLink);
					break;
				case SessionState.Offline:
					this.connectLink.Text = GetMessage(ResConnectionTip.OfflineLink);
					break;
				case SessionState.Connecting:
					this.connectLink.Text = GetMessage(ResConnectionTip.ConnectingLink);
					break;
				default:
					visible = false;
					break;
			}
			UIHelper.SetLinkArea(this.connectLink);
			connectLink.LinkVisited = false;
			Visible = visible;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Rectangle rect = ClientRectangle;
			// DrawRectangle outlines one pixel past the given size, so shrinking by one keeps the
			// border inside.
			rect.Height -= 1;
			rect.Width -= 1;
			e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
			string text;
			switch(this.state)
			{
				case SessionState.NoSession:
					text = GetMessage(ResConnectionTip.NoSessionText);
					break;
				case SessionState.Offline:
					// An offline session while the server is in maintenance is shown as maintenance.
					if((Context.Current.Connectivity & 
						Connectivity.Maintenance) != 0)
					{
						text = GetMessage(ResConnectionTip.MaintenanceText);
					}
					else
					{
						text = GetMessage(ResConnectionTip.OfflineText);
					}
					break;
				case SessionState.Connecting:
					text = GetMessage(ResConnectionTip.ConnectingText);
					break;
				default:
					return;
			}
			if(this.image != null)
			{
				e.Graphics.DrawImageUnscaled(image, 4, 4);
			}
			using(StringFormat format = new StringFormat())
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
				format.Trimming = StringTrimming.EllipsisWord;
				format.LineAlignment = StringAlignment.Center;
				// The text starts right of the image drawn at 4,4 and is centred in the band above
				// the link, cut with an ellipsis rather than wrapped.
				e.Graphics.DrawString(text, this.Font, SystemBrushes.WindowText, 
					new RectangleF(24, 4, Width - 24, this.connectLink.Top - 4),
					format);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.connectLink = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// connectLink
			// 
			this.connectLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.connectLink.AutoSize = true;
			this.connectLink.BackColor = System.Drawing.Color.Transparent;
			this.connectLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.connectLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectLink.LinkArea = new System.Windows.Forms.LinkArea(0, 47);
			this.connectLink.Location = new System.Drawing.Point(24, 20);
			this.connectLink.Name = "connectLink";
			this.connectLink.Size = new System.Drawing.Size(0, 16);
			this.connectLink.TabIndex = 1;
			this.connectLink.UseMnemonic = false;
			this.connectLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.connectLink_LinkClicked);
			// 
			// ConnectionInfoTip
			// 
			this.BackColor = SystemColors.Info;
			this.Controls.Add(this.connectLink);
			this.Name = "ConnectionInfoTip";
			this.Size = new System.Drawing.Size(280, 40);
			this.ResumeLayout(false);

		}
		#endregion

		private string GetMessage(ResConnectionTip id)
		{
			string text = this.messages[(int)id];
			if(text == null)
			{
				text = Messages.Message[id];
				this.messages[(int)id] = text;
			}
			return text;
		}

		private void connectLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Stays marked visited until the next UpdateState resets it; states without a link do
			// nothing.
			connectLink.LinkVisited = true;
			switch(state)
			{
				case SessionState.NoSession:
					SessionHelper.ChangeSession();
					break;
				case SessionState.Offline:
					SessionHelper.Connect();
					break;
				case SessionState.Connecting:
					SessionHelper.Disconnect();
					break;
			}
		}
	}
}
