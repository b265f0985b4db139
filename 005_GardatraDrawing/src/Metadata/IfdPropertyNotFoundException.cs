using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// The exception that is thrown when a requested IFD property is not found.
	/// </summary>
	[Serializable]
	public sealed class IfdPropertyNotFoundException : IfdException
	{
		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException class.
		/// </summary>
		/// <param name="message">The exception message string.</param>
		/// <param name="ifdPropertyTag">The unknown IfdPropertyTag that was requested.</param>
		/// <param name="innerException">Inner exception.</param>
		public IfdPropertyNotFoundException( string message, IfdPropertyTag ifdPropertyTag, Exception innerException ) :
			base( message, ifdPropertyTag, innerException )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException
		/// class with a specified property tag that is unknown.
		/// </summary>
		/// <param name="message">The exception message string.</param>
		/// <param name="ifdPropertyTag">The unknown IfdPropertyTag that was requested.</param>
		public IfdPropertyNotFoundException( string message, IfdPropertyTag ifdPropertyTag ) :
			base( message, ifdPropertyTag, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException class with a specified property tag that is unknown.
		/// </summary>
		/// <param name="ifdPropertyTag">The unknown IfdPropertyTag that was requested.</param>
		public IfdPropertyNotFoundException( IfdPropertyTag ifdPropertyTag ) : base( GetErrorMessage( ifdPropertyTag ), ifdPropertyTag )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException class with a specified property tag that is unknown.
		/// </summary>
		/// <param name="ifdPropertyTag">The unknown IfdPropertyTag that was requested.</param>
		/// <param name="innerException">Inner exception.</param>
		public IfdPropertyNotFoundException( IfdPropertyTag ifdPropertyTag, Exception innerException ) :
			base( GetErrorMessage( ifdPropertyTag ), ifdPropertyTag, innerException )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException class.
		/// </summary>
		public IfdPropertyNotFoundException() : this( IfdPropertyTag.Unknown )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException
		/// class with a specified error message.
		/// </summary>
		/// <param name="message">The exception message string.</param>
		public IfdPropertyNotFoundException( string message )
			: this( message, IfdPropertyTag.Unknown, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyNotFoundException
		/// class with a specified error message.
		/// </summary>
		/// <param name="message">The exception message string.</param>
		/// <param name="innerException">Inner exception.</param>
		public IfdPropertyNotFoundException( string message, Exception innerException )
			: this( message, IfdPropertyTag.Unknown, innerException )
		{
		}

		/// <summary>
		/// The serialization constructor is hidden from editors but must stay, because the
		/// Serializable attribute needs it to deserialize the exception.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		private IfdPropertyNotFoundException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		private static string GetErrorMessage( IfdPropertyTag ifdPropertyTag )
		{
			// The tag is formatted into the localized NotFound message with the current culture.
			return string.Format( CultureInfo.CurrentCulture, Messages.Message[ResExifPropertyError.NotFound], ifdPropertyTag );
		}
	}
}
