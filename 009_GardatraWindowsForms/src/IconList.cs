/*
 * Holds a set of icons as a designable component and draws them by index. The icon collection is
 * created on first access, and the icons in it are disposed with the component. For designer
 * serialization, IconStream wraps the list in an IconListStreamer. That streamer stores the icons
 * as one "Data" byte array: each icon is written as an Int64 length followed by its saved bytes,
 * and a zero length ends the list.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Runtime.Serialization;

	/// <summary>
	/// Stores a collection of icon's.
	/// </summary>
	[ToolboxItemFilter("System.Windows.Forms")]
	[DefaultProperty("Icons")]
	[DesignerAttribute("Gardatra.Windows.Forms.Design.IconListDesigner, Gardatra.Windows.Forms.Design")]
	[TypeConverterAttribute(typeof(Gardatra.Windows.Forms.IconListConverter))]
	public class IconList : Component {
		/// <summary>
		/// Stays null until Icons is first read.
		/// </summary>
		private IconCollection icons;

		public IconList() {
		}

		public IconList(IContainer container) {
			if (container != null) {
				container.Add(this);
			}
		}

		/// <summary>
		/// Disposes every non-null icon in the collection.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && icons != null) {
				foreach (Icon icon in icons) {
					if (icon != null) {
						icon.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns a collection of icons.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IconCollection Icons {
			get {
				if (icons == null) {
					icons = new IconCollection();
				}
				return icons;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DefaultValue(null)]
		public IconListStreamer IconStream {
			get {
				// Returns null for an empty list, so the designer has nothing to write; otherwise
				// the streamer reads the icons only when GetObjectData runs.
				if (Icons.Empty) {
					return null;
				}
				return new IconListStreamer(this);
			}
			// Adds the decoded icons to the current collection and does not clear it first.
			set {
				if (value != null) {
					IList icons = value.Icons;
					if (icons != null) {
						foreach (Icon icon in icons) {
							Icons.Add(icon);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the icon at its own size with its top-left corner at pt.
		/// </summary>
		public void Draw(Graphics g, Point pt, int index) {
			Icon icon = Icons[index];
			g.DrawIconUnstretched(icon, new Rectangle(pt, icon.Size));
		}

		public void Draw(Graphics g, Rectangle rect, int index) {
			g.DrawIconUnstretched(Icons[index], rect);
		}
	}

	internal class IconListConverter : ComponentConverter {
		public IconListConverter() : base(typeof(IconList)) { }

		/// <summary>
		/// Returning true lets property grids expand an IconList's properties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}
	}

	/// <summary>
	/// Streams a list off icons to and from a serialized state.
	/// </summary>
	[Serializable]
	public class IconListStreamer : ISerializable {
		private IconList iconList;
		private ArrayList icons;

		internal IconListStreamer(IconList iconList) {
			this.iconList = iconList;
		}

		internal IList Icons {
			get { return icons; }
		}

		/// <summary>
		/// Only the first entry is checked, and its name is compared to "Data" without regard to
		/// case; if there is no match, icons stays null and the IconStream setter adds nothing.
		/// </summary>
		protected IconListStreamer(SerializationInfo info, StreamingContext context)  {
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
			if ((infoEnumerator != null) && infoEnumerator.MoveNext() && 
				(String.Compare(infoEnumerator.Name, "Data", true, System.Globalization.CultureInfo.InvariantCulture) == 0)) {
				byte[] bytes = (byte[])infoEnumerator.Value;
				if (bytes != null) {
					using (MemoryStream ms = new MemoryStream(bytes)) {
						using (BinaryReader reader = new BinaryReader(ms)) {
							Read(reader);
						}
					}
				}
			}
		}

		/// <summary>
		/// Example: icons of 1000 and 2000 bytes take 8+1000+8+2000+8 = 3024 bytes. Reading stops
		/// at the zero marker or at the end of the stream.
		/// </summary>
		private void Read(BinaryReader reader) {
			icons = new ArrayList();
			while (reader.BaseStream.Position != reader.BaseStream.Length) {
				long length = reader.ReadInt64();
				if (length == 0) {
					//end marker
					return;
				}
				using (MemoryStream ms = new MemoryStream()) {
					Gardatra.IO.StreamUtility.CopyLength(ms, reader.BaseStream, length);
					// Rewinds so the Icon constructor reads from the first copied byte.
					ms.Position = 0;
					icons.Add(new Icon(ms));
				}
			}
		}

		/// <summary>
		/// The length goes through the writer and the icon bytes are copied straight into the same
		/// stream. Writing the length as a long matches ReadInt64 in Read.
		/// </summary>
		private void Write(Stream stream) {
			using (BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8)) {
				foreach (Icon icon in icons) {
					MemoryStream mem = new MemoryStream();
					try {
						icon.Save(mem);
						writer.Write(mem.Length);
						mem.Position = 0;
						Gardatra.IO.StreamUtility.Copy(stream, mem);
					} finally {
						if (mem != null) {
							((IDisposable)mem).Dispose();
						}
					}
				}
				writer.Write((long)0);
				writer.Flush();
			}
		}

		/// <summary>
		/// When the streamer wraps a list, it copies that list's current icons before writing.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			if (iconList != null) {
				icons = new ArrayList();
				foreach (Icon icon in iconList.Icons) {
					icons.Add(icon);
				}
			}
			using (MemoryStream stream = new MemoryStream()) {
				try {
					Write(stream);
					// MemoryStream.ToArray still works after the writer's disposal has closed the
					// stream.
					byte[] bytes = stream.ToArray();
					info.AddValue("Data", bytes);
				} finally {
					if (stream != null) {
						((IDisposable)stream).Dispose();
					}
				}
			}
		}
	}
}
