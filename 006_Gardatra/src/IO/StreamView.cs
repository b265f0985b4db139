using System;
using System.IO;

namespace Gardatra.IO
{
	/// <summary>
	/// A window of <c>length</c> bytes from <c>offset</c> of another stream: positions are
	/// relative to the window, reads and writes stop at its end, and closing the view leaves
	/// the other stream open.
	/// </summary>
	public class StreamView : Stream
	{
		private Stream inner;
		private long offset;
		private long length;
		private long position;

		public StreamView(Stream inner, long offset, long length)
		{
			if (inner == null)
				throw new ArgumentNullException("inner");
			this.inner = inner;
			this.offset = offset;
			this.length = length;
		}

		public override bool CanRead
		{
			get { return inner.CanRead; }
		}

		public override bool CanSeek
		{
			get { return inner.CanSeek; }
		}

		public override bool CanWrite
		{
			get { return inner.CanWrite; }
		}

		public override long Length
		{
			get { return length; }
		}

		public override long Position
		{
			get { return position; }
			set { position = value; }
		}

		public override int Read(byte[] buffer, int index, int count)
		{
			count = (int) Math.Max(0, Math.Min(count, length - position));
			if (count == 0)
				return 0;
			// The other stream may have been moved since the last call.
			inner.Position = offset + position;
			int read = inner.Read(buffer, index, count);
			position += read;
			return read;
		}

		public override void Write(byte[] buffer, int index, int count)
		{
			if (position + count > length)
				throw new IOException();
			inner.Position = offset + position;
			inner.Write(buffer, index, count);
			position += count;
		}

		public override long Seek(long seekOffset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Begin:
					position = seekOffset;
					break;
				case SeekOrigin.Current:
					position += seekOffset;
					break;
				default:
					position = length + seekOffset;
					break;
			}
			return position;
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		public override void Flush()
		{
			inner.Flush();
		}
	}
}
