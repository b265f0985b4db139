/*
 * Carries the index of an already complete block that received more data, for CancelBlock.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	using System;

	internal class CancelBlockEventArgs : EventArgs
	{
		private int blockIndex;

		public CancelBlockEventArgs(int blockIndex)
		{
			this.blockIndex = blockIndex;
		}

		public int BlockIndex
		{
			get { return blockIndex; }
		}
	}
}
