/*
 * Maps a file read-only and serves it in 32 KiB blocks, each handed out in chunks of at most 8
 * KiB. Per-block byte counts the receiver already holds are skipped. After setup the blocks are
 * shuffled, so GetBlockToSend, which takes the first unfinished block in the array, picks blocks
 * in random order. Read returns a DataBuffer built from an address inside the mapped view.
 * Completed and Progress count finished blocks, and UpdateBlockState marks a block finished by its
 * file index.
 */
using System;

using Gardatra;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.AlmeLor.P2P;

namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	
	//***************************************************************************
	// UploadFile
	//***************************************************************************

	internal class UploadFile {
		
		private const int BlockSize = 0x8000;	// 32k
		private const int SendSize = 0x2000;	// Chunks read and sent by the senders to the servant -- 8k
		
		/// <summary>
		/// Index is the block's position in the file and survives the shuffle; Sent counts bytes of
		/// Size already handed out.
		/// </summary>
		private class FileBlock {
			private int index;
			private int size;
			private int sent;

			public FileBlock(int index, int size, int sent) {
				this.index = index;
				this.size = size;
				this.sent = sent;
			}
			
			public int Index {
				get { return this.index; }
			}

			public int Offset {
				// Example: block 2 with 8192 bytes sent gives 2 * 32768 + 8192 = 73728, the next
				// unsent byte in the file.
				get { return this.index * UploadFile.BlockSize + this.sent; }
			}
			
			public int Size {
				get { return this.size; }
			}
			
			public int Sent {
				get { return this.sent; }
				set { this.sent = value; }
			}
			
			public int RemainingSize {
				get { return this.size - this.sent; }
			}
			
			public bool Completed {
				get { return this.sent == this.size; }
			}
		}
	
		//-----------------------------------------------------------------------
		// Members
		//-----------------------------------------------------------------------
		
		private FileMapping fileMapping;
		private FileMappingView view;
		private FileBlock[] blocks;
		/// <summary>
		/// Counted once per block: when the receiver already holds it, when its last chunk is read
		/// or when an update marks it done.
		/// </summary>
		private int completedBlocs;
		
		//-----------------------------------------------------------------------
		// Constructors
		//-----------------------------------------------------------------------
		
		public UploadFile(string filename, int[] acceptedBlocks) {
			this.fileMapping = FileMapping.OpenRead(filename);
			this.view = this.fileMapping.CreateView(0, (int)this.fileMapping.Size, FileMappingViewAccess.Read);
			this.InitializeBlocks(this.view.Length, acceptedBlocks);
		}

		//-----------------------------------------------------------------------
		// Properties
		//-----------------------------------------------------------------------

		public Progress Progress {
			get { 
				return new Progress(this.blocks.Length, this.completedBlocs);
			}
		}
		
		public int Size {
			get {
				return this.view.Length;
			}
		}

		public bool Completed {
			get {
				return this.completedBlocs == this.blocks.Length;
			}
		}
		
		//-----------------------------------------------------------------------
		// Methods
		//-----------------------------------------------------------------------
		
		public bool UpdateBlockState(int blockIndex, UpdateAction action) {
			bool completed = false;
			FileBlock block = null;
			
			// Searched by Index because the shuffled array position no longer equals the block's
			// file index.
			for (int i = 0; i < this.blocks.Length; i++) {
				FileBlock b = this.blocks[i];
				if (b.Index == blockIndex) {
					block = b;
					break;
				}
			}
			
			if (block == null) {
				return false;
			}
					
			// Uses the same per-block lock as Read; a block that is already complete is not
			// counted twice.
			lock (block) {
				if (!block.Completed) {
					// Marking the block fully sent also stops Read from handing it out again.
					block.Sent = block.Size;
					this.completedBlocs++;
					completed = this.completedBlocs == this.blocks.Length;
				}
			}
			
			return completed;
		}
		
		public void Close() {
			if (this.view != null) {
				this.view.Dispose();
				// The view is disposed before the mapping; the null check makes a second Close do
				// nothing.
				this.fileMapping.Close();
				this.view = null;
				this.fileMapping = null;
			}
		}
		
		public DataBuffer Read(out int blockIndex, out int offset) {
			DataBuffer buffer = null;
			// Chosen outside the lock; if another caller completes it first, the recheck below
			// returns a null buffer while blockIndex is still set.
			FileBlock block = this.GetBlockToSend();
			if (block == null) {
				// No unfinished block is left, so the outputs are zero and the result is null.
				blockIndex = 0;
				offset = 0;
				return null;
			}
			
			bool hasData = false;
			int dataSize = 0;
			IntPtr dataAddress = IntPtr.Zero;
			offset = 0;
			
			lock(block) {
				blockIndex = block.Index;
				if (!block.Completed) {
					hasData = true;
					dataSize = block.RemainingSize;
					// Example: a last block of 20000 bytes with 16384 sent leaves 3616, under
					// 8192, so all 3616 go out and the block completes.
					if (dataSize > UploadFile.SendSize) {
						dataSize = UploadFile.SendSize;
					}
					// Pointer math uses long, so the whole 64-bit address is kept.
					dataAddress = (IntPtr)((long)this.view.BaseAddress + block.Offset);
					// Relative to the block's start, not the file's.
					offset = block.Sent;
					block.Sent += dataSize;
					
					if (block.Completed) {
						// Counted when the last chunk is handed out, not when the receiver
						// confirms it; UpdateBlockState then sees Completed and doesn't count it
						// again.
						this.completedBlocs++;
					}
				}
			}
			
			if (hasData) {
				buffer = new DataBuffer(dataAddress, dataSize);
			}
			
			return buffer;
		}
		
		//-----------------------------------------------------------------------
		
		private FileBlock GetBlockToSend() {
			FileBlock selectedBlock = null;
			
			for(int i = 0; i < this.blocks.Length && selectedBlock == null; i++) {
				FileBlock block = this.blocks[i];
				if (!block.Completed) {
					selectedBlock = block;
				}
			}
			
			return selectedBlock;
		}

		private static int ClampSent(int sent, int blockSize) {
			// Keeps a reported byte count within 0 to the block's size.
			return Math.Max(0, Math.Min(sent, blockSize));
		}

		private void InitializeBlocks(int size, int[] sent) {
			// Example: 100000 bytes gives (100000 + 32767) / 32768 = 4 blocks and a last block of
			// (99999 % 32768) + 1 = 1696 bytes; 65536 bytes gives 2 full blocks.
			int blockCount = ((size + UploadFile.BlockSize - 1) / UploadFile.BlockSize);
			int lastBlockSize = ((size - 1) % UploadFile.BlockSize) + 1;

			this.blocks = new FileBlock[blockCount];
			// A missing list, or one whose length doesn't match the block count, is treated as
			// nothing held yet.
			if (sent == null || sent.Length != this.blocks.Length) {
				sent = new int[this.blocks.Length];
			}

			int i;
			for(i = 0; i < blockCount-1; i++) {
				this.blocks[i] = new FileBlock(i, UploadFile.BlockSize, UploadFile.ClampSent(sent[i], UploadFile.BlockSize));
			}

			this.blocks[blockCount-1] = new FileBlock(blockCount-1, lastBlockSize, UploadFile.ClampSent(sent[blockCount-1], lastBlockSize));

			// Blocks the receiver already holds count as completed, as they are never sent.
			for (i = 0; i < blockCount; i++) {
				if (this.blocks[i].Completed) {
					this.completedBlocs++;
				}
			}

			int[] random = new int [this.blocks.Length];

			Random rnd = new Random();
			for (i = 0; i < random.Length; i++) {
				random[i] = rnd.Next();
			}

			// Sorting the random keys carries the blocks along with them, shuffling the blocks.
			Array.Sort(random, this.blocks);
		}
	}
}
