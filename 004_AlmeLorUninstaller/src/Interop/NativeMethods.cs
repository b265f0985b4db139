using System;
using System.Runtime.InteropServices;

namespace AlmeLor.Uninstaller.Interop
{
    /// <summary>
    /// Holds only static P/Invoke declarations. The private constructor prevents instances.
    /// </summary>
    internal class NativeMethods
    {
        private NativeMethods()
        {
        }

        /// <summary>
        /// Specifies the authentication level to be used with the
        /// <see cref="CoInitializeSecurity"/> method.
        /// </summary>
        public enum AuthenticationLevel : uint
        {
            /// <summary>
            /// Values mirror the native RPC_C_AUTHN_LEVEL constants. The uint base matches the
            /// DWORD parameter.
            /// </summary>
            RPC_C_AUTHN_LEVEL_DEFAULT = 0,
            RPC_C_AUTHN_LEVEL_NONE = 1,
            RPC_C_AUTHN_LEVEL_CONNECT = 2,
            RPC_C_AUTHN_LEVEL_CALL = 3,
            RPC_C_AUTHN_LEVEL_PKT = 4,
            RPC_C_AUTHN_LEVEL_PKT_INTEGRITY = 5,
            RPC_C_AUTHN_LEVEL_PKT_PRIVACY = 6,
        }

        /// <summary>
        /// Specifies the impersonation level to be used with the 
        /// <see cref="CoInitializeSecurity"/> method.
        /// </summary>
        public enum ImpersonationLevel : uint
        {
            /// <summary>
            /// Values mirror the native RPC_C_IMP_LEVEL constants and are passed as a DWORD.
            /// </summary>
            RPC_C_IMP_LEVEL_DEFAULT = 0,
            RPC_C_IMP_LEVEL_ANONYMOUS = 1,
            RPC_C_IMP_LEVEL_IDENTIFY = 2,
            RPC_C_IMP_LEVEL_IMPERSONATE = 3,
            RPC_C_IMP_LEVEL_DELEGATE = 4,
        }

        /// <summary>
        /// Defines the capabilities of the security manager.
        /// </summary>
        [Flags]
        public enum EOleAuthenticationCapabilities : uint
        {
            /// <summary>
            /// Each value is a distinct bit, so capabilities combine with |. EOAC_NONE (zero)
            /// requests none.
            /// </summary>
            EOAC_NONE = 0,
            EOAC_MUTUAL_AUTH = 1,
            EOAC_SECURE_REFS = 2,
            EOAC_ACCESS_CONTROL = 4,
            EOAC_APPID = 8,
            EOAC_DYNAMIC = 0x10,
            EOAC_STATIC_CLOAKING = 0x20,
            EOAC_DYNAMIC_CLOAKING = 0x40,
            EOAC_ANY_AUTHORITY = 0x80,
            EOAC_MAKE_FULLSIC = 0x100,
            EOAC_REQUIRE_FULLSIC = 0x200,
            EOAC_AUTO_IMPERSONATE = 0x400,
            EOAC_DEFAULT = 0x800,
            EOAC_DISABLE_AAA = 0x1000,
            /// <summary>
            /// SetLastError is off on the import below because the function reports failure through
            /// its HRESULT return value.
            /// </summary>
            EOAC_NO_CUSTOM_MARSHAL = 0x2000,
        }

        /// <summary>
        /// Performs initialization of the security for the current process. The method registers
        /// security information and establishes the security settings, such as role-based authorization,
        /// authentication level, impersonation level, and so forth.
        /// </summary>
        /// <param name="pVoid">
        /// Currently unused; must be set to null.
        /// </param>
        /// <param name="cAuthSvc">
        /// The count of services that this process intends to use.
        /// </param>
        /// <param name="asAuthSvc">
        /// Pointer to array of COAUTHNSERVICEINFO structures to contain entry for each authentication service that
        /// process intends to use. If cAuthSvc is -1, then this parameter is ignored.
        /// </param>
        /// <param name="pReserved1">
        /// Reserved for future use.
        /// </param>
        /// <param name="dwAuthnLevel">
        /// The default authentication level for the process.
        /// </param>
        /// <param name="dwImpLevel">
        /// The default impersonation level for proxies.
        /// </param>
        /// <param name="pAuthList">
        /// Currently unused; must be set to null.
        /// </param>
        /// <param name="dwCapabilities">
        /// Additional capabilities of the client or server.
        /// </param>
        /// <param name="pReserved3">
        /// Reserved for future use.
        /// </param>
        /// <returns>
        /// This method returns S_OK on success; otherwise, it returns a Windows error code.
        /// </returns>
        [DllImport("ole32.dll", SetLastError = false)]
        public static extern int CoInitializeSecurity(IntPtr pVoid, int cAuthSvc, IntPtr asAuthSvc, IntPtr pReserved1, AuthenticationLevel dwAuthnLevel,
            ImpersonationLevel dwImpLevel, IntPtr pAuthList, EOleAuthenticationCapabilities dwCapabilities, IntPtr pReserved3);
    }
}
