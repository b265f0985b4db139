using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Lets the application decide whether autoplay runs for inserted media.
	/// </summary>
	[DefaultEvent("QueryCancel")]
	public class CancelAutoPlay : Component
	{
		private ComHandler handler;
		/// <summary>
		/// Read only when Start registers. Changing it while started does not re-register under the
		/// new value.
		/// </summary>
		private Guid guid;

		/// <summary>
		/// Creates a new instance of the <see cref="CancelAutoPlay"/>.
		/// </summary>
		public CancelAutoPlay()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="CancelAutoPlay"/> in the specified container.
		/// </summary>
		public CancelAutoPlay(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		/// <summary>
		/// Stops receiving cancellation notifications.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing revokes any running-object-table registration.
			base.Dispose(disposing);
			if (disposing)
			{
				Stop();
			}
		}

		/// <summary>
		/// Starts receiving cancellation notifications.
		/// </summary>
		public void Start()
		{
			// Calling Start again while already started does nothing, so registration happens at
			// most once until Stop.
			if (handler == null)
			{
				handler = new ComHandler(this);
			}
		}

		/// <summary>
		/// Stops receiving cancellation notifications.
		/// </summary>
		public void Stop()
		{
			if (handler != null)
			{
				handler.Unregister();
				handler = null;
			}
		}

		/// <summary>
		/// Gets or sets the class identifier under which the component is registered in the running object table.
		/// </summary>
		public Guid Guid
		{
			get { return guid; }
			set { guid = value; }
		}

		/// <summary>
		/// Gets a value indicated the start state of the component.
		/// </summary>
		[Browsable(false)]
		public bool IsStarted
		{
			get { return handler != null; }
		}

		/// <summary>
		/// Occurs when insertion of autoplay media has occurred and Windows is querying for any applications that wish to cancel the autoplay action on this media.
		/// </summary>
		[Category("Behavior")]
		public event CancelAutoPlayEventHandler QueryCancel;

		/// <summary>
		/// Raises the <see cref="QueryCancel"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnQueryCancel(CancelAutoPlayEventArgs e)
		{
			if (QueryCancel != null)
			{
                QueryCancel(this, e);
			}
		}

		/// <summary>
		/// Registers the specified class identifier to receive a COM notification
		/// for the cancel autoplay event.
		/// </summary>
		public static void Register(Guid guid)
		{
			// Writes under HKEY_LOCAL_MACHINE, which needs write access to the machine hive.
			using (RegistryKey hklm = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\AutoplayHandlers\CancelAutoplay\CLSID"))
			{
				hklm.SetValue(guid.ToString(), string.Empty);
			}
		}

		/// <summary>
		/// Removes the COM notification registration.
		/// </summary>
		public static void Unregister(Guid guid)
		{
			// CreateSubKey also creates the key if it is missing. A missing value is ignored
			// rather than raising an exception.
			using (RegistryKey hklm = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\AutoplayHandlers\CancelAutoplay\CLSID"))
			{
				hklm.DeleteValue(guid.ToString(), false);
			}
		}

		private class ComHandler : Interop.Win32.IQueryCancelAutoPlay
		{
			CancelAutoPlay owner;
			int registerId;

			public ComHandler(CancelAutoPlay owner)
			{
				this.owner = owner;
				UCOMIRunningObjectTable rot;
				Win32.GetRunningObjectTable(0, out rot);
				UCOMIMoniker m;
				Win32.CreateClassMoniker(owner.guid, out m);
				// Registers this handler under a class moniker built from the owner's Guid.
				// registerId is needed later to revoke it.
				rot.Register(1, this, m, out registerId);
			}

			public void Unregister()
			{
				UCOMIRunningObjectTable rot;
				Win32.GetRunningObjectTable(0, out rot);
				rot.Revoke(registerId);
			}

			#region IQueryCancelAutoPlay Members

			public int AllowAutoPlay(string pszPath, AutoPlayContents dwContentType, string pszLabel, int dwSerialNumber)
			{
				CancelAutoPlayEventArgs e = new CancelAutoPlayEventArgs(pszPath, dwContentType, pszLabel, dwSerialNumber);
				owner.OnQueryCancel(e);
				// Returning S_FALSE cancels autoplay, and S_OK lets it proceed.
				if (!e.Cancel)
				{
					return Win32.S_OK;
				}
				else
				{
					return Win32.S_FALSE;
				}
			}

			#endregion
		}
	}

	/// <summary>
	/// Provides data for the <see cref="CancelAutoPlay.QueryCancel"/> event.
	/// </summary>
	public class CancelAutoPlayEventArgs : EventArgs
	{
		private string path;
		private AutoPlayContents contentType;
		private string label;
		private int serialNumber;
		/// <summary>
		/// Starts false, which lets autoplay run unless a handler sets it.
		/// </summary>
		private bool cancel;

		/// <summary>
		/// Creates a new instance of the <see cref="CancelAutoPlayEventArgs"/>.
		/// </summary>
		public CancelAutoPlayEventArgs(string path, AutoPlayContents contentType, string label, int serialNumber)
		{
			this.path = path;
			this.contentType = contentType;
			this.label = label;
			this.serialNumber = serialNumber;
		}

		/// <summary>
		/// Gets the root drive for the device or media being inserted.
		/// </summary>
		public string Path
		{
			get { return path; }
		}

		/// <summary>
		/// Gets the flags indicating the content type of media being inserted.
		/// </summary>
		public AutoPlayContents ContentType
		{
			get { return contentType; }
		}

		/// <summary>
		/// Gets the volume label of the media being inserted.
		/// </summary>
		public string Label
		{
			get { return label; }
		}

		/// <summary>
		/// Gets the serial number of the media being inserted. For file system media, this is the
		/// volume serial number.
		/// </summary>
		public int SerialNumber
		{
			get { return serialNumber; }
		}

		/// <summary>
		/// Gets or sets whether to cancel the Autoplay operations.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}
}
