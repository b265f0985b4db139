/*
 * Exposes a column collection, which the table and bucket contracts inherit.
 */
namespace Gardatra.Data.LightweightDatabase
{
    public interface IColumnProvider
	{
		DataColumnCollection Columns
		{
			get;
		}
	}
}
