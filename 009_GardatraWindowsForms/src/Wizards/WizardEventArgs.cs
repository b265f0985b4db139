using System;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// WizardEventArgs class
	/// </summary>
	/// <remarks>
	/// This class exists to provide developers with access to the wizard context
	/// and its associated data.
	/// </remarks>
	public class WizardEventArgs : EventArgs {
		private WizardStateBag stateBag;
		private WizardStep step;
		private Wizard wizard;

		/// <summary>
		/// Internal, so only the library builds these; wizard, step and state bag never change
		/// after construction.
		/// </summary>
		internal  WizardEventArgs(Wizard wizard, WizardStep step,  WizardStateBag stateBag) {
			this.wizard = wizard;
			this.stateBag = stateBag;
			this.step = step;
		}

		/// <summary>
		/// The WizardStateBag created for this wizard operation
		/// </summary>
		/// <remarks>
		/// This property is read-only by design.
		/// </remarks>
		public WizardStateBag StateBag {
			// Returns the same bag that was passed in, so changes to its entries are seen by
			// everyone holding it.
			get { return stateBag; }
		}

		/// <summary>
		/// The WizardStep that this event occurred on
		/// </summary>
		/// <remarks>
		/// This property is read-only by design.
		/// </remarks>
		public WizardStep Step {
			get { return step; }
		}

		/// <summary>
		/// The Wizard for this event.
		/// </summary>
		/// <remarks>
		/// This property is read-only by design.
		/// </remarks>
		public Wizard Wizard {
			get { return wizard; }
		}
	}
}
