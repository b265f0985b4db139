/*
 * Updates only a submission's access rights: its id, the time of that change and its flags. It is
 * tagged with a minimum protocol of Version3; the body has no version branches, but the date goes
 * through the version-aware helpers.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgModifySubmissionAccessRights.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.ModifySubmissionAccessRights)]
	[MinProtocolAttribute(ProtocolVersion.Version3)]
	public class MsgModifySubmissionAccessRights : P2PMessage
	{
		private Guid submissionId;
		private DateTime lastAccessRightsChange;

		private SubmissionFlags flags;

		public MsgModifySubmissionAccessRights()
		{
		}

		public MsgModifySubmissionAccessRights(Guid submissionId, DateTime lastAccessRightsChange, SubmissionFlags flags)
		{
			this.submissionId = submissionId;
			this.lastAccessRightsChange = lastAccessRightsChange;
			this.flags = flags;
		}

		public Guid SubmissionId
		{
			get { return submissionId; }
			set { submissionId = value; }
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

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(submissionId);
			writer.Write(lastAccessRightsChange, version);
			// Flags travel as an Int32 and are cast back without validation.
			writer.Write((Int32)flags);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			submissionId = reader.ReadGuid();
			lastAccessRightsChange = reader.ReadDate(version);
			flags = (SubmissionFlags)reader.ReadInt32();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			// Guid 16, date counted as 8 bytes, flags 4: 28.
			return 16+8+4;
		}
	}
}
