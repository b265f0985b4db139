using Xunit;

namespace Gardatra.Tests
{
	public class Base62UtilityTests
	{
		[Fact]
		public void EncodesAndDecodesBothWays()
		{
			Assert.Equal("21", Base62Utility.ToBase62(125));
			Assert.Equal(125, Base62Utility.FromBase62("21"));
			Assert.Equal(123456789012L, Base62Utility.FromBase62(Base62Utility.ToBase62(123456789012L)));
		}
	}
}
