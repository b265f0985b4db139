/*
 * Connection request carrying credentials as raw byte arrays, a port, a key, a session id and the
 * sender's protocol version. Each array is written with a 16-bit length prefix, so null and empty
 * arrays look the same on the wire and both read back as null.
 */
namespace Gardatra.AlmeLor.P2P
{
    [MessageId( MessageIdentifier.ClientConnect )]
    public class MsgClientConnect : P2PMessage
    {
        private byte[] username;
        private byte[] password;
        private int port;
        private byte[] key;
        private byte[] sessionId;
        /// <summary>
        /// Stays Version1 when the received payload ends before the version field.
        /// </summary>
        private ProtocolVersion protocolVersion = ProtocolVersion.Version1;

        public MsgClientConnect()
        {
        }

        public byte[] Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        public byte[] Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public int Port
        { 
            get
            { 
                return port;
            }
            
            set
            {
                port = value; 
            } 
        }

        public byte[] Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public byte[] SessionId
        {
            get
            {
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }

        public ProtocolVersion ProtocolVersion
        {
            get
            {
                return protocolVersion;
            }
            set
            {
                protocolVersion = value;
            }
        }

        public override void Serialize( MessageWriter writer, ProtocolVersion version )
        {
            writer.WriteBuffer( username );
            writer.WriteBuffer( password );
            writer.WritePort( port );
            writer.WriteBuffer( key );
            writer.WriteBuffer( sessionId );
            // The version is written as a 32-bit int whatever the version argument is.
            writer.Write( ( int )protocolVersion );
        }

       public override void Deserialize( MessageReader reader, ProtocolVersion version )
        {
            this.username = reader.ReadBuffer();
            this.password = reader.ReadBuffer();
            this.port = reader.ReadPort();
            this.key = reader.ReadBuffer();
            // The session id and the protocol version are optional trailing fields, each read only
            // while the base stream has bytes left. The stream must therefore end exactly at this
            // message's payload, or the next message's bytes would be taken for them. Example: a
            // payload that stops after the key leaves sessionId null and protocolVersion at
            // Version1.
            if ( reader.BaseStream.Position != reader.BaseStream.Length )
            {
                this.sessionId = reader.ReadBuffer();
            }
            if ( reader.BaseStream.Position != reader.BaseStream.Length )
            {
                this.protocolVersion = ( ProtocolVersion )reader.ReadInt32();
            }
        }
    }
}
