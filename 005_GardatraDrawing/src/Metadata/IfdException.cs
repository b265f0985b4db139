using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Represents an error during Exif metadata processing
	/// </summary>
	[Serializable]
	public class IfdException : Exception
	{
		/// <summary>
		/// The tag survives serialization under the key "exifPropertyTag"; GetObjectData and the
		/// serialization constructor have to keep using that same name.
		/// </summary>
		private IfdPropertyTag ifdPropertyTag;

		/// <summary>
		/// Initializes a new instance  of ExifErrorExceptoin class
		/// </summary>
		public IfdException()
			: this(string.Format(CultureInfo.CurrentCulture, Messages.Message[ResExifPropertyError.GenericError], IfdPropertyTag.Unknown), IfdPropertyTag.Unknown, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of ExifErrorException class
		/// </summary>
		/// <param name="message">Gets the message</param>
		public IfdException(string message)
			: this(message, IfdPropertyTag.Unknown, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of ExifErrorException class
		/// </summary>
		/// <param name="message">Gets the message</param>
		/// <param name="innerException">Gets the inner exception</param>
		public IfdException(string message, Exception innerException)
			: this(message, IfdPropertyTag.Unknown, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of ExifErrorException class
		/// </summary>
		/// <param name="exifPropertyTag"></param>
		public IfdException(IfdPropertyTag ifdPropertyTag)
			: this(string.Format(CultureInfo.CurrentCulture, Messages.Message[ResExifPropertyError.GenericError], ifdPropertyTag), ifdPropertyTag, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of ExifErrorException class
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="exifPropertyTag"></param>
		/// <param name="innerException">The inner exception</param>
		public IfdException(string message, IfdPropertyTag ifdPropertyTag, Exception innerException)
			: base(message, innerException)
		{
			this.ifdPropertyTag = ifdPropertyTag;
		}

		/// <summary>
		/// Initializes a new instance of ExifErrorException class
		/// </summary>
		/// <param name="message">Gets the message</param>
		/// <param name="exifPropertyTag"></param>
		public IfdException(string message, IfdPropertyTag ifdPropertyTag)
			: this(message, ifdPropertyTag, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ExifErrorException class with serialized data.
		/// </summary>
		/// <param name="info">
		/// The object that holds the serialized object data.
		/// </param>
		/// <param name="context">
		/// The contextual information about the source or destination.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected IfdException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads back the int that GetObjectData wrote, under the same key.
			ifdPropertyTag = (IfdPropertyTag)info.GetInt32("exifPropertyTag");
		}

		/// <summary>
		/// Sets the System.Runtime.Serialization.SerializationInfo with 
		/// the file name and line number information.
		/// </summary>
		/// <param name="info">
		/// The object that holds the serialized object data.
		/// </param>
		/// <param name="context">
		/// The contextual information about the source or destination.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void GetObjectData(
			SerializationInfo info,
			StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The tag is stored as an int so that the serialized data does not depend on the enum
			// type.
			info.AddValue("exifPropertyTag", (int)ifdPropertyTag);
		}

		/// <summary>
		/// Gets the error code of this exception
		/// </summary>
		/// <remarks>IfdPropertyTag only used to get/set metadata</remarks>
		public IfdPropertyTag IfdPropertyTag
		{
			get { return ifdPropertyTag; }
		}
	}
}
