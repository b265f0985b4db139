using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Wizards {
	public class WizardControl : UserControl {
		#region Constructors
		/// <summary>
		/// Protected, so only a derived step control can be created.
		/// </summary>
		protected WizardControl(IContainer container) : base() {
			if (container != null) {
				container.Add(this);
			}

			InitializeComponent();
		}

		protected WizardControl() : this(null) {}
		#endregion

		private Container components = null;

		/// <summary>
		/// Disposes the designer component container only on explicit disposal, not from the
		/// finalizer.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Properties
		private Wizard wizard;
		/// <summary>
		/// Null until the wizard shows this content for the first time through UpdateContent.
		/// </summary>
		public Wizard Wizard {
			get {
				return wizard;
			}
		}
		#endregion

		#region Methods
		public virtual void Pause() {
			OnPaused(EventArgs.Empty);
		}

		public virtual void Resume() {
			OnResumed(EventArgs.Empty);
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the wizard requests the values from the controls to be placed
		/// in the Wizard's StateBag so that state is preserver between wizard steps.
		/// </summary>
		[Category("Wizard")]
		public event WizardStateBagEventHandler UpdateStateBag;

		/// <summary>
		/// Occurs when the wizard requests the current values contained in the StateBag
		/// to be loaded into the controls prior to display.
		/// </summary>
		[Category("Wizard")]
		public event WizardStateBagEventHandler UpdateControls;

		/// <summary>
		/// Occurs when the user moves to the next step of the wizard.  The callbacks
		/// registered with this event can verify the information on the controls.
		/// If the event is cancelled, the wizard will not proceed to the next step.
		/// </summary>
		[Category("Wizard")]
		public event WizardCancelStateBagEventHandler Next;

		/// <summary>
		/// Occurs when the user tries to move to the previous step of the wizard.
		/// The callbacks registered with this event can verify the information on the
		/// controls. If the event is cancelled, the wizard will not move back to the
		/// previous step.
		/// </summary>
		[Category("Wizard")]
		public event WizardCancelStateBagEventHandler Back;

		[Category("Wizard")]
		public event EventHandler Canceled;
		[Category("Wizard")]
		public event EventHandler Paused;
		[Category("Wizard")]
		public event EventHandler Resumed;

		/// <summary>
		/// Returns true for every key, so arrow keys, Tab and Enter also reach this control instead
		/// of being used for dialog navigation.
		/// </summary>
		protected override bool IsInputKey(Keys keyData) {
			return true;
		}

		internal void SaveStateBag(WizardStateBag stateBag) {
			OnUpdateStateBag(new WizardStateBagEventArgs(wizard, stateBag));
		}

		internal void LoadStateBag(WizardStateBag stateBag) {
			OnUpdateControls(new WizardStateBagEventArgs(wizard, stateBag));
		}

		/// <summary>
		/// Returns true when a Next handler cancelled the move; the wizard then stays on the
		/// current step.
		/// </summary>
		internal bool MoveNext(WizardStateBag stateBag) {
			WizardCancelStateBagEventArgs e = new WizardCancelStateBagEventArgs(wizard, stateBag);
			OnNext(e);
			return e.Cancel;
		}

		/// <summary>
		/// Returns true when a Back handler cancelled the move.
		/// </summary>
		internal bool MoveBack(WizardStateBag stateBag) {
			WizardCancelStateBagEventArgs e = new WizardCancelStateBagEventArgs(wizard, stateBag);
			OnBack(e);
			return e.Cancel;
		}

		internal void SetWizard(Wizard value) {
			wizard = value;
		}

		internal void Cancel() {
			OnCanceled(EventArgs.Empty);
		}

		protected virtual void OnUpdateStateBag(WizardStateBagEventArgs e) {
			if (UpdateStateBag != null) {
				UpdateStateBag(this, e);
			}
		}

		protected virtual void OnUpdateControls(WizardStateBagEventArgs e) {
			if (UpdateControls != null) {
				UpdateControls(this, e);
			}
		}

		protected virtual void OnNext(WizardCancelStateBagEventArgs e) {
			if (Next != null) {
				Next(this, e);
			}
		}

		protected virtual void OnBack(WizardCancelStateBagEventArgs e) {
			if (Back != null) {
				Back(this, e);
			}
		}

		protected virtual void OnPaused(EventArgs e) {
			if (Paused != null) {
				Paused(this, e);
			}
		}

		protected virtual void OnResumed(EventArgs e) {
			if (Resumed != null) {
				Resumed(this, e);
			}
		}

		protected virtual void OnCanceled(EventArgs e) {
			if (Canceled != null) {
				Canceled(this, e);
			}
		}
		#endregion

		#region WindowsForms ClassDesigner additions
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent() {
			this.BackColor = Color.White;
			this.Name = "WizardControl";
			this.Size = new System.Drawing.Size(495, 312);
		}
		#endregion
	}
}
