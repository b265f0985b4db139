using System;
using System.Globalization;

namespace Gardatra.Data.LightweightDatabase
{
 	/// <summary>
	/// Represents the data type of a <see cref="DataColumn" />.
	/// </summary>
	public struct DataType
	{
		/// <summary>
		/// These identifiers are written to pages by the key comparers, so their values must not
		/// change once data has been stored.
		/// </summary>
		internal const int ByteId = 0;
		internal const int SByteId = 1;
		internal const int Int16Id = 2;
		internal const int UInt16Id = 3;
		internal const int Int32Id = 4;
		internal const int UInt32Id = 5;
		internal const int Int64Id = 6;
		internal const int UInt64Id = 7;
		internal const int DateTimeId = 8;
		internal const int TimeSpanId = 9;
		internal const int BooleanId = 10;
		internal const int DoubleId = 11;
		internal const int SingleId = 12;
		internal const int GuidId = 13;
		internal const int StringId = 14;
		internal const int TextId = 15;
		internal const int BinaryId = 16;
		internal const int BlobId = 17;
		internal const int DecimalId = 18;

		/// <summary>
		/// Internal database type identifier.
		/// </summary>
		private int id;

		/// <summary>
		/// Gets the .NET unsigned 8-bit integer type.
		/// </summary>
		/// <seealso cref="System.Byte" />
		public static readonly DataType Byte = new DataType(ByteId);

		/// <summary>
		/// Gets the .NET signed 8-bit integer type.
		/// </summary>
		/// <seealso cref="System.SByte" />
		public static readonly DataType SByte = new DataType(SByteId);

		/// <summary>
		/// Gets the .NET signed 16-bit integer type.
		/// </summary>
		/// <seealso cref="System.Int16" />
		public static readonly DataType Int16 = new DataType(Int16Id);

		/// <summary>
		/// Gets the .NET unsigned 16-bit integer type.
		/// </summary>
		/// <seealso cref="System.UInt16" />
		public static readonly DataType UInt16 = new DataType(UInt16Id);

		/// <summary>
		/// Gets the .NET signed 32-bit integer type.
		/// </summary>
		/// <seealso cref="System.Int32" />
		public static readonly DataType Int32 = new DataType(Int32Id);

		/// <summary>
		/// Gets the .NET unsigned 32-bit integer type.
		/// </summary>
		/// <seealso cref="System.UInt32" />
		public static readonly DataType UInt32 = new DataType(UInt32Id);

		/// <summary>
		/// Gets the .NET signed 64-bit integer type.
		/// </summary>
		/// <seealso cref="System.Int64" />
		public static readonly DataType Int64 = new DataType(Int64Id);

		/// <summary>
		/// Gets the .NET unsigned 64-bit integer type.
		/// </summary>
		/// <seealso cref="System.UInt64" />
		public static readonly DataType UInt64 = new DataType(UInt64Id);

		/// <summary>
		/// Gets the .NET date type.
		/// </summary>
		/// <seealso cref="System.DateTime" />
		public static readonly DataType DateTime = new DataType(DateTimeId);

		/// <summary>
		/// Gets the .NET time duration type.
		/// </summary>
		/// <seealso cref="System.TimeSpan" />
		public static readonly DataType TimeSpan = new DataType(TimeSpanId);

		/// <summary>
		/// Gets the .NET Boolean type.
		/// </summary>
		/// <seealso cref="System.Boolean" />
		public static readonly DataType Boolean = new DataType(BooleanId);

		/// <summary>
		/// Gets the .NET 64-bit floating point number type.
		/// </summary>
		/// <seealso cref="System.Double" />
		public static readonly DataType Double = new DataType(DoubleId);

		/// <summary>
		/// Gets the .NET 32-bit floating point number type.
		/// </summary>
		/// <seealso cref="System.Single" />
		public static readonly DataType Single = new DataType(SingleId);

		/// <summary>
		/// Gets the .NET 128-bit fixed-length number type.
		/// </summary>
		/// <seealso cref="System.Decimal" />
		public static readonly DataType Decimal = new DataType(DecimalId);

		/// <summary>
		/// Gets the .NET 128-bit system-generated unique identifier.
		/// </summary>
		/// <seealso cref="System.Guid" />
		public static readonly DataType Guid = new DataType(GuidId);

		/// <summary>
		/// Gets the .NET character string type.
		/// </summary>
		/// <seealso cref="System.String" />
		public static readonly DataType String = new DataType(StringId);

		/// <summary>
		/// Gets the database text type which is a reference to an infinitely sizable
		/// <see cref="System.String" /> value.
		/// </summary>
		public static readonly DataType Text = new DataType(TextId);

		/// <summary>
		/// Gets the database binary data type.
		/// </summary>
		/// <seealso cref="System.Byte[]" />
		public static readonly DataType Binary = new DataType(BinaryId);

		/// <summary>
		/// Gets the database blob type which is a reference to an infinitely sizable
		/// <see cref="System.Byte[]" /> value.
		/// </summary>
		public static readonly DataType Blob = new DataType(BlobId);

		/// <summary>
		/// Performs an implicit conversion from <see cref="DataType" /> to int to
		/// allow database data type objects to be used as an index.
		/// </summary>
		public static implicit operator int(DataType dataType)
		{
			// The implicit conversion lets a DataType be used directly as an index or switch
			// value.
			return dataType.id;
		}

		/// <summary>
		/// Explicitly converts an internal representation of a data type identifier
		/// to a <see cref="DataType" /> struct.
		/// </summary>
		public static explicit operator DataType(int id)
		{
			// Any integer is accepted, so a DataType made from an unknown id only fails later,
			// when its size or comparer is requested.
			return new DataType(id);
		}

        public static bool operator ==(DataType x, DataType y) { return x.id == y.id; }
        public static bool operator !=(DataType x, DataType y) { return x.id != y.id; }

        public override bool Equals(object obj)
        {
            if (!(obj is DataType)) return false;
            DataType dataType = (DataType)obj;
            return id == dataType.id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

		/// <summary>
		/// Returns the byte length of the data type.
		/// </summary>
		internal int Size
		{
			// String and Binary have no fixed size and fall into the default case; use GetSize
			// with a length for them.
			get
			{
				switch (this.id)
				{
					case DataType.ByteId:
					case DataType.SByteId:
					case DataType.BooleanId:
						return 1;
					case DataType.Int16Id:
					case DataType.UInt16Id:
						return 2;
					case DataType.Int32Id:
					case DataType.UInt32Id:
					case DataType.SingleId:
						return 4;
					case DataType.Int64Id:
					case DataType.UInt64Id:
					case DataType.DateTimeId:
					case DataType.TimeSpanId:
					case DataType.DoubleId:
						return 8;
					case DataType.GuidId:
					case DataType.DecimalId:
						return 16;
					case DataType.TextId:
					case DataType.BlobId:
						// Text and Blob store a 6-byte reference to the blob table rather than the
						// value.
						return 6;
					default:
						throw new InvalidOperationException();
				}
			}
		}

		/// <summary>
		/// Constructs a key comparer object for the data stored by this instance.
		/// </summary>
		/// <param name="size">The length of the data.</param>
		/// <param name="ignoreCase">The value determining whether the comparer should
		/// ignore case when comparing strings.</param>
		/// <param name="culture">The <see cref="CultureInfo" /> that the comparer should
		/// use when comparing strings.</param>
		/// <returns>An <see cref="IKeyComparer" /> instance.</returns>
		internal IKeyComparer CreateKeyComparer(
			int size,
			bool ignoreCase,
			CultureInfo culture)
		{
			// Text and Blob cannot be indexed, since no comparer exists for them.
			switch (this.id)
			{
				case DataType.ByteId:
					return KeyComparer.ByteKeyComparer;
				case DataType.SByteId:
					return KeyComparer.SByteKeyComparer;
				case DataType.Int16Id:
					return KeyComparer.Int16KeyComparer;
				case DataType.UInt16Id:
					return KeyComparer.UInt16KeyComparer;
				case DataType.Int32Id:
					return KeyComparer.Int32KeyComparer;
				case DataType.UInt32Id:
					return KeyComparer.UInt32KeyComparer;
				case DataType.Int64Id:
					return KeyComparer.Int64KeyComparer;
				case DataType.UInt64Id:
					return KeyComparer.UInt64KeyComparer;
				case DataType.DateTimeId:
					return KeyComparer.DateTimeKeyComparer;
				case DataType.TimeSpanId:
					return KeyComparer.TimeSpanKeyComparer;
				case DataType.BooleanId:
					return KeyComparer.BooleanKeyComparer;
				case DataType.DoubleId:
					return KeyComparer.DoubleKeyComparer;
				case DataType.SingleId:
					return KeyComparer.SingleKeyComparer;
                case DataType.DecimalId:
                    return KeyComparer.DecimalKeyComparer;
				case DataType.GuidId:
					return KeyComparer.GuidKeyComparer;
				case DataType.StringId:
					// String and Binary comparers depend on the declared length, and strings also
					// on case and culture.
					return KeyComparer.GetStringKeyComparer(size, ignoreCase, culture);
				case DataType.BinaryId:
					return KeyComparer.GetBinaryKeyComparer(size);
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns the byte length of the data type with a specific length (for strings
		/// and binary large objects).
		/// </summary>
		/// <param name="length">The length of the data held by the table.</param>
		/// <returns>The length of the data.</returns>
		internal int GetSize(int length)
		{
			switch (this.id)
			{
				case DataType.ByteId:
				case DataType.SByteId:
				case DataType.BooleanId:
					return 1;
				case DataType.Int16Id:
				case DataType.UInt16Id:
					return 2;
				case DataType.Int32Id:
				case DataType.UInt32Id:
				case DataType.SingleId:
					return 4;
				case DataType.Int64Id:
				case DataType.UInt64Id:
				case DataType.DateTimeId:
				case DataType.TimeSpanId:
				case DataType.DoubleId:
					return 8;
				case DataType.GuidId:
				case DataType.DecimalId:
					return 16;
				case DataType.StringId:
					// Two bytes per character plus a 2-byte length prefix, for example 10
					// characters take 22 bytes.
					return (length * sizeof(char)) + 2;
				case DataType.BinaryId:
					// The data plus a 2-byte length prefix, for example 100 bytes take 102.
					return length + 2;
				case DataType.TextId:
				case DataType.BlobId:
					return 6;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataType" /> struct.
		/// </summary>
		private DataType(int id)
		{
			this.id = id;
		}
	}
}
