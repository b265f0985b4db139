using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Gardatra.Windows.Forms
{
	public class MainForm : Form
	{
		private FormWindowState startupWindowState = FormWindowState.Normal;

		private FormWindowState previousWindowState = FormWindowState.Normal;
		private FormWindowState currentWindowState = FormWindowState.Normal;
		private CloseReason closeReason = CloseReason.Code;
		private bool minimizeOnClose;
		private bool minimizeToSystray;
		private Rectangle normalSizeBounds = Rectangle.Empty;
		/// <summary>
		/// Applied to Bounds on handle creation only when set, so a form left at a default
		/// start position keeps its own bounds.
		/// </summary>
		private Rectangle startupBounds;

		public MainForm()
			: base()
		{}

		private enum CloseReason
		{
			Force,
			Code,
			User,
			EndSession,
		}

		[Browsable(false)]
		public bool Exists
		{
			get
			{
				return IsHandleCreated && !IsDisposed;
			}
		}

		public bool MinimizeOnClose
		{
			get
			{
				return minimizeOnClose;
			}
			set
			{
				minimizeOnClose = value;
			}
		}

		public bool MinimizeToSystray
		{
			get
			{
				return minimizeToSystray;
			}
			set
			{
				minimizeToSystray = value;
			}
		}

		[Browsable(false)]
		public Rectangle NormalBounds
		{
			get
			{
				return this.normalSizeBounds;
			}
			set
			{
				normalSizeBounds = value;
			}
		}

		[Browsable(false)]
		public Rectangle StartupBounds
		{
			get
			{
				return startupBounds;
			}
			set
			{
				// Values set under any other start position are dropped, because Windows picks the
				// position itself then.
				if (StartPosition == FormStartPosition.Manual)
				{
					this.startupBounds = value;
				}
			}
		}

		[Browsable(false)]
		public FormWindowState PreviousWindowState
		{
			get
			{
				return previousWindowState;
			}
		}

		public FormWindowState StartupWindowState
		{
			get
			{
				return startupWindowState;
			}
			set
			{
				this.startupWindowState = value;
			}
		}

		/// <summary>
		/// Hides Form.Close so closes from code are tagged and go through the confirmation event.
		/// </summary>
		public void Close()
		{
			this.closeReason = CloseReason.Code;

			base.Close();
		}

		/// <summary>
		/// Skips both minimize-on-close and the confirmation event.
		/// </summary>
		public void ForceClose()
		{
			this.closeReason = CloseReason.Force;

			base.Close();
		}

		public void Restore()
		{
			// restore next state
			if (WindowState == FormWindowState.Minimized)
			{
				if (this.minimizeToSystray)
				{
					this.SystrayRestore();
				}

				// Returns to whatever state was active before minimizing, e.g. Maximized, rather
				// than always Normal.
				WindowState = this.previousWindowState;
			}
			else
			{
				// since Form doesn't support Restore...
				Activate();
			}
		}

		public event CancelEventHandler ClosingConfirmation;

		protected virtual void OnClosingConfirmation(CancelEventArgs e)
		{
			if (ClosingConfirmation != null)
			{
				this.ClosingConfirmation(this, e);
			}
		}

		public event EventHandler WindowStateChanged;

		protected virtual void OnWindowStateChanged(EventArgs e)
		{
			if (WindowStateChanged != null)
			{
				this.WindowStateChanged(this, e);
			}
		}

		protected override void OnCreateControl()
		{
			// because using StartPosition.WindowsDefaultBounds changes bounds after CreateControl,
			// we set position here; with no position set the form keeps its own (Mono applies no
			// default bounds afterwards)
			if (!this.startupBounds.IsEmpty)
				this.Bounds = this.startupBounds;

			// default close reason
			this.closeReason = CloseReason.Code;

			if (WindowState != FormWindowState.Minimized)
			{
				// because OnSizeChanged is received after Show, we must set it here as well
				this.previousWindowState = this.startupWindowState;
				this.currentWindowState = this.startupWindowState;
				WindowState = this.startupWindowState;
			}

			// if StartupWindowState is maximized, Location and Size are 0 so PointToScreen is incorrect
			// if StartupWindowState is minimized, Location and Size are garbage
			base.OnCreateControl ();
		}

		protected override void OnMove(EventArgs e)
		{
			// Bounds are only tracked once NormalBounds has been given a non-empty value, and only
			// while Normal, so maximized or minimized geometry never overwrites it.
			if (this.RecordBounds && WindowState == FormWindowState.Normal)
			{
				normalSizeBounds = Bounds;
			}

			base.OnMove (e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			if (this.RecordBounds && WindowState == FormWindowState.Normal)
			{
				normalSizeBounds = Bounds;
			}

			base.OnSizeChanged (e);

			// is window state?
			if (this.currentWindowState != WindowState)
			{
				// raise event
				this.OnWindowStateChanged(EventArgs.Empty);

				// do we process this response?
				if (this.minimizeToSystray)
				{
					// what window state?
					switch (WindowState)
					{
						// WindowState == Minimized
						case FormWindowState.Minimized:
	
							// toggle visible
							this.SystrayMinimize();

							break;
	
						default:
	
							// previous state
							switch (this.currentWindowState)
							{
								case FormWindowState.Minimized:
							
									this.SystrayRestore();
	
									break;
							}

							break;
					}
				}

				// save current state
				previousWindowState = this.currentWindowState;
				currentWindowState = WindowState;
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// WM_QUERYENDSESSION (0x11)
				case 0x11:
					// Session end must not be blocked by minimize-on-close or a confirmation
					// prompt.
					this.closeReason = CloseReason.EndSession;
					break;
				// WM_SYSCOMMAND (0x112)
				case 0x112:
					// SC_CLOSE (0xF060)
					if ((int)m.WParam == 0xF060)
					{
						// Only the system close command counts as a user close; other closes keep
						// the reason already set.
						this.closeReason = CloseReason.User;
					}
					break;
				// WM_WINDOWPOSCHANGED (0x47)
				case 0x47:
					// Mono raises SizeChanged for each of these while the form is minimized, as if it
					// had just been minimized; once the minimize is seen, the others are dropped.
					if (this.currentWindowState == FormWindowState.Minimized && WindowState == FormWindowState.Minimized)
						return;
					break;
			}

			base.WndProc (ref m);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!e.Cancel)
			{
				switch (this.closeReason)
				{
						// closing via ForceClose()
					case CloseReason.Force:
						break;
						// Windows closing
					case CloseReason.EndSession:
						break;
						// user closing via UI
					case CloseReason.User:
						// minimize instead of close?
						if (this.minimizeOnClose)
						{
							e.Cancel = true;
							WindowState = FormWindowState.Minimized;
							break;
						}

						goto default;
					default:
						// Starts uncancelled, so with no handlers attached the close proceeds.
						CancelEventArgs args = new CancelEventArgs(false);
						this.OnClosingConfirmation(args);
						// make sure if they don't connect to event it won't cancel
						e.Cancel = args.Cancel;
						break;
				}
			}

			if (e.Cancel)
			{
				// A cancelled close resets the reason so a later close is not treated as forced or
				// user-initiated.
				this.closeReason = CloseReason.Code;
			}

			base.OnClosing (e);
		}

		private bool RecordBounds
		{
			get
			{
				// Empty bounds act as the switch that turns bound recording off.
				return this.normalSizeBounds != Rectangle.Empty;
			}
		}

		private void SystrayMinimize()
		{
			if (this.Exists)
			{
				if (Visible)
				{
					try
					{
						// Hide can throw while the form is being torn down; a failed hide is
						// ignored.
						Hide();	
					}
					catch {}
				}
			}
		}

		private void SystrayRestore()
		{
			if (this.Exists)
			{
				if (!Visible)
				{
					Show();
					Activate();
				}
			}
		}
	}
}
