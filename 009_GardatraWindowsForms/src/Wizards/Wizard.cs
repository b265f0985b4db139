/*
 * Wizard holds an ordered set of steps and a current step, and drives a modal WizardForm. Show
 * builds the form, hooks its Load, Back, Next, Finish, Cancel and LeaveStep events to private
 * handlers, and runs it modally. Those handlers move the current step, raise the wizard's public
 * events and call UpdateContent, which hands the step's content, buttons and help URI to the form.
 * The form reference is set only while Show runs, so Buttons and StateBag work only then. Handler
 * exceptions go to the Error event, except those ExceptionUtility.IsCanceled accepts, which are
 * dropped.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Collections;
using System.Globalization;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// Represents a multi-step wizard
	/// </summary>
	public class Wizard : UserComponent {

		public Wizard() : this(null) {}
		/// <summary>
		/// Adding to a container sets the site and ties the wizard's disposal to that container's.
		/// </summary>
		public Wizard(IContainer container) {
			if (container != null) {
				container.Add(this);
			}

			InitializeComponent();
		}

		#region Fields
		private WizardStep currentStep;
		private WizardStepCollection steps = new WizardStepCollection();
		private string title;
		private bool showInTaskbar;
		private WizardForm wizardForm;
		private string confirmCancelMessage;
		private Uri helpUri;
		/// <summary>
		/// Captured once from the constructing thread's culture; no member of this class reassigns
		/// it.
		/// </summary>
		private CultureInfo currentCulture = CultureInfo.CurrentCulture;
		#endregion

		#region Designer Properties
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public WizardStepCollection Steps { get { return steps; } }
		#endregion

		#region Properties
		[
		Category("Wizard"),
		DefaultValue(false)
		]
		public bool ShowInTaskbar {
			get {
				return showInTaskbar;
			}
			
			// The value is always stored, but copied to the form only while one exists; Show
			// copies it again when it builds the form.
			set {
				if (showInTaskbar != value) {
					showInTaskbar = value;
					if (wizardForm != null) {
						wizardForm.ShowInTaskbar = showInTaskbar;
					}
				}
			}
		}

		[
		Category("Wizard"),
		DefaultValue(null)
		]
		public string ConfirmCancelMessage {
			get {
				return confirmCancelMessage;
			}

			set {
				confirmCancelMessage = value;
			}
		}

		[
		Category("Appearance"),
		Localizable(true)
		]
		public string Title {
			get {
				return title;
			}

			set {
				title = value;
			}
		}

		[
		Category("Wizard"),
		DefaultValue(null)
		]
		public string HelpUrl {
			get {
				return helpUri == null ? null : helpUri.AbsoluteUri;
			}

			// Null and empty both clear the URI; any other string goes through the Uri
			// constructor, which throws for a relative or malformed string and leaves the old
			// value in place.
			set {
				if (value == null || value.Length == 0) {
					helpUri = null;
				} else {
					helpUri = new Uri(value);
				}
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public Uri HelpUri {
			get {
				return helpUri;
			}

			set {
				helpUri = value;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public WizardStep CurrentStep {
			get {
				return currentStep;
			}

			// Setting this before Show picks the starting step, since the Load handler defaults to
			// the first step only when it is null; during Show, a change refreshes the form at
			// once.
			set {
				if (currentStep != value) {
					currentStep = value;
					UpdateContent();
				}
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public WizardButtons Buttons {
			// Throws outside Show, while the setter quietly ignores the value then.
			get {
				if (wizardForm == null) {
					throw new InvalidOperationException();
				}

				return wizardForm.Buttons;
			}

			set {
				if (wizardForm != null) {
					wizardForm.Buttons = value;
				}
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public WizardStateBag StateBag {
			get {
				if (wizardForm == null) {
					throw new InvalidOperationException();
				}

				return wizardForm.StateBag;
			}
		}

		[Browsable(false)]
		public CultureInfo CurrentCulture {
			get {
				return currentCulture;
			}
		}
		#endregion

		#region Methods
		public DialogResult Show(IWin32Window parent) {
			// The local copy is kept for disposal because the inner finally clears the field
			// first.
			WizardForm form = wizardForm = new WizardForm(this);
			try {
				wizardForm.ShowInTaskbar = showInTaskbar;
				wizardForm.Load += new EventHandler(wizardForm_Load);
				wizardForm.Back += new EventHandler(wizardForm_Back);
				wizardForm.Next += new EventHandler(wizardForm_Next);
				wizardForm.Finish += new EventHandler(wizardForm_Finish);
				wizardForm.Cancel += new EventHandler(wizardForm_Cancel);
				wizardForm.LeaveStep += new EventHandler(wizardForm_LeaveStep);

				// Handlers are detached and wizardForm is cleared before the form is disposed, so
				// late calls see a null form and return early. The step is cleared too, so the next
				// Show starts at the first step again (or at a step set before it).
				try {
					wizardForm.Text = title;
					return wizardForm.ShowDialog(parent);
				} finally {
					// A new delegate for the same target and method compares equal, so this
					// removes the handler added above.
					wizardForm.Load -= new EventHandler(wizardForm_Load);
					wizardForm.Back -= new EventHandler(wizardForm_Back);
					wizardForm.Next -= new EventHandler(wizardForm_Next);
					wizardForm.Finish -= new EventHandler(wizardForm_Finish);
					wizardForm.Cancel -= new EventHandler(wizardForm_Cancel);
					wizardForm.LeaveStep -= new EventHandler(wizardForm_LeaveStep);
					wizardForm = null;
					currentStep = null;
				}
			} finally {
				if (form != null) {
					form.Dispose();
				}
			}
		}

		/// <summary>
		/// Reads the fields, not arguments, so a call posted through BeginInvoke renders whatever
		/// step is current when it finally runs on the form's thread.
		/// </summary>
		private void UpdateContent() {
			WizardForm form = wizardForm;
			// If form is null, the wizard form was not created as of yet...
			// NOTE: when the wizard form is created, its Load event is hooked to 'wizardForm_Load'
			// and it will call UpdateContent upon firing.  Therefore, suppressing requests to
			// update the content before the wizard form is loaded should not be a problem.
			if (form == null) {
				return;
			}

			WizardStep step = currentStep;
			if (step != null) {
				if (form.InvokeRequired) {
					form.BeginInvoke(new UpdateContentDelegate(UpdateContent));
					return;
				}

				WizardControl content = step.Content;
				if (content != null) {
					// The content is bound to this wizard before its UpdateControls handlers run,
					// so they can reach the wizard.
					content.SetWizard(this);
					content.LoadStateBag(form.StateBag);
				}

				// Is someone messing with content...?
				if (step == currentStep) {
					// A step's own help URI wins; the wizard-wide one is the fallback, and both
					// may be null.
					Uri uri = step.HelpUri;
					if (uri == null) {
						uri = helpUri;
					}

					form.UpdateContent(content, step.Buttons, uri);
				}
			} else {
				// With no current step, the form is cleared and shows no buttons.
				form.UpdateContent(null, WizardButtons.None, null);
			}
		}
		#endregion

		#region Events
		private void wizardForm_Load(object sender, EventArgs e) {
			try {
				if (currentStep == null) {
					// If the step collection is empty, whatever its indexer throws is caught below
					// and routed to Error.
					currentStep = steps[0];
				}

				// Begin fires after the starting step is chosen but before its content is loaded
				// and shown.
				OnBegin(new WizardEventArgs(this, currentStep, wizardForm.StateBag));
				UpdateContent();
			} catch (Exception ex) {
				if (!ExceptionUtility.IsCanceled(ex)) {
					OnError(new WizardErrorEventArgs(ex, this, wizardForm.StateBag));
				}
			} catch {
				// cannot propagate
			}
		}

		private void wizardForm_Back(object sender, EventArgs e) {
			try {
				// The step's Previous is only the proposed target; Back handlers may replace
				// NewStep or cancel. A null current step or content throws here and goes to Error.
				WizardStepEventArgs args = new WizardStepEventArgs(this, currentStep, currentStep.Previous, wizardForm.StateBag);
				// The content's Back handlers vote first; the wizard's Back handlers see that vote
				// and may overturn it.
				args.Cancel = currentStep.Content.MoveBack(wizardForm.StateBag);
				OnBack(args);
				if (!args.Cancel) {
					// The field is set directly, skipping the setter's equality check, so
					// UpdateContent runs even if NewStep equals the current step.
					currentStep = args.NewStep;
					UpdateContent();
				}
			} catch (Exception ex) {
				if (!ExceptionUtility.IsCanceled(ex)) {
					OnError(new WizardErrorEventArgs(ex, this, wizardForm.StateBag));
				}
			} catch {
				// cannot propagate
			}
		}

		private void wizardForm_Next(object sender, EventArgs e) {
			try {
				// Same flow as the Back handler, proposing the step's Next.
				WizardStepEventArgs args = new WizardStepEventArgs(this, currentStep, currentStep.Next, wizardForm.StateBag);
				args.Cancel = currentStep.Content.MoveNext(wizardForm.StateBag);
				OnNext(args);
				if (!args.Cancel) {
					currentStep = args.NewStep;
					UpdateContent();
				}
			} catch (Exception ex) {
				if (!ExceptionUtility.IsCanceled(ex)) {
					OnError(new WizardErrorEventArgs(ex, this, wizardForm.StateBag));
				}
			} catch {
				// cannot propagate
			}
		}

		private void wizardForm_Finish(object sender, EventArgs e) {
			try {
				// Finish handler exceptions are swallowed, so the dialog always closes with OK.
				OnFinish(new WizardEventArgs(this, currentStep, wizardForm.StateBag));
			} catch {
				// cannot propagate
			}

			wizardForm.DialogResult = DialogResult.OK;
			wizardForm.Close();
		}

		private void wizardForm_Cancel(object sender, EventArgs e) {
			// The content's Canceled event runs before the wizard's Cancel event, outside the try.
			if (currentStep != null && currentStep.Content != null) {
				currentStep.Content.Cancel();
			}
			try {
				OnCancel(new WizardEventArgs(this, currentStep, wizardForm.StateBag));
			} catch {
				// cannot propagate
			}

			wizardForm.DialogResult = DialogResult.Cancel;
			wizardForm.Close();
		}

		private void wizardForm_LeaveStep(object sender, EventArgs e) {
			try {
				// The content copies its control values into the state bag before LeaveStep
				// handlers see it.
				currentStep.Content.SaveStateBag(wizardForm.StateBag);
				OnLeaveStep(new WizardEventArgs(this, currentStep, wizardForm.StateBag));
			} catch (Exception ex) {
				if (!ExceptionUtility.IsCanceled(ex)) {
					OnError(new WizardErrorEventArgs(ex, this, wizardForm.StateBag));
				}
			} catch {
				// cannot propagate
			}
		}

		private delegate void UpdateContentDelegate();

		/// <summary>
		/// Each public event keeps its handlers in a private delegate field; the matching On method
		/// calls it only when some handler is attached.
		/// </summary>
		private WizardEventHandler beginCallbacks;
		/// <summary>
		/// Occurs when the wizard is about to be shown
		/// </summary>
		public event WizardEventHandler Begin {
			add {
				beginCallbacks += value;
			}

			remove {
				beginCallbacks -= value;
			}
		}

		private WizardStepEventHandler backCallbacks;
		/// <summary>
		/// Occurs when the user presses the 'Back' button.
		/// </summary>
		public event WizardStepEventHandler Back {
			add {
				backCallbacks += value;
			}

			remove {
				backCallbacks -= value;
			}
		}

		private WizardStepEventHandler nextCallbacks;
		/// <summary>
		/// Occurs when the user presses the 'Next' button.
		/// </summary>
		public event WizardStepEventHandler Next {
			add {
				nextCallbacks += value;
			}

			remove {
				nextCallbacks -= value;
			}
		}

		private WizardEventHandler finishCallbacks;
		/// <summary>
		/// Occurs when the user presses the 'Finish' button.
		/// </summary>
		public event WizardEventHandler Finish {
			add {
				finishCallbacks += value;
			}

			remove {
				finishCallbacks -= value;
			}
		}

		private WizardEventHandler cancelCallbacks;
		/// <summary>
		/// Occurs when the user presses the 'Cancel' button.
		/// </summary>
		public event WizardEventHandler Cancel {
			add {
				cancelCallbacks += value;
			}

			remove {
				cancelCallbacks -= value;
			}
		}

		private WizardEventHandler leaveStepCallbacks;
		/// <summary>
		/// Occurs when the user leaves the current step.
		/// </summary>
		public event WizardEventHandler LeaveStep {
			add {
				leaveStepCallbacks += value;
			}

			remove {
				leaveStepCallbacks -= value;
			}
		}

		private WizardErrorEventHandler errorCallbacks;
		/// <summary>
		/// Specifies the action taken when an error occurrs.
		/// </summary>
		public event WizardErrorEventHandler Error {
			add {
				errorCallbacks += value;
			}

			remove {
				errorCallbacks -= value;
			}
		}

		/// <summary>
		/// With no Error handler attached, exceptions routed here are discarded.
		/// </summary>
		private void OnError(WizardErrorEventArgs e) {
			if (errorCallbacks != null) {
				errorCallbacks(this, e);
			}
		}

		private void OnBegin(WizardEventArgs e) {
			if (beginCallbacks != null) {
				beginCallbacks(this, e);
			}
		}

		private void OnBack(WizardStepEventArgs e) {
			if (backCallbacks != null) {
				backCallbacks(this, e);
			}
		}

		private void OnNext(WizardStepEventArgs e) {
			if (nextCallbacks != null) {
				nextCallbacks(this, e);
			}
		}

		private void OnFinish(WizardEventArgs e) {
			if (finishCallbacks != null) {
				finishCallbacks(this, e);
			}
		}

		private void OnCancel(WizardEventArgs e) {
			if (cancelCallbacks != null) {
				cancelCallbacks(this, e);
			}
		}

		private void OnLeaveStep(WizardEventArgs e) {
			if (leaveStepCallbacks != null) {
				leaveStepCallbacks(this, e);
			}
		}
		#endregion

		#region Designer Support Routines
		private void InitializeComponent() {
		}
		#endregion
	}
}
