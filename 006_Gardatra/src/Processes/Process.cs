namespace Gardatra.Processes
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Security.Principal;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Threading;

    using Gardatra.Processes.Interop;

    /// <summary>
    /// Class wrapping around <see cref="System.Diagnostics.Process"/>.
    /// </summary>
    public class Process
    {
        private const int WM_DESTROY = 0x0002;
        private const int WM_SHOWWINDOW = 0x0018;
        private const int SW_RESTORE = 9;

        /// <summary>
        /// The wrapped process. The constructor is internal, so callers get instances from Current,
        /// Desktop or ProcessCollection.FromName.
        /// </summary>
        private System.Diagnostics.Process systemProcess;
        internal Process(System.Diagnostics.Process systemProcess)
        {
            this.systemProcess = systemProcess;
        }

        /// <summary>
        /// Gets the currently running application as a <see cref="Process"/>.
        /// </summary>
        public static Process Current
        {
            get 
            {
                return new Process(System.Diagnostics.Process.GetCurrentProcess());
            }
        }

        /// <summary>
        /// Gets the Desktop as a process.
        /// </summary>
        public static Process Desktop
        {
            get
            {
                // Where there is no Windows shell or desktop window (Mono on Unix), the desktop
                // is the session this process runs in.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    return Current;
                }

                // GetShellWindow returns zero when no shell is running. The desktop window is used
                // then, so a process id can still be found.
                IntPtr shellWindow = NativeMethods.GetShellWindow();
                
                if (shellWindow == IntPtr.Zero)
                {
                    shellWindow = NativeMethods.GetDesktopWindow();
                }

                int processId;

                // Gets the id of the process whose thread owns the window.
                NativeMethods.GetWindowThreadProcessId(shellWindow, out processId);

                return new Process(System.Diagnostics.Process.GetProcessById(processId));
            }
        }

        /// <summary>
        /// Gets the name of the process
        /// </summary>
        public string Name
        {
            get 
            {
                try
                { 
                    // ProcessName throws InvalidOperationException once the process has exited, so
                    // a gone process reports an empty name.
                    return systemProcess.ProcessName;
                }
                catch(InvalidOperationException)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets whether the process has a visible user interface, which is independent of the current user session.
        /// </summary>
        /// <returns><see langword="true"/> if the process user interface is visible, otherwise <see langword="false"/>.</returns>
        public bool Visible
        {
            get 
            {
                // MainWindowHandle is cached by System.Diagnostics.Process, which is why
                // SetWindowForeground calls Refresh before reading this again.
                return systemProcess.MainWindowHandle != IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gets the Windows identity of the user who is running the process.
        /// </summary>
        public WindowsIdentity Identity
		{
			get
			{
				// Our default value if we can't get a handle
				WindowsIdentity identity = WindowsIdentity.GetCurrent();

				try
				{
					systemProcess.Refresh();
					IntPtr hProcessToken;

					// Where there is no advapi32 (Mono on Unix), an identity's token is the user
					// id, which the process's status file names.
					if (Environment.OSVersion.Platform != PlatformID.Win32NT)
					{
						string status = this.ReadProcFile("status");
						if (status != null)
							identity = new WindowsIdentity(new IntPtr(int.Parse(Regex.Match(status, @"Uid:\s+(\d+)").Groups[1].Value)));
						return identity;
					}

					NativeMethods.OpenProcessToken(systemProcess.Handle, NativeMethods.TokenAccess.TOKEN_READ, out hProcessToken);

					// Only a nonzero token handle is wrapped. Otherwise, or if the process is
					// gone, the caller's own identity is returned.
					if (hProcessToken != IntPtr.Zero)
						identity = new WindowsIdentity(hProcessToken);
				}
				catch(InvalidOperationException)
				{}

				return identity;
			}
		}

        /// <summary>
        /// Indicates whether or not this process is running in the calling session.
        /// </summary>
        /// <remarks>A 'Session' is defined as a user logged in which has a desktop window station.</remarks>
        public bool InCurrentSession
        {
            get
            {
                try
                {
                    // Compares account names, and under Mono the environment's user. Any failure,
                    // including access denied on opening the process, gives false.
                    return this.Identity.Name == WindowsIdentity.GetCurrent().Name && this.EnvironmentUser == Current.EnvironmentUser;
                }
                catch
                {
                    // Couldn't even open the process to get the identity, so must be in another session
                    return false;
                }
            }
        }

        /// <summary>
        /// Under Mono on Unix, users who share one account are told apart by the USER of their
        /// environment, as Environment.UserName answers there; elsewhere, or unset, null.
        /// </summary>
        private string EnvironmentUser
        {
            get
            {
                Match user = Regex.Match(this.ReadProcFile("environ") + "", "(?:^|\0)USER=([^\0]*)");
                return user.Success ? user.Groups[1].Value : null;
            }
        }

        /// <summary>
        /// Gets the name of the program that Mono runs in this process (on Unix, where the process
        /// is named after the runtime): the first argument after the runtime that is no option,
        /// without path or extension; otherwise null.
        /// </summary>
        internal string MonoProgramName
        {
            get
            {
                string commandLine = this.ReadProcFile("cmdline");
                if (commandLine == null || !this.Name.StartsWith("mono"))
                    return null;

                string[] arguments = commandLine.Split('\0');
                for (int i = 1; i < arguments.Length; i++)
                {
                    if (arguments[i].Length != 0 && !arguments[i].StartsWith("-"))
                        return Path.GetFileNameWithoutExtension(arguments[i]);
                }
                return null;
            }
        }

        /// <summary>
        /// Reads a file of the process's folder under /proc; null where there is none or the
        /// process is gone.
        /// </summary>
        private string ReadProcFile(string name)
        {
            try
            {
                return File.ReadAllText("/proc/" + systemProcess.Id + "/" + name);
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets value indicating whether the process has exited.
        /// </summary>
        public bool HasExited
        {
            get
            {
                try
                {
                    systemProcess.Refresh();
                    return systemProcess.HasExited;
                }
                catch (InvalidOperationException)
                {
                    // ignore, the process has already gone and the Process class will raise this exception
                    return true;
                }
                catch
                {
                    // Access denied or some other security exception. We won't consider this to be running in the session
                    // for various reasons, but it's certainly not an identical process with the same name spawned by an admin
                    return false;
                }
            }
        }

        /// <summary>
        /// Reduces the working set of the process.
        /// </summary>
        public void MinimizeWorkingSet()
        {
            UIntPtr size = new UIntPtr(uint.MaxValue);

            NativeMethods.SetProcessWorkingSetSize(systemProcess.Handle, size, size);
        }

        /// <summary>
        /// Asks the process to end and waits up to waitTerminateTime milliseconds. For the current
        /// process it calls Application.Exit and returns true. Otherwise it returns true only if a
        /// WM_DESTROY post succeeded and the process then exited. A process that is already gone
        /// also counts as success.
        /// </summary>
        public bool Quit(int waitTerminateTime)
		{
			bool success, terminated;

            try
            {
                success = false;

                // Uses operator ==, which compares process ids, not references.
                if (this == Current)
                {
                    Application.Exit();
                }
                else
                {
                    // Mono lists another process's threads as null entries: no thread there
                    // takes the message.
                    foreach (ProcessThread pThread in systemProcess.Threads)
                    {
                        success |= pThread != null && NativeMethods.PostThreadMessage(pThread.Id, WM_DESTROY, 0, 0);
                    }

                    if (success)
                    {
                        // The wait is split in two halves. For example, 1000 gives a 500 ms sleep
                        // after posting, then up to 500 ms in WaitForExit.
                        Thread.Sleep(waitTerminateTime / 2);
                    }

                    // When no thread accepted the message, false is returned without waiting.
                    terminated = success && systemProcess.WaitForExit(waitTerminateTime / 2);
                    return terminated;
                }
            }
            catch (InvalidOperationException) 
            { 
                return true;
            }

            return true;
        }

        /// <summary>
        /// Restarts this process.
        /// </summary>
        public void Restart()
        {
            // Starts a new copy with the same executable, working directory, arguments and window
            // settings, then quits this one. It is killed if it has not exited within 1000 ms.
            ProcessStartInfo executeProperties = new ProcessStartInfo();
            ProcessStartInfo prevProperties = systemProcess.StartInfo;

            // StartInfo holds only what a start through it set, and this class starts no process:
            // where /proc is (Mono on Unix), the arguments are those of the process's command line
            // after the executable (under Mono the program it runs and that program's arguments),
            // and the working directory is the process's own, read from its /proc link before
            // the process quits.
            string commandLine = this.ReadProcFile("cmdline");
            if (commandLine != null)
            {
                byte[] directory = new byte[4096];
                int length = NativeMethods.readlink("/proc/" + systemProcess.Id + "/cwd", directory, directory.Length);
                if (length > 0)
                    prevProperties.WorkingDirectory = System.Text.Encoding.UTF8.GetString(directory, 0, length);
                string[] arguments = commandLine.TrimEnd('\0').Split('\0');
                if (arguments.Length > 1)
                    prevProperties.Arguments = "\"" + string.Join("\" \"", arguments, 1, arguments.Length - 1) + "\"";
            }
        
            executeProperties.FileName = systemProcess.MainModule.FileName;
            if (prevProperties.WorkingDirectory != null && prevProperties.WorkingDirectory.Length != 0)
            {
                executeProperties.WorkingDirectory = prevProperties.WorkingDirectory;
            }

            if (prevProperties.Arguments != null && prevProperties.Arguments.Length != 0)
            {
                executeProperties.Arguments = prevProperties.Arguments;
            }
            executeProperties.CreateNoWindow = prevProperties.CreateNoWindow;
            executeProperties.WindowStyle = prevProperties.WindowStyle;
            // Runs FileName directly as an executable, not through the shell.
            executeProperties.UseShellExecute = false;

            // The new copy is started before the old one is asked to quit, so both can run
            // together for about a second.
            System.Diagnostics.Process.Start(executeProperties);

            if (!Quit(1000)) // Forcefully exit
            {
                Kill();
            }
            
        }

        /// <summary>
        /// Forcefully terminates the process.
        /// </summary>
        public void Kill()
        {
            try
            {
                // Kill throws InvalidOperationException if the process has already exited. That
                // case is ignored.
                systemProcess.Kill();
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Brings the main window of an invisible process to the foreground.
        /// </summary>
        /// <param name="waitTime">The time in milliseconds to wait for the window to be brought in foreground.</param>
        /// <returns><see langword="false"/> if the window could not be brought in foreground (it might be still not yet visible),
        /// otherwise <see langword="true"/>.</returns>
        public bool SetWindowForeground(int waitTime)
        {
            // Only when no main window is known, each thread is asked to show it (wParam 1). The
            // sleep happens only if a post succeeded. Refresh then re-reads MainWindowHandle.
            if (!this.Visible)
            {
                bool success = false;

                // Send a message to the process asking it to show its main window
                foreach (ProcessThread pt in this.systemProcess.Threads)
                {
                    success |= NativeMethods.PostThreadMessage(pt.Id, WM_SHOWWINDOW, 1, 0);
                }

                if (success)
                {
                    Thread.Sleep(waitTime);
                }

                this.systemProcess.Refresh();
            }

            // if the window is visible, bring to the foreground
            if (this.Visible)
            {
                // SW_RESTORE un-minimizes the window before it is brought to the front.
                NativeMethods.ShowWindow(systemProcess.MainWindowHandle, SW_RESTORE);
                NativeMethods.SetForegroundWindow(systemProcess.MainWindowHandle);
            }

            return this.Visible;
        }

        public static bool operator != (Process x, Process y)
        {
            return !(x == y);
        }
        /// <summary>
        /// Two wrappers are equal when their process ids match, even if they are separate objects.
        /// Two nulls are equal.
        /// </summary>
        public static bool operator == (Process x, Process y)
        {
            if (ReferenceEquals(x, null)) 
		    {
			    return ReferenceEquals(y, null);
		    }
		    return x.Equals(y);
        }
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            Process p = obj as Process;
            if (ReferenceEquals(p, null)) 
		    {
			    return false;
		    }

            // Return true if the fields match:
            return systemProcess.Id.Equals(p.systemProcess.Id);
        }

        public override int GetHashCode()
        {
            // NOTE: if two objects are the same process they will compare to the same id,
		    // and so will have the same hash code. If they are different (where different
		    // means any property I haven't looked at that, say, GetProcessById() uses to
		    // return one process rather than another, changes - then their hashes won't
		    // collide.
		    return systemProcess.Id;
        }
    }
}
