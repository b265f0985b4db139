using System;
using System.Runtime.InteropServices;

namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// Retrieves properties for a network connection.
	/// </summary>
	[ComImport()]
	[Guid("F4277C95-CE5B-463D-8167-5662D9BCAA72")]	// INetConnectionProps
		  [TypeLibType( TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface INetConnectionProps
	{
		#region Properties

		/// <summary>
		/// Retrieves the globally unique identifier (GUID) associated with the connection.
		/// </summary>
		[DispId(1)]
		string Guid
		{
			// The connection GUID, returned as a string, not a Guid.
			get;
		}

		/// <summary>
		/// Retrieves the name of a connection.
		/// </summary>
		[DispId(2)]
		string Name
		{
			// The DispId values must match the COM type library exactly; renumbering them would
			// bind to the wrong property.
			get;
		}

		/// <summary>
		/// Retrieves the device name associated with a connection.
		/// </summary>
		[DispId(3)]
		string DeviceName
		{
			get;
		}

		/// <summary>
		/// Retrieves the current status of the specified connection.
		/// </summary>
		[DispId(4)]
		NETCON_STATUS Status
		{
			get;
		}

		/// <summary>
		/// Retrieves the type of connection.
		/// </summary>
		[DispId(5)]
		NETCON_MEDIATYPE MediaType
		{
			get;
		}

		/// <summary>
		/// Retrieves a combination of NETCON_CHARACTERISTIC constant values that describe characteristics of the connection.
		/// </summary>
		[DispId(6)]
		uint Characteristics
		{
			// Returned raw as a bit mask of NETCON_CHARACTERISTIC values; test single flags with a
			// bitwise AND.
			get;
		}
		#endregion
	}
}
