using System;

namespace Gardatra.Drawing.Metadata
{
	public enum IfdPropertyCategory
	{
		/// <summary>
		/// None is the zero default, kept apart from Unknown so unset and unrecognised categories
		/// differ.
		/// </summary>
		None,
		Unknown,
		ImageDataStructure,
		FileDataStructure,
		DocumentInformation,
		ImageDataCharacteristics,
		Version,
		RelatedFileInformation,
		PictureTakingConditions,
		Gps,
		Interoperability,
		Thumbnail,
		Printing,
		DigitalNegative,
		/// <summary>
		/// The names other parts use for the primary image, Exif and GPS categories.
		/// </summary>
		Primary = DocumentInformation,
		Exif = PictureTakingConditions,
		GpsInfo = Gps
	};
}
