namespace Gardatra.Net.Blogs
{
	using System;
	using Gardatra.Drawing.Metadata;

	/// <summary>
	/// Contains information needed for publishing a photo to a blog.
	/// </summary>
	public interface IPhotoBlogPublisher
	{
		/// <summary>
		/// Gets or sets the filepath to the photo to create post with.
		/// </summary>
		string FileName
		{
			// The photo file read when Publish runs.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the title of the photo post.
		/// </summary>
		string Title
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a description of the photo.
		/// </summary>
		string Description
		{
			get;
			set;
		}
		
		/// <summary>
		/// Gets or sets what tags from the photo files tags that should be sent to the photo blog.
		/// </summary>
		/// <remarks>
		/// Default value is <see cref="IfdPropertyCategory.ThumbnailImageProperties"/>, <see cref="IfdPropertyCategory.ExifProperties"/> and <see cref="IfdPropertyCategory.GpsProperties"/> which results in all tags except for tags belonging to the Gps and Exif category.
		/// </remarks>
		IfdPropertyCategoryCollection AllowedMetadataCategories
		{
			// A tag is sent only when its category is listed here and the tag is not excluded.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets what tags from the IPhotoBlogPublisher. that should not be sent. If a tag is both allowed and excluded it wont be sent.
		/// </summary>
		/// <remarks>
		/// Use this property to exclude from a tag belonging to a category allowed in the <see cref="AllowedMetadataCategories"/> property.
		/// </remarks>
		IfdPropertyTagCollection ExcludedMetadataTags 
		{
			// Excluding a tag wins over allowing it, so this can narrow a category without
			// removing the whole category.
			get;
			set;
		}

		/// <summary>
		/// Gets an url where you can view the photo post created with this publisher. This property is only available after calling <see cref="Publish()"/>.
		/// </summary>
		Uri Url
		{
			// Before Publish this has no meaningful value; read it only after a successful
			// publish.
			get;
		}
		
		/// <summary>
		/// Publishes the photo in the given prc
		/// </summary>
		/// <exception cref="PhotoBlogServiceException">The remote server returned an error.</exception>
		void Publish();
	}
}
