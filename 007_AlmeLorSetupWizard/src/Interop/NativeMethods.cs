/*
 * Declares the calls the setup wizard makes into the Windows shell and COM libraries, plus enums
 * that name CoInitializeSecurity's numeric arguments. PathRelativePathTo goes through a managed
 * wrapper that turns a missing library into a zero result. CoInitializeSecurity is exposed
 * directly, so its callers must handle DllNotFoundException themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace AlmeLor.SetupWizard.Interop {
    /// <summary>
    /// A private constructor and static members only: the class is never instantiated.
    /// </summary>
    internal sealed class NativeMethods {
        public const int MAX_PATH = 260;
        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;

        /// <summary>
        /// Returns nonzero on success. pszPath must have room for MAX_PATH characters.
        /// Where shlwapi.dll is missing (Mono off Windows) no relative path is built: 0.
        /// </summary>
        public static int PathRelativePathTo(System.Text.StringBuilder pszPath, string pszFrom, uint dwAttrFrom, string pszTo, uint dwAttrTo) {
            try {
                return PathRelativePathToNative(pszPath, pszFrom, dwAttrFrom, pszTo, dwAttrTo);
            }
            catch (DllNotFoundException) {
                return 0;
            }
        }

        /// <summary>
        /// Kept private so that every call passes through the wrapper above.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "PathRelativePathTo")]
        private static extern int PathRelativePathToNative(
            System.Text.StringBuilder pszPath,
            string pszFrom, uint dwAttrFrom, string pszTo, uint dwAttrTo);

        /// <summary>
        /// Returns the native result code as an int; each enum argument is marshaled as its
        /// underlying uint value.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "CoInitializeSecurity")]
        public static extern int CoInitializeSecurity(
            IntPtr pVoid,
            int cAuthSvc,
            IntPtr asAuthSvc,
            IntPtr pReserved1,
            AuthenticationLevel dwAuthnLevel,
            ImpersonationLevel dwImpLevel,
            IntPtr pAuthList,
            EOleAuthenticationCapabilities dwCapabilities,
            IntPtr pReserved3
            );

        /// <summary>
        /// The member values are the numeric codes the native call expects, so they must not be
        /// renumbered.
        /// </summary>
        public enum AuthenticationLevel : uint {
            RPC_C_AUTHN_LEVEL_DEFAULT = 0,
            RPC_C_AUTHN_LEVEL_NONE = 1,
            RPC_C_AUTHN_LEVEL_CONNECT = 2,
            RPC_C_AUTHN_LEVEL_CALL = 3,
            RPC_C_AUTHN_LEVEL_PKT = 4,
            RPC_C_AUTHN_LEVEL_PKT_INTEGRITY = 5,
            RPC_C_AUTHN_LEVEL_PKT_PRIVACY = 6,
        }

        public enum ImpersonationLevel : uint {
            RPC_C_IMP_LEVEL_DEFAULT = 0,
            RPC_C_IMP_LEVEL_ANONYMOUS = 1,
            RPC_C_IMP_LEVEL_IDENTIFY = 2,
            RPC_C_IMP_LEVEL_IMPERSONATE = 3,
            RPC_C_IMP_LEVEL_DELEGATE = 4,
        }

        /// <summary>
        /// Marked as flags, so members combine with bitwise OR; EOAC_NONE, being zero, adds no
        /// capability.
        /// </summary>
        [Flags()]
        public enum EOleAuthenticationCapabilities : uint {
            EOAC_NONE = 0x0,
            EOAC_MUTUAL_AUTH = 0x1,
            EOAC_SECURE_REFS = 0x2,
            EOAC_ACCESS_CONTROL = 0x4,
            EOAC_APPID = 0x8,
            EOAC_DYNAMIC = 0x10,
            EOAC_STATIC_CLOAKING = 0x20,
            EOAC_DYNAMIC_CLOAKING = 0x40,
            EOAC_ANY_AUTHORITY = 0x80,
            EOAC_MAKE_FULLSIC = 0x100,
            EOAC_REQUIRE_FULLSIC = 0x200,
            EOAC_AUTO_IMPERSONATE = 0x400,
            EOAC_DEFAULT = 0x800,
            EOAC_DISABLE_AAA = 0x1000,
            EOAC_NO_CUSTOM_MARSHAL = 0x2000,
        }

        private NativeMethods() {
        }
    }
}
