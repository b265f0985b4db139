namespace Gardatra.Net.Blogs
{
	using System;
	
	/// <summary>
	/// This exception is thrown when user name or password is invalid.
	/// </summary>
	public class SecurityPhotoBlogException : PhotoBlogException
	{
		/// <summary>
		/// Constructors are internal, so only this library raises this exception.
		/// </summary>
		internal SecurityPhotoBlogException() : base() {}
		internal SecurityPhotoBlogException(string message) : base(message) {}
		internal SecurityPhotoBlogException(string message, Exception innerException) : base(message, innerException) {}
	}
}
