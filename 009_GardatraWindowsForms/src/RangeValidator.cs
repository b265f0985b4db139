using System;
using System.ComponentModel;

namespace Gardatra.Windows.Forms {
    /// <summary>
    /// Defines a class to validate value of target control is greater or equals
    /// than a fixed value, check the tagget control value is over range, and other
    /// comparable type-safe controls.
    /// </summary>
    public class RangeValidator : BaseCompareValidator {
        #region Constructors

        public RangeValidator() { }

        public RangeValidator(IContainer container) : base(container) { }


        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the minimum comparable value.
        /// </summary>
        /// <value>
        /// Mimumum comparable value as string.</value>
        [DefaultValue("")]
        [Category("Behavior")]
        public string MinimumValue {
            get {
                return minimumValue;
            }
            set {
                minimumValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum comparable value.
        /// </summary>
        /// <value>
        /// Maximum comparable value as string.</value>
        [Category("Behavior")]
        [DefaultValue("")]
        public string MaximumValue {
            get {
                return maximumValue;
            }
            set {
                maximumValue = value;
            }
        }

        #endregion Properties

        #region Fields

        private string minimumValue = string.Empty;
        private string maximumValue = string.Empty;

        #endregion Feilds

        #region Methods

        /// <summary>
        /// Both bounds are inclusive and compared as Type. The control's text must pass both.
        /// </summary>
        protected override bool EvaluateIsValid() {
            return Compare(ControlToValidate.Text, this.minimumValue,
                ValidationCompareOperator.GreaterThanEqual, this.Type)
                && Compare(ControlToValidate.Text, this.maximumValue,
                ValidationCompareOperator.LessThanEqual, this.Type);
        }

        /// <summary>
        /// Checks the bounds once designer initialization finishes. Each must convert to Type, and
        /// minimum must be strictly below maximum, so equal bounds throw.
        /// </summary>
        public override void EndInit() {
            object value;
            if (Convert(minimumValue, Type, out value) == false) {
                throw new InvalidOperationException(
                    Messages.Message[ResValidator.MinimumDoNotMatch]);
            }
            if (Convert(maximumValue, Type, out value) == false) {
                throw new InvalidOperationException(
                    Messages.Message[ResValidator.MaximumDoNotMatch]);
            }
            // Example: with Integer type, "5" and "5" fail here, and "1" and "10" pass.
            if (Compare(minimumValue, maximumValue,
                ValidationCompareOperator.LessThan, Type) == false) {
                throw new InvalidOperationException(
                    Messages.Message[ResValidator.MinimumLowerThanMaximum]);
            }
            base.EndInit();
        }
        #endregion Methods
    }
}
