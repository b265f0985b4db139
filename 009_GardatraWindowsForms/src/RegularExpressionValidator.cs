using System.Text.RegularExpressions;

namespace Gardatra.Windows.Forms {
    using System.Drawing.Design;
    using System.Web.UI.Design.WebControls;
    using System.ComponentModel;

    /// <summary>
    /// Defines a class to provides use-define control over how input
    /// controls validates the user's input by matching the input value against
    /// the value of a regular expression.
    /// </summary>
    public class RegularExpressionValidator : BaseValidator {
        #region Constructors

        public RegularExpressionValidator() { }

        public RegularExpressionValidator(System.ComponentModel.IContainer container) : base(container) { }


        #endregion Constructors

        #region Fields

        private bool required = false;
        private string validationExpression = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Get or sets the regular expression that determine the value of the control
        /// referenced by <see cref="BaseValidator.ControlToValidate"/> is valid.
        /// </summary>
        /// <value>
        /// The regular expression.</value>
        [Category("Behavior")]
        [Browsable(true)]
        [Editor(typeof(RegexTypeEditor), typeof(UITypeEditor))]
        [DefaultValue("")]
        public string ValidationExpression {
            get { return validationExpression; }
            set { validationExpression = value; }
        }

        /// <summary>
        /// Get or sets the  value that determine whether the value of the control
        /// referenced by <see cref="BaseValidator.ControlToValidate"/> is a required
        /// field.
        /// </summary>
        /// <value>
        /// true if the control must be validate, false otherwise.</value>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Required {
            get { return required; }
            set { required = value; }
        }

        #endregion Properties

        /// <summary>
        /// Whitespace is trimmed first. Empty input is valid only when the field is not required,
        /// and the pattern is never tried.
        /// </summary>
        protected override bool EvaluateIsValid() {
            string text = this.ControlToValidate.Text.Trim();
            if (text.Length == 0) {
                return !required;
            }
            // The whole trimmed text must be the leftmost match. Example: pattern \d+ accepts
            // "123" but rejects "12a", whose match is "12".
            Match m = Regex.Match(text, validationExpression.Trim());
            return m.Value == text;
        }
    }
}
