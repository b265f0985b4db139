using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Gardatra.Collections {
    /// <summary>
    /// Represents a collection of key and value mappings, ordered by the hashing
    /// of the key.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710", Justification = "The collection is now ordered.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "This is done for compatibility.")]
    public class GuidDictionary: IGuidDictionary, IDictionary, ISerializable, IDeserializationCallback {
        #region Static Fields
        /// <summary>
        /// Ascending bucket-array sizes. GetPrime returns the first entry not below the requested
        /// size, so a request for 13 buckets gets 17, and Expand moves from 3 to 7 to 17 to 37.
        /// </summary>
        private static readonly int[] primes = new int[] {
            3, 5, 7, 11, 17, 23, 29, 37, 47, 59, 
            73, 97, 127, 167, 223, 283, 359, 457, 
            577, 733, 919, 1151, 1439, 1801, 2267, 
            2837, 3557, 4451, 5569, 6947, 8677, 10861, 
            13599, 16991, 21247, 26573, 33247, 
            41593, 51991, 64997, 81247, 101573, 
            126971, 158729, 198409, 248021, 310027, 
            387541, 484429, 605551, 756931, 946169, 
            1182733, 1478417, 1848023, 2310031, 
            2887553, 3609481, 4511863, 5639851, 
            7049831, 8812289, 11015381, 13769231, 
            17211541, 21514463, 26893091, 33616343, 
            42020431, 52525543, 65656937, 82071137, 
            102588913, 128236153, 160295207, 200369021, 
            250461319, 313076651, 391345819, 489182297, 
            611477899, 764347379, 955434239, 1194292801, 
            1492865977, 1866082489, 2147483647
        };

        /// <summary>
        /// Key written into a bucket whose entry was removed while its collision mark was set. It
        /// keeps probe chains through that bucket alive. Enumeration, copying and rehashing skip it
        /// like an empty bucket.
        /// </summary>
        private static readonly Guid occupied = new Guid("{CBFD2A54-5B2C-4361-AAEE-F49E60B79A1A}");
        #endregion

        #region Fields
        /// <summary>
        /// Stored already scaled by 0.72, so it is at most 0.72. Insert expands once count reaches
        /// loadsize, which is this fraction of the bucket count.
        /// </summary>
        private float loadFactor;
        /// <summary>
        /// occupancy counts collision marks set since the last rehash. loadsize is the count at
        /// which Insert expands. version is raised by adds, updates, removals and rehashes, and
        /// enumerators check it.
        /// </summary>
        private int occupancy, loadsize, count, version;
        /// <summary>
        /// Each bucket is empty (Guid.Empty key), live, or a tombstone holding the occupied key.
        /// The sign bit of Hash is the collision mark, set when an insert probed past the bucket
        /// while it was in use. The low 31 bits hold the key's hash.
        /// </summary>
        private Bucket[] buckets;
        /// <summary>
        /// OnDeserialization rebuilds the table from this and then drops it.
        /// </summary>
        private SerializationInfo serializationInfo;
        /// <summary>
        /// Views created on first use and cached. They read the live table, so they reflect later
        /// changes.
        /// </summary>
        private ICollection keys;
        private ICollection values;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GuidDictionary"/> class.
        /// </summary>
        public GuidDictionary(): this(0, 1.0f) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidDictionary"/> class
        /// with the specified capacity.
        /// </summary>
        /// <param name="capacity">The approximate number of elements that this GuidDictionary can initially contain.</param>
        public GuidDictionary(int capacity): this (capacity, 1.0f) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidDictionary"/> class
        /// with the specified initial capacity and load factor.
        /// </summary>
        /// <param name="capacity">The approximate number of elements that this GuidDictionary can hold initially.</param>
        /// <param name="loadFactor">A number between 0.1 and 1.0, inclusive, that is multiplied by a default factor to obtain the new load factor.</param>
        public GuidDictionary(int capacity, float loadFactor) {
            if (capacity < 0) {
                throw new ArgumentOutOfRangeException("capacity");
            }
            if ((loadFactor < 0.1f) || (loadFactor > 1.0f)) {
                throw new ArgumentOutOfRangeException("loadFactor");
            }

            // A factor of 1.0 becomes 0.72 and 0.1 becomes 0.072. With capacity 10 and factor 1.0,
            // 10 / 0.72 = 13.9 truncates to 13, GetPrime gives 17 buckets, and loadsize is
            // (int)(0.72 * 17) = 12. The default constructor gets 3 buckets and a loadsize of 2.
            this.loadFactor = 0.72f * loadFactor;
            int minBuckets = GetPrime((int)((float)capacity / this.loadFactor));
            this.buckets = new Bucket[minBuckets];
            this.loadsize = (int)(this.loadFactor * minBuckets);
            // Keep loadsize below the bucket count so at least one bucket stays empty, since an
            // empty bucket is what ends a probe early.
            if (this.loadsize >= minBuckets) {
                this.loadsize = minBuckets - 1;
            }
        }
        #endregion

        #region Properties
        #region IGuidDictionary Members
        #region ICollection Members
        /// <summary>
        /// Gets the number of key/value pairs contained in the <see cref="GuidDictionary"/>.
        /// </summary>
        /// <value>The number of key/value pairs contained in the <see cref="GuidDictionary"/>.</value>
        public virtual int Count {
            get { return this.count; }
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="ICollection"/> is
        /// synchronized (thread safe).
        /// </summary>
        /// <value>
        /// <b>true</b> if access to the <see cref="ICollection"/> is synchronized (thread safe); otherwise, <b>false</b>.
        /// The default is <b>false</b>.
        /// </value>
        public virtual bool IsSynchronized {
            get { return false; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="GuidDictionary"/>.
        /// </summary>
        /// <value>
        /// An object that can be used to synchronize access to the <see cref="GuidDictionary"/>.
        /// The default is the current instance.
        /// </value>
        public virtual object SyncRoot {
            get { return this; }
        }
        #endregion

        #region IDictionary Members
        /// <summary>
        /// Gets a value indicating whether the <see cref="GuidDictionary"/> has a fixed size.
        /// </summary>
        /// <value>
        /// <b>true</b> if the <see cref="GuidDictionary"/> has a fixed size; otherwise, <b>false</b>.
        /// The default is <b>false</b>.
        /// </value>
        public virtual bool IsFixedSize {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="GuidDictionary"/> is read-only.
        /// </summary>
        /// <value>
        /// <b>true</b> if the <see cref="GuidDictionary"/> is read-only; otherwise, <b>false</b>.
        /// The default is <b>false</b>.
        /// </value>
        public virtual bool IsReadOnly {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Object"/> value with the specified key.
        /// </summary>
        /// <param name="key">The <see cref="Guid"/> key of the <see cref="Object"/> to get or set.</param>
        /// <value>The <see cref="Object"/> valueWith the specified key.</value>
        /// <remarks>
        /// If a key is added using the <see cref="GuidDictionary.this[Guid]"/> property
        /// and a value with the given key already exists, the previous value is overwritten.
        /// </remarks>
        public virtual object this[Guid key] {
            get {
                // Empty keys are refused because the empty Guid marks an unused bucket. A missing
                // key and a key stored with a null value both return null, and only ContainsKey
                // tells them apart.
                if (GuidUtility.IsEmpty(key)) {
                    throw new ArgumentNullException("key");
                }

                uint seed, incr;
                Bucket bucket;
                // Read the array once so a concurrent Rehash, which swaps in a new array, cannot
                // mix two arrays within one probe.
                Bucket[] lbuckets = this.buckets;
                uint hashcode = InitHash(key, lbuckets.Length, out seed, out incr);
                int ntry = 0;
                int bucketNumber = (int)(seed % (ulong)lbuckets.Length);
                do {
                    bucket = lbuckets[bucketNumber];
                    // A never-used bucket ends the search, because no stored key's probe ever
                    // passed through it.
                    if (GuidUtility.IsEmpty(bucket.Key)) {
                        break;
                    }
                    // Compare the 31 stored hash bits first, masking off the collision mark, and
                    // run the full Guid comparison only when they match.
                    if (((bucket.Hash & 0x7FFFFFFF) == hashcode) && GuidUtility.Equals(key, bucket.Key)) {
                        return bucket.Value;
                    }
                    bucketNumber = (int)(((long)bucketNumber + (long)incr) % (uint)lbuckets.Length);
                } while ((bucket.Hash < 0) && (++ntry < lbuckets.Length));
                return null;
            }

            set {
                // Setting overwrites an existing key's value instead of throwing as Add does.
                Insert(key, value, false);
            }
        }

        /// <summary>
        /// Gets an ICollection containing the keys of the <see cref="GuidDictionary"/>.
        /// </summary>
        public virtual ICollection Keys {
            get {
                if (this.keys == null) {
                    this.keys = new KeyCollection(this);
                }
                return this.keys;
            }
        }

        /// <summary>
        /// Gets an ICollection containing the values of the <see cref="GuidDictionary"/>.
        /// </summary>
        public virtual ICollection Values {
            get {
                if (this.values == null) {
                    this.values = new ValueCollection(this);
                }
                return this.values;
            }
        }
        #endregion
        #endregion

        #region IDictionary Members
        /// <summary>
        /// Gets or sets the <see cref="Object"/> with the specified key.
        /// </summary>
        /// <param name="key">The Guid key of the <see cref="Object"/> to get or set.</param>
        /// <returns>The <see cref="Object"/> with the specified key.</returns>
        object IDictionary.this[object key] {
            // Unboxing means a non-Guid key throws InvalidCastException and a null key throws
            // NullReferenceException rather than ArgumentNullException.
            get { return this[(Guid)key]; }
            set { this[(Guid)key] = value; }
        }
        #endregion
        #endregion

        #region Methods
        #region Helpers
        /// <summary>
        /// Initializes the hash.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="hashsize">The hashsize.</param>
        /// <param name="seed">The seed.</param>
        /// <param name="incr">The incr.</param>
        /// <returns></returns>
        private static uint InitHash(Guid key, int hashsize, out uint seed, out uint incr) {
            // Clear the sign bit so the hash fits in the 31 bits of Bucket.Hash beside the
            // collision mark. The step incr is 1 + ((hash >> 5) + 1) % (hashsize - 1), so it lies
            // between 1 and hashsize - 1 and never stalls; for a prime hashsize every such step
            // reaches all buckets. For hash 100 and 7 buckets, incr = 1 + (3 + 1) % 6 = 5, and the
            // probe runs 2, 0, 5, 3, 1, 6, 4. hashsize must be at least 2 or the modulo divides by
            // zero. PutEntry repeats this formula and must stay in step with it.
            uint hashcode = (uint)(key.GetHashCode() & 0x7FFFFFFF);

            // compute seed
            seed = hashcode;

            // compute incr
            incr = (1 + (((seed >> 5) + 1) % (uint)(hashsize - 1)));

            return hashcode;
        }

        /// <summary>
        /// Returns an array of prime numbers.
        /// </summary>
        /// <param name="minSize">The minimum size.</param>
        /// <returns></returns>
        private static int GetPrime(int minSize) {
            if (minSize < 0) {
                throw new ArgumentOutOfRangeException("minSize");
            }
            // Return the first table entry not below minSize, so 13 gives 17 and 0 gives 3.
            for (int p = 0; p < primes.Length; p++) {
                int size = primes[p];
                if (size >= minSize) {
                    return size;
                }
            }
            for (int i = (minSize - 2) | 1; i < 2147483647; i += 2) {
                if (Primep(i)) {
                    return i;
                }
            }
            return minSize;
        }

        /// <summary>
        /// Primeps the specified candidate.
        /// </summary>
        /// <param name="candidate">The candidate.</param>
        /// <returns></returns>
        private static bool Primep(int candidate) {
            if ((candidate & 1) == 0) {
                return (candidate == 2);
            }
            int limit = (int)Math.Sqrt((double)candidate);
            for (int i = 3; i < limit; i += 2) {
                if ((candidate % i) == 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the entries.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        private void CopyEntries(Array array, int arrayIndex) {
            // Scan buckets from last to first, the same order as the enumerator, skipping empty
            // buckets and tombstones. Exactly count items are written, so the caller must have
            // checked there is room.
            Bucket[] lbuckets = this.buckets;
            int ii = lbuckets.Length;
            while (--ii >= 0) {
                Guid testKey = lbuckets[ii].Key;
                if ((testKey != Guid.Empty) && (testKey != occupied)) {
                    DictionaryEntry entry = new DictionaryEntry(testKey, lbuckets[ii].Value);
                    array.SetValue(entry, arrayIndex++);
                }
            }
        }

        /// <summary>
        /// Copies the keys.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        private void CopyKeys(Array array, int arrayIndex) {
            // Same bucket order as CopyValues, so GetObjectData can pair keys[i] with values[i].
            Bucket[] lbuckets = this.buckets;
            int ii = lbuckets.Length;
            while (--ii >= 0) {
                Guid testKey = lbuckets[ii].Key;
                if ((testKey != Guid.Empty) && (testKey != occupied)) {
                    array.SetValue(testKey, arrayIndex++);
                }
            }
        }

        /// <summary>
        /// Copies the values.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        private void CopyValues(Array array, int arrayIndex) {
            Bucket[] lbuckets = this.buckets;
            int ii = lbuckets.Length;
            while (--ii >= 0) {
                Guid testKey = lbuckets[ii].Key;
                if ((testKey != Guid.Empty) && (testKey != occupied)) {
                    array.SetValue(lbuckets[ii].Value, arrayIndex++);
                }
            }
        }

        /// <summary>
        /// Inserts the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="item">The item.</param>
        /// <param name="add">if set to <c>true</c> [add].</param>
        private void Insert(Guid key, object item, bool add) {
            // An empty key would read as a free bucket, so it is refused before anything changes.
            if (GuidUtility.IsEmpty(key)) {
                throw new ArgumentNullException("key");
            }
            // Grow before probing once count reaches loadsize, even when the call only replaces an
            // existing key's value. Otherwise, past 100 entries, rebuild at the same size once
            // collision marks outnumber loadsize. Marks and tombstones lengthen every probe and
            // are cleared only by a rehash or Clear.
            if (this.count >= this.loadsize) {
                this.Expand();
            }
            else if ((this.occupancy > this.loadsize) && (this.count > 100)) {
                this.Rehash();
            }

            uint seed;
            uint incr;
            // Hash against the array as it stands after any resize above.
            uint hashcode = InitHash(key, buckets.Length, out seed, out incr);
            int ntry = 0;
            int emptySlotNumber = -1;
            int bucketNumber = (int)(seed % (ulong)this.buckets.Length);
            do {
                // Set emptySlot number to current bucket if it is the first available bucket that we have seen
                // that once contained an entry and is currently empty.
                if ((emptySlotNumber == -1) && (GuidUtility.Equals(this.buckets[bucketNumber].Key, occupied)) && (this.buckets[bucketNumber].Hash < 0)) {
                    // The tombstone is only remembered here. The key may still sit further along
                    // the chain, so the tombstone is used only once an empty bucket or a full pass
                    // shows the key is absent.
                    emptySlotNumber = bucketNumber;
                }

                // Insert the key/value pair into this bucket if this bucket is empty and has never contained an entry
                // OR
                // This bucket once contained an entry but there has never been a collision, so we can safely remove
                // the key/value pair that was previously in this bucket and put the new key/value pair in its place.
                if ((GuidUtility.IsEmpty(this.buckets[bucketNumber].Key)) || (GuidUtility.Equals(this.buckets[bucketNumber].Key, occupied) && ((this.buckets[bucketNumber].Hash & 0x80000000) == 0))) {
                    // If we have found an available bucket that has never contained an entry and we've found
                    // an available bucket that was previously occupied, but the entry was removed, 
                    // we set the bucketNumber to the available bucket that was previously occupied.
                    if (emptySlotNumber != -1) {
                        bucketNumber = emptySlotNumber;
                    }
                    // Insert the key/value pair in this bucket.
                    this.buckets[bucketNumber].Value = item;
                    this.buckets[bucketNumber].Key = key;
                    // OR keeps any collision mark already on a reused bucket, so chains through it
                    // stay reachable. The low 31 bits of a free bucket are zero, since Remove and
                    // Clear leave them so.
                    this.buckets[bucketNumber].Hash |= (int)hashcode;
                    // Signal that an entry has been added and the version has been modified.
                    this.count++;
                    this.version++;
                    // Success!
                    return;
                }

                // The current bucket contains the same key we are trying to insert, so an exception is thrown if
                // are using an Add() method.  Or, if are using the default or SetValue methods, the entry is replaced
                // with a new value.
                if (((this.buckets[bucketNumber].Hash & 0x7FFFFFFF) == (long)hashcode) && GuidUtility.Equals(key, this.buckets[bucketNumber].Key)) {
                    if (add) {
                        throw new ArgumentException("Cannot add this object here", "add");
                    }
                    this.buckets[bucketNumber].Value = item;
                    this.version++;
                    return;
                }

                // If the bucket has never contained an entry and we've found an available bucket that was previously 
                // occupied, but the entry was removed, we mark the bucket as once occupied and keep searching for an
                // unoccupied bucket.
                if (emptySlotNumber == -1 && (this.buckets[bucketNumber].Hash >= 0)) {
                    // Mark only while no tombstone has been found. The new entry will land in that
                    // tombstone, so buckets past it lie outside its path and need no mark. Each
                    // new mark adds to occupancy and so toward the same-size rehash.
                    this.buckets[bucketNumber].Hash |= unchecked((int)0x80000000);
                    this.occupancy++;
                }
                // Collision encountered searching for a new bucket, so we try to find another one.
                bucketNumber = (int)(((long)bucketNumber + incr) % (uint)this.buckets.Length);
            } while (++ntry < this.buckets.Length);

            // We shouldn't be getting to this line.
            if (emptySlotNumber == -1) {
                throw new InvalidOperationException();
            }

            // Insert the key/value pair in this bucket.
            this.buckets[emptySlotNumber].Value = item;
            this.buckets[emptySlotNumber].Key = key;
            this.buckets[emptySlotNumber].Hash |= (int)hashcode;
            // Signal that an entry has been added and the version has been modified.
            this.count++;
            this.version++;
        }

        /// <summary>
        /// Rehashes this instance.
        /// </summary>
        private void Rehash() {
            // Rehashing at the current size drops tombstones and rebuilds collision marks from
            // scratch.
            this.Rehash(this.buckets.Length);
        }

        /// <summary>
        /// Rehashes the specified newsize.
        /// </summary>
        /// <param name="newsize">The newsize.</param>
        private void Rehash(int newsize) {
            // reset occupancy
            this.occupancy = 0;

            // Don't replace any internal state until we've finished adding to the 
            // new bucket[].  This serves two purposes:
            //   1) Allow concurrent reading or KeyValue pairs. For example you can get a key
            //      KeyValuePair in one thread while another thread is calling Rehash(). This 
            //      works because we are swapping in a new array with all the same KeyValue 
            //      entries (new KeyValuePair[] -> table).
            //   2) Correctness in the event of a failure.  For example an OutOfMemoryException
            //      could be thrown in which case we can just eat it and the dictionary will still 
            //      be in a valid state. Because of 1) we can't update the array with the new
            //      size up front (we don't know if the rehash will be successful yet)
            Bucket[] newBuckets = new Bucket[newsize];
            // Only live entries are copied, and each hash goes in without its old mark. PutEntry
            // re-derives marks and recounts occupancy from zero.
            for (int bucketNumber = 0; bucketNumber < this.buckets.Length; bucketNumber++) {
                Bucket bucket = this.buckets[bucketNumber];
                Guid testKey = bucket.Key;
                if ((testKey != Guid.Empty) && (testKey != occupied)) {
                    this.PutEntry(newBuckets, bucket.Key, bucket.Value, bucket.Hash & 0x7FFFFFFF);
                }
            }

            // New bucket[] is good to go - signal those pesky concurrent generic readers.
            this.version++;

            // replace internal state
            this.buckets = newBuckets;
            // loadsize follows the new size, so 37 buckets with factor 0.72 give 26.
            this.loadsize = (int)(this.loadFactor * newsize);

            if (this.loadsize >= newsize) {
                this.loadsize = newsize - 1;
            }
        }

        /// <summary>
        /// Puts the entry.
        /// </summary>
        /// <param name="targetBuckets">The target buckets.</param>
        /// <param name="key">The key.</param>
        /// <param name="nvalue">The nvalue.</param>
        /// <param name="hashcode">The hashcode.</param>
        private void PutEntry(Bucket[] targetBuckets, Guid key, object nvalue, int hashcode) {
            // There is no duplicate check and no try limit. The keys come from a table that
            // already holds them once, and Rehash is given a size above count, so a free bucket
            // exists. Start and step must match InitHash, or lookups will miss entries placed
            // here.
            for (uint seed = (uint)hashcode, incr = (uint)(1 + (long)((seed >> 5) + 1) % (targetBuckets.Length - 1)), bucketNumber = (uint)(seed % (ulong)targetBuckets.Length); ; bucketNumber = (uint)(((long)bucketNumber + incr) % (uint)targetBuckets.Length)) {
                if ((GuidUtility.IsEmpty(targetBuckets[bucketNumber].Key)) || (GuidUtility.Equals(targetBuckets[bucketNumber].Key, occupied))) {
                    targetBuckets[bucketNumber].Value = nvalue;
                    targetBuckets[bucketNumber].Key = key;
                    targetBuckets[bucketNumber].Hash |= hashcode;
                    return;
                }
                // Mark buckets passed on the way, as Insert does, so lookups keep probing past
                // them.
                if (targetBuckets[bucketNumber].Hash >= 0) {
                    targetBuckets[bucketNumber].Hash |= unchecked((int)0x80000000);
                    occupancy++;
                }
            }
        }

        /// <summary>
        /// Expands this instance.
        /// </summary>
        private void Expand() {
            // Roughly double: 1 + 2 × length, rounded up by GetPrime, so 17 buckets become 37.
            this.Rehash(GetPrime(1 + this.buckets.Length * 2));
        }
        #endregion

        #region IGuidDictionary Members
        #region ICollection Members
        /// <summary>
        /// Copies the elements of the <see cref="ICollection"/> to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements 
        /// copied from <see cref="ICollection"/>. The <see cref="Array"/> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param> 
        public virtual void CopyTo(Array array, int arrayIndex) {
            if (array == null) {
                throw new ArgumentNullException("array");
            }
            if (array.Rank != 1) {
                throw new ArgumentOutOfRangeException("array");
            }
            if (arrayIndex < 0) {
                throw new ArgumentOutOfRangeException("arrayIndex");
            }
            // All count entries must fit from arrayIndex on. They are written as DictionaryEntry
            // values in bucket order, not insertion order.
            if ((arrayIndex + this.count) > array.Length) {
                throw new ArgumentOutOfRangeException("arrayIndex");
            }

            this.CopyEntries(array, arrayIndex);
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns> An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public virtual IGuidDictionaryEnumerator GetEnumerator() {
            // 3 is GuidDictionaryEnumerator.DictEntry, so items come back as DictionaryEntry
            // values.
            return new GuidDictionaryEnumerator(this, 3);
        }
        #endregion

        #region IDictionary Members
        /// <summary>
        /// Determines whether the <see cref="GuidDictionary"/> contains an element with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="GuidDictionary"/>.</param>
        /// <returns>
        ///	<b>true</b> if the <see cref="GuidDictionary"/> contains an element with the specified key; otherwise, <b>false</b>.
        /// </returns>
        public virtual bool Contains(Guid key) {
            return ContainsKey(key);
        }

        /// <summary>
        /// Determines whether the <see cref="GuidDictionary"/> contains an element with the specified key.
        /// </summary>
        /// <param name="key">The Guid key to locate in the <see cref="GuidDictionary"/>.</param>
        /// <returns>
        ///	<b>true</b> if the <see cref="GuidDictionary"/> contains an element with the specified key; otherwise, <b>false</b>.
        /// </returns>
        bool IDictionary.Contains(object key) {
            return ContainsKey((Guid)key);
        }

        /// <summary>
        /// Determines whether the <see cref="GuidDictionary"/> contains an element with the specified key.
        /// </summary>
        /// <param name="key">The <see cref="Guid"/> to locate in the <see cref="GuidDictionary"/>.</param>
        /// <returns>
        ///	<b>true</b> if the <see cref="GuidDictionary"/> contains an element with the specified key; otherwise, <b>false</b>.
        /// </returns>
        public virtual bool ContainsKey(Guid key) {
            if (GuidUtility.IsEmpty(key)) {
                throw new ArgumentNullException("key");
            }

            uint lseed;
            uint lincr;
            Bucket bucket;
            Bucket[] lbuckets = this.buckets;
            uint hashcode = InitHash(key, lbuckets.Length, out lseed, out lincr);
            int ntry = 0;
            int bucketNumber = (int)(lseed % (ulong)lbuckets.Length);
            do {
                bucket = lbuckets[bucketNumber];
                if (GuidUtility.IsEmpty(bucket.Key)) {
                    break;
                }
                if (((bucket.Hash & 0x7FFFFFFF) == hashcode) && GuidUtility.Equals(bucket.Key, key)) {
                    return true;
                }
                bucketNumber = (int)(((long)bucketNumber + (long)lincr) % (uint)lbuckets.Length);
            } while ((bucket.Hash < 0) && (++ntry < lbuckets.Length));
            return false;
        }

        /// <summary>
        /// Determines whether the <see cref="GuidDictionary"/> contains a specific value.
        /// </summary>
        /// <param name="value">The <see cref="Object"/> value to locate in the <see cref="GuidDictionary"/>.</param>
        /// <returns>
        /// <b>true</b> if the <see cref="GuidDictionary"/> contains an element with the specified value; otherwise, <b>false</b>.
        /// </returns>
        public virtual bool ContainsValue(object value) {
            // Linear scan. Null needs the key test because empty buckets and tombstones also hold
            // null. A non-null value needs none, since Remove and Clear always null a vacant
            // bucket's Value. Equality uses value.Equals on each stored value.
            if (value == null) {
                for (int i = this.buckets.Length; --i >= 0; ) {
                    if ((this.buckets[i].Key != Guid.Empty) && (this.buckets[i].Key != occupied) && (this.buckets[i].Value == null)) {
                        return true;
                    }
                }
            }
            else {
                for (int i = this.buckets.Length; --i >= 0; ) {
                    object testValue = this.buckets[i].Value;
                    if ((testValue != null) && (value.Equals(testValue))) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds an element with the specified key and value to the <see cref="GuidDictionary"/>.
        /// </summary>
        /// <param name="key">The <see cref="Guid"/> key of the <see cref="Object"/> to add.</param>
        /// <param name="value">The <see cref="Object"/> value of the <see cref="Object"/> to val.</param>
        /// <exception cref="ArgumentException">
        /// An element with the specified key already exists in the <see cref="GuidDictionary"/>.
        /// </exception>
        public virtual void Add(Guid key, object value) {
            Insert(key, value, true);
        }

        /// <summary>
        /// Adds an element with the specified key and value to the <see cref="GuidDictionary"/>.
        /// </summary>
        /// <param name="key">The Guid key of the element to add.</param>
        /// <param name="value">The value of the element to add.</param>
        void IDictionary.Add(object key, object value) {
            Add((Guid)key, value);
        }

        /// <summary>
        /// Removes the element with the specified key from the <see cref="GuidDictionary"/>.
        /// </summary>
        /// <param name="key">The <see cref="Guid"/> key of the element to remove.</param>
        public virtual void Remove(Guid key) {
            // Removing a missing key does nothing.
            if (GuidUtility.IsEmpty(key)) {
                throw new ArgumentNullException("key");
            }

            uint lseed, lincr;
            Bucket bucket;
            uint hashcode = InitHash(key, this.buckets.Length, out lseed, out lincr);
            int ntry = 0;
            int bucketNumber = (int)(lseed % (ulong)this.buckets.Length);
            do {
                bucket = this.buckets[bucketNumber];
                if (((bucket.Hash & 0x7FFFFFFF) == hashcode) && GuidUtility.Equals(key, bucket.Key)) {
                    // Keep only the collision mark. If it is set, other keys may lie further along
                    // a chain through this bucket, so it becomes a tombstone. Otherwise it becomes
                    // empty and ends later probes here.
                    this.buckets[bucketNumber].Hash &= unchecked((int)0x80000000);
                    if (this.buckets[bucketNumber].Hash != 0) {
                        this.buckets[bucketNumber].Key = occupied;
                    }
                    else {
                        this.buckets[bucketNumber].Key = Guid.Empty;
                    }
                    // Drop the reference so the table no longer holds the removed value.
                    this.buckets[bucketNumber].Value = null;
                    this.count--;
                    this.version++;
                    return;
                }
                bucketNumber = (int)(((long)bucketNumber + (long)lincr) % (uint)this.buckets.Length);
            } while ((bucket.Hash < 0) && (++ntry < this.buckets.Length));
        }

        /// <summary>
        /// Removes the element with the specified key from the <see cref="GuidDictionary"/>.
        /// </summary>
        /// <param name="key">The Guid key of the element to remove.</param>
        void IDictionary.Remove(object key) {
            Remove((Guid)key);
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns> An <see cref="IDictionaryEnumerator"/>
        /// object that can be used to iterate through the collection.
        /// </returns>
        IDictionaryEnumerator IDictionary.GetEnumerator() {
            return GetEnumerator();
        }
        #endregion

        #region IEnumerable Members
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns> An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        #endregion
        #endregion

        #region IDictionary Members
        /// <summary>
        /// Clears the <see cref="GuidDictionary" />.
        /// </summary>
        public virtual void Clear() {
            // Zeroing Hash drops every collision mark, which is why occupancy resets. The bucket
            // count stays the same.
            if (this.count != 0) {
                // A test case revealed that just doing "this.buckets = new Bucket[this.buckets.Length]" does not work correctly
                // in a concurrent environment.  The reason is that a reading thread might have already read the buckets field
                // before we clear it here and will try to read its entries after we have cleared it, resulting in an
                // IndexOutOfBoundException.  We have to live with that.
                for (int ii = 0; ii < this.buckets.Length; ii++) {
                    this.buckets[ii].Hash = 0;
                    this.buckets[ii].Key = Guid.Empty;
                    this.buckets[ii].Value = null;
                }
                this.count = 0;
                this.occupancy = 0;
            }
        }

        /// <summary>
        /// Gets an ICollection object containing the keys of the GuidDictionary object.
        /// </summary>
        ICollection IDictionary.Keys {
            get { return Keys; }
        }

        /// <summary>
        /// Gets an ICollection object containing the values of the GuidDictionary object.
        /// </summary>
        ICollection IDictionary.Values {
            get { return Values; }
        }
        #endregion
        #endregion

        #region Nested type: GuidDictionaryEnumerator
        /// <summary>
        /// Implements the IGuidDictionaryEnumerator.
        /// Order of returning: arrayIPairs up to arrayOPairs then OFlowPairs.
        /// </summary>
        [Serializable]
        private class GuidDictionaryEnumerator: IGuidDictionaryEnumerator {
            #region Constants
            /// <summary>
            /// Selects what Current returns: 1 the key, 2 the value, 3 a DictionaryEntry.
            /// </summary>
            internal const int DictEntry = 3;
            internal const int Keys = 1;
            internal const int Values = 2;
            #endregion

            #region Fields
            private bool current;
            private int bucket;
            private int getObjectRetType;
            private GuidDictionary dictionary;
            private Guid currentKey;
            private object currentValue;
            private int version;
            #endregion

            #region Constructors
            internal GuidDictionaryEnumerator(GuidDictionary dictionary, int getObjRetType) {
                this.dictionary = dictionary;
                // Start one past the last bucket. MoveNext decrements before reading, so buckets
                // are visited from last to first.
                this.bucket = dictionary.buckets.Length;
                // Snapshot of the dictionary version. MoveNext, Reset, Key and Value throw once
                // the dictionary's version differs.
                this.version = dictionary.version;
                this.getObjectRetType = getObjRetType;
            }
            #endregion

            #region Properties
            #region IGuidDictionaryEnumerator Members
            public virtual object Current {
                get {
                    if (!this.current) {
                        throw new InvalidOperationException();
                    }
                    if (this.getObjectRetType == 1) { // Keys
                        return this.currentKey;
                    } else if (this.getObjectRetType == 2) { // Values
                        return this.currentValue;
                    } else {
                        // Dict Entry
                        return new DictionaryEntry(this.currentKey, this.currentValue);
                    }
                }
            }

            /// <summary>
            /// Gets both the key and the value of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>A <see cref="T:System.Collections.DictionaryEntry"></see> containing both the key and the value of the current dictionary entry.</returns>
            /// <exception cref="T:System.InvalidOperationException">The <see cref="P:System.Collections.IDictionaryEnumerator.Key"></see> and <see cref="P:System.Collections.IDictionaryEnumerator.Value"></see> properties are invalid if <see cref="M:System.Collections.IEnumerator.MoveNext"></see> has not been called, has returned false, or <see cref="M:System.Collections.IEnumerator.Reset"></see> was called after the last call to <see cref="M:System.Collections.IEnumerator.MoveNext"></see>.</exception>
            /// <PermissionSet>
            /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode, ControlEvidence"/>
            /// </PermissionSet>
            public virtual System.Collections.DictionaryEntry Entry {
                get {
                    if (!this.current) {
                        throw new InvalidOperationException();
                    }
                    return new DictionaryEntry(this.currentKey, this.currentValue);
                }
            }

            /// <summary>
            /// Gets the key of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>The key of the current element of the enumeration.</returns>
            /// <exception cref="T:System.InvalidOperationException">The <see cref="P:System.Collections.IDictionaryEnumerator.Key"></see> and <see cref="P:System.Collections.IDictionaryEnumerator.Value"></see> properties are invalid if <see cref="M:System.Collections.IEnumerator.MoveNext"></see> has not been called, has returned false, or <see cref="M:System.Collections.IEnumerator.Reset"></see> was called after the last call to <see cref="M:System.Collections.IEnumerator.MoveNext"></see>.</exception>
            /// <PermissionSet>
            /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode, ControlEvidence"/>
            /// </PermissionSet>
            public virtual Guid Key {
                get {
                    if (this.version != this.dictionary.version) {
                        throw new InvalidOperationException();
                    }
                    if (!this.current) {
                        throw new InvalidOperationException();
                    }
                    return this.currentKey;
                }
            }

            /// <summary>
            /// Gets the key of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>The key of the current element of the enumeration.</returns>
            /// <exception cref="T:System.InvalidOperationException">The <see cref="P:System.Collections.IDictionaryEnumerator.Key"></see> and <see cref="P:System.Collections.IDictionaryEnumerator.Value"></see> properties are invalid if <see cref="M:System.Collections.IEnumerator.MoveNext"></see> has not been called, has returned false, or <see cref="M:System.Collections.IEnumerator.Reset"></see> was called after the last call to <see cref="M:System.Collections.IEnumerator.MoveNext"></see>.</exception>
            /// <PermissionSet>
            /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode, ControlEvidence"/>
            /// </PermissionSet>
            object IDictionaryEnumerator.Key {
                get {
                    return Key;
                }
            }

            /// <summary>
            /// Gets the value of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>The value of the current element of the enumeration.</returns>
            /// <exception cref="T:System.InvalidOperationException">The <see cref="P:System.Collections.IDictionaryEnumerator.Key"></see> and <see cref="P:System.Collections.IDictionaryEnumerator.Value"></see> properties are invalid if <see cref="M:System.Collections.IEnumerator.MoveNext"></see> has not been called, has returned false, or <see cref="M:System.Collections.IEnumerator.Reset"></see> was called after the last call to <see cref="M:System.Collections.IEnumerator.MoveNext"></see>.</exception>
            /// <PermissionSet>
            /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode, ControlEvidence"/>
            /// </PermissionSet>
            public virtual object Value {
                get {
                    if (this.version != this.dictionary.version) {
                        throw new InvalidOperationException();
                    }
                    if (!this.current) {
                        throw new InvalidOperationException();
                    }
                    return this.currentValue;
                }
            }
            #endregion
            #endregion

            #region Methods
            #region IGuidDictionaryEnumerator Members
            /// <summary>
            /// Advances the enumerator to the next element of the enumeration.
            /// </summary>
            public virtual bool MoveNext() {
                if (this.version != this.dictionary.version) {
                    throw new InvalidOperationException();
                }

                // Skip empty buckets and tombstones. The key and value are copied out here, so
                // Current returns this pair until the next MoveNext.
                while (this.bucket > 0) {
                    this.bucket--;
                    Guid key = this.dictionary.buckets[this.bucket].Key;
                    if ((key != Guid.Empty) && (key != occupied)) {
                        this.currentKey = key;
                        this.currentValue = this.dictionary.buckets[this.bucket].Value;
                        this.current = true;
                        return true;
                    }
                }
                // Past the first bucket, current stays false and the accessors throw until Reset.
                this.current = false;
                return false;
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public virtual void Reset() {
                if (this.version != this.dictionary.version) {
                    throw new InvalidOperationException();
                }
                this.current = false;
                this.bucket = this.dictionary.buckets.Length;
                this.currentKey = Guid.Empty;
                this.currentValue = null;
            }
            #endregion
            #endregion
        }
        #endregion

        #region Nested type: KeyCollection
        /// <summary>
        /// Summary description for KeyCollection.
        /// </summary>
        [Serializable]
        private class KeyCollection: ICollection {
            #region Fields
            /// <summary>
            /// A live view: Count, CopyTo and enumeration read the owning dictionary at each call.
            /// </summary>
            private GuidDictionary dictionary;
            #endregion

            #region Constructors
            internal KeyCollection(GuidDictionary hashtable) {
                this.dictionary = hashtable;
            }
            #endregion

            #region Properties
            #region ICollection Members
            public virtual int Count {
                get { return this.dictionary.count; }
            }

            public virtual bool IsSynchronized {
                get { return this.dictionary.IsSynchronized; }
            }

            public virtual object SyncRoot {
                get { return this.dictionary.SyncRoot; }
            }
            #endregion
            #endregion

            #region Methods
            #region ICollection Members
            public virtual void CopyTo(Array array, int arrayIndex) {
                if (array == null) {
                    throw new ArgumentNullException("array");
                }
                if (array.Rank != 1) {
                    throw new ArgumentOutOfRangeException("array");
                }
                if (arrayIndex < 0) {
                    throw new ArgumentOutOfRangeException("arrayIndex");
                }
                if ((arrayIndex + this.dictionary.count) > array.Length) {
                    throw new ArgumentOutOfRangeException("arrayIndex");
                }

                this.dictionary.CopyKeys(array, arrayIndex);
            }

            public virtual IEnumerator GetEnumerator() {
                return new GuidDictionaryEnumerator(this.dictionary, GuidDictionaryEnumerator.Keys);
            }
            #endregion
            #endregion
        }
        #endregion

        #region Nested type: ValueCollection
        /// <summary>
        /// Summary description for ValueCollection.
        /// </summary>
        [Serializable]
        private class ValueCollection: ICollection {
            #region Fields
            /// <summary>
            /// A live view: Count, CopyTo and enumeration read the owning dictionary at each call.
            /// </summary>
            private GuidDictionary dictionary;
            #endregion

            #region Constructors
            internal ValueCollection(GuidDictionary dictionary) {
                this.dictionary = dictionary;
            }
            #endregion

            #region Properties
            #region ICollection Members
            public virtual int Count {
                get { return this.dictionary.count; }
            }

            public virtual bool IsSynchronized {
                get { return this.dictionary.IsSynchronized; }
            }

            public virtual object SyncRoot {
                get { return this.dictionary.SyncRoot; }
            }
            #endregion
            #endregion

            #region Methods
            #region ICollection Members
            public virtual void CopyTo(Array array, int arrayIndex) {
                if (array == null) {
                    throw new ArgumentNullException("array");
                }
                if (array.Rank != 1) {
                    throw new ArgumentOutOfRangeException("array");
                }
                if (arrayIndex < 0) {
                    throw new ArgumentOutOfRangeException("arrayIndex");
                }
                if ((arrayIndex + this.dictionary.count) > array.Length) {
                    throw new ArgumentOutOfRangeException("arrayIndex");
                }

                this.dictionary.CopyValues(array, arrayIndex);
            }

            public virtual IEnumerator GetEnumerator() {
                return new GuidDictionaryEnumerator(this.dictionary, GuidDictionaryEnumerator.Values);
            }
            #endregion
            #endregion
        }
        #endregion

        #region Nested type: Bucket
        /// <summary>
        /// Bucket Structure.
        /// </summary>
        private struct Bucket {
            #region Fields
            public Guid Key;
            public object Value;
            public int Hash;
            #endregion
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Serializes the GuidDictionary instance.
        /// </summary>
        /// <param name="info">The SerializationInfo instance.</param>
        /// <param name="context">The StreamingContext instance.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // The stored factor is already scaled, so OnDeserialization uses it directly and does
            // not apply the constructor's 0.72 again.
            info.AddValue("LoadFactor", this.loadFactor);
            info.AddValue("Version", this.version);
            info.AddValue("HashSize", this.buckets.Length);

            // Both arrays hold count items in the same bucket order, so keys[i] belongs with
            // values[i].
            Guid[] keyarray = new Guid[this.count];
            Object[] valuearray = new Object[this.count];

            this.CopyKeys(keyarray, 0);
            this.CopyValues(valuearray, 0);

            info.AddValue("Keys", keyarray, typeof(Guid[]));
            info.AddValue("Values", valuearray, typeof(Object[]));
        }
        #endregion

        #region IDeserializationCallback Members
        public virtual void OnDeserialization(object sender) {
            // Rebuild only once. buckets stays null until the first call, so a repeated callback
            // is ignored.
            if (this.buckets == null) {
                if (this.serializationInfo == null) {
                    throw new SerializationException();
                }

                this.loadFactor = serializationInfo.GetSingle("LoadFactor");
                this.version = serializationInfo.GetInt32("Version");
                int hashsize = serializationInfo.GetInt32("HashSize");
                // loadsize follows the saved factor and size, so 0.72 and 17 buckets give 12.
                this.loadsize = (int)(this.loadFactor * hashsize);
                this.buckets = new Bucket[hashsize];

                Guid[] keys = (Guid[])serializationInfo.GetValue("Keys", typeof(Guid[]));
                Object[] values = (Object[])serializationInfo.GetValue("Values", typeof(Object[]));

                if (keys == null) {
                    throw new SerializationException();
                }
                if (values == null) {
                    throw new SerializationException();
                }
                if (keys.Length != values.Length) {
                    throw new SerializationException();
                }

                // Entries go through Insert with add set, so a duplicate key throws
                // ArgumentException. An empty key is turned into a SerializationException first.
                // Insert may expand the table and raises version once per entry.
                for (int i = 0; i < keys.Length; i++) {
                    if (GuidUtility.IsEmpty(keys[i])) {
                        throw new SerializationException();
                    }
                    this.Insert(keys[i], values[i], true);
                }

                this.serializationInfo = null;
            }
        }
        #endregion
    }
}
