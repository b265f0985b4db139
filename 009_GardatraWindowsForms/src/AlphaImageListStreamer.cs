using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using Gardatra.IO;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Represents a stream of .NET images stored along with the image list
	/// </summary>
	[Serializable]
	public class AlphaImageListStreamer : ISerializable, IDisposable {
		AlphaImageList imageList;
		ArrayList images;
		Stream stream;
		ArrayList streamViews;
		
		/// <summary>
		/// Created by the image list when saving. GetObjectData takes the images from that list.
		/// </summary>
		internal AlphaImageListStreamer(AlphaImageList imageList) {
			this.imageList = imageList;
		}

		// Deserialization constructor
		protected AlphaImageListStreamer(SerializationInfo info, StreamingContext context) {
			SerializationInfoEnumerator e = info.GetEnumerator();
			if (e != null) {
				// Only the first entry is read, and only if its name is "Data" in any letter case.
				// Otherwise images stays null.
				if (e.MoveNext() && String.Compare(e.Name, "Data", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
					byte[] buf = (byte[])e.Value;
					if (buf != null) {
						// The stream stays open because images decoded from it still read from it.
						// Dispose closes it.
						stream = new MemoryStream(buf);
						Read();
					}
				}
			}			
		}

		/// <summary>
		/// Closes the stream of serialized images
		/// </summary>
		public void Dispose() {
			if (stream != null)
				stream.Close();
			if (streamViews != null) {
				foreach (StreamView streamView in streamViews)
					streamView.Close();
				streamViews.Clear();
			}
		}
		
		internal IList Images { get { return images; } }

		void Read() {
			images = new ArrayList();
			streamViews = new ArrayList();

			BinaryReader reader = new BinaryReader(stream);
			while (stream.Position != stream.Length) {
				// Each image is an 8-byte Int64 length followed by that many bytes, and a zero
				// length ends the list. Images of 100 and 250 bytes take 8+100+8+250+8 = 374
				// bytes.
				long length = reader.ReadInt64();
				long current = stream.Position;
				// sentinel value (length = 0) guards when the next 
				// read operation may result in an EOF exception

				if (length == 0)
					return;  

				StreamView streamView = new StreamView(stream, stream.Position, length);
				images.Add(Image.FromStream(streamView));
				streamViews.Add(streamView);
				// Decoding can leave the position anywhere inside the view. Jumping to
				// current+length lands on the next length prefix.
				stream.Position = current+length;
			}
		}

		void Write(Stream outputStream) {
			BinaryWriter writer = new BinaryWriter(outputStream, System.Text.Encoding.UTF8);
			foreach (Image image in images) {
				MemoryStream memoryStream = new MemoryStream();
				try {
					ImageFormat imageFormat = image.RawFormat;
					// icons and MemoryBmp cannot store themselves by the Save() method
					// so we'll have to save them as PNGs
					if (imageFormat.Guid == ImageFormat.Icon.Guid || imageFormat.Guid == ImageFormat.MemoryBmp.Guid)
						image.Save(memoryStream, ImageFormat.Png); // convert to PNG and copy directly to the memory stream
					else // other formats (PNG, JPEG, TIFF, GIF, BMP, Metafile) handle streaming themselves
						image.Save(memoryStream, imageFormat);
					// MemoryStream.Length is a long, so 8 bytes are written, which is what
					// ReadInt64 expects.
					writer.Write(memoryStream.Length); // lenght of image buffer
					// Flushed before writing to outputStream directly, so the length bytes come
					// before the image bytes.
					writer.Flush();
					memoryStream.Position = 0;
					Gardatra.IO.StreamUtility.Copy(outputStream, memoryStream); // image buffer
				}
				finally {
					if (memoryStream != null)
						memoryStream.Dispose();
				}
			}
			// denote the EOF image
			writer.Write(0L); 
			writer.Flush();
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			if (imageList != null) {
				// A fresh snapshot of the list is taken on each serialization.
				images = new ArrayList();
				foreach (Image img in imageList.Images)
					images.Add(img);
			}
		
			MemoryStream ms = new MemoryStream();
			try {
				Write(ms);
				byte[] buf = ms.ToArray();
				info.AddValue("Data", buf);
			}
			finally {
				if (ms != null)
					ms.Dispose();
			}
		}
		
		internal AlphaImageList ImageList {
			get { return imageList; }
			set { imageList = value; }
		}
	}
}
