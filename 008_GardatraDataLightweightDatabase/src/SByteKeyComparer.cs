using System;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Key stored as 1 raw byte; its hash is the value widened to int.
	/// </summary>
	internal class SByteKeyComparer : KeyComparer
	{
		public SByteKeyComparer()
			: base(sizeof(sbyte), DataType.SByteId)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*(sbyte*)destination.ToPointer() = (sbyte)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return *(sbyte*)source.ToPointer();
		}

		public override int GetKeyHashCode(object x)
		{
			return (sbyte)x;
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return *(sbyte*)x.ToPointer();
		}
	}
}
