using System;
using System.Text;
using System.Runtime.InteropServices;
using Gardatra.IO;
using Gardatra.Interop;

namespace Gardatra.Configuration
{
    /// <summary>
    /// A platform identifier, and provides version information about the platform for the current OS platform.
    /// </summary>
    public sealed class Platform
    {
		private Platform()
		{
		}

		// kernel32's GetVersionEx is there only on Windows (Mono on Unix has none): elsewhere the
		// query counts as failed.
		internal static readonly bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
		
        /// <summary>
        /// Gets the platform directory for the operating system.
        /// </summary>
        /// <value>The platform directory</value>
        public static string PlatformDirectory
        {
            get { return Folder.GetFolderPath(SpecialFolder.WindowsDirectory); }
        }

        /// <summary>
        /// Gets the Microsoft .NET Framework directory.
        /// </summary>
        /// <value>The Microsoft .NET Framework directory</value>
        public static string FrameworkDirectory
        {
            get
		    {
                // The buffer holds MAX_PATH characters. Passing one less than the capacity leaves
                // room for the terminator.
                StringBuilder dir = new StringBuilder(Constants.MAX_PATH);
                Int32 length;

                NativeMethods.GetCORSystemDirectory(dir, dir.Capacity - 1, out length);
                return dir.ToString();
			}
        }

		/// <summary>
		/// Gets the service pack description for the operating system.
		/// </summary>
		/// <value>The service pack description for the operating system.</value>
		public static string ServicePackDescription
		{
			get
			{
				NativeMethods.OSVERSIONINFO versionInfo = new NativeMethods.OSVERSIONINFO();
				// The size field tells GetVersionEx which structure it receives and must be set
				// before the call.
				versionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(NativeMethods.OSVERSIONINFO));

				// Returns an empty string when the version query fails.
				return (windows && NativeMethods.GetVersionEx(ref versionInfo) ? versionInfo.szCSDVersion : "");
			}
		}

		/// <summary>
		/// Gets the service pack version of the operating system.
		/// </summary>
		/// <value>The service pack version of the operating system.</value>
		public static Version ServicePackVersion
		{
            get
            {
				NativeMethods.OSVERSIONINFOEX versionInfoEx = new NativeMethods.OSVERSIONINFOEX();
				// Setting the extended structure's size makes the call also fill in the service
				// pack numbers, product type and suite mask.
				versionInfoEx.dwOSVersionInfoSize = Marshal.SizeOf(typeof(NativeMethods.OSVERSIONINFOEX));

				return (windows && NativeMethods.GetVersionEx(ref versionInfoEx) ?
						new Version(versionInfoEx.wServicePackMajor, versionInfoEx.wServicePackMinor) : new Version());
			}
		}

        /// <summary>
        /// Gets the operating system version.
        /// </summary>
        /// <value>The operating system version.</value>
        public static PlatformSubType SubType
        {
            get 
			{
				NativeMethods.OSVERSIONINFOEX versionInfoEx = new NativeMethods.OSVERSIONINFOEX();
				versionInfoEx.dwOSVersionInfoSize = Marshal.SizeOf(typeof(NativeMethods.OSVERSIONINFOEX));

                // Returns Unknown when the query fails.
                return (windows && NativeMethods.GetVersionEx(ref versionInfoEx) ? (PlatformSubType)versionInfoEx.wProductType : PlatformSubType.Unknown);
			}
        }

		/// <summary>
		/// Gets the product mask that identifies the platform being used.
		/// </summary>
		/// <value>The product mask that identifies the platform being used.</value>
		public static PlatformPackages PackageMask
		{
			get
			{
				NativeMethods.OSVERSIONINFOEX versionInfoEx = new NativeMethods.OSVERSIONINFOEX();
				versionInfoEx.dwOSVersionInfoSize = Marshal.SizeOf(typeof(NativeMethods.OSVERSIONINFOEX));

				// Returns None when the query fails, so callers can test bits without a separate
				// failure check.
				return (windows && NativeMethods.GetVersionEx(ref versionInfoEx) ? (PlatformPackages)versionInfoEx.wSuiteMask : PlatformPackages.None);
			}
		}

		/// <summary>
		/// Gets a collection of packages that are available on the current operating system.
		/// </summary>
		public static PlatformPackageCollection Packages
		{
			// A new collection is built on every access, so the operating system is read each
			// time.
			get { return new PlatformPackageCollection(); }
		}
	}
}
