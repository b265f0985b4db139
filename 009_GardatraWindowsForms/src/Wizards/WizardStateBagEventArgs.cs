using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;

namespace Gardatra.Windows.Forms.Wizards
{
    /// <summary>
    /// Provides access to a wizard state bag during event execution.
    /// </summary>
    public class WizardStateBagEventArgs : EventArgs
    {
        private WizardStateBag stateBag;
        private Wizard wizard;

        /// <summary>
        /// The internal constructors mean only this assembly creates these arguments. StateBag may
        /// be null when the step has no WizardForm.
        /// </summary>
        internal WizardStateBagEventArgs(Wizard wizard, WizardStateBag stateBag)
        {
            this.wizard = wizard;
            this.stateBag = stateBag;
        }
	
        /// <summary>
        /// Gets wizard state bag.
        /// </summary>
        public WizardStateBag StateBag
        {
            get
            {
                return stateBag;
            }
        }

        /// <summary>
        /// Gets wizard.
        /// </summary>
        public Wizard Wizard
        {
            get
            {
                return wizard;
            }
        }
    }

    /// <summary>
    /// Provides access to a wizard state bag during cancelable event execution.
    /// </summary>
    public class WizardCancelStateBagEventArgs : WizardStateBagEventArgs
    {
        /// <summary>
        /// The value starts as false, so execution goes on unless a handler sets Cancel.
        /// </summary>
        private bool cancel;

        internal WizardCancelStateBagEventArgs(Wizard wizard, WizardStateBag bag)
            : base(wizard, bag)
        {
        }
	
        /// <summary>
        /// Gets or sets cancel value.  Execution is canceled if this property is set to true
        /// </summary>
        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                cancel = value;
            }
        }
    }
}
