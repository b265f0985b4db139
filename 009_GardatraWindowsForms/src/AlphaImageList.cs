using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using Gardatra.Resources;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Represents a list of oversized images.
	/// <remarks>
	/// <para>
	/// This control provides a .NET analogue for the native image list control (ImageList_Create).
	/// You can set up the image list either during design-time (using Gardatra's ImageList designer)
	/// or at runtime. The <see cref="Count"/> property keeps the number of
	/// images in the list.
	/// </para>
	/// <b>
	/// Controls with <see cref="ImageList"/> properties need this (converted) image list to support 32-bit alpha channels.
	/// </b>
	/// </remarks>
	/// </summary>
	[DefaultProperty("Images")]
	[Designer("Gardatra.Windows.Forms.Design.AlphaImageListDesigner, Gardatra.Windows.Forms.Design")]
	[TypeConverter(typeof(AlphaImageListConverter))]
	[ToolboxItemFilter("System.Windows.Forms")]
	public class AlphaImageList : Component {
		ImageCollection images;
		AlphaImageListStreamer streamer;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public AlphaImageList() {
		}

		/// <summary>
		/// Creates a new instance of the <see cref="AlphaImageList"/> class,
		/// adding it to the specified container.
		/// </summary>
		/// <param name="container">The <see cref="IContainer"/> to which to add the image list</param>
		public AlphaImageList(IContainer container) : this() {
			// Required for Windows.Forms Imagelist support
			if (container != null)
				container.Add(this);
		}
		#endregion
		
		#region Dispose
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The list owns its images and disposes them. The streamer is disposed afterwards,
				// closing the streams those images were decoded from.
				if (images != null) {
					foreach (Image image in images) {
						if (image != null)
							image.Dispose();
					}
					images.Clear();
				}
				if (streamer != null)
					streamer.Dispose();
			}
			base.Dispose (disposing);
		}
		#endregion
		
		#region Properties
		
		[DefaultValue(null)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageCollection Images {
			get {
				// Created on first access, so the getter never returns null.
				if (images == null)
					images = new ImageCollection();
				return images;
			}
		}
		
        /// <summary>
        /// Returns the underlying image stream contained in the image list
        /// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public AlphaImageListStreamer ImageStream {
			get {
				// An empty list gives no stream, which matches DefaultValue(null), so nothing is
				// persisted for it.
				if (Images.Empty)
					return null;
				if (streamer == null)
					streamer = new AlphaImageListStreamer(this);
				return streamer;
			}
			set {
				// Assigning null does nothing. Assigning the current streamer again would
				// otherwise dispose its own images.
				if (value != null && value != streamer) {
					// get rid off the previous images
					foreach (Image image in Images)
						image.Dispose();
					Images.Clear();
								
					// Closes the views behind the images disposed above.
					if (streamer != null)
						streamer.Dispose();
					streamer = value;
					// Lets later serialization read this list's current images.
					streamer.ImageList = this;
					// populate the image collection
					IList images = streamer.Images;
					// Null when the serialized data had no "Data" entry. The list then stays
					// empty.
					if (images != null) {
						foreach (Image image in images)
							Images.Add(image);
					}
                }
			}
		}
		#endregion
		
		#region Draw
        /// <summary>
        /// Draws an image
        /// </summary>
		public void Draw(Graphics g, Point pt, int index) {
			// An out-of-range index throws from the collection's indexer.
			g.DrawImage(Images[index], pt);
		}
		
        /// <summary>
        /// Draws an image in a rectangle
        /// </summary>
		public void Draw(Graphics g, Rectangle rect, int index) {
			// The image is scaled to fill the rectangle.
			g.DrawImage(Images[index], rect);
		}
		
		#endregion
		
		#region Image Collection class
        /// <summary>
        /// Represents a collection of images
        /// </summary>
		[Editor("System.Windows.Forms.Design.ImageCollectionEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public class ImageCollection : CollectionBase {
			internal ImageCollection() {
			}
			
			public void Add(Image image) {
				// Adds through InnerList skip OnValidate. Only adds through the IList interface,
				// such as those from the collection editor, are type-checked.
				InnerList.Add(image);
			}

			public void Insert(int index, Image image) {
				InnerList.Insert(index, image);
			}

			public void AddRange(Image[] images) {
				for (int i=0; i < images.Length; i++)
					this.InnerList.Add(images[i]);
			}

			public void Remove(Image image) {
				InnerList.Remove(image);
			}

			public bool Contains(Image image) {
				return InnerList.Contains(image);
			}

			public int IndexOf(Image image) {
				return InnerList.IndexOf(image);
			}

			public void CopyTo(Image[] array, int index) {
				InnerList.CopyTo(array, index);
			}

			public Image this[int index] {
				get {return (Image)InnerList[index];}
				set {InnerList[index] = value;}
			}
			
			public bool Empty {
				get { return this.Count == 0; }
			}
			
			protected override void OnValidate(object value) {
				// `is` is false for null, so null is rejected too.
				if (!(value is Image))
					throw new ArgumentException(Messages.Message[ResErrors.InvalidValueType], "value"); 
				base.OnValidate(value);
			}
		}
		#endregion
	}
}
