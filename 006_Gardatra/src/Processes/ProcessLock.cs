namespace Gardatra.Processes
{
	using System;
	using System.IO;
	using System.Threading;

	/// <summary>
	/// Named lock held by a single running instance of an application.
	/// </summary>
	public class ProcessLock : IDisposable
	{
		private string applicationName;
		private Mutex mutex;
		private FileStream lockFile;
		private bool created;

		public ProcessLock(string applicationName)
		{
			this.applicationName = applicationName;
			// Asks for initial ownership. created is true only when this call made the named
			// mutex, so a second instance sees AlreadyExists as true.
			mutex = new Mutex(true, applicationName, out created);
			LockFile();
		}

		/// <summary>
		/// Where named mutexes are not shared between processes (Mono on Unix), the mutex only
		/// answers for this process: a lock on a file of the user's, named after the mutex, then
		/// tells whether another process holds the name. The system keeps that lock until the file
		/// is closed or the process ends.
		/// </summary>
		private void LockFile()
		{
			if (!created || Environment.OSVersion.Platform == PlatformID.Win32NT)
				return;
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Directory.CreateDirectory(folder);
			lockFile = new FileStream(Path.Combine(folder, applicationName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try
			{
				lockFile.Lock(0, 1);
			}
			catch (IOException)
			{
				lockFile.Close();
				lockFile = null;
				created = false;
			}
		}

		~ProcessLock()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Gets whether an instance of this process lock already exists.
		/// </summary>
		public bool AlreadyExists
		{
			get
			{
				return !created;
			}
		}

		/// <summary>
		/// Tries to acquire the lock again.
		/// This method can be used by the process who owns this <see cref="ProcessLock"/> object
		/// to try retaking the process lock after all process that contended the lock have exited.
		/// This method allows the principle process to manage multiple instances from a single ProcessLock object.
		/// </summary>
		public void Retry()
		{
			if (created)
			{
				// Only valid while another instance holds the name. If this object created the
				// mutex, it throws.
				throw new InvalidOperationException();	
			}

			// Closes this handle so that, once every other handle is gone, the new Mutex creates
			// the name and this object becomes the holder.
			mutex.Close();
			mutex = new Mutex(true, applicationName, out created);
			LockFile();
		}

		private void Dispose(bool disposing)
		{
			// On the finalizer path the mutex is left alone.
			if( disposing && mutex != null )
			{
				//
				// can safely dispose of the mutex object here
				//
				((WaitHandle)mutex).Close();  
				mutex = null;
			}
			if (disposing && lockFile != null)
			{
				lockFile.Close();
				lockFile = null;
			}
		}
	}
}
