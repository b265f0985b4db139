/*
 * Holds the uninstaller's fixed names, file names, resource prefix and feedback address; every
 * member is static and the type cannot be instantiated.
 */
using System;
using System.Globalization;

using Gardatra.Net;

namespace AlmeLor.Uninstaller
{
    public sealed class Constants
    {
        public const string UninstallerName = "AlmeLorUninstaller";

        public const string ApplicationSettingsFile = "settings.xml";
        /// <summary>
        /// Same name as ApplicationSettingsFile, but read from the install folder instead of
        /// per-user local application data.
        /// </summary>
        public const string ConfigurationFile = "settings.xml";
        public const string InstallXml = "ResInstallXml";

        // Web site
        public const string WebSiteUrl = "www.almelor.example";

        // Open with
        public const string AlmeLorShareAction = "almelor.share";

        // Application Instance Timeout
        public const int InstanceWaitTimeout = 20000; // 20 seconds
        public const int InstanceWaitReady = 4000;    // 4 seconds

        // Feedback URL
        public static readonly Uri UninstallFeedbackUrl = new Uri(String.Format(CultureInfo.InvariantCulture, @"http://{0}/uninstall/?lang={1}", WebSiteUrl, System.Windows.Forms.Application.CurrentCulture));

        private Constants()
        {
        }
    }
}
