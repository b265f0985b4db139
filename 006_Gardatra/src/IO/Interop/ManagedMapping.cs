// Stand-in for kernel32's file and file-mapping functions where there is no kernel32 (Mono on Unix).
namespace Gardatra.IO.Interop
{
	using System;
	using System.Collections;
	using System.IO;
	using System.IO.MemoryMappedFiles;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The file and file mapping functions of kernel32 where kernel32 is missing (Mono on Unix):
	/// a handle is a GCHandle to the FileStream or MemoryMappedFile, a view is found by its base
	/// address. Failures answer as kernel32 does, with an invalid handle or false.
	/// </summary>
	internal sealed class ManagedMapping
	{
		private static readonly Hashtable views = new Hashtable();

		private ManagedMapping()
		{
		}

		internal static IntPtr CreateFile(string fileName, bool write, FileShare share, FileMode mode)
		{
			try
			{
				FileStream stream = new FileStream(fileName, mode, write ? FileAccess.ReadWrite : FileAccess.Read, share);
				return GCHandle.ToIntPtr(GCHandle.Alloc(stream));
			}
			catch (IOException)
			{
				return NativeMethods.INVALID_HANDLE_VALUE;
			}
			catch (UnauthorizedAccessException)
			{
				return NativeMethods.INVALID_HANDLE_VALUE;
			}
		}

		internal static FileStream File(IntPtr handle)
		{
			return (FileStream) GCHandle.FromIntPtr(handle).Target;
		}

		internal static IntPtr CreateMapping(IntPtr file, bool write, long size)
		{
			FileStream stream = File(file);
			// Like CreateFileMapping, a size past the end grows the file and size 0 takes it whole.
			if (size > stream.Length)
			{
				stream.SetLength(size);
			}
			if (stream.Length == 0)
			{
				return IntPtr.Zero;
			}
			MemoryMappedFile mapping = MemoryMappedFile.CreateFromFile(stream, null, 0,
				write ? MemoryMappedFileAccess.ReadWrite : MemoryMappedFileAccess.Read, HandleInheritability.None, true);
			return GCHandle.ToIntPtr(GCHandle.Alloc(mapping));
		}

		internal static IntPtr MapView(IntPtr mappingHandle, FileMappingViewAccess access, long offset, int length)
		{
			MemoryMappedFile mapping = (MemoryMappedFile) GCHandle.FromIntPtr(mappingHandle).Target;
			MemoryMappedFileAccess viewAccess = MemoryMappedFileAccess.Read;
			if ((access & FileMappingViewAccess.Write) != 0)
			{
				viewAccess = MemoryMappedFileAccess.ReadWrite;
			}
			else if ((access & FileMappingViewAccess.Copy) != 0)
			{
				viewAccess = MemoryMappedFileAccess.CopyOnWrite;
			}
			MemoryMappedViewAccessor view = mapping.CreateViewAccessor(offset, length, viewAccess);
			unsafe
			{
				byte* pointer = null;
				view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
				IntPtr address = new IntPtr(pointer + view.PointerOffset);
				lock (views.SyncRoot)
				{
					views[address] = view;
				}
				return address;
			}
		}

		internal static bool FlushView(IntPtr address)
		{
			// Flushes the whole view whose range holds the address.
			lock (views.SyncRoot)
			{
				foreach (DictionaryEntry entry in views)
				{
					long start = ((IntPtr) entry.Key).ToInt64();
					MemoryMappedViewAccessor view = (MemoryMappedViewAccessor) entry.Value;
					if (address.ToInt64() >= start && address.ToInt64() <= start + view.Capacity)
					{
						view.Flush();
						return true;
					}
				}
			}
			return false;
		}

		internal static bool UnmapView(IntPtr address)
		{
			MemoryMappedViewAccessor view;
			lock (views.SyncRoot)
			{
				view = (MemoryMappedViewAccessor) views[address];
				views.Remove(address);
			}
			if (view == null)
			{
				return false;
			}
			view.SafeMemoryMappedViewHandle.ReleasePointer();
			view.Dispose();
			return true;
		}

		internal static bool Close(IntPtr handle)
		{
			if (handle == IntPtr.Zero || handle == NativeMethods.INVALID_HANDLE_VALUE)
			{
				return false;
			}
			GCHandle gcHandle = GCHandle.FromIntPtr(handle);
			((IDisposable) gcHandle.Target).Dispose();
			gcHandle.Free();
			return true;
		}
	}
}
