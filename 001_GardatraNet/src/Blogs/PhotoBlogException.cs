/*
 * Base exception for photo blog failures. Its constructors are internal, so only this assembly
 * raises it.
 */
using System;

namespace Gardatra.Net.Blogs
{
	public class PhotoBlogException : Exception
	{
		internal PhotoBlogException()
		{
		}

		internal PhotoBlogException(string message) : base(message)
		{
		}

		internal PhotoBlogException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
