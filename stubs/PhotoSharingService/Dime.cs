// Stand-in for the photo-sharing web service: DIME framing of a SOAP envelope and its
// attachments. Each record: a 12-byte big-endian header (version 1 in the top 5 bits,
// begin/end/chunk flags, type format, options/id/type/data lengths), then options, id, type
// and data, each padded to 4 bytes. The first record holds the envelope.
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace PhotoSharingService
{
	public sealed class Dime
	{
		private const string SoapType = "http://schemas.xmlsoap.org/soap/envelope/";
		private const int MediaType = 1;
		private const int AbsoluteUri = 2;

		private Dime()
		{
		}

		/// <summary>Reads all records into attachments and returns the first one's data.</summary>
		public static byte[] Read(Stream input, ArrayList attachments)
		{
			byte[] envelope = null;
			MemoryStream data = new MemoryStream();
			string id = null;
			string type = null;
			bool end = false;
			while (!end)
			{
				byte[] header = ReadExactly(input, 12);
				end = (header[0] & 0x02) != 0;
				bool chunk = (header[0] & 0x01) != 0;
				int optionsLength = (header[2] << 8) | header[3];
				int idLength = (header[4] << 8) | header[5];
				int typeLength = (header[6] << 8) | header[7];
				int dataLength = (header[8] << 24) | (header[9] << 16) | (header[10] << 8) | header[11];
				ReadExactly(input, Pad(optionsLength));
				string recordId = Encoding.UTF8.GetString(ReadExactly(input, Pad(idLength)), 0, idLength);
				string recordType = Encoding.UTF8.GetString(ReadExactly(input, Pad(typeLength)), 0, typeLength);
				// a chunked payload keeps the id and type of its first record
				if (id == null)
				{
					id = recordId;
					type = recordType;
				}
				data.Write(ReadExactly(input, Pad(dataLength)), 0, dataLength);
				if (chunk)
					continue;
				if (envelope == null)
					envelope = data.ToArray();
				else
					attachments.Add(new Attachment(id, type, data.ToArray()));
				data = new MemoryStream();
				id = null;
			}
			return envelope;
		}

		public static void Write(Stream output, byte[] envelope, ArrayList attachments)
		{
			WriteRecord(output, true, attachments.Count == 0, AbsoluteUri, Guid.NewGuid().ToString(), SoapType, envelope);
			for (int i = 0; i < attachments.Count; i++)
			{
				Attachment attachment = (Attachment)attachments[i];
				WriteRecord(output, false, i == attachments.Count - 1, MediaType, attachment.Id, attachment.Type, attachment.Data);
			}
		}

		private static void WriteRecord(Stream output, bool begin, bool end, int format, string id, string type, byte[] data)
		{
			byte[] idBytes = Encoding.UTF8.GetBytes(id);
			byte[] typeBytes = Encoding.UTF8.GetBytes(type);
			byte[] header = new byte[12];
			header[0] = (byte)((1 << 3) | (begin ? 0x04 : 0) | (end ? 0x02 : 0));
			header[1] = (byte)(format << 4);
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
