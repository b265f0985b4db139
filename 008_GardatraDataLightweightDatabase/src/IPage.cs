/*
 * A writable page: each Write method stores a value of its type at a byte offset inside the page.
 * These mirror the Read methods of the read-only view that this interface extends.
 */
using System;

namespace Gardatra.Data.LightweightDatabase
{
	internal interface IPage : IReadOnlyPage, IDisposable
	{
		void WriteByte (int offset, byte value);
		void WriteSByte (int offset, sbyte value);
		void WriteInt16 (int offset, short value);
		void WriteUInt16 (int offset, ushort value);
		void WriteInt32 (int offset, int value);
		void WriteUInt32 (int offset, uint value);
		void WriteInt64 (int offset, long value);
		void WriteUInt64 (int offset, ulong value);
		void WriteDateTime (int offset, DateTime value);
		void WriteTimeSpan (int offset, TimeSpan value);
		void WriteBoolean (int offset, bool value);
		void WriteDouble (int offset, double value);
		void WriteSingle (int offset, float value);
		void WriteDecimal (int offset, decimal value);
		void WriteAddress (int offset, Address value);
		/// <summary>
		/// The comparer decides the key's byte layout, and ReadKey also takes a comparer to read it
		/// back.
		/// </summary>
		void WriteKey (int offset, IKeyComparer comparer, object key);
		void WriteGuid (int offset, Guid value);
		void WriteString (int offset, string value);
		void WriteBinary (int offset, byte[] value);
		void Write (byte[] buffer, int offset, int length);
	}
}
