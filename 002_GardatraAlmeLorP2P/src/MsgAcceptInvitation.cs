/*
 * Reply to an invitation that carries a message id and the sender's endpoint and status, plus a
 * user icon and a list of servants from Version3 onward. Serialize and Deserialize must keep the
 * same field order: id, address, port and status, then the icon block, the submissions and the
 * servants block. Version1 uses the fixed 8-byte IPv4 address form, and later versions use the
 * family-tagged form. The message owns its icon stream: Deserialize creates a MemoryStream over
 * the received bytes, and Dispose closes it.
 */
using System;
using System.Net;
using System.IO;

namespace Gardatra.AlmeLor.P2P
{
    [MessageId( MessageIdentifier.AcceptInvitation )]
    public class MsgAcceptInvitation : P2PMessage, IDisposable
    {
        private Guid messageId;
        private IPAddress address;
        private int port;
        private ContactStatus status;
        /// <summary>
        /// Created up front so Deserialize can fill it and callers can add entries before Serialize
        /// without a null check.
        /// </summary>
        private SubmissionDescriptionCollection submissions = new SubmissionDescriptionCollection();
        private ServantDescriptionCollection servants = new ServantDescriptionCollection();
        private byte userIconVersion;
        private Stream userIconStream;
        
        public MsgAcceptInvitation() 
        {
        }

        public MsgAcceptInvitation( Guid messageId, IPAddress address, int port, ContactStatus status, byte userIconVersion, Stream userIconStream )
        {
            this.messageId = messageId;
            this.address = address;
            this.port = port;
            this.status = status;
            this.userIconVersion = userIconVersion;
            this.userIconStream = userIconStream;
        }

        /// <summary>
        /// Closes the icon stream and clears the reference, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if ( userIconStream != null)
            {
                userIconStream.Close();
                userIconStream = null;
            }
        }

        public Guid MessageId
        {
            get
            {
                return this.messageId; 
            }

            set
            {
                this.messageId = value;
            }
        }

        public IPAddress Address 
        { 
            get 
            { 
                return address; 
            } 

            set 
            { 
                this.address = value; 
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
                this.port = value; 
            } 
        }
        
        public ContactStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

	    public SubmissionDescriptionCollection Submissions
        {
            get
            {
                return this.submissions;
            }
        }

	    public ServantDescriptionCollection Servants
        {
            get
            {
                return this.servants;
            }
        }
        
        public byte UserIconVersion
        {
            get
            {
                return userIconVersion;
            }

            set
            {
                userIconVersion = value;
            }
        }

        public Stream UserIconStream
        {
            get
            {
                return userIconStream;
            }

            set
            {
                userIconStream = value;
            }
        }

        public override void Serialize( MessageWriter writer, ProtocolVersion version )
        {
            writer.Write( this.messageId );
        
            // Version1 peers handle only IPv4, so WriteIpv4Address throws for any other address
            // family.
            if ( version == ProtocolVersion.Version1 )
            {
                writer.WriteIpv4Address( this.address );
            }
            else
            {
                writer.Write( this.address );
            }
            
            writer.WritePort( this.port );
            writer.Write( ( byte )status );

            if ( version >= ProtocolVersion.Version3 )
            {
                writer.Write( userIconVersion );

                // A missing icon is sent as a length of 0, which Deserialize reads back as a null
                // stream.
                if ( userIconStream == null)
                {
                    writer.Write( (int)0 );
                }
                else
                {
                    // Sends the bytes from the stream's current position to its end, so the stream
                    // must support Length and Position. Reading moves the position, so a second
                    // Serialize needs the stream rewound first.
                    byte[] buffer = new byte[ userIconStream.Length - userIconStream.Position ];
                    userIconStream.Read( buffer, 0, buffer.Length );
                    writer.Write( buffer.Length );
                    writer.Write( buffer );
                }
            }

            // The submissions collection writes its own encoding at this point, and Deserialize
            // reads it back at the same point.
            submissions.Serialize( writer, version );
            if ( version >= ProtocolVersion.Version3 )
            {
                // The servant count is written as a 32-bit int, followed by each servant's id,
                // address, port and status byte.
                writer.Write( servants.Count );
                foreach ( ServantDescription desc in servants )
                {
                    writer.Write( desc.ServantId );
                    if ( version == ProtocolVersion.Version1 )
                    {
                        writer.WriteIpv4Address( desc.Address );
                    }
                    else
                    {
                        writer.Write( desc.Address );
                    }
                    writer.WritePort( desc.Port );
                    writer.Write( ( byte )desc.Status );
                }
            }
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them. The submission and servant
        /// collections are appended to, not cleared, so an instance should be deserialized only
        /// once.
        /// </summary>
        public override void Deserialize( MessageReader reader, ProtocolVersion version )
        {
            this.messageId = reader.ReadGuid();

            if ( version == ProtocolVersion.Version1 )
            {
                // Reads the 8-byte form written by WriteIpv4Address.
                this.address = new IPAddress( reader.ReadInt64() );
            }
            else
            {
                this.address = reader.ReadIPAddress();
            }

            this.port = reader.ReadPort();
            this.status = ( ContactStatus )reader.ReadByte();

            if ( version >= ProtocolVersion.Version3 )
            {
                this.userIconVersion = reader.ReadByte();
                int iconLength = reader.ReadInt32();
                // On a seekable stream, a length larger than the bytes left throws
                // EndOfStreamException before any allocation; for example, a claimed 5000-byte
                // icon with 120 bytes left is rejected here. A non-seekable stream gets no such
                // check.
                if ( iconLength > 0 && reader.BaseStream.CanSeek && iconLength > reader.BaseStream.Length - reader.BaseStream.Position )
                {
                    throw new EndOfStreamException();
                }
                // A zero length gives a null stream rather than an empty one.
                if ( iconLength == 0 )
                {
                    userIconStream = null;
                }
                else
                {
                    userIconStream = new MemoryStream( reader.ReadBytes( iconLength ) );
                }
            }
            
            submissions.Deserialize( reader, version );

            if ( version >= ProtocolVersion.Version3 )
            {
                int servantsCount = reader.ReadInt32();
                for ( int i = 0; i < servantsCount; ++i )
                {
                    ServantDescription desc = new ServantDescription();
                    desc.ServantId = reader.ReadGuid();
                    if ( version == ProtocolVersion.Version1 )
                    {
                        desc.Address = new IPAddress( reader.ReadInt64() );
                    }
                    else
                    {
                        desc.Address = reader.ReadIPAddress();
                    }
                    desc.Port = reader.ReadPort();
                    // The status byte is cast straight to ServantStatus with no range check.
                    desc.Status = ( ServantStatus )reader.ReadByte();
                    servants.Add( desc );
                }
            }
        }
    }
}
