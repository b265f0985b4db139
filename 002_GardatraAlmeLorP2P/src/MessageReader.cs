/*
 * Binary reader for message fields that decodes strings as UTF-8. It mirrors MessageWriter's
 * encodings of GUIDs, addresses, ports, dates and length-prefixed buffers.
 */
using System;
using System.IO;
using System.Text;
using System.Net; 
using System.Net.Sockets;

namespace Gardatra.AlmeLor.P2P
{
    public class MessageReader : BinaryReader
    {
        public MessageReader( Stream input ) 
            : base( input, Encoding.UTF8 )
        {
        }

        public Guid ReadGuid() 
        {
            return new Guid( this.ReadBytes( 16 ) );
        }

        /// <summary>
        /// Layout: a family byte, then for IPv4 four address bytes; for other families an 8-byte
        /// scope id, a length byte and that many address bytes.
        /// </summary>
        public IPAddress ReadIPAddress()
        {
            AddressFamily family = ( AddressFamily )this.ReadByte();

            if ( family == AddressFamily.InterNetwork )
            {
                return new IPAddress( ( long )this.ReadUInt32() );
            }

            long scopeId = this.ReadInt64();
            int length = this.ReadByte();
            byte[] ipBytes = this.ReadBytes( length );

            return new IPAddress( ipBytes, scopeId );
        }

        public int ReadPort()
        {
            return ( int )this.ReadUInt16();
        }

        /// <summary>
        /// Before Version3 the stored ticks are UTC and are converted to local time here. From
        /// Version3 onward the ticks are returned unchanged.
        /// </summary>
        public DateTime ReadDate( ProtocolVersion protocolVersion )
        {
            DateTime result = new DateTime(this.ReadInt64());

            if ( protocolVersion < ProtocolVersion.Version3 )
            {
                return result.ToLocalTime();
            }  

            return result;
        }

        /// <summary>
        /// A zero length yields null, so an empty array written by WriteBuffer is read back as
        /// null.
        /// </summary>
        public byte[] ReadBuffer()
        {
            int length = this.ReadUInt16();

            if ( length == 0 )
            {
                return null;
            }

            return this.ReadBytes( length );
        }
    }
}
