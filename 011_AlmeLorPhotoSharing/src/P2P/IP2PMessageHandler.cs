/*
 * Declares an internal contract to handle one P2PMessage or receive messages.
 */
namespace AlmeLor.PhotoSharing.P2P {
    using Gardatra.Net;
    using Gardatra.AlmeLor.P2P;

    internal interface IP2PMessageHandler {
        void ProcessMessage(P2PMessage message);
        void ReceiveMessages();
    }
}
