/*
 * Binary writer for message fields with UTF-8 strings. It adds encodings for addresses, GUIDs,
 * ports, dates and buffers that MessageReader reads back.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Gardatra.AlmeLor.P2P
{
    public class MessageWriter : BinaryWriter
    {
        public MessageWriter( Stream output ) 
            : base( output, Encoding.UTF8 )
        {
        }

        public void Write( IPAddress address )
        {
            Write( ( byte )address.AddressFamily );

            if ( address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
            {
                // IPv4 goes out as the four address bytes packed into a UInt32 through
                // BitConverter, which MessageReader unpacks with the IPAddress long constructor.
                Write( BitConverter.ToUInt32( address.GetAddressBytes(), 0 ) );
            }
            else
            {
                Write( address.ScopeId );
                byte[] bytes = address.GetAddressBytes();
                Write( ( byte )bytes.Length );
                Write( bytes );
            }
        }

        public void Write( Guid guid )
        {
            Write( guid.ToByteArray() );
        }

        /// <summary>
        /// Fixed-size form: the four IPv4 bytes widened to 8 bytes. Any other address family throws
        /// ArgumentException.
        /// </summary>
        public void WriteIpv4Address( IPAddress address )
        {
            if ( address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork )
            {
                throw new ArgumentException( Messages.Message[ Errors.IPv4AddressRequired ], "address" );
            }

            Write( ( long )BitConverter.ToUInt32( address.GetAddressBytes(), 0 ) );
        }

        /// <summary>
        /// Only the low 16 bits are written, so ports must lie between 0 and 65535.
        /// </summary>
        public void WritePort( int port )
        {
            Write( ( ushort )port );
        }

        /// <summary>
        /// Before Version3 the date is converted to UTC first, and ReadDate converts it back to
        /// local time.
        /// </summary>
        public void Write( DateTime date, ProtocolVersion protocolVersion)
        {
            if ( protocolVersion < ProtocolVersion.Version3 )
            {
                Write( date.ToUniversalTime().Ticks );
            }
            else
            {
                Write( date.Ticks );
            }
        }

        /// <summary>
        /// Writes a 16-bit length followed by the bytes. Null and an empty array both write a
        /// length of 0, and buffers must stay under 65536 bytes to fit the prefix.
        /// </summary>
        public void WriteBuffer( byte[] buffer )
        {
            if ( buffer != null )
            {
                Write( ( ushort )buffer.Length );
                Write( buffer );
            }
            else
            {
                Write( ( ushort )0 );
            }
        }
    }
}
