/*
 * Prompts for Windows credentials and, when the user confirms, checks them with LogonUser and
 * keeps the resulting account as a WindowsIdentity. ShowDialog picks one of two paths by OS
 * version. On NT 5.1 or later it calls the native CredUIPromptForCredentials with the flags built
 * up through the boolean properties, then CredUIParseUserName, then LogonUser. On older systems it
 * shows a CredentialForm, splits the typed name itself and calls Win32.LogonUser. Caption,
 * Message, Banner, Target and the flag properties are set before ShowDialog, Identity is read
 * after it, and ReleaseIdentity closes the token handle of an identity the caller has finished
 * with.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Gdi;
using Gardatra.Windows.Forms.Interop;
using Gardatra.Security;

namespace Gardatra.Windows.Forms
{
    /// <summary>
    /// Derives from Component so it can sit in a designer container, which then disposes it
    /// together with the container's other components.
    /// </summary>
    public class CredentialsDialog : Component
    {
        #region Enumerations
        
        /// <summary>
        /// Option bits for CredUIPromptForCredentials, passed through unchanged in dwFlags, so each
        /// member must keep its number; the boolean properties below combine them with | and test
        /// them with &amp;.
        /// </summary>
        [Flags]
        private enum CREDUI_FLAGS
        {
            IncorrectPassword = 0x1,
            DoNotPersist = 0x2,
            RequestAdministrator = 0x4,
            ExcludeCertificates = 0x8,
            RequireCertificate = 0x10,
            ShowSaveCheckBox = 0x40,
            AlwaysShowUI = 0x80,
            RequireSmartCard = 0x100,
            PasswordOnlyOK = 0x200,
            ValidateUsername = 0x400,
            CompleteUsername = 0x800,
            Persist = 0x1000,
            ServerCredential = 0x4000,
            ExpectConfirmation = 0x020000,
            GenericCredentials = 0x040000,
            UsernameTargetCredentials = 0x080000,
            KeepUsername = 0x100000,
        }
        
        /// <summary>
        /// Result codes of the two Credui calls, matched by number in ShowDialogXp, where NO_ERROR
        /// is the only value treated as success.
        /// </summary>
        private enum CredUIReturnCodes
        {
            NO_ERROR = 0,
            ERROR_CANCELLED = 1223,
            ERROR_NO_SUCH_LOGON_SESSION = 1312,
            ERROR_NOT_FOUND = 1168,
            ERROR_INVALID_ACCOUNT_NAME = 1315,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_INVALID_FLAGS = 1004,
            ERROR_MORE_DATA = 234,
            
        }
        
        #endregion
        
        /// <summary>
        /// Declared as a class rather than a struct, so passing it to CredUIPromptForCredentials
        /// hands the native side a pointer to these fields laid out in this order; cbSize tells the
        /// native side how many bytes that block holds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class CREDUI_INFO
        {
            /// <summary>
            /// Size of the CREDUI_INFO struct
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(CREDUI_INFO));
            /// <summary>
            /// Handle to win32 window
            /// </summary>
            public IntPtr hwndParent;
            /// <summary>
            /// Message text
            /// </summary>
            public string pszMessageText;
            /// <summary>
            /// Caption text
            /// </summary>
            public string pszCaptionText;
            /// <summary>
            /// Banner
            /// </summary>
            public IntPtr hbmBanner;
        }
        
        #region NativeMethods//IOPriv
        
        /// <summary>
        /// We're only interested in interactive logons, as those are the only
        /// ones we can be sure work for access to network resources
        /// (see MS KB article 111545).
        /// </summary>
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        /// <summary>
        /// Indicates that LogonUser should retrieve a default provider
        /// (see Q180548).
        /// </summary>
        private const int LOGON32_PROVIDER_DEFAULT = 0;
        
        #endregion
        
        #region PInvoke implementation
        /// <summary>
        /// Windows API call to show a credentials dialog to capture a username
        /// and password.
        /// </summary>
        /// <remarks>This function is documented on MSDN at
        /// http://msdn2.microsoft.com/en-us/library/aa375156.aspx
        /// </remarks>
        [DllImport("Credui.dll")]
        private static extern CredUIReturnCodes CredUIPromptForCredentials(
            CREDUI_INFO pUiInfo,
            string pszTargetName,
            IntPtr Reserved,
            int dwAuthError,
            StringBuilder pszUserName,
            int ulUserNameMaxChars,
            IntPtr pszPassword,
            int ulPasswordMaxChars,
            [MarshalAs(UnmanagedType.Bool)]out bool pfSave,
            CREDUI_FLAGS dwFlags);
        /// <summary>
        /// Windows API call to check if the specified username/password
        /// combination are valid, and return an impersonation token for those
        /// credentials.
        /// </summary>
        /// <remarks>This function is documented on MSDN at
        /// http://msdn2.microsoft.com/en-us/library/aa378184.aspx
        /// </remarks>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, IntPtr lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>Signature of the Windows API call to check if the specified
        /// (Windows NT 4.0-compatible) username and password are valid and to
        /// return a token representing those credentials.
        /// </summary>
        /// <remarks>This function is documented on MSDN at
        /// http://msdn2.microsoft.com/en-us/library/aa378184.aspx
        /// </remarks>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);
        
        /// <summary>
        /// Windows API function this class uses to clean up the security token
        /// created by the logon API functions when we have finished with it.
        /// </summary>
        /// <remarks>This function is documented on MSDN at
        /// http://msdn2.microsoft.com/en-us/library/ms724211.aspx
        /// </remarks>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        // For XP+
        [DllImport("Credui.dll", EntryPoint = "CredUIParseUserName")]
        private static extern CredUIReturnCodes CredUIParseUserName(string pszUserName, StringBuilder pszUser, int ulUserMaxChars, StringBuilder pszDomain, int ulDomainMaxChars);
        #endregion

        /// <summary>
        /// Builds a dialog that belongs to no container.
        /// </summary>
        public CredentialsDialog() : this(null) {}
        /// <summary>
        /// When a container is given the dialog adds itself to it, so it is disposed along with the
        /// container's other components.
        /// </summary>
        public CredentialsDialog(IContainer container) {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            if (container != null) container.Add(this);
            
            // Creates the components container that Dispose later releases.
            InitializeComponent();
        }
        
        #region Fields
        
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose(true); null only before the
        /// constructor runs.
        /// </summary>
        private IContainer components = null;
		
        /// <summary>
        /// The prompt path uses caption and message as given; the older path replaces a null or
        /// empty value with a resource text formatted with target.
        /// </summary>
        private string caption;
        private string message;
        /// <summary>
        /// Converted to a GDI bitmap for the native prompt and disposed afterwards, or handed to
        /// the form unchanged on the older path.
        /// </summary>
        private Bitmap banner;
        /// <summary>
        /// Target name passed to the native prompt, and the value formatted into the default
        /// caption and message on the older path.
        /// </summary>
        private string target;

        /// <summary>
        /// Holds every option passed to CredUIPromptForCredentials: 0x1, 0x2, 0x8, 0x80 and 0x40000
        /// give a starting value of 0x4008B, matching the five properties whose DefaultValue is
        /// true; the older path reads only the RequestAdministrator bit.
        /// </summary>
        private CREDUI_FLAGS flags = (
            CREDUI_FLAGS.IncorrectPassword |
            CREDUI_FLAGS.DoNotPersist |
            CREDUI_FLAGS.ExcludeCertificates |
            CREDUI_FLAGS.AlwaysShowUI |
            CREDUI_FLAGS.GenericCredentials
        );
        
        /// <summary>
        /// Replaced only when a dialog yields a logon token, so a later cancelled or failed dialog
        /// leaves the previous identity in place.
        /// </summary>
        private WindowsIdentity identity;
        
        #endregion
        
        #region Constructor - Destructor
        
        /// <summary>
        /// The components container is disposed only on the Dispose() path, not from a finalizer;
        /// Component then finishes its own cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        
        #region Implementation
        
        #region Old method
        
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        
        #endregion
        
        #region New method
        
        /// <summary>
        /// Returns OK or Cancel (or whatever the form returns on the older path); errors from the
        /// prompt or the logon can surface as exceptions instead of a result, and Identity is set
        /// only after a logon produced a token.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            // NT platform at version 5.1 or higher takes the CredUI path; for example version 5.0,
            // or any non-NT platform, takes the form-based path.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(5, 1)) {
                return ShowDialogXp(parent);
            } else {
                return ShowDialogW2K(parent);
            }    
        }
        
        #region W2K version
        /// <summary>
        /// Shows a CredentialForm, splits the typed name into account and domain, and logs on with
        /// the typed password; the form is disposed before the token becomes an Identity.
        /// </summary>
        private DialogResult ShowDialogW2K(IWin32Window parent) 
        {
            IntPtr tokenHandle = IntPtr.Zero;
            DialogResult result;
            using (CredentialForm asker = new CredentialForm()) {
                
                // A null or empty caption falls back to the resource text formatted with target
                // under the current culture; Message below follows the same rule.
                if (caption != null && caption.Length > 0) {
                    asker.Caption = caption;
                } else {
                    asker.Caption = string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Messages.Message[ResCredentials.DefaultCaption],
                        target
                    );
                }
                
                if (message != null && message.Length > 0) {
                    asker.Message = message;
                } else {
                    asker.Message = string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Messages.Message[ResCredentials.DefaultMessage],
                        target
                    );
                }
                
                // With RequestAdministrator set, the form is given the member users of the local
                // Administrators group, obtained through WindowsGroup.
                if (RequestAdministrator) {
                    asker.AddWindowUsers(
                        WindowsGroup.LocalAdministrators.GetMemberUsers()
                    );
                }
                
                if (banner != null) asker.Banner = banner;
                // Without an owner the prompt is centred on the screen, as Windows places it.
                if (parent == null) asker.StartPosition = FormStartPosition.CenterScreen;
             
                // Only OK leads to a logon attempt; any other result is returned with tokenHandle
                // still zero and Identity untouched.
                result = asker.ShowDialog(parent);
                if (result == DialogResult.OK) {
                    bool changePriority = false;
                    string machineName;
                    string userName;
                    
                    // The name is split on backslash first; only when that yields a single part is
                    // it split on @, and changePriority records that those parts come in the
                    // opposite order.
                    string[] splittedName = asker.Username.Split('\\');
                    if (splittedName.Length == 1) {
                        splittedName = asker.Username.Split('@');
                        changePriority = true;
                    }
                    
                    // Either way the account ends in machineName and the domain in userName:
                    // "DOM\bob" gives ["DOM","bob"], so userName "DOM" and machineName "bob";
                    // "bob@DOM" gives ["bob","DOM"] and, read the other way round, the same pair.
                    if (splittedName.Length == 2) {
                        if (changePriority) {
                            userName    = splittedName[1];
                            machineName = splittedName[0];
                        } else {
                            userName    = splittedName[0];
                            machineName = splittedName[1];
                        }
                    } else if (splittedName.Length == 1) {
                        machineName = splittedName[0];
                        userName = "";
                    } else {
                        // Three or more parts, for example "a\b\c" or "a@b@c", are rejected with a
                        // plain Exception before any logon is tried.
                        throw new Exception ("Invalid user name");
                    }
                    
                    // machineName is passed first and userName second, with the form's password,
                    // an interactive logon and the default provider; on success tokenHandle
                    // receives the logon token.
                    if (!Win32.LogonUser (
                        machineName.ToString (),
                        userName.ToString (),
                        asker.Password, 
                        LOGON32_LOGON_INTERACTIVE, 
                        LOGON32_PROVIDER_DEFAULT,
                        out tokenHandle)
                        ) {
                        // A refused logon leaves a Win32 code (ERROR_LOGON_FAILURE), no failing
                        // HRESULT: nothing is thrown, and OK comes back without a token.
                        Marshal.ThrowExceptionForHR(Marshal.GetLastWin32Error ());
                    }
                }
            }
       
            // tokenHandle is still IntPtr.Zero after a non-OK result, so Identity changes only
            // when a logon produced a token.
            if (tokenHandle != IntPtr.Zero) {
                // Turns a login handle into an identity.
                identity = new System.Security.Principal.WindowsIdentity(tokenHandle);
            }
            
            return result;
        }
        #endregion
        
        #region XP version
        
        /// <summary>
        /// Calls the native prompt, parses the returned name, logs on with the password still in
        /// unmanaged memory, and returns OK only when all three steps succeed, otherwise Cancel or
        /// an exception.
        /// </summary>
        private DialogResult ShowDialogXp(IWin32Window parent) 
        {
            IntPtr tokenHandle = IntPtr.Zero;
            CredUIReturnCodes returnCode;
			GdiBitmap hbmBanner = null;
			
			// The managed Banner is converted to a GDI bitmap whose handle goes into CREDUI_INFO;
			// the outer finally disposes it whether the prompt succeeds or throws.
			if (banner != null) {
				hbmBanner = GdiBitmap.FromBitmap(banner);
			}
			
			try {
    			// 256-character buffers. The prompt fills userName; following the parameter order
    			// of CredUIParseUserName, the account part lands in userDomain and the domain part
    			// in domainUserName.
    			StringBuilder userName = new StringBuilder(256);
	    		StringBuilder userDomain = new StringBuilder(256);
	    		StringBuilder domainUserName = new StringBuilder(256);
	    		
                // In this method the password never becomes a managed string: it stays in a
                // 256-byte unmanaged block that is wiped and freed in the finally below.
                int passwordMaxLength = 256;
                IntPtr passwordPtr = Marshal.AllocHGlobal(passwordMaxLength);
                try {
                 
                    // Zeroes the first four bytes so the block starts out holding an empty string.
                    Marshal.WriteInt32(passwordPtr, 0);
                    
                    CREDUI_INFO info = new CREDUI_INFO();
                    
                    // Without a parent, hwndParent stays IntPtr.Zero.
                    if (parent != null) info.hwndParent = parent.Handle;
                    
                    info.pszCaptionText = caption;
                    info.pszMessageText = message;

                    if (hbmBanner != null) info.hbmBanner = hbmBanner.Handle;
                    
                    bool save;
                    
                    returnCode = CredUIPromptForCredentials(
                        info,
                        target,
                        IntPtr.Zero,
                        0,
                        userName,
			            userName.Capacity,
                        passwordPtr,
                        passwordMaxLength,
                        out save,
                        flags
                    );
                    
                    // Each call runs only if the one before returned NO_ERROR, so returnCode ends
                    // up holding the first failing code.
                    if (returnCode == CredUIReturnCodes.NO_ERROR)
                        returnCode = CredUIParseUserName(userName.ToString(), userDomain, userDomain.Capacity, domainUserName, domainUserName.Capacity);
                    
                    // LogonUser runs only after both Credui calls succeed; it receives the parsed
                    // account, the parsed domain and the raw password pointer, and fills
                    // tokenHandle on success.
                    if (returnCode == CredUIReturnCodes.NO_ERROR && !LogonUser(userDomain.ToString(), domainUserName.ToString(), passwordPtr, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out tokenHandle)) 
                    {
                        Marshal.ThrowExceptionForHR(Marshal.GetLastWin32Error());
                    } 
                    
                    // The six listed codes throw a plain Exception; NO_ERROR, ERROR_CANCELLED and
                    // any other code, ERROR_MORE_DATA included, fall through and become OK or
                    // Cancel below.
                    switch (returnCode) 
                    {
                        case CredUIReturnCodes.ERROR_INVALID_PARAMETER:
                        case CredUIReturnCodes.ERROR_INSUFFICIENT_BUFFER:
                        case CredUIReturnCodes.ERROR_INVALID_FLAGS:
                        case CredUIReturnCodes.ERROR_NOT_FOUND:
                        case CredUIReturnCodes.ERROR_NO_SUCH_LOGON_SESSION:
                        case CredUIReturnCodes.ERROR_INVALID_ACCOUNT_NAME:
                            throw new Exception();
                            
                        
                        case CredUIReturnCodes.NO_ERROR:
                        case CredUIReturnCodes.ERROR_CANCELLED:
                            break;
                        
                        
                        default:
                            break;
                    }
                } finally {
                    // Every one of the 256 bytes is overwritten with zero before the block is
                    // freed, even when the logon threw, so the password does not stay in released
                    // memory.
                    if (passwordPtr != IntPtr.Zero) {
                        for (int i = 0; i < passwordMaxLength; i++)
                        Marshal.WriteByte(passwordPtr, i, 0);
                    Marshal.FreeHGlobal(passwordPtr);
                    }
                }
			} finally {
			     // Runs after the prompt returns or throws, releasing the GDI handle that was
			     // handed to the native call.
			     if (hbmBanner != null) {
			         hbmBanner.Dispose();
			     } 
		    }
    
            if (tokenHandle != IntPtr.Zero) {
                // Turns a login handle into an identity.
                identity = new System.Security.Principal.WindowsIdentity(tokenHandle);
            }
            
            // Only NO_ERROR gives OK; cancellation and any code that did not throw above give
            // Cancel.
            if (returnCode != CredUIReturnCodes.NO_ERROR) {
                return DialogResult.Cancel;
            } else {
                return DialogResult.OK;
            }
        }
        
        #endregion
        
        #endregion
        
        #endregion
        
        #region Properties
        
        public string Caption {
            get {return caption;}
            set {caption = value;}
        }
        
        public string Message {
            get {return message;}
            set {message = value;}
        }
        
        public Bitmap Banner {
            get {return banner;}
            set {banner = value;}
        }
        
        public string Target {
            get {return target;}
            set {target = value;}
        }
        
        /// <summary>
        /// Null until a dialog produces a logon token; pass it to ReleaseIdentity when done with
        /// it.
        /// </summary>
        public WindowsIdentity Identity {
            get {return identity;}
        }
        
        /// <summary>
        /// Each flag property maps to one bit of flags: the getter is true when that bit is set,
        /// and the setter ORs it in or masks it out, leaving the other bits alone;
        /// DefaultValue(true) marks the bits the field starts with.
        /// </summary>
        [DefaultValue(true)]
        public bool IncorrectPassword {
            get {return !((flags & CREDUI_FLAGS.IncorrectPassword) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.IncorrectPassword;
                else flags &= ~CREDUI_FLAGS.IncorrectPassword;
            }
        }
        
        [DefaultValue(true)]
        public bool DoNotPersist {
            get {return !((flags & CREDUI_FLAGS.DoNotPersist) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.DoNotPersist;
                else flags &= ~CREDUI_FLAGS.DoNotPersist;
            }
        }
        
        /// <summary>
        /// Also read by the older path, where setting it fills the form with the local
        /// administrators.
        /// </summary>
        [DefaultValue(false)]
        public bool RequestAdministrator {
            get {return !((flags & CREDUI_FLAGS.RequestAdministrator) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.RequestAdministrator;
                else flags &= ~CREDUI_FLAGS.RequestAdministrator;
            }
        }
        
        [DefaultValue(true)]
        public bool ExcludeCertificates {
            get {return !((flags & CREDUI_FLAGS.ExcludeCertificates) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.ExcludeCertificates;
                else flags &= ~CREDUI_FLAGS.ExcludeCertificates;
            }
        }
        
        [DefaultValue(false)]
        public bool RequireCertificate {
            get {return !((flags & CREDUI_FLAGS.RequireCertificate) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.RequireCertificate;
                else flags &= ~CREDUI_FLAGS.RequireCertificate;
            }
        }
        
        [DefaultValue(false)]
        public bool ShowSaveCheckBox {
            get {return !((flags & CREDUI_FLAGS.ShowSaveCheckBox) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.ShowSaveCheckBox;
                else flags &= ~CREDUI_FLAGS.ShowSaveCheckBox;
            }
        }
        
        [DefaultValue(true)]
        public bool AlwaysShowUI {
            get {return !((flags & CREDUI_FLAGS.AlwaysShowUI) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.AlwaysShowUI;
                else flags &= ~CREDUI_FLAGS.AlwaysShowUI;
            }
        }
        
        [DefaultValue(false)]
        public bool RequireSmartCard {
            get {return !((flags & CREDUI_FLAGS.RequireSmartCard) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.RequireSmartCard;
                else flags &= ~CREDUI_FLAGS.RequireSmartCard;
            }
        }
        
        [DefaultValue(false)]
        public bool PasswordOnlyOK {
            get {return !((flags & CREDUI_FLAGS.PasswordOnlyOK) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.PasswordOnlyOK;
                else flags &= ~CREDUI_FLAGS.PasswordOnlyOK;
            }
        }
        
        [DefaultValue(false)]
        public bool ValidateUsername {
            get {return !((flags & CREDUI_FLAGS.ValidateUsername) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.ValidateUsername;
                else flags &= ~CREDUI_FLAGS.ValidateUsername;
            }
        }
        
        [DefaultValue(false)]
        public bool CompleteUsername {
            get {return !((flags & CREDUI_FLAGS.CompleteUsername) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.CompleteUsername;
                else flags &= ~CREDUI_FLAGS.CompleteUsername;
            }
        }
        
        [DefaultValue(false)]
        public bool Persist {
            get {return !((flags & CREDUI_FLAGS.Persist) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.Persist;
                else flags &= ~CREDUI_FLAGS.Persist;
            }
        }
        
        [DefaultValue(false)]
        public bool ServerCredential {
            get {return !((flags & CREDUI_FLAGS.ServerCredential) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.ServerCredential;
                else flags &= ~CREDUI_FLAGS.ServerCredential;
            }
        }
        
        [DefaultValue(false)]
        public bool ExpectConfirmation {
            get {return !((flags & CREDUI_FLAGS.ExpectConfirmation) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.ExpectConfirmation;
                else flags &= ~CREDUI_FLAGS.ExpectConfirmation;
            }
        }
        
        [DefaultValue(true)]
        public bool GenericCredentials {
            get {return !((flags & CREDUI_FLAGS.GenericCredentials) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.GenericCredentials;
                else flags &= ~CREDUI_FLAGS.GenericCredentials;
            }
        }
        
        [DefaultValue(false)]
        public bool UsernameTargetCredentials {
            get {return !((flags & CREDUI_FLAGS.UsernameTargetCredentials) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.UsernameTargetCredentials;
                else flags &= ~CREDUI_FLAGS.UsernameTargetCredentials;
            }
        }
        
        [DefaultValue(false)]
        public bool KeepUsername {
            get {return !((flags & CREDUI_FLAGS.KeepUsername) == 0);}
            set {
                if (value) flags |= CREDUI_FLAGS.KeepUsername;
                else flags &= ~CREDUI_FLAGS.KeepUsername;
            }
        }
        
        #endregion
        
        #region Basics Methods
        
        /// <summary>
        /// Closes the handle returned by identity.Token; a null identity is ignored.
        /// </summary>
        public static void ReleaseIdentity(WindowsIdentity identity) 
        {
            if ( identity != null )
				CloseHandle(identity.Token);
        }
        #endregion
    }
}
