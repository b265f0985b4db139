/*
 * Presents the local user and the user's contacts as one read-only list of authors, with the user
 * first. It wraps a ContactList and copies nothing, so counts, lookups and enumeration read the
 * contact list as it is at the time of the call. The two nested enumerators return the user on the
 * first step and then open an enumerator over the contacts or their ids on the second;
 * AuthorIdCollection applies the same layout to ids and is created on first use of Ids. Every
 * mutating IIdedList member throws NotSupportedException.
 */
namespace AlmeLor.PhotoSharing.Data {
    using System;
    using System.Collections;

    using Gardatra;
    using Gardatra.Collections;

    public class AuthorCollection : IIdedList, ICollection {
        private ContactList contactList;

        internal AuthorCollection( ContactList contactList ) {
            this.contactList = contactList;
        }

        /// <summary>
        /// Writes the user at index and the contacts from index + 1, so the array needs Count free
        /// slots starting at index.
        /// </summary>
        public void CopyTo( System.Array array, int index ) {
            array.SetValue( contactList.User, index );
            contactList.Contacts.CopyTo( array, index + 1 );
        }

        class AuthorEnumerator : IEnumerator {
            private ContactList contactList;
            private bool userEnumed;
            private IEnumerator contactsEnum;

            public AuthorEnumerator( ContactList contactList ) {
                this.contactList = contactList;
            }

            /// <summary>
            /// The first call returns true without touching the contacts, which makes Current
            /// return the user; later calls open the contacts enumerator once and then step it.
            /// </summary>
            public bool MoveNext() {
                if( !userEnumed ) {
                    userEnumed = true;

                    return true;
                }

                if( contactsEnum == null ) {
                    contactsEnum = contactList.Contacts.GetEnumerator();
                }

                return contactsEnum.MoveNext();
            }

            /// <summary>
            /// Clearing both fields puts the enumerator back to its user-first start.
            /// </summary>
            public void Reset() {
                userEnumed = false;
                contactsEnum = null;
            }

            public object Current {
                get {
                    // A null contacts enumerator means enumeration is still on the user.
                    if( contactsEnum == null ) {
                        return contactList.User;
                    } else {
                        return contactsEnum.Current;
                    }
                }
            }
        }

        public int Count {
            get {
                // One more than the contact count, for the user.
                return contactList.Contacts.Count + 1;
            }
        }

        public object SyncRoot {
            get {
                return this;
            }
        }

        void IIdedList.Clear() {
            throw new NotSupportedException();
        }

        void IIdedList.Add( IIded value ) {
            throw new NotSupportedException();
        }

        void IIdedList.Remove( Guid id ) {
            throw new NotSupportedException();
        }

        void IIdedList.Remove( IIded value ) {
            throw new NotSupportedException();
        }

        public bool Contains( Guid id ) {
            // The user is checked first by id; any other id is looked up among the contacts.
            if( GuidUtility.Equals( id, contactList.User.UserId ) ) {
                return true;
            }

            return contactList.Contacts.Contains( id );
        }

        public bool Contains( IAuthor author ) {
            return Contains( author.Id );
        }

        bool IIdedList.Contains( IIded value ) {
            return Contains( value.Id );
        }

        class AuthorIdCollection : ICollection {
            private ContactList contactList;

            public AuthorIdCollection( ContactList contactList ) {
                this.contactList = contactList;
            }

            /// <summary>
            /// Same layout as the outer CopyTo, with the user's id first and the contact ids after
            /// it.
            /// </summary>
            public void CopyTo( Array array, int index ) {
                array.SetValue( contactList.User.UserId, index );
                contactList.Contacts.Ids.CopyTo( array, index + 1 );
            }

            public int Count {
                get {
                    return contactList.Contacts.Count + 1;
                }
            }

            public object SyncRoot {
                get {
                    return this;
                }
            }

            public bool IsSynchronized {
                get {
                    return false;
                }
            }

            public IEnumerator GetEnumerator() {
                return new AuthorIdEnumerator( contactList );
            }
        }

        class AuthorIdEnumerator : IEnumerator {
            private ContactList contactList;
            private bool userEnumed;
            private IEnumerator contactsEnum;

            public AuthorIdEnumerator( ContactList contactList ) {
                this.contactList = contactList;
            }

            public bool MoveNext() {
                if( !userEnumed ) {
                    userEnumed = true;

                    return true;
                }

                if( contactsEnum == null ) {
                    contactsEnum = contactList.Contacts.Ids.GetEnumerator();
                }

                return contactsEnum.MoveNext();
            }

            public void Reset() {
                userEnumed = false;
                contactsEnum = null;
            }

            public object Current {
                get {
                    if( contactsEnum == null ) {
                        return contactList.User.UserId;
                    } else {
                        return contactsEnum.Current;
                    }
                }
            }
        }

        private AuthorIdCollection ids;

        public bool IsReadOnly {
            get {
                return true;
            }
        }

        public ICollection Ids {
            get {
                // Created on first read and reused afterwards; it holds only the contact list
                // reference, so it reflects the contacts at each call.
                if( ids == null ) {
                    ids = new AuthorIdCollection( contactList );
                }
                return ids;
            }
        }

        public IAuthor this[ Guid authorId ] {
            get {
                // The user's id returns the user; other ids go to the contacts indexer.
                if( GuidUtility.Equals( authorId, contactList.User.UserId ) ) {
                    return contactList.User;
                }

                return contactList.Contacts[ authorId ];
            }
        }

        IIded IIdedList.this[ Guid id ] {
            get {
                return this[ id ];
            }
        }

        public bool IsSynchronized {
            get {
                return false;
            }
        }

        public IEnumerator GetEnumerator() {
            return new AuthorEnumerator( contactList );
        }
    }
}
