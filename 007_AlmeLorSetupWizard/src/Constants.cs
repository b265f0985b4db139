using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Win32;


namespace AlmeLor.SetupWizard {
    internal class Constants {
        public const string InstallerName = "AlmeLorInstaller";
        public const string InstallXml = "ResInstallXml";

        public const bool DefaultAutostartAtLogon = true;
        public const bool DefaultConfigureFirewall = true;
        public const int DefaultPort = 3737;
        public const string DefaultPath = null;
        public const string ApplicationSettingsFile = "settings.xml";

        public const int InstanceWaitTimeOut = 20000;

        public const string AlmeLorShareAction = "almelor.share";

        /// <summary>
        /// The setup log goes to the parent of the system directory, e.g. C:\Windows; where the
        /// platform has no system directory (Mono off Windows), to the temporary folder.
        /// </summary>
        public static readonly string LogFolder = Environment.SystemDirectory.Length != 0 ? System.IO.Path.GetDirectoryName(Environment.SystemDirectory) : System.IO.Path.GetTempPath();
        private Constants() {
        }

        /// <summary>
        /// Built once, when the type is first used, and sent with every error report.
        /// </summary>
        private static NameValueCollection GetBugReportHeaders() {
            NameValueCollection headers = new NameValueCollection();
            Version version;
            try {
                // GetEntryAssembly returns null when there is no managed entry point. The
                // resulting exception falls back to version 0.0.
                version = Assembly.GetEntryAssembly().GetName().Version;
            }
            catch {
                version = new Version();
            }
            // Gives e.g. "AlmeLor Setup/<version> (<OS>; CLR <runtime>; en-US)". The culture name
            // is empty under the invariant culture.
            string userAgent = string.Format(
                CultureInfo.InvariantCulture,
                "AlmeLor Setup/{0} ({1}; CLR {2}; {3})",
                version,
                Environment.OSVersion,
                Environment.Version,
                Application.CurrentCulture.Name
            );
            headers.Add("User-Agent", userAgent);

            return headers;
        }

        public static readonly Uri ErrorReportUrl = new Uri("http://www.setup-vendor.example/watcher/setupReport.aspx");
        public static readonly Uri HighEncryptionInformationUrl = new Uri("http://www.setup-vendor.example/privacy/highencryption");
        /// <summary>
        /// The User-Agent entry is applied through HttpWebRequest.UserAgent in Log.UploadReport,
        /// not as a plain header.
        /// </summary>
        public static readonly NameValueCollection ErrorReportHeaders = GetBugReportHeaders();
    }
}
