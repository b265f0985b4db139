/*
 * Compares validator text as a chosen data type. Type selects how text is parsed. Compare runs
 * both operands through Convert with that same type and then applies the operator to the CompareTo
 * result.
 */
namespace Gardatra.Windows.Forms {

  using System;
  using System.ComponentModel;
  using System.Globalization;


  public abstract class BaseCompareValidator : BaseValidator {

    private ValidationDataType type = ValidationDataType.String;


    protected BaseCompareValidator() {
    }


    protected BaseCompareValidator(IContainer container)
      : base(container) {
    }


    [DefaultValue(ValidationDataType.String)]
    [Category("Behavior")]
    public ValidationDataType Type {
      get {
        return type;
      }
      set {
        type = value;
      }
    }


    /// <summary>
    /// A left value that fails to convert returns false. DataTypeCheck passes once the left side
    /// converts, and a right side that fails to convert also passes. For example, Integer "5"
    /// against "7" with LessThan gives result -1, so it returns true.
    /// </summary>
    protected static bool Compare(String leftText, String rightText, ValidationCompareOperator op, ValidationDataType type) {

      object leftValue;
      if (!Convert(leftText, type, out leftValue)) {
        return false;
      }

      if (op != ValidationCompareOperator.DataTypeCheck) {

        object rightValue;
        if (!Convert(rightText, type, out rightValue)) {
          return true;
        }

        int result;
        switch (type) {
          // The right value is boxed as the same type as the left, because both came from Convert
          // with the same type, so CompareTo(object) accepts it.
          case ValidationDataType.Currency: result = ((decimal) leftValue).CompareTo(rightValue); break;
          case ValidationDataType.Date: result = ((DateTime) leftValue).CompareTo(rightValue); break;
          case ValidationDataType.Double: result = ((double) leftValue).CompareTo(rightValue); break;
          case ValidationDataType.Integer: result = ((int) leftValue).CompareTo(rightValue); break;
          case ValidationDataType.String:
            // The comparison is case-sensitive and uses the current culture, whereas parsing uses
            // the invariant culture.
            result = String.Compare((String) leftValue, (String) rightValue, false, CultureInfo.CurrentCulture);
            break;
          default: return true;

        }

        switch (op) {
          case ValidationCompareOperator.Equal: return (result == 0);
          case ValidationCompareOperator.GreaterThan: return (result > 0);
          case ValidationCompareOperator.GreaterThanEqual: return (result >= 0);
          case ValidationCompareOperator.LessThan: return (result < 0);
          case ValidationCompareOperator.LessThanEqual: return (result <= 0);
          case ValidationCompareOperator.NotEqual: return !(result == 0);
          default: return true;
        }
      }

      // When ValidationCompareOperator.DataTypeCheck return true
      return true;
    }


    /// <summary>
    /// Returns false when parsing throws FormatException or OverflowException, or when the type is
    /// not handled. Other exception types are not caught here.
    /// </summary>
    protected static bool Convert(String text, ValidationDataType type, out object value) {

      try {
        switch (type) {
          // The Currency style allows thousands separators, a decimal point and parentheses, so
          // "1,000.50" parses and "(5)" becomes -5.
          case ValidationDataType.Currency: value = Decimal.Parse(text, NumberStyles.Currency, CultureInfo.InvariantCulture); break;
          case ValidationDataType.Date: value = DateTime.Parse(text, CultureInfo.InvariantCulture); break;
          // Float style: surrounding whitespace, a leading sign, a decimal point and an exponent:
          // " 2.5 ", "-1.5" and "1e3" pass, but "1,000" fails.
          case ValidationDataType.Double: value = Double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture); break;
          // The default integer style rejects "12.0", and "3000000000" overflows Int32, so both
          // give false.
          case ValidationDataType.Integer: value = Int32.Parse(text, CultureInfo.InvariantCulture); break;
          case ValidationDataType.String: value = text; break;
          default: value = null; break;
        }
      }
      catch (FormatException) {
        value = null;
      }
      catch (OverflowException) {
        value = null;
      }

      // A String type with null text also yields false.
      return value != null;
    }
  }
}
