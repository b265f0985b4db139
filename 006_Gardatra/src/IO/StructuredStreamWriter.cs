namespace Gardatra.IO
{
	using System;
	using System.IO;

	/// <summary>
	/// Writes the structured binary format that <see cref="StructuredStreamReader"/> reads:
	/// numbered elements holding numbered, typed attributes and child elements.
	/// </summary>
	/// <remarks>
	/// The stream is a sequence of tokens, little-endian:
	/// <list type="bullet">
	/// <item>0x01 element id (Int32): starts an element;</item>
	/// <item>0x03 attribute id (Int32), type (byte), value: an attribute of the element just started;</item>
	/// <item>0x02: ends the innermost open element.</item>
	/// </list>
	/// Value types: 0 null (no value), 1 string (length-prefixed UTF-8), 2 Int32, 4 Guid
	/// (16 bytes), 5 DateTime (Int64, <see cref="DateTime.ToBinary"/>), 6 Boolean (byte),
	/// 7 bytes (Int32 length, then the bytes).
	/// Every token goes straight to the stream, so the stream holds the whole document as soon as
	/// the last element is ended.
	/// </remarks>
	public class StructuredStreamWriter
	{
		internal const byte StartElementToken = 1;
		internal const byte EndElementToken = 2;
		internal const byte AttributeToken = 3;

		internal const byte NullType = 0;
		internal const byte StringType = 1;
		internal const byte Int32Type = 2;
		internal const byte GuidType = 4;
		internal const byte DateTimeType = 5;
		internal const byte BooleanType = 6;
		internal const byte BytesType = 7;

		private BinaryWriter writer;

		public StructuredStreamWriter(Stream stream)
		{
			this.writer = new BinaryWriter(stream, System.Text.Encoding.UTF8);
		}

		public void WriteStartElement(int element)
		{
			writer.Write(StartElementToken);
			writer.Write(element);
		}

		public void WriteEndElement()
		{
			writer.Write(EndElementToken);
		}

		private void WriteAttributeHeader(int attribute, byte type)
		{
			writer.Write(AttributeToken);
			writer.Write(attribute);
			writer.Write(type);
		}

		public void WriteAttribute(int attribute, string value)
		{
			if (value == null)
			{
				WriteAttributeHeader(attribute, NullType);
				return;
			}
			WriteAttributeHeader(attribute, StringType);
			writer.Write(value);
		}

		public void WriteAttribute(int attribute, int value)
		{
			WriteAttributeHeader(attribute, Int32Type);
			writer.Write(value);
		}

		public void WriteAttribute(int attribute, Guid value)
		{
			WriteAttributeHeader(attribute, GuidType);
			writer.Write(value.ToByteArray());
		}

		public void WriteAttribute(int attribute, DateTime value)
		{
			WriteAttributeHeader(attribute, DateTimeType);
			writer.Write(value.ToBinary());
		}

		public void WriteAttribute(int attribute, bool value)
		{
			WriteAttributeHeader(attribute, BooleanType);
			writer.Write(value);
		}

		public void WriteAttribute(int attribute, byte[] value)
		{
			if (value == null)
			{
				WriteAttributeHeader(attribute, NullType);
				return;
			}
			WriteAttributeHeader(attribute, BytesType);
			writer.Write(value.Length);
			writer.Write(value);
		}
	}
}
