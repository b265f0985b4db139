/*
 * Marks a P2PMessage subclass with its wire identifier. P2PMessage reads it through reflection to
 * register and build message types, so every subclass needs exactly one.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    [AttributeUsage( AttributeTargets.Class )]
    public sealed class MessageIdAttribute : System.Attribute
    {   
        [CLSCompliant(false)]
        public MessageIdAttribute( MessageIdentifier id )
        {
            this.id = id;
        }
        
        [CLSCompliant(false)]
        public MessageIdentifier Id
        {
            get
            {
                return this.id;
            }
        }
        
        private MessageIdentifier id;
    }
}
