/*
 * Supplies the pipe client transport sink: each CreateSink call builds a new
 * PipeClientTransportSink for the URL and ignores the channel and data. It always ends the
 * provider chain, since Next is null and cannot be set.
 */
namespace Gardatra.Remoting
{
    using System;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Messaging;

    internal class PipeClientTransportSinkProvider : IClientChannelSinkProvider
    {
        public IClientChannelSink CreateSink(IChannelSender channel, string url, object data) 
        {
            return new PipeClientTransportSink(url);
        }

        public IClientChannelSinkProvider Next 
        {
            get 
            {
                return null; 
            }
            set 
            {
                throw new NotSupportedException();
            }
        }
    }
}
