using System;

using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// The exception that is thrown when a photo count is invalid.
	/// </summary>
	public class InvalidPhotoCountException : Exception
	{
		/// <summary>
		/// Constructs a new instance of the <see cref="AlmeLor.PhotoSharing.Data.InvalidPhotoCountException">AlmeLor.PhotoSharing.Data.InvalidPhotoCountException</see> class with its message string set to s generic message.
		/// </summary>
		public InvalidPhotoCountException() : base("Invalid photo count")
		{
			// Int32.MinValue and Int32.MaxValue mean "not specified". A real count or bound equal
			// to them cannot be told apart from no value.
			this.argument = string.Empty;
			this.photoCount = Int32.MinValue;
			this.expectedMinValue = Int32.MinValue;
			this.expectedMaxValue = Int32.MaxValue;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="AlmeLor.PhotoSharing.Data.InvalidPhotoCountException">AlmeLor.PhotoSharing.Data.InvalidPhotoCountException</see> class with its message string set to s generic message, showing the value of the parameter in the message string.
		/// </summary>
		/// <param name="value">The value that caused the exception.</param>
		public InvalidPhotoCountException(int value) : base(string.Format("{0} is an invalid photo count", value))
		{
			// Only the value is known, so Argument stays empty and both bounds stay open.
			this.argument = string.Empty;
			this.photoCount = value;
			this.expectedMinValue = Int32.MinValue;
			this.expectedMaxValue = Int32.MaxValue;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="AlmeLor.PhotoSharing.Data.InvalidPhotoCountException">AlmeLor.PhotoSharing.Data.InvalidPhotoCountException</see> class with its message string set to s specified message.
		/// </summary>
		/// <param name="argument">The argument illegally containing the invalid value.</param>
		/// <param name="value">The value that caused the exception.</param>
		public InvalidPhotoCountException(string argument, int value) : base(string.Format("{0} is an invalid photo count value for \"{1}\".", value, argument))
		{
			// Example: argument "count" and value -1 give the message: -1 is an invalid photo
			// count value for "count".
			this.argument = argument;
			this.photoCount = value;
			this.expectedMinValue = Int32.MinValue;
			this.expectedMaxValue = Int32.MaxValue;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="AlmeLor.PhotoSharing.Data.InvalidPhotoCountException">AlmeLor.PhotoSharing.Data.InvalidPhotoCountException</see> class with its message string set to s specified message.
		/// </summary>
		/// <param name="argument">The argument illegally containing the invalid value.</param>
		/// <param name="value">The value that caused the exception.</param>
		/// <param name="minValue">The minimum expected value of the argument.</param>
		public InvalidPhotoCountException(string argument, int value, int minValue) : base(string.Format("{0} is an invalid photo count value for \"{1}\" (expected to be greater than {2})", value, argument, minValue))
		{
			// The message says "greater than" minValue, but nothing here checks that value is
			// below it. ExpectedMaxValue stays at Int32.MaxValue.
			this.argument = argument;
			this.photoCount = value;
			this.expectedMinValue = minValue;
			this.expectedMaxValue = Int32.MaxValue;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="AlmeLor.PhotoSharing.Data.InvalidPhotoCountException">AlmeLor.PhotoSharing.Data.InvalidPhotoCountException</see> class with its message string set to s specified message.
		/// </summary>
		/// <param name="argument">The argument illegally containing the invalid value.</param>
		/// <param name="value">The value that caused the exception.</param>
		/// <param name="minValue">The minimum expected value of the argument.</param>
		/// <param name="maxValue">The maximum expected value of the argument.</param>
		public InvalidPhotoCountException(string argument, int value, int minValue, int maxValue) : base(string.Format("{0} is an invalid photo count value for \"{1}\" (expected to be between {2} and {3})", value, argument, minValue, maxValue))
		{
			// The bounds are stored as given. The constructor does not check that minValue <=
			// maxValue or that value lies outside them.
			this.argument = argument;
			this.photoCount = value;
			this.expectedMinValue = minValue;
			this.expectedMaxValue = maxValue;
		}

		/// <summary>
		/// Gets the argument illegally containing the invalid value or an empty string if none was specified.
		/// </summary>
		/// <value>The argument illegally containing the invalid value or an empty string if none was specified.</value>
		public string Argument
		{
			get
			{
		        return this.argument;
			}
		}

		/// <summary>
		/// Gets the value that caused the exception or Int32.MinValue if none was specified.
		/// </summary>
		/// <value>The value that caused the exception or Int32.MinValue if none was specified.</value>
		public int PhotoCount
		{
			get
			{
		        return this.photoCount;
			}
		}

		/// <summary>
		/// Gets the minimum expected value of the argument or Int32.MinValue if none was specified.
		/// </summary>
		/// <value>The minimum expected value of the argument or Int32.MinValue if none was specified.</value>
		public int ExpectedMinValue
		{
			get
			{
		        return this.expectedMinValue;
			}
		}

		/// <summary>
		/// Gets the maximum expected value of the argument or Int32.MaxValue if none was specified.
		/// </summary>
		/// <value>The maximum expected value of the argument or Int32.MaxValue if none was specified.</value>
		public int ExpectedMaxValue
		{
			get
			{
		        return this.expectedMaxValue;
			}
		}

		#region Private Members
		private string argument;
		private int    photoCount;
		private int    expectedMinValue;
		private int    expectedMaxValue;
		#endregion
	}
}
