using System;

namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Flags used to search or export data from the configuration.
	/// </summary>
	[Flags]
	public enum SettingsCriteria
	{
		/// <summary>No criteria specified.</summary>
		None=0x0,

		/// <summary>Important data, such as web services endpoints, public proxy list.</summary>
		DataImportant=0x1,
		
		/// <summary>All other data.</summary>
		DataOther=0x2,

		/// <summary>Important P2P data, such as networking protocols, assemblies to use.</summary>
		P2PImportant=0x4,
		
		/// <summary>All other data.</summary>
		P2POther=0x8,

		/// <summary>Only important information (network and protocol).</summary>
		Important=DataImportant|P2PImportant,

		/// <summary>Everything.</summary>
		All=DataImportant|DataOther|P2PImportant|P2POther,
	}
}
