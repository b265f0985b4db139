namespace Gardatra.Binary
{
	using Gardatra;
	using System;
	using System.IO;
	using System.Text;
	using System.Runtime.InteropServices;

	unsafe public sealed class BinaryUtility 
	{

		private BinaryUtility()
		{
		}

		/// <summary>
		/// Multiply-by-31 rolling hash: (hash &lt;&lt; 5) - hash equals hash * 31, so bytes {1,2}
		/// give 1*31 + 2 = 33. An empty array gives 0; a null array throws.
		/// </summary>
		public static int GetHashCode(byte[] value)
		{
			fixed (byte* pValue = value)
			{
				int hash = 0;
				byte* limit = pValue+value.Length;
				// Overflow wraps silently because the project does not request checked arithmetic
				// here, so long inputs still yield a hash.
				for(byte* current = pValue;current < limit;) 
					hash = ((hash << 5) - hash) + *current++;
				return hash;
			}
		}

		#region Endianess of the system

		/// <summary>
		/// Instance property on a class whose only constructor is private, so it is reachable only
		/// from inside this class.
		/// </summary>
		public ByteOrder CurrentByteOrder
		{
			get 
			{
				if (BitConverter.IsLittleEndian)
					return ByteOrder.LittleEndian;
				else 
					return ByteOrder.BigEndian;
			}
		}

		#endregion

		#region File manipulation

		/// <summary>
		/// Marshals a a stream as a block of memory and returns the
		/// memory block pointer.
		/// </summary>
		public static IntPtr MarshalStream(Stream stream)
		{
			// Lengths over int.MaxValue are truncated by the cast.
			return MarshalStream(stream, 0, (int)stream.Length);
		}

		/// <summary>
		/// Copies and marshals a portion of a stream as a block of memory and 
		/// returns the memory block pointer.
		/// </summary>
		public static IntPtr MarshalStream(Stream stream, int offset, int length)
		{
			if (stream == null)
				return IntPtr.Zero;
			byte [] buff = new byte[length];
			// Offset is relative to the current position, not to the start, and the stream is left
			// advanced past the bytes read.
			stream.Position += offset;
			// Reads repeat until the block is full; a shorter stream leaves the tail as zeros.
			int total = 0, read;
			while (total < length && (read = stream.Read(buff, total, length - total)) > 0)
				total += read;
			IntPtr ptr = Marshal.AllocHGlobal(length);
			Marshal.Copy(buff, 0, ptr, length);
			return ptr;
		}

		#endregion

		#region Hex conversions

		/// <summary>
		/// Converts the buffer to a hex string representation.
		/// </summary>
		/// <param name="buffer">The buffer to convert.</param>
		/// <returns>The string representing the buffer in hex.</returns>
		public static string ToHexString(byte[] buffer)
		{
			if(buffer!=null)
				return ToHexString(buffer, 0, buffer.Length, false);
			return String.Empty;
		}

		/// <summary>
		/// Converts the buffer to a hex string representation.
		/// </summary>
		/// <param name="buffer">The buffer to convert.</param>
		/// <param name="uppercase">If true, uses uppercase letters in the result.</param>
		/// <returns>The string representing the buffer in hex.</returns>
		public static string ToHexString(byte[] buffer, bool uppercase)
		{
			if(buffer!=null)
				return ToHexString(buffer, 0, buffer.Length, uppercase);
			return String.Empty;
		}

		/// <summary>
		/// Converts the buffer to a hex string representation.
		/// </summary>
		/// <param name="buffer">The buffer to convert.</param>
		/// <param name="index">The index to start converting from.</param>
		/// <param name="length">The number of bytes to convert.</param>
		/// <returns>The string representing the buffer in hex.</returns>
		public static string ToHexString(byte[] buffer, int index, int length)
		{
			return ToHexString(buffer, index, length, false);
		}

		/// <summary>
		/// Converts the buffer to a hex string representation.
		/// </summary>
		/// <param name="buffer">The buffer to convert.</param>
		/// <param name="index">The index to start converting from.</param>
		/// <param name="length">The number of bytes to convert.</param>
		/// <param name="uppercase">If true, uses uppercase letters in the result.</param>
		/// <returns>The string representing the buffer in hex.</returns>
		public static string ToHexString(byte[] buffer, int index, int length, bool uppercase)
		{
			if(buffer==null)
				return String.Empty;
			// Two characters per byte, so the builder never has to grow.
			StringBuilder sb=new StringBuilder(length*2);
			// Letters are produced relative to this base: with 'a', nibble 11 gives 'a' - 10 + 11
			// = 'b'.
			char ci=(uppercase)?'A':'a';
			for(int i=0;i<length;i++) 
			{
				byte o =buffer[i+index];
				sb.Append(ToHexChar((byte)(o>>4),ci)); //upper half
				sb.Append(ToHexChar((byte)(o&15),ci)); //lower half
			}
			return sb.ToString();
		}

		/// <summary>
		/// Converts a hex string to a byte array.
		/// </summary>
		/// <param name="value">The string to convert.</param>
		/// <returns>The array of bytes that the hex representation string was converted into.</returns>
		public static byte[] FromHexString(string value)
		{
			// An odd-length string throws IndexOutOfRangeException on the final pair, because
			// value[i+1] runs past the end.
			if(value==null)
				return null;
			byte[] buffer=new byte[value.Length/2];
			for(int i=0;i<value.Length;i+=2) 
			{
				//convert each character into it's corresponding byte.
				buffer[i/2]=(byte)((FromHexChar(value[i])<<4)|FromHexChar(value[i+1]));
			}
			return buffer;
		}

		/// <summary>
		/// Converts a byte into it's hex equivalent.
		/// </summary>
		/// <param name="b">The byte to get the hex character for.</param>
		/// <param name="a">Either 'a' or 'A'</param>
		/// <returns>The hex character for the byte</returns>
		private static char ToHexChar(byte b, char a)
		{
			if (b >= 16) 
				throw new ArgumentOutOfRangeException("b", Messages.Message[ResBinary.ValueTooHigh]);
			else if (b < 10)
				return (char) ('0' + b);
			else
				return (char) ((a - 10) + b);
		}

		/// <summary>
		/// Converts a character into a byte.
		/// </summary>
		/// <param name="c">The character to get the byte for.</param>
		/// <returns>The byte represented by the character.</returns>
		private static byte FromHexChar(char c)
		{
			// Tries digits, then upper case, then lower case; each range check rejects whatever
			// the previous subtraction let through.
			int d = c - '0';
			if (d < 0 || d >= 10) 
			{
				d = (c - 'A') + 10;
				if (d < 10 || d >= 16) 
				{
					d = (c - 'a') + 10;
					if (d < 10 || d >= 16) 
						throw new FormatException(Messages.Message[ResBinary.InvalidHexChar]);
				}
			}
			return (byte) d;
		}

		#endregion

		#region Byte arrays

		public static bool BufferEquals(byte[] buffer1, byte[] buffer2)
		{
			// Two nulls are equal; one null is never equal to an array.
			if(buffer1==null || buffer2==null)
				return buffer1==buffer2;
			if(buffer1.Length!=buffer2.Length)
				return false;
			return BufferEquals(buffer1, 0, buffer2, 0, buffer1.Length);
		}

		public static bool BufferEquals(byte[] buffer1, int offset1, byte[] buffer2, int offset2, int length)
		{
			if(buffer1==null || buffer2==null)
				return buffer1 == buffer2;
			// No bounds checks, so an offset plus length past either array throws
			// IndexOutOfRangeException.
			for(int x=0; x<length; x++) {
				if(buffer1[x+offset1]!=buffer2[x+offset2])
					return false;
			}
			return true;
		}

		public static int Compare(byte[] buffer1, byte[] buffer2) 
		{
			// Null and empty sort together and before any non-empty buffer.
			if ((buffer1 == null) || (buffer1.Length == 0)) 
			{
				if ((buffer2 == null) || (buffer2.Length == 0)) 
					return 0;
				return -1;
			} 
			
			if ((buffer2 == null) || (buffer2.Length == 0)) 
				return 1;
			
			int length = Math.Min(buffer1.Length, buffer2.Length);
			int rc = Compare(buffer1, 0, buffer2, 0, length);
			// Equal common prefix: the longer buffer sorts after, so {1} < {1,0}.
			if (rc == 0) 
			{
				if (buffer1.Length > length) 
					return +1;
				if (buffer2.Length > length) 
					return -1;
				return 0;
			}
			return rc;
		}

		public static int Compare(byte[] buffer1, int offset1, byte[] buffer2, int offset2, int length) 
		{
			if ((buffer1 == null) || (buffer1.Length == 0)) 
			{
				if ((buffer2 == null) || (buffer2.Length == 0)) 
					return 0;
				return -1;
			} 
			
			if ((buffer2 == null) || (buffer2.Length == 0)) 
				return +1;
			
			// The length is clipped to what both buffers hold from their offsets, so an oversized
			// length is not an error here.
			length = Math.Min(length, Math.Min(buffer1.Length - offset1, buffer2.Length - offset2));
			for (int i = 0; i < length; i++) 
			{
				// Returns the difference of the first unequal bytes, not just -1 or +1, so callers
				// must test only the sign.
				int b = buffer1[offset1 + i] - buffer2[offset2 + i];
				if (b != 0) 
					return b;
			}
			return 0;
		}

		/// <summary>
		/// Both arrays must be the same length; the result is a new array and the inputs are
		/// untouched.
		/// </summary>
		public static byte[] MaskBuffer(byte[] buffer, byte[] mask)
		{
			if(buffer==null)
				throw new ArgumentNullException("buffer");
			if(mask==null)
				throw new ArgumentNullException("mask");
			if(buffer.Length!=mask.Length)
				throw new ArgumentOutOfRangeException("buffer", Messages.Message[ResBinary.BufferMaskLength]);
			byte[] result=new byte[buffer.Length];
			for(int i=0; i<buffer.Length; i++) {
				result[i]=(byte)(buffer[i] & mask[i]);
			}
			return result;
		}

		#endregion

		#region Typed read operations

		/// <summary>
		/// No bounds check on unmanaged memory: the caller must guarantee two readable bytes at
		/// source + offset.
		/// </summary>
		public static short ReadInt16(IntPtr source, int offset, ByteOrder byteOrder)
		{
			IntPtr ptr = new IntPtr((long)source + offset);
			byte[] buff = new byte[2];
			Marshal.Copy(ptr, buff, 0, 2);
			return ReadInt16(buff, 0, byteOrder);
		}

		public static short ReadInt16(byte[] source, int offset, ByteOrder byteOrder)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			// Checks offset+1, so offset == Length - 1 passes and the read of offset+1 throws
			// IndexOutOfRangeException instead.
			if (source.Length < offset+1)
				throw new ArgumentOutOfRangeException("offset");

			// Little endian: {0x34, 0x12} reads as 0x1234. Big endian reads the same bytes as
			// 0x3412.
			if (byteOrder == ByteOrder.LittleEndian)
				return (short)((source[offset]) | (source[offset+1] << 8));
			else
				return (short)((source[offset+1]) | (source[offset] << 8));
		}

		[CLSCompliant(false)]
		public static ushort ReadUInt16(IntPtr source, int offset, ByteOrder byteOrder)
		{
			IntPtr ptr = new IntPtr((long)source + offset);
			byte[] buff = new byte[2];
			Marshal.Copy(ptr, buff, 0, 2);
			return ReadUInt16(buff, 0, byteOrder);
		}

		[CLSCompliant(false)]
		public static ushort ReadUInt16(byte[] source, int offset, ByteOrder byteOrder)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (source.Length < offset+1)
				throw new ArgumentOutOfRangeException("offset");

			if (byteOrder == ByteOrder.LittleEndian)
				return (ushort)((source[offset]) | (source[offset+1] << 8));
			else
				return (ushort)((source[offset+1]) | (source[offset] << 8));
		}

		public static int ReadInt32(IntPtr source, int offset, ByteOrder byteOrder)
		{
			IntPtr ptr = new IntPtr((long)source + offset);
			byte[] buff = new byte[4];
			Marshal.Copy(ptr, buff, 0, 4);
			return ReadInt32(buff, 0, byteOrder);
		}

		public static int ReadInt32(byte[] source, int offset, ByteOrder byteOrder)
		{
			if (source == null) 
				throw new ArgumentNullException("source");
			// Same pattern as the 16-bit checks: the last allowed offset is Length - 3, one past
			// what four bytes need.
			if (source.Length < offset+3)
				throw new ArgumentOutOfRangeException("offset");

			// Bytes occupy disjoint bit ranges, so + acts as |. The top byte shifted by 24 may set
			// the sign bit, giving a negative int.
			if (byteOrder == ByteOrder.LittleEndian)
				return (int)(source[offset] + (source[offset+1] << 8) + (source[offset+2] << 16) + (source[offset+3] << 24));
			else
				return (int)(source[offset+3] + (source[offset+2] << 8) + (source[offset+1] << 16) + (source[offset] << 24));
		}

		[CLSCompliant(false)]
		public static uint ReadUInt32(IntPtr source, int offset, ByteOrder byteOrder)
		{
			IntPtr ptr = new IntPtr((long)source + offset);
			byte[] buff = new byte[4];
			Marshal.Copy(ptr, buff, 0, 4);
			return ReadUInt32(buff, 0, byteOrder);
		}

		[CLSCompliant(false)]
		public static uint ReadUInt32(byte[] source, int offset, ByteOrder byteOrder)
		{
			if (source == null) 
				throw new ArgumentNullException("source");
			if (source.Length < offset+3)
				throw new ArgumentOutOfRangeException("offset");

			if (byteOrder == ByteOrder.LittleEndian)
				return (uint)(source[offset] + (source[offset+1] << 8) + (source[offset+2] << 16) + (source[offset+3] << 24));
			else
				return (uint)(source[offset+3] + (source[offset+2] << 8) + (source[offset+1] << 16) + (source[offset] << 24));
		}

		public static float ReadSingle(byte[] source, int offset, ByteOrder byteOrder)
		{
			// For big endian, only the four bytes at offset are copied and reversed before reading.
			if (byteOrder != ByteOrder.LittleEndian) 
			{
				source = ReverseByteOrder(ReadByteArray(source, offset, 4), 4); // 4 bytes in a float
				offset = 0;
			}

			using (MemoryStream stream = new MemoryStream(source))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					stream.Position = offset;
					return reader.ReadSingle();
				}
			}
		}

		public static double ReadDouble(byte[] source, int offset, ByteOrder byteOrder)
		{
			// Same as ReadSingle but with the eight bytes of a double.
			if (byteOrder != ByteOrder.LittleEndian) 
			{
				source = ReverseByteOrder(ReadByteArray(source, offset, 8), 8); // 8 bytes in a Double
				offset = 0;
			}

			using (MemoryStream stream = new MemoryStream(source))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					stream.Position = offset;
					return reader.ReadDouble();
				}
			}
		}

		public static Rational ReadRational(byte[] source, int offset, ByteOrder byteOrder)
		{
			// Numerator first, then denominator, each 4 bytes, so 8 bytes are read from offset.
			return new Rational(
				BinaryUtility.ReadInt32(source, offset, byteOrder), 
				BinaryUtility.ReadInt32(source, offset + Marshal.SizeOf(typeof(int)), byteOrder));
		}

		[CLSCompliant(false)]
		public static URational ReadURational(byte[] source, int offset, ByteOrder byteOrder)
		{
			return new URational(
				BinaryUtility.ReadUInt32(source, offset, byteOrder), 
				BinaryUtility.ReadUInt32(source, offset + Marshal.SizeOf(typeof(uint)), byteOrder));
		}

		public static string ReadString(byte[] source, int offset) 
		{
			// The one-string overloads read to the end of the array as ASCII; a null source throws
			// NullReferenceException before the checks below.
			return ReadString(source, offset, source.Length-offset, System.Text.Encoding.ASCII);
		}

		public static string ReadString(byte[] source, int offset, System.Text.Encoding encoding) 
		{
			return ReadString(source, offset, source.Length-offset, encoding);
		}
		
		public static string ReadString(byte[] source) 
		{
			return ReadString(source, 0, source.Length, System.Text.Encoding.ASCII);
		}

		public static string ReadString(byte[] source, System.Text.Encoding encoding) 
		{
			return ReadString(source, 0, source.Length, encoding);
		}

		public static string ReadString(byte[] source, int offset, int byteCount) 
		{
			return ReadString(source, offset, byteCount, System.Text.Encoding.ASCII);
		}

		public static string ReadString(byte[] source, int offset, int byteCount, System.Text.Encoding encoding) 
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (encoding == null)
				throw new ArgumentNullException("encoding");

			if (source.Length < offset+byteCount)
				throw new ArgumentOutOfRangeException("offset");

			return encoding.GetString(source, offset, byteCount);
		}
		#endregion

		#region Byte/Data block reversal

		/// <summary>
		/// Reverses the byte order of the given type of a source array.
		/// </summary>
		/// <param name="source">The source array.</param>
		/// <param name="dataSize">The type of items to reverse.</param>
		/// <returns>An array containing the reversed bytes</returns>
		public static byte[] ReverseByteOrder(byte[] source, int dataSize)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			// Only 2, 4 and 8 byte items are accepted; any other size throws.
			switch (dataSize)
			{
				case 2: // Int16
				case 4: // Int32 and Float
				case 8: // Double
				{
					//must ensure that the source array contains complete records.
					if (source.Length % dataSize != 0)
						throw new InvalidOperationException("The source buffer does not contain an integer number of blocks");

					byte[] reverseArray = new byte[source.Length];
					// Each dataSize-sized item is reversed in place, in its own position:
					// {1,2,3,4} with size 2 becomes {2,1,4,3}.
					for (int i = 0; i < reverseArray.Length / dataSize; i++)
					{
						if (dataSize == 2) // Int16
						{
							reverseArray[i * dataSize] = source[i * dataSize + 1];
							reverseArray[i * dataSize + 1] = source[i * dataSize];
						}
						else if (dataSize == 4) // Int32 or float
						{
							reverseArray[i * dataSize] = source[i * dataSize + 3];
							reverseArray[i * dataSize + 1] = source[i * dataSize + 2];
							reverseArray[i * dataSize + 2] = source[i * dataSize + 1];
							reverseArray[i * dataSize + 3] = source[i * dataSize];
						}
						else // Double
						{
							for (int j = 0; j < dataSize; j++)
								reverseArray[i * dataSize + j] = source[i * dataSize + dataSize - 1 - j];
						}
					}
					return reverseArray;
				}
				default:
					throw new ArgumentOutOfRangeException("dataSize");
			}
		}

		public static ByteOrder ReverseByteOrder(ByteOrder byteOrder)
		{
			switch (byteOrder)
			{
				case ByteOrder.LittleEndian:
					return ByteOrder.BigEndian;
				case ByteOrder.BigEndian:
					return ByteOrder.LittleEndian;
				default:
					throw new ArgumentOutOfRangeException("byteOrder");
			}
		}

		#endregion

		/// <summary>
		/// Always copies exactly length bytes; Array.Copy throws if the range runs past the source.
		/// </summary>
		public static byte[] ReadByteArray(byte[] source, int offset, int length)
		{
			byte[] buffer = new byte[length];
			Array.Copy(source, offset, buffer, 0, length);
			return buffer;
		}

	}
}
