/*
 * A read-only list of connections that only this assembly can change. Every add, remove, clear and
 * indexed read takes the inner list's SyncRoot lock, so calls from different threads don't
 * interleave inside the list.
 */
using System.Collections;
using Gardatra.Net;

namespace AlmeLor.PhotoSharing.P2P
{
    internal sealed class ConnectionCollection : ReadOnlyCollectionBase
    {
        /// <summary>
        /// The inner list accepts duplicates, and Remove takes out only the first match.
        /// </summary>
        internal void Add(IConnection connection)
        {
            lock(InnerList.SyncRoot)
                InnerList.Add(connection);
        }
        
        internal void Remove(IConnection connection)
        {
            lock(InnerList.SyncRoot)
                InnerList.Remove(connection);
        }
        
        internal void Clear()
        {
            lock(InnerList.SyncRoot)
                InnerList.Clear();
        }
        
        public IConnection this[int index]
        {
            get
            {
                IConnection connection;
                lock(InnerList.SyncRoot)
                    connection = (IConnection) InnerList[index];
                return connection;
            }
        }
    }
}
