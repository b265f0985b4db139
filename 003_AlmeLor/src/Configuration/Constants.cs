/*
 * Holds the application's fixed names, file names, ports, web addresses and resource images, and
 * builds the paths to its settings, caches and storage folders. The static constructor fills the
 * read-only fields once, in an order where later values use earlier ones. The storage folder and
 * listener ports load lazily. The first read of UserStorageFolder, DefaultInternalPort or
 * DefaultExternalPort that finds its field empty or zero calls LoadApplicationSettings, which sets
 * all three from system folders and the settings.xml beside the executable. GetPath maps each
 * SpecialPath value to a path under the local application data folder, a per-user subfolder of it,
 * the storage folder or the install folder.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Web;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;
using Gardatra.IO;
using AlmeLor.PhotoSharing.Data;
using Resources = AlmeLor.Client.Resources.SharedResources;
using System.Windows.Forms;

namespace AlmeLor.Configuration
{
	internal class Constants
	{
		public const string ApplicationName					= "AlmeLor";
		public static readonly string ApplicationDisplayName;
		public static readonly string ApplicationDescription;
		public static readonly Version Version;

		// Directory and file configuration and access
		private static
		string userStorageFolder;

		private const string DefaultWatermarkFileName		= "watermark.png";
		private const string DefaultBackupFolderName		= "AlmeLor - Backups";

		public static readonly string DefaultWatermarkFilePath;
		public static readonly int AuthorFolderIconIndex;
		public static readonly int UserFolderIconIndex;
		public static readonly int SourceFolderIconIndex;
		public static readonly int DisplayFolderIconIndex;
		public const string CacheFolder						= "Cache";
		private const string DownloadsFolder				= "AlmeLor - Downloads";
		public static readonly string[] IgnoreFileList;
		public static readonly string[] RequiredNatServices;
		public static readonly string UserAgent;
		public static readonly TimeSpan ServerInformationMinInterval;
		public const string P2PProofServer					= "www.almelor.example";
		public const int P2PProofPort						= 3737;
		public const string DefaultServer					= "service.almelor.example";
		public const string DefaultServiceName				= "";
		public const string AccountServiceEntry				= "account3.asmx";
		public const string AlmeLorServiceEntry			= "almelor3.asmx";
		public const int DefaultFixedPort					= 3737;
		/// <summary>
		/// Zero means not yet loaded. LoadApplicationSettings sets both ports, first to
		/// DefaultFixedPort and then to any value found in the settings file.
		/// </summary>
		private static
		int internalPort;
		private static
		int externalPort;
		private const string WebSiteRoot					= "www.almelor.example";
		public const int DisplayNameMaxSize					= 32;
		public const int DisplayJpegQuality					= 80;
		public const int MaxImageVerbLength					= 15;
		public const string DefaultImageVerb				= "open";
		public const int UpdateStatusInterval				= 2000;
		public const int InstanceWaitReady					= 2000;
		public const int SmallHeaderSize					= 32;
		public const int MediumHeaderSize					= 48;
		public const int LargeHeaderSize					= 96;

		// Common configuration files
		private const string CommonSettingsFile				= "settings.xml";
		private const string SettingsFile					= "settings.xml";
		private const string BinaryUniqueNameCache			= "Filenames.dat";
		private const string BinaryStateCache				= "State.dat";
		private const string DownloadsFile					= "Downloads.xml";
		private const string UniqueNameCache				= "Filenames.xml";
		private const string StateCache						= "State.xml";
		private const string DatabaseFileName				= "AlmeLor.odb";
		private const string BadPixelsFileName				= "BadPixels.txt";
		private const string PadUrl							= @"http://www.almelor.example/almelor_pad.xml";

		// Web site addresses
		public static readonly Uri WebSiteUrl;
		public static readonly Uri ForumUrl;
		public static readonly Uri BlogUrl;
		public static readonly Uri PrivacyUrl;
		public static readonly Uri DownloadsUrl;
		public static readonly Uri ServerInformationUrl;
		public static readonly Uri BugReportUrl;
		public static readonly Uri HelpUrl;
		private static readonly Uri CameraInformationUrl;
		public static readonly Uri OnlineProfileUrl;

		public static readonly Size DisplayJpegSize;
		public static readonly Image DefaultThumbnail;
		public static readonly Icon Win2kIcon;

		static private readonly string ApplicationPath;

		private Constants()
		{}

		static Constants()
		{
			ApplicationDisplayName		= ApplicationName;
			// Version must be set before ApplicationDescription and UserAgent, which both format
			// it.
			Version						= LoadVersion();
			ApplicationDescription		= ApplicationName + " " + Version.ToString();
			ApplicationPath				= Path.GetDirectoryName(Application.ExecutablePath);
			// The field has no initializer, so it is set to empty here. Otherwise
			// UserStorageFolder would read Length on null and throw.
			userStorageFolder			= string.Empty;
			DefaultWatermarkFilePath	= Path.Combine(ApplicationSettingsFolder,DefaultWatermarkFileName);
			// All four indices get the same value from GetIconIndex.
			AuthorFolderIconIndex		= GetIconIndex();
			UserFolderIconIndex			= GetIconIndex();
			SourceFolderIconIndex		= GetIconIndex();
			DisplayFolderIconIndex		= GetIconIndex();
			RequiredNatServices			= new string[] { "SSDPSRV", "upnphost" };
			UserAgent					= ApplicationName + "/" + Version.ToString();
			ServerInformationMinInterval = TimeSpan.FromMinutes(30);
			WebSiteUrl					= new Uri("http://" + WebSiteRoot + "/");
			// Each relative address resolves against WebSiteUrl. Its trailing slash makes the
			// relative parts append to the root instead of replacing a last segment.
			ForumUrl					= new Uri(WebSiteUrl,"forum/");
			BlogUrl						= new Uri(WebSiteUrl,"blog/");
			PrivacyUrl					= new Uri(WebSiteUrl,"privacy.htm");
			DownloadsUrl				= new Uri(WebSiteUrl,"downloads/");
			ServerInformationUrl		= new Uri(WebSiteUrl,"info");
			BugReportUrl				= new Uri(WebSiteUrl,"bugreport.aspx");
			HelpUrl						= new Uri(WebSiteUrl,"help/");
			CameraInformationUrl		= WebSiteUrl;
			OnlineProfileUrl			= new Uri(WebSiteUrl,"profile.aspx");
			DisplayJpegSize				= new Size(800,600);
			// Both resource loaders return null on failure, so these two fields may be null.
			DefaultThumbnail			= LoadDefaultThumbnail();
			Win2kIcon					= LoadWin2kIcon();
		}

		static private int GetIconIndex()
		{
			// For example, OS version 6.1 gives 1 and version 5.0 gives 2.
			return (Environment.OSVersion.Version >= new Version(5,1)) ? 1 : 2;
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for any value not listed. Paths built on
		/// UserApplicationSettingsFolder need a current session, and storage paths may trigger
		/// LoadApplicationSettings.
		/// </summary>
		public static string GetPath(SpecialPath specialPath)
		{
			switch( specialPath )
			{
			case SpecialPath.LocalApplicationSettings:	return Constants.ApplicationSettingsFolder;
			case SpecialPath.LocalApplicationSettingsFile:
				return Path.Combine(Constants.ApplicationSettingsFolder,CommonSettingsFile);
			case SpecialPath.UserApplicationSettings:	return Constants.UserApplicationSettingsFolder;
			case SpecialPath.UniqueNameCache:
				return Path.Combine(Constants.ApplicationSettingsFolder,Constants.UniqueNameCache);
			case SpecialPath.BinaryUniqueNameCache:
				return Path.Combine(Constants.ApplicationSettingsFolder,Constants.BinaryUniqueNameCache);
			case SpecialPath.StateCache:
				return Path.Combine(Constants.UserApplicationSettingsFolder,Constants.StateCache);
			case SpecialPath.BinaryStateCache:
				return Path.Combine(Constants.UserApplicationSettingsFolder,Constants.BinaryStateCache);
			case SpecialPath.DownloadsFile:
				return Path.Combine(Constants.UserApplicationSettingsFolder,Constants.DownloadsFile);
			case SpecialPath.SourceDownloadFolder:
				return Path.Combine(Constants.UserStorageFolder,Constants.DownloadsFolder);
			case SpecialPath.UserStorageFolder:			return Constants.UserStorageFolder;
			// Same value as ApplicationPath, computed again on each call.
			case SpecialPath.InstallFolder:				return Path.GetDirectoryName(Application.ExecutablePath);
			default: throw new ArgumentOutOfRangeException("specialPath");
			}
		}

		public static string DefaultBackupPath
		{
			get
			{
				// Backups default to a named folder inside the user's Personal folder.
				return Path.Combine(Folder.GetFolderPath(SpecialFolder.Personal),Constants.DefaultBackupFolderName);
			}
		}

		public static int DefaultInternalPort
		{
			get
			{
				// Zero means settings are not loaded yet. A port loaded as zero would make every
				// read load settings again.
				if( Constants.internalPort == 0 )
					LoadApplicationSettings();
				return Constants.internalPort;
			}
		}

		public static int DefaultExternalPort
		{
			get
			{
				if( Constants.externalPort == 0 )
					LoadApplicationSettings();
				return Constants.externalPort;
			}
		}

		public static bool IsDefaultDynamicPort
		{
			get
			{
				// True only when both ports equal DefaultFixedPort. For example, with no port
				// attributes in settings both stay 3737 and this returns true.
				return Constants.DefaultInternalPort == Constants.DefaultFixedPort && Constants.DefaultExternalPort == Constants.DefaultFixedPort;
			}
		}

		/// <summary>
		/// Builds a camera page address relative to CameraInformationUrl from the region and
		/// culture codes. A known camera id is sent as 32 hex digits through the N format.
		/// Otherwise the manufacturer and model are URL-encoded, so "Acme Co" becomes Acme+Co. All
		/// five arguments are always passed, and string.Format ignores those a template does not
		/// use.
		/// </summary>
		public static Uri GetCameraInformationUrl(Camera camera, RegionInfo region, CultureInfo culture)
		{
			string query;
			if( camera == null )
			{
				query = "cameras/camerapage.aspx?country={0}&lang={1}";
				return new Uri(Constants.CameraInformationUrl,string.Format(CultureInfo.InvariantCulture,query,region.TwoLetterISORegionName,culture.Name));
			}
			else
			{
				if( camera.CameraId != System.Guid.Empty )
					query = "cameras/camerapage.aspx?country={0}&lang={1}&camera={2:N}";
				else
					query = "cameras/camerapage.aspx?country={0}&lang={1}&manufacturer={3}&model={4}";
				return new Uri(Constants.CameraInformationUrl,string.Format(CultureInfo.InvariantCulture,query,region.TwoLetterISORegionName,culture.Name,camera.CameraId,HttpUtility.UrlEncode(camera.Manufacturer),HttpUtility.UrlEncode(camera.Model)));
			}
		}

		public static Uri GetWebIndicatorUrl(int userId)
		{
			// The lang value comes from Application.CurrentCulture at call time, so the same user
			// id gives different addresses under different cultures.
			return new Uri(string.Format(CultureInfo.InvariantCulture,"http://{0}/web-tools.asp?user={1}&lang={2}",Constants.WebSiteRoot,userId,Application.CurrentCulture.Name));
		}

		public static IfdPropertyCategoryCollection AllowedMetadataCategories
		{
			get
			{
				// Each read returns a new collection, so callers may change it without affecting
				// later reads.
				IfdPropertyCategoryCollection categories = new IfdPropertyCategoryCollection();
				categories.Add(IfdPropertyCategory.Primary);
				categories.Add(IfdPropertyCategory.GpsInfo);
				categories.Add(IfdPropertyCategory.Exif);
				return categories;
			}
		}

		public static IfdPropertyTagCollection ExcludedMetadataTags
		{
			get
			{
				// Also rebuilt on each read; the JPEG maker note is the only excluded tag.
				IfdPropertyTagCollection tags = new IfdPropertyTagCollection();
				tags.Add((IfdPropertyTag)Gardatra.Drawing.Jpeg.JpegIfdPropertyTag.TagMakerNote);
				return tags;
			}
		}

		static private Version LoadVersion()
		{
			try
			{
				// GetEntryAssembly can return null, for example when called from unmanaged code.
				// The catch then yields version 0.0, and the description becomes "AlmeLor 0.0".
				return Assembly.GetEntryAssembly().GetName().Version;
			}
			catch
			{
				return new Version();
			}
		}

		static private Image LoadDefaultThumbnail()
		{
			try
			{
				// Resource names are the namespace of SharedResources followed by the file name.
				string prefix				= typeof(Resources).Namespace + ".";
				Assembly assembly			= Assembly.GetExecutingAssembly();
				using( Stream stream = assembly.GetManifestResourceStream(prefix+"default_thumbnail.wmf") )
				{
					// The image is read from the stream StreamUtility.Clone returns, not from the
					// resource stream that the using block disposes. An image built from a stream
					// needs that stream open for as long as the image lives.
					return Bitmap.FromStream(StreamUtility.Clone(stream));
				}
			}
			catch
			{
			}
			// Any failure while loading gives null.
			return null;
		}

		static private Icon LoadWin2kIcon()
		{
			try
			{
				string prefix				= typeof(Resources).Namespace + ".";
				Assembly assembly			= Assembly.GetExecutingAssembly();
				using( Stream stream = assembly.GetManifestResourceStream(prefix+"win2k_icon.ico") )
				{
					return new Icon(stream);
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Sets the storage folder and both ports to defaults first, then overrides them from
		/// settings.xml in the install folder. This is not the application data folder that GetPath
		/// pairs with the same file name. Each group is read in its own try block, so a bad value
		/// keeps its default while the others still load.
		/// </summary>
		static private void LoadApplicationSettings()
		{
			string path				= Constants.ApplicationPath;
			path					= Path.Combine(path,CommonSettingsFile);
			try
			{
				// The default storage folder is My Pictures. It falls back to a My Pictures folder
				// under Personal, then to empty.
				Constants.userStorageFolder	= Folder.GetFolderPath(SpecialFolder.MyPictures);
			}
			catch
			{
				try
				{
					Constants.userStorageFolder	= Path.Combine(Folder.GetFolderPath(SpecialFolder.Personal),"My Pictures");
				}
				catch
				{
					Constants.userStorageFolder	= string.Empty;
				}
			}
			Constants.internalPort			= DefaultFixedPort;
			Constants.externalPort			= DefaultFixedPort;

			if( Gardatra.IO.File.Exists(path) )
			{
				try
				{
					System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
					// Any DTD is skipped and no resolver is set, so parsing loads no external
					// resources.
					readerSettings.DtdProcessing	= System.Xml.DtdProcessing.Ignore;
					readerSettings.XmlResolver		= null;
					System.Xml.XPath.XPathDocument document;
					using( System.Xml.XmlReader reader = System.Xml.XmlReader.Create(path,readerSettings) )
						document = new System.Xml.XPath.XPathDocument(reader);
					System.Xml.XPath.XPathNavigator root = document.CreateNavigator();

					try
					{
						// A special folder id wins over a custom folder. A custom folder is used
						// only if its path is rooted, so a relative path keeps the default.
						string id			= SelectValue(root,"/settings/storage/special/@id");
						string custom		= SelectValue(root,"/settings/storage/custom/@folder");
						if( id != null )
						{
							string subFolder		= SelectValue(root,"/settings/storage/special/@subfolder");
							// The id attribute is an integer cast to SpecialFolder. A non-numeric
							// value throws and is caught, keeping the default folder.
							string folder			= Folder.GetFolderPath((SpecialFolder)System.Xml.XmlConvert.ToInt32(id));
							if( subFolder != null )
								Constants.userStorageFolder = Path.Combine(folder,subFolder);
							else
								Constants.userStorageFolder = folder;
						}
						else if( custom != null )
						{
							string folder		= custom;
							if( Path.IsPathRooted(folder) )
								Constants.userStorageFolder = folder;
						}
					}
					catch
					{
					}

					try
					{
						// Ports are parsed in invariant culture. For example, port="4000" sets the
						// internal port to 4000, while the external port stays 3737 unless its own
						// attribute is present.
						string port				= SelectValue(root,"/settings/network/listener/@port");
						if( port != null )
							Constants.internalPort = int.Parse(port,CultureInfo.InvariantCulture);
					}
					catch
					{
					}

					try
					{
						string port				= SelectValue(root,"/settings/network/listener/@external");
						if( port != null )
							Constants.externalPort = int.Parse(port,CultureInfo.InvariantCulture);
					}
					catch
					{
					}
				}
				catch
				{
				}
			}
		}

		static private string SelectValue(System.Xml.XPath.XPathNavigator navigator, string path)
		{
			// Returns the value of the first node matching the XPath, or null when none match,
			// which callers treat as absent.
			System.Xml.XPath.XPathNodeIterator iter	= navigator.Select(path);
			if( iter.MoveNext() )
				return iter.Current.Value;
			return null;
		}

		static private string UserStorageFolder
		{
			get
			{
				// If every folder lookup failed, the folder stays empty after loading, and each
				// later read loads settings again.
				if( Constants.userStorageFolder.Length == 0 )
					Constants.LoadApplicationSettings();
				return Constants.userStorageFolder;
			}
		}

		static private string UserApplicationSettingsFolder
		{
			get
			{
				// A per-user folder named after the current session user's id. Reading it needs
				// Context.Current to have a session with a contact list user.
				Context context			= Context.Current;
				return System.IO.Path.Combine(ApplicationSettingsFolder,context.Session.ContactList.User.UserId.ToString());
			}
		}

		static private string ApplicationSettingsFolder
		{
			get
			{
				// The local application data folder plus ApplicationName. The watermark, database,
				// bad pixel list and file name caches live here.
				return System.IO.Path.Combine(Folder.GetFolderPath(SpecialFolder.LocalApplicationData),Constants.ApplicationName);
			}
		}

		public static Uri PadUri
		{
			get
			{
				// A new Uri is built on each read.
				return new Uri(PadUrl);
			}
		}

		public static string DatabaseFilePath
		{
			get
			{
				return System.IO.Path.Combine(Constants.ApplicationSettingsFolder,DatabaseFileName);
			}
		}

		public static string RawBadPixelsFilePath
		{
			get
			{
				return Path.Combine(Constants.ApplicationSettingsFolder,Constants.BadPixelsFileName);
			}
		}
	}
}
