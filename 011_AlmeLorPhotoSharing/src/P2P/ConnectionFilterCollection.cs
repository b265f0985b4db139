/*
 * A thread-safe list of the ConnectionFilter objects that are still waiting for a first message.
 * Add, Remove and the indexer each take the inner list's SyncRoot, which Listener.StopListener
 * also locks to take a snapshot before closing the filters.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System.Collections;

   //*******************************************************
   // ConnectionFilterCollection Class

   internal sealed class ConnectionFilterCollection : ReadOnlyCollectionBase
   {
      //*******************************************************
      // Add

      public void Add(ConnectionFilter connectionFilter)
      {
         lock (InnerList.SyncRoot)
         {
            // The Listener adds a filter for each accepted connection, and the filter removes
            // itself in Detach.
            InnerList.Add(connectionFilter);
         }
      }

      //*******************************************************
      // Remove

      public void Remove(ConnectionFilter connectionFilter)
      {
         lock (InnerList.SyncRoot)
         {
            InnerList.Remove(connectionFilter);
         }
      }

      //*******************************************************
      // this

      public ConnectionFilter this[int index]
      {
         get
         {
            ConnectionFilter result;

            lock (InnerList.SyncRoot)
            {
               // The index must be within the current count; the list can shrink between reading
               // Count and calling this indexer.
               result = (ConnectionFilter)InnerList[index];
            }
            return result;
         }
      }
   }
}
