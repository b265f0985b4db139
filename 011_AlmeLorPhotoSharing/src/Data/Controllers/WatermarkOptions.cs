#region Using directives

using System.Drawing;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Represents the watermark parameters for an operation.
	/// </summary>
	public sealed class WatermarkOptions
	{
		#region Fields

		bool enabled;
		string fileName;
		ContentAlignment alignment;
		WatermarkFitMode fitMode;

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new <see cref="WatermarkOptions"/> instance with the specified
		/// watermark file name, image alignment and image fit mode.
		/// </summary>
		/// <param name="fileName">The name of the watermark image file to use.</param>
		/// <param name="alignment">The <see cref="ContentAlignment"/> value to use when drawing
		/// the watermark on the picture.</param>
		/// <param name="fitMode">The <see cref="WatermarkFitMode"/> value to use to fill the surface
		/// of the picture with the watermark image.</param>
		public WatermarkOptions(string fileName, ContentAlignment alignment,
			WatermarkFitMode fitMode)
		{
			// Only this constructor enables the watermark. The default constructor leaves enabled
			// false, fileName null and the other fields at their default values.
			enabled = true;
			this.fileName = fileName;
			this.alignment = alignment;
			this.fitMode = fitMode;
		}

		/// <summary>
		/// Initializes a new <see cref="WatermarkOptions"/> instance with default parameters.
		/// </summary>
		public WatermarkOptions()
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether the picture will have a watermark.
		/// </summary>
		/// <remarks>The default value is <see langword="true"/> for instances created 
		/// with the <see cref="WatermarkOptions(string,ContentAlignment,WatermarkFitMode)"/> constructor
		/// and <see langword="false"/> for default instances.</remarks>
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the watermark image file to use.
		/// </summary>
		/// <remarks>The default value is <see langword="null"/>.</remarks>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="ContentAlignment"/> value to use when
		/// drawing the watermark on the picture.
		/// </summary>
		public ContentAlignment Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="WatermarkFitMode"/> value to use to fill the surface
		/// of the picture.
		/// </summary>
		public WatermarkFitMode FitMode
		{
			get
			{
				return fitMode;
			}
			set
			{
				fitMode = value;
			}
		}
		#endregion
	}
}
