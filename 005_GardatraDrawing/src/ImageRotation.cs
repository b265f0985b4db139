using System;
using System.Drawing;
using Gardatra.Drawing.Metadata;

namespace Gardatra.Drawing
{
    /// <summary>
    /// Represents a defined rotation.
    /// </summary>
    public class ImageRotation
    {
        /// <summary>
        /// Rotation steps are counted in quarter turns modulo 4, so the arithmetic operators below
        /// depend on these exact values 0 to 3.
        /// </summary>
        private const int RotationNone = 0;
        private const int RotationLeft = 1;
        private const int RotationReverse = 2;
        private const int RotationRight = 3;
        
        /// <summary>
        /// Equality compares the step count, not the reference, so instances made by the operators
        /// still match these shared ones.
        /// </summary>
        public static readonly ImageRotation None = new ImageRotation(RotationNone);
        public static readonly ImageRotation Left = new ImageRotation(RotationLeft);
        public static readonly ImageRotation Reverse = new ImageRotation(RotationReverse);
        public static readonly ImageRotation Right = new ImageRotation(RotationRight);
        
        private int rotation;

        /// <summary>
        /// The private constructor.
        /// </summary>
        private ImageRotation(int rotation)
        {
            this.rotation = rotation;
        }

        /// <summary>
        /// A missing property, or a value that is not an ExifOrientation, yields None rather than
        /// throwing.
        /// </summary>
        public static ImageRotation FromProperty(ExifProperty exifProperty)
        {
            if (exifProperty != null && exifProperty.Value is ExifOrientation)
                return FromExifOrientation((ExifOrientation)exifProperty.Value);

            return None;
        }

        public static ImageRotation FromExifOrientation(ExifOrientation exifOrientation)
        {
            // Only pure rotations are mapped. The mirrored orientations fall back to None, which
            // loses the flip.
            switch (exifOrientation)
            {
                case ExifOrientation.RotateNoneFlipNone:
                case ExifOrientation.RotateNoneFlipX:
                // Rotate90FlipY is grouped with the unrotated cases, so it is reported as no
                // rotation.
                case ExifOrientation.Rotate90FlipY:
                    return None;
                case ExifOrientation.Rotate180FlipNone:
                    return Reverse;
                // ExifOrientation.Rotate90FlipNone maps to Left here, and the ExifOrientation
                // property maps Left back to it, so a round trip keeps the value.
                case ExifOrientation.Rotate90FlipNone:
                    return Left;
                case ExifOrientation.Rotate270FlipNone:
                    return Right;
            }

            return None;
        }

        /// <summary>
        /// A failed lookup gives None, and so does a null storage, because the catch handles every
        /// exception.
        /// </summary>
        public static ImageRotation FromStorage(ImageStorage storage)
        {
            try
            {
                return FromProperty(storage.ExifProperties[IfdPropertyTag.Orientation]);
            }
            catch
            {
                return None;
            }
        }

        /// <summary>
        /// An unreadable file or a file without EXIF gives None rather than an exception.
        /// </summary>
        public static ImageRotation FromFile(string fileName)
        {
            try
            {
                return FromProperty(ExifPropertyCollection.FromFile(fileName)[IfdPropertyTag.Orientation]);
            }
            catch
            {
                return None;
            }
        }

        public static ImageRotation FromImage(Image image)
        {
            try
            {
                return FromProperty(ExifPropertyCollection.FromImage(image)[IfdPropertyTag.Orientation]);
            }
            catch
            {
                return None;
            }
        }

        /// <summary>
        /// This is exposed so that the operators can read the step count of the other operand.
        /// </summary>
        protected int Rotation
        {
            get { return this.rotation; }
        }

        /// <summary>
        /// Left and Right undo each other. None and Reverse are each their own inverse.
        /// </summary>
        public ImageRotation Opposite
        {
            get
            {
                if (this == Left)
                    return Right;

                if (this == Right)
                    return Left;

                return this;
            }
        }

        public ExifOrientation ExifOrientation
        {
            get
            {
                // Any value outside 0 to 3 falls through to the unrotated orientation.
                switch (this.rotation)
                {
                    case RotationNone:
                        return ExifOrientation.RotateNoneFlipNone;
                    case RotationLeft:
                        return ExifOrientation.Rotate90FlipNone;
                    case RotationReverse:
                        return ExifOrientation.Rotate180FlipNone;
                    case RotationRight:
                        return ExifOrientation.Rotate270FlipNone;
                }

                return ExifOrientation.RotateNoneFlipNone;
            }
        }

        public RotateFlipType RotateFlipType
        {
            get
            {
                // Left turns the pixels counterclockwise, which GDI+ calls Rotate270. Right is
                // Rotate90 clockwise.
                switch (this.rotation)
                {
                    case RotationNone:
                        return RotateFlipType.RotateNoneFlipNone;
                    case RotationLeft:
                        return RotateFlipType.Rotate270FlipNone;
                    case RotationReverse:
                        return RotateFlipType.Rotate180FlipNone;
                    case RotationRight:
                        return RotateFlipType.Rotate90FlipNone;
                }

                return RotateFlipType.RotateNoneFlipNone;
            }
        }

        public static ImageRotation operator +(ImageRotation x, ImageRotation y)
        {
            // Turns add modulo 4. For example, Right (3) plus Left (1) gives 4 % 4 = 0, which is
            // None.
            return new ImageRotation((x.Rotation + y.Rotation) % 4);
        }

        public static ImageRotation operator -(ImageRotation x, ImageRotation y)
        {
            // The added 4 keeps the left operand of % non-negative. For example, Left (1) minus
            // Right (3) gives (1 - 3 + 4) % 4 = 2, which is Reverse.
            return new ImageRotation((x.Rotation - y.Rotation + 4) % 4);
        }

        /// <summary>
        /// Either operand being null throws a NullReferenceException because Equals is called on x.
        /// Equals itself only returns false for a null argument.
        /// </summary>
        public static bool operator ==(ImageRotation x, ImageRotation y)
        {
            return x.Equals(y);
        }

        public static bool operator !=(ImageRotation x, ImageRotation y)
        {
            return !x.Equals(y);
        }

        /// <summary>
        /// Saves this information to the EXIF orientation property.
        /// </summary>
        /// <param name="image">The image to add/overwrite the property to/in.</param>
        public void SaveTo(Image image)
        {
            // Add/overwrite orientation property in the image; an image that takes no properties
            // (a libgdiplus memory bitmap) keeps only its turned pixels.
            try
            {
                image.SetPropertyItem(MetadataUtility.Create(IfdPropertyTag.Orientation, new ushort[] { (ushort) this.ExifOrientation }));
            }
            catch (NotSupportedException)
            {
            }
        }

        /// <summary>
        /// Creates a new instance of the given image and rotates it and sets the orientation tag..
        /// </summary>
        /// <param name="image">The image to copy and rotate.</param> 
        public Image CreateFrom(Image image)
        {
            return CreateFrom(image, true);
        }

        /// <summary>
        /// Creates a new instance of the given image and rotates it and optionally sets the orientation tag.
        /// </summary>
        /// <param name="image">The image to copy and rotate.</param> 
        /// <param name="saveResultToTarget">Indicates whether this information should be saved to the new target image.</param>
        public Image CreateFrom(Image image, bool saveResultToTarget)
        {
            // The copy carries the source metadata, so the existing orientation tag is what
            // ApplyTo combines with.
            Bitmap result = ImageUtility.CopyBitmap(image, true);
            ApplyTo(result, saveResultToTarget);
            return result;
        }

        /// <summary>
        /// Rotates an image and the underlying data.
        /// </summary>
        /// <param name="image">The image to rotate and set the orientation tag to.</param>
        public void ApplyTo(Image image)
        {
            ApplyTo(image, true);
        }

        /// <summary>
        /// Rotates an image and the underlying data and optionally sets the orientation tag.
        /// </summary>
        /// <param name="image">The image to rotate and optionally set the orientation tag to.</param>
        /// <param name="saveResultToTarget">Indicates whether this information should be saved to the target image.</param>
        public void ApplyTo(Image image, bool saveResultToTarget)
        {
            // Rotate
            if (this == Left)
            {
                // Each case uses the same RotateFlipType that the RotateFlipType property returns
                // for this rotation.
                image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            else if (this == Right) 
            {
                image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }
            else if (this == Reverse)
            {
                image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }

            // The tag read here is whatever the image already carried, and it is read after the
            // pixels were turned. The sum is then written back, so the tag accumulates every
            // rotation applied.
            if (saveResultToTarget)
            {
                // Combine with existing information
                ImageRotation rotation = FromImage(image) + this;

                // Save to work image
                rotation.SaveTo(image);
            }
        }


        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(Object obj)
        {
            ImageRotation objImageRotation = obj as ImageRotation;
            // The cast to object avoids calling the overloaded == operator, which would recurse
            // back into Equals.
            if ((object)objImageRotation == null)
                return false;
            return (this.rotation.Equals(objImageRotation.Rotation));
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit hash code.</returns>
        public override int GetHashCode()
        {
            return this.rotation.GetHashCode();
        }
    }
}
