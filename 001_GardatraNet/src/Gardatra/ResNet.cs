/*
 * Defines four internal identifiers, numbered zero to three.
 */
namespace Gardatra
{
	internal enum ResNet
	{
		InvalidAuthentication = 0,
		NoOrphanPermission,
		CannotEnumerateUnknownFirewall,
		InvalidProtocol
	}
}
