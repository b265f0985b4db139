/*
 * Internal error codes, valued 0, 1 and 2 in declaration order.
 */
namespace Gardatra.AlmeLor.P2P
{
	internal enum Errors
	{
		IPv4AddressRequired,
		UnknownMessage,
		InvalidHttpRequest,
	}
}
