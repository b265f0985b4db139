using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// The dialog that a Wizard shows: the content of the current step above a row of Help, Back,
	/// Next, Finish and Cancel buttons. It holds the state bag of one run, and raises LeaveStep
	/// before Back, Next and Finish so that the step's values are in the bag by then.
	/// </summary>
	internal class WizardForm : Form {
		private Wizard wizard;
		private WizardStateBag stateBag = new WizardStateBag();
		private WizardButtons buttons = WizardButtons.None;
		private WizardControl content;
		private Uri helpUri;
		/// <summary>
		/// Set once the Wizard has chosen the dialog result, so that closing is not a cancel.
		/// </summary>
		private bool closing;

		private Panel contentPanel;
		private Label separator;
		private Button helpButton;
		private Button backButton;
		private Button nextButton;
		private Button finishButton;
		private Button cancelButton;

		public event EventHandler Back;
		public event EventHandler Next;
		public event EventHandler Finish;
		public event EventHandler Cancel;
		public event EventHandler LeaveStep;

		public WizardForm(Wizard wizard) {
			this.wizard = wizard;
			InitializeComponent();
		}

		public WizardStateBag StateBag {
			get { return stateBag; }
		}

		public WizardButtons Buttons {
			get { return buttons; }
			set {
				buttons = value;
				backButton.Enabled = (buttons & WizardButtons.Back) != 0;
				nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
				finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
				cancelButton.Enabled = (buttons & WizardButtons.Cancel) != 0;
				// Enter goes to Next where it is offered, else to Finish.
				AcceptButton = nextButton.Enabled ? nextButton : (finishButton.Enabled ? finishButton : null);
			}
		}

		/// <summary>
		/// Shows the content of a step (or nothing), with its buttons and help.
		/// </summary>
		public void UpdateContent(WizardControl content, WizardButtons buttons, Uri helpUri) {
			if (this.content != content) {
				if (this.content != null) {
					contentPanel.Controls.Remove(this.content);
				}
				this.content = content;
				if (content != null) {
					content.Dock = DockStyle.Fill;
					contentPanel.Controls.Add(content);
				}
			}
			this.helpUri = helpUri;
			helpButton.Visible = helpUri != null;
			Buttons = buttons;
			if (content != null) {
				content.Focus();
			} else if (wizard.CurrentStep == null) {
				// A wizard left with no step has ended: it finishes with no step, so its Finish
				// handlers still run (an update without its end page launches the program there).
				closing = true;
				OnEvent(Finish);
			}
		}

		private void OnEvent(EventHandler handler) {
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}

		private void backButton_Click(object sender, EventArgs e) {
			OnEvent(LeaveStep);
			OnEvent(Back);
		}

		private void nextButton_Click(object sender, EventArgs e) {
			OnEvent(LeaveStep);
			OnEvent(Next);
		}

		private void finishButton_Click(object sender, EventArgs e) {
			OnEvent(LeaveStep);
			closing = true;
			OnEvent(Finish);
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			if (ConfirmCancel()) {
				closing = true;
				OnEvent(Cancel);
			}
		}

		/// <summary>
		/// Asks the user first when the current step wants it; the step is paused meanwhile.
		/// </summary>
		private bool ConfirmCancel() {
			WizardStep step = wizard.CurrentStep;
			if (step == null || !step.ConfirmCancel) {
				return true;
			}
			string message = wizard.ConfirmCancelMessage;
			if (message == null || message.Length == 0) {
				message = Messages.Message[ResWizardWindow.ConfirmCancel];
			}
			if (step.Content != null) {
				step.Content.Pause();
			}
			bool cancel = MessageBox.Show(this, message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			if (!cancel && step.Content != null) {
				step.Content.Resume();
			}
			return cancel;
		}

		private void helpButton_Click(object sender, EventArgs e) {
			if (helpUri != null) {
				try {
					Process.Start(helpUri.AbsoluteUri);
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
			// Closing the window from its title bar counts as the Cancel button.
			if (!closing && !e.Cancel) {
				e.Cancel = true;
				if (cancelButton.Enabled) {
					cancelButton_Click(this, EventArgs.Empty);
				}
			}
		}

		private void InitializeComponent() {
			contentPanel = new Panel();
			separator = new Label();
			helpButton = new Button();
			backButton = new Button();
			nextButton = new Button();
			finishButton = new Button();
			cancelButton = new Button();
			SuspendLayout();

			contentPanel.Location = new Point(0, 0);
			contentPanel.Size = new Size(495, 312);
			contentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			contentPanel.BackColor = Color.White;

			separator.BorderStyle = BorderStyle.Fixed3D;
			separator.Location = new Point(0, 312);
			separator.Size = new Size(495, 2);
			separator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			helpButton.Text = "&Help";
			helpButton.Location = new Point(8, 324);
			helpButton.Size = new Size(75, 23);
			helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			helpButton.Visible = false;
			helpButton.Click += new EventHandler(helpButton_Click);

			backButton.Text = "< &Back";
			backButton.Location = new Point(171, 324);
			backButton.Size = new Size(75, 23);
			backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			backButton.Click += new EventHandler(backButton_Click);

			nextButton.Text = "&Next >";
			nextButton.Location = new Point(246, 324);
			nextButton.Size = new Size(75, 23);
			nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			nextButton.Click += new EventHandler(nextButton_Click);

			finishButton.Text = "&Finish";
			finishButton.Location = new Point(329, 324);
			finishButton.Size = new Size(75, 23);
			finishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			finishButton.Click += new EventHandler(finishButton_Click);

			cancelButton.Text = "Cancel";
			cancelButton.Location = new Point(412, 324);
			cancelButton.Size = new Size(75, 23);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Click += new EventHandler(cancelButton_Click);

			ClientSize = new Size(495, 355);
			Controls.Add(contentPanel);
			Controls.Add(separator);
			Controls.Add(helpButton);
			Controls.Add(backButton);
			Controls.Add(nextButton);
			Controls.Add(finishButton);
			Controls.Add(cancelButton);
			// Escape goes through the Cancel button, with its confirmation; the button itself sets
			// no dialog result (Mono gives it one when it becomes the CancelButton).
			CancelButton = cancelButton;
			cancelButton.DialogResult = DialogResult.None;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "WizardForm";
			Buttons = WizardButtons.None;
			ResumeLayout(false);
		}
	}
}
