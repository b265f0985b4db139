namespace Gardatra.Diagnostics
{
	using System.Diagnostics;

	/// <summary>
	/// Provides a set of simple methods that help you trace the execution of your code.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The messages are written through <see cref="System.Diagnostics.Trace"/>, so they reach
	/// the listeners registered in <see cref="System.Diagnostics.Trace.Listeners"/>.
	/// </para>
	/// <para>
	/// In order to enable trace commands, define the symbol TRACE at compile time.
	/// </para>
	/// </remarks>
	public sealed class Trace
	{
		#region Constructor

		/// <summary>
		/// Private constructor: the class only exposes static methods.
		/// </summary>
		private Trace()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Emits an error message and an detailed error message to the trace listeners
		/// in the <see cref="System.Diagnostics.Trace.Listeners"/> collection.
		/// </summary>
		/// <param name="message">A message to emit.</param>
		/// <param name="details">A detailed message to emit.</param>
		[Conditional("TRACE")]
		public static void Fail(string message, object details)
		{
			Fail(message);
			// details must not be null, because ToString is called on it directly; it is written
			// under the "details" category after the failure line.
			System.Diagnostics.Trace.WriteLine(details.ToString(), "details");
		}
		/// <summary>
		/// Emits an error message to the trace listeners in the <see cref="System.Diagnostics.Trace.Listeners"/> collection.
		/// </summary>
		/// <param name="message">A message to emit.</param>
		[Conditional("TRACE")]
		public static void Fail(string message)
		{
			System.Diagnostics.Trace.WriteLine(message, "failure");
		}

		#endregion

	}
}
