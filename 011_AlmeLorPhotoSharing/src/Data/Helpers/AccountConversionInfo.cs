/*
 * A mutable holder for converting a SubscriberServices account into a PhotoSharingServices
 * account. Its user id is fixed at construction, and the profile strings and contact list id can
 * be set. The three lists are created with the object and exposed only by reference, so callers
 * fill them in place and cannot replace them.
 */
using System;
using System.Collections;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
    /// <summary>
    /// Represents account conversion information required to convert SubscriberServices account to
    /// PhotoSharingServices account
    /// </summary>
    internal class AccountConversionInfo
    {
        /// <summary>
        /// The only value that cannot change after construction.
        /// </summary>
        private Guid userId;
        /// <summary>
        /// Profile strings stay null until a caller sets them, and contactListId keeps the default
        /// Guid until set.
        /// </summary>
        private string firstName;
        private string lastName;
        private string nickname;
        private string country;
        private Guid contactListId;
        /// <summary>
        /// Exposed through IIdedList below, so callers work with the interface rather than the
        /// concrete list.
        /// </summary>
        private IdedList contacts = new IdedList();
        private IdedList events = new IdedList();
        /// <summary>
        /// An untyped ArrayList; any object can be added through the IList returned by Downloads.
        /// </summary>
        private ArrayList downloads = new ArrayList();

        public AccountConversionInfo(Guid userId)
        {
            this.userId = userId;
        }

        public Guid UserId
        {
            get {
                return userId;
            }
        }

        public string FirstName
        {
            get {
                return firstName;
            }
            set {
                firstName = value;
            }
        }

        public string LastName
        {
            get {
                return lastName;
            }
            set {
                lastName = value;
            }
        }

        public string Nickname
        {
            get {
                return nickname;
            }
            set {
                nickname = value;
            }
        }

        public string Country
        {
            get {
                return country;
            }
            set {
                country = value;
            }
        }

        public Guid ContactListId
        {
            get {
                return contactListId;
            }
            set {
                contactListId = value;
            }
        }

        public IIdedList Contacts
        {
            get {
                return contacts;
            }
        }

        public IIdedList Events
        {
            get {
                return events;
            }
        }

        public IList Downloads
        {
            get {
                return downloads;
            }
        }
    }
}
