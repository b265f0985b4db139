namespace Gardatra.Net.Blogs
{
	using System;

	/// <summary>
	/// Provides information about a blog in a connected photo blog.
	/// </summary>
	public interface IPhotoBlog
	{
		/// <summary>
		/// Gets the id of the remote blog.
		/// </summary>
		string Identifier
		{
			// The same identifier that is passed back through OpenBlog.
			get;
		}

		/// <summary>
		/// Gets the title of the blog.
		/// </summary>
		string Name
		{
			get;	
		}

		/// <summary>
		/// Gets a url referring to the blog.
		/// </summary>
		Uri Url	
		{
			// Points to the blog itself; a published post's link comes from the publisher's Url
			// instead.
			get;	
		}

		/// <summary>
		/// Creates a <see cref="IPhotoBlogPublisher"/> for the blog.
		/// </summary>
		/// <param name="photoFileName">Filepath to photo that should be uploaded and added to a post in this blog.</param>
		/// <returns>A <see cref="IPhotoBlogPublisher"/> instance with information about how to publish the photo..</returns>
		IPhotoBlogPublisher GetPublisher(string photoFileName);
	}
}
