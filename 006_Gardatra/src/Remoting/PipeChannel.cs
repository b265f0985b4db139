/*
 * Combines a client channel and an optional server channel into one remoting channel, and forwards
 * each IChannel, IChannelSender and IChannelReceiver member to one of the two. Sending, the
 * channel name and the priority always come from the client channel. Listening, channel data and
 * URLs come from the server channel, which exists only when a name or a property dictionary was
 * given. URL parsing is left to PipeChannelHelper.
 */
namespace Gardatra.Remoting
{
    using System.Collections;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Activation;
    using System.Runtime.Serialization.Formatters;

    /// <summary>
    /// Implements an IPC channel over named pipes.
    /// </summary>
    public class PipeChannel : IChannelReceiver, IChannelSender
    {
        #region Data members

        /// <summary>
        /// Both fields are set by the constructors. serverChannel stays null after the
        /// parameterless one, and the receiver members below check for that.
        /// </summary>
        private PipeClientChannel clientChannel = null;
        private PipeServerChannel serverChannel = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Client channel provider.
        /// Contains default settings.
        /// </summary>
        public PipeChannel() 
        {
            clientChannel = new PipeClientChannel();
        }

        /// <summary>
        /// PipeChannel constructor.
        /// <paramref name="name">The Channel name.</paramref>
        /// </summary>
        public PipeChannel(string name) : this()
        {
            // The name goes only to the server channel, so ChannelName still reports the client
            // channel's name.
            serverChannel = new PipeServerChannel(name);
        }

        /// <summary>
        /// PipeChannel constructor.
        /// <paramref name="properties">Channel properties.</paramref>
        /// <paramref name="clientProviderChain">Client Channel Sink chain.</paramref>
        /// <paramref name="serverProviderChain">Server Channel Sink chain.</paramref>
        /// </summary>
        public PipeChannel(IDictionary properties, IClientChannelSinkProvider clientProviderChain,
            IServerChannelSinkProvider serverProviderChain)
        {
            // The same property dictionary configures both sides, and each side gets its own sink
            // provider chain.
            clientChannel = new PipeClientChannel(properties, clientProviderChain);
            serverChannel = new PipeServerChannel(properties, serverProviderChain);
        }

        #endregion

        #region IChannel Members
        /// <summary>
        /// The Channel name.
        /// </summary>
        public string ChannelName 
        {
            get 
            {
                return clientChannel.ChannelName;
            }
        }

        public int ChannelPriority 
        {
            get 
            {
                return clientChannel.ChannelPriority;
            }
        }

        public object ChannelData 
        {
            get 
            {
                // This is null for a channel built without a server side, as with the
                // parameterless constructor.
                if (serverChannel == null) { return null; }
                return serverChannel.ChannelData;
            }
        }

        public string Parse(string url, out string objectUri) 
        {
            return PipeChannelHelper.Parse(url, out objectUri);
        }

        public IMessageSink CreateMessageSink(string url, object data, out string objectUri) 
        {
            return clientChannel.CreateMessageSink(url, data, out objectUri);
        }

        #endregion

        #region IChannelReceiver members
        public string[] GetUrlsForUri(string objectURI)
        {
            // With no server side there are no URLs to publish for the object, so null is returned
            // rather than an empty array.
            if (serverChannel == null) { return null; }
            return serverChannel.GetUrlsForUri(objectURI);
        }

        public void StartListening(object data) 
        {
            // On a client-only channel, starting and stopping do nothing.
            if (serverChannel != null) { serverChannel.StartListening(data); }
        }

        public void StopListening(object data) 
        {
            if (serverChannel != null) { serverChannel.StopListening(data); }
        }

        #endregion
    }
}
