/*
 * Base for static helper classes, giving them short access paths to the current data context and
 * the session objects hanging from it. The protected constructor lets subclasses exist without
 * being created from outside.
 */
using Gardatra.Collections;
using Gardatra.AlmeLor;
using AlmeLor.PhotoSharing.Data.DataAccess;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
    /// <summary>
    /// Base helper class
    /// </summary>
    internal class Helper
    {
        // Can't use new(), i.e. can't create instances
        protected Helper()
        {
        }

        /// <summary>
        /// Every property reads Context.Current again on each access and caches nothing, so helpers
        /// use the context that is current at the time of the call.
        /// </summary>
        protected static Context Context
        {
            get {
                return PhotoSharing.Data.Context.Current;
            }
        }

        protected static Session Session
        {
            get {
                return Context.Session;
            }
        }

        protected static UserStorage UserStorage
        {
            get {
                // Walks Context.Current, then Session, then UserStorage on every call.
                return Session.UserStorage;	
            }
        }

        protected static DataStorage DataStorage
        {
            get {
                return Context.DataStorage;
            }
        }

        protected static ContactList ContactList
        {
            get {
                return Session.ContactList;
            }
        }

        protected static User User 
        {
            get {
                return Session.User;
            }
        }

        protected static bool InvokeRequired
        {
            get {
                // Passes through the context's InvokeRequired value.
                return Context.InvokeRequired;
            }
        }
    }
}
