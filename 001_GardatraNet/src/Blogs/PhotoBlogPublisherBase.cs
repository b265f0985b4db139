/*
 * Holds the per-photo settings shared by publishers and prepares the bytes to send. Setters refuse
 * changes once Publish has marked the photo uploaded, and Url can only be read after that.
 * GetPhotoStream loads the source file, optionally strips metadata, and returns either a
 * re-encoded JPEG or a copy of the original bytes.
 */
using System;
using System.IO;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;

namespace Gardatra.Net.Blogs
{
	public abstract class PhotoBlogPublisherBase : IPhotoBlogPublisher
	{
		private bool uploaded;
		private PhotoBlogBase blog;
		private string sourceFileName;
		private string fileName;
		private string title;
		private string description;
		private IfdPropertyCategoryCollection allowedMetadataCategories;
		private IfdPropertyTagCollection excludedMetadataTags = new IfdPropertyTagCollection();
		private Uri url;

		protected internal PhotoBlogPublisherBase(PhotoBlogBase blog, string sourceFileName)
		{
			this.blog = blog;
			this.sourceFileName = sourceFileName;
			// Example: source "C:\pics\IMG_01.png" gives the file name "IMG_01.jpg" and the title
			// "IMG_01".
			this.fileName = Path.ChangeExtension(Path.GetFileName(sourceFileName), ".jpg");
			this.title = Path.GetFileNameWithoutExtension(sourceFileName);
		}

		public string SourceFileName
		{
			get { return sourceFileName; }
		}

		public string FileName
		{
			get { return fileName; }

			set
			{
				if (uploaded)
				{
					throw new InvalidOperationException();
				}

				fileName = value;
			}
		}

		public string Title
		{
			get { return title; }

			set
			{
				if (uploaded)
				{
					throw new InvalidOperationException();
				}

				title = value;
			}
		}

		public string Description
		{
			get { return description; }

			set
			{
				if (uploaded)
				{
					throw new InvalidOperationException();
				}

				description = value;
			}
		}

		public IfdPropertyCategoryCollection AllowedMetadataCategories
		{
			get { return allowedMetadataCategories; }

			set
			{
				if (uploaded)
				{
					throw new InvalidOperationException();
				}

				allowedMetadataCategories = value;
			}
		}

		public IfdPropertyTagCollection ExcludedMetadataTags
		{
			get { return excludedMetadataTags; }
			set { excludedMetadataTags = value; }
		}

		public Uri Url
		{
			get
			{
				if (!uploaded)
				{
					throw new InvalidOperationException();
				}

				return url;
			}
		}

		public bool Uploaded
		{
			get { return uploaded; }
		}

		public virtual void Publish()
		{
			// Subclasses call this after a successful upload. From then on the setters throw and
			// the Url getters stop throwing.
			uploaded = true;
		}

		protected internal void SetUrl(Uri value)
		{
			url = value;
		}

		/// <summary>
		/// Returns a new stream positioned at 0 that the caller must dispose. The storage is
		/// disposed before returning, so the returned stream cannot depend on it.
		/// </summary>
		protected internal Stream GetPhotoStream()
		{
			using (ImageStorage storage = ImageStorage.FromFile(SourceFileName))
			{
				// A null category collection means no metadata is removed. The excluded tags only
				// take effect when categories are set.
				if (allowedMetadataCategories != null)
				{
					foreach (System.Drawing.Imaging.PropertyItem property in storage.GetPropertyItems())
					{
						IfdPropertyTag tag = (IfdPropertyTag) property.Id;
						IfdPropertyCategory category = MetadataUtility.GetTagCategory(tag);

						// A property is dropped if its category is not allowed, or if its tag is
						// explicitly excluded even though its category is allowed.
						if (!allowedMetadataCategories.Contains(category) || (excludedMetadataTags != null &&
							excludedMetadataTags.Contains(tag)))
						{
							storage.Image.RemovePropertyItem(property.Id);
						}
					}
				}

				// Re-encodes when metadata was filtered or the source is not JPEG. Otherwise the
				// original bytes are passed through unchanged.
				if (allowedMetadataCategories != null || storage.ImageFormat != ImageFormat.Jpeg)
				{
					MemoryStream photoStream = new MemoryStream();
					ImageUtility.SaveJpegWithTransformation(storage.Image, photoStream, System.Drawing.RotateFlipType.RotateNoneFlipNone);
					photoStream.Position = 0;
					return photoStream;
				}

				return Gardatra.IO.StreamUtility.Clone(storage.Stream);
			}
		}

		internal PhotoBlogBase Blog
		{
			get { return blog; }
		}

		internal PhotoBlogSessionBase Session
		{
			get { return blog.Session; }
		}
	}
}
