/*
 * Represents a Flickr account as a photo blog whose photo count is read from its owning session;
 * each call to GetPublisher returns a new publisher for one file.
 */
using System;

namespace Gardatra.Net.Blogs
{
	public class FlickrPhotoBlog : PhotoBlogBase
	{
		internal FlickrPhotoBlog(FlickrPhotoBlogSession session, string identifier, string name, Uri url) :
			base(session, identifier, name, url)
		{
		}

		public int PhotoCount
		{
			get { return ((FlickrPhotoBlogSession) Session).PhotoCount; }
		}

		public override IPhotoBlogPublisher GetPublisher(string photoFileName)
		{
			return new FlickrPhotoBlogPublisher(this, photoFileName);
		}
	}
}
