// Stand-in for the photo-sharing web service: DIME framing of a SOAP envelope and its
// attachments, through the same framing the client's WSE stand-in (stubs/WebServices) uses.
using System;
using System.Collections;
using System.IO;
using Microsoft.Web.Services.Dime;

namespace PhotoSharingService
{
	public sealed class Dime
	{
		private Dime()
		{
		}

		/// <summary>Reads all records into attachments and returns the first one's data.</summary>
		public static byte[] Read(Stream input, ArrayList attachments)
		{
			DimeAttachmentCollection records = new DimeAttachmentCollection();
			byte[] envelope = DimeMessage.Read(input, records);
			foreach (DimeAttachment record in records)
				attachments.Add(new Attachment(record.Id, record.Type, ((MemoryStream)record.Stream).ToArray()));
			return envelope;
		}

		/// <summary>Writes the envelope as the first record, then each attachment.</summary>
		public static void Write(Stream output, byte[] envelope, ArrayList attachments)
		{
			DimeAttachmentCollection records = new DimeAttachmentCollection();
			foreach (Attachment attachment in attachments)
				records.Add(new DimeAttachment(attachment.Id, attachment.Type, TypeFormatEnum.MediaType, new MemoryStream(attachment.Data)));
			DimeMessage.Write(output, envelope, records);
		}
	}
}
