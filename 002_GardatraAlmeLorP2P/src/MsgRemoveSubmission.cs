/*
 * Asks the peer to remove a submission; the whole body is the submission's Guid, the same in every
 * version.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgRemoveSubmission.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.RemoveSubmission)]
	public class MsgRemoveSubmission : P2PMessage
	{
		private Guid submissionId;

		/// <summary>
		/// Leaves the id as Guid.Empty until Deserialize or the setter fills it.
		/// </summary>
		public MsgRemoveSubmission()
		{
		}

		public MsgRemoveSubmission(Guid submissionId)
		{
			this.submissionId = submissionId;
		}

		public Guid SubmissionId
		{
			get { return submissionId; }
			set { submissionId = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(submissionId);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			submissionId = reader.ReadGuid();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 16;
		}
	}
}
