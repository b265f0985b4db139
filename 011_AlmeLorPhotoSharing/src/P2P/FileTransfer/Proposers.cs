/*
 * Holds one Proposer per ResourceType, indexed by the enum's integer value, which must be 0, 1 or
 * 2.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	using AlmeLor.PhotoSharing.Data;

	internal sealed class Proposers
	{
		private Proposer[] proposers = new Proposer[3];

		public Proposers()
		{
			for(int index = 0; index < proposers.Length; index++)
			{
				proposers[index] = new Proposer((ResourceType)index);
			}
		}

		public Proposer this[ResourceType type]
		{
			get
			{
				return proposers[(int)type];
			}
		}
	}
}
