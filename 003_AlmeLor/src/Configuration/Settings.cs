/*
 * Keeps the application's user settings in one shared instance backed by an XML settings file.
 * Simple values are read and written through string keys declared here. Defaults come from
 * RegisterDefaultValues, and ConvertDeprecatedSettings rewrites older keys and layouts; both
 * override hooks of the UserSettings base. Blog accounts, image verbs and tree view states are not
 * key/value entries: they are edited directly as XML under /settings/blogs, /settings/verbs and
 * /settings/views through BaseDocument. GetDataSettings copies the stored values into a new
 * PhotoSharing settings object for the data layer.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Xml;

using Gardatra.Configuration;
using Gardatra.IO;
using Gardatra.Net.Blogs;
using Gardatra.Security.Cryptography;

using AlmeLor.Client.Controls;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Configuration
{
	/// <summary>
	/// The constructor is private, so Handler is the only way to get an instance. The key/value
	/// accessors and the XML-editing methods below work on the same loaded document, which is their
	/// only shared state.
	/// </summary>
	public class Settings : UserSettings
	{
		/// <summary>
		/// The visibility of each alert is stored under the enum member's name through GetAlert and
		/// SetAlert. For None through GoOnline, the numeric value equals the alert's position in
		/// the array that ConvertDeprecatedSettings uses to move number-keyed alerts onto names.
		/// Maintenance and Quota are not in that array.
		/// </summary>
		public enum Alert
		{
			None = 0,
			Quit = 1,
			Minimize = 2,
			SourceRequest = 3,
			MissingPermissions = 4,
			AcceptRequest = 5,
			Firewalled = 6,
			CannotRotate = 7,
			TemporaryFile = 8,
			ReplaceFile = 9,
			ThumbnailNotLoaded = 10,
			LanguageChange = 11,
			LogonElsewhere = 12,
			WebServiceLocked = 13,
			PeerToPeerLocked = 14,
			CopyToClipboard = 15,
			GoOnline = 16,
			Maintenance = 17,
			Quota = 18
		}

		/// <summary>
		/// Backing field for Handler. It is null until the first access, and null again after
		/// CloseHandler.
		/// </summary>
		private static Settings settings;
		/// <summary>
		/// Creates the instance on the first read and calls Initialize before returning it, so
		/// callers get a loaded object. Later reads return that same instance until CloseHandler
		/// clears it.
		/// </summary>
		public static Settings Handler
		{
			get
			{
				if (settings==null)
				{
					settings = new Settings();
					settings.Initialize();
				}

				return settings;
			}
		}

		/// <summary>
		/// Drops the shared instance, so the next Handler read builds a new one and initializes it
		/// from the file. No save call is made here.
		/// </summary>
		internal static void CloseHandler()
		{
			settings = null;
		}

		/// <summary>
		/// Public keys for the base accessors (the indexer, GetBoolValue, GetInt32Value and
		/// similar). Most of them get a default in RegisterDefaultValues.
		/// </summary>
		public const string CurrentAccountId = "CurrentAccountId";
		public const string ServerAddress = "ServerAddress";
		public const string ServiceName = "ServiceName";
		public const string ListenPort = "ListenPort";
		public const string ExternalPort = "ExternalPort";
		public const string IsBehindNat = "IsBehindNat";
		public const string AutoConfigureNat = "AutoConfigureNat";
		public const string NetworkThreadsPriority = "NetworkThreadsPriority";
		public const string MaxDownloadBandwidth = "MaxDownloadBandwidth";
		public const string MaxUploadBandwidth = "MaxUploadBandwidth";

		/// <summary>
		/// Web proxy keys. ProxyPassword is written with SetEncryptedValue during migration and
		/// read with GetEncryptedValue in GetDataSettings, never through the plain indexer.
		/// </summary>
		public const string ProxyMode = "ProxyMode";
		public const string ProxyAddress = "ProxyAddress";
		public const string ProxyUserName = "ProxyUserName";
		public const string ProxyPassword = "ProxyPassword";

		/// <summary>
		/// Peer-to-peer proxy keys. These are the targets that the Socks* entries are moved to in
		/// ConvertDeprecatedSettings.
		/// </summary>
		public const string P2PProxyOnlyIfNeeded = "P2PProxyOnlyIfNeeded";
		public const string P2PProxyMode = "P2PProxyMode";
		public const string P2PProxyAddress = "P2PProxyAddress";
		public const string P2PProxyUserName = "P2PProxyUserName";
		public const string P2PProxyPassword = "P2PProxyPassword";

		/// <summary>
		/// ConvertDeprecatedSettings fills WorkOffline from the inverse of a stored AutoLogon.
		/// </summary>
		public const string WorkOffline = "WorkOffline";
		public const string ConnectIfNeeded = "ConnectIfNeeded";

		public const string KeepSubmissionEndDate = "KeepSubmissionEndDate";
		public const string SourceRotationMode = "SourceRotationMode";
		public const string AutoRotate = "AutoRotate";
		public const string LastSubmissionFolder = "LastSubmissionFolder";
		public const string IncludeSubFolders = "IncludeSubFolders";
		public const string AdvancedSharing = "AdvancedSharing";

		public const string WatermarkEnabled = "WatermarkEnabled";
		public const string WatermarkFile = "WatermarkFile";
		public const string WatermarkFitMode = "WatermarkFitMode";
		public const string WatermarkAlignment = "WatermarkAlignment";

		public const string LicenseEnabled = "LicenseEnabled";
		public const string LicenseNonCommercial = "LicenseNonCommercial";
		public const string LicenseDerivative = "LicenseDerivative";
		public const string LicenseWatermark = "LicenseWatermark";
		public const string LicenseWatermarkAlignment = "LicenseWatermarkAlignment";
		public const string LicenseIncludeEmail = "LicenseIncludeEmail";
		public const string LicenseCopyrightNotice = "LicenseCopyrightNotice";

		public const string PictureDatesCorrect = "PictureDatesCorrect";

		public const string RawGenerateJpeg = "RawGenerateJpeg";
		public const string RawUseJpegIfPresent = "RawUseJpegIfPresent";
		public const string RawWhiteBalance = "RawWhiteBalance";
		public const string RawRedMultiplier = "RawRedMultiplier";
		public const string RawBlueMultiplier = "RawBlueMultiplier";
		public const string RawBrightnessMultiplier = "RawBrightnessMultiplier";
		public const string RawGamma = "RawGamma";
		public const string RawBlackPoint = "RawBlackPoint";
		public const string RawUseNoiseReduction = "RawUseNoiseReduction";
		public const string RawNoiseReductionDomain = "RawNoiseReductionDomain";
		public const string RawNoiseReductionRange = "RawNoiseReductionRange";
		public const string RawClipColors = "RawClipColors";
		public const string RawConvertColors = "RawConvertColors";
		public const string RawInterpolateRggb = "RawInterpolateRggb";
		public const string RawQuality = "RawQuality";
		public const string RawFujiRotate = "RawFujiRotate";
		public const string RawFujiSecondary = "RawFujiSecondary";

		public const string ShowHiddenNodes = "ShowHiddenNodes";
		public const string SortEventsAscending = "SortEventsAscending";
		public const string AutoExpandContacts = "AutoExpandContacts";
		public const string OrganizeByCalendar = "OrganizeByCalendar";
		/// <summary>
		/// The constant's name and its key text differ. The text is what is stored in the file, so
		/// changing the string would stop existing entries from being read.
		/// </summary>
		public const string KeepFlatMonths = "KeepLastMonths";
		public const string ShowContactsStatus = "ShowContactsStatus";

		public const string SlideShowInterval = "SlideShowInterval";
		public const string SlideShowAutostart = "SlideShowAutostart";

		public const string BrowseOnLinks = "BrowseOnLinks";
		public const string BrowseWithSlideshow = "BrowseWithSlideshow";

		public const string DisplayTrayIcon = "DisplayTrayIcon";
		public const string ShowSplashScreen = "ShowSplashScreen";
		public const string StartMinimized = "StartMinimized";

		public const string SplitterPosition = "SplitterPosition";
		public const string HeaderSize = "HeaderSize";
		public const string LastSelectedTree = "LastSelectedTree";
		public const string FolderViewMode = "FolderViewMode";

		public const string TabMode = "TabMode";
		public const string ToolBarMode = "ToolBarMode";
		public const string BrowserToolBarMode = "BrowserToolBarMode";
		public const string BrowserHeaderSize = "BrowserHeaderSize";

		public const string Language = "Language";
		public const string CacheLimit = "CacheLimit";
		public const string ReverseWheelDirection = "ReverseWheelDirection";
		public const string MaximumStretchRatio = "MaximumStretchRatio";
		public const string OptimizeThumbnails = "OptimizeThumbnails";

		public const string NewSubmissionsListSize = "NewSubmissionsListSize";
		public const string NotifyWindowDuration = "NotifyWindowDuration";
		public const string ContactChatIcqStyle = "ContactChatIcqStyle";
		public const string ContactChatDateFormat = "ContactChatDateFormat";
		public const string ShowTipInfo = "ShowTipInfo";

		public const string CheckRequestingContacts = "CheckRequestingContacts";
		public const string CopySourceToClipboard = "CopySourceToClipboard";
		public const string SendSourceByEmail = "SendSourceByEmail";
		public const string ImportContactsTypes = "ImportContactsTypes";
		public const string UseImportedContacts = "UseImportedContacts";
		public const string FirstLoginWizardDone = "FirstLoginWizardDone";
		public const string ContactSecurityAllSubmissions = "ContactSecurityAllSubmissions";
		public const string ContactSecurityAllGroups = "ContactSecurityAllGroups";
		public const string SubmissionSecurityAllEntities = "SubmissionSecurityAllEntities";
		public const string SubmissionSecurityExpandGroups = "SubmissionSecurityExpandGroups";

		public const string BugReport = "BugReport";
		public const string AutoFlushDnsCache = "AutoFlushDnsCache";
		public const string CheckIncompleteEvents = "CheckIncompleteEvents";

		public const string PublicRemotingPort = "PublicRemotingPort";
		public const string AnonymousServant = "AnonymousServant";
		public const string RepairDatabase = "RepairDatabase";

		public const string TraceEnabled = "TraceEnabled";
		public const string TraceConfiguration = "TraceConfiguration";
		public const string TraceService = "TraceService";
		public const string TraceDownload = "TraceDownload";
		public const string TraceUpload = "TraceUpload";
		public const string TraceResource = "TraceResource";
		public const string TraceP2P = "TraceP2P";

		public const string LastBackupFile = "LastBackupFile";
		public const string BackupPath = "BackupPath";
		public const string InstallTemporaryFolder = "InstallTemporaryFolder";

		public const string CheckUpdates = "CheckUpdates";

		/// <summary>
		/// The private keys from here to AutoLogon, ReconnectAttempt and RequestLastSubmissions are
		/// read only by ConvertDeprecatedSettings. That method moves or removes each one under the
		/// conditions it checks.
		/// </summary>
		private const string DefaultJpegVerb = "DefaultJpegVerb";

		private const string UserPassword = "UserPassword";
		private const string ProxyUserPassword = "ProxyUserPassword";
		private const string SocksUserPassword = "SocksUserPassword";

		private const string DoNotShowQuitAlert = "DoNotShowQuitAlert";
		private const string DoNotShowMinimizeAlert = "DoNotShowMinimizeAlert";
		private const string DoNotShowDownloadAlert = "DoNotShowDownloadAlert";
		private const string DoNotShowPermissionsAlert = "DoNotShowPermissionsAlert";

		/// <summary>
		/// These differ from AutoConfigureNat and ContactChatIcqStyle only in letter case. Their
		/// migration can find anything to do only if stored keys are matched case-sensitively.
		/// </summary>
		private const string AutoConfigureNAT = "AutoConfigureNAT";
		private const string ContactChatICQStyle = "ContactChatICQStyle";

		private const string SocksMode = "SocksMode";
		private const string SocksAddress = "SocksAddress";
		private const string SocksUserName = "SocksUserName";
		private const string SocksPassword = "SocksPassword";

		private const string AutoLogon = "AutoLogon";
		private const string ReconnectAttempt = "ReconnectAttempt";
		private const string RequestLastSubmissions = "RequestLastSubmissions";

		/// <summary>
		/// UserName and Password get no registered default in this class.
		/// </summary>
		public const string UserName = "UserName";
		public const string Password = "Password";

		/// <summary>
		/// Being private keeps Handler as the single point of creation. The file location is
		/// resolved through Constants.GetPath.
		/// </summary>
		private Settings()
			: base(Constants.GetPath(SpecialPath.LocalApplicationSettingsFile), true)
		{
		}

		/// <summary>
		/// Registers the value returned for each key when the file has none. Numbers and booleans
		/// go through XmlConvert so they are stored in culture-independent form: for example, true
		/// becomes "true" and 2.5f becomes "2.5".
		/// </summary>
		protected override void RegisterDefaultValues()
		{
			AddDefaultValue(CurrentAccountId, XmlConvert.ToString(Guid.Empty));
			AddDefaultValue(ServerAddress, "service.example");
			AddDefaultValue(ServiceName, string.Empty);

			// GetDataSettings copies this value unchanged into the data settings' CacheLimit.
			AddDefaultValue(CacheLimit, XmlConvert.ToString(25));
			AddDefaultValue(OptimizeThumbnails, XmlConvert.ToString(false));
			AddDefaultValue(SortEventsAscending, XmlConvert.ToString(false));
			AddDefaultValue(AutoExpandContacts, XmlConvert.ToString(true));
			AddDefaultValue(OrganizeByCalendar, XmlConvert.ToString(false));
			AddDefaultValue(KeepFlatMonths, XmlConvert.ToString(1));
			AddDefaultValue(ShowContactsStatus, XmlConvert.ToString(true));

			AddDefaultValue(DisplayTrayIcon, XmlConvert.ToString(true));
			AddDefaultValue(StartMinimized, XmlConvert.ToString(true));
			AddDefaultValue(ShowSplashScreen, XmlConvert.ToString(false));
			AddDefaultValue(FirstLoginWizardDone, XmlConvert.ToString(false));
			AddDefaultValue(ReverseWheelDirection, XmlConvert.ToString(false));
			AddDefaultValue(KeepSubmissionEndDate, XmlConvert.ToString(false));

			// If resolving the pictures folder throws, the empty catch skips only this one default
			// and registration carries on with the next key.
			try { AddDefaultValue(LastSubmissionFolder, Folder.GetFolderPath(SpecialFolder.MyPictures)); } catch {;}
			AddDefaultValue(IncludeSubFolders, XmlConvert.ToString(false));
			// Stored as the enum's integer value plus one, so the stored number is one above
			// SubmissionTreeViewType.ContactList.
			AddDefaultValue(LastSelectedTree, XmlConvert.ToString((int) SubmissionTreeViewType.ContactList + 1));

			AddDefaultValue(NewSubmissionsListSize, XmlConvert.ToString(3));
			AddDefaultValue(NotifyWindowDuration, XmlConvert.ToString(10));
			AddDefaultValue(ContactChatIcqStyle, XmlConvert.ToString(true));
			// "g" is the standard .NET general date pattern with short time.
			AddDefaultValue(ContactChatDateFormat, "g");

			AddDefaultValue(ProxyMode, XmlConvert.ToString((int) PhotoSharing.Configuration.WebProxyMode.Ie));

			AddDefaultValue(P2PProxyMode, XmlConvert.ToString((int) PhotoSharing.Configuration.P2PProxyMode.Automatic));
			AddDefaultValue(P2PProxyOnlyIfNeeded, XmlConvert.ToString(true));

			AddDefaultValue(SlideShowInterval, XmlConvert.ToString(5000));
			AddDefaultValue(SlideShowAutostart, XmlConvert.ToString(true));
			AddDefaultValue(BrowseWithSlideshow, XmlConvert.ToString(false));

			// Zero is the default for both bandwidth keys; GetDataSettings passes them on as
			// DownloadLimit and UploadLimit.
			AddDefaultValue(MaxDownloadBandwidth, XmlConvert.ToString(0));
			AddDefaultValue(MaxUploadBandwidth, XmlConvert.ToString(0));

			AddDefaultValue(ShowHiddenNodes, XmlConvert.ToString(false));

			// The default is taken from the culture the process runs under when defaults are
			// registered, so it can differ between machines.
			AddDefaultValue(Language, CultureInfo.CurrentCulture.Name);
			AddDefaultValue(SplitterPosition, XmlConvert.ToString(-1));
			AddDefaultValue(HeaderSize, XmlConvert.ToString(Constants.MediumHeaderSize));
			AddDefaultValue(BrowserHeaderSize, XmlConvert.ToString(Constants.MediumHeaderSize));
			AddDefaultValue(MaximumStretchRatio, XmlConvert.ToString(2.5f));
			AddDefaultValue(ShowTipInfo, XmlConvert.ToString(true));

			AddDefaultValue(BugReport, XmlConvert.ToString((int) BugReportMode.Ask));
			AddDefaultValue(SourceRotationMode, XmlConvert.ToString((int) SourceImageRotationType.RotateOnDisplayOnly));
			AddDefaultValue(AutoRotate, XmlConvert.ToString(true));
			AddDefaultValue(IsBehindNat, XmlConvert.ToString(false));
			AddDefaultValue(AutoConfigureNat, XmlConvert.ToString(true));

			AddDefaultValue(ContactSecurityAllSubmissions, XmlConvert.ToString(true));
			AddDefaultValue(ContactSecurityAllGroups, XmlConvert.ToString(true));
			AddDefaultValue(SubmissionSecurityAllEntities, XmlConvert.ToString(true));
			AddDefaultValue(SubmissionSecurityExpandGroups, XmlConvert.ToString(true));

			// GetDataSettings maps 1 to ThreadPriority.BelowNormal. It also falls back to this
			// default when the stored value is outside 0..1.
			AddDefaultValue(NetworkThreadsPriority, XmlConvert.ToString(1));

			AddDefaultValue(AutoFlushDnsCache, XmlConvert.ToString(false));
			AddDefaultValue(CheckIncompleteEvents, XmlConvert.ToString(false));

			AddDefaultValue(CheckRequestingContacts, XmlConvert.ToString(true));
			AddDefaultValue(ImportContactsTypes, XmlConvert.ToString((int) Gardatra.Net.MailContactTypes.All));

			AddDefaultValue(WorkOffline, XmlConvert.ToString(false));
			AddDefaultValue(BrowseOnLinks, XmlConvert.ToString(false));

			AddDefaultValue(FolderViewMode, XmlConvert.ToString(1));
			AddDefaultValue(TabMode, XmlConvert.ToString((int) Client.Controls.Menus.ToolBarMode.Default));
			AddDefaultValue(ToolBarMode, XmlConvert.ToString((int) Client.Controls.Menus.ToolBarMode.Default));
			AddDefaultValue(BrowserToolBarMode, XmlConvert.ToString((int) Client.Controls.Menus.ToolBarMode.Default));

			AddDefaultValue(AdvancedSharing, XmlConvert.ToString(false));

			AddDefaultValue(WatermarkFile, Constants.DefaultWatermarkFilePath);
			AddDefaultValue(WatermarkEnabled, XmlConvert.ToString(false));
			AddDefaultValue(WatermarkFitMode, XmlConvert.ToString(1));
			// ContentAlignment is stored as its integer value, here BottomLeft cast to int.
			AddDefaultValue(WatermarkAlignment, XmlConvert.ToString((int) ContentAlignment.BottomLeft));

			AddDefaultValue(LicenseEnabled, XmlConvert.ToString(true));
			AddDefaultValue(LicenseNonCommercial, XmlConvert.ToString(false));
			AddDefaultValue(LicenseDerivative, XmlConvert.ToString(0));
			AddDefaultValue(LicenseWatermark, XmlConvert.ToString(true));
			AddDefaultValue(LicenseWatermarkAlignment, XmlConvert.ToString((int) ContentAlignment.BottomRight));
			AddDefaultValue(LicenseIncludeEmail, XmlConvert.ToString(true));

			AddDefaultValue(BackupPath, Constants.DefaultBackupPath);

			AddDefaultValue(PublicRemotingPort, XmlConvert.ToString(0));
			AddDefaultValue(AnonymousServant, XmlConvert.ToString(false));
			AddDefaultValue(RepairDatabase, XmlConvert.ToString(false));

			AddDefaultValue(RawGenerateJpeg, XmlConvert.ToString(true));
			AddDefaultValue(RawUseJpegIfPresent, XmlConvert.ToString(true));
			AddDefaultValue(RawWhiteBalance, XmlConvert.ToString(2));
			AddDefaultValue(RawRedMultiplier, XmlConvert.ToString(1d));
			AddDefaultValue(RawBlueMultiplier, XmlConvert.ToString(1d));
			AddDefaultValue(RawBrightnessMultiplier, XmlConvert.ToString(1d));
			AddDefaultValue(RawGamma, XmlConvert.ToString(0.45d));
			AddDefaultValue(RawClipColors, XmlConvert.ToString(true));
			AddDefaultValue(RawConvertColors, XmlConvert.ToString(true));
			AddDefaultValue(RawInterpolateRggb, XmlConvert.ToString(false));
			AddDefaultValue(RawQuality, XmlConvert.ToString(1));
			AddDefaultValue(RawFujiRotate, XmlConvert.ToString(false));
			AddDefaultValue(RawFujiSecondary, XmlConvert.ToString(true));
			AddDefaultValue(RawBlackPoint, XmlConvert.ToString(-1));
			AddDefaultValue(RawUseNoiseReduction, XmlConvert.ToString(false));
			AddDefaultValue(RawNoiseReductionDomain, XmlConvert.ToString(2d));
			AddDefaultValue(RawNoiseReductionRange, XmlConvert.ToString(4d));

			AddDefaultValue(CheckUpdates, XmlConvert.ToString(true));

			// With dynamic ports as the default, both ports default to -1. Otherwise they take the
			// fixed Constants ports, which GetDataSettings also passes separately as
			// DefaultListenPort and DefaultExternalPort.
			if (Constants.IsDefaultDynamicPort)
			{
				AddDefaultValue(ListenPort, XmlConvert.ToString(-1));
				AddDefaultValue(ExternalPort, XmlConvert.ToString(-1));
			}
			else
			{
				AddDefaultValue(ListenPort, XmlConvert.ToString(Constants.DefaultInternalPort));
				AddDefaultValue(ExternalPort, XmlConvert.ToString(Constants.DefaultExternalPort));
			}
		}

		/// <summary>
		/// Rewrites entries stored under older keys or layouts into the current ones. Returns true
		/// when at least one keyed entry was changed. The alert renumbering and view type rewrites
		/// further down never set the result, so a file changed only by them reports false.
		/// </summary>
		protected override bool ConvertDeprecatedSettings()
		{
			bool result = false;

			// AutoLogon is the inverse of WorkOffline: a stored AutoLogon of true becomes
			// WorkOffline false. If WorkOffline already exists, AutoLogon is left in place.
			if (Contains(AutoLogon) && !Contains(WorkOffline))
			{
				SetBoolValue(WorkOffline, !GetBoolValue(AutoLogon));
				Reset(AutoLogon);
				result = true;
			}

			// The old stored password is removed without being carried over to any other key.
			if (Contains(UserPassword))
			{
				Reset(UserPassword);
				result = true;
			}

			// The old value is read raw with the indexer and handed to SetEncryptedValue, so
			// ProxyPassword ends up stored through the encrypted setter.
			if (Contains(ProxyUserPassword) && !Contains(ProxyPassword))
			{
				SetEncryptedValue(ProxyPassword, this[ProxyUserPassword]);
				Reset(ProxyUserPassword);
				result = true;
			}

			if (Contains(SocksMode) && !Contains(P2PProxyMode))
			{
				// Old SOCKS modes 0, 1 and 2 map to None, Automatic and Socks5. Any other
				// value sets nothing, so the registered Automatic applies, but SocksMode is
				// still removed.
				switch (GetInt32Value(SocksMode))
				{
					case 0: SetInt32Value(P2PProxyMode, (int) PhotoSharing.Configuration.P2PProxyMode.None); break;
					case 1: SetInt32Value(P2PProxyMode, (int) PhotoSharing.Configuration.P2PProxyMode.Automatic); break;
					case 2: SetInt32Value(P2PProxyMode, (int) PhotoSharing.Configuration.P2PProxyMode.Socks5); break;
				}

				Reset(SocksMode);
				result = true;
			}

			// The address, user name and password move across as raw strings, and only when the
			// new key is not set yet. Otherwise the old key stays in the file.
			if (Contains(SocksAddress) && !Contains(P2PProxyAddress))
			{
				this[P2PProxyAddress] = this[SocksAddress];
				Reset(SocksAddress);
				result = true;
			}

			if (Contains(SocksUserName) && !Contains(P2PProxyUserName))
			{
				this[P2PProxyUserName] = this[SocksUserName];
				Reset(SocksUserName);
				result = true;
			}

			if (Contains(SocksPassword) && !Contains(P2PProxyPassword))
			{
				this[P2PProxyPassword] = this[SocksPassword];
				Reset(SocksPassword);
				result = true;
			}

			if (Contains(SocksUserPassword) && !Contains(SocksPassword))
			{
				SetEncryptedValue(P2PProxyPassword, this[SocksUserPassword]);
				Reset(SocksUserPassword);
				result = true;
			}

			// These two blocks are case-only renames (see the note on the private constants). The
			// value is copied as its raw string.
			if (Contains(ContactChatICQStyle) && !Contains(ContactChatIcqStyle))
			{
				this[ContactChatIcqStyle] = this[ContactChatICQStyle];
				Reset(ContactChatICQStyle);
				result = true;
			}

			if (Contains(AutoConfigureNAT) && !Contains(AutoConfigureNat))
			{
				this[AutoConfigureNat] = this[AutoConfigureNAT];
				Reset(AutoConfigureNAT);
				result = true;
			}

			// Each old DoNotShow flag is inverted into visibility. For example, DoNotShowQuitAlert
			// stored as true becomes the Quit alert set to false, meaning hidden.
			if (Contains(DoNotShowQuitAlert))
			{
				SetAlert(Alert.Quit, !GetBoolValue(DoNotShowQuitAlert));
				Reset(DoNotShowQuitAlert);
				result = true;
			}

			if (Contains(DoNotShowMinimizeAlert))
			{
				SetAlert(Alert.Minimize, !GetBoolValue(DoNotShowMinimizeAlert));
				Reset(DoNotShowMinimizeAlert);
				result = true;
			}

			if (Contains(DoNotShowDownloadAlert))
			{
				SetAlert(Alert.SourceRequest, !GetBoolValue(DoNotShowDownloadAlert));
				Reset(DoNotShowDownloadAlert);
				result = true;
			}

			if (Contains(DoNotShowPermissionsAlert))
			{
				SetAlert(Alert.MissingPermissions, !GetBoolValue(DoNotShowPermissionsAlert));
				Reset(DoNotShowPermissionsAlert);
				result = true;
			}

			// These two keys are removed without any replacement.
			if (Contains(RequestLastSubmissions))
			{
				Reset(RequestLastSubmissions);
				result = true;
			}

			if (Contains(ReconnectAttempt))
			{
				Reset(ReconnectAttempt);
				result = true;
			}

			// The index in this array equals the numeric value of the alert at that position. So
			// an alert stored under the key "3" is copied to the name SourceRequest.
			Alert[] alerts = new Alert[]
			{
				Alert.None,
				Alert.Quit,
				Alert.Minimize,
				Alert.SourceRequest,
				Alert.MissingPermissions,
				Alert.AcceptRequest,
				Alert.Firewalled,
				Alert.CannotRotate,
				Alert.TemporaryFile,
				Alert.ReplaceFile,
				Alert.ThumbnailNotLoaded,
				Alert.LanguageChange,
				Alert.LogonElsewhere,
				Alert.WebServiceLocked,
				Alert.PeerToPeerLocked,
				Alert.CopyToClipboard,
				Alert.GoOnline
			};

			// For each index, the alert stored under its decimal string (XmlConvert.ToString(i))
			// is looked up. If present, its flag is copied to the named alert and the number-keyed
			// entry is reset.
			for (int i=0; i<=alerts.Length; i++)
			{
				string key = XmlConvert.ToString(i);
				if (ContainsAlert(key))
				{
					SetAlert(alerts[i], GetAlert(key));
					ResetAlert(key);
				}
			}

			// Array positions give the numeric view types found in the file: type '0' becomes
			// ContactList, '1' Events and '2' MyPhotos.
			SubmissionTreeViewType[] views = new SubmissionTreeViewType[]
			{
				SubmissionTreeViewType.ContactList,
				SubmissionTreeViewType.Events,
				SubmissionTreeViewType.MyPhotos
			};

			for (int i=0; i<=views.Length; i++)
			{
				// Only the type attribute is rewritten in place; the node children under each view
				// element are kept as they are.
				XmlElement viewNode = (XmlElement) BaseDocument.SelectSingleNode(String.Format(CultureInfo.CurrentUICulture, "/settings/views/view[@type='{0}']", XmlConvert.ToString(i)));
				if (viewNode!=null)
				{
					viewNode.SetAttribute("type", views[i].ToString());
				}
			}

			// The old single JPEG verb becomes the per-MIME-type entry for image/jpeg. If it
			// equals Constants.DefaultImageVerb, SetImageVerb stores nothing.
			if (Contains(DefaultJpegVerb))
			{
				SetImageVerb("image/jpeg", this[DefaultJpegVerb]);
				Reset(DefaultJpegVerb);
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Alerts are looked up by the enum member's name, so renaming a member loses its stored
		/// setting.
		/// </summary>
		public bool GetAlert(Alert alertName)
		{
			return GetAlert(alertName.ToString());
		}

		/// <summary>
		/// Writes under the member's name, the same key GetAlert(Alert) reads.
		/// </summary>
		public void SetAlert(Alert alertName, bool visible)
		{
			SetAlert(alertName.ToString(), visible);
		}

		/// <summary>
		/// Finds the stored blog element for the same service, login and blog identifier, treating
		/// a null login or identifier as empty. For fixed-URL services the service is matched by
		/// the type attribute built by GetServiceType; for customizable URLs it is matched by URL.
		/// Returns the first matching element in document order, or null.
		/// </summary>
		private XmlNode GetExistingAccount(PhotoBlogAccount blogAccount)
		{
			string login = blogAccount.Login ?? String.Empty;
			string blog = blogAccount.BlogIdentifier ?? String.Empty;

			foreach (XmlElement node in BaseDocument.SelectNodes("/settings/blogs/blog"))
			{
				bool sameService;
				if (!blogAccount.Service.ServiceInfo.UrlCustomizable)
				{
					sameService = node.HasAttribute("type") && node.GetAttribute("type")==GetServiceType(blogAccount);
				}
				else
				{
					// The ServiceUrl configuration text is compared with the account's setting.
					// The url attribute check covers elements that still carry that attribute,
					// which GetBlogAccounts converts into a ServiceUrl parameter.
					XmlNode urlNode = node.SelectSingleNode("configuration/value[@name='ServiceUrl']/text()");
					sameService = (urlNode!=null && urlNode.Value==blogAccount.Service.Settings["ServiceUrl"]) || (node.HasAttribute("url") && node.GetAttribute("url")==blogAccount.Service.ServiceUrl.AbsoluteUri);
				}

				// All three must match. An element missing any of these attributes never matches,
				// even when the account's login is empty.
				if (sameService && node.HasAttribute("login") && node.GetAttribute("login")==login && node.HasAttribute("blog") && node.GetAttribute("blog")==blog)
				{
					return node;
				}
			}

			return null;
		}

		/// <summary>
		/// Uses the same service, login and blog matching as GetExistingAccount.
		/// </summary>
		public bool ContainsBlogAccount(PhotoBlogAccount blogAccount)
		{
			return GetExistingAccount(blogAccount)!=null;
		}

		/// <summary>
		/// Replaces any matching element with a newly built one appended at the end of
		/// /settings/blogs, creating that container first if needed. The type attribute is written
		/// only for fixed-URL services; every service setting goes into a configuration/value
		/// child.
		/// </summary>
		public void SetBlogAccount(PhotoBlogAccount blogAccount, bool remindPassword)
		{
			XmlElement blogsNode = (XmlElement) BaseDocument.SelectSingleNode("/settings/blogs");
			if (blogsNode==null)
			{
				blogsNode = BaseDocument.CreateElement("blogs");
				BaseDocument.DocumentElement.AppendChild(blogsNode);
			}

			XmlNode node = GetExistingAccount(blogAccount);
			if (node!=null)
			{
				// Removing first ensures an updated account keeps a single element. Because the
				// new element goes last, an update moves the account to the end of the order
				// GetBlogAccounts returns.
				node.ParentNode.RemoveChild(node);
			}

			XmlElement blogNode = BaseDocument.CreateElement("blog");
			blogsNode.AppendChild(blogNode);
			if (!blogAccount.Service.ServiceInfo.UrlCustomizable)
			{
				blogNode.SetAttribute("type", GetServiceType(blogAccount));
			}

			// The configuration element is written only when the service has settings. With none,
			// GetBlogAccounts builds the service from an empty parameter collection.
			if (blogAccount.Service.Settings.Count!=0)
			{
				XmlElement configurationNode = BaseDocument.CreateElement("configuration");
				blogNode.AppendChild(configurationNode);

				foreach (string key in blogAccount.Service.Settings.AllKeys)
				{
					XmlElement valueNode = BaseDocument.CreateElement("value");
					configurationNode.AppendChild(valueNode);
					valueNode.SetAttribute("name", key);
					XmlText valueTextNode = BaseDocument.CreateTextNode(blogAccount.Service.Settings[key]);
					valueNode.AppendChild(valueTextNode);
				}
			}

			blogNode.SetAttribute("login", blogAccount.Login);

			// Without remindPassword no password attribute is written, and GetBlogAccounts later
			// returns the account with a null password. A stored password goes through
			// DataTransform.Encrypt and is read back with DataTransform.Decrypt.
			if (remindPassword)
			{
				blogNode.SetAttribute("password", DataTransform.Encrypt(blogAccount.Password));
			}
			else
			{
				blogNode.RemoveAttribute("password");
			}

			blogNode.SetAttribute("blog", blogAccount.BlogIdentifier);
			blogNode.SetAttribute("blogname", blogAccount.BlogName);
			// blogurl is stored as an absolute URI string, and GetBlogAccounts parses it back with
			// new Uri.
			if (blogAccount.BlogUrl!=null)
			{
				blogNode.SetAttribute("blogurl", blogAccount.BlogUrl.AbsoluteUri);
			}
			else
			{
				blogNode.RemoveAttribute("blogurl");
			}
		}

		/// <summary>
		/// Builds the type's full name, a comma and the assembly's simple name with no version, for
		/// example "A.B.Svc, Lib". Type.GetType resolves this form in GetBlogAccounts.
		/// </summary>
		private static string GetServiceType(PhotoBlogAccount blogAccount)
		{
			return blogAccount.Service.ServiceInfo.Type.FullName + ", " + blogAccount.Service.ServiceInfo.Type.Assembly.GetName().Name;
		}

		/// <summary>
		/// Throws InvalidOperationException when a matching account is already stored; otherwise it
		/// stores the account exactly as SetBlogAccount does.
		/// </summary>
		public void AddBlogAccount(PhotoBlogAccount blogAccount, bool remindPassword)
		{
			XmlNode node = GetExistingAccount(blogAccount);
			if (node!=null)
			{
				throw new InvalidOperationException();
			}

			SetBlogAccount(blogAccount, remindPassword);
		}

		/// <summary>
		/// Throws InvalidOperationException when no stored element matches by GetExistingAccount's
		/// rules.
		/// </summary>
		public void RemoveBlogAccount(PhotoBlogAccount blogAccount)
		{
			XmlNode node = GetExistingAccount(blogAccount);
			if (node==null)
			{
				throw new InvalidOperationException();
			}

			node.ParentNode.RemoveChild(node);
		}

		/// <summary>
		/// Builds one account per stored blog element, in document order. It also migrates the old
		/// layout inside BaseDocument: a url attribute becomes the ServiceUrl parameter and is
		/// removed, and any host attribute is removed. Later reads of the document therefore see
		/// the migrated form.
		/// </summary>
		public PhotoBlogAccount[] GetBlogAccounts()
		{
			XmlNodeList list = BaseDocument.SelectNodes("/settings/blogs/blog");
			PhotoBlogAccount[] result = new PhotoBlogAccount[list.Count];

			for (int i=0; i<list.Count; i++)
			{
				XmlElement node = (XmlElement) list[i];
				NameValueCollection parameters = new NameValueCollection();

				XmlElement configurationNode = (XmlElement) node.SelectSingleNode("configuration");
				if (configurationNode!=null)
				{
					foreach (XmlElement valueNode in configurationNode.SelectNodes("value"))
					{
						// Value elements without text or without a name attribute are skipped.
						XmlText valueTextNode = (XmlText) valueNode.SelectSingleNode("text()");
						if (valueTextNode!=null && valueNode.HasAttribute("name"))
						{
							parameters.Add(valueNode.GetAttribute("name"), valueTextNode.Value);
						}
					}
				}

				// Add appends rather than replaces. If a ServiceUrl value also came from
				// configuration, the collection holds both, and the indexer below returns them
				// joined with a comma.
				if (node.HasAttribute("url"))
				{
					parameters.Add("ServiceUrl", node.GetAttribute("url"));
					node.RemoveAttribute("url");
				}

				// Obsolete attribute
				node.RemoveAttribute("host");

				PhotoBlogService service;
				string url = parameters["ServiceUrl"];
				// This mirrors the two ways SetBlogAccount identifies a service: a ServiceUrl
				// parameter goes through PhotoBlogService.FromUrl, otherwise the type attribute is
				// resolved and looked up in PhotoBlogServiceInfo.InstalledServices.
				if (url!=null)
				{
					service = PhotoBlogService.FromUrl(new Uri(url), parameters);
				}
				else
				{
					Type type = Type.GetType(node.GetAttribute("type"));
					service = new PhotoBlogService(PhotoBlogServiceInfo.InstalledServices[type], parameters);
				}

				string password;
				// A missing password attribute means SetBlogAccount was called without
				// remindPassword, so the account gets a null password.
				if (node.HasAttribute("password"))
				{
					password = DataTransform.Decrypt(node.GetAttribute("password"));
				}
				else
				{
					password = null;
				}

				Uri blogUrl;
				if (node.HasAttribute("blogurl"))
				{
					blogUrl = new Uri(node.GetAttribute("blogurl"));
				}
				else
				{
					blogUrl = null;
				}

				result[i] = new PhotoBlogAccount(
					service,
					node.GetAttribute("login"),
					password,
					node.GetAttribute("blog"),
					node.GetAttribute("blogname"),
					blogUrl
				);
			}

			return result;
		}

		/// <summary>
		/// Removes the whole verbs element, so GetImageVerb then returns Constants.DefaultImageVerb
		/// for every MIME type.
		/// </summary>
		public void ResetImageVerbs()
		{
			XmlNode node = BaseDocument.SelectSingleNode("/settings/verbs");
			if (node!=null)
			{
				node.ParentNode.RemoveChild(node);
			}
		}

		/// <summary>
		/// Returns the verb attribute of the verb element whose mimetype matches, or
		/// Constants.DefaultImageVerb when no such element is stored.
		/// </summary>
		public string GetImageVerb(string mimeType)
		{
			XmlAttribute verbNode = (XmlAttribute) BaseDocument.SelectSingleNode(String.Format(CultureInfo.CurrentUICulture, "/settings/verbs/verb[@mimetype='{0}']/@verb", mimeType));
			if (verbNode!=null)
			{
				return verbNode.Value;
			}
			else
			{
				return Constants.DefaultImageVerb;
			}
		}

		/// <summary>
		/// Stores only verbs that differ from Constants.DefaultImageVerb. Setting the default
		/// removes any stored entry for the MIME type, and never creates the verbs container.
		/// </summary>
		public void SetImageVerb(string mimeType, string currentVerb)
		{
			XmlDocument document = BaseDocument;
			XmlNode verbsNode = document.SelectSingleNode("/settings/verbs");
			if (verbsNode==null)
			{
				if (currentVerb==Constants.DefaultImageVerb)
				{
					return;
				}

				XmlElement newVerbsNode = document.CreateElement("verbs");
				document.DocumentElement.AppendChild(newVerbsNode);
				verbsNode = newVerbsNode;
			}

			XmlElement verbNode = (XmlElement) document.SelectSingleNode(String.Format(CultureInfo.CurrentUICulture, "/settings/verbs/verb[@mimetype='{0}']", mimeType));
			if (currentVerb==Constants.DefaultImageVerb)
			{
				if (verbNode!=null)
				{
					verbNode.ParentNode.RemoveChild(verbNode);
				}
			}
			else
			{
				if (verbNode==null)
				{
					verbNode = document.CreateElement("verb");
				}

				verbNode.SetAttribute("mimetype", mimeType);
				verbNode.SetAttribute("verb", currentVerb);
				// AppendChild on an element already in the container moves it to the end. An
				// updated entry therefore stays single and takes the last position.
				verbsNode.AppendChild(verbNode);
			}
		}

		/// <summary>
		/// Removes the stored state for every view type at once.
		/// </summary>
		public void ResetViewStates()
		{
			XmlNode node = BaseDocument.SelectSingleNode("/settings/views");
			if (node!=null)
			{
				node.ParentNode.RemoveChild(node);
			}
		}

		/// <summary>
		/// Rebuilds the saved tree state for one view type by resolving each stored node to a live
		/// object from the current session. Nodes become contacts or the logged-on user, events,
		/// submissions, or a ContainerGroupId for year and month groups. Returns an empty state
		/// when there is no context or no session.
		/// </summary>
		public SubmissionTreeViewState GetViewState(SubmissionTreeViewType viewType)
		{
			Context context = Context.Current;
			SubmissionTreeViewState result = new SubmissionTreeViewState();

			if (context==null || context.SessionState==SessionState.None)
			{
				return result;
			}

			Session session = context.Session;

			XmlNodeList nodes = BaseDocument.SelectNodes(String.Format(CultureInfo.CurrentUICulture, "/settings/views/view[@type='{0}']/node", viewType.ToString()));
			if (nodes!=null)
			{
				foreach (XmlElement node in nodes)
				{
					// Each attribute is parsed separately. A missing or malformed value keeps its
					// starting value (empty string, Guid.Empty or 0) instead of discarding the
					// node.
					string nodeType = String.Empty;
					try
					{
						if (node.HasAttribute("type")) nodeType = node.GetAttribute("type");
					}
					catch {;}

					Guid ownerId = Guid.Empty;
					try
					{
						if (node.HasAttribute("guid")) ownerId = XmlConvert.ToGuid(node.GetAttribute("guid"));
					}
					catch {;}

					int selection = 0;
					try
					{
						if (node.HasAttribute("selection")) selection = XmlConvert.ToInt32(node.GetAttribute("selection"));
					}
					catch {;}

					Guid owner = Guid.Empty;
					try
					{
						if (node.HasAttribute("owner")) owner = XmlConvert.ToGuid(node.GetAttribute("owner"));
					}
					catch {;}

					int year = 0;
					try
					{
						if (node.HasAttribute("year")) year = XmlConvert.ToInt32(node.GetAttribute("year"));
					}
					catch {;}

					int month = 0;
					try
					{
						if (node.HasAttribute("month")) month = XmlConvert.ToInt32(node.GetAttribute("month"));
					}
					catch {;}

					object key = null;
					switch (nodeType)
					{
						case "contact":
							// The stored guid can be the user's own id, which resolves to
							// ContactList.User rather than to an entry of Contacts.
							if (ownerId==session.ContactList.User.UserId)
							{
								key = session.ContactList.User;
							}
							else
							{
								key = session.ContactList.Contacts[ownerId];
							}
							break;
						case "event":
							key = session.Events[ownerId];
							break;
						case "submission":
							key = session.Submissions[ownerId];
							break;
						// Both year and month nodes become a ContainerGroupId. A year node has no
						// month attribute, so month stays 0, matching how SetViewState writes it.
						case "year":
						case "month":
							key = new ContainerGroupId(owner, year, month);
							break;
					}

					// Nodes with an unknown type are dropped, as are lookups that yield null.
					if (key!=null)
					{
						result.Add(key, selection);
					}
				}
			}


			return result;
		}

		/// <summary>
		/// The whole /settings/views element is removed first, so saving one view type discards the
		/// stored state of any other type. An empty state leaves no views element at all.
		/// </summary>
		public void SetViewState(SubmissionTreeViewType viewType, SubmissionTreeViewState viewState)
		{
			XmlDocument document = BaseDocument;

			XmlNode viewsNode = BaseDocument.SelectSingleNode("/settings/views");
			if (viewsNode!=null)
			{
				viewsNode.ParentNode.RemoveChild(viewsNode);
			}

			if (viewState.IsEmpty)
			{
				return;
			}

			viewsNode = document.CreateElement("views");
			document.DocumentElement.AppendChild(viewsNode);

			XmlElement viewNode = document.CreateElement("view");
			viewNode.SetAttribute("type", viewType.ToString());
			viewsNode.AppendChild(viewNode);

			foreach (object key in viewState.Keys)
			{
				XmlElement node = document.CreateElement("node");

				// Each key is tested against the types GetViewState can resolve back. A key of any
				// other type still produces a node, but with no type attribute, and GetViewState
				// ignores such nodes.
				User user = key as User;
				Contact contact = key as Contact;
				Event aEvent = key as Event;
				Submission submission = key as Submission;
				ContainerGroupId containerGroupId = key as ContainerGroupId;

				// User is tested before Contact. Both are written as type contact, and
				// GetViewState tells them apart by comparing the guid with the user's id.
				if (user!=null)
				{
					node.SetAttribute("type", "contact");
					node.SetAttribute("guid", XmlConvert.ToString(user.UserId));
				}
				else if (contact!=null)
				{
					node.SetAttribute("type", "contact");
					node.SetAttribute("guid", XmlConvert.ToString(contact.UserId));
				}
				else if (aEvent!=null)
				{
					node.SetAttribute("type", "event");
					node.SetAttribute("guid", XmlConvert.ToString(aEvent.EventId));
				}
				else if (submission!=null)
				{
					node.SetAttribute("type", "submission");
					node.SetAttribute("guid", XmlConvert.ToString(submission.SubmissionId));
				}
				else if (containerGroupId!=null)
				{
					// Month 0 marks a year group. Year Y with Month 0 gives type year and no month
					// attribute; Month 3 gives type month with month="3".
					if (containerGroupId.Month==0)
					{
						node.SetAttribute("type", "year");
					}
					else
					{
						node.SetAttribute("type", "month");
						node.SetAttribute("month", XmlConvert.ToString(containerGroupId.Month));
					}

					node.SetAttribute("year", XmlConvert.ToString(containerGroupId.Year));
					// An empty owner is left out, and GetViewState reads a missing owner as
					// Guid.Empty, so the value survives the round trip.
					if (containerGroupId.Owner!=Guid.Empty) node.SetAttribute("owner", XmlConvert.ToString(containerGroupId.Owner));
				}

				int selection = viewState[key];
				// A selection of 0 is not written, and GetViewState reads a missing selection as
				// 0.
				if (selection!=0)
				{
					node.SetAttribute("selection", XmlConvert.ToString(selection));
				}

				viewNode.AppendChild(node);
			}
		}

		/// <summary>
		/// Builds a new PhotoSharing settings object each call. It is based on the current
		/// context's settings, or on a new default one when there is no context. Application
		/// identity, paths and constants are overlaid on it, along with values read from this
		/// store. The context's object is only passed to the constructor and is not assigned to
		/// here.
		/// </summary>
		public PhotoSharing.Configuration.Settings GetDataSettings()
		{
			PhotoSharing.Configuration.Settings almeLorSettings;
			if (Context.Current!=null)
			{
				almeLorSettings = Context.Current.Settings;
			}
			else
			{
				almeLorSettings = new PhotoSharing.Configuration.Settings();
			}

			PhotoSharing.Configuration.Settings settings = new PhotoSharing.Configuration.Settings(almeLorSettings);

			settings.ApplicationName = "AlmeLor";
			settings.ApplicationDescription = Constants.ApplicationDescription;
			settings.UserAgent = Constants.UserAgent;

			// Each enabled boolean key adds its flag; with both keys off the flags stay None.
			PhotoSharing.Configuration.SettingsFlags flags = PhotoSharing.Configuration.SettingsFlags.None;
			if (GetBoolValue(AutoFlushDnsCache)) flags |= PhotoSharing.Configuration.SettingsFlags.AutoFlushDnsCache;
			if (GetBoolValue(CheckIncompleteEvents)) flags |= PhotoSharing.Configuration.SettingsFlags.CheckIncompleteEvents;
			settings.Flags = flags;

			settings.ServerAddress = this[ServerAddress];
			settings.ServiceName = this[ServiceName];
			settings.AccountServiceEntry = Constants.AccountServiceEntry;
			settings.AlmeLorServiceEntry = Constants.AlmeLorServiceEntry;

			// The stored integer is cast directly to the enum, so stored numbers must follow the
			// enum's values, the way RegisterDefaultValues writes them.
			settings.SourceImageRotationType = (SourceImageRotationType) GetInt32Value(SourceRotationMode);

			// Paths come from Constants rather than from this store, so no settings key can change
			// them.
			settings.BaseCachePath = Constants.GetPath(SpecialPath.UserStorageFolder);
			settings.SourceDownloadPath = Constants.GetPath(SpecialPath.SourceDownloadFolder);

			settings.DisplayImageSize = Constants.DisplayJpegSize;
			settings.DisplayImageQuality = Constants.DisplayJpegQuality;

			settings.AllowedMetadataCategories = Constants.AllowedMetadataCategories;
			settings.ExcludedMetadataTags = Constants.ExcludedMetadataTags;

			// Cache, bandwidth and port values pass through unchanged. For example, a ListenPort
			// of -1 from the dynamic-port default reaches the data settings as -1.
			settings.CacheLimit = GetInt32Value(CacheLimit);
			settings.DownloadLimit = GetInt32Value(MaxDownloadBandwidth);
			settings.UploadLimit = GetInt32Value(MaxUploadBandwidth);

			settings.ListenPort = GetInt32Value(ListenPort);
			settings.DefaultListenPort = Constants.DefaultInternalPort;
			settings.ExternalPort = GetInt32Value(ExternalPort);
			settings.DefaultExternalPort = Constants.DefaultExternalPort;
			settings.UseNatTraversal = GetBoolValue(AutoConfigureNat);
			settings.AnonymousServant = GetBoolValue(AnonymousServant);
			settings.ConvertDatabase = GetBoolValue(RepairDatabase);

			settings.WebProxyMode = (PhotoSharing.Configuration.WebProxyMode) GetInt32Value(ProxyMode);
			settings.WebProxyAddress = this[ProxyAddress];
			settings.WebProxyUserName = this[ProxyUserName];
			// Both proxy passwords are read through the encrypted accessor, matching how
			// ConvertDeprecatedSettings writes them.
			settings.WebProxyPassword = GetEncryptedValue(ProxyPassword);
			settings.UseP2PProxyOnlyIfNeeded = GetBoolValue(P2PProxyOnlyIfNeeded);
			settings.P2PProxyMode = (PhotoSharing.Configuration.P2PProxyMode) GetInt32Value(P2PProxyMode);
			settings.P2PProxyAddress = this[P2PProxyAddress];
			settings.P2PProxyUserName = this[P2PProxyUserName];
			settings.P2PProxyPassword = GetEncryptedValue(P2PProxyPassword);

			// Values outside 0..1 fall back to the registered default of 1. For example, a stored
			// 5 becomes 1 and gives BelowNormal. The default branch below is reached only if that
			// registered default is itself set outside the range.
			int priority = GetInt32Value(NetworkThreadsPriority);
			if (priority < 0 || priority > 1)
			{
				priority = GetInt32DefaultValue(NetworkThreadsPriority);
			}

			switch (priority)
			{
				case 0:
					settings.TransfertPriority = ThreadPriority.Lowest;
					break;
				case 1:
					settings.TransfertPriority = ThreadPriority.BelowNormal;
					break;
				default:
					settings.TransfertPriority = ThreadPriority.Normal;
					break;
			}

			return settings;
		}
	}
}
