/*
 * Carries a user icon version counter and the icon image as a length-prefixed byte block, where a
 * zero length means no icon. The message owns its stream, and Dispose closes it.
 * P2PMessageReceiver disposes IDisposable messages after handlers run, unless a handler clears
 * AutoDispose.
 */
namespace Gardatra.AlmeLor.P2P
{
	using System;
	using System.IO;

	/// <summary>
	/// Notifies that the user changed its user icon.
	/// </summary>
	[MessageId(MessageIdentifier.UserIconChanged)]
	[MinProtocol(ProtocolVersion.Version3)]
	public class MsgUserIconChanged : P2PMessage, IDisposable
	{
		private byte		userIconVersion;
		private Stream		userIconStream;

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgUserIconChanged"/> class.
		/// </summary>
		public MsgUserIconChanged()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsgUserIconChanged"/> class.
		/// </summary>
		/// <param name="userIconVersion">Number of times the user changed its user icon.</param>
		/// <param name="userIconStream">The data of the image.</param>
		public MsgUserIconChanged(byte userIconVersion, Stream userIconStream)
		{
			this.userIconVersion = userIconVersion;
			this.userIconStream = userIconStream;
		}

		public void Dispose()
		{
			if (this.userIconStream != null)
			{
				this.userIconStream.Close();
				// Nulling the field makes a second Dispose do nothing.
				this.userIconStream = null;
			}
		}

		/// <summary>
		/// Number of times the user changed its user icon.
		/// </summary>
		public byte UserIconVersion
		{
			get { return this.userIconVersion; }
			set { this.userIconVersion = value; }
		}

		/// <summary>
		/// The data of the image.
		/// </summary>
		public Stream UserIconStream
		{
			get { return this.userIconStream; }
			set { this.userIconStream = value; }
		}

		public override void Serialize(MessageWriter writer, ProtocolVersion version)
		{
			writer.Write(this.userIconVersion);

			if (this.userIconStream == null)
			{
				// A null stream is sent as a zero length, which Deserialize turns back into null.
				writer.Write(0);
			}
			else
			{
				// Only the bytes from the stream's current position to its end are sent, and
				// reading leaves the stream at its end. Example: a 1200-byte stream at position 0
				// produces 1 + 4 + 1200 bytes.
				byte[] bytes = new byte[this.userIconStream.Length - this.userIconStream.Position];
				this.userIconStream.Read(bytes, 0, bytes.Length);
				writer.Write(bytes.Length);
				writer.Write(bytes);
			}
		}

		public override void Deserialize(MessageReader reader, ProtocolVersion version)
		{
			this.userIconVersion = reader.ReadByte();

			int imageLength = reader.ReadInt32();
			// Rejects a negative length, or one larger than the remaining stream, before the image
			// array is allocated.
			if (imageLength < 0 || imageLength > reader.BaseStream.Length - reader.BaseStream.Position)
			{
				throw new EndOfStreamException();
			}
			if (imageLength == 0)
			{
				this.userIconStream = null;	// clear avatar
			}
			else
			{
				this.userIconStream = new MemoryStream(reader.ReadBytes(imageLength));
			}
		}
	}
}
