/*
 * Keeps idle NamedPipe connections for reuse, with one PipeConnectionPool per connection key, all
 * reached through the static PipeConnectionPoolManager. LookupPool creates a key's pool on first
 * use and starts one shared timer. Obtain takes a pipe out, ReturnToPool puts it back with its
 * access time refreshed, and each timer tick sweeps every pool and disposes the pipes that report
 * themselves stale. During a sweep, the manager's table lock is taken before any pool's list lock.
 */
namespace Gardatra.Remoting
{
    using System;
    using System.Collections;
    using System.Threading;

    using Gardatra.IO;

    internal class PipeConnectionPool : IDisposable
    {
        private ArrayList list;

        public PipeConnectionPool() 
        {
            this.list = new ArrayList();
        }

        public void Dispose() {}

        public void CloseStaleConnections() 
        {
            lock (list.SyncRoot) 
            {
                int count = 0;

                while (count < list.Count) 
                {
                    NamedPipe pipe = (NamedPipe)list[count];

                    if (pipe.IsConnectionStale) 
                    {
                        // Index is not advanced after removal, because the next item moves into
                        // this slot. Stale pipes are dropped from the list and disposed.
                        list.RemoveAt(count);
                        IDisposable disposable = ((object)pipe) as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    } 
                    else 
                    {
                        ++count;
                    }
                }
            }
        }

        public NamedPipe Obtain() 
        {
            NamedPipe pipe = null;

            lock (list.SyncRoot) 
            {
                int count = list.Count;
                if (count > 0) 
                {
                    // The most recently returned pipe is taken from the end of the list, and an
                    // empty pool returns null.
                    pipe = (NamedPipe)list[count - 1];
                    list.RemoveAt(count - 1);
                }
            }

            return pipe;
        }

        public void ReturnToPool(NamedPipe pipe) 
        {
            lock (list.SyncRoot) 
            {
                // The access time is stamped here, when the pipe goes idle.
                pipe.UpdateLastTimeAccessed();
                list.Add(pipe);
            }
        }
    }

    internal class PipeConnectionPoolManager
    {
        private static int timerDueTime = 30000; // stale connection timeout
        private static bool initialized;

        // A hashtable of connection pools, with pipe connection as the
        // key. This allows multiple connection pools to be managed
        // concurrently.
        private static Hashtable poolInstances = new Hashtable();

        private static Timer timer;
        private static TimerCallback timerDelegate;

        private static void Init() 
        {
            //need to hold hard lock to prevent double intitialization
            if (!initialized) 
            {
                // The flag is checked again under the lock so that two first callers cannot create
                // two timers.
                lock(poolInstances.SyncRoot) 
                {
                    if (!initialized) 
                    {
                        timerDelegate = 
                            new TimerCallback(PipeConnectionPoolManagerCallback);
                        // A period of 0 makes the timer fire once, 30000 ms after the first
                        // lookup, and the callback rearms it.
                        timer = new Timer(
                            timerDelegate, null, timerDueTime, 0);
                        initialized = true;
                    }
                }
            }
        }

        private static void PipeConnectionPoolManagerCallback(Object state) 
        {
            lock (poolInstances.SyncRoot) 
            {
                // Holding the table lock through the sweep keeps LookupPool from adding a pool
                // mid-enumeration, which would break the foreach.
                foreach (DictionaryEntry o in poolInstances) 
                {
                    PipeConnectionPool pool = (PipeConnectionPool)o.Value;
                    pool.CloseStaleConnections();
                }
            }

            // The timer is rearmed only after the sweep ends, so sweeps never overlap and each one
            // starts 30 s after the last one finished.
            timer.Change(timerDueTime, 0);
        }

        public static PipeConnectionPool LookupPool(string connection) 
        {
            Init();

            PipeConnectionPool pool;

            lock(poolInstances.SyncRoot) 
            {
                pool = (PipeConnectionPool)poolInstances[connection];
                // Equal connection strings share one pool.
                if (pool == null) 
                {
                    pool = new PipeConnectionPool();
                    poolInstances[connection] = pool;
                }
            }

            return pool;
        }
    }
}
