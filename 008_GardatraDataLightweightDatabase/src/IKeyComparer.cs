/*
 * Compares, hashes and copies keys held either as objects or as KeySize bytes at a native pointer.
 */
using System;

namespace Gardatra.Data.LightweightDatabase
{
	internal interface IKeyComparer
	{
		int Id
		{
			get;
		}

		int KeySize
		{
			get;
		}

		int Compare (object x, object y);
		int Compare (object x, IntPtr y);
		void Write (object x, IntPtr destination);
		object Read (IntPtr source);

		int GetKeyHashCode (object x);
		int GetKeyHashCode (IntPtr x);

		void Serialize (IPage page, int offset);
	}
}
