using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// CompareValidator control compares a value in the input control used to enter data, with a constant value or a 
	/// value in another input control.
	/// </summary>
	public class CompareValidator : BaseCompareValidator
	{
		private Control controlToCompare;
		private string valueToCompare = "";
		private ValidationCompareOperator op = ValidationCompareOperator.Equal;
		
		/// <summary>
		/// Default constructor. It creates an instance of <see cref="CompareValidator"/>
		/// with all the properties set to default values.
		/// </summary>
		public CompareValidator() 
		{
		}
		
		/// <summary>
		/// Constructor that takes a container that contains the <see cref="CompareValidator"/>.
		/// </summary>
		/// <param name="container">The container that contains the <see cref="CompareValidator"/></param>
		public CompareValidator(IContainer container) : base (container){
		}
		
		/// <summary>
		/// Get or sets the control to compare to.
		/// </summary>
		[Category("Behavior")][TypeConverter(typeof(ValidationControlConverter))][DefaultValue(null)]
		public Control ControlToCompare
		{
			get{
				return controlToCompare;
			}
			set{
				controlToCompare = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a constant value to compare to.
		/// </summary>
		[Category("Behavior")][DefaultValue("")]
		public string ValueToCompare
		{
			get{
				return valueToCompare;
			}
			set{
				valueToCompare = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the comparison operator.
		/// </summary>
		[Category("Behavior")][DefaultValue(ValidationCompareOperator.Equal)]
		public ValidationCompareOperator Operator
		{
			get{
				return op;
			}
			set{
				op = value;
			}
		}

		/// <summary>
		/// Evaluates the validity of the data of the control that is to be validated.
		/// The value is compared with the control to compare when one is set, otherwise
		/// with the constant compare value.
		/// </summary>
		/// <returns>Returns a boolean indicating if the data in the control is valid</returns>
		protected override bool EvaluateIsValid()
		{
        // When a control to compare is set it always wins, and ValueToCompare is ignored.
        // ControlToValidate must be set before validation runs.
        if (controlToCompare != null) {
          return Compare(ControlToValidate.Text, controlToCompare.Text, op, Type);
        } else {
          return Compare(ControlToValidate.Text, valueToCompare, op, Type);
        }
		}

		/// <summary>
		/// Overrides the EndInit method. When no control to compare is set, this method checks
		/// that the value in the ValueToCompare property matches the Type property before
		/// calling the base class end init.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">The exception is thrown when the value
		/// to compare does not match the specified data type</exception>
		public override void EndInit() 
		{
			object validValue;
			// The constant is checked against Type only when no control to compare is set. A value
			// assigned after EndInit is not checked here.
			if (controlToCompare == null && !Convert(valueToCompare, Type, out validValue)) {
				// Thrown before base.EndInit, so base initialization does not complete for a
				// mismatched value.
				throw new InvalidOperationException("The ValueToCompare property does not match the Type property");
    }
		base.EndInit();
		}
	}
}
