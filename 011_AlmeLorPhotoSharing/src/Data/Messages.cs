using System.Resources;
using Gardatra.Resources;

namespace AlmeLor.PhotoSharing.Data
{
    /// <summary>
    /// This class provides access to the localized messages of the AlmeLor.PhotoSharing.Resources resources.
    /// </summary>
    internal class Messages
    {
        #region private fields

        /// <summary>
        /// Built once when the type is initialized and then shared by every caller. The private
        /// constructor keeps this class static-only.
        /// </summary>
        private static Gardatra.Resources.Messages messages=new Gardatra.Resources.Messages("Messages","AlmeLor.PhotoSharing.Resources");

        #endregion
        
        #region constructors
        
        /// <summary>Hides the constructor</summary>
        private Messages()
        {
        }
        
        #endregion
        
        #region properties

        /// <summary>
        /// Provides access to the Gardatra.Resources.Messages object that holds the localized messages.
        /// </summary>
        public static Gardatra.Resources.Messages Message
        {
            get {
                // Always returns the same instance that was created at type initialization.
                return messages;
            }
        }
        
        #endregion
    }
}
