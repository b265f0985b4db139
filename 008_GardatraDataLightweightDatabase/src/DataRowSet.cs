namespace Gardatra.Data.LightweightDatabase
{
    using System.Collections;

    /// <summary>
    /// Represents a set of <see cref="DataRow"/> objects.
    /// </summary>
    public class DataRowSet : IEnumerable, IColumnProvider
    {
        private DataColumnCollection columns;
        private IBucketProvider Provider;
        /// <summary>
        /// Yields LogicalAddress values, and each becomes a DataRow only when it is read.
        /// </summary>
        private IEnumerable dataSet;
        private bool readOnly;

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Each call starts a fresh walk over dataSet.
            return new RowEnumerator(this, readOnly);
        }

        /// <summary>
        /// Gets the <see cref="DataColumnCollection"/> of this <see cref="DataRowSet"/>.
        /// </summary>
        /// <value>The <see cref="DataColumnCollection"/> of this <see cref="DataRowSet"/>.</value>
        public DataColumnCollection Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// Gets the <see cref="IDataTable"/> of this <see cref="DataRowSet"/>.
        /// </summary>
        /// <value>The <see cref="IDataTable"/> of this <see cref="DataRowSet"/>.</value>
        public IDataTable Table
        {
            get { return Provider; }
        }

        #region Internal Members

        internal DataRowSet(IBucketProvider Provider, DataColumnCollection columns, IEnumerable dataSet, bool readOnly)
        {
            this.columns = columns;
            this.Provider = Provider;
            this.dataSet = dataSet;
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Turns each address from dataSet into a DataRow that carries this set's readOnly flag.
        /// </summary>
        private class RowEnumerator : IEnumerator
        {
            private DataRowSet rowSet;
            private IEnumerator enumerator;
            private bool readOnly;

            internal RowEnumerator(DataRowSet rowSet, bool readOnly)
            {
                this.rowSet = rowSet;
                this.enumerator = rowSet.dataSet.GetEnumerator();
                this.readOnly = readOnly;
            }

            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }

            public void Reset()
            {
                enumerator.Reset();
            }


            public object Current
            {
                get
                {
                    // A new DataRow is built on every read of Current, so two reads give distinct
                    // objects and each is handed to the provider again. An item that is not a
                    // LogicalAddress throws InvalidCastException.
                    return new DataRow(rowSet.Provider, (LogicalAddress)enumerator.Current, readOnly);
                }
            }
        }
        #endregion
    }
}
