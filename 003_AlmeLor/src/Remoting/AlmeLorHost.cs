using System;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using AlmeLor.Configuration;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// Hands the command line of this process to the copy of the client that already runs for
	/// the user, through the handler that copy publishes.
	/// </summary>
	internal class AlmeLorHost
	{
		/// <summary>
		/// Tries for <see cref="Constants.InstanceWaitReady"/> milliseconds, while the running copy
		/// may still be opening its channel; throws <see cref="InvalidOperationException"/> when
		/// no copy answers.
		/// </summary>
		public void ExecuteCommandLine()
		{
			// The running copy has its own folder: files and folders named relative to this one are handed over in full
			string[] commandLineArgs = Environment.GetCommandLineArgs();
			for (int i = 1; i < commandLineArgs.Length; i++)
			{
				if (File.Exists(commandLineArgs[i]) || Directory.Exists(commandLineArgs[i]))
				{
					commandLineArgs[i] = Path.GetFullPath(commandLineArgs[i]);
				}
			}
			DateTime end = DateTime.Now.AddMilliseconds(Constants.InstanceWaitReady);
			while (true)
			{
				try
				{
					RemotingHandler.GetLocalHandler().ExecuteCommandLine(commandLineArgs);
					return;
				}
				catch (RemotingException ex)
				{
					if (DateTime.Now >= end)
					{
						throw new InvalidOperationException("The running copy does not answer", ex);
					}
				}
				Thread.Sleep(200);
			}
		}
	}
}
