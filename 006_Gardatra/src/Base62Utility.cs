using System;
using Gardatra;

namespace Gardatra {
	/// <summary>Utility class for base62 string operations</summary>
	/// <remarks>
	/// This utility class operates case-sensitive, but not every dumb software operates
	/// on case-sensitive domains and e-mail addresses, so make sure that the values you
	/// encode and decode properly deal with these cases.
	/// </remarks>
	public sealed class Base62Utility
	{
		/// <summary>
		/// Private constructor: the class only holds static members.
		/// </summary>
		private Base62Utility()
		{
		}

		/// <summary>Converts the long value into base62 string.</summary>
		/// <param name="value">The value.</param>
		/// <remarks>
		/// This routine does not perform any error-detection or correction. For example
		/// any character which is located in the five most significant ones exceeding
		/// the character 'F' leads to an unconverted value and no decoding with
		/// <see cref="Base62Utility.FromBase62" /> is possible. You should use a more
		/// sophisticated coding method for that if needed.
		/// </remarks>
		public static string ToBase62(long value)
		{
			// Zero encodes to an empty string, and FromBase62("") returns 0.
			string str = String.Empty;
			// Digits are prepended, most significant first; e.g. 125 = 2*62 + 1 gives "21".
			for (; value != 0; value /= 62)
			{
				int remainder = (int) (value % 62);
				// Digit order is 0-9 (0..9), a-z (10..35), A-Z (36..61).
				if (remainder < 10)
				{
					str = (char) ('0' + remainder) + str;
				}
				else if (remainder >= 10 && remainder < 36)
				{
					str = (char) ('a' + remainder - 10) + str;
				}
				else
				{
					str = (char) ('A' + remainder - 36) + str;
				}
			}
			return str;
		}

		/// <summary>Decodes the base62 string into long.</summary>
		/// <param name="value">Base62 string.</param>
		public static long FromBase62(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			long longValue = 0;
			// Reads from left to right, multiplying the running value by 62 for each character;
			// e.g. "21" gives 2*62 + 1 = 125.
			for (; value.Length > 0; value = value.Substring(1))
			{
				char c = value[0];
				if (c >= '0' && c <= '9')
				{
					longValue = longValue * 62 + (c - '0');
				}
				else if (c >= 'a' && c <= 'z')
				{
					longValue = longValue * 62 + (c - 'a' + 10);
				}
				else
				{
					// Anything not a digit or lowercase letter is taken as uppercase without a
					// range check.
					longValue = longValue * 62 + (c - 'A' + 36);
				}
			}
			return longValue;
		}
	}
}
