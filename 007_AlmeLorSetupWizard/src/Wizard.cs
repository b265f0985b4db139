/*
 * Entry point of the setup wizard. It prepares the thread for COM and takes a named process lock
 * so a second instance only shows an information message. The first instance hooks both
 * unhandled-exception events, shows WizardSetup with flags taken from the command line, then
 * unhooks them. Unhandled exceptions not counted as cancellation are logged, optionally uploaded,
 * and the log finalized.
 */
using System;
using System.IO;

using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using Gardatra.Configuration;
using Gardatra.Processes;

using AlmeLor.Diagnostics;
using AlmeLor.SetupWizard.Interop;

namespace AlmeLor.SetupWizard {
    public sealed class Wizard {
        private Wizard() {
        }

        internal static void CoInitialize() {
            // Mono refuses to change a running thread's apartment and has no ole32.dll off
            // Windows: there is no COM to set up there.
            try {
            // Must precede the security call; if the apartment cannot be changed, the exception
            // skips CoInitializeSecurity, while Application.OleRequired below still runs.
            Thread.CurrentThread.ApartmentState = ApartmentState.STA;
            NativeMethods.CoInitializeSecurity(
                IntPtr.Zero,
                -1,
                IntPtr.Zero,
                IntPtr.Zero,
                NativeMethods.AuthenticationLevel.RPC_C_AUTHN_LEVEL_PKT,
                NativeMethods.ImpersonationLevel.RPC_C_IMP_LEVEL_IMPERSONATE,
                IntPtr.Zero,
                NativeMethods.EOleAuthenticationCapabilities.EOAC_NONE,
                IntPtr.Zero
                );
            } catch (ThreadStateException) {} catch (DllNotFoundException) {}
            Application.OleRequired();
        }

        private static void Main() {
            CoInitialize();

            // The lock lives for the whole run and is released by the using block after the wizard
            // returns.
            using (ProcessLock mutex = new ProcessLock(Constants.InstallerName)) {
                if (!mutex.AlreadyExists) {
                    Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);

                    CommandLine commandLine = CommandLine.Parse();

                    WizardSetup setup = new WizardSetup();
                    setup.Show(null, commandLine.Contains("update"), commandLine.Contains("impersonated"));

                    // Removal works with new delegate instances because delegates compare equal by
                    // target and method.
                    AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(AppDomain_UnhandledException);
                    Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                }
                else {
                    MessageBox.Show(null, Messages.Message[ResMessage.InstallerAlreadyRunning], Messages.Message[ResInstaller.Name], MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            ReportError(e.Exception, false);
        }

        private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // Thrown objects that are not Exception instances are ignored.
            if (e.ExceptionObject is Exception) {
                ReportError((Exception) e.ExceptionObject, e.IsTerminating);
            }
        }

        private static void ReportError(Exception e, bool terminate) {
            if (Gardatra.ExceptionUtility.IsCanceled(e)) {
                return;
            }

            // The log header is written here, so each reported error forms its own begin/end
            // session in the log file.
            Log log = new Log(Constants.LogFolder, "AlmeLor",Log.LogType.Setup, "Setup", DateTime.Now);
            log.WriteError("UnhandledException", "An unhandled exception occurred during the AlmeLor setup", e);

            // Only a Yes answer uploads; on No, FinalizeReport still appends the entry to the log
            // file.
            bool report = MessageBox.Show(null, Messages.Message[ResMessage.BugReport], Messages.Message[ResInstaller.Name], MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes;
            log.FinalizeReport(report, Constants.ErrorReportUrl, Constants.ErrorReportHeaders);
            // Only the AppDomain handler can pass true, when the runtime says the process is
            // ending; thread exceptions never show this message.
            if (terminate) {
                MessageBox.Show(null, Messages.Message[ResMessage.TerminateOnFatalError], Messages.Message[ResInstaller.Name], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
