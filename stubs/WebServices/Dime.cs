// Stand-in for the DIME part of Microsoft.Web.Services (WSE), which no registry serves.
// DIME (Direct Internet Message Encapsulation) frames a SOAP envelope and its binary
// attachments as a sequence of records: a 12-byte header (version 1, begin/end flags,
// type format, option/id/type/data lengths, big-endian), then options, id, type and data,
// each padded to 4 bytes.
using System;
using System.Collections;
using System.IO;
using System.Text;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PhotoSharingService")]

namespace Microsoft.Web.Services.Dime
{
	/// <summary>How the type of a DIME record is named.</summary>
	public enum TypeFormatEnum
	{
		Unchanged = 0,
		MediaType = 1,
		AbsoluteUri = 2,
		Unknown = 3,
		None = 4
	}

	/// <summary>One attachment sent or received beside the SOAP envelope.</summary>
	public class DimeAttachment
	{
		private string id;
		private string type;
		private TypeFormatEnum typeFormat;
		private Stream stream;

		public DimeAttachment(string id, string type, TypeFormatEnum typeFormat, Stream stream)
		{
			this.id = id;
			this.type = type;
			this.typeFormat = typeFormat;
			this.stream = stream;
		}

		public string Id { get { return id; } set { id = value; } }
		public string Type { get { return type; } set { type = value; } }
		public TypeFormatEnum TypeFormat { get { return typeFormat; } set { typeFormat = value; } }
		public Stream Stream { get { return stream; } set { stream = value; } }
	}

	/// <summary>The attachments of one message, found by id.</summary>
	public class DimeAttachmentCollection : CollectionBase
	{
		public DimeAttachment this[int index] { get { return (DimeAttachment)List[index]; } }

		public DimeAttachment this[string id]
		{
			get
			{
				foreach (DimeAttachment attachment in List)
				{
					if (attachment.Id == id)
						return attachment;
				}
				return null;
			}
		}

		public int Add(DimeAttachment attachment) { return List.Add(attachment); }
		public void Remove(DimeAttachment attachment) { List.Remove(attachment); }
		public bool Contains(DimeAttachment attachment) { return List.Contains(attachment); }
	}

	/// <summary>Writes and reads DIME messages.</summary>
	internal sealed class DimeMessage
	{
		public const string SoapType = "http://schemas.xmlsoap.org/soap/envelope/";

		private DimeMessage() { }

		public static void Write(Stream output, byte[] envelope, DimeAttachmentCollection attachments)
		{
			WriteRecord(output, true, attachments.Count == 0, TypeFormatEnum.AbsoluteUri, Guid.NewGuid().ToString(), SoapType, envelope);
			for (int i = 0; i < attachments.Count; i++)
			{
				DimeAttachment attachment = attachments[i];
				byte[] data = ReadAll(attachment.Stream);
				WriteRecord(output, false, i == attachments.Count - 1, attachment.TypeFormat, attachment.Id, attachment.Type, data);
			}
		}

		/// <summary>Reads all records; the first one's data is returned as the envelope.</summary>
		public static byte[] Read(Stream input, DimeAttachmentCollection attachments)
		{
			byte[] envelope = null;
			bool end = false;
			MemoryStream chunked = null;
			DimeAttachment chunkedAttachment = null;
			while (!end)
			{
				byte[] header = ReadExactly(input, 12);
				if ((header[0] >> 3) != 1)
					throw new IOException("Unsupported DIME version.");
				end = (header[0] & 0x02) != 0;
				bool chunk = (header[0] & 0x01) != 0;
				TypeFormatEnum format = (TypeFormatEnum)(header[1] >> 4);
				int optionsLength = (header[2] << 8) | header[3];
				int idLength = (header[4] << 8) | header[5];
				int typeLength = (header[6] << 8) | header[7];
				int dataLength = (header[8] << 24) | (header[9] << 16) | (header[10] << 8) | header[11];
				ReadExactly(input, Pad(optionsLength));
				string id = Encoding.UTF8.GetString(ReadExactly(input, Pad(idLength)), 0, idLength);
				string type = Encoding.UTF8.GetString(ReadExactly(input, Pad(typeLength)), 0, typeLength);
				byte[] data = ReadExactly(input, Pad(dataLength));
				if (chunkedAttachment == null)
				{
					chunked = new MemoryStream();
					chunkedAttachment = new DimeAttachment(id, type, format, chunked);
				}
				chunked.Write(data, 0, dataLength);
				if (chunk)
					continue;
				chunked.Position = 0;
				if (envelope == null)
					envelope = chunked.ToArray();
				else
					attachments.Add(chunkedAttachment);
				chunkedAttachment = null;
			}
			return envelope;
		}

		private static void WriteRecord(Stream output, bool begin, bool end, TypeFormatEnum format, string id, string type, byte[] data)
		{
			byte[] idBytes = Encoding.UTF8.GetBytes(id == null ? "" : id);
			byte[] typeBytes = Encoding.UTF8.GetBytes(type == null ? "" : type);
			byte[] header = new byte[12];
			header[0] = (byte)((1 << 3) | (begin ? 0x04 : 0) | (end ? 0x02 : 0));
			header[1] = (byte)((int)format << 4);
			header[4] = (byte)(idBytes.Length >> 8);
			header[5] = (byte)idBytes.Length;
			header[6] = (byte)(typeBytes.Length >> 8);
			header[7] = (byte)typeBytes.Length;
			header[8] = (byte)(data.Length >> 24);
			header[9] = (byte)(data.Length >> 16);
			header[10] = (byte)(data.Length >> 8);
			header[11] = (byte)data.Length;
			output.Write(header, 0, 12);
			WritePadded(output, idBytes);
			WritePadded(output, typeBytes);
			WritePadded(output, data);
		}

		private static void WritePadded(Stream output, byte[] bytes)
		{
			output.Write(bytes, 0, bytes.Length);
			output.Write(new byte[3], 0, Pad(bytes.Length) - bytes.Length);
		}

		private static int Pad(int length)
		{
			return (length + 3) & ~3;
		}

		private static byte[] ReadAll(Stream stream)
		{
			if (stream == null)
				return new byte[0];
			if (stream.CanSeek)
				stream.Position = 0;
			MemoryStream buffer = new MemoryStream();
			byte[] block = new byte[8192];
			int read;
			while ((read = stream.Read(block, 0, block.Length)) > 0)
				buffer.Write(block, 0, read);
			return buffer.ToArray();
		}

		private static byte[] ReadExactly(Stream input, int count)
		{
			byte[] bytes = new byte[count];
			int done = 0;
			while (done < count)
			{
				int read = input.Read(bytes, done, count - done);
				if (read <= 0)
					throw new EndOfStreamException("Truncated DIME message.");
				done += read;
			}
			return bytes;
		}
	}
}
