using System;
using System.Globalization;
using System.ComponentModel;

namespace Gardatra
{
  /// <summary>
  /// A class to represent unsigned rational numbers (mixed format).
  /// </summary>
  [CLSCompliant(false)]
  public class URational : IFormattable
  {
    private uint numerator;       ///< Numerator
    private uint denominator;     ///< Denominator

    /// <summary>
    /// Create a Rational with a float as the base, and a given precision.
    /// </summary>
    /// <param name="value">Base number</param>
    /// <param name="precision">Approximation precision</param>
    public URational(float value, int precision)
    {
      // One extra power of ten is tried, as in Rational; int.MaxValue is left as is so the
      // increment cannot overflow.
      if (precision < int.MaxValue)
        ++precision;

      denominator = 1;
      // The cast to uint of a negative value is unchecked, so this type is meant for non-negative
      // inputs.
      numerator = (uint) Math.Ceiling(denominator * value);

      for (int i = 0; (numerator != denominator * value) && (i < precision); i++)
      {
        // The denominator is cast to int to match Math.BigMul, then compared with uint.MaxValue so
        // it stops before the denominator overflows.
        if (Math.BigMul((int) denominator, 10) > uint.MaxValue)
          return;

        denominator *= 10;
        numerator = (uint) Math.Ceiling(denominator * value);
      }
    }

    /// <summary>
    /// Create a URational with an unsigned numerator and denominator
    /// </summary>
    /// <param name="numerator">Numerator</param>
    /// <param name="denominator">Denominator</param>
    public URational(uint numerator, uint denominator)
    {
      this.numerator = numerator;
      this.denominator = denominator;
    }

    /// <summary>
    /// Get a value indicating whether the rational is defined
    /// </summary>
    public bool IsDefined
    {
      // 0/0 is the only undefined value.
      get { return numerator != 0 || denominator != 0; }
    }

    /// <summary>
    /// Get a value indicating whether the rational is finite
    /// </summary>
    public bool IsFinite
    {
      get { return denominator != 0; }
    }

    /// <summary>
    /// Get the unsigned numerator
    /// </summary>
    public uint Numerator
    {
      get { return this.numerator; }
    }

    /// <summary>
    /// Get the unsigned denominator
    /// </summary>
    public uint Denominator
    {
      get { return this.denominator; }
    }

    /// <summary>
    /// Get the value as a float
    /// </summary>
    [Browsable(false)]
    public double Value
    {
      // A zero denominator gives infinity or NaN here, not an exception.
      get { return (double) numerator / denominator; }
    }

    /// <summary>
    /// Convert this instance to the equivalent string representation, using the current culture
    /// </summary>
    /// <returns>Converted string</returns>
    public override string ToString()
    {
      return ToString(null, CultureInfo.CurrentCulture);
    }
    /// <summary>
    /// Convert this instance to the equivalent string representation, using the current culture
    /// </summary>
    /// <param name="format">Format string</param>
    /// <returns>Converted string</returns>
    public string ToString(string format)
    {
      return ToString(format, CultureInfo.CurrentCulture);
    }
    /// <summary>
    /// Convert this instance to the equivalent string representation using the specified culture
    /// </summary>
    /// <param name="formatProvider">Format provider</param>
    /// <returns>Converted string</returns>
    public string ToString(IFormatProvider formatProvider)
    {
      return ToString(null, formatProvider);
    }

    /// <summary>
    /// Generate a simplified Rational value
    /// </summary>
    /// <returns>Rational result</returns>
    public URational Simplify()
    {
      uint n = numerator;
      uint d = denominator;

      uint i = 2;
      // Trial division repeats the same i while it divides both, so 12/18 becomes 2/3. A zero
      // numerator or denominator returns unchanged.
      while (i <= n && i <= d)
      {
        if (n % i == 0 && d % i == 0)
        {
          n /= i;
          d /= i;
        }
        else
        {
          ++i;
        }
      }

      return new URational(n, d);
    }

    /// <summary>
    /// Convert this instance to the equivalent string representation using the specified format and culture
    /// </summary>
    /// <param name="format">Format string</param>
    /// <param name="formatProvider">Format provider</param>
    /// <returns>Converted string</returns>
    public string ToString(string format, IFormatProvider formatProvider)
    {
      if (format == null)
        format = "g";

      // An upper-case format letter formats the simplified value with the matching lower-case
      // layout.
      if (char.IsUpper(format, 0))
        return Simplify().ToString(format.ToLower(CultureInfo.InvariantCulture), formatProvider);

      string template;

      switch (format.Substring(0, 1))
      {
        case "g":
          if (format.Length > 1)
          {
            // The suffix gives the maximum number of decimals; a suffix that is not a number makes
            // int.Parse throw.
            int digits = int.Parse(format.Substring(1), CultureInfo.InvariantCulture);
            if (digits == 0)
              template = "{1}/{2} ({0})";
            else
              template = string.Format("{{1}}/{{2}} ({{0:0.{0}}})", new string('#', digits));
          }
          else
          {
            template = "{1}/{2} ({0:})";
          }
          break;

        case "f":
          if (format.Length > 1)
          {
            int digits = int.Parse(format.Substring(1), CultureInfo.InvariantCulture);
            if (digits == 0)
              template = "{0} ({1}/{2})";
            else
              template = string.Format("{{0:0.{0}}} ({{1}}/{{2}})", new string('#', digits));
          }
          else
          {
            template = "{0:} ({1}/{2})";
          }
          break;

        case "v":
          if (format.Length > 1)
          {
            int digits = int.Parse(format.Substring(1), CultureInfo.InvariantCulture);
            if (digits == 0)
              template = "{0}";
            else
              template = string.Format("{{0:0.{0}}}", new string('#', digits));
          }
          else
          {
            template = "{0:}";
          }
          break;

        case "r":
          template = "{1}/{2}";
          break;

        case "n":
          template = "{1}";
          break;

        case "d":
          template = "{2}";
          break;

        default:
          throw new ArgumentOutOfRangeException("format");
      }
      // The format arguments are, in order: {0} Value, {1} numerator, {2} denominator.
      return string.Format(formatProvider, template, Value, numerator, denominator);
    }
  }
}
