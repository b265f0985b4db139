using System;
using System.Runtime.Serialization;

namespace Gardatra.Net
{
	/// <summary>
	/// An error met while reading or writing a Zip file.
	/// </summary>
	[Serializable]
	public class ZipException : Exception
	{
		public ZipException()
		{
		}

		public ZipException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected ZipException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
