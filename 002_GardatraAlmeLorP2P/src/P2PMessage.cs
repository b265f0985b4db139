/*
 * Base type and registry for all wire messages. When the type is first used, LoadMessages scans
 * this assembly for P2PMessage subclasses and maps each MessageId attribute value to the type and
 * its minimum protocol version. FromId uses that map to create empty instances, which
 * DeserializeMessage then fills. SerializeMessage frames each message as a 2-byte identifier, a
 * 4-byte payload length and the payload written by the subclass's Serialize.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Gardatra.AlmeLor.P2P
{
    /// <summary>
    /// Base classes for all messages.
    /// </summary>
    public abstract class P2PMessage
    {   
        /// <summary>
        /// Registry entry pairing a message type with its minimum protocol version.
        /// </summary>
        private class MessageInfo
        {
            private ProtocolVersion version;
            private Type type;

            public MessageInfo( Type type, ProtocolVersion version )
            {
                this.version = version;
                this.type = type;
            }

            public Type Type
            {
                get
                {
                    return this.type;
                }
            }

            public ProtocolVersion Version
            {
                get
                {
                    return this.version;
                }
            }
        }

        /// <summary>
        /// Frame header: a 2-byte id plus a 4-byte length, 6 bytes in all.
        /// </summary>
        public const int IdSize = 2;
        public const int LenSize = 4;
        public const int HeaderSize = IdSize + LenSize;

        /// <summary>
        /// Built once, when the type is first used. A failure in LoadMessages surfaces as a
        /// TypeInitializationException on any later use of P2PMessage.
        /// </summary>
        private static Hashtable messageInfos = LoadMessages();

        private MessageIdentifier id;
        private ProtocolVersion minProtocol;

        private static Hashtable LoadMessages()
        {
            Hashtable messages = new Hashtable();

            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            Type[] types = thisAssembly.GetTypes();

            foreach ( Type aType in types )
            {
                if ( aType.IsSubclassOf( typeof( P2PMessage ) ) )
                {
                    MessageIdentifier identifier = GetId( aType );
                    ProtocolVersion version = GetMinProtocol( aType );
                    // Every subclass must carry MessageIdAttribute, or GetId fails on an empty
                    // array. Identifiers must also be unique, since Hashtable.Add throws on a
                    // duplicate key.
                    messages.Add( identifier, new MessageInfo( aType, version ) );
                }
            }

            return messages;
        }

        /// <summary>
        /// Reads the identifier from the concrete type's attribute and the minimum protocol from
        /// the registry, so every constructed message type must be registered.
        /// </summary>
        protected P2PMessage( )
        {
            this.id = GetId( this.GetType() );

            MessageInfo info = ( MessageInfo )messageInfos[ this.id ];
            this.minProtocol = info.Version;
        }

        /// <summary>
        /// Creates a message object from a specified message identifier.
        /// </summary>
        /// <param name="identifier">The message identifier of the message to create.</param>
        /// <returns>A P2PMessage object of the appropriate type.</returns>
        /// <exception cref="ArgumentException">The specified identifier doesn't correspond to any message.</exception>
        [CLSCompliant(false)]
        public static P2PMessage FromId( MessageIdentifier identifier )
        {
            // Hashtable returns null for a missing key, which is turned into an ArgumentException
            // here.
            MessageInfo info = ( MessageInfo )messageInfos[ identifier ];

            if ( info == null )
            {
                throw new ArgumentException( Messages.Message[ Errors.UnknownMessage ] );
            }

            // Needs a public parameterless constructor on the registered type.
            return ( P2PMessage )Activator.CreateInstance( info.Type );
        }

        /// <summary>
        /// Checks whether a message exists.
        /// </summary>
        /// <param name="identifier">The message identifier to check for.</param>
        /// <returns>true if the message exists, otherwise false.</returns>
        [CLSCompliant(false)]
        public static bool Exists( MessageIdentifier identifier )
        {
            return messageInfos.Contains( identifier );
        }

        /// <summary>
        /// The writer's stream must be seekable, because the length is patched in after the payload
        /// is written. Example: starting at position 0, a 16-byte MsgAbortData payload ends at 22,
        /// so 22 - 0 - 6 = 16 is written at offset 2 and the stream is left at 22.
        /// </summary>
        public static void SerializeMessage( P2PMessage msg, MessageWriter writer, ProtocolVersion version )
        {
            // Start with writing headers
            long startingPos = writer.BaseStream.Position;
            writer.Write( ( ushort )msg.Id );
            writer.Write( ( uint )0 );
            // Flushing pushes buffered bytes to the stream, so Position reflects everything
            // written before it is read or changed.
            writer.Flush();

            // Write message specific data
            msg.Serialize( writer, version );
            writer.Flush();

            // Compute and write message length
            long line = writer.BaseStream.Position;
            writer.BaseStream.Seek( startingPos + P2PMessage.IdSize, SeekOrigin.Begin );
            long payloadLength = line - startingPos - P2PMessage.HeaderSize;
            writer.Write( ( uint )payloadLength );
            writer.Flush();

            // Restore position
            writer.BaseStream.Seek( line, SeekOrigin.Begin );
        }

        public static P2PMessage DeserializeMessage( MessageReader reader, ProtocolVersion version )
        {
            MessageIdentifier messageId = ( MessageIdentifier )reader.ReadUInt16();
            // The length is read and discarded, and the message's own Deserialize consumes the
            // payload. Messages with optional trailing fields therefore rely on the stream ending
            // at the payload.
            reader.ReadUInt32();

            // An unknown identifier makes FromId throw ArgumentException.
            P2PMessage message = P2PMessage.FromId( messageId );
            message.Deserialize( reader, version );
            return message;
        }

        /// <summary>
        /// Gets the message identifier.
        /// </summary>
        [CLSCompliant(false)]
        public MessageIdentifier Id
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// Gets the minimum protocol version required for this message.
        /// </summary>
        public ProtocolVersion MinProtocol
        {
            get
            {
                return this.minProtocol;
            }
        }

        /// <summary>
        /// Serializes the message contents to the specified writer.
        /// </summary>
        /// <param name="writer">The writer used to serialize the message.</param>
        /// <param name="version">The version used to serialize the message.</param>
        public abstract void Serialize( MessageWriter writer, ProtocolVersion version );

        /// <summary>
        /// Deserializes message contents from the specified reader.
        /// </summary>
        /// <param name="reader">The reader used to deserialize the message.</param>
        /// <param name="version">The version used to deserialize the message.</param>
        public abstract void Deserialize( MessageReader reader, ProtocolVersion version );

        /// <summary>
        /// Subclasses with a fixed or computable payload override this; -1 means no size is given.
        /// </summary>
        public virtual int GetMessageSize( ProtocolVersion version )
        {
            return -1; /* Default, so we know something's wrong */
        }

        private static MessageIdentifier GetId( Type type )
        {
            MessageIdAttribute[] attribs = ( MessageIdAttribute[] )type.GetCustomAttributes( typeof( MessageIdAttribute ), false );
            return attribs[ 0 ].Id;
        }

        private static ProtocolVersion GetMinProtocol( Type type )
        {
            MinProtocolAttribute[] attribs = ( MinProtocolAttribute[] )type.GetCustomAttributes( typeof( MinProtocolAttribute ), false );
            // Classes without MinProtocolAttribute default to Version1.
            return attribs.Length == 1 ? attribs[ 0 ].Version : ProtocolVersion.Version1;
        }
    }
}
