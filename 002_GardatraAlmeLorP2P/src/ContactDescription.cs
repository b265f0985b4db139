/*
 * Mutable description of a contact, holding its identifier, network endpoint and status. The
 * properties store whatever they are given without validation, so a null address or an
 * out-of-range port is kept as is; MessageWriter.WritePort later keeps only 16 bits of a port.
 */
using System;
using System.Net;

namespace Gardatra.AlmeLor.P2P
{
    public class ContactDescription
    {
        private Guid contactId;
        private IPAddress ip;
        private int port;
        private ContactStatus status;

        public Guid ContactId
        {
            get
            {
                return this.contactId;
            }
            set
            {
                this.contactId = value;
            }
        }
        
        public IPAddress IPAddress
        {
            get
            {
                return this.ip;
            }
            set
            {
                this.ip = value;
            }
        }

        public int Port
        {
            get
            {
                return this.port;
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
    }
}
