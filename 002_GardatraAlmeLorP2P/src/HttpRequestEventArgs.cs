/*
 * Read-only record of an HTTP request line and its headers, handed to event handlers. The
 * constructor stores its arguments without checks, so any of them may be null. Headers returns the
 * same NameValueCollection instance to every caller, so one handler's changes are visible to all
 * the others.
 */
using System;
using System.Collections.Specialized;

namespace Gardatra.AlmeLor.P2P
{
    /// <summary>
    /// Specifies the arguments of an HTTP Request event
    /// </summary>
    public class HttpRequestEventArgs : EventArgs
    {
        private string method;
        private Version protocolVersion;
        private Uri rawUri;
        private NameValueCollection headers;

        public HttpRequestEventArgs( string method, Version protocolVersion, Uri rawUri, NameValueCollection headers ) 
        {
            this.method = method;
            this.protocolVersion = protocolVersion;
            this.rawUri = rawUri;
            this.headers = headers;
        }

        public string Method
        {
            get
            {
                return method;
            }
        }

        public Version ProtocolVersion
        {
            get
            {
                return protocolVersion;
            }
        }

        public Uri RawUri
        {
            get
            {
                return rawUri;
            }
        }

        public NameValueCollection Headers
        {
            get
            {
                return headers;
            }
        }
    }
}
