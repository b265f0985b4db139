using System;
using System.Runtime.InteropServices;

namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// Enables a network connection to be connected and disconnected, renamed, or removed, and enables properties of the connection to be retrieved.
	/// </summary>
	[ComImport()]
	[Guid("C08956A1-1CD3-11D1-B1C5-00805FC1270E")]	// INetConnection
		 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[ComConversionLoss]
	internal interface INetConnection
	{
		#region Methods

		/// <summary>
		/// Opens a network connection.
		/// </summary>
		/// <remarks>
		/// Client programs should allow three seconds for connection completion before timing out and displaying a message to the user.
		/// If a connection must be used for more than the default three seconds, client programs should call the INetConnection::Connect method to initiate the connection and then display a progress indicator to the user.
		/// The client programs should then call this method several seconds later to allow the connection state to transition from Connecting to Connected.
		/// The extra time should be enough for most situations. 
		/// If the connection is for a VPN connection or involves a firewalled device, we recommend extending the time even further with repeated calls to <see cref="INetConnection.GetProperties"/>.
		/// </remarks>
		void Connect();

		/// <summary>
		/// Closes a connection.
		/// </summary>
		/// <remarks>
		/// Before disconnecting, close any resources using this connection or the Disconnect attempt will fail with this error code.
		/// </remarks>
		void Disconnect();

		/// <summary>
		/// Deletes a persistent connection.
		/// </summary>
		/// <remarks>
		/// <see cref="INetConnection.Connect"/> should not be called after <see cref="INetConnection.Delete"/> has caused the connection to be closed; calling <see cref="INetConnection.Connect"/> causes undesirable results.
		/// </remarks>
		void Delete();

		/// <summary>
		/// Duplicates a connection, and assigns the new connection a specified name.
		/// </summary>
		/// <param name="pszwDuplicateName">Pointer to a new name for the connection.</param>
		/// <param name="ppCon">Pointer to an INetConnection interface pointer.</param>
		void Duplicate([In(), MarshalAs(UnmanagedType.LPWStr)]string pszwDuplicateName, [MarshalAs(UnmanagedType.Interface)] out INetConnection ppCon);

		/// <summary>
		/// Retrieves connection properties.
		/// </summary>
		/// <param name="ppProps">On return, that address of a pointer to a NETCON_PROPERTIES structure, which in turn contains the properties.</param>
		void GetProperties([Out()] IntPtr ppProps);

		/// <summary>
		/// Retrieves the class identifier of a connection's associated shell object.
		/// </summary>
		/// <param name="pclsid">Pointer to a GUID structure.</param>
		void GetUiObjectClassId(out Guid pclsid);

		/// <summary>
		/// Changes the name of an existing connection.
		/// </summary>
		/// <param name="pszwNewName">Pointer to the new name for the connection.</param>
		void Rename([In(), MarshalAs(UnmanagedType.LPWStr)]string pszwNewName);

		#endregion
	}
}
