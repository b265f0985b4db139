using System;
using System.IO;
using System.Runtime.InteropServices;
using Gardatra.IO.Interop;

namespace Gardatra.IO
{
	/// <summary>
	/// Mapping of a file.
	/// </summary>
	public class FileMapping: IDisposable
	{
		private IntPtr hFile;
		private IntPtr hMapping;
		private bool writable;
		private FileMappingViewCollection views;
		private long fileSize = -1;
		/// <summary>
		/// Both values are cached for the process; zero means GetSystemInfo has not been called
		/// yet.
		/// </summary>
		private static int allocationGranularity;
		private static int pageSize;

		/// <summary>
		/// Gets the memory allocation granularity.
		/// </summary>
		public static int AllocationGranularity
		{
			get
			{
				if (allocationGranularity == 0)
				{
					LoadGranularity();
				}
				return allocationGranularity;
			}
		}

		/// <summary>
		/// Gets the memory page size.
		/// </summary>
		public static int PageSize
		{
			get
			{
				if (pageSize == 0)
				{
					LoadGranularity();
				}
				return pageSize;
			}
		}

		/// <summary>
		/// One GetSystemInfo call fills both cached values, so reading either property loads the
		/// other too.
		/// </summary>
		private static void LoadGranularity()
		{
			NativeMethods.SYSTEM_INFO si = new NativeMethods.SYSTEM_INFO();
			NativeMethods.GetSystemInfo(si);
			allocationGranularity = si.dwAllocationGranularity;
			pageSize = si.dwPageSize;
		}

		/// <summary>
		/// Opens a file for reading only.
		/// </summary>
		/// <param name="filename">The name of the file to open.</param>
		/// <returns>The file mapping.</returns>
		public static FileMapping OpenRead(string filename) 
		{
			return InternalOpen(filename, FileShare.Read, FileMode.Open, 0, false);
		}

		/// <summary>
		/// Opens a file for reading and writing.
		/// </summary>
		/// <param name="filename">The name of the file to open.</param>
		/// <returns>The file mapping.</returns>
		public static FileMapping OpenWrite(string filename) 
		{
			return InternalOpen(filename, FileShare.None, FileMode.Open, 0, true);
		}

		/// <summary>
		/// Creates a new file or overwrites an existing file for writing.
		/// </summary>
		/// <param name="filename">The name of the file to open.</param>
		/// <param name="length">The length of the file to open.</param>
		/// <returns>The file mapping.</returns>
		public static FileMapping Create(string filename, long length) 
		{
			return InternalOpen(filename, FileShare.None, FileMode.Create, length, true);
		}

		FileMapping(IntPtr hFile, IntPtr hMapping, bool writable) 
		{
			this.hFile = hFile;
			this.hMapping = hMapping;
			this.writable = writable;
		}

		~FileMapping() 
		{
			Dispose(false);
		}

		void IDisposable.Dispose() 
		{
			Close();
		}


		/// <summary>
		/// Gets the size of the file to open.
		/// </summary>
		public long Size
		{
			get 
			{
				// -1 means the size has not been read yet; SetSize updates the cached value after
				// resizing.
				if (fileSize == -1)
				{
					int higher;
					uint lower = NativeMethods.GetFileSize(hFile, out higher);
					// GetFileSize returns 0xFFFFFFFF both on failure and as a valid low word, so
					// it counts as a failure only when the last error is nonzero.
					if (lower == uint.MaxValue) 
					{
						int hr = Marshal.GetHRForLastWin32Error();
						if (hr != 0)
						{
							throw new IOException(Messages.Message[ResIO.FileMappingSizeNotAvailable], hr);
						}
					}
					// The high word is cast through uint so a set top bit is not sign-extended.
					// For example, high 1 and low 16 give 4294967312.
					fileSize = ((long)(uint)higher << 32) + lower;
				}
				return fileSize;
			}
		}

		/// <summary>
		/// Gets the handle of the file mapping.
		/// </summary>
		/// <remarks>You should not close this handle.</remarks>
		public IntPtr Handle
		{
			get 
			{
				return hMapping;
			}
		}

		/// <summary>
		/// Gets an object representing all the views created from this file mapping.
		/// </summary>
		public FileMappingViewCollection Views
		{
			get 
			{
				if (views == null)
				{
					views = new FileMappingViewCollection();
				}
				return views;
			}
		}

		/// <summary>
		/// <b>True</b> if this file mapping allows write operations.
		/// </summary>
		public bool Writable
		{
			get 
			{
				return writable;
			}
		}

		/// <summary>
		/// Closes the file mapping.
		/// </summary>
		public void Close() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Creates a view of the file.
		/// </summary>
		/// <param name="offset">The offset of the first byte in the view.</param>
		/// <param name="length">The length of the view.</param>
		/// <param name="desiredAccess">The type of access.</param>
		/// <returns>The view created.</returns>
		public FileMappingView CreateView(long offset, int length, FileMappingViewAccess desiredAccess) 
		{
			FileMappingView view = new FileMappingView(this, offset, length, desiredAccess);
			Views.Add(view);
			return view;
		}

		/// <summary>
		/// Sets the size of the file to open.
		/// </summary>
		/// <param name="newSize">The new size of the file.</param>
		/// <remarks>You cannot call this method when you have views open.</remarks>
		public void SetSize(long newSize)
		{
			// The mapping handle is replaced below, so resizing is refused while any view is still
			// mapped from it.
			if (views != null && views.Count != 0)
			{
				throw new InvalidOperationException(Messages.Message[ResIO.FileMappingInUse]);
			}

			// A mapping's size is fixed when it is created, so the old one is closed and a new one
			// is built after the file is resized.
			NativeMethods.CloseHandle(hMapping);
			try 
			{
				if (!NativeMethods.SetFilePointerEx(hFile, newSize, IntPtr.Zero, NativeMethods.FILE_BEGIN)) 
				{
					Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
				}
				if (!NativeMethods.SetEndOfFile(hFile))
				{
					Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
				}
				fileSize = newSize;
			} 
			finally 
			{
				// This runs even when resizing fails, so the instance always ends with a mapping.
				// Sizes 0,0 make the mapping span the whole file at its current length.
				int protect = (writable) ? NativeMethods.PAGE_READWRITE : NativeMethods.PAGE_READONLY;
				hMapping = NativeMethods.CreateFileMapping(hFile, IntPtr.Zero, protect, 0, 0, null);
				if (hMapping == IntPtr.Zero) 
				{
					int hr = Marshal.GetHRForLastWin32Error();
					NativeMethods.CloseHandle(hFile);
					hFile = IntPtr.Zero;
					throw new IOException(Messages.Message[ResIO.CannotOpenFileMapping], hr);
				}
			}
		}

		/// <summary>
		/// Releases the file mapping and unmaps its views.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			// Views are unmapped only on an explicit close. The finalizer path touches only the
			// two handles.
			if (disposing && views != null) 
			{
				for(int i = 0; i < views.Count; i++) 
				{
					FileMappingView view = views[i];

					view.Unmap();
				}

				views.Clear();
			}
			
			NativeMethods.CloseHandle(hMapping);
			NativeMethods.CloseHandle(hFile);
			hMapping = IntPtr.Zero;
			hFile = IntPtr.Zero;
			// Keeps this instance reachable until both handles are closed, so the finalizer cannot
			// run during disposal.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Removes a view from the collection.
		/// </summary>
		/// <param name="view">View to remove</param>
		internal void RemoveView(FileMappingView view) 
		{
			Views.Remove(view);
		}

		private static FileMapping InternalOpen(string fileName, FileShare share, FileMode mode, long length, bool writable) 
		{
			// Read access is always requested. Write access is added only for writable mappings,
			// matching the page protection.
			NativeMethods.FileAccessRights access = (NativeMethods.FileAccessRights) 
				((uint) ((writable ? NativeMethods.FileAccessRights.GENERIC_WRITE : 0) | NativeMethods.FileAccessRights.GENERIC_READ));
			int protect = (writable) ? NativeMethods.PAGE_READWRITE : NativeMethods.PAGE_READONLY;
			IntPtr hFile = NativeMethods.CreateFile(fileName, access, (int) share, IntPtr.Zero, mode, 0, IntPtr.Zero);
			if (hFile == NativeMethods.INVALID_HANDLE_VALUE) 
			{
				throw new IOException(Messages.Message[ResIO.CannotOpenFileMapping], Marshal.GetHRForLastWin32Error());
			}

			// OpenRead and OpenWrite pass length 0, which maps the whole existing file; Create
			// passes its length. The 64-bit length is split into halves: 0x100000010 becomes high
			// 1, low 16.
			IntPtr hMapping = NativeMethods.CreateFileMapping(hFile, IntPtr.Zero, protect, (int) (length >> 32), (int) length, null);
			if (hMapping == IntPtr.Zero) 
			{
				int hr = Marshal.GetHRForLastWin32Error();
				// The file handle is closed here because no FileMapping owns it yet.
				NativeMethods.CloseHandle(hFile);
				throw new IOException(Messages.Message[ResIO.CannotOpenFileMapping], hr);
			}

			FileMapping fileMapping = new FileMapping(hFile, hMapping, writable);
			GC.KeepAlive(fileMapping);
			return fileMapping;
		}

	}
}
