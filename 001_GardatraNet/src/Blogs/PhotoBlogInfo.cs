namespace Gardatra.Net.Blogs
{
	using System;
	using System.Collections;
	
	/// <summary>
	/// Exposes a set of properties and methods to dynamically retrieve the metadata of a photoblog.
	/// </summary>
	public class PhotoBlogInfo
	{
		private IPhotoBlogSession session;
		private string identifier;
		private string name;
		private Uri url;

		/// <summary>
		/// Instances are created by sessions only, and they keep a link to their owning session.
		/// </summary>
		internal PhotoBlogInfo(IPhotoBlogSession session, string identifier, string name, Uri url)
		{
			this.session = session;
			this.identifier = identifier;
			this.name = name;
			this.url = url;
		}

		/// <summary>
		/// The session to which this photoblog belongs to.
		/// </summary>
		public IPhotoBlogSession Session
		{
			get {return session;}
		}
		
		/// <summary>
		/// A value that uniquely identifies this photoblog.
		/// </summary>
		public string Identifier
		{
			get {return identifier;}
		}
		
		/// <summary>
		/// The name of this photoblog.
		/// </summary>
		public string Name
		{
			get {return name;}
		}
		
		/// <summary>
		/// The URL of the photoblog.
		/// </summary>
		public Uri Url
		{
			get {return url;}
		}
		
		/// <summary>
		/// Opens this photoblog and returns an inteface to perform upload.
		/// </summary>
		public IPhotoBlog Open()
		{
			// The owning session builds the blog, so the returned type always matches the service.
			return session.OpenBlog(this);
		}
	}
	
	/// <summary>
	/// A collection of photoblog informations.
	/// </summary>
	public class PhotoBlogInfoCollection : ReadOnlyCollectionBase
	{
		internal PhotoBlogInfoCollection() {}

		/// <summary>
		/// Retrieves a photoblog information instance given its zero-based position in the collection.
		/// </summary>
		/// <value>The metadata.</value>
		/// <exception cref="ArgumentOutOfRangeException">The specified index is out of range of the collection.</exception>
		public PhotoBlogInfo this[int index]
		{
			get {return (PhotoBlogInfo) InnerList[index];}
		}
		
		/// <summary>
		/// Retrieves a photoblog information instance given its identifier.
		/// </summary>
		/// <value>The metadata, or null if no photoblog has this identifier.</value>
		public PhotoBlogInfo this[string name]
		{
			// The argument is compared with Identifier, not Name; the first match wins and null
			// means none.
			get
			{
				foreach (PhotoBlogInfo blogInfo in InnerList)
					if (blogInfo.Identifier == name)
						return blogInfo;
				return null;
			}
		}

		/// <summary>
		/// Indicates whether a particular photoblog information instance exists within the collection.
		/// </summary>
		/// <param name="blogInfo">The item to locate.</param>
		/// <returns>true if this photoblog is in the collection; othewise, false.</returns>
		public bool Contains(PhotoBlogInfo blogInfo)
		{
			return InnerList.Contains(blogInfo);
		}

		/// <summary>
		/// Compares with Identifier, like the string indexer.
		/// </summary>
		public bool Contains(string name)
		{
			foreach (PhotoBlogInfo blogInfo in InnerList)
				if (blogInfo.Identifier == name)
					return true;
			return false;
		}

		/// <summary>
		/// Returns the zero-based index in the collection of the specifed photoblog information instance.
		/// </summary>
		/// <param name="blogInfo">The item to locate.</param>
		/// <returns>The zero-based index of the item if found in the collection; otherwise, -1.</returns>
		public int IndexOf(PhotoBlogInfo blogInfo)
		{
			return InnerList.IndexOf(blogInfo);
		}

		/// <summary>
		/// Returns the zero-based index in the collection of the blog with the specifed identifier.
		/// </summary>
		/// <param name="name">The identifier to locate.</param>
		/// <returns>The zero-based index of the item if found in the collection; otherwise, -1.</returns>
		public int IndexOf(string name)
		{
			foreach (PhotoBlogInfo blogInfo in InnerList)
				if (blogInfo.Identifier == name)
					return IndexOf(blogInfo);
			return -1;
		}
		
		/// <summary>
		/// Copies the entire collection to a compatible one-dimensional array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="blogInfos">The one-dimensional Array that is the destination of the elements copied from collection. The array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in the array at which copying begins.</param>
		public void CopyTo(PhotoBlogInfo[] blogInfos, int index)
		{
			InnerList.CopyTo(blogInfos, index);
		}
		
		internal void Add(PhotoBlogInfo blogInfo)
		{
			// No duplicate check; blogs keep the order in which the session added them.
			InnerList.Add(blogInfo);
		}
	}
}
