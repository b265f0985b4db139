using System.Collections.Generic;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// An ordered list of addresses, e.g. the cached chain of match sub-pages of an index.
	/// </summary>
	internal class AddressList : List<Address>
	{
		public AddressList()
		{
		}

		public AddressList(AddressList addresses)
			: base(addresses)
		{
		}
	}
}
