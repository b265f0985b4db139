/*
 * Declares five delegate signatures for wizard events; each takes the raising object and its own
 * event-arguments type, and handlers return nothing, so results flow back only through those
 * arguments.
 */
namespace Gardatra.Windows.Forms.Wizards {

	public delegate void WizardEventHandler(object sender, WizardEventArgs e);
	public delegate void WizardStateBagEventHandler(object sender, WizardStateBagEventArgs e);
	public delegate void WizardCancelStateBagEventHandler(object sender, WizardCancelStateBagEventArgs e);
	public delegate void WizardErrorEventHandler(object sender, WizardErrorEventArgs e);
	public delegate void WizardStepEventHandler(object sender, WizardStepEventArgs e);
}
