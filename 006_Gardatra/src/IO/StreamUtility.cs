namespace Gardatra.IO
{
	using System;
	using System.IO;

	/// <summary>
	/// Stream copies; the destination always comes first.
	/// </summary>
	public sealed class StreamUtility
	{
		private const int BufferSize = 0x10000;

		private StreamUtility()
		{
		}

		/// <summary>
		/// Copies the rest of <paramref name="source"/> into <paramref name="destination"/>.
		/// </summary>
		public static long Copy(Stream destination, Stream source)
		{
			byte[] buffer = new byte[BufferSize];
			long total = 0;
			int read;
			while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
			{
				destination.Write(buffer, 0, read);
				total += read;
			}
			return total;
		}

		/// <summary>
		/// Copies exactly <paramref name="length"/> bytes; throws EndOfStreamException when the
		/// source ends before.
		/// </summary>
		public static void CopyLength(Stream destination, Stream source, long length)
		{
			byte[] buffer = new byte[BufferSize];
			while (length > 0)
			{
				int read = source.Read(buffer, 0, (int)Math.Min(buffer.Length, length));
				if (read <= 0)
					throw new EndOfStreamException();
				destination.Write(buffer, 0, read);
				length -= read;
			}
		}

		/// <summary>
		/// A memory copy of the rest of the stream, positioned at its start.
		/// </summary>
		public static MemoryStream Clone(Stream source)
		{
			MemoryStream result = new MemoryStream();
			Copy(result, source);
			result.Position = 0;
			return result;
		}

		/// <summary>
		/// Writes the rest of the stream into a file, replacing it.
		/// </summary>
		public static void Save(Stream source, string path)
		{
			using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				Copy(file, source);
			}
		}
	}
}
