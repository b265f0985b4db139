/*
 * Asks for a submission's data together with a filter over its photos. The filter kind is not sent
 * separately: it is encoded in the sign of the photo count, which Deserialize decodes back into
 * ListType.
 */
using System;
using Gardatra.Net;
using Gardatra.Collections;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgGetSubmission.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.GetSubmissionData)]
	public class MsgGetSubmissionData : P2PMessage
	{
		private Guid clientCookie;
		private Guid submissionId;
		private PhotoListType listType; 
		/// <summary>
		/// Created once and filled by callers or by Deserialize, which appends.
		/// </summary>
		private GuidCollection photos = new GuidCollection();

		public MsgGetSubmissionData()
		{
		}

		public MsgGetSubmissionData(Guid clientCookie, Guid submissionId, PhotoListType listType)
		{
			this.clientCookie = clientCookie;
			this.submissionId = submissionId;
			this.listType = listType;
		}

		public GuidCollection Photos
		{
			get { return photos; }
		}

		public Guid ClientCookie
		{
			get { return clientCookie; }
			set { clientCookie = value; }
		}

		public Guid SubmissionId
		{
			get { return submissionId; }
			set { submissionId = value; }
		}

		public PhotoListType ListType
		{
			get { return listType; }
			set { listType = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(clientCookie);
			writer.Write(submissionId);

			int count;

			// For example Exclusion with 3 photos writes -3; the reader sees a negative count,
			// picks Exclusion and reads 3 ids.
			switch(listType)
			{
				case PhotoListType.Inclusion:
					count = photos.Count;
					break;

				case PhotoListType.Exclusion:
					count = -photos.Count;
					break;

				case PhotoListType.All:
				default:
					count = 0;
					break;
			}

			writer.Write(count);

			for(int i=0;i<photos.Count;i++)
				writer.Write(photos[i]);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			clientCookie = reader.ReadGuid();
			submissionId = reader.ReadGuid();

			int count = reader.ReadInt32();

			// Zero means All and reads no photo ids.
			if(count==0)
				listType = PhotoListType.All;
			else
			{
				if(count<0)
				{
					listType = PhotoListType.Exclusion;
					count = -count;
				}
				else
					listType = PhotoListType.Inclusion;
			}

			for(int i=0;i<count;i++)
				photos.Add(reader.ReadGuid());
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			// Counts every photo in the collection, e.g. 3 photos give 36 + 48 = 84.
			return 16+16+4+(photos.Count*16);
		}
	}
}
