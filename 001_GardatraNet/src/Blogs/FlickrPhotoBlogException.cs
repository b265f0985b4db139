/*
 * Carries the numeric error code from a failed Flickr call, or 0 when the response gave none,
 * alongside the message held by the base exception.
 */
using System;

namespace Gardatra.Net.Blogs
{
	public class FlickrPhotoBlogException : PhotoBlogException
	{
		private int errorCode;

		internal FlickrPhotoBlogException(int errorCode, string message) : base(message)
		{
			this.errorCode = errorCode;
		}

		internal FlickrPhotoBlogException(int errorCode, string message, Exception innerException) :
			base(message, innerException)
		{
			this.errorCode = errorCode;
		}

		public int ErrorCode
		{
			get { return errorCode; }
		}
	}
}
