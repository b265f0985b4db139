using System;
using System.Drawing;
using System.IO;
using Gardatra.Collections;

namespace Gardatra.Drawing
{
    /// <summary>
    /// Image Format Error
    /// </summary>
    internal enum ResImage : int
    {
        /// <summary>
        /// Members take implicit values from 0.
        /// </summary>
        UnknownFormat
    }

    /// <summary>
    /// Unknown Image Format, which is not supported by any derrived classes.
    /// </summary>
    internal class UnknownImageFormat : ImageFormat
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownImageFormat"/> class.
        /// </summary>
        internal UnknownImageFormat() :
            base(Messages.Message[ResImage.UnknownFormat])
        {
        }

        /// <summary>
        /// Gets the ImageFormatType of this format.
        /// </summary>
        /// <value>ImageFormatType.Unknown</value>
        public override ImageFormatType FormatType
        {
            // Always Unknown, whatever image this format is attached to.
            get { return ImageFormatType.Unknown; }
        }

        /// <summary>
        /// Native format identifier
        /// </summary>
        public override int FormatId
        {
            // Always -1 for this format.
            get { return -1; }
        }

        public override bool ReadOnly
        {
            get { return true; }
        }

        public override string DefaultExtension
        {
            get { return string.Empty; }
        }

        public override ReadOnlyStringCollection SupportedExtensions
        {
            get { return new ReadOnlyStringCollection(); }
        }

        /// <summary>
        /// An image of unknown format can be neither loaded nor saved.
        /// </summary>
        public override Image Load(string fileName, bool forceUnlock)
        {
            throw new NotSupportedException();
        }

        public override Image Load(Stream stream, bool forceUnlock)
        {
            throw new NotSupportedException();
        }

        public override bool IsLossless(Size size)
        {
            throw new NotSupportedException();
        }

        public override void Save(Image image, string fileName)
        {
            throw new NotSupportedException();
        }

        public override void Save(Image image, Stream outputStream)
        {
            throw new NotSupportedException();
        }
    }
}
