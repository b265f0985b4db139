using System;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Key stored as 4 raw bytes; its hash is the bit pattern of the value.
	/// </summary>
	internal class SingleKeyComparer : KeyComparer
	{
		public SingleKeyComparer()
			: base(sizeof(float), DataType.SingleId)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*(float*)destination.ToPointer() = (float)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return *(float*)source.ToPointer();
		}

		public unsafe override int GetKeyHashCode(object x)
		{
			float value = (float)x;
			return *(int*)&value;
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return *(int*)x.ToPointer();
		}
	}
}
