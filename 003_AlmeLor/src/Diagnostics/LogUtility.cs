/*
 * Builds diagnostic reports. WriteState appends operating system, proxy, SOCKS, firewall, NAT
 * traversal and client session details to a Log under the "OS" and "Client" categories. WriteError
 * and WriteConnectionError each create an error Log in the local application settings path, fill
 * it through WriteState, append the exception and pass it to FinalizeReport. FinalizeReport's
 * overloads chain down to one call to BugReportForm.ReportError, supplying DefaultOptions and
 * DateTime.MinValue when omitted. WriteError, WriteConnectionError and FinalizeReport catch every
 * exception, so they do not throw to their callers.
 */
namespace AlmeLor.Diagnostics
{
	/// <summary>
	/// Sealed with a private constructor, so the static members are used without any instance.
	/// </summary>
	public sealed class LogUtility
	{
		private LogUtility() {}

		/// <summary>
		/// Writes in fixed order: OS lines, package suites, HTTP proxy, SOCKS, firewall, NAT
		/// traversal, then client lines. Only the final user lookup is guarded, so an exception
		/// from an earlier step reaches the caller.
		/// </summary>
		public static void WriteState(Log bugReport)
		{
			// Read once so the session-state line and the user lookup test the same context; a
			// null context logs state Unloaded.
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Current;

			// Invariant culture keeps numbers and dates in the report formatted the same whatever
			// the user's culture.
			bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Type : {0}", Gardatra.Configuration.Platform.SubType));
			bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Version : {0} {1}", System.Environment.OSVersion, Gardatra.Configuration.Platform.ServicePackDescription));
			bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Language : {0}", System.Globalization.CultureInfo.InstalledUICulture.Name));
			bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "FrameWork : {0}", System.Environment.Version));

			Gardatra.Configuration.PlatformPackageCollection packages = Gardatra.Configuration.Platform.Packages;

			// With no packages the line reads "Suites : None" rather than an empty list.
			if (packages.Count != 0)
			{
				// Two packages, for example, produce one line "Suites : A, B" from their ToString
				// values.
				string[] descriptions = new string[packages.Count];

				for (int index=0; index<packages.Count; index++)
				{
					descriptions[index] = packages[index].ToString();
				}

				bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Suites : {0}", string.Join(", ", descriptions)));
			}
			else
			{
				bugReport.WriteMessage("OS", "Suites : None");
			}

			System.Uri proxyUri = AlmeLor.PhotoSharing.Configuration.WebProxy.GetProxy(null).Address;

			// A null proxy address is written as "No proxy"; otherwise the full absolute URI is
			// logged.
			if (proxyUri == null)
			{
				bugReport.WriteMessage("OS", "Proxy : No proxy");
			}
			else
			{
				bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Proxy : {0}", proxyUri.AbsoluteUri));
			}

			Gardatra.Net.TcpProxySettings socksSettings = AlmeLor.PhotoSharing.Configuration.P2PProxy.GetP2PProxy(null, 0);

			// Three cases: no SOCKS proxy; a null or empty user name logs type and endpoint; a
			// non-empty name adds "authenticated" without writing the name itself.
			if (socksSettings.Type == Gardatra.Net.TcpProxyType.None)
			{
				bugReport.WriteMessage("OS", "Socks : No proxy");
			}
			else if ((socksSettings.UserName == null) || (socksSettings.UserName.Length == 0))
			{
				bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Socks : {0} (server : {1})", socksSettings.Type, socksSettings.EndPoint));
			}
			else
			{
				bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Socks : {0} (server : {1}, authenticated)", socksSettings.Type, socksSettings.EndPoint));
			}

			Gardatra.Net.Configuration.FirewallConfiguration firewallConfiguration = Gardatra.Net.Configuration.FirewallConfiguration.Current;

			bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Firewall : {0} (type : {1})", firewallConfiguration.Activity, firewallConfiguration.Type));

			Gardatra.Net.Configuration.NatTraversalConfiguration natTraversalConfiguration = Gardatra.Net.Configuration.NatTraversalConfiguration.Current;

			bugReport.WriteMessage("OS", string.Format(System.Globalization.CultureInfo.InvariantCulture, "NATTraversal : {0} (type : {1})", natTraversalConfiguration.Activity, natTraversalConfiguration.Type));

			bugReport.WriteMessage("Client", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Version : {0}", AlmeLor.Configuration.Constants.ApplicationDescription));
			bugReport.WriteMessage("Client", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Session state : {0}", (context != null) ? context.SessionState : AlmeLor.PhotoSharing.Data.SessionState.Unloaded));
			bugReport.WriteMessage("Client", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Language : {0}", System.Globalization.CultureInfo.CurrentUICulture));
			bugReport.WriteMessage("Client", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Administrator : {0}", Gardatra.Configuration.UserSession.IsAdministrator));

			// The empty catch means a failure while reading the user or settings only drops the
			// user line; every earlier line is already written.
			try
			{
				if ((context != null) && (context.Session != null))
				{
					AlmeLor.PhotoSharing.Data.User user = context.Session.ContactList.User;

					bugReport.WriteMessage("Client", string.Format(System.Globalization.CultureInfo.InvariantCulture, "User : {0}, Id : {1}", user.Nickname, user.UserId));
				}
				else
				{
					// Without a session, the stored "CurrentAccountId" setting is logged instead;
					// Guid.Empty writes no user line at all.
					System.Guid accountId = AlmeLor.Configuration.Settings.Handler.GetGuidValue("CurrentAccountId");

					if (accountId != System.Guid.Empty)
					{
						bugReport.WriteMessage("Client", string.Format(System.Globalization.CultureInfo.InvariantCulture, "User : (no session), Id : {0}", accountId));
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Passes LogReportFlags.None rather than DefaultOptions, and swallows any exception,
		/// including one from creating the Log, so a failed report is silent.
		/// </summary>
		public static void WriteError(string sessionType, System.Exception ex)
		{
			try
			{
				Log bugReport = new Log(AlmeLor.Configuration.Constants.GetPath(AlmeLor.Configuration.SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, sessionType);

				WriteState(bugReport);
				bugReport.WriteError("Error", ex.Message, ex);
				
				FinalizeReport(bugReport, LogReportFlags.None);
			}
			catch {}
		}

		/// <summary>
		/// The log is stamped with range.Begin and range.End is handed to FinalizeReport; a 1.5
		/// second range, for example, logs "Call duration: 1500 ms".
		/// </summary>
		public static void WriteConnectionError(Gardatra.TimeRange range, System.Exception ex)
		{
			try
			{
				Log bugReport = new Log(AlmeLor.Configuration.Constants.GetPath(AlmeLor.Configuration.SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "ClientAccount", range.Begin);

				WriteState(bugReport);
				bugReport.WriteMessage("PhotoSharing", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Call duration: {0} ms", range.Length.TotalMilliseconds));
				bugReport.WriteError("PhotoSharing", "An error occurred in the photo sharing layer", ex);
				
				FinalizeReport(bugReport, LogReportFlags.None, range.End);
			}
			catch {}
		}

		/// <summary>
		/// Built once at type initialization; readonly fixes only the reference, so the collection
		/// itself can still be changed.
		/// </summary>
		public static readonly System.Collections.Specialized.NameValueCollection BugReportHeaders = GetAdditionalHeaders();

		public static LogReportFlags DefaultOptions
		{
			get
			{
				// The stored "BugReport" integer is cast to flags and ORed with Log, so Log is set
				// whatever the setting holds; a stored 0 yields just Log.
				return (LogReportFlags.Log | (LogReportFlags) AlmeLor.Configuration.Settings.Handler.GetInt32Value("BugReport"));
			}
		}

		private static System.Collections.Specialized.NameValueCollection GetAdditionalHeaders()
		{
			System.Collections.Specialized.NameValueCollection headers = new System.Collections.Specialized.NameValueCollection();

			headers.Add("User-Agent", AlmeLor.Configuration.Constants.UserAgent);

			return headers;
		}

		/// <summary>
		/// Uses DefaultOptions, reading the "BugReport" setting on every call.
		/// </summary>
		public static System.Windows.Forms.DialogResult FinalizeReport(Log bugReport)
		{
			return FinalizeReport(bugReport, DefaultOptions);
		}

		public static System.Windows.Forms.DialogResult FinalizeReport(Log bugReport, LogReportFlags flags)
		{
			// DateTime.MinValue stands for no end time being given.
			return	FinalizeReport(bugReport, flags, System.DateTime.MinValue);
		}

		public static System.Windows.Forms.DialogResult FinalizeReport(Log bugReport, LogReportFlags flags, System.DateTime end)
		{
			try
			{
				return AlmeLor.Client.Forms.BugReportForm.ReportError(bugReport, flags, end);
			}
			catch {}

			// Reached only when ReportError threw, so callers see DialogResult.None on failure.
			return System.Windows.Forms.DialogResult.None;
		}
	}
}
