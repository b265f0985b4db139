/*
 * Tracks the bytes transferred over a sliding one-second window to estimate bandwidth and how much
 * remains under a limit. AddData records byte counts stamped with Environment.TickCount in a
 * circular queue and keeps a running total in sent. The bandwidth getters first drop entries older
 * than the window, subtracting their bytes from sent, and then scale the remaining total to bytes
 * per second. All access to the queue and to sent goes through queueLock, so one thread can record
 * data while another queries.
 */
using System;

namespace Gardatra.AlmeLor.P2P
{
    internal class BandwidthHistory
    {
        /// <summary>
        /// One queue entry, holding a millisecond tick stamp and the number of bytes counted for
        /// it. The fields are public so the queue can overwrite array slots in place.
        /// </summary>
        private struct HistoryItem
        {
            public HistoryItem(int byteCount)
            {
                tickCount = Environment.TickCount;
                this.byteCount = byteCount;
            }

            public HistoryItem(int byteCount, int tickCount)
            {
                this.tickCount = tickCount;
                this.byteCount = byteCount;
            }

            public int TickCount
            {
                get
                {
                    return tickCount;
                }
            }

            public int ByteCount
            {
                get
                {
                    return byteCount;
                }
            }
            
            public int tickCount;
            public int byteCount;
        }

        /// <summary>
        /// Growable circular buffer of HistoryItem. head indexes the oldest entry, tail the next
        /// free slot, and size the number of live entries. Dequeue and Peek assume size is above
        /// zero.
        /// </summary>
        private class HistoryQueue
        {
            private HistoryItem[] array;
            private int growFactor;
            private int head;
            private int size;
            private int tail;

            public HistoryQueue() 
                : this(512, 2.0f)
            {
            }

            public HistoryQueue(int capacity, float growFactor)
            {
                this.array = new HistoryItem[capacity];
                // The growth factor is kept as an integer percentage, so 2.0 becomes 200 and the
                // capacity arithmetic stays in integers.
                this.growFactor = (int)(growFactor * 100f);
            }

            public void Enqueue(int tickCount, int byteCount)             
            {
                if (size == array.Length)
                {
                    // Example: a full 512-slot array with factor 200 grows to 512 * 200 / 100 =
                    // 1024 slots. The +4 floor below makes sure the array still grows for tiny
                    // capacities or factors close to 1.
                    int newCapacity = (array.Length * growFactor) / 100;
                    if (newCapacity < (array.Length + 4))
                    {
                        newCapacity = array.Length + 4;
                    }
                    SetCapacity(newCapacity);
                }
                array[tail].tickCount = tickCount;	
                array[tail].byteCount = byteCount;
                // Wraps around at the end of the array: with 512 slots, tail 511 advances to 0.
                tail = (tail + 1) % array.Length;
                size++;
            }

            public HistoryItem Dequeue()
            {
                HistoryItem result = array[head];
                head = (head + 1) % array.Length;
                size--;
                return result;
            }

            /// <summary>
            /// Copies the live entries into the new array from oldest to newest, then resets head
            /// to 0 and tail to size so the queue continues unbroken.
            /// </summary>
            private void SetCapacity(int capacity)
            {
                HistoryItem[] destinationArray = new HistoryItem[capacity];
                if (size > 0)
                {
                    if (head < tail)
                    {
                        Array.Copy(array, head, destinationArray, 0, size);
                    }
                    else
                    {
                        // When the buffer is full, head equals tail, so this branch copies from
                        // head to the end of the array and then the wrapped part from index 0 up
                        // to tail.
                        Array.Copy(array, head, destinationArray, 0, array.Length - head);
                        Array.Copy(array, 0, destinationArray, array.Length - head, tail);
                    }
                }
                array = destinationArray;
                head = 0;
                tail = size;
            }

            public HistoryItem Peek()
            {
                return array[head];
            }

            public virtual int Count
            {
                get
                {
                    return size;
                }
            }

            /// <summary>
            /// Adds to the byte count of the entry at head in place, without queuing a new entry.
            /// </summary>
            public void Increment(int count)
            {
                array[head].byteCount += count;
            }
        }

        /// <summary>
        /// A limit of 0 means no limit, since GetAvailableBandwidth then returns Int32.MaxValue.
        /// </summary>
        public BandwidthHistory( int limit )
        {
            this.limit = limit;
        }

        public int Limit
        {
            get
            {
                return limit;
            }
            set
            {
                limit = value;
            }
        }

        public void AddData( int byteCount )
        {
            int tickCount = Environment.TickCount;

            lock ( queueLock )
            {
                // When the entry at head carries the current tick stamp, the bytes are merged into
                // it instead of queuing a new entry.
                if ( history.Count != 0 && history.Peek().TickCount == tickCount )
                {
                    history.Increment( byteCount );
                }
                else
                {
                    history.Enqueue( tickCount, byteCount );
                }

                // sent must stay equal to the sum of the queued byte counts, because both getters
                // subtract expired entries from it.
                sent += byteCount;
            }
        }

        /// <summary>
        /// Like GetBandwidth, but divides by the time since the oldest entry still inside the
        /// window rather than by the full window. Example: 500 bytes whose oldest kept entry is 250
        /// ms old give 500 * 1000 / 250 = 2000 bytes per second. When that entry has the current
        /// tick, or the queue empties so instant stays at start, the full 1000 ms is used, which
        /// keeps the divisor above zero.
        /// </summary>
        private int GetInstantBandwidth()
        {
            int tickCount = Environment.TickCount;
            int start = tickCount - duration;
            int result;
            int instant = start;

            lock ( queueLock )
            {
                for ( ; ; )
                {
                    HistoryItem item;

                    if ( history.Count == 0 )
                    {
                        break;
                    }

                    item = history.Peek();
                    if ( item.TickCount >= start )
                    {
                        instant = item.TickCount;
                        break;
                    }

                    // Each expired entry's bytes leave the running total as the entry is removed,
                    // so sent keeps matching the queue.
                    sent -= item.ByteCount;
                    history.Dequeue();
                }

                result = sent;
            }

            return tickCount == instant ? result * 1000 / duration : result * 1000 / ( tickCount - instant );
        }

        /// <summary>
        /// Average over the full window. It drops expired entries and then scales what is left; for
        /// example, 3000 bytes kept over the 1000 ms window give 3000 bytes per second.
        /// </summary>
        internal int GetBandwidth()
        {
            int tickCount = Environment.TickCount;
            int start = tickCount - duration;
            int result;

            lock ( queueLock )
            {
                for ( ; ; )
                {
                    HistoryItem item;

                    if ( history.Count == 0 )
                    {
                        break;
                    }

                    item = history.Peek();
                    if ( item.TickCount >= start )
                    {
                        break;
                    }

                    history.Dequeue();
                    sent -= item.ByteCount;
                }

                result = sent;
            }

            return result * 1000 / duration;
        }

        /// <summary>
        /// Returns the headroom under limit, based on the instant rate. It is clamped at 0 when the
        /// rate already exceeds the limit, and it is Int32.MaxValue when limit is 0.
        /// </summary>
        internal int GetAvailableBandwidth()
        {
            if ( limit == 0 )
            {
                return Int32.MaxValue;
            }

            int instantBandwidth = GetInstantBandwidth();
            return Math.Max( limit - instantBandwidth, 0 );
        }

        private int limit;

        private int sent;
        /// <summary>
        /// Window length in milliseconds, which is also the divisor that turns a byte total into
        /// bytes per second.
        /// </summary>
        private int duration = 1000;
        private object queueLock = new object();
        private HistoryQueue history = new HistoryQueue();
    }
}
