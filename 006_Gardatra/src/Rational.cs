using System;
using System.ComponentModel;
using System.Globalization;

namespace Gardatra
{
  /// <summary>
  /// A class to represent rational numbers (mixed format).
  /// </summary>
  public class Rational : IFormattable
  {
    private int numerator;       ///< Numerator
    private int denominator;     ///< Denominator

    /// <summary>
    /// Create a Rational with a float as the base, and a given precision.
    /// </summary>
    /// <param name="value">Base number</param>
    /// <param name="precision">Approximation precision</param>
    public Rational(float value, int precision)
    {
      // The increment lets the loop below try one more power of ten than requested, so a precision
      // of 0 still tries a denominator of 10; int.MaxValue is left as is so the increment cannot
      // overflow.
      if (precision < int.MaxValue)
        ++precision;

      denominator = 1;
      // Math.Ceiling rounds up, so a value that is not exact is approximated from above: 0.33 with
      // precision 1 tries 1/1, then 4/10, then 33/100.
      numerator = (int) Math.Ceiling(denominator * value);

      // The loop stops once the numerator equals denominator * value (an exact fit), or after
      // precision + 1 powers of ten.
      for (int i = 0; (numerator != denominator * value) && (i < precision); i++)
      {
        // This check stops the denominator before it passes int.MaxValue; the constructor then
        // keeps the last approximation it reached.
        if (Math.BigMul(denominator, 10) > int.MaxValue)
          return;

        denominator *= 10;
        numerator = (int) Math.Ceiling(denominator * value);
      }
    }

    /// <summary>
    /// Create a Rational with an integer numerator and denominator
    /// </summary>
    /// <param name="numerator">Numerator</param>
    /// <param name="denominator">Denominator</param>
    public Rational(int numerator, int denominator)
    {
      this.numerator = numerator;
      this.denominator = denominator;
    }

    /// <summary>
    /// Get a value indicating whether the rational is defined
    /// </summary>
    public bool IsDefined
    {
      // 0/0 is the only undefined value; 0/n and n/0 both count as defined.
      get { return numerator != 0 || denominator != 0; }
    }

    /// <summary>
    /// Get a value indicating whether the rational is finite
    /// </summary>
    public bool IsFinite
    {
      // A zero denominator marks an infinite value (n/0), which still counts as defined when n is
      // not 0.
      get { return denominator != 0; }
    }

    /// <summary>
    /// Get the sign of the rational
    /// </summary>
    public int Sign
    {
      get
      {
        // For n/0 the sign comes from the numerator alone, since Math.Sign(0) would make the
        // product 0.
        if (denominator == 0)
          return Math.Sign(numerator);
        return Math.Sign(numerator) * Math.Sign(denominator);
      }
    }

    /// <summary>
    /// Get the integer numerator
    /// </summary>
    public int Numerator
    {
      get { return this.numerator; }
    }

    /// <summary>
    /// Get the integer denominator
    /// </summary>
    public int Denominator
    {
      get { return this.denominator; }
    }

    /// <summary>
    /// Get the value as a float
    /// </summary>
    [Browsable(false)]
    public double Value
    {
      // A zero denominator makes this floating-point division give infinity or NaN, never an
      // exception.
      get { return (double) numerator / denominator; }
    }

    /// <summary>
    /// Generate a simplified Rational value
    /// </summary>
    /// <returns>Rational result</returns>
    public Rational Simplify()
    {
      // Factors are removed from the absolute values, and the sign is put back on the numerator at
      // the end, so -2/-4 becomes 1/2 and 2/-4 becomes -1/2.
      int n = Math.Abs(numerator);
      int d = Math.Abs(denominator);

      int i = 2;
      // Trial division keeps dividing by the same i while it divides both, so repeated factors
      // come out: 12/18 goes to 6/9, then 2/3.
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

      // The result always has a non-negative denominator. A zero numerator or denominator stops
      // the loop at once, so 0/5 stays 0/5 and 5/0 stays 5/0.
      return new Rational(n * Sign, d);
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
    /// Convert this instance to the equivalent string representation using the specified format and culture
    /// </summary>
    /// <param name="format">Format string</param>
    /// <param name="formatProvider">Format provider</param>
    /// <returns>Converted string</returns>
    public string ToString(string format, IFormatProvider formatProvider)
    {
      if (format == null)
        format = "g";

      // An upper-case format letter means the same layout applied to the simplified value, so "R"
      // on 2/4 gives "1/2".
      if (char.IsUpper(format, 0))
        return Simplify().ToString(format.ToLower(CultureInfo.InvariantCulture), formatProvider);

      string template;

      switch (format.Substring(0, 1))
      {
        case "g":
          if (format.Length > 1)
          {
            // The digits after the letter give the maximum number of decimals, so "g2" on 1/3
            // gives "1/3 (0.33)". A suffix that is not a number makes int.Parse throw.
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
