using System;
using System.Collections;
using System.Runtime.InteropServices;
using Gardatra.Interop;

namespace Gardatra.Configuration
{
    /// <summary>
	/// Represents a collection of packages that are available on the current operating system.
	/// </summary>
	public class PlatformPackageCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlatformPackageCollection"/> class.
		/// </summary>
		internal PlatformPackageCollection()
		{
			NativeMethods.OSVERSIONINFOEX versionInfoEx = new NativeMethods.OSVERSIONINFOEX();
			versionInfoEx.dwOSVersionInfoSize = Marshal.SizeOf(typeof(NativeMethods.OSVERSIONINFOEX));

			// When the version query fails, the collection is left empty.
			if (Platform.windows && NativeMethods.GetVersionEx(ref versionInfoEx))
			{
				// Each set bit of the 16-bit suite mask becomes its own entry, lowest bit first.
				// For example, mask 0x0005 gives entries 0x0001 and 0x0004.
				Int32 suiteMask = versionInfoEx.wSuiteMask;
				// Loop through 16 bits
				for (Int32 index = 0; index < 16; index++)
				{
					Int16 bit = (Int16)(1 << index);
					if ((suiteMask & bit) != 0)
						InnerList.Add((PlatformPackages)bit);
				}
			}
		}

		/// <summary>
		/// Copies the items of a collection into an array.
		/// </summary>
		/// <param name="array">The array to receive the copied items.</param>
		/// <param name="index">The index at which to begin the copy.</param>
		public void CopyTo(PlatformPackages[] array, Int32 index)
		{
			// The array must have room from index onward for every item.
			InnerList.CopyTo(array, index);
		}

		/// <summary>
		/// Gets the <see cref="PlatformPackages"/> object at index.
		/// </summary>
		public PlatformPackages this[Int32 index]
		{
			get { return (PlatformPackages)InnerList[index]; }
		}

		/// <summary>
		/// Determines whether a collection contains a specified item.
		/// </summary>
		/// <param name="package">The item to search for.</param>
		/// <returns>
		/// true if the collection contains the specified item; otherwise, false.
		/// </returns>
		public bool Contains(PlatformPackages package)
		{
			// Items are boxed enum values, so Contains matches them by value.
			return InnerList.Contains(package);
		}
	}
}
