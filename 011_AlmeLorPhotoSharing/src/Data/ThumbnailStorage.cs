/*
 * Keeps all thumbnails of one submission in a single memory-mapped file and serves each one as a
 * stream view into the mapping. The file begins with a 24-byte header, holding the submission GUID
 * and LastChange as Int64 ticks. It is followed by entries made of a 16-byte photo GUID, an Int32
 * length and that many bytes. Create writes the file and indexes all entries at once, while Open
 * and OpenWrite read only the header and leave ReadNext to index further entries as lookups need
 * them. Dispose releases the view, then the mapping.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

using Gardatra.Collections;
using Gardatra.IO;

using File = Gardatra.IO.File;

namespace AlmeLor.PhotoSharing.Data
{
	internal partial class ThumbnailStorage : IDisposable
	{
		const int GuidSize = 16;
		const int DateTimeSize = 8;
		const int IntSize = 4;
		/// <summary>
		/// Each entry takes 20 header bytes and the file header takes 24. Example: thumbnails of
		/// 1000 and 500 bytes give 24 + 20 + 1000 + 20 + 500 = 1564 bytes, with their data at
		/// offsets 44 and 1064.
		/// </summary>
		const int PhotoHeaderSize = GuidSize + IntSize;
		const int SubmissionHeaderSize = GuidSize + DateTimeSize;

		private ThumbnailStorage()
		{
		}
		
		public void Dispose()
		{
			if (this.fileMappingView != null)
			{
				this.fileMappingView.Dispose();
				this.fileMappingView = null;
			}

			if (this.fileMapping != null)
			{
				this.fileMapping.Close();
				this.fileMapping = null;
			}
		}

		public static ThumbnailStorage Open(string fileName)
		{
			ThumbnailStorage storage = new ThumbnailStorage();
			storage.Open(fileName, false);
			return storage;
		}

		public static ThumbnailStorage Create(string fileName, Guid submissionId, ThumbnailInfoCollection photos)
		{
			ThumbnailStorage storage = new ThumbnailStorage();
			storage.Initialize(fileName, submissionId, photos);
			return storage;
		}
		
		public static ThumbnailStorage OpenWrite(string fileName)
		{
			File.ResetReadOnly(fileName);

			ThumbnailStorage storage = new ThumbnailStorage();
			storage.Open(fileName, true);
			return storage;
		}
		
		public Guid SubmissionId
		{
			get { return this.submissionId; }
		}

		public DateTime LastChange
		{
			get { return this.lastChange; }
			// Writes the ticks straight into the header at byte 16; a storage whose mapping is not
			// writable, such as one from Open, throws UnauthorizedAccessException.
			set
			{
				if (!this.fileMapping.Writable)
				{
					throw new UnauthorizedAccessException();
				}

				this.lastChange = value;
				Marshal.WriteInt64(this.fileMappingView.BaseAddress, ThumbnailStorage.GuidSize, this.lastChange.Ticks);
			}
		}
		
		public bool HasThumbnails
		{
			get
			{
				// One entry is enough to tell whether the file holds any thumbnail.
				if (!this.loadStarted)
				{
					this.ReadNext();
				}
				return this.thumbnails.Count != 0;
			}
		}

		public ICollection Ids
		{
			get
			{
				// Indexes all remaining entries so the returned ids cover the whole file.
				if (!this.loadEnded)
				{
					while (this.ReadNext())
					{
						// Loop until the end is reached.
					}
				}
				return this.thumbnails.Ids;
			}
		}

		public Stream FirstThumbnailStream
		{
			get
			{
				if (!this.loadStarted)
				{
					this.ReadNext();
				}
				foreach (Guid photoId in this.thumbnails.Ids)
				{
					return this.GetThumbnailStream(photoId);
				}

				return null;
			}
		}

		public bool Contains(Guid photoId)
		{
			// Reads on until the id is indexed or the file ends, so a miss costs a scan of the
			// rest of the file.
			while (true)
			{
				if (this.thumbnails.Contains(photoId))
				{
					return true;
				}

				if (!this.ReadNext())
				{
					break;
				}
			}

			return false;
		}

		public Stream GetThumbnailStream(Guid photoId)
		{
			while (true)
			{
				if (this.thumbnails.Contains(photoId))
				{
					ThumbnailStorageInfo info = (ThumbnailStorageInfo)this.thumbnails[photoId];
					return new StreamView(this.fileMappingView.GetStream(), info.Offset, info.Length);
				}

				if (!this.ReadNext())
				{
					break;
				}
			}

			return null;
		}

		private void Initialize(string fileName, Guid id, ThumbnailInfoCollection photos)
		{
			this.thumbnails = new IdedList();
			this.submissionId = id;
			this.lastChange = DateTime.MinValue;

			int fileSize = ThumbnailStorage.SubmissionHeaderSize;
			foreach (ThumbnailInfo info in photos)
			{
				fileSize += ThumbnailStorage.PhotoHeaderSize + (int)info.ThumbnailStream.Length;
			}
			
			// The mapping is created at exactly the computed size before anything is written.
			this.fileMapping = FileMapping.Create(fileName, fileSize);
			this.fileMappingView = this.fileMapping.CreateView(0, fileSize, FileMappingViewAccess.Read | FileMappingViewAccess.Write);

			// LastChange starts at DateTime.MinValue, which is zero ticks, until the LastChange
			// setter stores a real value.
			Marshal.Copy(id.ToByteArray(), 0, this.fileMappingView.BaseAddress, ThumbnailStorage.GuidSize);
			Marshal.WriteInt64(this.fileMappingView.BaseAddress, ThumbnailStorage.GuidSize, this.lastChange.Ticks);

			int position = ThumbnailStorage.SubmissionHeaderSize;
			foreach (ThumbnailInfo info in photos)
			{
				Marshal.Copy(info.PhotoId.ToByteArray(), 0, (IntPtr)((long)this.fileMappingView.BaseAddress + position), ThumbnailStorage.GuidSize);

				int thumbnailSize = (int)info.ThumbnailStream.Length;
				Marshal.WriteInt32(this.fileMappingView.BaseAddress, position + ThumbnailStorage.GuidSize, thumbnailSize);
				
				// Rewinds the source so the whole thumbnail is copied even if the stream was read
				// before.
				info.ThumbnailStream.Position = 0;
				using (StreamView writeStream = new StreamView(this.fileMappingView.GetStream(), position + ThumbnailStorage.PhotoHeaderSize, thumbnailSize))
				{
					StreamUtility.Copy(writeStream, info.ThumbnailStream);
				}

				ThumbnailStorageInfo thumbnailStorageInfo = new ThumbnailStorageInfo(info.PhotoId, position + ThumbnailStorage.PhotoHeaderSize, thumbnailSize);
				this.thumbnails.Add(thumbnailStorageInfo);
				position = thumbnailStorageInfo.Offset + thumbnailSize;
			}

			// With the cursor at the end, ReadNext finds nothing more, since every entry was
			// already indexed above.
			this.offset = (int)this.fileMapping.Size;
		}

		/// <summary>
		/// Maps an existing file and reads its submission header; the entries are indexed later,
		/// as ReadNext reaches them.
		/// </summary>
		private void Open(string fileName, bool writable)
		{
			this.fileMapping = writable ? FileMapping.OpenWrite(fileName) : FileMapping.OpenRead(fileName);
			this.fileMappingView = this.fileMapping.CreateView(0, (int)this.fileMapping.Size,
				writable ? FileMappingViewAccess.Read | FileMappingViewAccess.Write : FileMappingViewAccess.Read);

			byte[] bytes = new byte[ThumbnailStorage.GuidSize];
			Marshal.Copy(this.fileMappingView.BaseAddress, bytes, 0, ThumbnailStorage.GuidSize);
			this.submissionId = new Guid(bytes);
			this.lastChange = new DateTime(Marshal.ReadInt64(this.fileMappingView.BaseAddress, ThumbnailStorage.GuidSize));
			this.offset = ThumbnailStorage.SubmissionHeaderSize;
		}

		/// <summary>
		/// Indexes the entry at the cursor and moves past its bytes. It returns false and marks
		/// loading ended when fewer than 20 bytes remain, or when the length is negative or runs
		/// past the end. Example: in a 1564-byte file with the cursor at 1044, length 500 ends
		/// exactly at 1564 and is accepted, while 501 is rejected.
		/// </summary>
		private bool ReadNext()
		{
			long size = this.fileMapping.Size;
			if (this.offset < 0 || (long)this.offset + ThumbnailStorage.PhotoHeaderSize > size)
			{
				this.loadEnded = true;
				return false;
			}

			this.loadStarted = true;
			byte[] bytes = new byte[ThumbnailStorage.GuidSize];
			Marshal.Copy((IntPtr)((long)this.fileMappingView.BaseAddress + this.offset), bytes, 0, ThumbnailStorage.GuidSize);
			
			Guid photoId = new Guid(bytes);
			int thumbnailSize = Marshal.ReadInt32(this.fileMappingView.BaseAddress, this.offset + ThumbnailStorage.GuidSize);
			if (thumbnailSize < 0 || (long)this.offset + ThumbnailStorage.PhotoHeaderSize + thumbnailSize > size)
			{
				// Moving the cursor to the end stops later calls at once instead of rereading the
				// bad entry.
				this.offset = (int)size;
				this.loadEnded = true;
				return false;
			}

			ThumbnailStorageInfo thumbnailStorageInfo = new ThumbnailStorageInfo(photoId, this.offset + ThumbnailStorage.PhotoHeaderSize, thumbnailSize);
			this.thumbnails.Add(thumbnailStorageInfo);

			this.offset = thumbnailStorageInfo.Offset + thumbnailSize;
			return true;
		}

		private FileMapping fileMapping;
		private FileMappingView fileMappingView;

		private Guid submissionId;
		private DateTime lastChange;
		private int offset;

		private bool loadStarted;
		private bool loadEnded;
		private IdedList thumbnails = new IdedList();

		/// <summary>
		/// Offset points at the thumbnail bytes, just past the 20-byte entry header, and Length is
		/// their count.
		/// </summary>
		private sealed class ThumbnailStorageInfo : IIded
		{
			public Guid PhotoId;
			public int Offset;
			public int Length;

			public ThumbnailStorageInfo(Guid photoId, int offset, int length)
			{
				this.PhotoId = photoId;
				this.Offset = offset;
				this.Length = length;
			}

			Guid IIded.Id
			{
				get { return this.PhotoId; }
			}
		}
	}
}
