namespace Gardatra.Net.Blogs
{
	using System;
	using System.Collections.Specialized;

	/// <summary>
	/// Provides information about a connection to photo blog.
	/// </summary>
	public interface IPhotoBlogSession
	{
		/// <summary>
		/// Gets information about the photo blog service of the session.
		/// </summary>
		PhotoBlogServiceInfo Service
		{
			get;
		}

		/// <summary>
		/// Gets the url to the photo blog service.
		/// </summary>
		Uri ServiceUrl
		{
			get;
		}
		
		/// <summary>
		/// Gets additional settings for the Photo Blog connection.
		/// </summary>
		NameValueCollection Settings
		{
			// Settings specific to each service, beyond login and password.
			get;
		}

		/// <summary>
		/// Gets the login name used with the connection.
		/// </summary>
		string Login
		{
			get;
		}
		
		/// <summary>
		/// Gets the password used to connecton to the session.
		/// </summary>
		string Password
		{
			// Held as plain text for as long as the session lives.
			get;
		}

		/// <summary>
		/// Gets the name of the user account.
		/// </summary>
		string Name
		{
			get;
		}

		/// <summary>
		/// Gets the url to the photo blog user account's start page.
		/// </summary>
		Uri AccountUrl
		{
			get;
		}

		/// <summary>
		/// Gets information about all blogs for this account.
		/// </summary>
		PhotoBlogInfoCollection Blogs
		{ 
			// Gives the PhotoBlogInfo entries that OpenBlog expects.
			get; 
		}

		/// <summary>
		/// Returns an instance of a <see cref="IPhotoBlog"/> used for querying about the blog.
		/// </summary>
		/// <param name="blogInfo">Information about the blog to open, retrieved by <see cref="IPhotoBlogSession.Blogs"/> property.</param>
		/// <returns>A instance of a <see cref="IPhotoBlog"/> used for querying about the blog.</returns>
		/// <exception cref="PhotoBlogServiceException">Ressource at this <see cref="Uri"/> could not be found.</exception>
		IPhotoBlog OpenBlog(PhotoBlogInfo blogInfo);
	}
}
