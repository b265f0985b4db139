/*
 * Declares three internal enums whose members name the uninstaller's wizard texts, messages and
 * application name.
 */
using System.Security.Principal;
using Microsoft.Win32;
using System.Windows.Forms;

namespace AlmeLor.Uninstaller
{
    /// <summary>
    /// No explicit values are set, so Title is 0 and EndErrorDescription is 11; reordering members
    /// changes their numbers.
    /// </summary>
    internal enum ResWizard { Title, WelcomeTitle, WelcomeDescription, RemoveAllDetails, RemoveAllCheck, WaitUninstallAction, EndOKTitle, EndOKDescription, EndNotOKTitle, EndNotOKDescription, EndErrorTitle, EndErrorDescription }
    internal enum ResMessage { UninstallerAlreadyRunning, ConfirmUninstall, UninstallCompleted, UninstallCanceled, InsufficientPermissions, ErrorOccurred, ApplicationIsRunning }
    internal enum ResText { ApplicationName }
}
