using System;
using System.Text;
using Gardatra.Interop;
using System.Globalization;

namespace Gardatra
{
  /// <summary>
  /// Options to perform text simplification
  /// </summary>
  [Flags]
  public enum SimplifyOptions
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0x0,

    /// <summary>
    /// Remove extended char's accents
    /// </summary>
    RemoveAccents = 0x1,

    /// <summary>
    /// Expand extended ligatures (oe, et, ...)
    /// </summary>
    ExpandLigatures = 0x2,

    /// <summary>
    /// Remove accents and expand ligatures
    /// </summary>
    All = RemoveAccents | ExpandLigatures,

    /// <summary>
    /// Remove diacritical marks (the name other callers give RemoveAccents)
    /// </summary>
    StripMarks = RemoveAccents,

    /// <summary>
    /// Compose the result (Unicode normalization form C)
    /// </summary>
    FormC = 0x4,

    /// <summary>
    /// Lowercase the result
    /// </summary>
    LowercaseWord = 0x8,

    /// <summary>
    /// Keep only letters, digits and spaces
    /// </summary>
    AlphaNumericOnly = 0x10
  }

  /// <summary>
  /// Utilities for the String class
  /// </summary>
  public sealed class StringUtility
  {
    private StringUtility()
    {
    }

    /// <summary>
    /// Converts the first letter of a string to title case.
    /// </summary>
    /// <param name="input">String to transform</param>
    /// <returns>Transformed string</returns>
    public static string ToFirstLetterTitleCase(string input)
    {
      if (input == null || input.Length == 0)
        return input;

      return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input.Substring(0, 1)) + input.Substring(1);
    }

    /// <summary>
    /// Performs text simplification
    /// </summary>
    /// <param name="input">Input text</param>
    /// <param name="simplify">Simplification options</param>
    /// <returns>Simplified text</returns>
    public static string Simplify(string input, SimplifyOptions simplify)
    {
      StringBuilder result = new StringBuilder();
      // A null input makes the foreach throw. Each char is folded on its own, so a surrogate pair
      // is passed as two separate halves.
      foreach (char ch in input)
      {
        string s = ch.ToString();

        // Remove diacritical marks (e.g. the 'é' character is converted to 'e')
        if ((simplify & SimplifyOptions.RemoveAccents) != 0)
        {
          int length = NativeMethods.FoldString((uint) MapFlags.DIACRITIC, s, 1, null, 0);
          // A required length of 2 or more (including the terminator) means FoldString produced
          // something for this char.
          if (length >= 2)
          {
            StringBuilder unicodeStuff = new StringBuilder(length);
            NativeMethods.FoldString((uint) MapFlags.DIACRITIC, s, 1, unicodeStuff, length);
            // Only the first folded char is kept: the base letter, with the combining mark that
            // follows it dropped.
            result.Append(unicodeStuff[0]);
            // A char that lost its accent skips the ligature pass below.
            continue;
          }
        }

        // Expand ligature (e.g. the 'œ' character is converted to "oe")
        if ((simplify & SimplifyOptions.ExpandLigatures) != 0)
        {
          int length = NativeMethods.FoldString((uint) MapFlags.LIGATURES_TO_EXPANSION, s, 1, null, 0);
          if (length >= 2)
          {
            StringBuilder unicodeStuff = new StringBuilder(length);
            NativeMethods.FoldString((uint) MapFlags.LIGATURES_TO_EXPANSION, s, 1, unicodeStuff, length);
            // Substring(0, length) keeps length chars, so the expansion is appended in full, such
            // as two letters for one ligature.
            result.Append(unicodeStuff.ToString().Substring(0, length));
            continue;
          }
        }

        result.Append(ch);
      }
      if ((simplify & SimplifyOptions.AlphaNumericOnly) != 0)
        for (int i = result.Length - 1; i >= 0; i--)
          if (!Char.IsLetterOrDigit(result[i]) && result[i] != ' ')
            result.Remove(i, 1);
      string simplified = result.ToString();
      if ((simplify & SimplifyOptions.LowercaseWord) != 0)
        simplified = simplified.ToLower(CultureInfo.CurrentCulture);
      if ((simplify & SimplifyOptions.FormC) != 0)
        simplified = simplified.Normalize(NormalizationForm.FormC);
      return simplified;
    }

    /// <summary>
    /// Remove all noisy meaningless characters from the beginning and the end of a string 
    /// </summary>
    /// <hide/>
    public static string Trim(string input)
    {
      if (input == null)
          return null;

      return input.Trim();
    }

    /// <summary>
    /// Transform the '\r' characters to '\n'
    /// </summary>
    /// <param name="input">Input string</param>
    /// <returns>Output string</returns>
    public static string CompactNewLines(string input)
    {
      if (input == null)
        return null;
      // "\r\n" is collapsed first so it becomes one '\n' rather than two.
      input = input.Replace("\r\n", "\n");
      input = input.Replace('\r', '\n');
      return input;
    }

    /// <summary>
    /// Transform the '\r', '\n' or "\r\n" sequences to the current platform line separators
    /// (<see cref="Environment.NewLine"/>)
    /// </summary>
    /// <param name="input">Input string</param>
    public static string ExpandNewLines(string input)
    {
      if (input == null)
        return null;
      // Every line break is first reduced to '\n', so "\r\n" input does not turn into a doubled
      // Environment.NewLine.
      input = input.Replace("\r\n", "\n");
      input = input.Replace('\r', '\n');
      return input.Replace("\n", Environment.NewLine);
    }
  }
}
