/*
 * Holds the session, identifier, name and URL shared by every photo blog. Subclasses supply
 * GetPublisher to start an upload of one file.
 */
using System;

namespace Gardatra.Net.Blogs
{
	public abstract class PhotoBlogBase : IPhotoBlog
	{
		private IPhotoBlogSession session;
		private string identifier;
		private string name;
		private Uri url;

		protected internal PhotoBlogBase(IPhotoBlogSession session, string identifier, string name, Uri url)
		{
			this.session = session;
			this.identifier = identifier;
			this.name = name;
			this.url = url;
		}

		public abstract IPhotoBlogPublisher GetPublisher(string photoFileName);

		public string Identifier
		{
			get { return identifier; }
		}

		public string Name
		{
			get { return name; }
		}

		public Uri Url
		{
			get { return url; }
		}

		internal PhotoBlogSessionBase Session
		{
			// The session is stored as the interface but read back as PhotoBlogSessionBase. A
			// session of any other type makes this cast throw InvalidCastException.
			get { return (PhotoBlogSessionBase) session; }
		}
	}
}
