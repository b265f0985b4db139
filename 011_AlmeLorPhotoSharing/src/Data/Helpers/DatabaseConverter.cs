/*
 * Reads one user's account data from an older on-disk layout into conversion objects. Load looks
 * in a subfolder named after the user id and reads state.dat through the structured reader, or
 * state.xml through the XML reader if there is no .dat file. It then adds any download ids from
 * downloads.xml. Next it loads a tree of unique names from filenames.dat, falling back to
 * filenames.xml when that gives no root. Parsing errors are caught and dropped, so Account and the
 * name tree may end up null or partly filled. GetUniqueName then walks that tree by a path of
 * Guids.
 */
#region Using directives

using System;
using System.IO;
using System.Xml;
using Gardatra.Binary;
using Gardatra.Collections;
using Gardatra.Net;
using Gardatra.Drawing;
using System.Security.Cryptography;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for DatabaseConverter.
	/// </summary>
	internal class DatabaseConverter
	{
		public static readonly Guid DownloadId = new Guid("7750EFAD-C17B-4768-9834-8F44C83457A1");
		private string folderPath;
		/// <summary>
		/// Null until a state file is found; it can hold partial data if parsing stopped partway.
		/// </summary>
		private AccountConversionInfo account;
		/// <summary>
		/// Null until a unique-name file has been read completely.
		/// </summary>
		private UniqueName root;

		public DatabaseConverter(string path)
		{
			this.folderPath = path;
		}

		public AccountConversionInfo Account
		{
			get { return this.account; }
		}

		public void Load(Guid userId)
		{
			string subfolder = Path.Combine(folderPath, userId.ToString());

			// The account is assigned before its file is read, so a parse error caught here leaves
			// it partly filled rather than null.
			try
			{
				LoadSubFolder(subfolder);
			}
			catch {}

			LoadUniqueNames();
		}

		private void LoadUniqueNames()
		{
			string path; 

			path = Path.Combine(folderPath, "filenames.dat");

			if (File.Exists(path))
			{
				try
				{
					LoadUniqueNames98(path);
				}
				catch {}
			}

			// root is assigned only after a complete read, so the XML file is tried when the .dat
			// file is missing or failed.
			if (root == null)
			{
				path = Path.Combine(folderPath, "filenames.xml");

				if (File.Exists(path))
				{
					try
					{
						LoadUniqueNames97(path);
					}
					catch {}
				}
			}
		}

		private void LoadSubFolder(string subfolder)
		{
			string shortName = Path.GetFileName(subfolder);
			// The folder name was built from userId.ToString(), so it parses back into the same
			// Guid.
			Guid userId = new Guid(shortName);
			account = new AccountConversionInfo(userId);
			string dataPath = Path.Combine(subfolder, "state.dat");
			string xmlPath = Path.Combine(subfolder, "state.xml");

			if (File.Exists(dataPath))
			{
				LoadAccount98(dataPath, account);
			}
			else if (File.Exists(xmlPath))
			{
				LoadAccount97(xmlPath, account);
			}
			else
			{
				// With neither state file present, Account becomes null and downloads are not
				// read.
				account = null;
			}

			if (account != null)
			{
				string downloadsPath = Path.Combine(subfolder, "downloads.xml");

				if (File.Exists(downloadsPath))
				{
					LoadDownloads(downloadsPath, account);
				}
			}
		}

		private void LoadUniqueNames98(string path)
		{
			using (StructuredConfigurationReader reader = new StructuredConfigurationReader(path, true))
			{
				root = ReadUniqueName(reader);
			}
		}

		private void LoadUniqueNames97(string path)
		{
			using (XmlConfigurationReader reader = new XmlConfigurationReader(path))
			{
				root = ReadUniqueName(reader);
			}
		}

		private UniqueName ReadUniqueName(ConfigurationReader reader)
		{
			// Reads recursively. Each child call consumes its own end element, so the loop below
			// stops at this element's end, and the depth of recursion equals the nesting depth.
			reader.ReadStartElement("uniquename");

			UniqueName current = new UniqueName();

			if (reader.HasAttribute("guid"))
				current.Guid = reader.GetAttributeGuid("guid");
			else
				current.Guid = Guid.Empty;

			current.Name = reader.GetAttributeString("name");
			current.Overrule = reader.GetAttributeString("overrule");
			current.HashCode = reader.GetHashAttribute("hash");

			while (reader.IsStartElement())
				current.Children.Add(ReadUniqueName(reader));

			reader.ReadEndElement();
			return current;
		}

		private void LoadDownloads(string path, AccountConversionInfo accountInfo)
		{
			XmlDocument document = new XmlDocument();
			// With a null XmlResolver, external resources referenced by the document are not
			// fetched.
			document.XmlResolver = null;
			document.Load(path);

			foreach (XmlElement element in document.SelectNodes("//downloads/photo"))
			{
				try
				{
					// A photo whose guid does not parse is skipped on its own; the other photos
					// are still added.
					Guid downloadId = XmlConvert.ToGuid(element.GetAttribute("guid"));
					accountInfo.Downloads.Add(downloadId);
				}
				catch {}
			}
		}

		private void LoadAccount97(string path, AccountConversionInfo accountInfo)
		{
			using (XmlConfigurationReader reader = new XmlConfigurationReader(path))
			{
				// The XML format uses a "state" root and the structured format a "data" root. Both
				// then hold contactlist followed by events.
				reader.ReadStartElement("state");
				ReadContactList(reader, accountInfo);
				ReadEvents(reader, accountInfo);
				reader.ReadEndElement();
			}
		}

		private void LoadAccount98(string path, AccountConversionInfo accountInfo)
		{
			using (StructuredConfigurationReader reader = new StructuredConfigurationReader(path, false))
			{
				reader.ReadStartElement("data");
				ReadContactList(reader, accountInfo);
				ReadEvents(reader, accountInfo);
				reader.ReadEndElement();
			}
		}

		private static void ReadContactList(ConfigurationReader reader, AccountConversionInfo account)
		{
			reader.ReadStartElement("contactlist");
			ReadUser(reader, account);
			ReadContacts(reader, account);
			reader.ReadEndElement();
		}

		private static void ReadEvents(ConfigurationReader reader, AccountConversionInfo account)
		{
			reader.ReadStartElement("events");

			while (reader.IsStartElement())
				ReadEvent(reader, account);

			reader.ReadEndElement();
		}

		private static void ReadEvent(ConfigurationReader reader, AccountConversionInfo account)
		{
			reader.ReadStartElement("event");
			Guid eventId = reader.GetAttributeGuid("guid");
			EventConversionInfo eventInfo = new EventConversionInfo(eventId);
			eventInfo.Name = reader.GetAttributeString("name");
			eventInfo.Date = reader.GetAttributeDateTime("date");

			if (reader is XmlConfigurationReader)
				eventInfo.Length = (int) reader.GetAttributeTimeSpan("length").TotalDays;
			else
				eventInfo.Length = reader.GetAttributeInt32("length");

			account.Events.Add(eventInfo);

			while (reader.IsStartElement())
				ReadSubmission(reader, eventInfo);

			reader.ReadEndElement();
		}

		private static void ReadSubmission(ConfigurationReader reader, EventConversionInfo eventInfo)
		{
			reader.ReadStartElement("submission");
			Guid submissionId = reader.GetAttributeGuid("guid");
			SubmissionConversionInfo submissionInfo = new SubmissionConversionInfo(submissionId);
			submissionInfo.Author = reader.GetAttributeGuid("author");

			submissionInfo.PhotoCount = reader.GetAttributeInt32("count");
			
			// Both attributes are optional; when missing, the fields keep their defaults.
			if (reader.HasAttribute("readycount"))
				submissionInfo.ReadyCount = reader.GetAttributeInt32("readycount");
			if (reader.HasAttribute("visible"))
				submissionInfo.Visible = reader.GetAttributeBoolean("visible");

			submissionInfo.LastChange = reader.GetAttributeDateTime("lastchange");

			eventInfo.Submissions.Add(submissionInfo);

			while (reader.IsStartElement())
				ReadPhoto(reader, submissionInfo);

			reader.ReadEndElement();
		}

		private static void ReadPhoto(ConfigurationReader reader, SubmissionConversionInfo submission)
		{
			reader.ReadStartElement("photo");
			Guid photoId = reader.GetAttributeGuid("guid");
			PhotoConversionInfo photo = new PhotoConversionInfo(photoId);
			photo.Date = reader.GetAttributeDateTime("date");
			submission.Photos.Add(photo);
			reader.ReadEndElement();
		}

		private static void ReadUser(ConfigurationReader reader, AccountConversionInfo account)
		{
			reader.ReadStartElement("contact");
			Guid userId = reader.GetAttributeGuid("guid");

			// A mismatch throws. When this runs from Load, the exception is caught there.
			if (userId != account.UserId)
				throw new Exception("Account doesn't match");

			account.FirstName = reader.GetAttributeString("firstname");
			account.LastName = reader.GetAttributeString("lastname");
			account.Nickname = reader.GetAttributeString("nickname");
			account.Country = reader.GetAttributeString("country");
			reader.ReadEndElement();
		}

		private static void ReadContacts(ConfigurationReader reader, AccountConversionInfo account)
		{
			reader.ReadStartElement("contacts");

			while (reader.IsStartElement())
			{
				reader.ReadStartElement("contact");
				Guid userId = reader.GetAttributeGuid("guid");
				ContactConversionInfo contact = new ContactConversionInfo(userId);
				contact.FirstName = reader.GetAttributeString("firstname");
				contact.LastName = reader.GetAttributeString("lastname");
				contact.Nickname = reader.GetAttributeString("nickname");
				contact.DisplayName = reader.GetAttributeString("displayname");
				contact.Country = reader.GetAttributeString("country");
				account.Contacts.Add(contact);
				reader.ReadEndElement();
			}

			reader.ReadEndElement();
		}

		/// <summary>
		/// An empty path returns the root. A path {a, b} returns root.Children[a].Children[b]. A
		/// missing root, or a null result at any step, returns null.
		/// </summary>
		public UniqueName GetUniqueName(params Guid[] path)
		{
			UniqueName current = root;

			if (current == null)
				return null;

			for (int i = 0; i < path.Length; i ++)
			{
				Guid guid = path[i];
				current = (UniqueName) current.Children[guid];

				if (current == null)
					return null;
			}

			return current;
		}
	}
}
