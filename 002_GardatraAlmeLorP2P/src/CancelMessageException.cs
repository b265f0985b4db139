using System;

namespace Gardatra.AlmeLor.P2P
{
    /// <summary>
    /// Thrown to end the delivery of a message and remove it from the queue.
    /// </summary>
    /// <remarks>
    /// This exception should be thrown when the handling of a message should be cancelled, 
    /// for instance in a MessageNotification delegate. The message will then not be resent later. 
    /// No other exceptions are ignored.
    /// </remarks>
    public class CancelMessageException : Exception
    {
        /// <summary>
        /// Default constructor, necessary for XML-serialization.
        /// </summary>
        public CancelMessageException() 
            :this( null )
        {
        }

        /// <summary>
        /// Constructor to be used when used with another exception.
        /// </summary>
        /// <param name="baseException">base exception thrown.</param>
        public CancelMessageException( Exception baseException ) 
            : base( "Message has been canceled", baseException )
        {
        }
    }
}
