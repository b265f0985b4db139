namespace Gardatra.IO
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Reads the structured binary format written by <see cref="StructuredStreamWriter"/> (the
	/// format is described there). After <see cref="ReadStartElement()"/> the attributes of that
	/// element can be read by id until the matching <see cref="ReadEndElement"/>.
	/// </summary>
	public class StructuredStreamReader : IDisposable
	{
		private BinaryReader reader;
		/// <summary>
		/// The next token, read ahead; -1 at the end of the stream.
		/// </summary>
		private int next;
		/// <summary>
		/// Open elements, innermost last: their ids and attribute tables.
		/// </summary>
		private ArrayList elements = new ArrayList();
		private ArrayList attributeTables = new ArrayList();
		private RSACryptoServiceProvider decryptor;
		// Id of the next element once IsStartElement(int) has read it ahead, else -1.
		private int peekedElement = -1;

		public StructuredStreamReader(Stream stream)
		{
			this.reader = new BinaryReader(stream, Encoding.UTF8);
			this.next = stream.ReadByte();
		}

		public StructuredStreamReader(string path) : this(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
		{
		}

		/// <summary>
		/// Key that <see cref="GetEncryptedAttributeString"/> decrypts with.
		/// </summary>
		public RSACryptoServiceProvider Decryptor
		{
			get { return decryptor; }
			set { decryptor = value; }
		}

		/// <summary>
		/// Id of the innermost open element.
		/// </summary>
		public int Element
		{
			get
			{
				if (elements.Count == 0)
					throw new InvalidOperationException();
				return (int)elements[elements.Count - 1];
			}
		}

		private Hashtable Attributes
		{
			get
			{
				if (attributeTables.Count == 0)
					throw new InvalidOperationException();
				return (Hashtable)attributeTables[attributeTables.Count - 1];
			}
		}

		/// <summary>
		/// True when the next token starts an element (false before an end or at the end of
		/// the stream).
		/// </summary>
		public bool IsStartElement()
		{
			return next == StructuredStreamWriter.StartElementToken;
		}

		/// <summary>
		/// True when the next token starts an element with this id; the element is not read.
		/// </summary>
		public bool IsStartElement(int element)
		{
			if (!IsStartElement())
				return false;
			if (peekedElement == -1)
				peekedElement = reader.ReadInt32();
			return peekedElement == element;
		}

		/// <summary>
		/// Reads the next element start and its attributes.
		/// </summary>
		public void ReadStartElement()
		{
			if (next != StructuredStreamWriter.StartElementToken)
				throw new InvalidDataException(Messages.Message[ResIO.StructuredStreamUnexpectedElement]);
			int element = peekedElement != -1 ? peekedElement : reader.ReadInt32();
			peekedElement = -1;
			Hashtable attributes = new Hashtable();
			next = reader.BaseStream.ReadByte();
			while (next == StructuredStreamWriter.AttributeToken)
			{
				int attribute = reader.ReadInt32();
				object value = ReadValue(reader.ReadByte());
				if (attributes.ContainsKey(attribute))
					throw new InvalidDataException(Messages.Message[ResIO.StructuredStreamDuplicateKey]);
				attributes.Add(attribute, value);
				next = reader.BaseStream.ReadByte();
			}
			elements.Add(element);
			attributeTables.Add(attributes);
		}

		/// <summary>
		/// Reads the next element start, which must have the given id.
		/// </summary>
		public void ReadStartElement(int element)
		{
			ReadStartElement();
			if (Element != element)
				throw new InvalidDataException(Messages.Message[ResIO.StructuredStreamUnexpectedElement]);
		}

		/// <summary>
		/// Skips the child elements left in the innermost open element.
		/// </summary>
		public void SkipContent()
		{
			while (IsStartElement())
			{
				ReadStartElement();
				ReadEndElement();
			}
		}

		/// <summary>
		/// Skips what is left of the innermost open element and reads its end.
		/// </summary>
		public void ReadEndElement()
		{
			SkipContent();
			if (next != StructuredStreamWriter.EndElementToken || elements.Count == 0)
				throw new InvalidDataException(Messages.Message[ResIO.StructuredStreamUnexpectedElement]);
			elements.RemoveAt(elements.Count - 1);
			attributeTables.RemoveAt(attributeTables.Count - 1);
			next = reader.BaseStream.ReadByte();
		}

		public bool HasAttribute(int attribute)
		{
			return Attributes.ContainsKey(attribute);
		}

		private object GetValue(int attribute)
		{
			if (!Attributes.ContainsKey(attribute))
				throw new ArgumentOutOfRangeException("attribute", attribute, null);
			return Attributes[attribute];
		}

		public string GetAttributeString(int attribute)
		{
			object value = GetValue(attribute);
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public int GetAttributeInt32(int attribute)
		{
			return Convert.ToInt32(GetValue(attribute), CultureInfo.InvariantCulture);
		}

		public bool GetAttributeBoolean(int attribute)
		{
			return Convert.ToBoolean(GetValue(attribute), CultureInfo.InvariantCulture);
		}

		public DateTime GetAttributeDateTime(int attribute)
		{
			return Convert.ToDateTime(GetValue(attribute), CultureInfo.InvariantCulture);
		}

		public Guid GetAttributeGuid(int attribute)
		{
			object value = GetValue(attribute);
			if (value is byte[])
				return new Guid((byte[])value);
			if (value is string)
				return new Guid((string)value);
			return (Guid)value;
		}

		/// <summary>
		/// The raw bytes of an attribute; a string value is read as Base64.
		/// </summary>
		public byte[] GetAttribute(int attribute)
		{
			object value = GetValue(attribute);
			if (value is string)
				return Convert.FromBase64String((string)value);
			return (byte[])value;
		}

		/// <summary>
		/// Decrypts the attribute's bytes with <see cref="Decryptor"/> (PKCS#1 v1.5) and decodes
		/// them as text.
		/// </summary>
		public string GetEncryptedAttributeString(int attribute, Encoding encoding)
		{
			return encoding.GetString(decryptor.Decrypt(GetAttribute(attribute), false));
		}

		private object ReadValue(byte type)
		{
			switch (type)
			{
				case StructuredStreamWriter.NullType:
					return null;
				case StructuredStreamWriter.StringType:
					return reader.ReadString();
				case StructuredStreamWriter.Int32Type:
					return reader.ReadInt32();
				case StructuredStreamWriter.GuidType:
					return new Guid(reader.ReadBytes(16));
				case StructuredStreamWriter.DateTimeType:
					return DateTime.FromBinary(reader.ReadInt64());
				case StructuredStreamWriter.BooleanType:
					return reader.ReadBoolean();
				case StructuredStreamWriter.BytesType:
					return reader.ReadBytes(reader.ReadInt32());
				default:
					throw new InvalidDataException(Messages.Message[ResIO.StructuredStreamUnexpectedElement]);
			}
		}

		public void Close()
		{
			reader.Close();
		}

		void IDisposable.Dispose()
		{
			Close();
		}
	}
}
