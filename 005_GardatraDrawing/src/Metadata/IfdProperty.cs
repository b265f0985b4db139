using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Implements IFD property abstraction
	/// </summary>
	public class IfdProperty : PropertyDescriptor
	{
		private IfdPropertyCategory category;
		private Enum tag;
		private IfdPropertyType type;
		private object value;
		private object nativeValue;
		private ByteOrder nativeValueByteOrder;
		private IfdPropertyCollection parent;

		#region Creation.
		/// <summary>
		/// Internal factory used by the maker note parsers.
		/// </summary>
		internal static IfdProperty Create(IfdPropertyCollection parent, Enum tag, IfdPropertyType type, int len, byte[] data, ByteOrder byteOrder)
		{
			return new IfdProperty(parent, tag, type, len, data, byteOrder);
		}
		#endregion

		#region Constructors.
		/// <summary>
		/// Initializes a new instance of IfdProperty class
		/// </summary>
		/// <param name="tag">Corresponding tag value</param>
		/// <param name="type">Corresponding descriptor type</param>
		/// <param name="data">Corresponding raw data</param>
		protected IfdProperty(IfdPropertyCollection parent, Enum tag, IfdPropertyType type, int len, byte[] data, ByteOrder byteOrder)
			: base(IfdPropertyCollection.GetName(tag), new Attribute[0])
		{
			this.parent = parent;
			this.tag = tag;
			this.type = type;
			this.nativeValueByteOrder = byteOrder;
			// The category and browsable flag are fixed here from the tag's attributes.
			category = IfdPropertyAttribute.FromId(tag).Category;
			ResetBrowsable();
			
			//
			// Native type.
			Array nativeArray;
			// Numbers are always decoded as little-endian, because the callers have already
			// swapped big-endian data; only Raw keeps its source order.
			switch (type)
			{
				case IfdPropertyType.Raw:
					// Raw is wrapped in an outer array so the length check below keeps the byte
					// array in one piece.
					nativeArray = new byte[][] { data };
					break;
				
				case IfdPropertyType.Ascii:
				{
					string s = BinaryUtility.ReadString(data);
					// A string may hold several NUL-separated values. Empty parts are dropped and
					// the rest trimmed, and at least one empty string is kept.
					ArrayList chunks = new ArrayList(s.Split(default(char)));
					for (int x = 0; x < chunks.Count; )
					{
						if (chunks[x] == null || ((string)chunks[x]).Length == 0)
						{
							chunks.RemoveAt(x);
						}
						else
						{
							chunks[x] = ((string)chunks[x]).Trim();
							x++;
						}
					}
					if (chunks.Count == 0) chunks.Add(string.Empty);
					nativeArray = new string[chunks.Count];
					chunks.CopyTo(nativeArray);
				}
				break;
				
				case IfdPropertyType.Int16:
				{
					int size = Marshal.SizeOf(typeof(Int16));
					// Any trailing bytes that do not make a whole element are ignored.
					int count = len / size;
					nativeArray = new Int16[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadInt16(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
			
				case IfdPropertyType.UInt16:
				{
					int size = Marshal.SizeOf(typeof(Int16));
					int count = len / size;
					nativeArray = new UInt16[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadUInt16(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				
				case IfdPropertyType.Char:
				{
					nativeArray = new char[len];
					for (int x = 0; x < len; x++)
					{
						nativeArray.SetValue((char)data[x], x);
					}
				}
				break;
				
				case IfdPropertyType.Byte:
					nativeArray = data;
					break;
				
				case IfdPropertyType.Int32:
				{
					int size = Marshal.SizeOf(typeof(Int32));
					int count = len / size;
					nativeArray = new Int32[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadInt32(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				
				case IfdPropertyType.UInt32:
				case IfdPropertyType.IFD:
				{
					int size = Marshal.SizeOf(typeof(UInt32));
					int count = len / size;
					nativeArray = new UInt32[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadUInt32(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				
				case IfdPropertyType.Rational:
				{
					int size = 2 * Marshal.SizeOf(typeof(UInt32));
					int count = len / size;
					nativeArray = new Rational[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadRational(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				
				case IfdPropertyType.URational:
				{
					int size = 2 * Marshal.SizeOf(typeof(UInt32));
					int count = len / size;
					nativeArray = new URational[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadURational(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				
				case IfdPropertyType.Float:
				{
					int size = 4;
					int count = len / size;
					nativeArray = new Single[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadSingle(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				
				case IfdPropertyType.Double:
				{
					int size = 8;
					int count = len / size;
					nativeArray = new Double[count];
					for (int x = 0; x < count; x++)
					{
						nativeArray.SetValue(BinaryUtility.ReadDouble(data, x * size, ByteOrder.LittleEndian), x);
					}
				}
				break;
				default:
					nativeArray = new byte[][] { data };
					break;
			}
			
			// A single element is stored unwrapped, so callers get a scalar instead of a one-item
			// array.
			if (nativeArray.Length == 1)
			{
				this.nativeValue = nativeArray.GetValue(0);
			}
			else
			{
				this.nativeValue = nativeArray;
			}
		}
		#endregion

		#region Description.
		/// <summary>
		/// Gets the description for this property
		/// </summary>
		public override string Description
		{
			get
			{
				if (description == null)
				{
					// The key has the form "TagType.TagName.Description"; if it is missing the
					// description is empty, not null, so the lookup runs only once.
					string key = string.Format("{0}.{1}.Description",  tag.GetType().Name, tag.ToString());
					if (MetadataMessages.Message.Contains(key))
					{
						description = MetadataMessages.Message[key];
					}
					else
					{
						description = string.Empty;
					}
				}
				return description;
			}
		}
		private string description;
		#endregion

		#region Display name.
		/// <summary>
		/// Gets the name of this property
		/// </summary>
		public override string DisplayName
		{
			get
			{
				if (tagDislayName == null)
				{
					// A tag number with no enum name is shown through the UnknownTag format with
					// its number.
					int intValue = ((IConvertible)tag).ToInt32(CultureInfo.InvariantCulture);
					if (Enum.IsDefined(tag.GetType(), intValue))
					{
						if (MetadataMessages.Message.Contains(tag))
						{
							tagDislayName = MetadataMessages.Message[tag];
						}
						else
						{
							tagDislayName = tag.ToString();
						}
					}
					else
					{
						tagDislayName = string.Format(Messages.Message[ResExif.UnknownTag], intValue);
					}
				}
				return tagDislayName;
			}
		}
		private string tagDislayName;
		#endregion
		
		#region Display category.
		/// <summary>
		/// Gets the category of this property
		/// </summary>
		public override string Category
		{
			get
			{
				if (categoryDisplayName == null)
				{
					if (MetadataMessages.Message.Contains(category))
					{
						categoryDisplayName = MetadataMessages.Message[category];
					}
					else
					{
						categoryDisplayName = category.ToString();
					}
				}
				return categoryDisplayName;
			}
		}
		private string categoryDisplayName;
		#endregion
		
		/// <summary>
		/// Gets the corresponding tag for this property data
		/// </summary>
		public Enum Tag
		{
			get { return tag; }
		}

		/// <summary>
		/// Gets the corresponding data type for this property
		/// </summary>
		public IfdPropertyType Type
		{
			get { return type; }
		}

		/// <summary>
		/// Gets the corresponding value for this property
		/// </summary>
		public object Value
		{
			get
			{
				if (value == null)
				{
					LoadValue();
				}
				return value;
			}
		}

		/// <summary>
		/// Gets the propriatary native value
		/// </summary>
		/// <remarks>
		/// Generally, you should not touch this method. Internal usage only.
		/// </remarks>
		public object NativeValue
		{
			get { return nativeValue; }
		}

		/// <summary>
		/// Gets the byte order of native value for thios property
		/// </summary>
		/// <remarks>
		/// Genreally, you should not touch this varaible. Internal usage only.
		/// </remarks>
		public ByteOrder NativeValueByteOrder
		{
			get { return nativeValueByteOrder; }
		}

		/// <summary>
		/// Gets the normalized category enum value
		/// </summary>
		public IfdPropertyCategory NativeCategory
		{
			get { return category; }
		}

		private object displayValue;

		/// <summary>
		/// Gets the display value. It might be localized.
		/// </summary>
		public object DisplayValue
		{
			get
			{
				// Lookup order: a localized enum text first, then the tag's Format string, then
				// the raw value. Formatting errors are swallowed so the next step can run.
				if (displayValue == null)
				{
					//
					// Check localized value first.
					if (this.Value is Enum)
					{
						Enum value = (Enum)this.Value;
						if (Enum.IsDefined(value.GetType(), value) && MetadataMessages.Message.Contains(value))
						{
							try
							{
								displayValue = string.Format(MetadataMessages.Message[value], value);
							}
							catch
							{
							}
						}
					}
					
					if (displayValue == null && Enum.IsDefined(this.tag.GetType(), this.tag))
					{
						string key = string.Format("{0}.{1}.Format", this.tag.GetType().Name, this.tag);
						if (MetadataMessages.Message.Contains(key))
						{
							try
							{
								string format = MetadataMessages.Message[key];
								if (this.Value is Array)
								{
									Array arrays = (Array)this.Value;
									string[] values = new string[arrays.Length];
									for (int x = 0; x < arrays.Length; x++)
									{
										values[x] = FormatValue(arrays.GetValue(x), format);
									}
									displayValue = values;
								}
								else
								{
									// this.value is already loaded here, because this.Value was
									// read just above.
									displayValue = FormatValue(this.value, format);
								}
							}
							catch
							{
							}
						}
					}

					if (displayValue == null)
					{
						if (this.Value is Enum && !Enum.IsDefined(Value.GetType(), Value))
						{
							// An enum value that is not defined is shown by its number.
							displayValue = string.Format(Messages.Message[ResExif.UnknownValue], (int)this.Value);
						}
						else
						{
							displayValue = this.Value;
						}
					}
				}
				return displayValue;
			}
		}

		/// <summary>
		/// Undefined or infinite rationals cannot go through the format string, so they get
		/// localized words instead.
		/// </summary>
		private string FormatValue(object formatValue, string formatString)
		{
			//
			// Specail value Rational.IsInifinte and URational.IsInfinite cannot be formatted.
			Rational r = formatValue as Rational;
			URational ur = formatValue as URational;
			if (r != null)
			{
				if (!r.IsDefined)
				{
					return Messages.Message[ResExif.Unknown];
				}
				if (!r.IsFinite)
				{
					return Messages.Message[ResExif.Infinite];
				}
			}
			else if (ur != null)
			{
				if (!ur.IsDefined)
				{
					return Messages.Message[ResExif.Unknown];
				}
				if (!ur.IsFinite)
				{
					return Messages.Message[ResExif.Infinite];
				}
			}
			return StringUtility.ToFirstLetterTitleCase(string.Format(CultureInfo.CurrentCulture, formatString, formatValue));
		}
		
		#region Property Browsable.
		private bool isBrowsable;

		/// <summary>
		/// Sets the hasBrowsable flag
		/// </summary>
		/// <param name="browsable">true, if the value can be browsed on UI</param>
		public void SetBrowsable(bool browsable)
		{
			isBrowsable = browsable;
		}

		/// <summary>
		/// Reset hasBrowsable flag
		/// </summary>
		/// <remarks>
		/// The flag can be causually changed by user. If you want to reset this flag to default value (which parsed from original value) call this method.
		/// </remarks>
		public void ResetBrowsable()
		{
			// Tags not defined in their enum, or with no matching field, are hidden. Otherwise a
			// BrowsableAttribute on the enum field can only narrow the default.
			if (Enum.IsDefined(tag.GetType(), tag))
			{
				FieldInfo info = tag.GetType().GetField(tag.ToString());
				if (info != null)
				{
					isBrowsable = base.IsBrowsable;
					BrowsableAttribute[] binfo = (BrowsableAttribute[])info.GetCustomAttributes(typeof(BrowsableAttribute), true);
					if (binfo != null && binfo.Length > 0)
					{
						isBrowsable &= binfo[0].Browsable;
					}
				}
				else
				{
					isBrowsable = false;
				}
			}
			else
			{
				isBrowsable = false;
			}
		}

		/// <summary>
		/// Gets whether the value can be browsed on UI or not
		/// </summary>
		/// <remarks>
		/// Some of Exif IFD (Image File Directory) values are internal data. Such of them should not be browsed and editd as they are.
		/// </remarks>
		public override bool IsBrowsable
		{
			get { return isBrowsable; }
		}
		#endregion

		#region Property Converter.
		/// <summary>
		/// Gets the converter
		/// </summary>
		public override TypeConverter Converter
		{
			get
			{
				TypeConverter c = base.Converter;
				object value = this.DisplayValue; 
				
				// Collections, and values whose converter only gives back the type name, get
				// PropertyTypeConverter, so the grid shows something readable.
				if (value is ICollection || (c.CanConvertTo(typeof(string)) && c.ConvertToInvariantString(value) == value.GetType().ToString()))
				{
					return new PropertyTypeConverter(c);
				}

				return c;
			}
		}

		public override object GetValue(object component)
		{
			return this.DisplayValue;
		}

		/// <summary>
		/// Gets the runtime type of this value
		/// <seealso cref="Type"/>
		/// </summary>
		public override Type PropertyType
		{
			// The type comes from the current display value, so it can differ from one property to
			// another.
			get { return DisplayValue.GetType(); }
		}

		/// <summary>
		/// Gets whether the value is read only or not
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the component Type
		/// </summary>
		public override Type ComponentType
		{
			get { return typeof(IfdPropertyCollection); }
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
			// No ops
		}

		public override void SetValue(object component, object newValue)
		{
			// No ops
		}

		public override bool ShouldSerializeValue(object component)
		{
			//
			// Should be always hidden in designer
			return false;
		}
		#endregion
		
		/// <summary>
		/// Merges repeated items that share a tag into this property's Value. Values of one element
		/// type become a typed array, mixed ones become an ArrayList.
		/// </summary>
		internal void Append(IfdProperty property)
		{
			// Both values are loaded here, so Append can only run after the tag converter is
			// available.
			Type firstType = GetBestType(this.Value);
			Type secondType = GetBestType(property.Value);

			Array first = this.Value as Array;
			Array second = property.Value as Array;
			int len;
			if (first != null)
			{
				len = first.Length;
			}
			else
			{
				len = 1;
			}
			if (second != null)
			{
				len += second.Length;
			}
			else
			{
				len += 1;
			}

			//
			// 1. Arrange in typed-array using basetype.
			if (firstType != null && firstType == secondType)
			{
				Array newValue = Array.CreateInstance(firstType, len);
				int x;
				int y;

				if (first != null)
				{
					for (y = 0; y < first.Length; y++)
					{
						newValue.SetValue(first.GetValue(y), y);
					}
					x = first.Length;
				}
				else
				{
					newValue.SetValue(Value, 0);
					x = 1;
				}

				if (second != null)
				{
					for (y = 0; y < second.Length; y++)
					{
						newValue.SetValue(second.GetValue(y), x + y);
					}
				}
				else
				{
					newValue.SetValue(property.Value, x);
				}			
				value = newValue;
				return;
			}

			//
			// 2. Arrange in object ArrayList
			ArrayList list = this.Value as ArrayList;
			if (list == null)
			{
				if (first != null)
				{
					list = new ArrayList(first);
				}
				else
				{
					list = new ArrayList();
					list.Add(this.Value);
				}
			}
			if (second != null)
			{
				for (int x = 0; x < second.Length; x++)
				{
					list.Add(second.GetValue(x));
				}
			}
			else
			{
				list.Add(property.Value);
			}
			
			value = list;
		}

		#region Native value.
		/// <summary>
		/// Converts the native value through the tag's converter. Big-endian sources ask the
		/// converter for reversed byte order, and a one-element result is unwrapped.
		/// </summary>
		private void LoadValue()
		{
			IfdPropertyAttribute attr = IfdPropertyAttribute.FromId(tag);
			Converters.ConverterBase c = attr.Converter;
			Converters.ConvertOptions opt = Converters.ConvertOptions.None;
			if (this.nativeValueByteOrder == ByteOrder.BigEndian)
			{
				opt |= Gardatra.Drawing.Metadata.Converters.ConvertOptions.ReversedByteOrder;
			}
			value = c.Convert(this.nativeValue, this, this.parent, opt);

			Array array = value as Array;
			if (array != null && array.Length == 1) 
			{
				value = array.GetValue(0);
			}
		}
		#endregion
		
		/// <summary>
		/// For an array this gives its first element's type, and null when it is empty, which
		/// forces the ArrayList path.
		/// </summary>
		private static Type GetBestType(object value)
		{
			Array array = value as Array;
			if (array != null)
			{
				if (array.Length > 0)
				{
					return array.GetValue(0).GetType();
				}
				else
				{
					return null;
				}
			}
			else
			{
				return value.GetType();
			}
		}
	}
}
