using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Gardatra.Drawing.Metadata;

namespace Gardatra.Drawing
{
    /// <summary>
    /// This is a static helper class. The private constructor blocks instances.
    /// </summary>
    public sealed class ImageUtility
    {
        private ImageUtility()
        {
        }

        /// <summary>
        /// Calculates the size to use for this image to fit it into a rectangle while keeping the aspect ration.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param> 
        /// <param name="maxSize">The maximum size for the image.</param> 
        /// <returns>The size the image can fit into the given width without being enlarger.</returns>
        public static Size Calibrate(Size proposedSize, Size maxSize)
        {
            Size result = proposedSize;

            // The cross-multiplication compares aspect ratios without division. A true result
            // means the image is relatively wider than the box, so width is the limiting side.
            if (proposedSize.Width * maxSize.Height >= proposedSize.Height * maxSize.Width)
            {
                // The size is only ever reduced, never enlarged. For example, 400x300 in 200x200
                // becomes 200x(200*300/400) = 200x150.
                if (proposedSize.Width > maxSize.Width)
                    result = new Size(maxSize.Width, maxSize.Width * proposedSize.Height / proposedSize.Width);
            }
            else if (proposedSize.Height > maxSize.Height)
            {
                // For example, 300x600 in 200x200 gives (200*300/600)x200 = 100x200.
                result = new Size(maxSize.Height * proposedSize.Width / proposedSize.Height, maxSize.Height);
            }

            return result;
        }

        /// <summary>
        /// Calculates the source and destination rectangle to draw a image full fitted in while keeping the aspect ration.
        /// </summary>
        /// <param name="destinationRectangle">The destination rectangle.</param>
        /// <returns>A FitData object containing the source and destination rectangle.</returns>
        public static FitData StretchIn(Size proposedSize, Rectangle destinationRectangle)
        {
            FitData result = new FitData();

            result.Source = new Rectangle(Point.Empty, proposedSize);

            // A true result means the image is relatively wider than the rectangle. The width is
            // filled and the result is centred vertically, with letterboxing.
            if (proposedSize.Width * destinationRectangle.Height > proposedSize.Height * destinationRectangle.Width)
            {
                // Unlike Calibrate, this also scales up. For example, 400x200 into 100x100 gives
                // height 100*200/400 = 50 and Y = (100-50)/2 = 25.
                int destinationHeight = destinationRectangle.Width * proposedSize.Height / proposedSize.Width;
                int destinationY = (destinationRectangle.Height - destinationHeight) / 2;
                result.Destination = new Rectangle(destinationRectangle.X, destinationRectangle.Y + destinationY, destinationRectangle.Width, destinationHeight);
            }
            else
            {
                // Equal aspect ratios land here and fill the rectangle exactly.
                int destinationWidth = destinationRectangle.Height * proposedSize.Width / proposedSize.Height;
                int destinationX = (destinationRectangle.Width - destinationWidth) / 2;
                result.Destination = new Rectangle(destinationRectangle.X + destinationX, destinationRectangle.Y, destinationWidth, destinationRectangle.Height);
            }

            return result;
        }

        /// <summary>
        /// Calculates the source and destination rectangle to draw an image fitted in while keeping the aspect ration.
        /// </summary>
        /// <param name="destinationRectangle">The destination rectangle.</param>
        /// <returns>A FitData object containing the source and destination rectangle.</returns>
        public static FitData CropIn(Size proposedSize, Rectangle destinationRectangle, ContentAlignment align)
        {
            FitData result = new FitData();

            // The whole image is the source. It is drawn at its own size, so any part outside the
            // rectangle is clipped when drawing.
            result.Source = new Rectangle(Point.Empty, proposedSize);

            int destinationX;
            switch (align)
            {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    destinationX = 0;
                    break;

                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    // If the image is larger than the rectangle, the offset is negative and the
                    // left part lies outside.
                    destinationX = destinationRectangle.Width - proposedSize.Width;
                    break;

                // The centre alignments and any unknown value centre the image. Unlike FitIn, this
                // never throws.
                default:
                    destinationX = (destinationRectangle.Width - proposedSize.Width) / 2;
                    break;
            }

            int destinationY;
            switch (align)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopRight:
                    destinationY = 0;
                    break;

                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    destinationY = destinationRectangle.Height - proposedSize.Height;
                    break;

                default:
                    destinationY = (destinationRectangle.Height - proposedSize.Height) / 2;
                    break;
            }

            result.Destination = new Rectangle(destinationRectangle.X + destinationX, destinationRectangle.Y + destinationY, proposedSize.Width, proposedSize.Height);

            return result;
        }

        /// <summary>
        /// Calculates the ideal position and size for this image to draw at the given rectangle without stretching it.
        /// </summary>
        /// <param name="destinationRectangle">The rectangle you plan to draw this image in.</param>
        /// <param name="align">Controls how the image is aligned in the callee rectangle.</param> 
        /// <remarks>
        /// This method does not stretch or clip the image. If the position rectangle is larger than the image 
        /// the image is aligned with the given position pattern. If it is smaller the image is clipped according the given
        /// position pattern.
        /// </remarks>
        /// <returns>A FitData object containing the source and destination rectangle.</returns>
        public static FitData FitIn(Size proposedSize, Rectangle destinationRectangle, ContentAlignment align)
        {
            // The alignment is worked out in a rectangle at the origin and then shifted by the
            // rectangle's location.
            FitData result = FitIn(proposedSize, destinationRectangle.Size, align);

            // Adjust to offset
            Rectangle newDestination = result.Destination;
            newDestination.Offset(destinationRectangle.Location);
            result.Destination = newDestination;

            return result;
        }

        /// <summary>
        /// Calculates the ideal position and size for this image to draw at the given rectangle and aspect ratio.
        /// </summary>
        /// <param name="destinationRectangle">The rectangle you plan to draw this image in.</param>
        /// <param name="align">Controls how the image is aligned in the callee rectangle.</param>
        public static FitData FitOut(Size proposedSize, Rectangle destinationRectangle, ContentAlignment align)
        {
            FitData result = FitOut(proposedSize, destinationRectangle.Size, align);

            // Adjust to offset
            Rectangle newDestination = result.Destination;
            newDestination.Offset(destinationRectangle.Location);
            result.Destination = newDestination;

            return result;
        }

        /// <summary>
        /// Calculates a drawing rectangle for an image if it is to be drawn without stretching and no more than
        /// the maximum size allowed.
        /// </summary>
        /// <param name="maxSize">The defined output area.</param> 
        /// <param name="align">Controls how the image is aligned in the callee rectangle.</param>
        /// <returns>A FitData object containing the source and destination rectangle.</returns>
        public static FitData FitIn(Size proposedSize, Size maxSize, ContentAlignment align)
        {
            FitData result = new FitData();

            Size size;
            // The limiting side is chosen as in Calibrate, and small images keep their size. For
            // example, 800x600 in 400x400 becomes 400x300 and, if MiddleCenter, sits at (0,50).
            if (proposedSize.Width * maxSize.Height >= proposedSize.Height * maxSize.Width)
            {
                if (proposedSize.Width > maxSize.Width)
                    size = new Size(maxSize.Width, proposedSize.Height * maxSize.Width / proposedSize.Width);
                else
                    size = proposedSize;
            }
            else
            {
                if (proposedSize.Height > maxSize.Height)
                    size = new Size(proposedSize.Width * maxSize.Height / proposedSize.Height, maxSize.Height);
                else
                    size = proposedSize;
            }

            // The full image is always the source, and only the destination shrinks.
            result.Source = new Rectangle(Point.Empty, proposedSize);

            int destinationX;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    destinationX = 0;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    destinationX = (maxSize.Width - size.Width) / 2;
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    destinationX = maxSize.Width - size.Width;
                    break;

                // A value outside the nine ContentAlignment members is rejected here, unlike
                // CropIn.
                default:
                    throw new System.ArgumentException(Messages.Message[ResImageUtilityError.UnknownContentAlignment], "align");
            }

            int destinationY;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    destinationY = 0;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    destinationY = (maxSize.Height - size.Height) / 2;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    destinationY = maxSize.Height - size.Height;
                    break;

                default:
                    throw new System.ArgumentException(Messages.Message[ResImageUtilityError.UnknownContentAlignment], "align");
            }

            result.Destination = new Rectangle(new Point(destinationX, destinationY), size);

            return result;
        }

        /// <summary>
        /// Calculates a drawing rectangle for an image if it is to be drawn to the maximum size allowed while keeping
        /// the aspect ratio and no more.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param> 
        /// <param name="maxSize">The defined output area.</param> 
        /// <param name="align">Controls how the image is aligned in the callee rectangle.</param> 
        /// <returns>A FitData object containing the source and destination rectangle.</returns>
        public static FitData FitOut(Size proposedSize, Size maxSize, ContentAlignment align)
        {
            FitData result = new FitData();

            Size size;
            // The crop keeps the image's limiting side and takes the other side from the box's
            // aspect ratio. For example, 600x800 into 300x200 gives a 600x400 source.
            if (proposedSize.Width * maxSize.Height <= proposedSize.Height * maxSize.Width)
                size = new Size(proposedSize.Width, proposedSize.Width * maxSize.Height / maxSize.Width);
            else
                size = new Size(proposedSize.Height * maxSize.Width / maxSize.Height, proposedSize.Height);

            // The whole box is filled, so the alignment chooses which part of the image is kept,
            // not where it is drawn.
            result.Destination = new Rectangle(Point.Empty, maxSize);

            int sourceX;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    sourceX = 0;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    sourceX = (proposedSize.Width - size.Width) / 2;
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    sourceX = proposedSize.Width - size.Width;
                    break;

                default:
                    throw new System.ArgumentException(Messages.Message[ResImageUtilityError.UnknownContentAlignment], "align");
            }

            int sourceY;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    sourceY = 0;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    sourceY = (proposedSize.Height - size.Height) / 2;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    sourceY = proposedSize.Height - size.Height;
                    break;

                default:
                    throw new System.ArgumentException(Messages.Message[ResImageUtilityError.UnknownContentAlignment], "align");
            }

            result.Source = new Rectangle(new Point(sourceX, sourceY), size);

            return result;
        }

        #region Operations
        /// <summary>
        /// Converts the source image to grayscale.
        /// </summary>
        /// <returns>A new instance containing the grayscale equivalent to the source image.</returns>
        public static Image ConvertToGrayscale(Image image)
        {
            // White has equal channels, so each output channel is (R+G+B)/3.
            return ConvertToColorScale(image, Color.White);
        }

        /// <summary>
        /// Converts the source image to one color scale.
        /// </summary>
        /// <remarks>
        /// <para>This method creates a new instance of image, and draws the grayscale equivalent of the source image over
        /// it using a special image attributes class.</para></remarks>
        /// <returns>A new instance containing the grayscale equivalent to the source image.</returns> 
        public static Image ConvertToColorScale(Image image, Color color)
        {
            // Create a new image in 32bit rgb and copy the source image in it
            Bitmap destImage = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppPArgb);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // Set up the method for converting to grayscale
                float totalScale = color.R + color.G + color.B;
                float redScale;
                float greenScale;
                float blueScale;
                // Black would divide by zero here. It gives all-zero weights, so every pixel comes
                // out black.
                if (totalScale != 0f)
                {
                    redScale = color.R / totalScale;
                    greenScale = color.G / totalScale;
                    blueScale = color.B / totalScale;
                }
                else
                {
                    redScale = 0f;
                    greenScale = 0f;
                    blueScale = 0f;
                }
                float alphaScale = color.A / 255f;

                ImageAttributes attributes = new ImageAttributes();
                // GDI+ multiplies a row vector by the matrix. Each input channel feeds all three
                // outputs with the same weights, so every output channel gets the same weighted
                // sum and the result is gray.
                ColorMatrix colorMatrix = new ColorMatrix(new float[][]
                {
                    new float[]{redScale, greenScale, blueScale, 0, 0},
                    new float[]{redScale, greenScale, blueScale, 0, 0},
                    new float[]{redScale, greenScale, blueScale, 0, 0},
                    new float[]{0, 0, 0, alphaScale, 0},
                    new float[]{0, 0, 0, 0, 1}
                });
                attributes.SetColorMatrix(colorMatrix);
            
                graphics.DrawImage(
                    image, new Rectangle(Point.Empty, destImage.Size), 
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }

            return destImage;
        }

        /// <summary>
        /// Inverts the source image.
        /// </summary>
        /// <returns>A new instance containing the inverted image.</returns> 
        public static Image Invert(Image image)
        {
            // Create a new image in 32bit rgb and copy the source image in it
            Bitmap destImage = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppPArgb);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // Set up the method for inverting
                ImageAttributes attributes = new ImageAttributes();
                // Each colour channel becomes 1 - c. The bottom row adds the 1, and alpha is left
                // unchanged.
                ColorMatrix colorMatrix = new ColorMatrix(new float[][]
				{
					new float[]{-1, 0, 0, 0, 0},
					new float[]{0, -1, 0, 0, 0},
					new float[]{0, 0, -1, 0, 0},
					new float[]{0, 0, 0, 1, 0},
					new float[]{1, 1, 1, 0, 1}
				});
                attributes.SetColorMatrix(colorMatrix);
            
                graphics.DrawImage(
                    image, new Rectangle(Point.Empty, destImage.Size), 
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }

            return destImage;
        }
        #endregion

        /// <summary>
        /// Saves an image as a jpeg image, with the given quality.
        /// </summary>
        /// <param name="filename">The file to save to.</param> 
        /// <param name="quality">The quality (range 0-100).</param>
        public static void SaveJpeg(string filename, Image image, int quality)
        {
            // The quality is passed to the encoder unclamped.
            image.Save(filename, JpegCodec, GetJpegQuality(quality));
        }

        /// <summary>
        /// Saves an image as a jpeg image, with the given quality.
        /// </summary>
        /// <param name="stream">The stream to save to.</param> 
        /// <param name="quality">The quality (range 0-100).</param>
        public static void SaveJpeg(Stream stream, Image image, int quality)
        {
            image.Save(stream, JpegCodec, GetJpegQuality(quality));
        }

        /// <summary>
        /// Saves an image as a jpeg image, with the given transformation.
        /// </summary>
        /// <param name="fileName">The file to save to.</param>
        /// <param name="transformation">The transformation to perform.</param>
        public static void SaveJpegWithTransformation(Image source, string fileName, RotateFlipType transformation)
        {
            EncoderParameter encoderParameter = GetJpegEncoderParameter(transformation);

            // A null parameter means no transformation, so a plain JPEG save is made.
            if (encoderParameter != null)
            {
                EncoderParameters encoderParameters = new EncoderParameters(1);
                encoderParameters.Param[0] = encoderParameter;
                source.Save(fileName, JpegCodec, encoderParameters);
            }
            else
            {
                source.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Saves an image as a jpeg image, with the given transformation.
        /// </summary>
        /// <param name="stream">The stream to save to.</param>
        /// <param name="transformation">The transformation to perform.</param>
        public static void SaveJpegWithTransformation(Image source, Stream stream, RotateFlipType transformation)
        {
            EncoderParameter encoderParameter = GetJpegEncoderParameter(transformation);

            if (encoderParameter != null)
            {
                EncoderParameters encoderParameters = new EncoderParameters(1);
                encoderParameters.Param[0] = encoderParameter;
                source.Save(stream, JpegCodec, encoderParameters);
            }
            else
            {
                source.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Only plain rotations and single flips map to JPEG transformations. Combined
        /// rotate-and-flip values throw.
        /// </summary>
        private static EncoderParameter GetJpegEncoderParameter(RotateFlipType transformation)
        {
            switch (transformation)
            {
                case RotateFlipType.RotateNoneFlipX:
                    return new EncoderParameter(Encoder.Transformation, (long)EncoderValue.TransformFlipHorizontal);
                case RotateFlipType.Rotate180FlipNone:
                    return new EncoderParameter(Encoder.Transformation, (long)EncoderValue.TransformRotate180);
                case RotateFlipType.Rotate270FlipNone:
                    return new EncoderParameter(Encoder.Transformation, (long)EncoderValue.TransformRotate270);
                case RotateFlipType.Rotate90FlipNone:
                    return new EncoderParameter(Encoder.Transformation, (long)EncoderValue.TransformRotate90);
                case RotateFlipType.RotateNoneFlipY:
                    return new EncoderParameter(Encoder.Transformation, (long)EncoderValue.TransformFlipVertical);
                case RotateFlipType.RotateNoneFlipNone:
                    return null;
                default:
                    throw new System.ArgumentException(Messages.Message[ResImageUtilityError.UnknownTransformation], "transformation");
            }
        }

        /// <summary>
        /// Gets a quality EncoderParameter array.
        /// </summary>
        /// <param name="quality">The quality required(range 1-100).</param>
        private static EncoderParameters GetJpegQuality(int quality)
        {
            EncoderParameters encoderParameters = new EncoderParameters(1);
            encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
            return encoderParameters;
        }

        /// <summary>
        /// Contains the image codec information for saving Jpeg images.
        /// </summary>
        private static ImageCodecInfo jpegCodec;

        /// <summary>
        /// Gets the image codec information for saving Jpeg images.
        /// </summary>
		public static ImageCodecInfo JpegCodec
        {
			get
            {
				// The codec lookup is done once and cached. Two threads can race, but both find
				// the same encoder.
				if (jpegCodec == null)
                {
					// locate the codec for jpeg
					ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
                
					for (int octr = 0; octr < imageEncoders.Length; octr++)
                    {
						if (imageEncoders[octr].MimeType == "image/jpeg")
                        {
							jpegCodec = imageEncoders[octr];
							break;
						}
					}

					// This throws on every access while no JPEG encoder is installed, because the
					// cache stays null.
					if (jpegCodec == null)
                    {
						throw new InvalidOperationException(Messages.Message[ResImageUtilityError.JpegNotFound]);
					}
				}
				return jpegCodec;
			}
		}

        /// <summary>
        /// Gets the a string to be used as a file-filter for file selecting dialogs.
        /// </summary>
        public static string ImageFormatsFilterList
        {
            get
            {
                // There are two more slots than formats: "all images" first and "all files" last.
                string[] result = new string[ImageFormat.Formats.Length + 2];

                // Add the 'All Supported Images' option
                string[] allImages = new string[ImageFormat.AllSupportedExtensions.Count];
                for (int i = 0; i < ImageFormat.AllSupportedExtensions.Count; i++)
                    allImages[i] = "*" + ImageFormat.AllSupportedExtensions[i];
                result[0] = string.Format("Image Files|{0}", string.Join(";", allImages));

                // Add filters for the others
                for (int i = 0; i < ImageFormat.Formats.Length; i++)
                {
                    ImageFormat imageFormat = ImageFormat.Formats[i];

                    // Convert to filters, eg. *.jpg
                    string[] extensions = new string[imageFormat.SupportedExtensions.Count];
                    for (int j = 0; j < imageFormat.SupportedExtensions.Count; j++)
                        extensions[j] = "*" + imageFormat.SupportedExtensions[j];

                    // Write filter line
                    result[i + 1] = string.Format("{0} ({1})|{1}",
                        imageFormat.Description, string.Join(";", extensions));
                }

                // Add the 'All Files' option
                result[result.Length - 1] = "All Files (*.*)|*.*";

                // Join it into one string
                return string.Join("|", result);
            }
        }

        public static Bitmap CopyBitmap(Image source, bool copyProperties)
        {
            if (copyProperties)
            {
                // A null category set is passed for a full copy. An empty collection is passed to
                // copy no properties.
                return CopyBitmap(source, null, null);
            }
            else
            {
                return CopyBitmap(source, new IfdPropertyCategoryCollection(), null);
            }
        }

        public static Bitmap CopyBitmap(Image source, IfdPropertyCategoryCollection includeCategories, IfdPropertyTagCollection excludeTags)
        {
            // The default Bitmap format is used, so the source pixel format is not kept, and the
            // resolution is copied so that DrawImageUnscaled draws at 1:1. A source without one
            // (libgdiplus gives a new Bitmap 0 dpi, which SetResolution refuses) meets a result
            // without one.
            Bitmap result = new Bitmap(source.Width, source.Height);
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                result.SetResolution(source.HorizontalResolution, source.VerticalResolution);

            // Make a copy of the bitmap
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImageUnscaled(source, 0, 0);
            }

            // Copy metadata
            MetadataUtility.Copy(source, result, includeCategories, excludeTags);

            return result;
        }

        public static DateTime GetExifImageDate(string filename)
        {
            using (ImageStorage storage = ImageStorage.FromFile(filename))
                return GetExifImageDate(storage);
        }

        public static DateTime GetExifImageDate(Stream imageStream)
        {
            // The false argument is passed through to ImageStorage. What it controls for the
            // stream is decided there.
            using (ImageStorage storage = ImageStorage.FromStream(imageStream, false))
                return GetExifImageDate(storage);
        }

        public static DateTime GetExifImageDate(ImageStorage imageStorage)
        {
            DateTime result;

            ExifPropertyCollection exifPropertyCollection = ExifPropertyCollection.FromImageStorage(imageStorage);

            // Try the easiest one: DateTimeOriginal
            ExifProperty dateTimeOriginalProperty = exifPropertyCollection[IfdPropertyTag.DateTimeOriginal];
            if (dateTimeOriginalProperty != null && dateTimeOriginalProperty.Value is DateTime)
            {
                result = (DateTime)dateTimeOriginalProperty.Value;
                if (TimeUtility.IsDateValid(result))
                {
                    return result;
                }
            }
            
            // Try the next easiest one: DateTimeDigitized
            ExifProperty dateTimeDigitizedProperty = exifPropertyCollection[IfdPropertyTag.DateTimeDigitized];
            if (dateTimeDigitizedProperty != null && dateTimeDigitizedProperty.Value is DateTime)
            {
                result = (DateTime)dateTimeDigitizedProperty.Value;
                if (TimeUtility.IsDateValid(result))
                {
                    return result;
                }
            }
            
            // Try the next one: DateTime
            ExifProperty dateTimeProperty = exifPropertyCollection[IfdPropertyTag.FileDateTime];
            if (dateTimeProperty != null && dateTimeProperty.Value is DateTime)
            {
                result = (DateTime)dateTimeProperty.Value;
                if (TimeUtility.IsDateValid(result))
                {
                    return result;
                }
            }

            // MinValue signals that no usable EXIF date was found. GetImageDate relies on this.
            return DateTime.MinValue;
        }

        public static DateTime GetImageDate(string filename)
        {
            using (ImageStorage storage = ImageStorage.FromFile(filename))
                return GetImageDate(storage);
        }

        public static DateTime GetImageDate(Stream imageStream)
        {
            using (ImageStorage storage = ImageStorage.FromStream(imageStream, false))
                return GetImageDate(storage);
        }

        /// <summary>
        /// Gets the date of an image, either by the meta-data or the file time.
        /// </summary>
        public static DateTime GetImageDate(ImageStorage imageStorage)
        {
            // Get Exif date
            DateTime result = GetExifImageDate(imageStorage);

            // Fall back on the file time
            if (result == DateTime.MinValue)
            {
                // Storage from a stream has no file name, and file-system errors are swallowed.
                // Both fall through to the current time.
                try
                {
                    if (imageStorage.FileName != null && imageStorage.FileName.Length != 0)
                    {
                        result = File.GetLastWriteTime(imageStorage.FileName);
                        if (TimeUtility.IsDateValid(result))
                        {
                            return result;
                        }
                    }
                }
                catch
                {
                }

                // If anything goes wrong use the current date
                return DateTime.Now;
            }

            return result;
        }
    }
}
