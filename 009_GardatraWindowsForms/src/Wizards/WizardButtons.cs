using System;

namespace Gardatra.Windows.Forms.Wizards {

	/// <summary>
	/// Specifies the different wizard button values that can be allowed.
	/// </summary>
	[Flags]
	public enum WizardButtons {
		/// <summary>
		/// Specifies that no buttons are allowed.
		/// </summary>
		None        = 0x0000,

		/// <summary>
		/// Specifies that Next button is allowed.
		/// </summary>
		Next        = 0x0001,

		/// <summary>
		/// Specifies that Finish button is allowed.
		/// </summary>
		Finish      = 0x0002,

		/// <summary>
		/// Specifies that Back button is allowed.
		/// </summary>
		Back        = 0x0004,

		/// <summary>
		/// Specifies that Cancel button is allowed.
		/// </summary>
		Cancel      = 0x0008,

		/// <summary>
		/// Other names of Back, Finish and Cancel that some wizards use.
		/// </summary>
		Previous    = Back,
		OK          = Finish,
		Quit        = Cancel,

		/// <summary>
		/// Specifies the buttons to display in a welcome page.
		/// </summary>
		Welcome     = Next + Cancel,

		/// <summary>
		/// Specifies that standard buttons are allowed.
		/// </summary>
		Standard    = Next + Back + Cancel,

		/// <summary>
		/// Specifies that Finish and Back/Cancel buttons are allowed.
		/// </summary>
		ProceedAndFinish = Finish + Back + Cancel,

		/// <summary>
		/// Specifies that either Next or Finish button is allowed.
		/// </summary>
		NextOrFinish = Next + Finish,

		/// <summary>
		/// Specifies that Next, Back and Finish buttons are allowed.
		/// </summary>
		ProceedOrFinish = Next + Back + Finish,
	}
}
