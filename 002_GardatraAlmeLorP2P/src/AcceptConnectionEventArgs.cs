/*
 * Carries a newly accepted PeerConnection to Accept event handlers, and only code inside this
 * assembly can create it, through the internal constructor.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    public class AcceptConnectionEventArgs : EventArgs
    {
        PeerConnection connection;

        internal AcceptConnectionEventArgs( PeerConnection connection )
        {
            this.connection = connection;
        }
        
        public PeerConnection Connection
        {
            get
            {
                return connection;
            }   
        }
    }
}
