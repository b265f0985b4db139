/*
 * Declares an internal contract for a connection whose only operation is closing.
 */
namespace AlmeLor.PhotoSharing.P2P {
    using System.Net.Sockets;

    internal interface IConnection {
        void Close();
    }
}
