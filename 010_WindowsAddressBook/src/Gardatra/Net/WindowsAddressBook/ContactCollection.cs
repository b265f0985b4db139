/*
 * Holds Contact objects in an ArrayList that is filled only through the internal Add, and exposes
 * them through enumeration, sorting and case-insensitive regex lookups. The ICollection members
 * are implemented explicitly, so Count and CopyTo are reachable only through an ICollection
 * reference.
 */
namespace Gardatra.Net.WindowsAddressBook
{
    using System;
    using System.Collections;

    public class ContactCollection : ICollection
    {
        private ArrayList col;

        public ContactCollection()
        {
            this.col = new ArrayList();
        }

        /// <summary>
        /// Each call returns a fresh enumerator over the live list, not a snapshot.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            return new Enumerator(this.col);
        }

        /// <summary>
        /// Uses the default comparer, so the elements must implement IComparable or ArrayList
        /// throws.
        /// </summary>
        public void Sort()
        {
            this.col.Sort();
        }

        /// <summary>
        /// Returns the first contact in list order with any address matching the pattern, or null
        /// if none matches; an invalid pattern throws when the Regex is built.
        /// </summary>
        public Contact FindByEmail(string regex)
        {
            System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int i = 0; i < this.col.Count; i++)
            {
                Contact contact = this.col[i] as Contact;
                for (int j = 0; j < contact.EmailAddresses.Count; j++)
                {
                    if (regex2.IsMatch(contact.EmailAddresses[j].ToString()))
                    {
                        return contact;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match scan as FindByEmail, but tested against DisplayName only.
        /// </summary>
        public Contact FindByDisplayName(string regex)
        {
            System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int i = 0; i < this.col.Count; i++)
            {
                Contact contact = this.col[i] as Contact;
                if (regex2.IsMatch(contact.DisplayName))
                {
                    return contact;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the elements in order starting at index, so the caller's array must have room for
        /// Count items from that position.
        /// </summary>
        void ICollection.CopyTo(Array myArr, int index)
        {
            for (int i = 0; i < this.col.Count; i++)
            {
                myArr.SetValue(this.col[i], index++);
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }

        int ICollection.Count
        {
            get
            {
                return this.col.Count;
            }
        }

        internal void Add(Contact contact)
        {
            this.col.Add(contact);
        }

        public class Enumerator : IEnumerator
        {
            private ArrayList intArr;
            private int Cursor;

            public Enumerator(ArrayList intarr)
            {
                this.intArr = intarr;
                this.Cursor = -1;
            }

            public virtual void Reset()
            {
                this.Cursor = -1;
            }

            /// <summary>
            /// Cursor stops at Count, so calls after the end keep returning false; for example,
            /// with two items the third call moves Cursor to 2 and returns false.
            /// </summary>
            public virtual bool MoveNext()
            {
                if (this.Cursor < this.intArr.Count)
                {
                    this.Cursor++;
                }
                return this.Cursor != this.intArr.Count;
            }

            public virtual object Current
            {
                get
                {
                    // Current is invalid before the first MoveNext, while Cursor is -1, and after
                    // the end.
                    if ((this.Cursor < 0) || (this.Cursor == this.intArr.Count))
                    {
                        throw new InvalidOperationException();
                    }
                    return this.intArr[this.Cursor];
                }
            }
        }
    }
}
