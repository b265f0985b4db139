namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// The media of a network connection.
	/// </summary>
	internal enum NETCON_MEDIATYPE
	{
		NCM_NONE = 0,
		NCM_DIRECT,
		NCM_ISDN,
		NCM_LAN,
		NCM_PHONE,
		NCM_TUNNEL,
		NCM_PPPOE,
		NCM_BRIDGE,
		NCM_SHAREDACCESSHOST_LAN,
		NCM_SHAREDACCESSHOST_RAS
	}
}
