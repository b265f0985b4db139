/*
 * An image storage for raw camera files that works from either a file name or a stream. Property
 * items come from a CIFF reader when the data is CIFF and from a TIFF reader otherwise.
 * GetThumbnail first tries the embedded thumbnail, then the JPEG preview found through the EXIF
 * offset and length tags, and decodes the full raw image only as a last resort. LoadImage
 * subscribes to the format's Configure and Progress events only while the image decodes and
 * forwards them to this storage's own subscribers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Gardatra.Drawing.Formats;
using Gardatra.Drawing.Metadata;
using Gardatra.Drawing.Raw;

namespace Gardatra.Drawing {
	/// <summary>
	/// An image stored as a raw (digital negative) file. Its properties are read from the file's
	/// TIFF or CIFF structure; the image is decoded by its DigitalNegativeImageFormat, whose
	/// Configure and Progress events are passed on through this storage.
	/// </summary>
	public class DigitalNegativeImageStorage : ImageStorage {
		/// <summary>
		/// A storage made from a file name is always created as disposable.
		/// </summary>
		internal static ImageStorage FromFile(string fileName, ImageFormat imageFormat) {
			return new DigitalNegativeImageStorage(fileName, null, imageFormat, true);
		}

		/// <summary>
		/// With a stream, the caller chooses whether the storage may dispose it.
		/// </summary>
		internal static ImageStorage FromStream(Stream stream, ImageFormat imageFormat, bool disposable) {
			return new DigitalNegativeImageStorage(null, stream, imageFormat, disposable);
		}

		/// <summary>
		/// These are the backing delegates for the Configure and Progress events. They are null
		/// until a handler is added.
		/// </summary>
		private RawOperationConfigureEventHandler configureEvent;
		private RawOperationProgressEventHandler progressEvent;

		internal DigitalNegativeImageStorage(string fileName, Stream stream, ImageFormat imageFormat, bool disposable)
			: base(fileName, stream, imageFormat, disposable) {
		}

		public event RawOperationConfigureEventHandler Configure {
			add { configureEvent += value; }
			remove { configureEvent -= value; }
		}

		public event RawOperationProgressEventHandler Progress {
			add { progressEvent += value; }
			remove { progressEvent -= value; }
		}

		internal override void LoadPropertyItems(out PropertyItem[] items, out Type tagType) {
			// The stream is rewound before every reader call, because an earlier read may have
			// left it at any position.
			bool ciff = FileName != null ? CiffReader.IsCiff(FileName) : CiffReader.IsCiff(RewoundStream());

			if (ciff) {
				tagType = typeof(CiffPropertyTag);
				items = FileName != null ? CiffReader.FromFile(FileName) : CiffReader.FromStream(RewoundStream());
			}
			else {
				tagType = typeof(IfdPropertyTag);
				items = FileName != null ? TiffReader.FromFile(FileName) : TiffReader.FromStream(RewoundStream());
			}
		}

		/// <summary>
		/// Returns the storage's shared stream set back to position 0. Callers then read from that
		/// same object.
		/// </summary>
		private Stream RewoundStream() {
			Stream stream = Stream;
			stream.Position = 0;
			return stream;
		}

		/// <summary>
		/// Uses the thumbnail or the JPEG preview the raw file carries; decodes the raw image only
		/// when it has neither.
		/// </summary>
		public override Image GetThumbnail(int preferredWidth, int preferredHeight, bool autoRotate, bool forceUseExifThumbnail) {
			ImageRotation imageRotation = ImageRotation.FromProperty(ExifProperties[IfdPropertyTag.Orientation]);
			Image image = GetExifThumbnail(out imageRotation);

			// If there is no embedded thumbnail, the JPEG preview is used.
			if (image == null)
				image = GetPreview();

			// The decoded image is copied into a new Bitmap, so disposing the thumbnail later
			// affects only that copy.
			if (image == null)
				image = new Bitmap(Image);

			// The image is scaled only when both preferred sizes are nonzero and it is larger in
			// either dimension. Math.Max keeps each scaled side at least 1 pixel.
			if (preferredWidth != 0 && preferredHeight != 0 && (image.Width > preferredWidth || image.Height > preferredHeight)) {
				FitData fit = ImageUtility.FitIn(image.Size, new Size(preferredWidth, preferredHeight), ContentAlignment.MiddleCenter);
				Image scaled = image.GetThumbnailImage(Math.Max(fit.Destination.Width, 1), Math.Max(fit.Destination.Height, 1), null, IntPtr.Zero);
				// Disposes the unscaled image, which is always a bitmap made by this method.
				image.Dispose();
				image = scaled;
			}

			// Rotates by the opposite of the stored rotation so that the thumbnail shows upright.
			if (autoRotate)
				imageRotation.Opposite.ApplyTo(image);

			return image;
		}

		private Image GetPreview() {
			ExifProperty offset = ExifProperties[IfdPropertyTag.JpegInterchangeFormat];
			ExifProperty length = ExifProperties[IfdPropertyTag.JpegInterchangeFormatLength];

			// Without both the offset tag and the length tag there is no preview to read.
			if (offset == null || length == null)
				return null;

			try {
				Stream stream = RewoundStream();
				byte[] buffer = new byte[Convert.ToInt32(length.Value)];
				stream.Position = Convert.ToInt64(offset.Value);
				// A short read, for example when the offset and length point past the end of the
				// stream, gives no preview.
				if (stream.Read(buffer, 0, buffer.Length) != buffer.Length)
					return null;

				// The decoded image is copied into a new Bitmap because an image read with
				// Image.FromStream needs its stream to stay open. Here both the stream and the
				// decoded image are disposed on return.
				using (MemoryStream preview = new MemoryStream(buffer))
					using (Image image = Image.FromStream(preview))
						return new Bitmap(image);
			}
			catch {
				// Any failure, such as a value too large for Convert or undecodable JPEG data,
				// means no preview.
				return null;
			}
		}

		protected override Image LoadImage() {
			DigitalNegativeImageFormat format = ImageFormat as DigitalNegativeImageFormat;

			// Without a DigitalNegativeImageFormat there are no events to forward, so the base
			// class loads the image as usual.
			if (format == null)
				return base.LoadImage();

			format.Configure += new RawOperationConfigureEventHandler(format_Configure);
			format.Progress += new RawOperationProgressEventHandler(format_Progress);
			try {
				return base.LoadImage();
			}
			finally {
				// Unsubscribing in finally detaches the handlers even when decoding throws, so the
				// format does not keep calling into this storage afterwards.
				format.Configure -= new RawOperationConfigureEventHandler(format_Configure);
				format.Progress -= new RawOperationProgressEventHandler(format_Progress);
			}
		}

		private void format_Progress(object sender, RawOperationProgressEventArgs e) {
			// The event is raised again with this storage as the sender, so subscribers see the
			// storage and not the format.
			if (progressEvent != null)
				progressEvent(this, e);
		}

		private void format_Configure(object sender, RawOperationConfigureEventArgs e) {
			if (configureEvent != null)
				configureEvent(this, e);
		}
	}
}
