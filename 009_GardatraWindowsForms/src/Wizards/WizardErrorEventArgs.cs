using System;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// WizardErrorEventArgs class.
	/// </summary>
	/// <remarks>
	/// This class is used to communicate errors from wizard controls to application code.
	/// It stores the exception that occurred and provides access to the <see cref="Wizard"/>
	/// control that the error occurred in.
	/// </remarks>
	public class WizardErrorEventArgs : WizardStateBagEventArgs {
		private Exception exception;

		internal WizardErrorEventArgs(Wizard wizard, WizardStateBag stateBag) : this(null, wizard, stateBag) {
		}
		/// <summary>
		/// Error may be null, since the shorter constructor passes none; SetError can fill it in
		/// later.
		/// </summary>
		internal WizardErrorEventArgs(Exception ex, Wizard wizard, WizardStateBag stateBag) : base(wizard,stateBag) {
			exception = ex;
		}
		/// <summary>
		/// Error property.
		/// </summary>
		/// <remarks>
		/// This property is read-only by design.
		/// </remarks>
		public Exception Error {
			get { return exception; }
		}
		/// <summary>
		/// Internal, so Error stays read-only outside the library.
		/// </summary>
		internal void SetError(Exception ex) { exception = ex; }
	}
}
