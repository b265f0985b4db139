/*
 * Reply message carrying a servant cookie and an accept reason. When the reason is Ok and the
 * protocol is Version3 or later, it also carries a list of block numbers. Serialize, Deserialize
 * and GetMessageSize all test the same condition, so the block list is left off the wire for older
 * peers and for non-Ok replies.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    [MessageId( MessageIdentifier.AcceptData )]
    public class MsgAcceptData : P2PMessage
    {
        private Guid servantCookie;
        private AcceptReason reason;
        private int[] blocks;

        public MsgAcceptData()
        {
        }

        public MsgAcceptData( Guid servantCookie, AcceptReason reason, int[] blocks )
        {
            this.servantCookie = servantCookie;
            this.reason = reason;
            this.blocks = blocks;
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

        public AcceptReason Reason
        {
            get
            {
                return reason;
            }
            set
            {
                reason = value;
            }
        }

        public int[] Blocks
        {
            get
            {
                return blocks;
            }

            set
            {
                blocks = value;
            }
        }

        public override void Serialize( MessageWriter writer, ProtocolVersion version )
        {
            writer.Write( servantCookie );
            // The reason goes on the wire as 16 bits.
            writer.Write( ( short )reason );
            if ( reason == AcceptReason.Ok && version >= ProtocolVersion.Version3 )
            {
                // A null list is written as a count of 0. Deserialize then leaves blocks
                // untouched, so it stays null on a fresh instance.
                if ( blocks == null )
                {
                    writer.Write( ( ushort )0 );
                }
                else
                {
                    writer.Write( ( ushort )blocks.Length );
                    for ( int i = 0; i < blocks.Length; i++ )
                    {
                        // Each block number, like the count, is written as 16 bits, so values must
                        // lie between 0 and 65535 to read back unchanged.
                        writer.Write( ( ushort )blocks[ i ] );
                    }
                }
            }
       }

        public override void Deserialize( MessageReader reader, ProtocolVersion version )
        {
            servantCookie = reader.ReadGuid();
            reason = ( AcceptReason )reader.ReadInt16();
            if ( reason == AcceptReason.Ok && version >= ProtocolVersion.Version3 )
            {
                int count = ( int )reader.ReadUInt16();
                if ( count != 0 )
                {
                    blocks = new int[ count ];
                    for ( int i = 0; i < count; i++ )
                    {
                        blocks[ i ] = ( int )reader.ReadUInt16();
                    }
                }
            }
        }

        public override int GetMessageSize( ProtocolVersion version )
        {
            // Example: reason Ok at Version3 with three blocks gives 16 + 2 + 2 + 3 * 2 = 26
            // bytes. Any other reason or version gives 18.
            return 16 + 2 + ( ( reason == AcceptReason.Ok && version >= ProtocolVersion.Version3 ) ? 2 + ( blocks != null ? 2 * blocks.Length : 0 ) : 0 );
        }
    }
}
