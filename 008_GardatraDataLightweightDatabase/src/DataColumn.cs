/*
 * Stores and reads one typed field of a table row inside a row bucket, and keeps that column's
 * optional index in step with the stored values. Every public constructor funnels into one private
 * constructor that checks the name and records the byte size, type, index type and capacity. The
 * column only becomes usable after Initialize gives it its table and byte offset and builds its
 * index. After that, Write, Read, the typed Read methods and Delete all address the bucket at that
 * offset. Text and Blob values live in separate blob buckets and only their address is kept in the
 * row.
 */
namespace Gardatra.Data.LightweightDatabase
{
    using System;

    /// <summary>
    /// Column definition plus per-row read and write logic, bound to a table and a byte offset once
    /// Initialize runs.
    /// </summary>
    public class DataColumn
    {
        /// <summary>
        /// Upper bound on the name length enforced by the private constructor; names of 1 to 16
        /// characters pass.
        /// </summary>
        internal const int ColumnNameMaximumSize = 16;

        private string name;
        private DataTable table;
        private DataType dataType;
        /// <summary>
        /// Byte width reserved in the row bucket, from DataType.Size or from
        /// DataType.GetSize(maxLength); String and Binary writes check their value against it.
        /// </summary>
        private int size;
        private IndexType indexType;
        /// <summary>
        /// Stays null for IndexType.None, in which case Write and Delete skip all index upkeep.
        /// </summary>
        private Index index;
        /// <summary>
        /// Only consulted by Initialize when it creates the index; it has no effect on row storage.
        /// </summary>
        private int capacity;
        private bool ignoreCase;
        /// <summary>
        /// Byte position of this column inside each row bucket, set by Initialize or the internal
        /// constructor.
        /// </summary>
        private int offset;
        /// <summary>
        /// Passed with size and ignoreCase to the key comparer built for the index.
        /// </summary>
        private System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

        #region Constructors

        /// <summary>
        /// Fixed-size form: the width comes from dataType.Size, with no index and an index capacity
        /// of 64.
        /// </summary>
        public DataColumn(string name, DataType dataType)
            : this(name, dataType.Size, dataType, IndexType.None, 64)
        { }

        public DataColumn(string name, DataType dataType, IndexType indexType)
            : this(name, dataType.Size, dataType, indexType, 64)
        { }

        public DataColumn(string name, DataType dataType, IndexType indexType, int capacity)
            : this(name, dataType.Size, dataType, indexType, capacity)
        { }

        /// <summary>
        /// Variable-length form: maxLength is turned into a byte width by dataType.GetSize before
        /// the private constructor runs.
        /// </summary>
        public DataColumn(string name, DataType dataType, int maxLength)
            : this(name, dataType, maxLength, IndexType.None, false, System.Globalization.CultureInfo.InvariantCulture, 64)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType)
            : this(name, dataType, maxLength, indexType, false, System.Globalization.CultureInfo.InvariantCulture, 64)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, int capacity)
            : this(name, dataType, maxLength, indexType, false, System.Globalization.CultureInfo.InvariantCulture, capacity)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, System.Globalization.CultureInfo culture)
            : this(name, dataType, maxLength, indexType, false, culture, 64)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, bool ignoreCase)
            : this(name, dataType, maxLength, indexType, ignoreCase, System.Globalization.CultureInfo.InvariantCulture, 64)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, System.Globalization.CultureInfo culture, int capacity)
            : this(name, dataType, maxLength, indexType, false, culture, capacity)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, bool ignoreCase, int capacity)
            : this(name, dataType, maxLength, indexType, ignoreCase, System.Globalization.CultureInfo.InvariantCulture, capacity)
        { }

        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, bool ignoreCase, System.Globalization.CultureInfo culture)
            : this(name, dataType, maxLength, indexType, ignoreCase, culture, 64)
        { }

        /// <summary>
        /// Sets ignoreCase and culture after the chained constructor, since the private
        /// five-argument constructor does not take them.
        /// </summary>
        public DataColumn(string name, DataType dataType, int maxLength, IndexType indexType, bool ignoreCase, System.Globalization.CultureInfo culture, int capacity)
            : this(name, dataType.GetSize(maxLength), dataType, indexType, capacity)
        {
            this.ignoreCase = ignoreCase;
            this.culture = culture;
        }
        #endregion

        /// <summary>
        /// Gets the name of this column.
        /// </summary>
        /// <value>The name of this column.</value>
        public string Name { get { return name; } }
        /// <summary>
        /// Gets the data type of this column.
        /// </summary>
        /// <value>The data type of this column.</value>
        public DataType DataType { get { return dataType; } }
        /// <summary>
        /// Gets the index type of this column.
        /// </summary>
        /// <value>The index type of this column.</value>
        public IndexType IndexType { get { return indexType; } }
        /// <summary>
        /// Gets the table this column belongs to.
        /// </summary>
        /// <value>The table this column belongs to.</value>
        public IDataTable Table { get { return table; } }
        /// <summary>
        /// Gets the value indicating whether this string column is case insensitive during index search.
        /// </summary>
        /// <value>The value indicating if this string column is case insensitive during index search.</value>
        public bool IgnoreCase { get { return ignoreCase; } }
        public System.Globalization.CultureInfo Culture { get { return culture; } }

        /// <summary>
        /// Creates and returns a copy of this <see cref="DataColumn"/>.
        /// </summary>
        /// <returns>An object that is a deep copy of this <see cref="DataColumn"/>.</returns>
        public DataColumn Copy()
        {
            // Carries name, size, type, index type, capacity, case rule and culture, but not
            // table, index or offset, so the copy must be initialized again before use.
            return new DataColumn(name, size, dataType, indexType, capacity, ignoreCase, culture);
        }

        #region Internal Members

        /// <summary>
        /// Rebuilds a column that already has an index and offset. The index type is taken from
        /// index.Type, or None when index is null, and capacity is fixed at 64 because the index
        /// already exists.
        /// </summary>
        internal DataColumn(DataTable table, string name, DataType dataType, int size, Index index, bool ignoreCase, System.Globalization.CultureInfo culture, int offset)
            : this(name, size, dataType, index == null ? IndexType.None : index.Type, 64)
        {
            this.table = table;
            this.index = index;
            this.offset = offset;
            this.ignoreCase = ignoreCase;
            this.culture = culture;
        }

        private DataColumn(string name, int size, DataType dataType, IndexType indexType, int capacity, bool ignoreCase, System.Globalization.CultureInfo culture)
            : this(name, size, dataType, indexType, capacity)
        {
            this.ignoreCase = ignoreCase;
            this.culture = culture;
        }

        /// <summary>
        /// Single validation point for every constructor: a null, empty or longer-than-16-character
        /// name throws ArgumentOutOfRangeException before any field is set.
        /// </summary>
        private DataColumn(string name, int size, DataType dataType, IndexType indexType, int capacity)
        {
            if ((name == null) || (name.Length == 0) || (name.Length > ColumnNameMaximumSize))
            {
                throw new ArgumentOutOfRangeException("name");
            }

            this.name = name;
            this.dataType = dataType;
            this.size = size;
            this.indexType = indexType;
            this.capacity = capacity;
        }

        /// <summary>
        /// Must run before Write, Read or Delete, because those need table and offset. For
        /// UniqueIndex or Index it creates a new index from the database header, so it is meant for
        /// a column being added and not for reopening one.
        /// </summary>
        internal void Initialize(DataTable dataTable, int columnOffset)
        {
            this.table = dataTable;
            this.offset = columnOffset;

            switch (indexType)
            {
                case IndexType.UniqueIndex:
                    // The comparer is built from size, ignoreCase and culture, so index order and
                    // equality follow the same case and culture rules.
                    this.index = Gardatra.Data.LightweightDatabase.UniqueIndex.Create(dataTable.Database.Header, dataType.CreateKeyComparer(size, ignoreCase, culture), capacity);
                    break;
                case IndexType.Index:
                    // Counts the bits in capacity * 8 + 8 to pick a sub-page size. For the default
                    // capacity of 64, v = 520, which has 10 bits, so windowPower ends at 10.
                    int v = (capacity * 8) + 8, windowPower = 0;
                    while (v != 0)
                    {
                        windowPower++;
                        v >>= 1;
                    }
                    // Small capacities keep this default: with capacity 0, v = 8 gives windowPower
                    // 4, which is not above 5.
                    SubPageSize subPageSize = SubPageSize.SubPage64;
                    if (windowPower > 5)
                    {
                        // Maps the bit count onto the enum by subtracting 6; for capacity 64 this
                        // gives (SubPageSize)4.
                        subPageSize = (SubPageSize)(windowPower - 6);
                    }
                    // Caps the size: capacity 10000 gives v = 80008, which is 17 bits, and 17 - 6
                    // = 11 > 9, so SubPage32K is used.
                    if ((int)subPageSize > 9)
                    {
                        subPageSize = SubPageSize.SubPage32K;
                    }
                    this.index = Gardatra.Data.LightweightDatabase.BTreeSecondaryIndex.Create(dataTable.Database.Header, dataType.CreateKeyComparer(size, ignoreCase, culture), subPageSize);
                    break;
            }
        }

        /// <summary>
        /// Drops the whole index when the column goes away; the row data is not touched.
        /// </summary>
        internal void Delete()
        {
            if (index != null) index.Delete();
        }

        internal Index Index { get { return index; } }
        internal int Size { get { return size; } }

        /// <summary>
        /// Serializes value at this column's offset and updates the index. With isUpdate the
        /// previous value is replaced: its blob is freed and its index entry removed. The value
        /// must already be the exact CLR type, since each case uses an unboxing cast.
        /// </summary>
        internal void Write(Bucket bucket, object value, bool isUpdate)
        {
            object oldValue = null;
            // The old value must be read before the bucket is overwritten, because the index
            // removal below needs the old key.
            if (isUpdate) oldValue = Read(bucket);

            switch (dataType)
            {
                case DataType.ByteId:
                    bucket.WriteByte(offset, (byte)value);
                    break;
                case DataType.SByteId:
                    bucket.WriteSByte(offset, (sbyte)value);
                    break;
                case DataType.Int16Id:
                    bucket.WriteInt16(offset, (short)value);
                    break;
                case DataType.UInt16Id:
                    bucket.WriteUInt16(offset, (ushort)value);
                    break;
                case DataType.Int32Id:
                    bucket.WriteInt32(offset, (int)value);
                    break;
                case DataType.UInt32Id:
                    bucket.WriteUInt32(offset, (uint)value);
                    break;
                case DataType.Int64Id:
                    bucket.WriteInt64(offset, (long)value);
                    break;
                case DataType.UInt64Id:
                    bucket.WriteUInt64(offset, (ulong)value);
                    break;
                case DataType.DateTimeId:
                    bucket.WriteDateTime(offset, (DateTime)value);
                    break;
                case DataType.TimeSpanId:
                    bucket.WriteTimeSpan(offset, (TimeSpan)value);
                    break;
                case DataType.BooleanId:
                    bucket.WriteBoolean(offset, (bool)value);
                    break;
                case DataType.DoubleId:
                    bucket.WriteDouble(offset, (double)value);
                    break;
                case DataType.SingleId:
                    bucket.WriteSingle(offset, (float)value);
                    break;
                case DataType.DecimalId:
                    bucket.WriteDecimal(offset, (decimal)value);
                    break;
                case DataType.GuidId:
                    bucket.WriteGuid(offset, (Guid)value);
                    break;
                case DataType.StringId:
                    string sv = (string)value;
                    // Stored as two bytes per character plus two extra, so a size of 34 accepts at
                    // most 16 characters; longer strings throw before anything is written.
                    if (sv.Length * 2 + 2 > size) throw new ArgumentOutOfRangeException("value");
                    bucket.WriteString(offset, sv);
                    break;
                case DataType.TextId:
                    string tv = (string)value;
                    // On update the earlier blob is freed first, so replacing text never leaves an
                    // orphaned blob behind.
                    if (isUpdate)
                    {
                        Address address = bucket.ReadAddress(offset);
                        if (address != Address.Zero)
                        {
                            table.RemoveBlob(address);
                        }
                    }
                    // A null text is stored as Address.Zero, which Read and ReadText turn back
                    // into null.
                    if (tv == null)
                    {
                        bucket.WriteAddress(offset, Address.Zero);
                    }
                    else
                    {
                        // The blob is sized with the same two-bytes-per-character-plus-two rule as
                        // inline strings.
                        Bucket blobBucket = table.AddBlob(tv.Length * 2 + 2);
                        bucket.WriteAddress(offset, blobBucket.Address);
                        blobBucket.WriteString(0, tv);
                    }
                    break;
                case DataType.BinaryId:
                    byte[] bv1 = (byte[])value;
                    // Inline binary needs its length plus two bytes within size, so a size of 18
                    // holds at most 16 bytes; larger arrays throw ArgumentException.
                    if (bv1.Length + 2 > size) throw new ArgumentException();
                    bucket.WriteBinary(offset, bv1);
                    break;
                case DataType.BlobId:
                    byte[] bv = (byte[])value;
                    // As with Text, the old blob is released before a new one is allocated or
                    // Address.Zero is stored.
                    if (isUpdate)
                    {
                        Address address = bucket.ReadAddress(offset);
                        if (address != Address.Zero)
                        {
                            table.RemoveBlob(address);
                        }
                    }
                    if (bv == null)
                    {
                        bucket.WriteAddress(offset, Address.Zero);
                    }
                    else
                    {
                        Bucket blobBucket = table.AddBlob(bv.Length + 2);
                        bucket.WriteAddress(offset, blobBucket.Address);
                        // The blob layout is a 2-byte length followed by the bytes from offset 2;
                        // Read and ReadBlob depend on this layout.
                        blobBucket.WriteUInt16(0, (ushort)bv.Length);
                        blobBucket.Write(bv, 2, bv.Length);
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The index is touched only after the bucket write succeeds, so a value rejected above
            // leaves the index unchanged.
            if (index != null)
            {
                if (isUpdate)
                {
                    // The old key and the new key are both tied to the bucket address, so the
                    // entry is moved rather than duplicated.
                    index.RemoveItem(oldValue, bucket.Address);
                }
                index.AddItem(value, bucket.Address);
            }
        }

        /// <summary>
        /// Mirrors Write case by case and returns the value boxed. Text and Blob follow the stored
        /// address into the blob bucket, and Address.Zero gives null.
        /// </summary>
        internal object Read(Bucket bucket)
        {
            switch (dataType)
            {
                case DataType.ByteId:
                    return bucket.ReadByte(offset);
                case DataType.SByteId:
                    return bucket.ReadSByte(offset);
                case DataType.Int16Id:
                    return bucket.ReadInt16(offset);
                case DataType.UInt16Id:
                    return bucket.ReadUInt16(offset);
                case DataType.Int32Id:
                    return bucket.ReadInt32(offset);
                case DataType.UInt32Id:
                    return bucket.ReadUInt32(offset);
                case DataType.Int64Id:
                    return bucket.ReadInt64(offset);
                case DataType.UInt64Id:
                    return bucket.ReadUInt64(offset);
                case DataType.DateTimeId:
                    return bucket.ReadDateTime(offset);
                case DataType.TimeSpanId:
                    return bucket.ReadTimeSpan(offset);
                case DataType.BooleanId:
                    return bucket.ReadBoolean(offset);
                case DataType.DoubleId:
                    return bucket.ReadDouble(offset);
                case DataType.SingleId:
                    return bucket.ReadSingle(offset);
                case DataType.DecimalId:
                    return bucket.ReadDecimal(offset);
                case DataType.GuidId:
                    return bucket.ReadGuid(offset);
                case DataType.StringId:
                    return bucket.ReadString(offset);
                case DataType.TextId:
                    {
                        Address address = bucket.ReadAddress(offset);
                        if (address == Address.Zero)
                        {
                            return null;
                        }
                        Bucket rb = table.GetBlob(address);
                        return rb.ReadString(0);
                    }
                case DataType.BinaryId:
                    return bucket.ReadBinary(offset);
                case DataType.BlobId:
                    {
                        Address address = bucket.ReadAddress(offset);
                        if (address == Address.Zero)
                        {
                            return null;
                        }
                        Bucket rb = table.GetBlob(address);
                        // Reads the 2-byte length prefix written by Write and copies exactly that
                        // many bytes from offset 2.
                        int len = rb.ReadUInt16(0);
                        byte[] bv = new byte[len];
                        rb.Read(bv, 2, len);
                        return bv;
                    }
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The typed readers do no conversion: each one throws InvalidOperationException unless the
        /// column's type matches exactly.
        /// </summary>
        internal byte ReadByte(Bucket bucket)
        {
            if (dataType != DataType.Byte) throw new InvalidOperationException();
            return bucket.ReadByte(offset);
        }

        internal sbyte ReadSByte(Bucket bucket)
        {
            if (dataType != DataType.SByte) throw new InvalidOperationException();
            return bucket.ReadSByte(offset);
        }

        internal short ReadInt16(Bucket bucket)
        {
            if (dataType != DataType.Int16) throw new InvalidOperationException();
            return bucket.ReadInt16(offset);
        }

        internal ushort ReadUInt16(Bucket bucket)
        {
            if (dataType != DataType.UInt16) throw new InvalidOperationException();
            return bucket.ReadUInt16(offset);
        }

        internal int ReadInt32(Bucket bucket)
        {
            if (dataType != DataType.Int32) throw new InvalidOperationException();
            return bucket.ReadInt32(offset);
        }

        internal uint ReadUInt32(Bucket bucket)
        {
            if (dataType != DataType.UInt32) throw new InvalidOperationException();
            return bucket.ReadUInt32(offset);
        }

        internal long ReadInt64(Bucket bucket)
        {
            if (dataType != DataType.Int64) throw new InvalidOperationException();
            return bucket.ReadInt64(offset);
        }

        internal ulong ReadUInt64(Bucket bucket)
        {
            if (dataType != DataType.UInt64) throw new InvalidOperationException();
            return bucket.ReadUInt64(offset);
        }

        internal DateTime ReadDateTime(Bucket bucket)
        {
            if (dataType != DataType.DateTime) throw new InvalidOperationException();
            return bucket.ReadDateTime(offset);
        }

        internal TimeSpan ReadTimeSpan(Bucket bucket)
        {
            if (dataType != DataType.TimeSpan) throw new InvalidOperationException();
            return bucket.ReadTimeSpan(offset);
        }

        internal bool ReadBoolean(Bucket bucket)
        {
            if (dataType != DataType.Boolean) throw new InvalidOperationException();
            return bucket.ReadBoolean(offset);
        }

        internal double ReadDouble(Bucket bucket)
        {
            if (dataType != DataType.Double) throw new InvalidOperationException();
            return bucket.ReadDouble(offset);
        }

        internal float ReadSingle(Bucket bucket)
        {
            if (dataType != DataType.Single) throw new InvalidOperationException();
            return bucket.ReadSingle(offset);
        }

        internal decimal ReadDecimal(Bucket bucket)
        {
            if (dataType != DataType.Decimal) throw new InvalidOperationException();
            return bucket.ReadDecimal(offset);
        }

        internal Guid ReadGuid(Bucket bucket)
        {
            if (dataType != DataType.Guid) throw new InvalidOperationException();
            return bucket.ReadGuid(offset);
        }

        internal string ReadString(Bucket bucket)
        {
            if (dataType != DataType.String) throw new InvalidOperationException();
            return bucket.ReadString(offset);
        }

        /// <summary>
        /// Same blob lookup as the TextId case in Read, with a type check added.
        /// </summary>
        internal string ReadText(Bucket bucket)
        {
            if (dataType != DataType.Text) throw new InvalidOperationException();

            Address address = bucket.ReadAddress(offset);
            if (address == Address.Zero)
            {
                return null;
            }
            Bucket rb = table.GetBlob(address);
            return rb.ReadString(0);
        }

        internal byte[] ReadBinary(Bucket bucket)
        {
            if (dataType != DataType.Binary) throw new InvalidOperationException();
            return bucket.ReadBinary(offset);
        }

        /// <summary>
        /// Same length-prefixed blob read as the BlobId case in Read, with a type check added.
        /// </summary>
        internal byte[] ReadBlob(Bucket bucket)
        {
            if (dataType != DataType.Blob) throw new InvalidOperationException();

            Address address = bucket.ReadAddress(offset);
            if (address == Address.Zero)
            {
                return null;
            }
            Bucket rb = table.GetBlob(address);
            int len = rb.ReadUInt16(0);
            byte[] bv = new byte[len];
            rb.Read(bv, 2, len);
            return bv;
        }

        /// <summary>
        /// Cleans up this column's part of a row being removed. deleteColumn true skips the per-row
        /// index removal.
        /// </summary>
        internal void Delete(Bucket bucket, bool deleteColumn)
        {
            // Runs before the blobs are freed, because Read on a Text or Blob column needs the
            // blob to still exist to rebuild the key.
            if (index != null && !deleteColumn) index.RemoveItem(Read(bucket), bucket.Address);

            // Only out-of-row types need freeing; fixed-size and String values vanish with the row
            // bucket.
            switch (dataType)
            {
                case DataType.TextId:
                    {
                        Address address = bucket.ReadAddress(offset);
                        if (address != Address.Zero)
                        {
                            table.RemoveBlob(address);
                        }
                    }
                    break;
                // Binary data is stored inline, so there is no separate storage to release.
                case DataType.BinaryId:
                    break;
                case DataType.BlobId:
                    {
                        Address address = bucket.ReadAddress(offset);
                        if (address != Address.Zero)
                        {
                            table.RemoveBlob(address);
                        }
                    }
                    break;
            }
        }
        #endregion
    }
}
