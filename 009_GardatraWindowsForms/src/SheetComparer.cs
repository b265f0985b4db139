/*
 * Orders property sheets by descending Priority, so a sheet with priority 5 sorts before one with
 * 2; objects that are not sheets sort first.
 */
using System;
using System.Collections;

namespace Gardatra.Windows.Forms
{

	internal class SheetComparer : IComparer
	{
		#region Instance operations

		public int Compare(object x, object y)
		{
			IPropertySheet xSheet = x as IPropertySheet;
			IPropertySheet ySheet = y as IPropertySheet;
			
			if( xSheet == null && ySheet == null ) return 0;
			else if( xSheet == null ) return -1;
			else if( ySheet == null ) return 1;
			
			return -xSheet.Priority.CompareTo(ySheet.Priority);
		}
		
		#endregion
	}
}
