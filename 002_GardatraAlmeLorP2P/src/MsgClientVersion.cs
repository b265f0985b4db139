/*
 * Announces a client's protocol version, a description string and a friendly name. The strings use
 * BinaryWriter's length-prefixed UTF-8 encoding. A null friendly name is sent as an empty string,
 * but the description has no such guard.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    [MessageId( MessageIdentifier.ClientVersion )]
    public class MsgClientVersion : P2PMessage
    {
        /// <summary>
        /// Stays NotAvailable until a constructor argument or Deserialize sets it.
        /// </summary>
        private ProtocolVersion protocolVersion = ProtocolVersion.NotAvailable;
        private string clientDescription = String.Empty;
        private string clientFriendlyName = String.Empty;

        public MsgClientVersion()
        {
        }

        public MsgClientVersion( ProtocolVersion version, string description, string friendlyName )
        {
            this.protocolVersion = version;
            this.clientDescription = description;
            this.clientFriendlyName = friendlyName;
        }

        public ProtocolVersion Protocol
        {
            get
            {
                return this.protocolVersion;
            }

            set
            {
                this.protocolVersion = value;
            }
        }

        public string ClientDescription
        {
            get
            {
                return this.clientDescription;
            }
            set
            {
                this.clientDescription = value;
            }
        }

        public string ClientFriendlyName
        {
            get
            {
                return clientFriendlyName;
            }

            set
            {
                this.clientFriendlyName = value;
            }
        }

        public override void Serialize( MessageWriter writer, ProtocolVersion version )
        {
            writer.Write( ( int )protocolVersion );
            writer.Write( clientDescription );
            writer.Write( clientFriendlyName == null ? "" : clientFriendlyName );
        }

       public override void Deserialize( MessageReader reader, ProtocolVersion version )
        {
            this.protocolVersion = ( ProtocolVersion )reader.ReadInt32();
            this.clientDescription = reader.ReadString();
            // The friendly name is optional trailing data, read only when the stream has bytes
            // left, so it keeps its empty default when a sender leaves it out. This relies on the
            // stream ending at this message's payload.
            if ( reader.BaseStream.Position != reader.BaseStream.Length )
            {
                this.clientFriendlyName = reader.ReadString();
            }
        }
    }
}
