/*
 * Editable title, description and publish-source flag for posting one photo to a blog, plus a URL
 * that only this assembly sets, through SetUrl.
 */
using System;
using Gardatra;
using AlmeLor;
using AlmeLor.Client;
using AlmeLor.PhotoSharing.Data;
using Messages = AlmeLor.Client.Messages;

namespace AlmeLor.Data
{

	public class PhotoBlogPublishSettings
	{
		#region Constructors

		public PhotoBlogPublishSettings(Photo photo)
		{
			this.photo = photo;
			// Reset dereferences the photo, its Event and its Author, so all must be non-null.
			this.Reset();
		}

		#endregion

		public void Reset()
		{
			// With the source file available the title uses the event name plus the file name
			// without extension; otherwise it uses the event name and photo date. Reset also
			// discards any edits to Title and Description.
			if (photo.IsSourceAvailable)
			{
				title = string.Format(
					Messages.Message[ResPhotoBlog.TitleWithSource],
					photo.Event.Name,
					System.IO.Path.GetFileNameWithoutExtension(photo.SourceFilePath));
			}
			else
				title = string.Format(Messages.Message[ResPhotoBlog.TitleWithDate], photo.Event.Name, photo.Date);
			description = string.Format(
				Messages.Message[ResPhotoBlog.Description],
				photo.Event.Name, photo.Date, photo.Author.DisplayName);
		}

		private string title;
		public string Title
		{
			get{return title;}
			set{title = value;}
		}

		private string description;
		public string Description
		{
			get{return description;}
			set{description = value;}
		}

		private Photo photo;
		public Photo Photo
			{get{return photo;}}

		private Uri url;
		public Uri Url
			{get{return url;}}
		internal void SetUrl(Uri newUrl)
			{url = newUrl;}

		private bool publishSource;
		public bool PublishSource
		{
			get{return publishSource;}
			set{publishSource = value;}
		}
	}
}
