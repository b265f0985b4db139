/*
 * Announces queued data for a servant cookie with its size, adding a hash buffer from Version2 and
 * an image format from Version3. Serialize, Deserialize and GetMessageSize apply the same version
 * gates, so a field added later must be gated the same way in all three.
 */
using System;
using Gardatra.Binary;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgDataQueued.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.DataQueued)]
	public class MsgDataQueued : P2PMessage
	{
		private Guid servantCookie;
		private int size;
		private HashCode hash;
		/// <summary>
		/// Keeps its current value, -1 on a new instance, when deserializing below Version3, since
		/// the field is then not read.
		/// </summary>
		private int imageFormat = -1;

		public MsgDataQueued()
		{
		}

		public MsgDataQueued(Guid servantCookie, int size, HashCode hash, int imageFormat)
		{
			this.servantCookie = servantCookie;
			this.size = size;
			this.hash = hash;
			this.imageFormat = imageFormat;
		}

		public Guid ServantCookie
		{
			get { return servantCookie; }
			set { servantCookie = value; }
		}

		public int Size
		{
			get { return size; }
			set { size = value; }
		}

		public HashCode Hash
		{
			get { return hash; }
			set { hash = value; }
		}

		public int ImageFormat
		{
			get { return imageFormat; }
			set { imageFormat = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(servantCookie);
			writer.Write(size);

			if(version>=ProtocolVersion.Version2)
				writer.WriteBuffer(hash.Value);

			if(version>=ProtocolVersion.Version3)
				writer.Write(imageFormat);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			servantCookie = reader.ReadGuid();
			size = reader.ReadInt32();

			if(version>=ProtocolVersion.Version2)
				hash = new HashCode(reader.ReadBuffer());

			if(version>=ProtocolVersion.Version3)
				imageFormat = reader.ReadInt32();
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			int size;

			// servant cookie + size
			size = 16+4;

			// Example at Version3 with a 20-byte hash: 20, then 20 + 4 + 20 = 44, then 48; a null
			// hash value counts as zero bytes.
			if(version>=ProtocolVersion.Version2)
			{
				// hash size + hash buffer
				size += 4 + (hash.Value!=null?hash.Value.Length:0);
			}

			if(version>=ProtocolVersion.Version3)
				size += 4; // image format

			return size;
		}
	}
}
