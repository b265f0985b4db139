/*
 * Holds the protocol version and a fixed default listen port as compile-time constants; the
 * private constructor means the class is never instantiated.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using Gardatra.AlmeLor.P2P;

   //*******************************************************
   // P2PConstants Class

   internal sealed class P2PConstants
   {
      public const ProtocolVersion ProtocolVersion = Gardatra.AlmeLor.P2P.ProtocolVersion.V3_7_0;
      public const int DefaultFixedListenPort = 3737;

      //*******************************************************
      // Constructor

      private P2PConstants()
      {
      }
   }
}
