/*
 * Requests one photo's data, identified by a client cookie, a photo id, a submission id and a
 * photo type.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgGetPhotoData.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.GetPhotoData)]
	public class MsgGetPhotoData : P2PMessage
	{
		private Guid clientCookie;
		private Guid submissionId;
		private Guid photoId;
		private PhotoType photoType;

		public MsgGetPhotoData()
		{
		}

		/// <summary>
		/// Parameters come in wire order (cookie, photo, submission), which differs from the field
		/// declaration order; positional callers must keep photoId before submissionId.
		/// </summary>
		public MsgGetPhotoData(Guid clientCookie, Guid photoId, Guid submissionId, PhotoType photoType)
		{
			this.clientCookie = clientCookie;
			this.photoId = photoId;
			this.submissionId = submissionId;
			this.photoType = photoType;
		}

		public Guid ClientCookie
		{
			get { return clientCookie; }
			set { clientCookie = value; }
		}

		public Guid PhotoId
		{
			get { return photoId; }
			set { photoId = value; }
		}

		public Guid SubmissionId
		{
			get { return submissionId; }
			set { submissionId = value; }
		}

		public PhotoType PhotoType
		{
			get { return photoType; }
			set { photoType = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(clientCookie);
			writer.Write(photoId);
			writer.Write(submissionId);
			// The photo type is sent as one byte, so only enum values up to 255 survive the round
			// trip.
			writer.Write((byte)photoType);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			clientCookie = reader.ReadGuid();
			photoId = reader.ReadGuid();
			submissionId = reader.ReadGuid();
			photoType = (PhotoType)reader.ReadByte();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			// Three 16-byte Guids plus the type byte: 49.
			return 16+16+16+1;
		}
	}
}
