/*
 * Calls the native ResetFP export of Gardatra.Native.dll and ignores any exception, such as a
 * missing library.
 */
namespace Gardatra.Drawing
{
	using System.Runtime.InteropServices;

	public sealed class FontUtility
	{
		private FontUtility()
		{
		}

		public static void PrepareFonts()
		{
			try
			{
				ResetFP();
			}
			catch
			{
			}
		}

		// helper

		[DllImport("Gardatra.Native.dll")]
		private static extern void ResetFP();
	}
}
