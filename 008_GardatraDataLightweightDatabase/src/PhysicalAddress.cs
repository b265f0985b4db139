/*
 * Wraps one bucket's page-and-offset Address as a LogicalAddress, as the item enumerator yields
 * it.
 */
namespace Gardatra.Data.LightweightDatabase
{
	internal class PhysicalAddress : LogicalAddress
	{
		private Address address;

		internal PhysicalAddress(Address address)
		{
			this.address = address;
		}

		public Address Address
		{
			get
			{
				return address;
			}
		}
	}
}
