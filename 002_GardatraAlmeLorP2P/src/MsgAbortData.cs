/*
 * Message carrying a single servant cookie GUID, written as its 16 raw bytes, which is why
 * GetMessageSize returns 16 for every protocol version. The parameterless constructor lets
 * P2PMessage.FromId create an empty instance before Deserialize fills it.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    [MessageId( MessageIdentifier.AbortData )]
    public class MsgAbortData : P2PMessage
    {
        private Guid servantCookie;
        
        public MsgAbortData() 
        {
        }

        public MsgAbortData( Guid servantCookie )
        {
            this.servantCookie = servantCookie;
        }

        public Guid ServantCookie
        {
            get
            {
                return servantCookie;
            }
            set
            {
                servantCookie = value;
            }
        }
        
        public override void Serialize( MessageWriter writer, ProtocolVersion version )
        {
            writer.Write( servantCookie );
        }
        
        public override void Deserialize( MessageReader reader, ProtocolVersion version )
        {
            servantCookie = reader.ReadGuid();
        }

        public override int GetMessageSize( ProtocolVersion version )
        {
            return 16;
        }
    }
}
