namespace Gardatra.Processes
{
	using System;
	using System.Collections;
	using System.Globalization;

    /// <summary>
	/// Represents a collection of <see cref="Process"/>.
	/// </summary>
    public class ProcessCollection : CollectionBase
	{
		public void Add(Process process)
        {
            base.InnerList.Add(process);
        }

		public void Remove(Process process)
		{
			// Remove, Contains and IndexOf go through Process.Equals, so they match by process id.
			base.InnerList.Remove(process);
		}

		public void Insert(int index, Process process)
		{
			base.InnerList.Insert(index, process);
		}

		/// <summary>
		/// Gets a collection of <see cref="Process"/> given a process name.
		/// </summary>
		/// <param name="processName">A string with the process short name.</param>
		/// <returns>A collection of <see cref="Process"/>.</returns>
        public static ProcessCollection FromName(string processName)
		{
			ProcessCollection processes = new ProcessCollection();

            try
            {
                // Takes the short name without path or extension. No match gives an empty
                // collection.
                System.Diagnostics.Process[] systemProcesses = System.Diagnostics.Process.GetProcessesByName(processName);

                foreach (System.Diagnostics.Process systemProcess in systemProcesses)
                {
                    processes.Add(new Process(systemProcess));
                }

                // Under Mono on Unix a managed program's process is named after the runtime
                // (mono-sgen): those running a program of that name are added.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    foreach (System.Diagnostics.Process systemProcess in System.Diagnostics.Process.GetProcesses())
                    {
                        Process process = new Process(systemProcess);
                        if (String.Compare(process.MonoProgramName, processName, true, CultureInfo.InvariantCulture) == 0)
                            processes.Add(process);
                    }
                }
            }
            catch { }

			return processes;
		}

		public bool Contains(Process process)
		{
			return base.InnerList.Contains(process);
		}

		public int IndexOf(Process process)
		{
			return base.InnerList.IndexOf(process);
		}

		public void CopyTo(Process[] array, int index)
		{
			base.InnerList.CopyTo(array, index);
		}

        public Process this[int index]
        {
            get 
            {
                return (Process)base.InnerList[index];
            }
        }
	}
}
