/*
 * Stores an incoming file in 32 KB blocks inside a memory-mapped ".loading" file beside its final
 * path, so a partial download can be resumed. That file holds the data padded to a multiple of 4
 * bytes, then one int32 received-length per block stored backwards, then the total size as the
 * last int32. Open resumes from this trailer and CreateFileMapping starts a new file or reuses the
 * open one. Write fills blocks and raises events. On the last block the file is truncated,
 * verified and reported through FileCompleted, and RenameFile then moves it to its final name.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	using System;

	using Gardatra.Binary;
	using Gardatra.IO;
	using Gardatra.AlmeLor.P2P;
	
	using AlmeLor.PhotoSharing.Data;

	using File=Gardatra.IO.File;
	using Directory=System.IO.Directory;
	using Path=System.IO.Path;
	using Marshal=System.Runtime.InteropServices.Marshal;
	using Exception=System.Exception;
	using IDisposable=System.IDisposable;

	internal delegate void FileCompletionEventHandler(object sender, FileCompletionEventArgs e);

	internal class DownloadFile
	{
		private const int BlocSize = 32 * 1024;

		private class FileBlock
		{
			private int index;
			private int size;
			private int received;

			public FileBlock(int index, int size)
			{
				this.index = index;
				this.size = size;
			}

			public int Index
			{
				get { return index; }
			}

			public int Size
			{
				get { return size; }
			}

			public int Received
			{
				get { return received; }
				set { received = value; }
			}

			public bool Completed
			{
				get { return received == size; }
			}
		}

		private string filePath;
		private HashCode hash;
		private ResourceType type;

		private FileMapping fileMapping;
		private FileMappingView view;

		private int size;
		private int downloaded;
		
		private FileBlock[] blocks;
		private int receivedBlockCount;

        public event EventHandler BlockCompleted;

        public event EventHandler FileCompleting;

        public event FileCompletionEventHandler FileCompleted;
        
        public event CancelBlockEventHandler CancelBlock;

		public DownloadFile(string filePath, ResourceType type)
		{
			this.filePath = filePath;
			this.type = type;
		}
		
		internal string FilePath
		{
			get { return filePath; }
		}

		private string LoadingFilePath
		{
			get { return filePath + ".loading"; }
		}

        public bool IsClosed
        {
            get 
            { 
                return fileMapping == null;
            }
        }

		public Gardatra.Progress Progress
		{
			get
			{
				return new Gardatra.Progress(size, downloaded);
			}
		}

		public DateTime LastWriteTime
		{
			get
			{
				return new System.IO.FileInfo(FilePath).LastWriteTimeUtc;
			}
		}

		public HashCode Hash
		{
			get { return hash; }
		}

		public ResourceType Type
		{
			get { return type; }
		}

        public void Open()
        {
			if (!System.IO.File.Exists(LoadingFilePath))
            {
                return;
            }

            fileMapping = FileMapping.OpenWrite(LoadingFilePath);
            view = fileMapping.CreateView(0, (int)fileMapping.Size, FileMappingViewAccess.Write);

            // The size is the last int32, and the expected file length is recomputed from it. For
            // example, 70000 bytes give 3 blocks and 70000 + 3*4 + 4 = 70016 bytes. A non-positive
            // size or any other length closes and deletes the file, so the download starts over.
            size = Marshal.ReadInt32(view.BaseAddress, view.Length - 4);
            
            int blocCount = (size + BlocSize - 1) / BlocSize;
            int length = (size + 3 & ~3) + blocCount * 4 + 4;

            if (size <= 0 || length != fileMapping.Size)
            {
                Close();
                
                try
                {
                    System.IO.File.Delete(LoadingFilePath);
                }
                catch
                {
                    // cannot delete
                }

                return;
            }

            InitializeBlocks();

            // Restores each block's received count from the trailer, rebuilding the downloaded
            // total and the count of full blocks.
            int x = 0;
            for (int blocIndex = 0; blocIndex < blocks.Length; blocIndex++)
            {
                FileBlock block = blocks[blocIndex];
                block.Received = ReadBlockLength(blocIndex);
                x += block.Received;

                if (block.Completed)
                {
                    receivedBlockCount++;
                }
            }

            downloaded = x;
        }

        public bool CreateFileMapping(int fileSize, HashCode hashCode)
        {
			// Computed in long so that a size near int.MaxValue cannot overflow; the mapping
			// length must still fit in an int.
			long requiredBlocCount = ((long)fileSize + BlocSize - 1) / BlocSize;
			long requiredLength = ((long)fileSize + 3 & ~3L) + requiredBlocCount * 4 + 4;
			if (fileSize <= 0 || requiredLength > int.MaxValue)
			{
				throw new ArgumentOutOfRangeException("fileSize");
			}

			hash = hashCode;

			// An open mapping with the same size keeps its partial data, while a different size
			// discards it through CheckSize. With no mapping, an existing final file that matches
			// a non-empty expected hash means there is nothing to download, which is signalled by
			// returning false.
			if (!IsClosed)
            {
                if (CheckSize(fileSize))
                {
                    return true;
                }
            }
            else 
            {
                if (System.IO.File.Exists(FilePath) && !hash.IsEmpty && HashCode.FromFile(FilePath) == hash)
                {
                    return false;
                }
            }
            
            size = fileSize;
            downloaded = 0;
            receivedBlockCount = 0;
            InitializeBlocks();
            
            int length = (fileSize + 3 & ~3) + blocks.Length * 4 + 4;

			string directoryPath = Path.GetDirectoryName(FilePath);
			if (!Gardatra.IO.Folder.Exists(directoryPath))
			{			
				Directory.CreateDirectory(directoryPath);
			}

			fileMapping = FileMapping.Create(LoadingFilePath, length);
            view = fileMapping.CreateView(0, length, FileMappingViewAccess.Write);

            // Writes the size last and zeroes every block length, which is the trailer that Open
            // reads back.
            Marshal.WriteInt32(view.BaseAddress, view.Length - 4, fileSize);
            for(int blocIndex = 0; blocIndex < blocks.Length; blocIndex++)
            {
                WriteBlockLength(blocIndex, 0);
            }

			return true;
        }

        /// <summary>
        /// bufferIndex selects the block and offset is the position within it. Bytes the block
        /// already has are skipped, and the rest is clipped to what the block still needs and
        /// appended at its received position. For example, with Received 1000, offset 600 and 1000
        /// bytes, the last 600 bytes go to 1000..1599. The trailer is updated after each copy, so a
        /// resume starts there.
        /// </summary>
        public void Write(int bufferIndex, int offset, DataBuffer buffer) 
        {
			bool notifyBlockCompleted = false;
			bool notifyFileCompleted = false;

            if (blocks == null || bufferIndex < 0 || bufferIndex >= blocks.Length || offset < 0)
            {
                return;
            }

            FileBlock block = blocks[bufferIndex];

            if (!block.Completed)
            {
                int bufferOffset = 0;
                int bufferLength = buffer.Length;

                if (offset < block.Received)
                {
                    bufferOffset = block.Received - offset;
                    bufferLength -= bufferOffset;
                }

                if (bufferLength > block.Size - block.Received)
                {
                    bufferLength = block.Size - block.Received;
                }

                if (bufferLength > 0)
                {
                    buffer.CopyTo(new IntPtr(view.BaseAddress.ToInt64() + block.Index * BlocSize + block.Received), bufferOffset, bufferLength);

                    block.Received += bufferLength;
                    WriteBlockLength(block.Index, block.Received);
					downloaded += bufferLength;
                    
                    if (block.Completed)
                    {
                        receivedBlockCount++;
						notifyBlockCompleted = true;

                        // When every block is complete, the view is released and the file is
                        // truncated to size, which drops the trailer, before any handler runs.
                        if (receivedBlockCount == blocks.Length)
                        {
                            view.Dispose();
                            view = null;

                            fileMapping.SetSize(size);
                            fileMapping.Close();
                            fileMapping = null;

							notifyFileCompleted = true;
                        }
                    }
                }
            }
            else
            {
                // More data for a finished block asks the sender to cancel that block.
                OnCancelBlock(new CancelBlockEventArgs(bufferIndex));
            }

			// Events are raised only after the mapping state is settled; they run on the caller's
			// thread, inside any lock the caller holds.
			if (notifyBlockCompleted)
			{
				OnBlockCompleted(EventArgs.Empty);
			}

			if (notifyFileCompleted)
			{
				OnFileCompleting(EventArgs.Empty);

				// The old final file is removed first; if it still exists afterwards, the new data
				// is discarded and completion is reported as failed. Thumbnails skip the hash
				// check.
				File.Delete(FilePath, true);
				bool completed;

				if (type == ResourceType.Thumbnail || HashCode.FromFile(LoadingFilePath) == hash)
				{
					if (!File.Exists(FilePath))
					{
						completed = true;
					}
					else
					{
						File.Delete(LoadingFilePath, true);
						completed = false;
					}
				}
				else
				{
					File.Delete(LoadingFilePath, true);
					completed = false;
				}

				OnFileCompleted(new FileCompletionEventArgs(completed));
			}
        }

        /// <summary>
        /// Does nothing when no view is open, so repeated calls are harmless.
        /// </summary>
        public void Close()
        {
			if (view != null)
            {
                view.Dispose();
                fileMapping.Close();
			
				view = null;
                fileMapping = null;
            }
        }

        public void Delete()
        {
            Close();
            File.Delete(FilePath, true);
            File.Delete(LoadingFilePath, true);
        }

		/// <summary>
		/// With fileExists set, nothing was downloaded and the result only tells whether the target
		/// exists. Otherwise the loading path is read before filePath changes, because it is
		/// derived from filePath. A target that cannot be deleted is moved aside to ".bak". If that
		/// also fails, the method returns false and leaves the loading file in place.
		/// </summary>
		public bool RenameFile(string newFilePath, bool fileExists) 
		{
			if (fileExists)
			{
				return System.IO.File.Exists(newFilePath);
			}

            string tempFilePath = LoadingFilePath;
            filePath = newFilePath;

			bool completed = true;

			if (System.IO.File.Exists(FilePath) && !File.Delete(FilePath, true))
			{
				try
				{
					System.IO.File.Move(filePath, filePath + ".bak");
				}
				catch
				{
					completed = false;
				}
			}

            if (completed)
			{
				System.IO.File.Move(tempFilePath, FilePath);
			}

			return completed;
		}

        /// <summary>
        /// Needs size &gt; 0. Every block but the last is BlocSize long, and the last holds the
        /// remainder. For example, 70000 bytes give 32768, 32768 and (69999 % 32768) + 1 = 4464.
        /// </summary>
        private void InitializeBlocks()
        {
            int blocCount = (size + BlocSize - 1) / BlocSize;
            int lastBlocSize = (size - 1) % BlocSize + 1;

			blocks = new FileBlock[blocCount];
            for(int blocIndex = 0; blocIndex < blocCount - 1; blocIndex++)
            {
                blocks[blocIndex] = new FileBlock(blocIndex, BlocSize);
            }
            blocks[blocCount - 1] = new FileBlock(blocCount - 1, lastBlocSize);
        }

        /// <summary>
        /// Block i's length is stored at Length - 8 - 4i: block 0 sits just before the size field,
        /// and higher blocks move toward the data.
        /// </summary>
        private void WriteBlockLength(int blocIndex, int length)
        {
            Marshal.WriteInt32(view.BaseAddress, view.Length - (blocIndex + 2) * 4, length);
        }

        private int ReadBlockLength(int blocIndex)
        {
            return Marshal.ReadInt32(view.BaseAddress, view.Length - (blocIndex + 2) * 4);
        }
        
        /// <summary>
        /// A size change discards the partial file so that the caller recreates it.
        /// </summary>
        private bool CheckSize(int fileSize)
        {
            if (size != fileSize)
            {
                Close();
                System.IO.File.Delete(LoadingFilePath);

                return false;
            }

            size = fileSize;
            return true;
        }

		/// <summary>
		/// Returns the received bytes of each block, or null before Open or CreateFileMapping has
		/// built the block list.
		/// </summary>
		internal int[] GetBlocks()
		{
			if (blocks == null)
			{
				return null;
			}

			int[] distribution = new int[blocks.Length];
			for(int index = 0; index < blocks.Length; index++)
			{
				distribution[index] = blocks[index].Received;
			}

			return distribution;
		}

		private void OnBlockCompleted(EventArgs e)
		{
			if (BlockCompleted != null)
			{
				BlockCompleted(this, e);
			}
		}

		private void OnFileCompleting(EventArgs e)
		{
			if (FileCompleting != null)
			{
				FileCompleting(this, e);
			}
		}
		
		private void OnFileCompleted(FileCompletionEventArgs e)
		{
			if (FileCompleted != null)
			{
				FileCompleted(this, e);
			}
		}
		
		private void OnCancelBlock(CancelBlockEventArgs e)
		{
			if (CancelBlock != null)
			{
				CancelBlock(this, e);
			}
		}
	}
}
