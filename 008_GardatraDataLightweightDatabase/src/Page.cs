/*
 * Gives typed read and write access to one page-sized window of a memory-mapped file that the
 * Pager owns, with every value placed by a byte offset from the window's base pointer. A page
 * starts with one reference; AddRef and Release change the count, and Dispose is one Release.
 * MapView must run before any accessor, because they all go through BaseAddress, which reads the
 * view. Strings and byte arrays are stored behind a 2-byte length prefix, and an Address takes 6
 * bytes. Key operations pass the raw address to an IKeyComparer, which decides the key's byte
 * format.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using Gardatra.IO;

namespace Gardatra.Data.LightweightDatabase
{
    internal class Page : IPage, IReadOnlyPage, IDisposable
    {
        private Pager pager;
        /// <summary>
        /// Starts at 1 so the code that creates the page holds the first reference without calling
        /// AddRef.
        /// </summary>
        private int referenceCount = 1;
        private int index;
        /// <summary>
        /// Null until MapView and again after UnmapView; while it is null, BaseAddress and every
        /// accessor that uses it throw NullReferenceException.
        /// </summary>
        private FileMappingView view;

        internal Page(Pager pager, int index)
        {
            this.pager = pager;
            this.index = index;
        }

        public void Dispose()
        {
            // Only lowers the count and ignores Release's result, so the view stays mapped until
            // UnmapView is called.
            this.Release();
        }

        public int Index
        {
            get { return this.index; }
        }

        public Address Address
        {
            // Points at byte 0 of this page, so it is the address of the whole page.
            get { return new Address(this.index, 0); }
        }

        public IntPtr BaseAddress
        {
            get { return this.view.BaseAddress; }
        }

        public int Size
        {
            get { return Pager.PageSize; }
        }

        public int ReferenceCount
        {
            get { return this.referenceCount; }
        }

        internal void AddRef()
        {
            Interlocked.Increment(ref this.referenceCount);
        }

        /// <summary>
        /// Interlocked keeps concurrent AddRef and Release calls from losing updates; true comes
        /// back only to the call that brings the count to zero.
        /// </summary>
        internal bool Release()
        {
            return Interlocked.Decrement(ref this.referenceCount) == 0;
        }
        
        internal void MapView()
        {
            // A second call while a view is mapped does nothing and keeps the existing view.
            if (this.view == null)
            {
                // The view covers exactly one page, starting at index * PageSize, so page 3 with a
                // 4096-byte page size starts at byte 12288. The multiplication is done in long, so
                // pages past 2 GB get their right offset.
                this.view = this.pager.FileMapping.CreateView((long)this.index * Pager.PageSize, Pager.PageSize, FileMappingViewAccess.Read | FileMappingViewAccess.Write);
            }
        }

        internal void UnmapView()
        {
            if (this.view != null)
            {
                this.view.Dispose();
                // Clearing the field lets a later MapView map a new view.
                this.view = null;
            }
        }

        internal Stream GetStream()
        {
            // Returns a stream over this page's view, so MapView must already have run.
            return this.view.GetStream();
        }

        #region Basic operations

        /// <summary>
        /// Moves memory like Kernel32's RtlMoveMemory, which Mono does not provide; overlapping
        /// ranges are handled.
        /// </summary>
        private static void RtlMoveMemory(IntPtr destination, IntPtr source, int length)
        {
            // The whole source is copied out before any byte is written, so overlapping ranges
            // cannot overwrite source bytes that are still to be read; each call allocates length
            // bytes.
            byte[] buffer = new byte[length];
            Marshal.Copy(source, buffer, 0, length);
            Marshal.Copy(buffer, 0, destination, length);
        }

        public void Read(byte[] buffer, int offset, int length)
        {
            if (length != 0)
            {
                // Addresses are formed by casting the base pointer to long, so this arithmetic
                // works in 32-bit and 64-bit processes; the same pattern is used by every
                // offset-based accessor below.
                Marshal.Copy((IntPtr)((long)this.BaseAddress + offset), buffer, 0, length);
            }
        }

        public void Write(byte[] buffer, int offset, int length)
        {
            if (length != 0)
            {
                Marshal.Copy(buffer, 0, (IntPtr)((long)this.BaseAddress + offset), length);
            }
        }

        public bool Compare(byte[] buffer, int offset, int length)
        {
            // Checks the first length bytes of buffer against the page from offset and stops at
            // the first difference; a length of 0 returns true.
            for (int i = 0; i < length; i++)
            {
                if (buffer[i] != Marshal.ReadByte(this.BaseAddress, offset + i))
                {
                    return false;
                }
            }

            return true;
        }

        public int ReadInt32(int offset)
        {
            return Marshal.ReadInt32(this.BaseAddress, offset);
        }

        public void WriteInt32(int offset, int value)
        {
            Marshal.WriteInt32(this.BaseAddress, offset, value);
        }

        public uint ReadUInt32(int offset)
        {
            // Only reinterprets the bits: stored bytes FF FF FF FF read as Int32 -1 and come back
            // as 4294967295.
            return (uint)this.ReadInt32(offset);
        }

        public void WriteUInt32(int offset, uint value)
        {
            this.WriteInt32(offset, (int)value);
        }

        public long ReadInt64(int offset)
        {
            return Marshal.ReadInt64(this.BaseAddress, offset);
        }

        public void WriteInt64(int offset, long value)
        {
            Marshal.WriteInt64(this.BaseAddress, offset, value);
        }

        public ulong ReadUInt64(int offset)
        {
            return (ulong)this.ReadInt64(offset);
        }

        public void WriteUInt64(int offset, ulong value)
        {
            this.WriteInt64(offset, (long)value);
        }

        public DateTime ReadDateTime(int offset)
        {
            // Only Ticks are stored, so the Kind is not kept and a read value always has Kind
            // Unspecified.
            return new DateTime(this.ReadInt64(offset));
        }

        public void WriteDateTime(int offset, DateTime value)
        {
            this.WriteInt64(offset, value.Ticks);
        }

        public TimeSpan ReadTimeSpan(int offset)
        {
            return new TimeSpan(this.ReadInt64(offset));
        }

        public void WriteTimeSpan(int offset, TimeSpan value)
        {
            this.WriteInt64(offset, value.Ticks);
        }

        public bool ReadBoolean(int offset)
        {
            // Any nonzero byte reads as true, while WriteBoolean stores only 1 or 0.
            return (this.ReadByte(offset) != 0);
        }

        public void WriteBoolean(int offset, bool value)
        {
            this.WriteByte(offset, value ? (byte)1 : (byte)0);
        }

        public double ReadDouble(int offset)
        {
            // Takes 8 bytes, the same as an Int64, by reinterpreting the double's bits.
            return BitConverter.Int64BitsToDouble(this.ReadInt64(offset));
        }

        public void WriteDouble(int offset, double value)
        {
            this.WriteInt64(offset, BitConverter.DoubleToInt64Bits(value));
        }

        public unsafe float ReadSingle(int offset)
        {
            // Reads 4 bytes in native byte order through a pointer; WriteSingle writes
            // BitConverter's bytes, which are also in native order, so the two match.
            return *(float*)((byte*)this.BaseAddress + offset);
        }

        public void WriteSingle(int offset, float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, offset, 4);
        }

        public unsafe decimal ReadDecimal(int offset)
        {
            // Copies the 16-byte in-memory decimal layout as is, with no conversion.
            return *(decimal*)((byte*)this.BaseAddress + offset);
        }

        public unsafe void WriteDecimal(int offset, decimal value)
        {
            *(decimal*)((byte*)this.BaseAddress + offset) = value;
        }

        public unsafe Guid ReadGuid(int offset)
        {
            // Copies the 16-byte in-memory Guid layout straight through a pointer.
            return *(Guid*)new IntPtr((long)this.BaseAddress + offset).ToPointer();
        }

        public unsafe void WriteGuid(int offset, Guid value)
        {
            *(Guid*)new IntPtr((long)this.BaseAddress + offset).ToPointer() = value;
        }

        public string ReadString(int offset)
        {
            // The prefix is read as unsigned and counts UTF-16 chars, not bytes: "abc" is stored
            // as prefix 3 and then 6 bytes, 8 bytes in all.
            int length = (ushort)Marshal.ReadInt16(this.BaseAddress, offset);

            if (length != 0)
            {
                return Marshal.PtrToStringUni((IntPtr)((long)this.BaseAddress + offset + 2), length);
            }
            else
            {
                return string.Empty;
            }
        }

        public void WriteString(int offset, string value)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(value);

            // The prefix is written before the emptiness check, so an empty string still stores a
            // 0 prefix, which ReadString turns into string.Empty; only the low 16 bits of a length
            // above 65535 are stored.
            Marshal.WriteInt16(this.BaseAddress, offset, (short)value.Length);

            if (value.Length != 0)
            {
                Marshal.Copy(bytes, 0, (IntPtr)((long)this.BaseAddress + offset + 2), bytes.Length);
            }
        }

        public byte[] ReadBinary(int offset)
        {
            // Here the prefix counts bytes, so a block takes 2 + length bytes, and an empty prefix
            // gives an empty array rather than null.
            int length = (ushort)Marshal.ReadInt16(this.BaseAddress, offset);
            byte[] buffer = new byte[length];

            if (length != 0)
            {
                Marshal.Copy((IntPtr)((long)this.BaseAddress + offset + 2), buffer, 0, buffer.Length);
            }

            return buffer;
        }

        public void WriteBinary(int offset, byte[] value)
        {
            // Stores the byte count as a short; ReadBinary reads it back as unsigned, so lengths
            // up to 65535 round-trip.
            Marshal.WriteInt16(this.BaseAddress, offset, (short)value.Length);

            if (value.Length != 0)
            {
                Marshal.Copy(value, 0, (IntPtr)((long)this.BaseAddress + offset + 2), value.Length);
            }
        }

        public short ReadInt16(int offset)
        {
            return Marshal.ReadInt16(this.BaseAddress, offset);
        }

        public void WriteInt16(int offset, short value)
        {
            Marshal.WriteInt16(this.BaseAddress, offset, value);
        }

        public ushort ReadUInt16(int offset)
        {
            // Reads the same 2 bytes as ReadInt16, but as unsigned.
            return (ushort)Marshal.ReadInt16(this.BaseAddress, offset);
        }

        public void WriteUInt16(int offset, ushort value)
        {
            Marshal.WriteInt16(this.BaseAddress, offset, (short)value);
        }

        public byte ReadByte(int offset)
        {
            return Marshal.ReadByte(this.BaseAddress, offset);
        }

        public void WriteByte(int offset, byte value)
        {
            Marshal.WriteByte(this.BaseAddress, offset, value);
        }

        public sbyte ReadSByte(int offset)
        {
            return (sbyte)this.ReadByte(offset);
        }

        public void WriteSByte(int offset, sbyte value)
        {
            this.WriteByte(offset, (byte)value);
        }

        public Address ReadAddress(int offset)
        {
            // Layout: a 4-byte page index at offset and a 2-byte in-page offset at offset + 4,
            // which is read as unsigned.
            return new Address(
                Marshal.ReadInt32(this.BaseAddress, offset),
                (ushort)Marshal.ReadInt16(this.BaseAddress, offset + 4));
        }

        public void WriteAddress(int offset, Address value)
        {
            Marshal.WriteInt32(this.BaseAddress, offset, value.Page);
            // The cast to short keeps only the low 16 bits of the offset.
            Marshal.WriteInt16(this.BaseAddress, offset + 4, (short)value.Offset);
        }

        public void CopyTo(IPage destinationReadOnlyPage, int destinationOffset, int sourceOffset, int length)
        {
            if (length != 0)
            {
                // The destination is cast to IReadOnlyPage to get its BaseAddress, so it must
                // implement that interface; source and destination may be the same page with
                // overlapping ranges because RtlMoveMemory buffers.
                RtlMoveMemory(
                    (IntPtr)((long)((IReadOnlyPage)destinationReadOnlyPage).BaseAddress + destinationOffset),
                    (IntPtr)((long)this.BaseAddress + sourceOffset),
                    length);
            }
        }

        #endregion

        #region B+Tree Key operations

        public void WriteKey(int offset, IKeyComparer comparer, object key)
        {
            // The comparer does all encoding; the page only turns the offset into an absolute
            // address.
            comparer.Write(key, (IntPtr)((long)this.BaseAddress + offset));
        }

        public object ReadKey(int offset, IKeyComparer comparer)
        {
            return comparer.Read((IntPtr)((long)this.BaseAddress + offset));
        }

        public int CompareKey(int offset, IKeyComparer comparer, object key)
        {
            return comparer.Compare(key, (IntPtr)((long)this.BaseAddress + offset));
        }

        public int GetKeyHashCode(int offset, IKeyComparer comparer)
        {
            return comparer.GetKeyHashCode((IntPtr)((long)this.BaseAddress + offset));
        }

        #endregion

        public override bool Equals(object obj)
        {
            Page page = obj as Page;

            if (page != null)
            {
                // Two pages are equal when their indexes match, whatever their views or reference
                // counts.
                return this.index == page.index;
            }
            else
            {
                // PageLog case:
                return ((TransactionLog.PageLog)obj).PageIndex == this.index;
            }
        }

        public override int GetHashCode()
        {
            // The index is the same value Equals compares, so equal pages, and a page and its
            // matching PageLog, get equal hash codes if PageLog hashes the same way.
            return this.index;
        }
    }
}
