/*
 * Describes changes to an existing submission: event fields, change times, flags and newly added
 * photos. It is tagged with a minimum protocol of Version2, and only from Version3 does the body
 * carry the access-rights time, flags and new photo list. Deserialize fills defaults for the
 * shorter body and records that it arrived in that form.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgModifySubmission.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.ModifySubmission)]
	[MinProtocolAttribute(ProtocolVersion.Version2)]
	public class MsgModifySubmission : P2PMessage
	{
		private Guid submissionId;
		private Guid eventId;
		private string name;
		private DateTime date;
		private int length;
		private DateTime lastChange;

		private DateTime lastAccessRightsChange;
		private SubmissionFlags flags;

		private PhotoDescriptionCollection newPhotos = new PhotoDescriptionCollection();

		/// <summary>
		/// Set only by Deserialize when the body had no Version3 part; there is no setter.
		/// </summary>
		private bool receivedFromVersion98;

		public MsgModifySubmission()
		{
		}

		public MsgModifySubmission(
			Guid submissionId,
			Guid eventId,
			string name, 
			DateTime date, 
			int length, 
			DateTime lastChange, 
			DateTime lastAccessRightsChange,
			SubmissionFlags flags)
		{
			this.submissionId = submissionId;
			this.eventId = eventId;
			this.name = name;
			this.date = date;
			this.length = length;
			this.lastChange = lastChange;
			this.lastAccessRightsChange = lastAccessRightsChange;
			this.flags = flags;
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

		public PhotoDescriptionCollection NewPhotos
		{
			get { return newPhotos; }
		}

		/// <summary>
		/// Lets handlers tell a body without access rights and photo list apart from one that
		/// simply lists no new photos.
		/// </summary>
		public bool ReceivedFromVersion98
		{
			get { return receivedFromVersion98; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(submissionId);
			writer.Write(eventId);
			writer.Write(name);
			// Dates go through the version-aware writer overload, matching ReadDate(version) in
			// Deserialize.
			writer.Write(date, version);
			writer.Write(length);
			writer.Write(lastChange, version);

			if(version>=ProtocolVersion.Version3)
			{
				writer.Write(lastAccessRightsChange, version);
				writer.Write((Int32)flags);

				// Each new photo follows the count as an id and a date; Deserialize reads the same
				// pairs into new PhotoDescription objects.
				writer.Write(newPhotos.Count);
				for(int i=0;i<newPhotos.Count; i++)
				{
					PhotoDescription photo = newPhotos[i];

					writer.Write(photo.PhotoId);
					writer.Write(photo.Date, version);
				}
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

				int count = reader.ReadInt32();
				// A zero or negative count adds no photos.
				for(int i=0;i<count; i++)
				{
					PhotoDescription photo = new PhotoDescription();

					photo.PhotoId = reader.ReadGuid();
					photo.Date = reader.ReadDate(version);

					newPhotos.Add(photo);
				}
			}
			else
			{
				// For the shorter body the access-rights time becomes DateTime.MinValue, flags
				// become zero and NewPhotos becomes null, so callers must check
				// ReceivedFromVersion98 or test NewPhotos for null before using the list.
				lastAccessRightsChange = DateTime.MinValue;
				flags = 0;
				newPhotos = null;

				receivedFromVersion98 = true;
			}
		}
	}
}
