/*
 * Holds the client's configuration as a plain mutable object: server and service names, cache and
 * download paths, image display and metadata options, web proxy settings, and peer-to-peer ports,
 * limits and proxy. The copy constructor takes a field-by-field snapshot. Equals compares two
 * instances in groups selected by SettingsCriteria flags, so a caller can test only the groups it
 * needs, for instance between a snapshot and newly edited values. GetP2PSettings packs the P2P
 * fields, plus the server host and port from the current context's service controller, into the
 * object the P2P layer uses. Apart from trimming trailing separators in the two path setters, the
 * properties store whatever they are given.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;

using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Encapsulates the client application settings.
	/// </summary>
	public class Settings
	{
		string applicationName;

		string serverAddress;
		string serviceName;
		string accountServiceEntry;
		string almeLorServiceEntry;

		string baseCachePath;
		string sourceDownloadPath;

		string userAgent;
		SourceImageRotationType sourceImageRotationType;
		/// <summary>
		/// Treated as a percentage in DisplayImageMeanWeight.
		/// </summary>
		int displayImageQuality;
		Size displayImageSize;

		/// <summary>
		/// These two collections are compared by reference in Equals, so assigning a new collection
		/// with the same contents still counts as a change.
		/// </summary>
		IfdPropertyCategoryCollection allowedMetadataCategories;
		IfdPropertyTagCollection excludedMetadataTags;

		/// <summary>
		/// Web proxy settings, read by WebProxy.GetProxy and by the Automatic mode of
		/// P2PProxy.GetP2PProxy.
		/// </summary>
		string webProxyAddress;
		WebProxyMode webProxyMode;
		string webProxyPassword;
		string webProxyUserName;
		
		int cacheLimit;

		/// <summary>
		/// Bit flags; P2PProxy tests AutoFlushDnsCache here when it resolves a proxy host.
		/// </summary>
		SettingsFlags flags;

		int maximumDisplayFolderPathLength;

		ThreadPriority p2pTransfertPriority;
		bool p2pUseProxyOnlyIfNeeded;
		/// <summary>
		/// P2P proxy settings, read by the cached P2PProxy.GetP2PProxy overload.
		/// </summary>
		string p2pProxyAddress;
		P2PProxyMode p2pProxyMode;
		string p2pProxyUserName;
		string p2pProxyPassword;
		int p2pListenerQueueSize;
		int p2pDownloadLimit;
		int p2pUploadLimit;
		int p2pListenPort;
		int p2pExternalPort;
		bool useNatTraversal;

		/// <summary>
		/// Passed on by GetP2PSettings and compared under P2PImportant together with ListenPort and
		/// ExternalPort.
		/// </summary>
		int p2pDefaultListenPort;
		int p2pDefaultExternalPort;
		string applicationDescription;
		bool p2pAnonymousServant;
		
		/// <summary>
		/// Not part of any Equals group, so two instances that differ only here compare equal.
		/// </summary>
		bool convertDatabase;

		/// <summary>
		/// Leaves every field at its type's default: null strings and collections, zero numbers and
		/// enum values, false booleans and a 0 by 0 size.
		/// </summary>
		public Settings()
		{
		}

		/// <summary>
		/// Builds a copy of the given settings.
		/// </summary>
		public Settings( Settings settings )
		{
			// A null argument throws NullReferenceException. Reference fields such as the metadata
			// collections end up shared with the source, which keeps the reference comparison in
			// Equals true for a fresh copy. A new field needs a line here, and in Equals if a
			// change to it should be noticed.
			applicationName = settings.applicationName;
			serverAddress = settings.serverAddress;
			serviceName = settings.serviceName;
			accountServiceEntry = settings.accountServiceEntry;
			almeLorServiceEntry = settings.almeLorServiceEntry;
			baseCachePath = settings.baseCachePath;
			sourceDownloadPath = settings.sourceDownloadPath;
			userAgent = settings.userAgent;
			sourceImageRotationType = settings.sourceImageRotationType;
			displayImageQuality = settings.displayImageQuality;
			displayImageSize = settings.displayImageSize;
			allowedMetadataCategories = settings.allowedMetadataCategories;
			excludedMetadataTags = settings.excludedMetadataTags;
			webProxyAddress = settings.webProxyAddress;
			webProxyMode = settings.webProxyMode;
			webProxyPassword = settings.webProxyPassword;
			webProxyUserName = settings.webProxyUserName;
			cacheLimit = settings.cacheLimit;
			flags = settings.flags;
			maximumDisplayFolderPathLength = settings.maximumDisplayFolderPathLength;
			p2pTransfertPriority = settings.p2pTransfertPriority;
			p2pUseProxyOnlyIfNeeded = settings.p2pUseProxyOnlyIfNeeded;
			p2pProxyAddress = settings.p2pProxyAddress;
			p2pProxyMode = settings.p2pProxyMode;
			p2pProxyUserName = settings.p2pProxyUserName;
			p2pProxyPassword = settings.p2pProxyPassword;
			p2pListenerQueueSize = settings.p2pListenerQueueSize;
			p2pDownloadLimit = settings.p2pDownloadLimit;
			p2pUploadLimit = settings.p2pUploadLimit;
			p2pListenPort = settings.p2pListenPort;
			p2pExternalPort = settings.p2pExternalPort;
			useNatTraversal = settings.useNatTraversal;
			p2pDefaultListenPort = settings.p2pDefaultListenPort;
			p2pDefaultExternalPort = settings.p2pDefaultExternalPort;
			applicationDescription = settings.applicationDescription;
			p2pAnonymousServant = settings.p2pAnonymousServant;
			convertDatabase = settings.convertDatabase;
		}

		public string ApplicationName
		{
			get
			{
				return( applicationName );
			}
			set
			{
				applicationName = value;
			}
		}
		
		public string UserAgent
		{
			get
			{
				return( userAgent );
			}
			set
			{
				userAgent = value;
			}
		}
		/// <summary>
		/// The host name of the server.
		/// </summary>
		public string ServerAddress
		{
			get
			{
				return serverAddress;
			}
			set
			{
				serverAddress = value;
			}
		}

		public SettingsFlags Flags
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
			}
		}

		/// <summary>
		/// The name of the listening service.
		/// </summary>
		public string ServiceName
		{
			get
			{
				return serviceName;
			}
			set
			{
				serviceName = value;
			}
		}

		public string AccountServiceEntry
		{
			get
			{
				return accountServiceEntry;
			}
			set
			{
				accountServiceEntry = value;
			}
		}
		
		public string AlmeLorServiceEntry
		{
			get
			{
				return almeLorServiceEntry;
			}
			set
			{
				almeLorServiceEntry = value;
			}
		}

		public string BaseCachePath
		{
			get
			{
				return( baseCachePath );
			}
			set
			{
				// Trailing separators are trimmed, so "C:\Cache\" is stored as "C:\Cache" and
				// compares equal to it in Equals; a separator-only value becomes empty, and null
				// throws NullReferenceException.
				baseCachePath = value.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );
			}
		}

		public string SourceDownloadPath
		{
			get
			{
				return( sourceDownloadPath );
			}
			set
			{
				// Trimmed the same way as BaseCachePath.
				sourceDownloadPath = value.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );
			}
		}

		public int DisplayImageQuality
		{
			get
			{
				return displayImageQuality;
			}
			set
			{
				displayImageQuality = value;
			}
		}

		public Size DisplayImageSize
		{
			get
			{
				return displayImageSize;
			}
			set
			{
				displayImageSize = value;
			}
		}

		public SourceImageRotationType SourceImageRotationType
		{
			get
			{
				return sourceImageRotationType;
			}
			set
			{
				sourceImageRotationType = value;
			}
		}

		public int DisplayImageMeanWeight
		{
			get
			{
				// Pixel count times quality as a percentage, divided by 4. Example: 640 by 480 at
				// quality 75 gives 640 * 480 * 75 / 400 = 57600. Integer division drops any
				// remainder, and a zero width, height or quality gives 0.
				return (displayImageSize.Height * displayImageSize.Width * displayImageQuality) / (100 * 4);
			}
		}

		/// <summary>
		/// The collection of property categories to be preserved when an image is recompressed.
		/// </summary>
		public IfdPropertyCategoryCollection AllowedMetadataCategories
		{
			get
			{
				return allowedMetadataCategories;
			}
			set
			{
				allowedMetadataCategories = value;
			}
		}
		/// <summary>
		/// A collection of property tags which will not be preserved even if their category is allowed.
		/// </summary>
		public IfdPropertyTagCollection ExcludedMetadataTags
		{
			get
			{
				return excludedMetadataTags;
			}
			set
			{
				excludedMetadataTags = value;
			}
		}

		public string WebProxyAddress
		{
			get
			{
				return webProxyAddress;
			}
			set
			{
				webProxyAddress = value;
			}
		}

		public WebProxyMode WebProxyMode
		{
			get
			{
				return webProxyMode;
			}
			set
			{
				webProxyMode = value;
			}
		}

		public string WebProxyPassword
		{
			get
			{
				return webProxyPassword;
			}
			set
			{
				webProxyPassword = value;
			}
		}

		public string WebProxyUserName
		{
			get
			{
				return webProxyUserName;
			}
			set
			{
				webProxyUserName = value;
			}
		}

		public int CacheLimit
		{
			get
			{
				return cacheLimit;
			}
			set
			{
				cacheLimit = value;
			}
		}

		/// <summary>
		/// Backed by the P2P transfer priority field and compared under P2POther.
		/// </summary>
		public ThreadPriority TransfertPriority
		{
			get
			{
				return p2pTransfertPriority;
			}
			set
			{
				p2pTransfertPriority = value;
			}
		}

		/// <summary>
		/// Compared under P2PImportant and passed on by GetP2PSettings.
		/// </summary>
		public bool UseP2PProxyOnlyIfNeeded
		{
			get
			{
				return p2pUseProxyOnlyIfNeeded;
			}
			set
			{
				p2pUseProxyOnlyIfNeeded = value;
			}
		}

		/// <summary>
		/// Backed by the P2P external port, which Equals checks under both DataImportant and
		/// P2PImportant, so a change fails either check.
		/// </summary>
		public int ExternalPort
		{
			get
			{
				return p2pExternalPort;
			}
			set
			{
				p2pExternalPort = value;
			}
		}

		/// <summary>
		/// Backed by the P2P listen port, checked under both DataImportant and P2PImportant like
		/// ExternalPort.
		/// </summary>
		public int ListenPort
		{
			get
			{
				return p2pListenPort;
			}
			set
			{
				p2pListenPort = value;
			}
		}

		public P2PProxyMode P2PProxyMode
		{
			get
			{
				return p2pProxyMode;
			}
			set
			{
				p2pProxyMode = value;
			}
		}

		public string P2PProxyAddress
		{
			get
			{
				return p2pProxyAddress;
			}
			set
			{
				p2pProxyAddress = value;
			}
		}

		public string P2PProxyUserName
		{
			get
			{
				return p2pProxyUserName;
			}
			set
			{
				p2pProxyUserName = value;
			}
		}

		public string P2PProxyPassword
		{
			get
			{
				return p2pProxyPassword;
			}
			set
			{
				p2pProxyPassword = value;
			}
		}

		public int ListenerQueueSize
		{
			get
			{
				return p2pListenerQueueSize;
			}
			set
			{
				p2pListenerQueueSize = value;
			}
		}

		/// <summary>
		/// Download and upload limits are compared only under P2POther.
		/// </summary>
		public int DownloadLimit
		{
			get
			{
				return p2pDownloadLimit;
			}
			set
			{
				p2pDownloadLimit = value;
			}
		}

		public int UploadLimit
		{
			get
			{
				return p2pUploadLimit;
			}
			set
			{
				p2pUploadLimit = value;
			}
		}

		public bool UseNatTraversal
		{
			get
			{
				return useNatTraversal;
			}
			set
			{
				useNatTraversal = value;
			}
		}

		public int DefaultListenPort
		{
			get
			{
				return p2pDefaultListenPort;
			}
			set
			{
				p2pDefaultListenPort = value;
			}
		}

		public int DefaultExternalPort
		{
			get
			{
				return p2pDefaultExternalPort;
			}
			set
			{
				p2pDefaultExternalPort = value;
			}
		}

		public string ApplicationDescription
		{
			get
			{
				return applicationDescription;
			}
			set
			{
				applicationDescription = value;
			}
		}

		public bool AnonymousServant
		{
			get
			{
				return p2pAnonymousServant;
			}
			set
			{
				p2pAnonymousServant = value;
			}
		}

		public int MaximumDisplayFolderPathLength
		{
			get
			{
				return( maximumDisplayFolderPathLength );
			}
		}

		public bool ConvertDatabase
		{
			get
			{
				return convertDatabase;
			}
			set
			{
				convertDatabase = value;
			}
		}

		/// <summary>
		/// Returns false as soon as any field in a selected group differs; groups whose flag is
		/// absent are skipped, so with no flag set the result is true. Strings compare by value and
		/// DisplayImageSize by width and height. Example: two instances differing only in
		/// UploadLimit are equal under DataImportant but not under P2POther. A null otherSettings
		/// throws NullReferenceException once any group is selected.
		/// </summary>
		public bool Equals( Settings otherSettings, SettingsCriteria comparisonCriteria )
		{
			if ( (comparisonCriteria & SettingsCriteria.DataImportant) != 0 )
			{
				// DataImportant covers server and service entries, both paths, the P2P ports and
				// the web proxy settings, passwords included.
				if ( (this.serverAddress != otherSettings.serverAddress) ||
					(this.serviceName != otherSettings.serviceName) ||
					(this.accountServiceEntry != otherSettings.accountServiceEntry) ||
					(this.almeLorServiceEntry != otherSettings.almeLorServiceEntry) ||
					(this.baseCachePath != otherSettings.baseCachePath) ||
					(this.sourceDownloadPath != otherSettings.sourceDownloadPath) ||
					(this.p2pListenPort != otherSettings.p2pListenPort) ||
					(this.p2pExternalPort != otherSettings.p2pExternalPort) ||
					(this.webProxyAddress != otherSettings.webProxyAddress) ||
					(this.webProxyMode != otherSettings.webProxyMode) ||
					(this.webProxyPassword != otherSettings.webProxyPassword) ||
					(this.webProxyUserName != otherSettings.webProxyUserName) )
				{
					return false;
				}
			}

			// DataOther covers application identity, image handling, flags, metadata collections
			// and the cache limit.
			if ( (comparisonCriteria & SettingsCriteria.DataOther) != 0 )
			{
				if ( (this.applicationName != otherSettings.applicationName) ||
					(this.applicationDescription != otherSettings.applicationDescription) ||
					(this.sourceImageRotationType != otherSettings.sourceImageRotationType) ||
					(this.userAgent != otherSettings.userAgent) ||
					(this.flags != otherSettings.flags) ||
					(this.displayImageQuality != otherSettings.displayImageQuality) ||
					(this.displayImageSize != otherSettings.displayImageSize) ||
					((object)this.allowedMetadataCategories != (object)otherSettings.allowedMetadataCategories) ||
					((object)this.excludedMetadataTags != (object)otherSettings.excludedMetadataTags) ||
					(this.cacheLimit != otherSettings.cacheLimit) )
				{
					return false;
				}
			}

			// P2PImportant covers ports, NAT traversal, the P2P proxy, the proxy-only-if-needed
			// switch and the listener queue size.
			if ( (comparisonCriteria & SettingsCriteria.P2PImportant) != 0 )
			{
				if ( (this.p2pUseProxyOnlyIfNeeded != otherSettings.p2pUseProxyOnlyIfNeeded) ||
					(this.p2pListenPort != otherSettings.p2pListenPort) ||
					(this.p2pDefaultListenPort != otherSettings.p2pDefaultListenPort) ||
					(this.p2pExternalPort != otherSettings.p2pExternalPort) ||
					(this.p2pDefaultExternalPort != otherSettings.p2pDefaultExternalPort) ||
					(this.useNatTraversal != otherSettings.useNatTraversal) ||
					(this.p2pProxyAddress != otherSettings.p2pProxyAddress) ||
					(this.p2pProxyMode != otherSettings.p2pProxyMode) ||
					(this.p2pProxyUserName != otherSettings.p2pProxyUserName) ||
					(this.p2pProxyPassword != otherSettings.p2pProxyPassword) ||
					(this.p2pListenerQueueSize != otherSettings.p2pListenerQueueSize) )
				{
					return false;
				}
			}

			// P2POther covers transfer priority, the two bandwidth limits and the
			// anonymous-servant switch.
			if ( (comparisonCriteria & SettingsCriteria.P2POther) != 0 )
			{
				if ( (this.p2pTransfertPriority != otherSettings.p2pTransfertPriority) ||
					(this.p2pDownloadLimit != otherSettings.p2pDownloadLimit) ||
					(this.p2pUploadLimit != otherSettings.p2pUploadLimit) ||
					(this.p2pAnonymousServant != otherSettings.p2pAnonymousServant) )
				{
					return false;
				}
			}

			return true;
		}

		public override bool Equals( object obj )
		{
			// The cast makes any argument that is neither a Settings nor null throw
			// InvalidCastException; null returns false.
			Settings otherSettings = (Settings)obj;
			if ( otherSettings == null )
				return false;

			return Equals( otherSettings, SettingsCriteria.All );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		#region Internal methods
		/// <summary>
		/// Copies the P2P-related fields and the application name and description into a new
		/// P2PSettings; the P2P proxy fields and convertDatabase are not copied. It needs
		/// Data.Context.Current and its ServiceController to be set, since the server host and port
		/// come from there.
		/// </summary>
		internal P2P.P2PSettings GetP2PSettings()
		{
			P2P.P2PSettings p2pSettings = new P2P.P2PSettings();

			p2pSettings.ApplicationName = applicationName;
			p2pSettings.ApplicationDescription = applicationDescription;
			p2pSettings.TransfertPriority = p2pTransfertPriority;
			p2pSettings.UseP2PProxyOnlyIfNeeded = p2pUseProxyOnlyIfNeeded;
			p2pSettings.ExternalPort = p2pExternalPort;
			p2pSettings.DefaultExternalPort = p2pDefaultExternalPort;
			p2pSettings.ListenPort = p2pListenPort;
			p2pSettings.DefaultListenPort = p2pDefaultListenPort;
			p2pSettings.UseNatTraversal = useNatTraversal;
			p2pSettings.ListenerQueueSize = p2pListenerQueueSize;
			p2pSettings.DownloadLimit = p2pDownloadLimit;
			p2pSettings.UploadLimit = p2pUploadLimit;

			Data.WebServices.ServerConfiguration serverConfiguration = Data.Context.Current.ServiceController.ServerConfiguration;
			// Keeps only the host, before the first '/' or ':'. For example "host.example:8080/app"
			// gives "host.example".
			p2pSettings.ServerName = serverConfiguration.ServiceAddress.Split( '/', ':' )[ 0 ];
			// The port comes from the server configuration, not from ServerAddress.
			p2pSettings.ServerPort = serverConfiguration.Port;

			p2pSettings.AnonymousServant = p2pAnonymousServant;

			return p2pSettings;
		}

		#endregion
	}
}
