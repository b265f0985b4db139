/*
 * Starts the client process: it sets COM security on the main thread, checks for the runtime
 * config file, then takes a per-user process lock so that only one instance runs the UI and later
 * launches pass their command line to the running one. The owning instance listens for remoting
 * calls, starts required services in the background, and keeps building and running a main form
 * until runMode becomes Exited. Errors raised on the UI thread or unhandled in the app domain all
 * go through ReportUnhandledError. That method filters known noise, writes a log report and, when
 * the process is terminating, warns the user and disconnects the session.
 */
namespace AlmeLor.Client {
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting.Messaging;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows.Forms;
    using Gardatra;
    using Gardatra.Configuration;
    using Gardatra.Drawing;
    using Gardatra.IO;
    using Gardatra.Net;
    using Gardatra.AlmeLor.Security;
    using Gardatra.Processes;
    using AlmeLor.Client.Forms;
    using AlmeLor.Configuration;
    using AlmeLor.Data;
    using AlmeLor.Diagnostics;
    using AlmeLor.PhotoSharing.Data;
    using AlmeLor.Remoting;
    using ServiceProcess = System.ServiceProcess;
    using File = System.IO.File;

    /// <summary>
    /// Represents the main class of the AlmeLor
    /// client.
    /// </summary>
    public sealed class EntryPoint {
        /// <summary>
        /// The current main form. It is null before Run builds the first form and after the run
        /// loop ends, and it is read through MainForm and BestParentWindow.
        /// </summary>
        static MainForm mainForm;

        // Runtime global fields
        static RunMode runMode = RunMode.Launched;

        /// <summary>
        /// Native declaration wrapped by the public CoInitializeSecurity below, which turns its
        /// returned HRESULT into an exception.
        /// </summary>
        [DllImport("ole32.dll")]
        static extern int CoInitializeSecurity(IntPtr pVoid,
            int cAuthSvc, IntPtr asAuthSvc, IntPtr pReserved1,
            AuthenticationLevel dwAuthnLevel,
            ImpersonationLevel dwImpLevel, IntPtr pAuthList,
            EOleAuthenticationCapabilities dwCapabilities, IntPtr pReserved3);

        /// <summary>
        /// Private so that this static-only class cannot be created.
        /// </summary>
        private EntryPoint() {
            // Prevent this class from being instantiated
        }

        internal static IWin32Window BestParentWindow {
            get {
                // Uses the main form as owner only when it exists, is visible and is not
                // minimized, so dialogs such as the termination message never attach to a hidden
                // or minimized owner.
                if (mainForm != null && mainForm.Exists && mainForm.Visible && mainForm.WindowState != FormWindowState.Minimized) {
                    return mainForm;
                }
                return new Gardatra.Windows.Forms.DesktopWindow();
            }
        }

        /// <summary>
        /// Run keeps recreating the main form while this is anything but Exited. Setting it to
        /// Exited before the message loop returns therefore ends the process; it starts as
        /// Launched.
        /// </summary>
        internal static RunMode RunMode {
            get { return runMode; }
            set { runMode = value; }
        }

        internal static Settings Settings {
            get { return Settings.Handler; }
        }

        internal static MainForm MainForm {
            get { return mainForm; }
        }

        /// <summary>
        /// Main entry point of the client.
        /// </summary>
        public static void Main() {
            // A failure to set COM security is reported but does not stop startup; Run still
            // executes.
            try {
                CoInitializeSecurity();
            } catch (Exception ex) {
                Client.Helpers.MainFormHelper.ReportError(ex);
            } catch {
                Client.Helpers.MainFormHelper.ReportError(ExceptionUtility.GetUnmanagedException());
            }

            try {
                Run();
            } catch (Exception ex) {
                // Any exception escaping Run counts as terminating, so the user sees the
                // termination message and the session is disconnected.
                ReportUnhandledError(ex, true);
            } catch {
                // The general catch covers throws that are not Exception objects; ExceptionUtility
                // wraps them so they can be reported the same way.
                ReportUnhandledError(ExceptionUtility.GetUnmanagedException(), true);
            }
        }

        internal static void ReportUnhandledError(Exception ex, bool terminating) {
            try {
                // A null exception skips filtering and is always reported. For the rest, None
                // drops the error entirely and Silent logs it without forcing a report.
                ErrorFilterResult result = (ex == null) ? ErrorFilterResult.Report : FilterSilentException(ex);
                if (result == ErrorFilterResult.None) {
                    return;
                }

                Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "UnhandledException");
                LogUtility.WriteState(log);
                string message = "An unhandled exception occurred";
                log.WriteError("UnhandledException", message, ex);
                log.WriteMessage("UnhandledException", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Terminating application : {0}", terminating));

                // Silent results finalize the log with no flags, while Report results add Force to
                // the default options.
                LogReportFlags flags = (result == ErrorFilterResult.Silent) ? LogReportFlags.None : LogUtility.DefaultOptions | LogReportFlags.Force;
                LogUtility.FinalizeReport(log, flags);

                // The termination prompt comes only after the log is finalized. The empty catch
                // below keeps this method, which runs from exception handlers, from throwing
                // again.
                if (terminating) {
                    PrepareTerminate();
                }
            } catch {
            }
        }

        /// <summary>
        /// Initializes COM security for the process.
        /// </summary>
        public static void CoInitializeSecurity() {
            // The thread is set to a single-threaded apartment before the COM call and before
            // Application.OleRequired in Run.
            Thread.CurrentThread.ApartmentState = System.Threading.ApartmentState.STA;

            // A count of -1 lets COM choose the authentication services; the call asks for
            // packet-level authentication and impersonation, with no extra capabilities.
            int retVal = CoInitializeSecurity(
                IntPtr.Zero,
                -1,
                IntPtr.Zero,
                IntPtr.Zero,
                AuthenticationLevel.RPC_C_AUTHN_LEVEL_PKT,
                ImpersonationLevel.RPC_C_IMP_LEVEL_IMPERSONATE,
                IntPtr.Zero,
                EOleAuthenticationCapabilities.EOAC_NONE,
                IntPtr.Zero);
            // A failure HRESULT becomes an exception, which Main reports before continuing.
            Marshal.ThrowExceptionForHR(retVal);
        }

        static void Run() {
            try {
                string configPath = Application.ExecutablePath + ".config";
                // On runtime 2.0 or later without a .config beside the executable, this launch
                // always ends at the return below. An administrator choosing Yes exits after a
                // browser launch; No writes the embedded config and restarts. Non-administrators
                // only get a warning.
                if (Environment.Version >= new Version(2, 0) && !File.Exists(configPath)) {
                    if (UserSession.IsAdministrator) {
                        switch (MessageBox.Show(Messages.Message[ResMainWindow.FrameworkVersionMessage], Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) {
                            case DialogResult.Yes:
                                Gardatra.Net.WebBrowser.Launch(new Uri("http://www.photosite.example/downloads/framework.net.1.1.htm"));
                                Application.Exit();
                                break;
                            case DialogResult.No:
                                string resourceBaseNamespace = "AlmeLor.Client.Resources";
                                Assembly assembly = Assembly.GetExecutingAssembly();
                                // The resource name is the base namespace plus the file name. The
                                // restart lets the new process read the written config when it
                                // starts.
                                using (Stream configStream = assembly.GetManifestResourceStream(resourceBaseNamespace + ".almelor.exe.config")) {
                                    using (FileStream configFile = new FileStream(configPath, FileMode.Create, FileAccess.Write)) {
                                        StreamUtility.Copy(configFile, configStream);
                                    }
                                }
                                Gardatra.Processes.Process.Current.Restart();
                                break;
                        }
                    } else {
                        MessageBox.Show(Messages.Message[ResMainWindow.FrameworkVersionNonAdminMessage], Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    return;
                }
            } catch {
            }

            try {
                // Failures in font preparation or thread naming are logged as non-terminating, and
                // startup continues.
                FontUtility.PrepareFonts();

                Thread.CurrentThread.Name = "MainForm";
            } catch (Exception ex) {
                ReportUnhandledError(ex, false);
            } catch {
                ReportUnhandledError(ExceptionUtility.GetUnmanagedException(), false);
            }

            // The handlers added here are removed in the outer finally, even when locking or the
            // UI loop throws.
            Application.OleRequired();
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;
            try {
                ProcessLock processLock;
                try {
                    processLock = new AlmeLorLock();
                } catch {
                    // If the AlmeLorLock constructor throws, the nolock switch swaps in a
                    // simple per-user lock; without the switch the original error is rethrown.
                    if (CommandLine.Parse("/", "=", true).Contains("nolock")) {
                        // Falls back to a plain per-user lock only when the nolock switch is
                        // given; otherwise the constructor error propagates.
                        processLock = new ProcessLock("AlmeLor-" + Environment.UserName);
                    } else {
                        throw;
                    }
                }
                using (processLock) {
                    // AlreadyExists means another instance holds the lock, so this launch forwards
                    // its command line through AlmeLorHost. An InvalidOperationException triggers
                    // Retry, and the recheck below lets a successful retry make this process the
                    // owner. Other exceptions propagate.
                    if (processLock.AlreadyExists) {
                        try {
                            AlmeLorHost host = new AlmeLorHost();
                            host.ExecuteCommandLine();
                        } catch (Exception ex) {
                            if (ex is System.InvalidOperationException) {
                                processLock.Retry();
                            } else {
                                throw;
                            }
                        }
                    }

                    if (!processLock.AlreadyExists) {
                        // The listener uses the configured public port and is always stopped in
                        // the finally below.
                        RemotingHandler.StartListening(typeof(RemotingHandler), Settings.GetInt32Value("PublicRemotingPort"));
                        try {
                            // BeginInvoke runs StartRequiredServices on a pool thread without
                            // waiting; no EndInvoke is called, so that method handles its own
                            // errors.
                            new VoidDelegate(StartRequiredServices).BeginInvoke(null, null);
                            bool firstTime = true;
                            // Each pass builds a new MainForm, and only the first gets firstTime
                            // true. The loop repeats whenever Application.Run returns while
                            // runMode is not Exited.
                            while (runMode != RunMode.Exited) {
                                LoadingForm splashScreen = null;
                                try {
                                    if (Settings.GetBoolValue("ShowSplashScreen")) {
                                        splashScreen = new LoadingForm();
                                        splashScreen.Cursor = Cursors.AppStarting;

                                        splashScreen.Show();
                                    }
                                    mainForm = new MainForm(firstTime);
                                    firstTime = false;
                                    ThreadMessageFilter threadMessageFilter = new ThreadMessageFilter(mainForm);
                                    Application.AddMessageFilter(threadMessageFilter);

                                    mainForm.ContinueStart();
                                } finally {
                                    // The splash screen is hidden and disposed even if building or
                                    // starting the form throws, and before FinalizeStart.
                                    if (splashScreen != null) {
                                        splashScreen.Hide();
                                        splashScreen.Dispose();
                                    }
                                }
                                mainForm.FinalizeStart();
                                Application.Run();
                            }

                            // Cleared so that BestParentWindow and PrepareTerminate no longer see
                            // a form after the loop.
                            mainForm = null;
                        } finally {
                            RemotingHandler.StopListening();
                        }
                    }
                }
            } finally {
                Application.ThreadException -= Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException -= AppDomain_UnhandledException;
            }

            RSAProviderDispenser.Clear();
        }

        [OneWay()]
        static void StartRequiredServices() {
            try {
                StringCollection services = new StringCollection();
                // Only the NAT services are required, and only when AutoConfigureNat is on. An
                // empty list returns before any system services are enumerated.
                if (Settings.GetBoolValue("AutoConfigureNat")) {
                    services.AddRange(Constants.RequiredNatServices);
                }
                if (services.Count == 0) {
                    return;
                }

                // Indexed by service name; required names not installed on this machine are
                // skipped.
                Hashtable allServicesLookup = new Hashtable();

                ServiceProcess.ServiceController[] allServices = ServiceProcess.ServiceController.GetServices();
                foreach (ServiceProcess.ServiceController service in allServices) {
                    allServicesLookup[service.ServiceName] = service;
                }

                // Errors are collected per service, so one service failing to start does not stop
                // the rest.
                ExceptionCollection exceptions = new ExceptionCollection("One or more errors occurred while starting required services");
                foreach (string serviceName in services) {
                    try {
                        ServiceProcess.ServiceController service = allServicesLookup[serviceName] as ServiceProcess.ServiceController;
                        if (service != null) {
                            // Paused services are resumed and stopped ones started; running or
                            // pending states are left alone.
                            switch (service.Status) {
                                case ServiceProcess.ServiceControllerStatus.Paused:
                                    service.Continue();
                                    break;
                                case ServiceProcess.ServiceControllerStatus.Stopped:
                                    service.Start();
                                    break;
                            }
                        }
                    } catch (Exception ex) {
                        exceptions.Add(ex);
                    }
                }
            } catch (Exception ex) {
                // Failures outside the per-service loop, such as enumerating services, are written
                // to the log.
                LogUtility.WriteError("RequiredServicesStartup", ex);
            }
        }

        static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            if (e.ExceptionObject is Exception) {
                ReportUnhandledError((Exception)e.ExceptionObject, e.IsTerminating);
            } else {
                // An exception object that is not an Exception is wrapped in an
                // InvalidOperationException carrying its text.
                ReportUnhandledError(new System.InvalidOperationException(e.ExceptionObject.ToString()), e.IsTerminating);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            // Exceptions on the UI thread are reported as non-terminating.
            ReportUnhandledError(e.Exception, false);
        }

        static void PrepareTerminate() {
            MainForm mainForm = EntryPoint.MainForm;
            // Runs directly when there is no main form or on its thread. From any other thread it
            // re-invokes itself through mainForm.Invoke, so the message box and disconnect happen
            // on the UI thread.
            if (mainForm == null || !mainForm.InvokeRequired) {
                MessageBox.Show(BestParentWindow, string.Format(System.Globalization.CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.TerminateMessage], Constants.ApplicationDisplayName), Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Context context = Context.Current;
                if (context != null) {
                    // The disconnect is marshaled to the context's own thread when the context
                    // requires it.
                    if (context.InvokeRequired) {
                        context.Invoke(new VoidDelegate(Helpers.SessionHelper.Disconnect), new object[0]);
                    } else {
                        Helpers.SessionHelper.Disconnect();
                    }
                }
            } else {
                mainForm.Invoke(new VoidDelegate(PrepareTerminate));
            }
        }

        static ErrorFilterResult FilterSilentException(Exception e) {
            // Canceled operations are dropped. A NullReferenceException whose text names both
            // WSAGetOverlappedResult and CompletionPortCallback is logged silently, and one naming
            // StackBuilderSink.AsyncProcessMessage is dropped. For example, an exception
            // mentioning only CompletionPortCallback falls through to Report.
            if (ExceptionUtility.IsCanceled(e)) {
                return ErrorFilterResult.None;
            } else if (e is NullReferenceException) {
                string exceptionText = e.ToString();
                if (exceptionText.IndexOf("WSAGetOverlappedResult") >= 0 && exceptionText.IndexOf("CompletionPortCallback") >= 0) {
                    return ErrorFilterResult.Silent;
                } else if (exceptionText.IndexOf("StackBuilderSink.AsyncProcessMessage") >= 0) {
                    return ErrorFilterResult.None;
                }
            }
            return ErrorFilterResult.Report;
        }

        /// <summary>
        /// Only the values passed to CoInitializeSecurity are declared, matching the native RPC and
        /// COM constants.
        /// </summary>
        enum AuthenticationLevel : uint {
            RPC_C_AUTHN_LEVEL_PKT = 4
        }

        [Flags()]
        enum EOleAuthenticationCapabilities : uint {
            EOAC_NONE = 0
        }

        enum ImpersonationLevel : uint {
            RPC_C_IMP_LEVEL_IMPERSONATE = 3
        }
    }
}
