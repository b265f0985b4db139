/*
 * Shows a placeholder in place of content that has not loaded yet: a message label and a link sit
 * on a transparent panel that stays vertically centred in the control. SetState picks the message
 * from the masked load state and from whether the container holds photos or events, and sets the
 * matching link text. Clicking the link raises LinkClicked and marks the link as visited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Summary description for NotLoadedPhotoView.
	/// </summary>
	public class NotLoadedPhotoView : Control
	{
		#region Controls

			/// <summary>
			/// Hosts the label and the link; OnSizeChanged moves it so it stays vertically centred.
			/// </summary>
			private PanelEx panel = null;
			private LabelEx label = null;
			private LinkLabelEx viewLink = null;
			private System.ComponentModel.Container components = null;

		#endregion

		/// <summary>
		/// The nested panel, label and link-label types set the same paint styles as the host
		/// control, so each one paints itself double-buffered with the transparent background the
		/// designer gives it.
		/// </summary>
		private class PanelEx : Panel
		{
			public PanelEx()
			{
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			}
		}

		private class LabelEx : Label
		{
			public LabelEx()
			{
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			}
		}

		private class LinkLabelEx : LinkLabel
		{
			public LinkLabelEx()
			{
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			}
		}
		
		#region Constructor

			/// <summary>
			/// InitializeComponent must run first, so that viewLink exists before SetLinkArea and
			/// so that the configured colour replaces the designer's SystemColors.Window
			/// background.
			/// </summary>
			public NotLoadedPhotoView()
			{
				// This call is required by the Windows.Forms Form Designer.
				InitializeComponent();
				
				// Set custom draw
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
				
				// Set colors
				this.BackColor = AlmeLor.Configuration.UIColors.PhotoViewNotLoaded;

				// Setup Link-Area
				Client.Helpers.UIHelper.SetLinkArea(viewLink);
			}

		#endregion

		#region Dispose

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

		#endregion
		
		#region Code

			/// <summary>
			/// Only the bits under LoadState.Mask are compared. Any value other than Unloaded or
			/// Loading leaves the label text unchanged, while the link text is still updated. For
			/// example, Loading with photoContainer false shows the EventLoading message.
			/// </summary>
			public void SetState(PhotoSharing.Data.LoadState state, bool photoContainer, bool containerChanged)
			{
				switch (state & AlmeLor.PhotoSharing.Data.LoadState.Mask)
				{
					case AlmeLor.PhotoSharing.Data.LoadState.Unloaded:
						if (photoContainer)
						{
							label.Text = Messages.Message[ResNotLoadedPhotoView.PhotoNotLoaded];
						}
						else
						{
							label.Text = Messages.Message[ResNotLoadedPhotoView.EventNotLoaded];
						}
						break;

					case AlmeLor.PhotoSharing.Data.LoadState.Loading:
						if (photoContainer)
						{
							label.Text = Messages.Message[ResNotLoadedPhotoView.PhotoLoading];
						}
						else
						{
							label.Text = Messages.Message[ResNotLoadedPhotoView.EventLoading];
						}
						break;
				}

				if (photoContainer)
				{
					viewLink.Text = Messages.Message[ResNotLoadedPhotoView.PhotoLink];
				}
				else
				{
					viewLink.Text = Messages.Message[ResNotLoadedPhotoView.EventLink];
				}
				// When containerChanged is true the link is drawn as already visited.
				viewLink.LinkVisited = containerChanged;
				// Applied again because the link text has just been replaced.
				Client.Helpers.UIHelper.SetLinkArea(viewLink);
			}

		#endregion
		
		#region Overrides
		
			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged (e);
				// Example: a height of 104 and a panel height of 88 give Top = (104 - 88) / 2 = 8.
				this.panel.Top = (this.Height - panel.Height) / 2;
			}

		#endregion
												
		#region Events

			public event System.EventHandler LinkClicked;

			/// <summary>
			/// Raises LinkClicked only when a handler is attached.
			/// </summary>
			private void OnLinkClicked(EventArgs e)
			{
				if (LinkClicked != null)
				{
					LinkClicked(this, e);
				}
			}

			private void viewLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
				this.OnLinkClicked(EventArgs.Empty);
				// The link is marked as visited after the handlers have run.
				viewLink.LinkVisited = true;
			}

		#endregion

		#region Designer code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel = new AlmeLor.Client.Controls.NotLoadedPhotoView.PanelEx();
			this.viewLink = new AlmeLor.Client.Controls.NotLoadedPhotoView.LinkLabelEx();
			this.label = new AlmeLor.Client.Controls.NotLoadedPhotoView.LabelEx();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel.BackColor = System.Drawing.Color.Transparent;
			this.panel.Controls.Add(this.viewLink);
			this.panel.Controls.Add(this.label);
			this.panel.Location = new System.Drawing.Point(8, 8);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(432, 88);
			this.panel.TabIndex = 0;
			// 
			// viewLink
			// 
			this.viewLink.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.viewLink.Font = new System.Drawing.Font("Tahoma", 9F);
			this.viewLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.viewLink.LinkArea = new System.Windows.Forms.LinkArea(0, 42);
			this.viewLink.Location = new System.Drawing.Point(8, 64);
			this.viewLink.Name = "viewLink";
			this.viewLink.Size = new System.Drawing.Size(416, 16);
			this.viewLink.TabIndex = 1;
			this.viewLink.BackColor = System.Drawing.Color.Transparent;
			this.viewLink.TabStop = true;
			this.viewLink.Text = "View the thumbnails of these photos";
			this.viewLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.viewLink.UseMnemonic = false;
			this.viewLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewLink_LinkClicked);
			// 
			// label
			// 
			this.label.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label.Font = new System.Drawing.Font("Tahoma", 9F);
			this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label.Location = new System.Drawing.Point(8, 16);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(416, 48);
			this.label.TabIndex = 0;
			this.label.Text = "These items are not currently available. Please wait and retry later...";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label.UseMnemonic = false;
			this.label.BackColor = System.Drawing.Color.Transparent;
			// 
			// NotLoadedPhotoView
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel);
			this.Name = "NotLoadedPhotoView";
			this.Size = new System.Drawing.Size(448, 104);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
