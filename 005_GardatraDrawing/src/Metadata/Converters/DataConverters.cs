using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;

using Gardatra.Binary;
using Gardatra.Drawing.Metadata;
using Gardatra.Drawing.Metadata.MakerNotes;

namespace Gardatra.Drawing.Metadata.Converters
{
	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class AreaIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// Two values mean a point, three a circle and four a rectangle; any other length or
			// type is returned unchanged.
			ushort[] ushorts = value as ushort[];

			if (ushorts != null)
			{
				try
				{
					switch (ushorts.Length)
					{
						case 2:
							return new Point(ushorts[0], ushorts[1]);
						case 3:
						{
							GraphicsPath path = new GraphicsPath();

							// The third value is the diameter, so (100, 80, 20) gives an ellipse
							// bounded by (90, 70, 20, 20).
							int size = ushorts[2];

							path.AddEllipse(ushorts[0] - size / 2, ushorts[1] - size / 2, size, size);

							return path;
						}
						case 4:
						{
							// fully defined area (rectangle)

							int width = ushorts[2];
							// Width and height are used as recorded, so (100, 80, 40, 20) gives a
							// rectangle at (80, 70) of size 40 by 20.
							int height = ushorts[3];
							return new Rectangle(ushorts[0] - width / 2, ushorts[1] - height / 2, width, height);
						}
					}
				}
				catch
				{
					// value must be corrupted
				}
			}

			// Input that is not a ushort array, or has an unhandled length, passes through as it
			// was.
			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class CfaPatternIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			byte[] buffer = value as byte[];

			if (buffer != null)
			{
				try
				{
					// The first four bytes hold width and height as big-endian 16-bit values; the
					// pattern bytes follow from offset 4.
					int width = (int)BinaryUtility.ReadUInt16(buffer, 0, ByteOrder.BigEndian);
					int height = (int)BinaryUtility.ReadUInt16(buffer, 2, ByteOrder.BigEndian);

					// A 2 by 2 pattern needs 4 entries, so the buffer must hold at least 8 bytes
					// or the loop throws and the raw value is returned.
					ColorFilter[] patterns = new ColorFilter[width * height];

					for (int i = 0; i < patterns.Length; i++)
					{
						patterns[i] = (ColorFilter)buffer[4 + i];
					}

					return new ColorFilterArrayPattern(new Size(width, height), patterns);
				}
				catch
				{
					// value must be corrupted
				}
			}

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class ComponentsConfigurationIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// Each byte maps to one component entry in order; an empty buffer gives an empty
			// configuration.
			byte[] buffer = value as byte[];

			if (buffer != null)
			{
				ExifComponentConfiguration[] patterns = new ExifComponentConfiguration[buffer.Length];

				try
				{
					for (int i = 0; i < buffer.Length; i++)
					{
						patterns[i] = (ExifComponentConfiguration)buffer[i];
					}

					return new ComponentsConfiguration(patterns);
				}
				catch
				{
					// value must be corrupted
				}
			}

			return value;
		}
	}


	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class DateTimeIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			string text = value as string;

			// Splitting on both colon and space turns "2004:05:06 07:08:09" into six numeric
			// fields.
			char[] keyDelimiter = new char[2] { ':', ' ' };

			// A string with fewer than six fields throws IndexOutOfRangeException, which the catch
			// turns into returning the text unchanged.
			string[] timeString = text != null ? text.Split(keyDelimiter) : null;

			if (timeString != null)
			{
				try
				{
					int year = int.Parse(timeString[0], CultureInfo.InvariantCulture);
					int month = int.Parse(timeString[1], CultureInfo.InvariantCulture);
					int day = int.Parse(timeString[2], CultureInfo.InvariantCulture);
					int hour = int.Parse(timeString[3], CultureInfo.InvariantCulture);
					int min = int.Parse(timeString[4], CultureInfo.InvariantCulture);
					int sec = int.Parse(timeString[5], CultureInfo.InvariantCulture);

					// An all-zero stamp such as "0000:00:00 00:00:00" is not converted and is
					// returned as text.
					if ((year | month | day | hour | min | sec) != 0)
					{
						// Out-of-range parts such as month 13 make DateTime throw, and the catch
						// returns the original text.
						return new DateTime(year, month, day, hour, min, sec);
					}
				}
				catch
				{
				}
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class DngVersionIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// Only exactly four bytes are converted; the bytes 1, 2, 0, 0 become Version 1.2.0.0.
			byte[] buffer = value as byte[];

			if (buffer != null && buffer.Length == 4)
			{
				try
				{
					string[] tokens = new string[buffer.Length];

					for (int i = 0; i < buffer.Length; i++)
					{
						tokens[i] = buffer[i].ToString();
					}

					string version = string.Join(".", tokens);

					return new Version(version);
				}
				catch
				{
					// value must be corrupted
				}
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class EnumIfdConverter : ConverterBase
	{
		/// <summary>
		/// Enum type that every converted value is mapped to.
		/// </summary>
		private Type targetType;
		/// <summary>
		/// Built lazily from the enum names the first time a string value is converted.
		/// </summary>
		private ArrayList values;

		/// <summary>
		/// Initializes a new instance of the <see cref="EnumIfdConverter"/> class.
		/// </summary>
		/// <param name="targetType"></param>
		public EnumIfdConverter(Type targetType)
		{
			this.targetType = targetType;
		}

		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			try
			{
				Array array = value as Array;

				if (array != null)
				{
					// only 64 bits can be used to create enum flags
					if (this.ArrayAsValue && array.Length <= 8)
					{
						// Bytes are packed little-endian: the array 0x01, 0x02 becomes 0x0201
						// (513).
						long n = 0;

						for (int i = 0; i < array.Length; i++)
						{
							// Each element is cast to byte after boxing, so arrays of any type
							// other than byte throw InvalidCastException and the raw value is
							// returned.
							n += (long)(byte)(array.GetValue(i)) << (8 * i);
						}

						return this.ConvertValue(n);
					}
					else
					{
						// Longer arrays, or arrays when ArrayAsValue is off, convert element by
						// element into an array of the enum type.
						Array result = Array.CreateInstance(this.targetType, array.Length);

						for (int i = 0; i < array.Length; i++)
						{
							result.SetValue(this.ConvertValue(array.GetValue(i)), i);
						}

						return result;
					}
				}
				else
				{
					// A single value maps to one enum member; a failed conversion falls through to
					// returning the raw value.
					return this.ConvertValue(value);
				}
			}
			catch
			{
			}

			return value;
		}

		private ArrayList Values
		{
			get
			{
				if (this.values == null)
				{
					this.values = new ArrayList(Enum.GetNames(this.targetType));
				}

				return this.values;
			}
		}

		private object ConvertValue(object value)
		{
			// Strings are matched to member names by splitting on hyphen, space, dot and ampersand
			// and title-casing each word, so "auto-focus" becomes "AutoFocus".
			string name = value as string;

			if (name != null)
			{
				string lower = name.ToLower();
				string[] words = lower.Split(new char[] {'-', ' ', '.', '&'});

				TextInfo textInfo = CultureInfo.InvariantCulture.TextInfo;

				for (int i = 0; i < words.Length; i++)
				{
					words[i] = textInfo.ToTitleCase(words[i]);
				}

				string id = string.Join(string.Empty, words);

				// Names that do not match a member exactly after normalising throw here, so
				// Enum.Parse never sees an unknown name.
				if (!this.Values.Contains(id))
				{
					throw new ArgumentOutOfRangeException("value");
				}

				return Enum.Parse(this.targetType, id);
			}
			else
			{
				// Numbers map directly to enum values, including numbers that name no member.
				return Enum.ToObject(this.targetType, value);
			}
		}
	}

	/// <summary>
	/// No change
	/// </summary>
	internal class IdentityIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class ImageIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			try
			{
				byte[] buffer = value as byte[];

				if (buffer != null)
				{
					// The stream and the decoded image are both disposed on return, so a copy of
					// the bitmap is handed back rather than the image itself.
					using (MemoryStream stream = new MemoryStream(buffer))
					{
						using (Image image = Image.FromStream(stream))
						{
							return ImageUtility.CopyBitmap(image, true);
						}
					}
				}
			}
			catch
			{
				// value must be corrupted
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class MakerNoteIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// Formats are tried in a fixed order and the first that matches and initializes wins,
			// so signatures checked earlier take priority over later ones.
			byte[] buffer = value as byte[];

			if (buffer != null)
			{
				// FujiFilm
				ExifMakerNote maker = new FujiFilmMakerNote();

				if (Try(maker, buffer))
				{
					return maker;
				}

				// Nikon 1
				maker = new Nikon1MakerNote();

				if (Try(maker, buffer))
				{
					return maker;
				}

				// Nikon 3
				maker = new Nikon3MakerNote();

				if (Try(maker, buffer))
				{
					return maker;
				}

				// Pentax
				maker = new PentaxMakerNote();

				if (Try(maker, buffer))
				{
					return maker;
				}

				// Nikon 2
				maker = new Nikon2MakerNote();

				if (Try(maker, buffer))
				{
					return maker;
				}

				// Minolta (also for Konica)
				maker = new MinoltaMakerNote(ByteOrder.LittleEndian);

				// Minolta is tried in little-endian first and then in big-endian.
				if (Try(maker, buffer))
				{
					return maker;
				}

				maker = new MinoltaMakerNote(ByteOrder.BigEndian);

				if (Try(maker, buffer))
				{
					return maker;
				}

				// Canon
				maker = new CanonMakerNote();

				if (Try(maker, buffer))
				{
					return maker;
				}
			}

			// return value as it was

			return value;
		}

		/// <summary>
		/// True only when the signature matches and initialization does not throw; a failed
		/// initialization moves on to the next format.
		/// </summary>
		private bool Try(ExifMakerNote makerNote, byte[] value)
		{
			if (makerNote.Match(value))
			{
				try
				{
					makerNote.Initialize(value);

					return true;
				}
				catch
				{
					// value must be corrupted
				}
			}

			return false;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class VersionIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// Exif: input string value should be four bytes

			byte[] buffer = value as byte[];

			// The four ASCII characters split into two pairs, so "0220" becomes Version 2.20 as
			// parsed by Version.
			if (buffer != null && buffer.Length == 4)
			{
				try
				{
					string version = string.Format("{0}.{1}", Encoding.ASCII.GetString(buffer, 0, 2), Encoding.ASCII.GetString(buffer, 2, 2));

					return new Version(version);
				}
				catch
				{
					// value must be corrupted
				}
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Any byte array is returned as its ASCII text, so the base four-byte version parsing is never
	/// used here.
	/// </summary>
	internal class MinoltaVersionIfdConverter : VersionIfdConverter
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// Minotla may store value as string

			byte[] buffer = value as byte[];

			if (buffer != null)
			{
				return Encoding.ASCII.GetString(buffer);
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class NikonIsoIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// For NikonMakerNote Type 1, ISOSpeed is reported as undocumented value.
			/// 
			/// 0x0A[0] = ?
			/// 0x0A[1] = (int)ISO - 1
			/// 
			/// For NikonMakerNote Type 3, ISOSpeed is reported in Enum value and actual ISO value.
			/// 
			/// 0x02:ISO: "ISO 200"
			/// 0x02:ISO2: "200"

			// for type 1 and 3

			ushort[] values = value as ushort[];

			// Two values combine as (first << 8) + second, so (0, 200) gives 200 and (1, 0) gives
			// 256.
			if (values != null && values.Length == 2)
			{
				return (values[0] << 8) + values[1];
			}
			else
			{
				// for type 2

				string[] tokens = value as string[];

				// Two strings give the setting converted to the enum type and the number parsed
				// from the second string.
				if (tokens != null && tokens.Length == 2)
				{
					try
					{
						object[] results = new object[2];

						EnumIfdConverter converter = new EnumIfdConverter(typeof(Nikon2IsoSettingEx));

						results[0] = (Nikon2IsoSettingEx)converter.Convert(tokens[0], property, container, options);
						// int.Parse uses the current culture here, unlike the invariant culture
						// used in DateTimeIfdConverter.
						results[1] = int.Parse(tokens[1]);

						return results;
					}
					catch
					{
						// value must be corrupted
					}
				}
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class NikonVersionIfdConverter : VersionIfdConverter
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// Nikon: can be stored as 0x00 '2' '.' '1' '0'

			object result = base.Convert(value, property, container, options);

			// The ASCII form is tried first; only when it does not give a Version are the bytes
			// read as two big-endian numbers.
			if (!(result is Version))
			{
				/// Otherwise, be stored as 0x00 0x02 0x0A 0x00

				byte[] buffer = value as byte[];

				if (buffer != null && buffer.Length == 4)
				{
					// The bytes 0x00 0x02 0x0A 0x00 give major 2 and minor 2560 by this reading.
					ushort major = BinaryUtility.ReadUInt16(buffer, 0, ByteOrder.BigEndian);
					ushort minor = BinaryUtility.ReadUInt16(buffer, 2, ByteOrder.BigEndian);

					return new Version(major, minor);
				}

				// return value as it was

				return value;
			}

			return result;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class PentaxApertureIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// The stored value is the f-number times ten, so 56 becomes 56/10 (f/5.6).
			if (value is ushort)
			{
				/// F-number * 10

				return new URational((ushort)value, 10U);
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class PentaxDateIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// 0x00 0x00 0x07 0xE5 (y-m-d)

			byte[] buffer = value as byte[];

			// The year takes two big-endian bytes: 0x07 0xD4 0x05 0x06 becomes 2004-05-06.
			if (buffer != null && buffer.Length == 4)
			{
				try
				{
					return new DateTime(buffer[0] * 256 + buffer[1], (int)buffer[2], (int)buffer[3]);
				}
				catch
				{
					// value must be corrupted
				}
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class PentaxExposureIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// Exposure is stored in units of 1/100000 s, so 1000 becomes 1000/100000 (1/100 s).
			if (value is uint)
			{
				/// 1/100000 sec

				return new URational((uint)value, 100000U);
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class PentaxFocalLengthIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			// Focal length is stored in hundredths of a millimetre, so 5000 becomes 50 mm.
			if (value is uint)
			{
				/// 1/100 mm

				return new URational((uint)value, 100U);
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class PentaxImageSizeIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// Exif 2.21 uses 0x00 0x08
			/// Old Pentax Exif uses following

			ushort[] ushorts = value as ushort[];

			// A single code maps to a fixed size; unlisted codes are returned unchanged.
			if (value is ushort)
			{
				switch ((ushort)value)
				{
					case 0:
						return new Size(640, 480);
					case 1:
						// Code 1 returns an enum value, not a Size, so callers must handle both
						// types.
						return PentaxImageSize.Full;
					case 2:
						return new Size(1024, 768);
					case 3:
						return new Size(1280, 960);
					case 4:
						return new Size(1600, 1200);
					case 5:
						return new Size(2048, 1536);
					case 8:
						return new Size(2560, 1920);
					case 19: // K200D
						return new Size(320, 240);
					case 21:
						return new Size(2592, 1944);
					case 22:
						return new Size(2304, 1728);
				}
			}
			else if (ushorts != null && ushorts.Length == 2)
			{
				// For two values the second selects the group and the first the size inside it;
				// unmatched pairs are returned unchanged.
				switch (ushorts[1])
				{
					case 0:
						if (ushorts[0] == 0x24)
						{
							return new Size(3008, 2008);
						}
						break;
					case 1:
						if (ushorts[0] == 0x23)
						{
							return new Size(2400, 1600);
						}
						break;
					case 2:
						switch (ushorts[0])
						{
							case 0x20:
								return new Size(960, 640);
							case 0x21:
								return new Size(1152, 768);
							case 0x22:
								return new Size(1536, 1024);
						}
						break;
				}
			}

			// return value as it was

			return value;
		}
	}

	/// <summary>
	/// Converts a value based on an IFD property.
	/// </summary>
	internal class PentaxIsoIfdConverter : ConverterBase
	{
		/// <summary>
		/// Converts a value to display friendly type.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			/// PentaxMakerNote uses ISOSpeed index.

			if (value is ushort)
			{
				// Codes 3 to 21 are index values; the codes from 50 upward already hold the ISO
				// number and are returned as they are.
				switch ((ushort)value)
				{
					case 3:
						return 50;
					case 4:
						return 64;
					case 5:
						return 80;
					case 6:
						return 100;
					case 7:
						return 125;
					case 8:
						return 160;
					case 9:
						return 200;
					case 10:
						return 250;
					case 11:
						return 320;
					case 12:
						return 400;
					case 13:
						return 500;
					case 14:
						return 640;
					case 15:
						return 800;
					case 16:
						return 1000;
					case 17:
						return 1250;
					case 18:
						return 1600;
					// Codes 19 and 20 are not listed and come back as the raw ushort.
					case 21:
						return 3200;
					// others
					case 50:
						return 50;
					case 100:
						return 100;
					case 200:
						return 200;
					case 400:
						return 400;
					case 800:
						return 800;
					case 1600:
						return 1600;
					case 3200:
						return 3200;
				}
			}

			// return value as it was

			return value;
		}
	}
	/// <summary>
	/// Converts UTF-8 bytes to text.
	/// </summary>
	internal class Utf8IfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			byte[] buffer = value as byte[];

			if (buffer != null)
			{
				return Encoding.UTF8.GetString(buffer).TrimEnd('\0');
			}

			return value;
		}
	}

	/// <summary>
	/// Converts an XML packet (XMP), stored as text or bytes, to an XmlDocument.
	/// </summary>
	internal class XmlIfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			try
			{
				System.Xml.XmlDocument document = new System.Xml.XmlDocument();
				string text = value as string;
				byte[] buffer = value as byte[];

				if (text != null)
				{
					document.LoadXml(text);
					return document;
				}
				if (buffer != null)
				{
					// The reader detects the encoding (UTF-8, UTF-16) from the first bytes.
					int length = buffer.Length;
					while (length > 0 && buffer[length - 1] == 0 && (length % 2 == 1 || buffer[length - 2] == 0))
					{
						length -= (length % 2 == 1) ? 1 : 2;
					}
					document.Load(new MemoryStream(buffer, 0, length));
					return document;
				}
			}
			catch
			{
				// value must be corrupted
			}

			return value;
		}
	}

	/// <summary>
	/// Converts an Exif user comment: an eight byte character code followed by the text.
	/// </summary>
	internal class UserCommentIfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			byte[] buffer = value as byte[];

			if (buffer != null && buffer.Length >= 8)
			{
				try
				{
					string code = Encoding.ASCII.GetString(buffer, 0, 8).TrimEnd('\0', ' ');
					Encoding encoding;

					if (code == "UNICODE")
					{
						encoding = (options & ConvertOptions.ReversedByteOrder) != 0 ? Encoding.BigEndianUnicode : Encoding.Unicode;
					}
					else if (code == "JIS")
					{
						encoding = Encoding.GetEncoding(50220);
					}
					else
					{
						// ASCII and undefined codes
						encoding = Encoding.ASCII;
					}

					return encoding.GetString(buffer, 8, buffer.Length - 8).TrimEnd('\0', ' ');
				}
				catch
				{
					// value must be corrupted
				}
			}

			return value;
		}
	}

	/// <summary>
	/// Converts a width and height pair to a Size.
	/// </summary>
	internal class SizeIfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			Array array = value as Array;

			if (array != null && array.Length == 2)
			{
				try
				{
					return new Size(System.Convert.ToInt32(array.GetValue(0)), System.Convert.ToInt32(array.GetValue(1)));
				}
				catch
				{
					// value must be corrupted
				}
			}

			return value;
		}
	}

	/// <summary>
	/// Converts a Pentax time (hour, minute, second bytes) to a TimeSpan.
	/// </summary>
	internal class PentaxTimeIfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			byte[] buffer = value as byte[];

			if (buffer != null && buffer.Length >= 3)
			{
				return new TimeSpan(buffer[0], buffer[1], buffer[2]);
			}

			return value;
		}
	}

	/// <summary>
	/// Converts a Pentax level (0 low, 1 normal, 2 high, 3 medium low, 4 medium high) to PentaxLevel.
	/// </summary>
	internal class PentaxLevelIfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			if (value is ushort)
			{
				switch ((ushort)value)
				{
					case 0:
						return PentaxLevel.Low;
					case 1:
						return PentaxLevel.Normal;
					case 2:
						return PentaxLevel.High;
					case 3:
						return PentaxLevel.MediumLow;
					case 4:
						return PentaxLevel.MediumHigh;
				}
			}

			return value;
		}
	}

	/// <summary>
	/// Converts a Pentax lens type, stored as one number or as a series and lens byte pair, to
	/// PentaxLensType.
	/// </summary>
	internal class PentaxLensTypeIfdConverter : ConverterBase
	{
		public override object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options)
		{
			byte[] buffer = value as byte[];

			if (buffer != null && buffer.Length == 2)
			{
				return Enum.ToObject(typeof(PentaxLensType), buffer[1]);
			}
			if (value is ushort || value is byte)
			{
				return Enum.ToObject(typeof(PentaxLensType), value);
			}

			return value;
		}
	}
}
