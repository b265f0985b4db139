// Stand-in for the user's default mail client as Simple MAPI (mapi32.dll) reaches it, which these
// machines lack. MAPISendMail puts the message it is handed (subject, text, recipients, attached
// files) into the mail client's Outbox: one RFC 822 message, the files as base64 MIME parts,
// written as a .eml file to the Outbox folder under the user's application data folder. There is
// no compose window and nothing is sent on from the Outbox.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Mapi32
{
	public class SimpleMapi
	{
		public const int SUCCESS_SUCCESS = 0;
		public const int MAPI_E_ATTACHMENT_NOT_FOUND = 11;

		private SimpleMapi()
		{
		}

		/// <summary>
		/// The mail client's Outbox: Outbox under the application data folder.
		/// </summary>
		public static string OutboxFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Outbox"); }
		}

		/// <summary>
		/// Writes the message into the Outbox and answers as MAPISendMail does: success, or
		/// MAPI_E_ATTACHMENT_NOT_FOUND when a file to attach is missing (nothing is written then).
		/// Recipient addresses may carry an address type ("smtp:").
		/// </summary>
		public static int MAPISendMail(string subject, string noteText, string[] recipientNames, string[] recipientAddresses, string[] filePaths, string[] fileNames)
		{
			foreach (string path in filePaths)
			{
				if (!File.Exists(path))
					return MAPI_E_ATTACHMENT_NOT_FOUND;
			}

			string boundary = "=_" + Guid.NewGuid().ToString("N");
			StringBuilder mail = new StringBuilder();
			string[] to = new string[recipientAddresses.Length];
			for (int i = 0; i < to.Length; i++)
			{
				string address = recipientAddresses[i];
				if (address.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase))
					address = address.Substring(5);
				to[i] = Header(recipientNames[i]) + " <" + address + ">";
			}
			if (to.Length > 0)
				mail.Append("To: ").Append(string.Join(", ", to)).Append("\r\n");
			mail.Append("Subject: ").Append(Header(subject)).Append("\r\n");
			mail.Append("Date: ").Append(DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture)).Append(DateTime.Now.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "")).Append("\r\n");
			mail.Append("MIME-Version: 1.0\r\n");
			mail.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");

			mail.Append("--").Append(boundary).Append("\r\n");
			mail.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
			mail.Append(Base64(Encoding.UTF8.GetBytes((noteText == null ? "" : noteText).Replace("\r\n", "\n").Replace("\n", "\r\n"))));

			for (int i = 0; i < filePaths.Length; i++)
			{
				string name = fileNames[i] == null || fileNames[i].Length == 0 ? Path.GetFileName(filePaths[i]) : fileNames[i];
				mail.Append("--").Append(boundary).Append("\r\n");
				mail.Append("Content-Type: ").Append(ContentType(name)).Append("; name=\"").Append(Header(name)).Append("\"\r\n");
				mail.Append("Content-Transfer-Encoding: base64\r\n");
				mail.Append("Content-Disposition: attachment; filename=\"").Append(Header(name)).Append("\"\r\n\r\n");
				mail.Append(Base64(File.ReadAllBytes(filePaths[i])));
			}
			mail.Append("--").Append(boundary).Append("--\r\n");

			Directory.CreateDirectory(OutboxFolder);
			string file = Path.Combine(OutboxFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
			File.WriteAllText(file, mail.ToString(), Encoding.ASCII);
			return SUCCESS_SUCCESS;
		}

		/// <summary>
		/// A header text: as it is when plain ASCII, else an RFC 2047 encoded word.
		/// </summary>
		private static string Header(string text)
		{
			if (text == null)
				return "";
			foreach (char c in text)
			{
				if (c < ' ' || c > '~' || c == '"')
					return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
			}
			return text;
		}

		private static string Base64(byte[] data)
		{
			StringBuilder lines = new StringBuilder();
			string text = Convert.ToBase64String(data);
			for (int i = 0; i < text.Length; i += 76)
				lines.Append(text, i, Math.Min(76, text.Length - i)).Append("\r\n");
			return lines.ToString();
		}

		private static string ContentType(string name)
		{
			switch (Path.GetExtension(name).ToLower(CultureInfo.InvariantCulture))
			{
				case ".jpg":
				case ".jpeg":
					return "image/jpeg";
				case ".png":
					return "image/png";
				case ".gif":
					return "image/gif";
				default:
					return "application/octet-stream";
			}
		}
	}
}
