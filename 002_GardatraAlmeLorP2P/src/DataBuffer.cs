/*
 * Holds a block of bytes in unmanaged memory owned by the instance. The public constructor copies
 * the block from a caller's address, and the internal one fills it from a MessageReader. Serialize
 * writes it back as a 32-bit length followed by the bytes, and both stream paths move data through
 * a 512-byte managed array in chunks. Dispose or the finalizer frees the block once, after which
 * Data returns IntPtr.Zero.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	
	public class DataBuffer : IDisposable
	{
		private IntPtr	data;
		private int		length;

		/// <summary>
		/// Managed copy in place of kernel32's RtlMoveMemory, which Mono lacks.
		/// </summary>
		private static unsafe void RtlMoveMemory(IntPtr destination, IntPtr source, int length)
		{
			// MemoryCopy takes the source first, so the arguments are swapped relative to this
			// method's destination-first signature.
			Buffer.MemoryCopy((void*) source, (void*) destination, length, length);
		}

		public DataBuffer(IntPtr address, int length)
		{
			this.length = length;
			this.data = Marshal.AllocHGlobal(length);

			RtlMoveMemory(this.data, address, length);
		}

		internal DataBuffer(MessageReader reader)
		{
			this.length = reader.ReadInt32();
			// The length prefix must fit in what remains of the stream, so a negative or oversized
			// value fails before any unmanaged memory is allocated.
			if (this.length < 0 || this.length > reader.BaseStream.Length - reader.BaseStream.Position)
			{
				throw new EndOfStreamException();
			}
			this.data = Marshal.AllocHGlobal(this.length);

			byte[] buffer = new byte[512];
			int n = this.length;
			IntPtr ptr = this.data;

			// Example: a length of 1200 is copied as chunks of 512, 512 and 176 bytes, and the
			// unmanaged pointer advances after each chunk.
			while (n > 0)
			{
				int bytesToCopy = n;
				if (bytesToCopy > buffer.Length)
				{
					bytesToCopy = buffer.Length;
				}

				reader.Read(buffer, 0, bytesToCopy);

				Marshal.Copy(buffer, 0, ptr, bytesToCopy);
				ptr = (IntPtr) ((long) ptr + bytesToCopy);

				n -= bytesToCopy;
			}
		}

		~DataBuffer()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (data != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(data);
			}
			// Zeroing the pointer makes a repeated Dispose skip the free.
			this.data = IntPtr.Zero;
		}

		public IntPtr Data
		{
			get
			{
				return this.data;
			}
		}

		public int Length
		{
			get
			{
				return this.length;
			}
		}

		internal void Serialize(MessageWriter writer)
		{
			writer.Write(this.Length);

			byte[] buffer = new byte[512];
			int n = this.length;
			IntPtr ptr = this.data;

			while (n > 0)
			{
				int bytesToCopy = n;
				if (bytesToCopy > buffer.Length)
				{
					bytesToCopy = buffer.Length;
				}

				Marshal.Copy(ptr, buffer, 0, bytesToCopy);
				ptr = (IntPtr) ((long) ptr + bytesToCopy);

				writer.Write(buffer, 0, bytesToCopy);

				n -= bytesToCopy;
			}
		}

		public void CopyTo(IntPtr destination, int offset, int count)
		{
			RtlMoveMemory(destination, (IntPtr) ((long) this.data + offset), count);
		}
	}
}
