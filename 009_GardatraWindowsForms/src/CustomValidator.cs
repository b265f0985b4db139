using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
    /// <summary>
    /// A validator that only performs custom validation,
    /// using code you specify directly.
    /// </summary>
    [DefaultEvent("Validating")]
    public class CustomValidator: BaseValidator
    {
        /// <summary>
        /// Initializes a new instance of the CustomValidator
        /// class.
        /// </summary>
        public CustomValidator() {}
        
        /// <summary>
        /// Initializes a new instance of the CustomValidator
        /// class.
        /// </summary>
        /// <param name="container">
        /// A object that implements the System.ComponentModel.IContainer interface 
        /// to which this validator will add itself.
        /// </param>
        public CustomValidator(IContainer container) : base(container) {}
        
        /// <summary>
        /// Performs evaluation of the programmer-defined custom validation
        /// functions and set the IsValid properties of this validator control.
        /// </summary>
        /// <returns>
        /// true if the condition being validated is valid; otherwise, false.
        /// </returns>
        protected override bool EvaluateIsValid()
        {
            // IsValid comes from the args after all handlers have run, so the last handler to set
            // it wins.
            ValidationEventArgs args;
            args = new ValidationEventArgs();
            // If no handler is attached, the result is whatever ValidationEventArgs starts IsValid
            // as.
            OnValidating(args);
            return args.IsValid;
        }
        
        /// <summary>
        /// Gets or sets the input control to validate.
        /// </summary>
        /// <value>
        /// The input control to validate. The default is Empty.
        /// </value>
        /// <exception cref="ArgumentException">
		/// The control specified in the ControlToValidate property is not valid. Either
		/// the control cannot be found or the control does not have a valid property
		/// that can be accessed to retrieve its information.
        /// </exception>
        [
            Category("Behavior"),
            DefaultValue(null),
            TypeConverter(typeof(ReferenceConverter)),
            BrowsableAttribute(true)
        ]
        public override Control ControlToValidate
        {
            // Overridden only so the designer attributes apply. Behaviour stays in the base class.
            get {return base.ControlToValidate;}
            set {base.ControlToValidate = value;}
        }
        
        /// <summary>
        /// Occurs when the CustomValidator control is processed.
        /// </summary>
		[Category("Validation")]
        public event ValidationEventHandler Validating;

        /// <summary>
        /// Raises the OnValidating event.
        /// </summary>
        /// <param name="e">
        /// An System.EventArgs that contains the event data.
        /// </param>
        protected void OnValidating(ValidationEventArgs e)
        {
            // Handlers run synchronously on the caller's thread, and the args object is shared by
            // all of them.
            if (Validating != null) {
                Validating(this, e);
            }
        }
    }
}
