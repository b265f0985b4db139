/*
 * Abstract base that each index kind extends: it holds the database header, the pager taken from
 * that header, the address of the index's own header sub-page and an optional key comparer, and
 * declares the add, lookup, enumerate, remove, delete and page-dump operations that subclasses
 * implement.
 */
using System;
using System.Collections.Generic;
using Gardatra.Data.LightweightDatabase.Diagnostics;

namespace Gardatra.Data.LightweightDatabase
{
    internal abstract class Index
    {
        protected internal Header header;
        protected internal Pager pager;

        protected internal Address headerSubPageAddress;
        protected internal IKeyComparer keyComparer;

        /// <summary>
        /// Chains to the two-argument constructor first, so the header and pager are set before the
        /// comparer is stored.
        /// </summary>
        protected internal Index(Header header, Address headerSubPageAddress, IKeyComparer keyComparer)
            : this(header, headerSubPageAddress)
        {
            this.keyComparer = keyComparer;
        }

        /// <summary>
        /// The pager is read from the header here, so the header must not be null; the comparer
        /// stays null unless the three-argument overload is used.
        /// </summary>
        protected internal Index(Header header, Address headerSubPageAddress)
        {
            this.header = header;
            this.pager = header.Pager;

            this.headerSubPageAddress = headerSubPageAddress;
        }

        internal Address HeaderSubPageAddress
        {
            get { return headerSubPageAddress; }
        }

        public abstract IndexType Type { get; }

        public abstract void AddItem(object key, Address itemAddress);
        public abstract Address GetFirstItem(object key);
        public abstract System.Collections.IEnumerable GetItems(object key);
        public abstract System.Collections.IEnumerable GetItems(DataTable table, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state);
        public abstract System.Collections.IEnumerable GetAllItems();
        public abstract void RemoveItem(object key, Address itemAddress);
        public abstract void RemoveKey(object key);
        internal abstract void Delete();
        internal abstract void DumpPages(PageDumpCollection dumps, DataColumn column, Database database);
    }
}
