/*
 * Declares the public table contract: a name, its columns, and queries that return either a row
 * set or a single value. A query picks a column and either an exact value or a pair of callbacks.
 * The key callback steers the walk over keys, and the row callback filters the rows found. A
 * caller-supplied state object is passed to both callbacks. Every query has one overload taking
 * column objects and one taking column names.
 */
namespace Gardatra.Data.LightweightDatabase
{
	public enum IndexType
	{
		None,
		Index,
		UniqueIndex,

		// Other names the callers use for the same two kinds of index.
		Unique = UniqueIndex,
		Primary = UniqueIndex,
		Secondary = Index,
		Normal = Index,
		NonUnique = Index,
		NotUnique = Index,
		Ordered = Index,
	}

	public delegate void UpdateCallback (DataRow row, object state);

	public delegate bool SelectCallback (DataRow row, object state);
	/// <summary>
	/// For each key, the two out flags tell the search whether to go on to its left and to its
	/// right.
	/// </summary>
	public delegate bool SelectKeyCallback (object key, object state, out bool continueLeft, out bool continueRight);

	public interface IDataTable : IColumnProvider
	{
		string Name
		{
			get;
		}

		DataRowSet Select (DataColumn selectColumn, object value);
		DataRowSet Select (string selectColumn, object value);

		DataRowSet Select (DataColumn selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state);

		DataRowSet Select (string selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state);

		object SelectScalar (DataColumn selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state, DataColumn returnColumn);

		object SelectScalar (string selectColumn, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state, string returnColumn);

		object SelectScalar (DataColumn selectColumn, object value, DataColumn returnColumn);
		object SelectScalar (string selectColumn, object value, string returnColumn);
	}
}
