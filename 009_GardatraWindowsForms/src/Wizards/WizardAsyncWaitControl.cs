/*
 * Runs a wizard step's work on a background thread while showing an action text over a picture
 * that is enabled only while the work runs. OnUpdateControls starts the worker under threadLock
 * when none is running. Process enables the picture, waits for the hosting WizardForm and raises
 * BeginProcess on the worker. It then pads the step to two seconds, raises EndProcess with any
 * error it recorded and disables the picture. Pause, Resume and OnCanceled find the worker through
 * threadLock. The control owns any image given to WaitImage and disposes it when the image is
 * replaced or the control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using System.Security.Permissions;

namespace Gardatra.Windows.Forms.Wizards
{	
	/// <summary>
	/// An asynchronous wizard step animating an image while an asynchonous task
	/// is performed
	/// </summary>
	public sealed class WizardAsyncWaitControl : WizardStandardControl
	{
		private Label labelAction;
		private PictureBox picture;

		/// <summary>
		/// Worker running Process, or null when none is running; it is only read or written under
		/// threadLock.
		/// </summary>
		private Thread thread;
		private object threadLock = new object();

		/// <summary>
		/// Image set through WaitImage, owned by this control; null while the resource image is
		/// shown.
		/// </summary>
		private System.Drawing.Image	userWaitImage = null;	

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

		public WizardAsyncWaitControl() : this(null)
		{
		}		

		public WizardAsyncWaitControl(IContainer container) : base(container)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the image given through WaitImage is disposed here, not one obtained from
				// DefaultWaitImage.
				if (this.userWaitImage != null)
				{
					this.userWaitImage.Dispose();
				}
			}
			
			base.Dispose (disposing);
		}

		/// <summary>
		/// Gets or sets wizard step action description.
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Action
		{
			get
			{
				return this.labelAction.Text;
			}
			set
			{
				this.SetActionText(value);
			}
		}
	
		/// <summary>
		/// Gets or sets wait image.
		/// </summary>
		[Category("Wizard")]
		[DefaultValue(null)]
		public System.Drawing.Image WaitImage
		{
			get
			{
				return this.userWaitImage;
			}
			set
			{
				// Assigning the image already held does nothing, so that image is not disposed
				// while still in use.
				if (this.userWaitImage != value)
				{
					if (this.userWaitImage != null)
					{
						// The previous image is disposed even if the caller still holds it, so it
						// must not be used again after being replaced.
						this.userWaitImage.Dispose();
					}
					
					this.userWaitImage = value;
			
					if (this.userWaitImage != null)
					{
						this.picture.Image = this.userWaitImage;
					}
					else
					{
						// Setting null restores the resource image rather than leaving the picture
						// empty.
						this.picture.Image = this.DefaultWaitImage;					
					}
				}
			}
		}

		/// <summary>
		/// Gets standard wait image.
		/// </summary>
		[Browsable(false)]
		public Image DefaultWaitImage
		{
			get
			{
				// Each read builds a new ResourceManager and looks the image up under the same key
				// that InitializeComponent uses.
				ResourceManager resources = new ResourceManager(typeof(WizardAsyncWaitControl));
				return (System.Drawing.Image)resources.GetObject("picture.Image");
			}
		}		
		
		/// <summary>
		/// Pauses this step execution
		/// </summary>
		public override void Pause()
		{
			base.Pause ();

			Thread t;
			lock (this.threadLock)
			{
				// The reference is copied under the lock and used outside it, so the lock is not
				// held while the worker is suspended.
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
					if ((t.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
					{
						t.Resume();
					}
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

		private delegate void BoolDelegate(bool enabled);

		private void EnablePicture(bool enabled)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.BeginInvoke(new BoolDelegate(this.EnablePicture), new object[] {enabled});
				}
				catch {}
			}
			else
			{
				// The queued call can arrive after the picture has been disposed, so a disposed
				// picture is skipped.
				if (!this.picture.IsDisposed)
				{
					this.picture.Enabled = enabled;
				}
			}
		}	

		#region Helper methods to avoid Cross-thread exceptions from async callbacks

		private delegate void SetAsyncWaitTextDelegate(string text);

		private void SetActionText(string text)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.BeginInvoke(new SetAsyncWaitTextDelegate(this.SetActionText), new object[] {text});
				}
				catch {}
			}
			else
			{
				this.labelAction.Text = text;
			}
		}
	
		#endregion		

		private void Process()
		{
			// Process runs on the worker, so this change is queued to the UI thread.
			this.EnablePicture(true);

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
				// This catches throws that are not Exception objects; the finally block still
				// runs, so the picture is still disabled.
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

				// This runs after the EndProcess handlers return, so the picture stays enabled
				// while they run.
				this.EnablePicture(false);
			}			
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls (e);

			lock (this.threadLock)
			{
				if (this.thread == null)
				{
					// Only one worker runs at a time, so repeated calls while Process is still
					// running start nothing.
					thread = new Thread (new ThreadStart(this.Process));
					thread.Name = "WizardAsyncWaitControl";
					thread.Start();
				}
			}
		}
		
		#region Designer
		
		/// <summary>
		/// The picture starts disabled with the resource image and is only enabled by Process.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(WizardAsyncWaitControl));
			this.labelAction = new Label();
			this.picture = new PictureBox();
			this.SuspendLayout();
			// 
			// labelAction
			// 
			this.labelAction.Location = new System.Drawing.Point(32, 88);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size(430, 88);
			this.labelAction.TabIndex = 2;
			this.labelAction.TextAlign = ContentAlignment.BottomCenter;
			// 
			// picture		
			// 
			this.picture.BackColor = System.Drawing.SystemColors.Control;
			this.picture.Enabled = false;
			this.picture.Image = (System.Drawing.Image)resources.GetObject("picture.Image");
			this.picture.Location = new System.Drawing.Point(32, 184);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(430, 48);
			this.picture.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picture.TabIndex = 3;
			this.picture.TabStop = false;
			// 
			// WizardAsyncWaitControl
			// 
			this.Controls.Add(this.picture);
			this.Controls.Add(this.labelAction);
			this.Name = "WizardAsyncWaitControl";
			this.Controls.SetChildIndex(this.labelAction, 0);
			this.Controls.SetChildIndex(this.picture, 0);
			this.ResumeLayout(false);
		
		}
		

		#endregion
	}
}
