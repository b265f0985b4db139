/*
 * Announces a new submission with its event fields, change times, full photo list and the servants
 * that hold it. Serialize writes and Deserialize reads the same sequence: fixed fields, the
 * Version3-only access time and flags, a counted photo list, then a counted servant list, so the
 * two methods must change together. Unlike the modify message, the photo list is present in every
 * version.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgNewSubmission.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.NewSubmission)]
	public class MsgNewSubmission : P2PMessage
	{
		private Guid submissionId;
		private Guid eventId;
		private string name;
		private DateTime date;
		private int length;
		private DateTime lastChange;

		private DateTime lastAccessRightsChange;
		private SubmissionFlags flags;

		/// <summary>
		/// Both collections are created once and never replaced; Deserialize appends to them.
		/// </summary>
		private PhotoDescriptionCollection photos = new PhotoDescriptionCollection();
		private ServantDescriptionCollection servants = new ServantDescriptionCollection();

		public MsgNewSubmission()
		{
		}

		public Guid SubmissionId
		{
			get { return submissionId; }
			set { submissionId = value; }
		}

		public Guid EventId
		{
			get { return eventId; }
			set { eventId = value; }
		}

		public string EventName
		{
			get { return name; }
			set { name = value; }
		}

		public DateTime EventDate
		{
			get { return date; }
			set { date = value; }
		}

		public int EventLength
		{
			get { return length; }
			set { length = value; }
		}

		public DateTime LastChange
		{
			get { return lastChange; }
			set { lastChange = value; }
		}

		public DateTime LastAccessRightsChange
		{
			get { return lastAccessRightsChange; }
			set { lastAccessRightsChange = value; }
		}

		public SubmissionFlags Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		public PhotoDescriptionCollection Photos
		{
			get { return photos; }
		}

		public ServantDescriptionCollection Servants
		{
			get { return servants; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(submissionId);
			writer.Write(eventId);
			writer.Write(name);
			writer.Write(date, version);
			writer.Write(length);
			writer.Write(lastChange, version);

			// Below Version3 these two fields are neither written nor read, so a deserialized
			// instance keeps the field defaults.
			if(version>=ProtocolVersion.Version3)
			{
				writer.Write(lastAccessRightsChange, version);
				writer.Write((Int32)flags);
			}

			writer.Write(photos.Count);

			// Each photo is an id followed by a version-aware date.
			foreach(PhotoDescription photo in photos)
			{
				writer.Write(photo.PhotoId);
				writer.Write(photo.Date, version);
			}

			writer.Write(servants.Count);

			foreach(ServantDescription servant in servants)
			{
				writer.Write(servant.ServantId);

				// Version1 uses WriteIpv4Address, and the reader rebuilds the address from an
				// Int64 with IPAddress(long); later versions use the general address encoding on
				// both sides.
				if(version==ProtocolVersion.Version1)
					writer.WriteIpv4Address(servant.Address);
				else
					writer.Write(servant.Address);

				writer.WritePort(servant.Port);
				// Servant status is narrowed to one byte.
				writer.Write((byte)servant.Status);
			}
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			submissionId = reader.ReadGuid();
			eventId = reader.ReadGuid();
			name = reader.ReadString();
			date = reader.ReadDate(version);
			length = reader.ReadInt32();
			lastChange = reader.ReadDate(version);

			if(version>=ProtocolVersion.Version3)
			{
				lastAccessRightsChange = reader.ReadDate(version);
				flags = (SubmissionFlags)reader.ReadInt32();
			}

			// A count of zero or less reads nothing for that list.
			int count = reader.ReadInt32();
			for(int i=0;i<count; i++)
			{
				PhotoDescription photo = new PhotoDescription();

				photo.PhotoId = reader.ReadGuid();
				photo.Date = reader.ReadDate(version);

				photos.Add(photo);
			}

			// The servant count follows directly after the last photo, so the photo loop must
			// consume exactly its own entries.
			count = reader.ReadInt32();
			
			for(int i=0;i<count; i++)
			{
				ServantDescription servant = new ServantDescription();

				servant.ServantId = reader.ReadGuid();

				if(version==ProtocolVersion.Version1)
					servant.Address = new IPAddress(reader.ReadInt64());
				else
					servant.Address = reader.ReadIPAddress();

				servant.Port = reader.ReadPort();
				servant.Status = (ServantStatus)reader.ReadByte();

				servants.Add(servant);
			}
		}
	}
}
