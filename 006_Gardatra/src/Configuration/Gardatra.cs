/*
 * Uninstalls an application described by an install manifest and downloads and launches updates
 * for it. Uninstaller loads the manifest once and offers separate steps for the caller to run:
 * closing running instances through the CloseProcess event, removing per-user Run values,
 * shortcuts, the Uninstall registry key and the installed files. Updater fetches a pad XML
 * document asynchronously and raises Update when it lists a newer version. DownloadUpdate then
 * streams the listed installer into a temporary folder, reports progress and starts the installer.
 * Each download keeps its request, streams and byte counts in one DownloadState passed from
 * callback to callback, and any failure raises an error event and closes that state.
 */
using System;

using System.Diagnostics;


using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;

using System.IO;
using Microsoft.Win32;
using System.Security;

using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.AccessControl;

using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;

using System.Windows.Forms;

using System.Runtime.Remoting.Messaging;
using System.Web;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Runs the removal steps against the manifest's name, shortcut and file lists; the caller
	/// chooses which steps to run and in what order.
	/// </summary>
	public class Uninstaller
	{
		/// <summary>
		/// XmlDocument.Load throws if installFile is missing or not XML. The destination is the
		/// folder of the running executable, so this is expected to run from the installed folder.
		/// </summary>
		public Uninstaller(string installFile, IResourceResolver resourceResolver)
		{
			this.resourceResolver = resourceResolver;

			installationInfo = new XmlDocument();
			installationInfo.Load(installFile);

			destinationFolder = Path.GetDirectoryName(Application.ExecutablePath);
			programMenu = Gardatra.IO.Folder.GetBestSpecialFolderPath(Gardatra.IO.SpecialFolder.CommonProgramsGroup, Gardatra.IO.SpecialFolder.ProgramsGroup);
		}

		// Properties...
		public string ApplicationName
		{
			get
			{
				// Throws NullReferenceException when the root has no name attribute. The same
				// value is used as the process name, the Run value name and the Uninstall subkey
				// name.
				return installationInfo.SelectSingleNode("/install/@name").Value;
			}
		}
		/// <summary>
		/// In milliseconds; used both as the pause between CloseProcess events and as the wait
		/// given to Quit.
		/// </summary>
		public int InstanceWaitTimeout
		{
			get
			{
				return m_instanceWaitTimeout;
			}
			set
			{
				m_instanceWaitTimeout = value;
			}
		}
		public string DestinationFolder
		{
			get
			{
				return destinationFolder;
			}
		}

		// Methods...
		public bool CheckInstance()
		{
			// Returns false as soon as any CloseProcess handler sets Cancel, and true once every
			// matching process has been handled or none was found.
			Gardatra.Processes.ProcessCollection processes = Gardatra.Processes.ProcessCollection.FromName(ApplicationName);
			if (processes.Count > 0)
			{
				for (int i = 0; i < processes.Count; i++)
				{
					Gardatra.Processes.Process process = processes[i];

					// Processes in another session are never quit or killed here; CloseProcess is
					// raised again every InstanceWaitTimeout (20 s by default) until the process
					// exits or a handler cancels.
					if (!process.InCurrentSession)
					{
						while (!process.HasExited)
						{
							CloseProcessInstallerEventArgs args = new CloseProcessInstallerEventArgs(process);
							OnCloseProcess(args);

							if (args.Cancel)
								return false;

							Thread.Sleep(InstanceWaitTimeout);
						}
						continue;
					}

					CloseProcessInstallerEventArgs e = new CloseProcessInstallerEventArgs(process);
					OnCloseProcess(e);

					if (e.Cancel)
						return false;

					// In the current session the process is asked to quit, waited on for up to
					// InstanceWaitTimeout, and killed only if it is still running.
					bool exited = process.Quit(InstanceWaitTimeout);
					if (!exited)
						process.Kill();
				}
			}

			return true;
		}
		public void RemoveRunAtLogon()
		{
			// Registry.Users lists only the user hives that are currently loaded, so values of
			// users whose profiles are not loaded stay in place.
			string[] subKeysNames = Registry.Users.GetSubKeyNames();
			RegistryKey key;

			foreach (string sid in subKeysNames)
			{
				key = null;
				try
				{
					// The key is opened writable, and DeleteValue with false does not throw when
					// the value is absent. Other errors, such as denied access, are swallowed so
					// that one hive does not stop the rest.
					key = Registry.Users.OpenSubKey(string.Format(CultureInfo.InvariantCulture, @"{0}\Software\Microsoft\Windows\CurrentVersion\Run", sid), true);
					if (key != null)
						key.DeleteValue(ApplicationName, false);
				}
				catch
				{
				}
				// Closing is kept outside the first try so that an opened key is still closed when
				// DeleteValue throws.
				if (key != null)
				{
					try
					{
						key.Close();
					}
					catch
					{
					}
				}
			}
		}
		public void RemoveShortcuts()
		{
			// arrange shortcuts list...
			XmlNodeList shortcutNodes = installationInfo.SelectNodes("/install/shortcuts/add");

			// A folder attribute is relative to the programs menu. Otherwise specialfolder holds a
			// comma-separated list of integer SpecialFolder values, and XmlConvert.ToInt32 throws
			// on any non-integer item, which ends the whole loop.
			foreach (XmlElement shortcut in shortcutNodes)
			{
				bool specialFolder = false;
				string folderPath;

				if (shortcut.HasAttribute("folder"))
					folderPath = Path.Combine(programMenu, shortcut.GetAttribute("folder"));
				else
				{
					specialFolder = true;
					string[] folders = shortcut.GetAttribute("specialfolder").Split(',');
					Gardatra.IO.SpecialFolder[] specialFolders = new Gardatra.IO.SpecialFolder[folders.Length];
					for (int i = 0; i < folders.Length; i++)
						specialFolders[i] = (Gardatra.IO.SpecialFolder) XmlConvert.ToInt32(folders[i]);

					folderPath = Gardatra.IO.Folder.GetBestSpecialFolderPath(specialFolders);
				}

				// The name may contain {key} placeholders, which are resolved before ".lnk" is
				// appended, so the result must match the file name the installer created.
				string shortcutPath = Path.Combine(folderPath, FromResource(shortcut.GetAttribute("name")) + ".lnk");
				// remove...

				Gardatra.IO.File.Delete(shortcutPath, true);
				// Only folders built from the folder attribute are removed, and only when empty;
				// special folders are never deleted.
				if (!specialFolder && Gardatra.IO.Folder.IsEmpty(folderPath))
					Directory.Delete(folderPath);
			}
		}
		public void RemoveUninstaller()
		{
			RegistryKey key = null;
			try
			{
				// Writing under HKLM needs administrative rights. DeleteSubKey with false ignores
				// a missing subkey, and every failure is swallowed.
				key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall", true);
				if (key != null)
					key.DeleteSubKey(ApplicationName, false);
			}
			catch
			{
			}
			if (key != null)
			{
				try
				{
					key.Close();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Each src path is taken relative to destinationFolder; the folder itself is then removed
		/// recursively as the final step.
		/// </summary>
		public void RemoveFiles()
		{
			// arrange files list...
			XmlNodeList fileNodes = installationInfo.SelectNodes("/install/files/add/@src");
			int progress = 0;

			foreach (XmlNode fileNode in fileNodes)
			{
				string name = fileNode.Value;
				string fullPath = Path.Combine(destinationFolder, name);

				DeleteFile(fullPath);

				progress++;
			}

			// remove directory...
			DeleteFile(destinationFolder);
		}
		/// <summary>
		/// Handles either a file or a directory. On failure, for example a file still in use, NT
		/// systems fall back to deletion at reboot, while other platforms throw
		/// PlatformNotSupportedException and stop RemoveFiles.
		/// </summary>
		private static void DeleteFile(string file)
		{
			try
			{
				if (Gardatra.IO.File.Exists(file))
					File.Delete(file);
				else
				{
					if (Directory.Exists(file))
						Directory.Delete(file, true);
				}
			}
			catch
			{
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					DeleteLockedFileNT(file);
				else
					throw new PlatformNotSupportedException();
			}
		}
		/// <summary>
		/// MoveFileEx with a null target and DelayUntilReboot asks Windows to delete the file at
		/// the next restart. It is attempted only when the file exists, and its errors are ignored.
		/// </summary>
		private static void DeleteLockedFileNT(string file)
		{
			try
			{
				if (Gardatra.IO.File.Exists(file))
					Gardatra.Configuration.Interop.NativeMethods.MoveFileEx(file, null, Gardatra.Configuration.Interop.Enumerations.MoveFileExFlags.DelayUntilReboot);
			}
			catch
			{
			}
		}

		// Events...
		public event CloseProcessInstallerEventHandler CloseProcess;
		/// <summary>
		/// Raised synchronously on the caller's thread, so a handler can prompt the user and set
		/// Cancel before CheckInstance continues.
		/// </summary>
		protected virtual void OnCloseProcess(CloseProcessInstallerEventArgs e)
		{
			if (CloseProcess != null)
				CloseProcess(this, e);
		}

		// Private utility methods...
		string FromResource(string resourceName)
		{
			// Replaces each {alphanumeric} placeholder with the resolver's value, e.g. "{Title}
			// Help" becomes GetResource("Title") + " Help". Braces around any other characters are
			// left as they are.
			return Regex.Replace(resourceName, @"\{([a-zA-Z0-9]+)\}", new MatchEvaluator(EvaluateResource));
		}
		string EvaluateResource(Match match)
		{
			return resourceResolver.GetResource(match.Groups[1].Value);
		}

		// Private fields...
		XmlDocument installationInfo;
		string destinationFolder;
		string programMenu;
		IResourceResolver resourceResolver;
		int m_instanceWaitTimeout = 20000;
	}
	/// <summary>
	/// Checks a pad document for a newer version and downloads and runs its installer. Every
	/// network step is asynchronous, and results come back only through the events.
	/// </summary>
	public class Updater
	{
		// Private inner classes...
		class DownloadState : IDisposable
		{

			// Private constants...
			const int BufferSize = 2048;

			// Private fields...
			HttpWebRequest request;
			/// <summary>
			/// Set by EndResponsePad or EndResponseInstall and cleared by CloseStreams.
			/// </summary>
			HttpWebResponse response;

			/// <summary>
			/// One 2048-byte buffer serves every read; this works because the next BeginRead is
			/// issued only inside the callback of the previous one.
			/// </summary>
			public byte[] Buffer = new byte[BufferSize];

			string loadDirectory;
			string installFileName;

			Stream responseStream;
			Stream loadedStream;

			bool notifyNoUpdate;

			/// <summary>
			/// Taken from the pad's File_Size_Bytes, and 0 when that element is absent.
			/// </summary>
			int totalSize;
			int currentSize;

			// Public methods...

			public DownloadState(bool notifyNoUpdate, HttpWebRequest request)
			{
				this.request = request;
				this.notifyNoUpdate = notifyNoUpdate;
			}
			public DownloadState(string loadDirectory, string installFileName, int totalSize, HttpWebRequest request)
			{
				this.request = request;
				this.loadDirectory = loadDirectory;
				this.installFileName = installFileName;
				this.totalSize = totalSize;
			}
			/// <summary>
			/// Besides closing the streams, this deletes the temporary folder of an install
			/// download, so after a cancel or a failure the partial installer is removed as well.
			/// </summary>
			public void Close()
			{
				CloseStreams();

				if (loadDirectory != null)
					Gardatra.IO.Folder.DeleteRecursive(loadDirectory);
			}
			void IDisposable.Dispose()
			{
				Close();
			}
			/// <summary>
			/// Raises totalSize whenever the count passes it, so currentSize never exceeds
			/// totalSize: with a total of 1000, reading 1200 bytes makes the total 1200.
			/// </summary>
			public void IncrementSize(int value)
			{
				currentSize += value;
				if (currentSize > totalSize)
					totalSize = currentSize;
			}

			// Public properties...
			public Progress Progress
			{
				get
				{
					return new Progress(totalSize, currentSize);
				}
			}
			public bool NotifyNoUpdate
			{
				get
				{
					return notifyNoUpdate;
				}
			}
			public Stream ResponseStream
			{
				get
				{
					return responseStream;
				}
			}
			public Stream LoadedStream
			{
				get
				{
					return loadedStream;
				}
			}
			public string LoadDirectory
			{
				get
				{
					return loadDirectory;
				}
			}
			public string InstallFileName
			{
				get
				{
					return installFileName;
				}
			}

			// Public methods...
			public void EndResponsePad(System.IAsyncResult result)
			{
				// The pad is buffered in memory and parsed only after the last chunk arrives.
				response = (HttpWebResponse) request.EndGetResponse(result);

				responseStream = response.GetResponseStream();
				loadedStream = new MemoryStream();
			}
			/// <summary>
			/// Leaves loadDirectory in place so that a finished installer can still be launched;
			/// nulling the fields makes repeated calls harmless.
			/// </summary>
			public void CloseStreams()
			{
				if (loadedStream != null)
					loadedStream.Close();

				if (responseStream != null)
					responseStream.Close();

				if (response != null)
					response.Close();

				loadedStream = null;
				responseStream = null;
				response = null;
			}
			public void EndResponseInstall(System.IAsyncResult result)
			{
				response = (HttpWebResponse) request.EndGetResponse(result);

				responseStream = response.GetResponseStream();
				// File.Create overwrites any file already at that path.
				loadedStream = File.Create(installFileName);
			}
		}

		// Private fields...
		Uri padUri;
		Version currentVersion;
		string commandLine;
		WebProxy webProxy;
		/// <summary>
		/// Filled by PadRequest_Read. Until it is loaded, SelectSingleNode finds nothing and the
		/// properties return their defaults, such as Version 0.0 and a null PrimaryDownloadUrl.
		/// </summary>
		XmlDocument padDocument = new XmlDocument();

		// Public methods...
		public Updater(Uri padUri, Version currentVersion, string commandLine, string previousInstallFolder, WebProxy webProxy)
		{
			this.padUri = padUri;
			this.currentVersion = currentVersion;
			this.commandLine = commandLine;
			this.webProxy = webProxy;

			// removes old installation
			try
			{
				// Directory.Delete without recursion succeeds only on an empty folder, and any
				// failure is ignored.
				if (previousInstallFolder != null && previousInstallFolder.Length > 0 && Directory.Exists(previousInstallFolder))
					Directory.Delete(previousInstallFolder);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Returns at once, and the result arrives on a thread-pool thread. With notifyNoUpdate
		/// true, Update is raised even when no newer version exists and errors are reported; with
		/// false, errors stay silent.
		/// </summary>
		public void CheckUpdate(bool notifyNoUpdate)
		{
			DownloadState state = null;
			try
			{
				HttpWebRequest request = (HttpWebRequest) HttpWebRequest.Create(padUri);
				request.Headers.Add("Cache-Control", "no-cache");
				request.Proxy = webProxy;
				// Credentials are sent up front only when a proxy with credentials is configured.
				request.PreAuthenticate = webProxy != null && webProxy.Credentials != null;
				state = new DownloadState(notifyNoUpdate, request);

				request.BeginGetResponse(new AsyncCallback(PadRequest_GetResponse), state);
			}
			catch(Exception exc)
			{
				// state is still null when the request could not be created, so that error is not
				// reported.
				if (state != null && state.NotifyNoUpdate)
				{
					try
					{
						OnPadDownloadError(new InstallErrorEventArgs(exc));
					}
					catch
					{
					}
				}
			}
			catch
			{
				if (state.NotifyNoUpdate)
				{
					try
					{
						OnPadDownloadError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
					}
					catch
					{
					}
				}
			}
		}
		/// <summary>
		/// Needs a completed CheckUpdate; otherwise PrimaryDownloadUrl or Filename is null, the
		/// setup throws, and DownloadError is raised.
		/// </summary>
		public void DownloadUpdate(string tempFolderPrefix)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest) HttpWebRequest.Create(PrimaryDownloadUrl);
				request.Headers.Add("Cache-Control", "no-cache");
				request.Proxy = webProxy;
				request.PreAuthenticate = webProxy != null && webProxy.Credentials != null;

				// downloading file state...
				string loadDirectory = Gardatra.IO.Folder.CreateTemporaryFolder(tempFolderPrefix);
				// Path.GetFileName keeps only the last part of Filename_Long, so the file always
				// lands directly in the new temporary folder.
				string installFileName = Path.Combine(loadDirectory, Path.GetFileName(Filename));

				DownloadState state = new DownloadState(loadDirectory, installFileName, Size, request);
				request.BeginGetResponse(new AsyncCallback(Install_GetResponse), state);
			}
			catch (Exception exc)
			{
				try
				{
					OnDownloadError(new InstallErrorEventArgs(exc));
				}
				catch
				{
				}
			}
			catch
			{
				try
				{
					OnDownloadError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
				}
				catch
				{
				}
			}
		}

		// Public properties...
		public Version Version
		{
			get
			{
				XmlElement node = padDocument.SelectSingleNode("/XML_DIZ_INFO/Program_Info/Program_Version") as XmlElement;
				if (node == null)
					return new Version();

				// The Version constructor throws on text that is not a version string.
				return new Version(node.InnerText);
			}
		}
		public DateTime ReleaseDate
		{
			get
			{
				XmlElement dayNode = padDocument.SelectSingleNode("/XML_DIZ_INFO/Program_Info/Program_Release_Day") as XmlElement;
				XmlElement monthNode = padDocument.SelectSingleNode("/XML_DIZ_INFO/Program_Info/Program_Release_Month") as XmlElement;
				XmlElement yearNode = padDocument.SelectSingleNode("/XML_DIZ_INFO/Program_Info/Program_Release_Year") as XmlElement;

				if (dayNode != null && monthNode != null && yearNode != null)
				{
					try
					{
						// Numbers are parsed with the invariant culture; only FormatException is
						// caught, and it falls through to DateTime.MinValue.
						int day = int.Parse(dayNode.InnerText, CultureInfo.InvariantCulture), month = int.Parse(monthNode.InnerText, CultureInfo.InvariantCulture), year = int.Parse(yearNode.InnerText, CultureInfo.InvariantCulture);
						return new DateTime(year, month, day);
					}
					catch(FormatException)
					{
					}
				}

				return DateTime.MinValue;
			}
		}
		public string Filename
		{
			get
			{
				XmlElement node = padDocument.SelectSingleNode("/XML_DIZ_INFO/Program_Info/File_Info/Filename_Long") as XmlElement;
				if (node == null)
					return null;

				return node.InnerText;
			}
		}
		public Uri PrimaryDownloadUrl
		{
			get
			{
				XmlElement node = padDocument.SelectSingleNode("/XML_DIZ_INFO/Web_Info/Download_URLs/Primary_Download_URL") as XmlElement;
				if (node == null)
					return null;

				return new Uri(node.InnerText);
			}
		}
		public Uri SecondaryDownloadUrl
		{
			get
			{
				XmlElement node = padDocument.SelectSingleNode("/XML_DIZ_INFO/Web_Info/Download_URLs/Secondary_Download_URL") as XmlElement;
				if (node == null)
					return null;

				return new Uri(node.InnerText);
			}
		}
		public int Size
		{
			get
			{
				XmlElement node = padDocument.SelectSingleNode("/XML_DIZ_INFO/Program_Info/File_Info/File_Size_Bytes") as XmlElement;
				if (node == null)
					return 0;

				// A missing element gives 0, and non-numeric text throws.
				return int.Parse(node.InnerText, CultureInfo.InvariantCulture);
			}
		}
		public bool UpdateRequired
		{
			get
			{
				// Before a pad is loaded, Version is 0.0, so this is false.
				return currentVersion < Version;
			}
		}

		// Events...
		public event EventHandler Update;
		/// <summary>
		/// Like the other events below, this is raised from HttpWebRequest callbacks on thread-pool
		/// threads, so UI handlers must marshal to their own thread.
		/// </summary>
		protected virtual void OnUpdate(EventArgs e)
		{
			if (Update != null)
				Update(this, e);
		}
		public event ProgressEventHandler DownloadProgress;
		protected virtual void OnDownloadProgress(ProgressEventArgs e)
		{
			if (DownloadProgress != null)
				DownloadProgress(this, e);
		}
		public event EventHandler DownloadCompleted;
		protected virtual void OnDownloadCompleted(EventArgs e)
		{
			if (DownloadCompleted != null)
				DownloadCompleted(this, e);
		}
		public event InstallErrorEventHandler PadDownloadError;
		protected virtual void OnPadDownloadError(InstallErrorEventArgs e)
		{
			if (PadDownloadError != null)
				PadDownloadError(this, e);
		}
		public event InstallErrorEventHandler DownloadError;
		protected virtual void OnDownloadError(InstallErrorEventArgs e)
		{
			if (DownloadError != null)
				DownloadError(this, e);
		}
		public event InstallErrorEventHandler InstallError;
		protected virtual void OnInstallError(InstallErrorEventArgs e)
		{
			if (InstallError != null)
				InstallError(this, e);
		}
		public event InstallEventHandler Install;
		protected virtual void OnInstall(InstallEventArgs e)
		{
			if (Install != null)
				Install(this, e);
		}

		void PadRequest_GetResponse(IAsyncResult result)
		{
			DownloadState state = (DownloadState) result.AsyncState;
			try
			{
				// Ends the request and opens the response; the read chain in PadRequest_Read takes
				// over from here.
				state.EndResponsePad(result);

				// async read loop
				state.ResponseStream.BeginRead(state.Buffer, 0, state.Buffer.Length, new AsyncCallback(PadRequest_Read), state);
			}
			catch(Exception exc)
			{
				if (state.NotifyNoUpdate)
				{
					try
					{
						OnPadDownloadError(new InstallErrorEventArgs(exc));
					}
					catch
					{
					}
				}

				// A pad state has no loadDirectory, so clearing it only closes its streams.
				ClearState(state);
			}
			catch
			{
				if (state.NotifyNoUpdate)
				{
					try
					{
						OnPadDownloadError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
					}
					catch
					{
					}
				}

				ClearState(state);
			}
		}
		void PadRequest_Read(IAsyncResult result)
		{
			DownloadState state = (DownloadState) result.AsyncState;
			try
			{
				// EndRead returning 0 means the response has ended; each positive count is
				// appended to memory before the next read is queued.
				int read = state.ResponseStream.EndRead(result);
				if (read > 0)
				{
					state.LoadedStream.Write(state.Buffer, 0, read);
					state.IncrementSize(read);

					state.ResponseStream.BeginRead(state.Buffer, 0, state.Buffer.Length, new AsyncCallback(PadRequest_Read), state);
				}
				else
				{
					// The memory stream must be rewound before loading, or the document would be
					// read from the end and fail.
					state.LoadedStream.Position = 0;
					padDocument.Load(state.LoadedStream);

					state.CloseStreams();

					// Update also fires for notifyNoUpdate checks that found no newer version, so
					// handlers should test UpdateRequired.
					if (state.NotifyNoUpdate || currentVersion < this.Version)
						OnUpdate(EventArgs.Empty);
				}
			}
			catch(Exception exc)
			{
				if (state.NotifyNoUpdate)
				{
					try
					{
						OnPadDownloadError(new InstallErrorEventArgs(exc));
					}
					catch
					{
					}
				}

				ClearState(state);
			}
			catch
			{
				if (state.NotifyNoUpdate)
				{
					try
					{
						OnPadDownloadError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
					}
					catch
					{
					}
				}

				ClearState(state);
			}
		}
		void Install_GetResponse(IAsyncResult result)
		{
			DownloadState state = (DownloadState) result.AsyncState;
			try
			{
				state.EndResponseInstall(result);

				// A first progress event is sent with zero bytes read, letting the caller cancel
				// before any data is fetched; cancelling deletes the temporary folder.
				ProgressEventArgs e = new ProgressEventArgs(state.Progress);
				OnDownloadProgress(e);
				if (e.Cancel)
				{
					// operation cancelled...
					ClearState(state);
				}
				else
					state.ResponseStream.BeginRead(state.Buffer, 0, state.Buffer.Length, new AsyncCallback(Stream_Read), state);
			}
			catch(Exception exc)
			{
				try
				{
					OnDownloadError(new InstallErrorEventArgs(exc));
				}
				catch
				{
				}

				ClearState(state);
			}
			catch
			{
				try
				{
					OnDownloadError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
				}
				catch
				{
				}

				ClearState(state);
			}
		}

		// Private methods...
		static void ClearState(DownloadState state)
		{
			try
			{
				state.Close();
			}
			catch
			{
			}
		}
		void Stream_Read(IAsyncResult result)
		{
			DownloadState state = (DownloadState) result.AsyncState;
			try
			{
				int read = state.ResponseStream.EndRead(result);
				if (read > 0)
				{
					state.LoadedStream.Write(state.Buffer, 0, read);
					state.IncrementSize(read);

					// Progress is reported after every chunk, and cancelling at any point deletes
					// the partial file together with its folder.
					ProgressEventArgs e = new ProgressEventArgs(state.Progress);
					OnDownloadProgress(e);
					if (e.Cancel)
					{
						// operation cancelled...
						ClearState(state);
					}
					else
						state.ResponseStream.BeginRead(state.Buffer, 0, state.Buffer.Length, new AsyncCallback(Stream_Read), state);
				}
				else
				{
					// Closing the file stream flushes and releases the installer before it is
					// started; its folder is kept for the launch.
					state.CloseStreams();
					OnDownloadCompleted(EventArgs.Empty);

					LaunchInstaller(state);
				}
			}
			catch (Exception exc)
			{
				try
				{
					OnDownloadError(new InstallErrorEventArgs(exc));
				}
				catch
				{
				}

				ClearState(state);
			}
			catch
			{
				try
				{
					OnDownloadError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
				}
				catch
				{
				}

				ClearState(state);
			}
		}
		/// <summary>
		/// Starts the installer with the stored command line. On success the temporary folder is
		/// left for the installer.
		/// </summary>
		void LaunchInstaller(DownloadState state)
		{
			try
			{
				// installs the download...
				ProcessStartInfo startInfo = new ProcessStartInfo(state.InstallFileName, commandLine);
				// The runas verb asks Windows for elevation when the user is not an administrator;
				// if the user declines, Process.Start throws and InstallError is raised.
				if (!UserSession.IsAdministrator)
					startInfo.Verb = "runas";

				// With ErrorDialog false, a failure to start throws into the catch below rather
				// than showing a system dialog.
				startInfo.ErrorDialog = false;

				InstallEventArgs e = new InstallEventArgs(state.LoadDirectory, state.InstallFileName);
				OnInstall(e);

				if (e.Cancel)
				{
					// operation cancelled...
					ClearState(state);
				}
				else
					Process.Start(startInfo);
			}
			catch (Exception exc)
			{
				try
				{
					OnInstallError(new InstallErrorEventArgs(exc));
				}
				catch
				{
				}

				ClearState(state);
			}
			catch
			{
				try
				{
					OnInstallError(new InstallErrorEventArgs(ExceptionUtility.GetUnmanagedException()));
				}
				catch
				{
				}

				ClearState(state);
			}
		}
	}
}
