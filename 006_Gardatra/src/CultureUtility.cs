using System;
using System.Collections;
using System.Globalization;

namespace Gardatra
{
	/// <summary>
	/// Lists of the cultures and countries the framework knows, sorted by display name.
	/// </summary>
	public sealed class CultureUtility
	{
		private CultureUtility()
		{
		}

		public static CultureInfo[] GetCultures(CultureTypes types)
		{
			CultureInfo[] cultures = CultureInfo.GetCultures(types);
			Array.Sort(cultures, new DisplayNameComparer());
			return cultures;
		}

		/// <summary>
		/// One region per country of the specific cultures.
		/// </summary>
		public static RegionInfo[] GetRegions()
		{
			Hashtable regions = new Hashtable();
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
			{
				try
				{
					RegionInfo region = new RegionInfo(culture.Name);
					regions[region.Name] = region;
				}
				catch (ArgumentException)
				{
					// A culture with no country of its own.
				}
			}
			RegionInfo[] result = new RegionInfo[regions.Count];
			regions.Values.CopyTo(result, 0);
			Array.Sort(result, new DisplayNameComparer());
			return result;
		}

		private class DisplayNameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				string a = x is CultureInfo ? ((CultureInfo) x).DisplayName : ((RegionInfo) x).DisplayName;
				string b = y is CultureInfo ? ((CultureInfo) y).DisplayName : ((RegionInfo) y).DisplayName;
				return String.Compare(a, b, StringComparison.CurrentCulture);
			}
		}
	}
}
