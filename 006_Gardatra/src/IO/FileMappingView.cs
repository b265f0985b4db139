/*
 * Maps a byte range of a parent file mapping into memory and exposes it either as a raw base
 * address or as a seekable stream. The constructor maps the view through the parent's handle and
 * throws IOException if mapping fails. Dispose unmaps the view and, when not called from the
 * finalizer, removes it from the parent's view list. Unmap is internal so the parent can unmap
 * every view when it is disposed. The nested stream reads and writes straight at the base address
 * plus an int position that is bounded by the view length.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Gardatra.IO
{
	using Gardatra.IO.Interop;

	/// <summary>
	/// A view on a file mapping
	/// </summary>
	public class FileMappingView: IDisposable
	{
		FileMapping fileMapping;
		IntPtr baseAddress;
		long offset;
		int length;
		FileMappingViewAccess access;


		internal FileMappingView(FileMapping fileMapping, long offset, int length, FileMappingViewAccess desiredAccess) 
		{
			this.fileMapping = fileMapping;
			this.offset = offset;
			this.length = length;
			this.access = desiredAccess;

			// The 64-bit offset is passed as high and low 32-bit halves. For example, 0x100000010
			// becomes high 1 and low 0x10. The offset is normally expected to be a multiple of
			// FileMapping.AllocationGranularity.
			this.baseAddress = NativeMethods.MapViewOfFile(fileMapping.Handle, (int) desiredAccess, (int) (offset >> 32), (int) offset, length);
			if (baseAddress == IntPtr.Zero) {
				throw new IOException(Messages.Message[ResIO.CannotCreateFileMappingView], Marshal.GetHRForLastWin32Error());
			}
		}

		~FileMappingView() 
		{
			Dispose(false);
		}

		/// <summary>
		/// Close the view
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The offset of the view
		/// </summary>
		public long Offset
		{
			get 
			{
				return offset;
			}
		}

		/// <summary>
		/// The length of the view
		/// </summary>
		public int Length
		{
			get 
			{
				return length;
			}
		}

		/// <summary>
		/// The base address of the view
		/// </summary>
		public IntPtr BaseAddress
		{
			get 
			{
				return baseAddress;
			}
		}

		/// <summary>
		/// The parent FileMapping
		/// </summary>
		public FileMapping FileMapping
		{
			get 
			{
				return fileMapping;
			}
		}

		/// <summary>
		/// Returns a stream representing the file mapping view
		/// </summary>
		/// <returns></returns>
		public System.IO.Stream GetStream() 
		{
			return new ViewStream(this);
		}

		/// <summary>
		/// Flush the cache to disk
		/// </summary>
		/// <param name="flushOffset">The offset of the first byte to flush</param>
		/// <param name="flushLength">The length of the buffer to flush</param>
		public void Flush(int flushOffset, int flushLength) 
		{
			// flushOffset is relative to the start of the view, so it is added to the base address
			// rather than to the file offset.
			NativeMethods.FlushViewOfFile(new IntPtr((long)baseAddress + flushOffset), flushLength);
		}

		/// <summary>
		/// Unmaps the view and, when disposing, removes it from its file mapping.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			// A zero base address means the view was already unmapped, either by an earlier
			// Dispose or by the parent's Dispose, so a repeated call neither unmaps nor removes it
			// again.
			if (baseAddress != IntPtr.Zero) 
			{
				Unmap();

				// The parent is managed and may already be finalized, so it is only touched on an
				// explicit Dispose.
				if (disposing) 
				{
					fileMapping.RemoveView(this);
				}
			}
			GC.KeepAlive(this);
		}

		internal void Unmap() 
		{
			NativeMethods.UnmapViewOfFile(baseAddress);
			// Zeroing the address lets a later Dispose skip the unmap.
			baseAddress = IntPtr.Zero;
		}

		internal class ViewStream: System.IO.Stream 
		{
			FileMappingView view;
			int position;
			bool canRead;
			bool canWrite;

			internal ViewStream(FileMappingView view) 
			{
				this.view = view; 
				// A view with Write or Copy access also counts as readable; Copy access writes to a
				// private copy of the pages.
				this.canRead = ((view.access & (FileMappingViewAccess.Copy | FileMappingViewAccess.Write | FileMappingViewAccess.Read)) != 0);
				// Read access alone yields a read-only stream.
				this.canWrite = ((view.access & (FileMappingViewAccess.Copy | FileMappingViewAccess.Write)) != 0);
			}

			public override bool CanRead
			{
				get {return canRead;}
			}

			public override bool CanWrite
			{
				get {return canWrite;}
			}

			public override bool CanSeek
			{
				get {return true;}
			}

			public override void WriteByte(byte value)
			{
				if (!canWrite)
				{
					throw new NotSupportedException(Messages.Message[ResIO.ReadOnlyStream]);
				}

				// A single byte needs a position from 0 to Length - 1.
				if (this.position < 0 || this.position >= view.Length)
				{
					throw new IOException(Messages.Message[ResIO.FileMappingOutOfBoundsAccess]);
				}

				Marshal.WriteByte(view.baseAddress, this.position++, value);
			}
			
			public override int ReadByte() 
			{
				if (!canRead)
				{
					throw new NotSupportedException(Messages.Message[ResIO.WriteOnlyStream]);
				}
				if (this.position < 0 || this.position >= view.Length)
				{
					throw new IOException(Messages.Message[ResIO.FileMappingOutOfBoundsAccess]);
				}

				return Marshal.ReadByte(view.baseAddress, this.position++);
			}

			public override long Seek(long offset, SeekOrigin origin) 
			{
				switch (origin) 
				{
					case SeekOrigin.Begin:
						// Seek does no validation, and casting to int truncates large offsets. An
						// out-of-range position is only rejected by the next read or write.
						this.position = (int) offset;
						break;
					case SeekOrigin.Current:
						this.position += (int) offset;
						break;
					case SeekOrigin.End:
						// For a view of length 100, Seek(-10, End) gives position 90.
						this.position = this.view.length + (int) offset;
						break;
				}

				return this.position;
			}

			public override long Position
			{
				get {return this.position;}
				set {this.position = (int) value;}
			}

			public override long Length
			{
				get {return this.view.length;}
			}

			public override void Close()
			{
				// This detaches the stream only; the view stays mapped and must be disposed
				// separately.
				view = null;
			}

			public override void SetLength (long value)
			{
				throw new NotSupportedException();
			}

			public override void Write (byte[] buffer, int offset, int count)
			{
				if (!canWrite)
				{
					throw new NotSupportedException(Messages.Message[ResIO.ReadOnlyStream]);
				}

				if (offset < 0 || offset >= buffer.Length)
				{
					throw new ArgumentOutOfRangeException("offset", offset, Messages.Message[ResIO.OutOfRangeOffset]);
				}
				if (count < 0 || offset + count > buffer.Length)
				{
					throw new ArgumentOutOfRangeException("count", count, Messages.Message[ResIO.OutOfRangeSize]);
				}
				// The whole write must fit or nothing is written. With length 100, position 95 and
				// count 10, this throws.
				if (this.position < 0 || this.position + count > view.Length)
				{
					throw new IOException(Messages.Message[ResIO.FileMappingOutOfBoundsAccess]);
				}

				// The address arithmetic is done in long so it works with 64-bit pointers.
				IntPtr dest = new IntPtr((long)view.baseAddress + this.position);
				if (count > 0) 
				{
					Marshal.Copy(buffer, offset, dest, count);
				}
				this.position += count;
			}

			public override int Read(byte[] buffer, int offset, int count) 
			{
				if (!canRead)
				{
					throw new NotSupportedException(Messages.Message[ResIO.WriteOnlyStream]);
				}
				if (offset < 0 || offset >= buffer.Length)
				{
					throw new ArgumentOutOfRangeException("offset", offset, Messages.Message[ResIO.OutOfRangeOffset]);
				}
				if (count < 0 || offset + count > buffer.Length)
				{
					throw new ArgumentOutOfRangeException("count", count, Messages.Message[ResIO.OutOfRangeSize]);
				}
				// Unlike ReadByte, a position equal to Length is allowed here and reads zero
				// bytes, which signals end of stream.
				if (position < 0 || position > view.Length)
				{
					throw new IOException(Messages.Message[ResIO.FileMappingOutOfBoundsAccess]);
				}
				
				if (position + count > view.Length)
				{
					// Reads are clipped at the end of the view. With length 100, position 95 and
					// count 10, only 5 bytes are copied and 5 is returned.
					count = view.Length - position;
				}

				IntPtr src = new IntPtr((long)view.baseAddress + this.position);
				if (count > 0) 
				{
					Marshal.Copy(src, buffer, offset, count);
				}
				this.position += count;

				return count;
			}

			/// <summary>
			/// Writes go directly into mapped memory, so there is no buffer to flush here;
			/// FileMappingView.Flush pushes the pages to disk.
			/// </summary>
			public override void Flush() 
			{
			}
		}
	}
}
