using System;
using Gardatra;
using Gardatra.Resources;

namespace Gardatra
{
	/// <summary>
	/// Provides helper methods for exceptions.
	/// </summary>
	public sealed class ExceptionUtility
	{
		/// <summary>
		/// Private constructor: the class only holds static members.
		/// </summary>
		private ExceptionUtility()
		{
		}

		/// <summary>Checks whether the exception is a cancel operation.</summary>
		/// <param name="ex">Exception to check.</param>
		/// <remarks>So far it is said that the COM exception -2147023895 (0x800703E9)
		/// is a canceled operation exception, and it is mapped to the
		/// ThreadAbortException.</remarks>
		public static bool IsCanceled(Exception ex)
		{
			// Also true when a ThreadAbortException sits anywhere in the inner exception chain.
			return HasInnerType(ex, typeof(System.Threading.ThreadAbortException));
		}

		/// <summary>Checks whether the exception contains an inner exception of the type passed.</summary>
		/// <param name="ex">Exception to check.</param>
		/// <param name="type">Type of the inner exception.</param>
		public static bool HasInnerType(Exception ex, Type type)
		{
			return GetInnerException(ex, type) != null;
		}

		/// <summary>Checks whether the exception contains an inner exception of the type passed.</summary>
		/// <param name="ex">Exception to check.</param>
		/// <param name="type">Type of the inner exception.</param>
		public static Exception GetInnerException(Exception ex, Type type)
		{
			// Iterate through exceptions and check for the inner types
			for (Exception currentEx = ex; currentEx != null; currentEx = currentEx.InnerException)
			{
				// Subclasses also match, because IsAssignableFrom is used rather than exact type
				// equality.
				if (type.IsAssignableFrom(currentEx.GetType()))
				{
					return currentEx;
				}
			}

			// Return null at the end
			return null;
		}

		/// <summary>Throw an unmanaged exception.</summary>
		/// <remarks>Use this if a function returned an error code, but no <see cref="Exception" />s were set.
		/// Basically it throws an <see cref="UnmanagedException" />.</remarks>
		public static void ThrowUnmanagedException()
		{
			throw new UnmanagedException(Messages.Message[ResGardatra.UnmanagedException]);
		}

		/// <summary>Returns an unmanaged exception.</summary>
		/// <remarks>Use this if a function returned an error code, but no <see cref="Exception" />s were set.
		/// Basically it returns an <see cref="UnmanagedException" />.</remarks>
		public static Exception GetUnmanagedException()
		{
			try
			{
				// Throwing first gives the returned exception a filled-in stack trace.
				ThrowUnmanagedException();
				return null;
			}
			catch (Exception ex)
			{
				return ex;
			}
		}
	}
}
