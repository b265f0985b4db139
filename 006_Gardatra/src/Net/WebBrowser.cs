namespace Gardatra.Net
{
	using System;
	using System.Diagnostics;
	using System.Net;
	using Gardatra.Configuration;
	using Microsoft.Win32;

	/// <summary>
	/// Represents the web browser helps.
	/// </summary>
	public sealed class WebBrowser
	{
		#region NoDefaultCtor
		
		/// <summary>
		/// This class can not be instanced.
		/// </summary>
		private WebBrowser()
		{
		}
		
		#endregion

		#region Methods...

		/// <summary>
		/// Launch any web browser using your app settings.
		/// </summary>
		/// <param name="url">
		/// The url to open.
		/// </param>
		public static void Launch(Uri url)
		{
			// The call does not wait for the browser to exit.
			Launch(url, false);	
		}

		/// <summary>
		/// Launch any web browser using your app settings.
		/// </summary>
		/// <param name="url">
		/// The url to open.
		/// </param>
		/// <param name="waitEnd">
		/// True to wait until the browser process exits.
		/// </param>
		public static void Launch(Uri url, bool waitEnd)
		{
			Process p = null;

			// Any exception in this block, registry access included, starts Internet Explorer
			// directly instead. A failure of that fallback reaches the caller.
			try
			{
				// Already used?
				bool processLaunched = false;

				// Launch the default browser (to respect manifest related settings).
				if (waitEnd)
				{
					// The default http handler is read only when waiting, to decide whether
					// Internet Explorer is started directly. That way the returned Process is the
					// browser itself.
					using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey(@"HTTP\Shell\Open\Command", false))
					{
						if (rk != null)
						{
							string regValue = rk.GetValue(null) as string;
							if (regValue != null && regValue.Length > 0)
							{
								// This is a case-insensitive substring match on the whole command
								// line, path included.
								if (regValue.ToLower().IndexOf("iexplore") >= 0)
								{
									p = Process.Start("iexplore.exe", String.Format("-new -nohome \"{0}\"", url.AbsoluteUri));
									processLaunched = true;
								}
							}
						}
					}
				}

				if (!processLaunched)
				{
					// Starting a URL through the shell may return null when an existing process
					// handles it. The wait below is then skipped.
					try
					{
						p = Process.Start(url.AbsoluteUri);
					}
					catch (System.ComponentModel.Win32Exception)
					{
						// Where no shell starts it (Mono), the open command that HKEY_CLASSES_ROOT
						// registers for the URL's scheme runs, as the shell would run it.
						FileAssociation open = FileAssociationCollection.FromClass(url.Scheme)["open"];
						if (open == null)
							throw;
						open.Execute(url.AbsoluteUri);
					}
				}
			}
			catch
			{
				// Launches internet explorer without "home-start-boost".
				if (!waitEnd)
					p = Process.Start("iexplore.exe", String.Format("-nohome \"{0}\"", url.AbsoluteUri));
				else
				{
					p = Process.Start("iexplore.exe", String.Format("-new -nohome \"{0}\"", url.AbsoluteUri));
				}
			}			
			
			// The wait happens only when a Process object came back.
			if (waitEnd && p != null)
				p.WaitForExit();
		}

		/// <summary>
		/// Checks if the web page exists.
		/// </summary>
		/// <param name="url">
		/// The web page url to check for.
		/// </param>
		/// <returns>
		/// Returns true if the web page exists using the system WebProxy object; otherwise false.
		/// </returns>
		public static bool Exists(Uri url)
		{
			// Uses the system proxy; the overload below takes an explicit WebProxy.
			return HttpUtility.Exists(url);
		}

		/// <summary>
		/// Checks if the web page exists.
		/// </summary>
		/// <param name="url">
		/// The web page url to check for.
		/// </param>
		/// <param name="proxy">
		/// The WebProxy object used in the http request.
		/// </param>
		/// <returns>
		/// Returns true if the web page exists; otherwise false.
		/// </returns>
		public static bool Exists(Uri url, WebProxy proxy)
		{
			return HttpUtility.Exists(url, proxy);
		}

		#endregion

	}
}
