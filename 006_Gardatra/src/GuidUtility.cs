/*
 * Wraps Guid's empty check, ordering, equality and hashing as static helpers, each forwarding to
 * Guid's own operator or method.
 */
using System;
using Gardatra;

namespace Gardatra
{
	/// <summary>Helper class for GUIDs.</summary>
	public sealed class GuidUtility
	{
		private GuidUtility()
		{
		}

		public static bool IsEmpty(Guid value)
		{
			return value == Guid.Empty;
		}

		public static int Compare(Guid x, Guid y)
		{
			return x.CompareTo(y);
		}

		public static bool Equals(Guid x, Guid y)
		{
			return x == y;
		}

		public static int GetHashCode(Guid value)
		{
			return value.GetHashCode();
		}
	}
}
