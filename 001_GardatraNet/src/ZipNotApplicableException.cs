using System;
using System.Runtime.Serialization;

namespace Gardatra.Net
{
	/// <summary>
	/// An exception that indicates that a Zip File was found badly formed or corrupted.
	/// </summary>
	[Serializable]
	public class ZipNotApplicableException : ZipException
	{
		/// <summary>
		/// Stays -1 unless the thrower sets it, so -1 means no header position is known.
		/// </summary>
		public int ZipArrayPos = -1;

		public ZipNotApplicableException()
			: base()
		{
		}

		public ZipNotApplicableException(string filename, Exception innerException)
			: base(filename, innerException)
		{
		}

		/// <summary>
		/// Needed for deserialization of a [Serializable] exception; ZipArrayPos is not read back
		/// here, so it keeps -1 after a round trip.
		/// </summary>
		public ZipNotApplicableException(SerializationInfo info, StreamingContext context)
			: base(info,context)
		{
		}
	}
}
