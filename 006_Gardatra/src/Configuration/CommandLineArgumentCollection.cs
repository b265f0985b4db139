using System;
using System.Collections;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Read-only list of command line arguments, in command line order.
	/// </summary>
	public class CommandLineArgumentCollection : ReadOnlyCollectionBase
	{
		internal CommandLineArgumentCollection()
		{
		}

		internal int Add(CommandLineArgument argument)
		{
			return InnerList.Add(argument);
		}

		public CommandLineArgument this[int index]
		{
			get { return (CommandLineArgument)InnerList[index]; }
		}
	}
}
