/*
 * Gives access to one row by reading and writing column values through the buckets that hold it.
 * The row is created with a provider and a logical address, and the constructor asks the provider
 * to attach buckets through AddBucket. With one bucket the row keeps it in two fields; with more
 * it switches to a hashtable keyed by provider. Every getter and setter finds the column's bucket
 * through GetBucket and hands the work to the DataColumn read and write methods.
 */
namespace Gardatra.Data.LightweightDatabase
{
    using System;
    using System.Collections;

    /// <summary>
    /// A row object stores no values itself; each access goes straight to the bucket.
    /// </summary>
    public class DataRow
    {
        /// <summary>
        /// Resolves index and name lookups into columns; it is also the provider asked to attach
        /// buckets.
        /// </summary>
        private IBucketProvider bucketProvider;
        private LogicalAddress bucketAddress;
        /// <summary>
        /// Created only once a second bucket arrives; while it is null, table and bucket hold the
        /// single pair.
        /// </summary>
        private Hashtable buckets;
        /// <summary>
        /// Holds the lone bucket's provider and is cleared once the hashtable takes over.
        /// </summary>
        private IBucketProvider table;
        private Bucket bucket;
        /// <summary>
        /// Blocks only the indexer setters; there are no other write members.
        /// </summary>
        private bool readOnly;

        #region Public Members

        /// <summary>
        /// Gets or sets the column value for this row at the specified index.
        /// </summary>
        /// <value>The column value for this row.</value>
        public object this[int index]
        {
            // Position and name lookups go through the provider's column collection, then use the
            // DataColumn indexer.
            get { return this[bucketProvider.Columns[index]]; }
            set { this[bucketProvider.Columns[index]] = value; }
        }

        /// <summary>
        /// Gets or sets the column value for this row with the specified column name.
        /// </summary>
        /// <value>The column value for this row.</value>
        public object this[string columnName]
        {
            get { return this[bucketProvider.Columns[columnName]]; }
            set { this[bucketProvider.Columns[columnName]] = value; }
        }

        /// <summary>
        /// Gets or sets the column value for this row in the specified <see cref="DataColumn"/> object.
        /// </summary>
        /// <value>The column value for this row.</value>
        public object this[DataColumn column]
        {
            get
            {
                // Gets the boxed value from DataColumn.Read on the bucket that holds this column.
                return column.Read(GetBucket(column));
            }
            set
            {
                // Checked before any bucket access, so a read-only row is never changed.
                if (readOnly) throw new InvalidOperationException();
                // isUpdate is always true here: the old index entry is replaced and any old Text
                // or Blob storage is freed.
                column.Write(GetBucket(column), value, true);
            }
        }

        public DataColumnCollection Columns { get { return bucketProvider.Columns; } }

        /// <summary>
        /// Each typed getter comes in three forms; the int and string forms look up the column and
        /// call the DataColumn form, which throws InvalidOperationException on a type mismatch.
        /// </summary>
        public byte GetByte(DataColumn column) { return column.ReadByte(GetBucket(column)); }
        public byte GetByte(int index) { return GetByte(bucketProvider.Columns[index]); }
        public byte GetByte(string columnName) { return GetByte(bucketProvider.Columns[columnName]); }
        [System.CLSCompliant(false)]
        public sbyte GetSByte(DataColumn column) { return column.ReadSByte(GetBucket(column)); }
        [System.CLSCompliant(false)]
        public sbyte GetSByte(int index) { return GetSByte(bucketProvider.Columns[index]); }
        [System.CLSCompliant(false)]
        public sbyte GetSByte(string columnName) { return GetSByte(bucketProvider.Columns[columnName]); }
        public short GetInt16(DataColumn column) { return column.ReadInt16(GetBucket(column)); }
        public short GetInt16(int index) { return GetInt16(bucketProvider.Columns[index]); }
        public short GetInt16(string columnName) { return GetInt16(bucketProvider.Columns[columnName]); }
        [System.CLSCompliant(false)]
        public ushort GetUInt16(DataColumn column) { return column.ReadUInt16(GetBucket(column)); }
        [System.CLSCompliant(false)]
        public ushort GetUInt16(int index) { return GetUInt16(bucketProvider.Columns[index]); }
        [System.CLSCompliant(false)]
        public ushort GetUInt16(string columnName) { return GetUInt16(bucketProvider.Columns[columnName]); }
        public int GetInt32(DataColumn column) { return column.ReadInt32(GetBucket(column)); }
        public int GetInt32(int index) { return GetInt32(bucketProvider.Columns[index]); }
        public int GetInt32(string columnName) { return GetInt32(bucketProvider.Columns[columnName]); }
        [System.CLSCompliant(false)]
        public uint GetUInt32(DataColumn column) { return column.ReadUInt32(GetBucket(column)); }
        [System.CLSCompliant(false)]
        public uint GetUInt32(int index) { return GetUInt32(bucketProvider.Columns[index]); }
        [System.CLSCompliant(false)]
        public uint GetUInt32(string columnName) { return GetUInt32(bucketProvider.Columns[columnName]); }
        public long GetInt64(DataColumn column) { return column.ReadInt64(GetBucket(column)); }
        public long GetInt64(int index) { return GetInt64(bucketProvider.Columns[index]); }
        public long GetInt64(string columnName) { return GetInt64(bucketProvider.Columns[columnName]); }
        [System.CLSCompliant(false)]
        public ulong GetUInt64(DataColumn column) { return column.ReadUInt64(GetBucket(column)); }
        [System.CLSCompliant(false)]
        public ulong GetUInt64(int index) { return GetUInt64(bucketProvider.Columns[index]); }
        [System.CLSCompliant(false)]
        public ulong GetUInt64(string columnName) { return GetUInt64(bucketProvider.Columns[columnName]); }
        public DateTime GetDateTime(DataColumn column) { return column.ReadDateTime(GetBucket(column)); }
        public DateTime GetDateTime(int index) { return GetDateTime(bucketProvider.Columns[index]); }
        public DateTime GetDateTime(string columnName) { return GetDateTime(bucketProvider.Columns[columnName]); }
        public TimeSpan GetTimeSpan(DataColumn column) { return column.ReadTimeSpan(GetBucket(column)); }
        public TimeSpan GetTimeSpan(int index) { return GetTimeSpan(bucketProvider.Columns[index]); }
        public TimeSpan GetTimeSpan(string columnName) { return GetTimeSpan(bucketProvider.Columns[columnName]); }
        public bool GetBoolean(DataColumn column) { return column.ReadBoolean(GetBucket(column)); }
        public bool GetBoolean(int index) { return GetBoolean(bucketProvider.Columns[index]); }
        public bool GetBoolean(string columnName) { return GetBoolean(bucketProvider.Columns[columnName]); }
        public double GetDouble(DataColumn column) { return column.ReadDouble(GetBucket(column)); }
        public double GetDouble(int index) { return GetDouble(bucketProvider.Columns[index]); }
        public double GetDouble(string columnName) { return GetDouble(bucketProvider.Columns[columnName]); }
        public float GetSingle(DataColumn column) { return column.ReadSingle(GetBucket(column)); }
        public float GetSingle(int index) { return GetSingle(bucketProvider.Columns[index]); }
        public float GetSingle(string columnName) { return GetSingle(bucketProvider.Columns[columnName]); }
        public decimal GetDecimal(DataColumn column) { return column.ReadDecimal(GetBucket(column)); }
        public decimal GetDecimal(int index) { return GetDecimal(bucketProvider.Columns[index]); }
        public decimal GetDecimal(string columnName) { return GetDecimal(bucketProvider.Columns[columnName]); }
        public Guid GetGuid(DataColumn column) { return column.ReadGuid(GetBucket(column)); }
        public Guid GetGuid(int index) { return GetGuid(bucketProvider.Columns[index]); }
        public Guid GetGuid(string columnName) { return GetGuid(bucketProvider.Columns[columnName]); }
        /// <summary>
        /// String columns are read inline. Any other type is sent to ReadText, so a non-Text column
        /// throws InvalidOperationException there.
        /// </summary>
        public string GetString(DataColumn column) { if (column.DataType == DataType.String) return column.ReadString(GetBucket(column)); else return column.ReadText(GetBucket(column)); }
        public string GetString(int index) { return GetString(bucketProvider.Columns[index]); }
        public string GetString(string columnName) { return GetString(bucketProvider.Columns[columnName]); }
        /// <summary>
        /// Binary columns are read inline. Any other type goes to ReadBlob, which throws unless the
        /// column is a Blob.
        /// </summary>
        public byte[] GetBinary(DataColumn column) { if (column.DataType == DataType.Binary) return column.ReadBinary(GetBucket(column)); else return column.ReadBlob(GetBucket(column)); }
        public byte[] GetBinary(int index) { return GetBinary(bucketProvider.Columns[index]); }
        public byte[] GetBinary(string columnName) { return GetBinary(bucketProvider.Columns[columnName]); }

        #endregion

        #region Internal Members
        /// <summary>
        /// readOnly and bucketAddress are set before AddBucket is requested, so buckets attached
        /// during that call meet a row that is already set up.
        /// </summary>
        internal DataRow(IBucketProvider bucketProvider, LogicalAddress bucketAddress, bool readOnly)
        {
            this.bucketProvider = bucketProvider;
            this.readOnly = readOnly;
            this.bucketAddress = bucketAddress;
            bucketProvider.AddBucket(this, bucketAddress);
        }

        internal LogicalAddress BucketAddress { get { return bucketAddress; } }

        /// <summary>
        /// Switches storage on the second pair. The first call fills table and bucket. The second
        /// copies that pair into a new hashtable, clears the fields and adds the new pair. Later
        /// calls add straight to the hashtable, and a repeated provider makes Hashtable.Add throw.
        /// </summary>
        internal void AddBucket(IBucketProvider newTable, Bucket newBucket)
        {
            if (buckets != null)
            {
                buckets.Add(newTable, newBucket);
            }
            else if (bucket != null)
            {
                // Capacity 1 is only a starting size; the two pairs added next grow the table.
                buckets = new Hashtable(1);
                buckets.Add(table, bucket);
                // The fields are cleared so GetBucket cannot return a stale single bucket once the
                // hashtable is in use.
                table = null;
                bucket = null;
                buckets.Add(newTable, newBucket);
            }
            else
            {
                table = newTable;
                bucket = newBucket;
            }
        }

        /// <summary>
        /// With a hashtable, the bucket is found by column.Table, and a table with no entry gives
        /// null. With a single bucket, it is returned for every column without checking the
        /// column's table.
        /// </summary>
        private Bucket GetBucket(DataColumn column)
        {
            if (buckets != null)
                return (Bucket)buckets[column.Table];
            else
                return bucket;
        }
        #endregion
    }
}
