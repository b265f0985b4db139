/*
 * Sends a count-prefixed list of submission Guids. Serialize writes the 32-bit count and then each
 * Guid. Deserialize reads them into the same collection after checking that the count fits the
 * remaining bytes.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;
	using System.IO;
	using Gardatra.Collections;

	/// <summary>
	/// Lists the submissions that are available for retrieval.
	/// </summary>
	[MessageId(MessageIdentifier.SubmissionList)]
	public class MsgSubmissionList : P2PMessage
	{
		private GuidCollection	submissions = new GuidCollection();

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgSubmissionList"/> class.
		/// </summary>
		public MsgSubmissionList()
		{
		}

		/// <summary>
		/// Gets the collection of submission identifiers that are available for retrieval.
		/// </summary>
		public GuidCollection Submissions
		{
			get { return this.submissions; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(this.submissions.Count);
			for (int n = 0; n < this.submissions.Count; n ++)
			{
				writer.Write(this.submissions[n]);
			}
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			int count = reader.ReadInt32();
			// Each Guid takes 16 bytes, so a count larger than the remaining bytes divided by 16
			// fails before anything is read. A negative count passes this check and adds nothing.
			if (count > (reader.BaseStream.Length - reader.BaseStream.Position) / 16)
			{
				throw new EndOfStreamException();
			}
			for (int n = 0; n < count; n ++)
			{
				// Entries are appended, so deserializing into a used instance keeps its earlier
				// identifiers.
				this.submissions.Add(reader.ReadGuid());
			}
		}

		public override int GetMessageSize(ProtocolVersion version)
		{
			// Example: 3 submissions give 4 + 3 * 16 = 52 bytes.
			return 4 + this.submissions.Count * 16;
		}
	}
}
