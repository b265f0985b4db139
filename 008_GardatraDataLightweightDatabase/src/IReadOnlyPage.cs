/*
 * A read-only view of one page, giving its database address, its size, its index and a native base
 * pointer. Typed reads take a byte offset into the page. Keys are read, compared and hashed in
 * place through an IKeyComparer, without first being turned into objects. CopyTo moves a byte
 * range from this page into a writable page.
 */
using System;

namespace Gardatra.Data.LightweightDatabase
{
	internal interface IReadOnlyPage : IDisposable
	{
		Address Address { get; }
		int Size { get; }
		int Index { get; }
		IntPtr BaseAddress { get; }

		byte ReadByte (int offset);
		sbyte ReadSByte (int offset);
		short ReadInt16 (int offset);
		ushort ReadUInt16 (int offset);
		int ReadInt32 (int offset);
		uint ReadUInt32 (int offset);
		long ReadInt64 (int offset);
		ulong ReadUInt64 (int offset);
		DateTime ReadDateTime (int offset);
		TimeSpan ReadTimeSpan (int offset);
		bool ReadBoolean (int offset);
		double ReadDouble (int offset);
		float ReadSingle (int offset);
		decimal ReadDecimal (int offset);
		Guid ReadGuid (int offset);
		string ReadString (int offset);
		byte[] ReadBinary (int offset);
		void Read (byte[] buffer, int offset, int length);
		Address ReadAddress (int offset);
		object ReadKey (int offset, IKeyComparer comparer);

		bool Compare (byte[] buffer, int offset, int length);
		int CompareKey (int offset, IKeyComparer comparer, object key);
		int GetKeyHashCode (int offset, IKeyComparer comparer);
		
		void CopyTo (IPage destinationReadOnlyPage, int destinationOffset, int sourceOffset, int length);
	}
}
