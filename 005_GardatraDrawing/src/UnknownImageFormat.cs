using System.Drawing;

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
    }
}
