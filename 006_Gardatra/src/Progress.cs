using System;
using Gardatra;

namespace Gardatra
{
	/// <summary>Describes a progress value.</summary>
	/// <remarks>The structure provides several helper methods and let's you
	/// configure the progress easily.</remarks>
	public struct Progress
	{
		/// <summary>
		/// No range checks: current may go below zero or above total.
		/// </summary>
		private int total;
		private int current;

		/// <summary>Initializes a progress object.</summary>
		/// <param name="total">Total amount.</param>
		/// <param name="current">Already done amount.</param>
		public Progress(int total, int current)
		{
			this.total = total;
			this.current = current;
		}

		/// <summary>Gets or sets the total amount.</summary>
		public int Total
		{
			get
			{
				return total;
			}
			set
			{
				total = value;
			}
		}

		/// <summary>Gets or sets the current amount.</summary>
		public int Current
		{
			get
			{
				return current;
			}
			set
			{
				current = value;
			}
		}

		/// <summary>Gets the remaining amount.</summary>
		public int Remaining
		{
			get
			{
				// Can be negative once current exceeds total.
				return total - current;
			}
		}

		/// <summary>Gets the progress value.</summary>
		public float CurrentProgress
		{
			get
			{
				// Float division: with total 0 this gives NaN or infinity rather than throwing;
				// e.g. 3 of 4 gives 0.75.
				return (float) current / total;
			}
		}

		/// <summary>Gets the remaining progress value.</summary>
		public float RemainingProgress
		{
			get
			{
				return 1 - CurrentProgress;
			}
		}

		/// <summary>Adds two progress objects.</summary>
		/// <param name="progress1">First progress object.</param>
		/// <param name="progress2">Second progress object.</param>
		public static Progress operator + (Progress progress1, Progress progress2)
		{
			return progress1.Add(progress2);
		}

		/// <summary>Adds two progress objects.</summary>
		/// <param name="progress2">Progress object.</param>
		public Progress Add(Progress progress2)
		{
			// Totals and current values are summed separately; e.g. (10,3) + (5,2) = (15,5).
			return new Progress(total + progress2.total,  current + progress2.current);
		}

		/// <summary>Increases the progress by one.</summary>
		/// <param name="progress">Original progress.</param>
		public static Progress operator ++ (Progress progress)
		{
			// Returns a new value; the struct operand itself is never changed.
			return progress.Increment();
		}

		/// <summary>Increases the progress by one.</summary>
		public Progress Increment()
		{
			return new Progress(total,  current + 1);
		}

		/// <summary>Decreases the progress by one.</summary>
		/// <param name="progress">Original progress.</param>
		public static Progress operator -- (Progress progress)
		{
			return progress.Decrement();
		}

		/// <summary>Decreases the progress by one.</summary>
		public Progress Decrement()
		{
			return new Progress(total,  current - 1);
		}

		/// <summary>Adds an integer to the progress value.</summary>
		/// <param name="progress">Progress value.</param>
		/// <param name="value">Integer value.</param>
		public static Progress operator + (Progress progress, int value)
		{
			return progress.Add(value);
		}

		/// <summary>Adds an integer to the progress value.</summary>
		/// <param name="value">Integer value.</param>
		public Progress Add(int value)
		{
			return new Progress(total, current + value);
		}

		/// <summary>Substracts an integer from the progress value.</summary>
		/// <param name="progress">Progress value.</param>
		/// <param name="value">Integer value.</param>
		public static Progress operator - (Progress progress, int value)
		{
			return progress.Substract(value);
		}

		/// <summary>Substracts an integer from the progress value.</summary>
		/// <param name="value">Integer value.</param>
		public Progress Substract(int value)
		{
			return new Progress(total, current - value);
		}

		/// <summary>Checks if two progress objects are equal.</summary>
		/// <param name="obj">Object to check against.</param>
		/// <remarks>Compares both target and current values.</remarks>
		public override bool Equals(object obj)
		{
			if (obj is Progress)
			{
				Progress progress = (Progress) obj;
				return total==progress.total && current==progress.current;
			}
			return false;
		}

		/// <summary>Gets the hashcode.</summary>
		/// <remarks>XOR is used to create the hashcode.</remarks>
		public override int GetHashCode()
		{
			// XOR makes (a,b) and (b,a) hash the same, which is allowed since only Equals decides
			// equality.
			return total.GetHashCode() ^ current.GetHashCode();
		}

		/// <summary>Empty progress object.</summary>
		/// <remarks>No <c>new</c> operator is needed for this value.</remarks>
		public static readonly Progress Empty;

		/// <summary>Checks if two progress objects are equal.</summary>
		/// <param name="x">First progress object.</param>
		/// <param name="y">Second progress object.</param>
		public static bool operator == (Progress x, Progress y)
		{
			return x.Equals(y);
		}

		/// <summary>Checks if two progress objects are not equal.</summary>
		/// <param name="x">First progress object.</param>
		/// <param name="y">Second progress object.</param>
		public static bool operator != (Progress x, Progress y)
		{
			return !x.Equals(y);
		}
	}
}
