/*
 * Runs a wizard step's work on a background thread while showing an action text and a progress
 * bar. OnUpdateControls starts the worker under threadLock when none is running. Process then
 * waits for the hosting WizardForm, raises BeginProcess on the worker, and raises EndProcess with
 * any error it recorded. Pause, Resume and OnCanceled find the same worker through threadLock to
 * suspend, resume or abort it. The Action and Position setters hand their updates to the UI
 * thread, so they can be called from the worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Threading;

namespace Gardatra.Windows.Forms.Wizards
{
	/// <summary>
	/// An asynchronous wizard step showing a progress bar while an asynchronous task
	/// is performed
	/// </summary>
	public class WizardAsyncProgressControl : WizardStandardControl
	{
		private ProgressBar			progressBar;
		private Label labelAction;

		/// <summary>
		/// Worker running Process, or null when none is running; it is only read or written under
		/// threadLock.
		/// </summary>
		private Thread thread;
		private object threadLock = new object();

		/// <summary>
		/// Begin process event, fired when this page's asynchronous 
		/// method should be called.
		/// </summary>
		[Category("Wizard")]
		public event WizardStateBagEventHandler BeginProcess;

		/// <summary>
		/// Ends process event, fired when this page's asynchronous
		/// method has ended.
		/// </summary>
		[Category("Wizard")]
		public event WizardErrorEventHandler EndProcess;

		public WizardAsyncProgressControl() : this(null)
		{
		}		

		public WizardAsyncProgressControl(IContainer container) : base(container)
		{
			InitializeComponent();
		}		

		/// <summary>
		/// Gets or sets wizard step's action description
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Action
		{
			set
			{
				// BeginProcess handlers run on the worker and may set this; SetActionText passes
				// the text on to the UI thread.
				this.SetActionText(value);
			}
			get
			{
				return labelAction.Text;
			}
		}
	
		/// <summary>
		/// Gets or sets wizard step's progress bar's value
		/// </summary>
		public int Position
		{
			get
			{
				return progressBar.Value;
			}
			set
			{
				// A value outside the bar's Minimum to Maximum range (0 to 100 unless changed)
				// makes the ProgressBar throw ArgumentOutOfRangeException when it is applied.
				SetPosition(value);
			}
		}
		
		/// <summary>
		/// Pauses this step execution
		/// </summary>
		public override void Pause()
		{
			base.Pause ();

			// The reference is copied under the lock and used outside it, so the lock is not held
			// while the worker is suspended.
			Thread t;
			lock (this.threadLock)
			{
				t = this.thread;
			}

			if (t != null && t.IsAlive)
			{
				try
				{
					t.Suspend();
				}
				catch{}
			}
		}

		/// <summary>
		/// Resumes step execution
		/// </summary>
		public override void Resume()
		{
			Thread t;
			lock (this.threadLock)
			{
				t = this.thread;
			}

			if (t != null && t.IsAlive)
			{
				try
				{
					// The worker is resumed before the base class resumes, the reverse of the
					// order Pause uses.
					t.Resume();
				}
				catch{}
			}
			
			base.Resume ();
		}

		protected override void OnCanceled(EventArgs e)
		{
			base.OnCanceled (e);

			Thread t;
			lock (this.threadLock)
			{
				t = this.thread;
				// Clearing the field lets a later OnUpdateControls start a new worker, since
				// Process leaves the field set after a cancellation.
				this.thread = null;
			}

			if (t != null)
			{
				try
				{
					// A suspended thread is resumed first because Thread.Abort throws
					// ThreadStateException on a suspended thread.
					if ((t.ThreadState & (System.Threading.ThreadState.Suspended | System.Threading.ThreadState.SuspendRequested)) != 0)
						t.Resume();
				}
				catch{}

				try
				{
					t.Abort();
					// Join blocks the caller until the aborted worker has finished, including its
					// finally block.
					t.Join();
				}
				catch{}
			}
		}	

		/// <summary>
		/// Called after StateBag to controls change
		/// </summary>
		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls (e);
			
			lock (this.threadLock)
			{
				// Only one worker runs at a time, so repeated calls while Process is still running
				// start nothing.
				if (this.thread == null)
				{
					thread = new Thread (new ThreadStart(this.Process));
					thread.Name = "WizardAsyncProgressControl";
					thread.Start();
				}
			}
		}
			
		private void Process()
		{
			// http://support.microsoft.com/default.aspx?scid=kb;en-us;810882&Product=netfx
			Thread.CurrentThread.CurrentCulture = this.Wizard.CurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.Wizard.CurrentCulture;

			// Wait for the wizard form to be available
			WizardForm wForm = null;
			// Polls ParentForm up to 100 times, sleeping 20 ms before each read, so a step not
			// placed on a WizardForm gives up after about 2 seconds.
			for (int i = 0; i < 100 && wForm == null; wForm =this.ParentForm as WizardForm, i++)
			{
				Thread.Sleep (20);
			}

			WizardErrorEventArgs args;
			
			if (wForm != null )
			{
				args = new WizardErrorEventArgs (Wizard, wForm.StateBag);
			}
			else
			{
				args = new WizardErrorEventArgs (Wizard, null);
			}

			DateTime startTime = DateTime.Now;

			try
			{
				if (wForm == null)
				{
					throw new InvalidOperationException ("Cannot start wizard asynchronous process on an orphan step.");
				}

                if (BeginProcess != null)
                    BeginProcess(this, new WizardStateBagEventArgs(Wizard, wForm.StateBag));
			}
			catch (Exception ex)
			{
				// Errors from BeginProcess handlers, including the orphan-step error, are stored
				// on args for EndProcess instead of leaving the thread.
				args.SetError (ex);
			}
			catch
			{
				// This catches throws that are not Exception objects; the finally block still runs
				// after this return.
				return;
			}
			finally
			{
				try
				{
					DateTime endTime = DateTime.Now;
					double elapsedTime = endTime.Subtract (startTime).TotalMilliseconds;
					// Pads the step to at least 2 seconds: if the work took 500 ms, the worker
					// sleeps a further 1500 ms.
					if (elapsedTime < 2000.0)
					{
						// Display work elapsed time
						System.Threading.Thread.Sleep (2000 - (int)elapsedTime);
					}

                    // EndProcess is raised on the worker thread, so handlers that touch controls
                    // have to marshal to the UI thread themselves.
                    if (EndProcess != null)
                        EndProcess(this, args);
				}
				catch {}

                // When the recorded error counts as a cancellation, the field is left for
                // OnCanceled to clear.
                if (!ExceptionUtility.IsCanceled(args.Error))
				{
					lock (this.threadLock)
					{
						this.thread = null;
					}
				}
			}
		}

		#region Helper methods to avoid Cross-thread exceptions from async callbacks

		private delegate void SetActionTextDelegate(string text);

		private void SetActionText(string text)
		{
			if (this.InvokeRequired)
			{
				try
				{
					// BeginInvoke queues the call on the UI thread and returns without waiting for
					// it.
					this.BeginInvoke(new SetActionTextDelegate (this.SetActionText), new object[] {text});
				}
				catch {}
			}
			else
			{
				this.labelAction.Text = text;
				// Update repaints the label at once instead of waiting for the message loop.
				this.labelAction.Update();
			}
		}	
		
		private delegate void SetPositionDelegate(int position);
		
		private void SetPosition(int position)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.BeginInvoke(new SetPositionDelegate(this.SetPosition), new object[] {position});
				}
				catch {}
			}
			else
			{
				this.progressBar.Value = position;
				this.progressBar.Update();
			}
		}

		#endregion		
		
		private void InitializeComponent()
		{
			this.progressBar = new ProgressBar();
			this.labelAction = new Label();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(42, 176);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(414, 16);
			this.progressBar.TabIndex = 1;
			// 
			// labelAction
			// 
			this.labelAction.FlatStyle = FlatStyle.Flat;
			this.labelAction.Location = new System.Drawing.Point(42, 88);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size(414, 80);
			this.labelAction.TabIndex = 2;
			this.labelAction.TextAlign = ContentAlignment.BottomLeft;
			// 
			// WizardAsyncProgressControl
			//
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.progressBar);			

			this.Name = "WizardAsyncProgressControl";
			this.Controls.SetChildIndex(this.progressBar, 0);
			this.Controls.SetChildIndex(this.labelAction, 0);			
			this.ResumeLayout(false);
		}		
	}
}
