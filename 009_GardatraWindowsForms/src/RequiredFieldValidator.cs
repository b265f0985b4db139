using System.ComponentModel;

namespace Gardatra.Windows.Forms {
    /// <summary>
    /// Defines a class that ensure there is input for a target control supports validation.
    /// </summary>
    public class RequiredFieldValidator : BaseValidator {
        #region Constructors

        public RequiredFieldValidator() { }

        public RequiredFieldValidator(IContainer container) : base(container) { }


        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value that indicates the initial value of the input control.
        ///</summary>
        /// <value>
        /// The initial value of the input control.
        ///</value>
        [Localizable(true)]
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue("")]
        public string InitialValue {
            get { return initialValue; }
            set { initialValue = value; }
        }

        #endregion Properties

        #region Feilds

        private string initialValue = string.Empty;

        #endregion feilds

        #region Methods

        /// <summary>
        /// Valid when the trimmed text differs from the trimmed initial value. With the default
        /// empty initial value, blank or all-space input fails.
        /// </summary>
        protected override bool EvaluateIsValid() {
            return (ControlToValidate.Text.Trim() != initialValue.Trim());
        }

        #endregion Methods
    }
}
