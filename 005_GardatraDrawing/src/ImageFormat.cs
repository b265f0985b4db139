/*
 * Defines the abstract image format and a lazily built table of all known formats, keyed by
 * FormatId and merged from the GDI+ and raw tables. Detection by file or stream probes the GDI+
 * and raw readers in an order set by the file extension. A TIFF result is re-checked with the raw
 * probe, and the shared Unknown instance is the fallback. Equality, hashing and == compare
 * FormatId only.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Globalization;

using Gardatra.Collections;
using Gardatra.Drawing.Raw;

namespace Gardatra.Drawing {
	/// <summary>
	/// Stores information about an image format.
	/// </summary>
	public abstract class ImageFormat {

		#region Static Fields

		private static Hashtable imageFormats;
		private static UnknownImageFormat unknown = new UnknownImageFormat();

		#endregion

		#region Properties

		/// <summary>
		/// Merges both subclass tables on first access, and every later call returns the same
		/// Hashtable.
		/// </summary>
		protected static Hashtable ImageFormats {
			get {
				if (imageFormats == null)
					imageFormats = LoadFormats();

				return imageFormats;
			}
		}

		/// <summary>
		/// These getters cast the entries under keys 0 to 4 to GdiPlusImageFormat, so those keys
		/// must hold GDI+ formats.
		/// </summary>
		public static GdiPlusImageFormat Jpeg {
			get { return (GdiPlusImageFormat)ImageFormats[0]; }
		}
		public static GdiPlusImageFormat Tiff {
			get { return (GdiPlusImageFormat)ImageFormats[1]; }
		}
		public static GdiPlusImageFormat Bmp {
			get { return (GdiPlusImageFormat)ImageFormats[2]; }
		}
		public static GdiPlusImageFormat Gif {
			get { return (GdiPlusImageFormat)ImageFormats[3]; }
		}
		public static GdiPlusImageFormat Png {
			get { return (GdiPlusImageFormat)ImageFormats[4]; }
		}
		public static DigitalNegativeImageFormat Dng {
			get { return (DigitalNegativeImageFormat)ImageFormats[DigitalNegativeImageFormat.DngFormatId]; }
		}
		public static DigitalNegativeImageFormat OemRaw {
			get { return (DigitalNegativeImageFormat)ImageFormats[DigitalNegativeImageFormat.OemRawFormatId]; }
		}
		public static ImageFormat Unknown {
			get { return unknown; }
		}

		/// <summary>
		/// Copies the values in Hashtable enumeration order, which need not follow FormatId. Each
		/// call returns a new array.
		/// </summary>
		[CLSCompliant(false)]
		public static ImageFormat[] Formats {
			get {
				ImageFormat[] formats = new ImageFormat[ImageFormats.Count];
				ImageFormats.Values.CopyTo(formats, 0);
				return formats;
			}
		}
		/// <summary>
		/// Concatenates every format's extension list in table order, keeping any duplicates.
		/// </summary>
		[CLSCompliant(false)]
		public static ReadOnlyStringCollection AllSupportedExtensions {
			get {
				ArrayList extensions = new ArrayList();

				foreach (ImageFormat format in ImageFormats.Values)
					foreach (string extension in format.SupportedExtensions)
						extensions.Add(extension);

				return new ReadOnlyStringCollection(extensions);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Ids from 0 to Count minus 1 are looked up by key. Anything else, e.g. -1, yields
		/// Unknown.
		/// </summary>
		public static ImageFormat FromFormatId(int formatId) {
			if (formatId >= 0 && formatId < ImageFormats.Count)
				return (ImageFormat)ImageFormats[formatId];

			return unknown;
		}

		/// <summary>
		/// GDI+ is probed first. A raw file can also read as TIFF, so a TIFF result is re-probed as
		/// raw and kept only when the raw probe reports Unknown.
		/// </summary>
		public static ImageFormat FromStream(Stream stream) {
			ImageFormat format = GdiPlusImageFormat.FromStream(stream);

			if (format == unknown)
				format = DigitalNegativeImageFormat.FromStream(stream);
			else if (format == Tiff) {
				format = DigitalNegativeImageFormat.FromStream(stream);
				if (format == unknown)
					format = Tiff;
			}

			return format;
		}

		public static ImageFormat FromFile(string fileName) {
			// Any format's extension, including .dng and .raw, selects GDI+-first probing, and
			// other extensions go raw-first. The extension keeps its dot: shot.NEF gives .NEF,
			// which is compared case-insensitively.
			bool useGdiPlus = false;
			string extensionString = Path.GetExtension(fileName);

			foreach (string extension in AllSupportedExtensions) {
				if (String.Compare(extension, extensionString, true) == 0) {
					useGdiPlus = true;
					break;
				}
			}

			ImageFormat format;

			if (useGdiPlus) {
				format = GdiPlusImageFormat.FromFile(fileName);
				if (format == ImageFormat.Unknown)
					format = DigitalNegativeImageFormat.FromFile(fileName);
				else if (format == Tiff) {
					format = DigitalNegativeImageFormat.FromFile(fileName);
					if (format == ImageFormat.Unknown)
						format = Tiff;
				}
			}
			else {
				// Unlisted extensions try raw first and then GDI+, and the result can still be
				// Unknown.
				format = DigitalNegativeImageFormat.FromFile(fileName);
				if (format == ImageFormat.Unknown)
					format = GdiPlusImageFormat.FromFile(fileName);
			}

			return format;
		}
		/// <summary>
		/// Returns the first format, in Hashtable order, that lists the extension under an
		/// invariant case-insensitive compare. The argument needs its leading dot to match entries
		/// such as .dng.
		/// </summary>
		public static ImageFormat FromExtension(string extension) {
			foreach (ImageFormat format in ImageFormats.Values)
				foreach (string validExtension in format.SupportedExtensions)
					if (String.Compare(validExtension, extension, true, CultureInfo.InvariantCulture) == 0)
						return format;

			return Unknown;
		}

		#endregion

		#region Members

		private string description;

		#endregion

		#region Properties
		
		public virtual string Description {
			get { return description; }
		}

		public abstract ImageFormatType FormatType { get; }
		public abstract int FormatId { get; }
		public abstract bool ReadOnly { get; }
		public abstract string DefaultExtension { get; }
		public abstract ReadOnlyStringCollection SupportedExtensions { get; }

		#endregion

		#region Methods

		/// <summary>
		/// These overloads pass forceUnlock as false.
		/// </summary>
		public Image Load(string fileName) {
			return Load(fileName, false);
		}
		public abstract Image Load(string fileName, bool forceUnlock);

		public Image Load(Stream stream) {
			return Load(stream, false);
		}
		public abstract Image Load(Stream stream, bool forceUnlock);

		/// <summary>
		/// Only the image's size is passed on.
		/// </summary>
		public bool IsLossless(Image image) {
			return IsLossless(image.Size);
		}
		public abstract bool IsLossless(Size size);

		public abstract void Save(Image image, string fileName);
		public abstract void Save(Image image, Stream outputStream);

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so the GDI+ and raw tables must use distinct
		/// ids.
		/// </summary>
		private static Hashtable LoadFormats() {
			Hashtable formats = new Hashtable();

			foreach (DictionaryEntry entry in GdiPlusImageFormat.LoadFormats())
				formats.Add(entry.Key, entry.Value);

			foreach (DictionaryEntry entry in DigitalNegativeImageFormat.LoadFormats())
				formats.Add(entry.Key, entry.Value);

			return formats;
		}

		#endregion

		#region Constructor

		internal ImageFormat(string description) {
			this.description = description;
		}

		#endregion

		/// <summary>
		/// A non-ImageFormat or null is unequal. Formats with matching FormatId are equal, whatever
		/// their descriptions.
		/// </summary>
		public override bool Equals(object obj) {
			ImageFormat format = obj as ImageFormat;
			if (format == null)
				return false;

			return (this.FormatId == format.FormatId);
		}
		public override int GetHashCode() {
			return this.FormatId.GetHashCode();
		}

		/// <summary>
		/// A null left side equals only a null right side. Otherwise Equals decides, and it returns
		/// false for a null right side.
		/// </summary>
		public static bool operator ==(ImageFormat format1, ImageFormat format2) {
			if (Object.ReferenceEquals(format1, null))
				return Object.ReferenceEquals(format2, null);

			return format1.Equals(format2);
		}
		public static bool operator !=(ImageFormat format1, ImageFormat format2) {
			return !(format1 == format2);
		}
	}
}
