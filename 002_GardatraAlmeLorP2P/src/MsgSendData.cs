/*
 * Carries one chunk of data for a servant cookie, with buffer and offset indices and the payload
 * in a DataBuffer that this message owns and releases in Dispose.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// Summary description for MsgSendData.
	/// </summary>
	[MessageIdAttribute(MessageIdentifier.SendData)]
	public class MsgSendData : P2PMessage, IDisposable
	{
		private Guid servantCookie;
		private int buffer;
		private int offset;

		private DataBuffer dataBuffer;

		public MsgSendData()
		{
		}

		/// <summary>
		/// The constructor stores buffer and offset without the non-negative checks that the
		/// property setters apply.
		/// </summary>
		public MsgSendData(Guid servantCookie, int buffer, int offset, DataBuffer dataBuffer)
		{
			this.servantCookie = servantCookie;
			this.buffer = buffer;
			this.offset = offset;
			this.dataBuffer = dataBuffer;
		}

		/// <summary>
		/// Disposes the buffer and clears the field, so a second call does nothing; Serialize and
		/// GetMessageSize need the buffer and must not run after this.
		/// </summary>
		public void Dispose()
		{
			if(dataBuffer!=null)
				dataBuffer.Dispose();

			dataBuffer = null;
		}

		public Guid ServantCookie
		{
			get { return servantCookie; }
			set { servantCookie = value; }
		}

		public int Buffer
		{
			get { return buffer; }
			set 
			{ 
				if(value<0)
					throw new ArgumentException("Buffer is invalid");

				buffer = value; 
			}
		}

		public int Offset
		{
			get { return offset; }
			set 
			{
				if(value<0)
					throw new ArgumentException("Offset is invalid");

				offset = value; 
			}
		}

		public DataBuffer DataBuffer
		{
			get { return dataBuffer; }
			set { dataBuffer = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(servantCookie);
			writer.Write(buffer);
			writer.Write(offset);
			dataBuffer.Serialize(writer);
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			servantCookie = reader.ReadGuid();
			buffer = reader.ReadInt32();
			offset = reader.ReadInt32();

			// Rejects negative indices before the payload is read, so no DataBuffer is created for
			// a bad header.
			if(buffer<0 || offset<0)
				throw new InvalidOperationException("buffer or offset is invalid");

			dataBuffer = new DataBuffer(reader);
		}

        public override int GetMessageSize(ProtocolVersion version)
		{
			return 16+4+4 + dataBuffer.Length; // servant cookie + buffer + offset
		}
	}
}
