/*
 * Marks a message class with the lowest protocol version that supports it. P2PMessage falls back
 * to Version1 for classes that lack it.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    [AttributeUsage( AttributeTargets.Class )]
    public sealed class MinProtocolAttribute : Attribute
    {		
        public MinProtocolAttribute( ProtocolVersion version )
        {
            this.version = version;
        }
        
        public ProtocolVersion Version
        {
            get
            {
                return this.version;
            }
        }
        
        private ProtocolVersion version;
    }
}
