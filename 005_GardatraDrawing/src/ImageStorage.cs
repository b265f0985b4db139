using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using Gardatra.Drawing.Metadata;

namespace Gardatra.Drawing {
	/// <summary>
	/// Provides a storage container for images.
	/// </summary>
	public abstract class ImageStorage : IDisposable {
		#region Static Members

		/// <summary>
		/// Creates an ImageStorage container using a file as the source.
		/// </summary>
		/// <param name="fileName">The image to load.</param>
		/// <returns>An image storage container using the specified file.</returns>
		public static ImageStorage FromFile(string fileName) {
			if (fileName == null || fileName.Length == 0)
				throw new ArgumentException();

			ImageFormat imageFormat = ImageFormat.FromFile(fileName);

			if (imageFormat.FormatType == ImageFormatType.GdiPlus)
				return GdiPlusImageStorage.FromFile(fileName, imageFormat);
			else if (imageFormat.FormatType == ImageFormatType.DigitalNegative)
				return DigitalNegativeImageStorage.FromFile(fileName, imageFormat);
			else
				throw new InvalidOperationException();
		}

		/// <summary>
		/// Creates an ImageStorage container using a stream as the source.
		/// </summary>
		/// <param name="stream">The image to load.</param>
		/// <returns>An image storage container using the specified stream.</returns>
		public static ImageStorage FromStream(Stream stream) {
			return FromStream(stream, true);
		}
		/// <param name="stream">The image to load.</param>
		/// <param name="disposable">Determines whether or not the passed stream should be disposed when the image storage is disposed.</param>
		/// <returns>An image storage container using the specified stream.</returns>
		public static ImageStorage FromStream(Stream stream, bool disposable) {
			// The stream must be seekable, since its position is reset both before and after
			// format detection.
			if (stream == null)
				throw new NullReferenceException();

			// Detection reads from the start, and the reset afterwards hands the storage a stream
			// positioned at zero.
			stream.Position = 0;
			ImageFormat imageFormat = ImageFormat.FromStream(stream);
			stream.Position = 0;

			if(imageFormat.FormatType == ImageFormatType.GdiPlus)
				return GdiPlusImageStorage.FromStream(stream, imageFormat, disposable);
			else if(imageFormat.FormatType == ImageFormatType.DigitalNegative)
				return DigitalNegativeImageStorage.FromStream(stream, imageFormat, disposable);
			else
				throw new InvalidOperationException();
		}

		#endregion

		#region Members

		private string fileName;
		private Stream stream;
		private ImageFormat imageFormat;

		private Rectangle bounds;

		private ExifPropertyCollection exifProperties;

		private bool disposable;
		private Image image;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the cached <see cref="Image"/>. This will trigger an image load if the image has not been loaded yet.
		/// </summary>
		public Image Image {
			get {
				if (image == null)
					image = LoadImage();

				return image;
			}
		}

		/// <summary>
		/// Gets the cached image <see cref="Stream"/>. This will trigger an image load if the stream has not been loaded yet.
		/// </summary>
		public Stream Stream {
			get {
				if (stream == null) {
					// When created from a file, the stream is opened on first use and marked
					// disposable because this object owns it.
					stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
					disposable = true;
				}

				return stream;
			}
		}

		/// <summary>
		/// Gets the cached image filename.
		/// </summary>
		public string FileName {
			get { return fileName; }
		}

		/// <summary>
		/// Gets the cached <see cref="ExifPropertyCollection"/>.
		/// </summary>
		public ExifPropertyCollection ExifProperties {
			get {
				if (exifProperties == null) {
					PropertyItem[] items;
					Type tagType;

					LoadPropertyItems(out items, out tagType);

					exifProperties = ExifPropertyCollection.FromPropertyItems(items, tagType);
				}

				return exifProperties;
			}
		}

		/// <summary>
		/// Gets the cached <see cref="ImageFormat"/>.
		/// </summary>
		public ImageFormat ImageFormat {
			get { return imageFormat; }
		}

		/// <summary>
		/// Gets the cached <see cref="Image"/> bounds.
		/// </summary>
		public Rectangle Bounds {
			get { return bounds; }
		}

		/// <summary>
		/// Gets the cached <see cref="Image"/> width.
		/// </summary>
		public int Width {
			get { return bounds.Width; }
		}
		/// <summary>
		/// Gets the cached <see cref="Image"/> height.
		/// </summary>
		public int Height {
			get { return bounds.Height; }
		}

		#endregion

		#region Methods

		internal abstract void LoadPropertyItems(out PropertyItem[] items, out Type tagType);

		/// <summary>
		/// Gets all <see cref="PropertyItem">PropertyItems</see> associated with the image.
		/// </summary>
		/// <returns>An array of all <see cref="PropertyItem">PropertyItems</see>.</returns>
		public PropertyItem[] GetPropertyItems() {
			PropertyItem[] items;
			Type tagType;
			LoadPropertyItems(out items, out tagType);
			return items;
		}

		/// <summary>
		/// Gets the thumbnail of the current <see cref="Image"/>. This will trigger an image load if the image has not been loaded yet.
		/// </summary>
		/// <returns>A thumbnail <see cref="Image"/>.</returns>
		public Image GetThumbnail(bool autoRotate) {
			return GetThumbnail(0, 0, autoRotate, false);
		}
		/// <summary>
		/// Gets the thumbnail of the current <see cref="Image"/>. This will trigger an image load if the image has not been loaded yet.
		/// </summary>
		/// <returns>A thumbnail <see cref="Image"/>.</returns>
		public Image GetThumbnail(bool autoRotate, bool forceUseExifThumbnail) {
			return GetThumbnail(0, 0, autoRotate, forceUseExifThumbnail);
		}
		/// <summary>
		/// Gets the thumbnail of the current <see cref="Image"/>. This will trigger an image load if the image has not been loaded yet.
		/// </summary>
		/// <param name="preferredSize">The desired <see cref="Size"/> of the image.</param>
		/// <returns>A thumbnail <see cref="Image"/>.</returns>
		public Image GetThumbnail(Size preferredSize, bool autoRotate) {
			return GetThumbnail(preferredSize.Width, preferredSize.Height, autoRotate, false);
		}
		/// <summary>
		/// Gets the thumbnail of the current <see cref="Image"/>. This will trigger an image load if the image has not been loaded yet.
		/// </summary>
		/// <param name="preferredSize">The desired <see cref="Size"/> of the image.</param>
		/// <returns>A thumbnail <see cref="Image"/>.</returns>
		public Image GetThumbnail(Size preferredSize, bool autoRotate, bool forceUseExifThumbnail) {
			return GetThumbnail(preferredSize.Width, preferredSize.Height, autoRotate, forceUseExifThumbnail);
		}
		/// <summary>
		/// Gets the thumbnail of the current <see cref="Image"/>. This will trigger an image load if the image has not been loaded yet.
		/// </summary>
		/// <returns>A thumbnail <see cref="Image"/>.</returns>
		public Image GetThumbnail(int preferredWidth, int preferredHeight, bool autoRotate) {
			return GetThumbnail(preferredWidth, preferredHeight, autoRotate, false);
		}

		public abstract Image GetThumbnail(int preferredWidth, int preferredHeight, bool autoRotate, bool forceUseExifThumbnail);

		/// <summary>
		/// Returns null when no EXIF thumbnail exists or its orientation disagrees with the image
		/// and no thumbnail orientation tag explains it.
		/// </summary>
		protected Image GetExifThumbnail(out ImageRotation thumbnailRotation) {
			Image image = null;
			thumbnailRotation = ImageRotation.None;

			ExifProperty thumbnailProperty = ExifProperties[IfdPropertyTag.ThumbnailData];

			if (thumbnailProperty != null) {
				Image thumbImage = (Image)thumbnailProperty.Value;
				// The embedded thumbnail is padded onto a canvas with the image's aspect ratio.
				// For a 3000x2000 image (1.5) and a 160x120 thumbnail (1.33), the canvas is
				// 160x106 and the thumbnail is drawn offset by (0, -7), trimming equal bands top
				// and bottom.
				double originalAspectRatio = (double)Bounds.Width / (double)Bounds.Height;
				double thumbAspectRatio = (double)thumbImage.Width / (double)thumbImage.Height;

				// Landscape against portrait without a thumbnail orientation tag suggests the
				// thumbnail was not rotated with the image, so it is not used.
				if (ExifProperties.Contains(IfdPropertyTag.ThumbnailOrientation) || (originalAspectRatio > 1) == (thumbAspectRatio > 1)) {
					Size newSize;
					Point offset;

					if (originalAspectRatio >= thumbAspectRatio) {
						newSize = new Size(thumbImage.Width, (int)(thumbImage.Width / originalAspectRatio));
						offset = new Point(0, (newSize.Height - thumbImage.Height) / 2);
					}
					else {
						newSize = new Size((int)(thumbImage.Height * originalAspectRatio), thumbImage.Height);
						offset = new Point((newSize.Width - thumbImage.Width) / 2, 0);
					}

					image = new Bitmap(newSize.Width, newSize.Height);
					using (Graphics thumbGraphics = Graphics.FromImage(image))
						thumbGraphics.DrawImageUnscaled(thumbImage, offset);

					// Rotation prefers the thumbnail's own orientation tag and otherwise falls
					// back to the main image's orientation.
					if (ExifProperties.Contains(IfdPropertyTag.ThumbnailOrientation))
						thumbnailRotation = ImageRotation.FromProperty(ExifProperties[IfdPropertyTag.ThumbnailOrientation]);
					else
						thumbnailRotation = ImageRotation.FromProperty(ExifProperties[IfdPropertyTag.Orientation]);
				}
			}

			return image;
		}

		protected virtual Image LoadImage() {
			Image image;

			// A file name takes priority over a stream, so storages opened from a file never need
			// the stream to be opened.
			if (fileName != null && FileName.Length != 0)
				image = imageFormat.Load(fileName);
			else if (stream != null) {
				// The stream may have been read by detection or a previous load, so it is rewound
				// first.
				stream.Position = 0;
				image = imageFormat.Load(stream);
			}
			else
				throw new InvalidOperationException();

			// Bounds set by the subclass during creation are kept; only empty bounds are filled
			// from the decoded image.
			if(Width == 0 || Height == 0)
				SetBounds(new Rectangle(Point.Empty, image.Size));

			return image;
		}

		#endregion

		#region Constructor

		internal ImageStorage(string fileName, Stream stream, ImageFormat imageFormat, bool disposable) {
			this.fileName = fileName;
			this.stream = stream;
			this.imageFormat = imageFormat;
			this.disposable = disposable;
		}
		~ImageStorage() {
			Dispose(false);
		}

		#endregion

		#region Dispose Pattern

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only managed resources are released, and only when disposing; the finalizer path touches
		/// nothing. A stream is closed only when this storage owns it.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				if (image != null) {
					image.Dispose();
					image = null;
				}

				if (stream != null) {
					if (disposable)
						stream.Close();

					stream = null;
				}
			}
		}

		#endregion

		protected void SetBounds(Rectangle value) {
			bounds = value;
		}
	}
}
