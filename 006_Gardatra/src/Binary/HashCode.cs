/*
 * Wraps a byte array as a comparable, serializable hash value and computes MD5 digests of files
 * and streams into it. A null array marks the empty value, which default instances such as Empty
 * hold. Equality, ordering and hashing all work on the bytes through BinaryUtility rather than on
 * the array reference.
 */
namespace Gardatra.Binary
{
	using Gardatra;
	using System;
	using System.IO;
	using System.Security.Cryptography;
	using System.Runtime.Serialization;
	using System.ComponentModel;

	[Serializable]
	public struct HashCode : ISerializable, IComparable
	{
		public const int HashSize = 128;

		private byte[] hashCode;

		public static readonly HashCode Empty;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private HashCode(SerializationInfo info, StreamingContext context)
		{
			// Restores the bytes from the same "Signature" key that GetObjectData writes.
			hashCode = (byte[])info.GetValue("Signature", typeof(byte[]));
		}

		public HashCode(byte[] hashCode)
		{
			// Keeps the caller's array itself, so later changes to that array change this value,
			// and Value hands out the same array.
			this.hashCode = hashCode;
		}

		public HashCode(string base64hash)
		{
			if (base64hash != null)
				this.hashCode = Convert.FromBase64String(base64hash);
			else
				this.hashCode = null;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return hashCode == null; }
		}

		/// <summary>
		/// Gets the value of the HashCode instance.
		/// </summary>
		public byte[] Value
		{
			get
			{
				return hashCode;
			}
		}

		/// <summary>
		/// Gets the Base64 string of the HashCode.
		/// </summary>
		public string Base64Value
		{
			get
			{
				if (hashCode == null)
					return null;
				return Convert.ToBase64String(hashCode);
			}
		}

		public static HashCode FromFile(string fileName)
		{
			using (FileStream fs = File.OpenRead(fileName))
			{
				return HashCode.FromStream(fs);
			}
		}

		public static HashCode FromStream(Stream stream)
		{
			// ComputeHash reads the stream from its current position to the end, and the provider
			// is disposed once the digest is taken.
			using (MD5 md5 = new MD5CryptoServiceProvider())
			{
				return new HashCode(md5.ComputeHash(stream));
			}
		}

		public static bool operator <(HashCode firstHash, HashCode secondHash)
		{
			return firstHash.CompareTo(secondHash) < 0;
		}

		public static bool operator >(HashCode firstHash, HashCode secondHash)
		{
			return firstHash.CompareTo(secondHash) > 0;
		}

		public static bool operator ==(HashCode firstHash, HashCode secondHash)
		{
			return firstHash.Equals(secondHash);
		}

		public static bool operator !=(HashCode firstHash, HashCode secondHash)
		{
			return !firstHash.Equals(secondHash);
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			if (!(obj is HashCode))
				return +1;

			HashCode other = (HashCode)obj;

			// Null and zero-length arrays both sort first. Otherwise bytes compare in order, and
			// when one array is a prefix of the other the shorter sorts first, so {1,2} sorts
			// before {1,2,0}.
			return BinaryUtility.Compare(this.hashCode, other.hashCode);
		}

		#endregion

		#region Object overrides

		public override bool Equals(object obj)
		{
			if (!(obj is HashCode))
				return false;

			HashCode other = (HashCode)obj;

			// Two empty values are equal, and an empty value never equals a non-empty one.
			return BinaryUtility.BufferEquals(this.hashCode, other.hashCode);
		}

		public override int GetHashCode()
		{
			// Hashing the Base64 text gives equal hash codes to arrays with equal bytes, matching
			// Equals.
			if(hashCode!=null)
				return Base64Value.GetHashCode();
			return 0;
		}

		#endregion

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			info.AddValue("Signature", this.hashCode);
		}
		#endregion

	}
}
