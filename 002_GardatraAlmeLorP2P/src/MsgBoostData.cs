/*
 * Message carrying one client cookie GUID, marked with MinProtocol Version3 so its MinProtocol
 * reports that version. Its payload is always the 16 raw GUID bytes, matching GetMessageSize. The
 * cookie can be set only through the constructor or by Deserialize.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    [MessageId( MessageIdentifier.BoostData )]
    [MinProtocol( ProtocolVersion.Version3 )]
    public class MsgBoostData : P2PMessage
    {
        private Guid clientCookie;

        public MsgBoostData()
        {
        }

        public MsgBoostData( Guid clientCookie )
        {
            this.clientCookie = clientCookie;
        }

        public Guid ClientCookie
        {
            get
            {
                return clientCookie;
            }
        }

        public override void Serialize( MessageWriter writer, ProtocolVersion version )
        {
            writer.Write( clientCookie );
        }

        public override void Deserialize( MessageReader reader, ProtocolVersion version )
        {
            clientCookie = reader.ReadGuid();
        }

        public override int GetMessageSize( ProtocolVersion version )
        {
            return 16;
        }
    }
}
