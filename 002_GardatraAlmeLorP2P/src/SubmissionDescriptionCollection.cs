/*
 * Describes submissions and writes or reads them in a versioned format through MessageWriter and
 * MessageReader. An item always carries its Id. For versions before Version3 it also carries event
 * id, name, date, length, last change and count, which Version3 and later drop. The collection
 * puts its item count in front of the items, so the reader must use the same version as the
 * writer, or every later field is misread.
 */
using System;
using System.Collections;

using Gardatra.Net;

namespace Gardatra.AlmeLor.P2P
{
	public class SubmissionDescription
	{
		private Guid id;
		private Guid eventId;
		private string name;
		private DateTime date;
		private int length;
		private DateTime lastChange;
		private int count;

		public SubmissionDescription()
		{ }

		public SubmissionDescription(Guid id, Guid eventId, string name, DateTime date, int length, DateTime lastChange, int count)
		{
			this.id = id;
			this.eventId = eventId;
			this.name = name;
			this.date = date;
			this.length = length;
			this.lastChange = lastChange;
			this.count = count;
		}

		/// <summary>
		/// Sets only the identifier, which is all that Version3 and later write for an item.
		/// </summary>
		public SubmissionDescription(Guid id)
		{
			this.id = id;
		}

		public Guid Id
		{
			get { return this.id; }
			set { this.id = value; }
        }
        [Obsolete("Do not use in protocol version 3.")]
		public Guid EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
        }
        [Obsolete("Do not use in protocol version 3.")]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
        }
        [Obsolete("Do not use in protocol version 3.")]
		public DateTime Date
		{
			get { return this.date; }
			set { this.date = value; }
        }
        [Obsolete("Do not use in protocol version 3.")]
		public int Length
		{
			get { return this.length; }
			set { this.length = value; }
        }
        [Obsolete("Do not use in protocol version 3.")]
		public DateTime LastChange
		{
			get { return this.lastChange; }
			set { this.lastChange = value; }
        }
        [Obsolete("Do not use in protocol version 3.")]
		public int Count
		{
			get { return this.count; }
			set { this.count = value; }
		}

        /// <summary>
        /// Writes the Id, then, for older versions, the six extra fields from the backing fields,
        /// in the exact order Deserialize reads them back.
        /// </summary>
        internal void Serialize(MessageWriter writer, ProtocolVersion version)
        { 
            writer.Write(this.Id); 
            if (version < ProtocolVersion.Version3)
            {
    			writer.Write(this.eventId); 
    			writer.Write(this.name); 
                writer.Write(this.date, version);
                writer.Write(this.length);
                writer.Write(this.lastChange, version);
                writer.Write(this.count);
            }
        }
        /// <summary>
        /// Overwrites this instance field by field. At Version3 and later only Id changes, and the
        /// older fields keep whatever they held before.
        /// </summary>
        internal void Deserialize(MessageReader reader, ProtocolVersion version)
        { 
            this.Id = reader.ReadGuid();
            if (version < ProtocolVersion.Version3)
            {
                this.eventId = reader.ReadGuid();
                this.name = reader.ReadString();
                this.date = reader.ReadDate(version);
                this.length = reader.ReadInt32();
                this.lastChange = reader.ReadDate(version);
    			this.count = reader.ReadInt32();
            }
        }
	}

	public class SubmissionDescriptionCollection : CollectionBase
	{
		/// <summary>
		/// Internal use only!
		/// </summary>
		internal SubmissionDescriptionCollection()
		{ }

		public void Add(SubmissionDescription submission)
		{
			InnerList.Add(submission);
		}
		public void Remove(SubmissionDescription submission)
		{
			InnerList.Remove(submission);
		}
		public void Insert(int index, SubmissionDescription submission)
		{
			InnerList.Insert(index, submission);
		}
		public int IndexOf(SubmissionDescription submission)
		{
			return InnerList.IndexOf(submission);
		}
		public void CopyTo(SubmissionDescription[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}
		public bool Contains(SubmissionDescription submission)
		{
			return InnerList.Contains(submission);
		}
		public SubmissionDescription this [int index]
		{
			get { return (SubmissionDescription)InnerList[index]; }
			set { InnerList[index] = value; }
		}

        /// <summary>
        /// this.Count here is the list's item count from CollectionBase, not
        /// SubmissionDescription.Count. It is written first and followed by each item in list
        /// order, so two items at Version3 give the count 2 and then two Guids.
        /// </summary>
        internal void Serialize(MessageWriter writer, ProtocolVersion version)
        {
            writer.Write(this.Count);
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Serialize(writer, version);
            }
        }
        internal void Deserialize(MessageReader reader, ProtocolVersion version)
        {
            // Reading appends to whatever the collection already holds rather than replacing it,
            // and a count of zero or less adds nothing.
            int eventCount = reader.ReadInt32();
            for (int i = 0; i < eventCount; i++)
            {
                // Each entry gets a new object from the parameterless constructor, whose fields
                // Deserialize then fills.
                SubmissionDescription submissionDesc = new SubmissionDescription();
                submissionDesc.Deserialize(reader, version);
                this.Add(submissionDesc);
            }
        }
	}
}
