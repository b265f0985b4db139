using System;
using Xunit;

namespace AlmeLor.Client.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// Every key of the client's Res* enums has a text, so no window or message box of the
		/// client shows an empty text or fails to format one.
		/// </summary>
		[Fact]
		public void EveryResourceKeyHasAText()
		{
			foreach (Type type in typeof(Messages).Assembly.GetTypes())
			{
				if (!type.IsEnum || type.Namespace != "AlmeLor.Client" || !type.Name.StartsWith("Res"))
					continue;
				foreach (object value in Enum.GetValues(type))
					Assert.True(Messages.Message[(Enum)value] != null, type.Name + "." + value);
			}
		}
	}
}
