/*
 * Runs a caller's work while a modal dialog is shown, and turns the outcome into a DialogResult or
 * an exception. Show builds the form and stores it in a static field so that Hide and SetMessage
 * can reach it, then blocks in ShowDialog. When the form's control is created, the work takes one
 * of two paths. It either runs on the UI thread, after which a timer polls a result callback, or
 * it runs in the background and closes the form when done. Show rethrows any recorded error after
 * the form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Resources;

using Gardatra;
using Gardatra.Windows.Forms;

using Gardatra.AlmeLor;
using AlmeLor.Data;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	///		Modal form shown while a long running operation is in progress.
	/// </summary>
	public class WaitingForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the one tracked form. Show sets it before the dialog opens and clears it
		/// afterwards, so Hide and SetMessage do nothing while it is null.
		/// </summary>
		static WaitingForm waitingForm;
		VoidDelegate invokeDelegate;
		ReturnDialogResultVoidDelegate resultDelegate;
		/// <summary>
		/// Whichever path catches a failure sets this, and Show reads it after the dialog closes
		/// and rethrows it.
		/// </summary>
		Exception error;

        private Controls.WaitingControl waitingControl;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Timer timer;
		
		#region " Constructors "

        private WaitingForm(VoidDelegate invokeDelegate, ReturnDialogResultVoidDelegate resultDelegate, string message, bool canCancel)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			this.invokeDelegate = invokeDelegate;
			this.resultDelegate = resultDelegate;
			// Must come after InitializeComponent, because each line is measured against
			// waitingControl's width.
			this.InternalSetMessage(message);
			//
			cancelButton.Enabled = canCancel;
		}
		/// <summary>
		///		Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region " Public Methods "

        /// <summary>
        /// The result delegate chooses the mode. With it, the work runs synchronously and the timer
        /// polls for a result. Without it, the work runs in the background and ends with OK or
        /// Cancel.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, VoidDelegate invokeDelegate, ReturnDialogResultVoidDelegate resultDelegate, string message, bool canCancel)
		{
            WaitingForm waitingForm = new WaitingForm(invokeDelegate, resultDelegate, message, canCancel);
            //
            Exception error;
            try
            {
                if (owner != null)
                {
                    waitingForm.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    waitingForm.StartPosition = FormStartPosition.CenterScreen;
                }
                // Stored before ShowDialog so that work running while the dialog is open can call
                // SetMessage or Hide.
                WaitingForm.waitingForm = waitingForm;
                //
                return waitingForm.ShowDialog(owner);
            }
            finally
            {
                // An exception thrown from this finally block replaces the dialog's return value.
                // Callers therefore get either a result or a TargetInvocationException whose inner
                // exception is the original error.
                error = waitingForm.error;
                waitingForm.Dispose();
                WaitingForm.waitingForm = null;
                //
                if (error != null)
                {
                    throw new TargetInvocationException(error.Message, error);
                }
            }
        }
		public static void Hide()
		{
			if(waitingForm == null)
			{
				return;
			}
			// Closing lets ShowDialog in Show return. The result is whatever DialogResult was set
			// beforehand, or Cancel if none was set.
			waitingForm.Close();
		}
		public static void SetMessage(string value)
		{
			if(waitingForm == null)
			{
				return;
			}
			waitingForm.InternalSetMessage(value);
		}
		
		#endregion
		
		#region " Protected Methods "

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			//
			if(resultDelegate != null)
			{
				// Invoke on the form's own thread runs the work synchronously before the timer
				// starts. An exception there closes the form with Abort.
				try
				{
					if(invokeDelegate != null)
					{
						this.Invoke(invokeDelegate);
					}
				}
				catch(Exception ex)
				{
                    error = ex;
					this.DialogResult = DialogResult.Abort;
					this.Close();
				}
				// From here on, each tick calls resultDelegate until it returns something other
				// than None.
				timer.Enabled = true;
			}
			else
			{
                if (invokeDelegate != null)
                {
                    // Runs ProcessDelegate on a thread-pool thread through an asynchronous
                    // delegate call, so the dialog's message loop keeps running.
                    new VoidDelegate(ProcessDelegate).BeginInvoke(null, null);
                }
			}
        }

		#endregion
		
		#region " Private Methods "

		private void InternalSetMessage(string value)
		{
			// A null value makes Split throw. Each line is shortened to 10 less than the control
			// width, so a control 300 wide allows 290 per line.
			string[] lines = value.Split('\n');
			//
			for(int i = 0; i < lines.Length; i++)
			{
				lines[i] = LightweightShell.GetShortenedString(waitingControl, lines[i], waitingControl.Width - 10);
			}
			//
			waitingControl.Text = string.Join("\n", lines);
		}
		[OneWay()]
		private void ProcessDelegate()
		{
			try
			{
				IAsyncResult asyncResult = invokeDelegate.BeginInvoke(null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				// EndInvoke rethrows any exception from the work, and the catch below turns it
				// into Cancel.
				invokeDelegate.EndInvoke(asyncResult);
				//
				this.DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				// Exceptions that ExceptionUtility.IsCanceled accepts are not recorded, so Show
				// returns Cancel without throwing. Other failures are rethrown by Show.
				if(!ExceptionUtility.IsCanceled(ex))
				{
                    error = ex;
				}
				this.DialogResult = DialogResult.Cancel;
			}
            // Close is queued to the UI thread with BeginInvoke because this method runs on a
            // background thread.
            this.BeginInvoke(new VoidDelegate(this.Close));
		}
		
		#endregion

        #region " Overrides "

        private void timer_Tick(object sender, EventArgs e)
        {
            // Repaints first so the message and progress stay drawn between polls.
            base.Refresh();
            //
            try
            {
                DialogResult result = (DialogResult)this.Invoke(resultDelegate);
                // None means the work is still pending. Any other value closes the dialog with
                // that result.
                if (result != DialogResult.None)
                {
                    this.DialogResult = result;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                if (!ExceptionUtility.IsCanceled(ex))
                {
                    error = ex;
                }
                // A cancellation closes with Abort here too, but only other exceptions are
                // recorded and rethrown by Show.
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        #endregion

        #region " Windows Form Designer generated code "

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingForm));
			this.waitingControl = new AlmeLor.Client.Controls.WaitingControl( components );
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// waitingControl
			// 
			resources.ApplyResources(this.waitingControl, "waitingControl");
			this.waitingControl.BackColor = System.Drawing.SystemColors.Control;
			this.waitingControl.Name = "waitingControl";
			this.waitingControl.ProgressBarPosition = 0F;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Name = "cancelButton";
			// 
			// groupBox
			// 
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Controls.Add(this.waitingControl);
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Name = "groupBox";
			this.groupBox.TabStop = false;
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// WaitingForm
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.groupBox);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WaitingForm";
			this.ShowInTaskbar = false;
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
