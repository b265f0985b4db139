/*
 * Holds a natively decoded GDI+ image handle and serves its size, metadata and thumbnails through
 * the ImageStorage base. FromFile and FromStream decode either through ImageStream, an in-memory
 * IStream over the source bytes, or, under Mono, from a file path. They then hand the handle and
 * source stream to the constructor, which sets the bounds. LoadPropertyItems copies all property
 * items out of GDI+ and converts them with the byte order that GetExifByteOrder finds.
 * GetThumbnail tries the EXIF thumbnail when asked, then one embedded in Photoshop resource
 * blocks, then has GDI+ scale the image, and can finally undo the orientation; the handle is freed
 * on disposal.
 */
namespace Gardatra.Drawing {
  using System;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Runtime.InteropServices;
  using Gardatra.Drawing.Interop;
  using Gardatra.Drawing.Metadata;
  using Gardatra.Drawing.Metadata.Interop;

  public class GdiPlusImageStorage : ImageStorage {
    /// <summary>
    /// Presents a byte array to GDI+ as a COM stream: reads and seeks move one position over the
    /// whole array, while writes, size changes, commits and locks do nothing.
    /// </summary>
    private class ImageStream : NativeMethods.IStream {
      private const int STG_E_INVALIDPOINTER = unchecked((int)0x80030009L);
      private const int S_FALSE = 1;

      private byte[] streamData;
      private long position;

      #pragma warning disable 169
      /// <summary>
      /// Mirrors the layout of the COM STATSTG structure so Stat can write it straight into caller
      /// memory; only cbSize is ever filled in.
      /// </summary>
      public struct STATSTG {
        public IntPtr pwcsName;
        public int type;
        [MarshalAs(UnmanagedType.I8)]
        public long cbSize;
        [MarshalAs(UnmanagedType.I8)]
        public long mtime;
        [MarshalAs(UnmanagedType.I8)]
        public long ctime;
        [MarshalAs(UnmanagedType.I8)]
        public long atime;         
        [MarshalAs(UnmanagedType.I4)]
        public int grfMode;          
        [MarshalAs(UnmanagedType.I4)]
        public int grfLocksSupported;
        public int clsid_data1;
        [MarshalAs(UnmanagedType.I2)]
        public short clsid_data2;
        [MarshalAs(UnmanagedType.I2)]
        public short clsid_data3;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b0;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b1;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b2;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b3;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b4;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b5;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b6;
        [MarshalAs(UnmanagedType.U1)]
        public byte clsid_b7;
        [MarshalAs(UnmanagedType.I4)]
        public int grfStateBits;
        [MarshalAs(UnmanagedType.I4)]
        public int reserved;
      }
      #pragma warning restore 169

      public ImageStream(byte[] streamData) {
        this.streamData = streamData;
        position = 0;
      }

      /// <summary>
      /// Copies the whole stream into memory from its start, so the stream must report Length and
      /// allow seeking; a stream that ends early leaves the rest of the array zero.
      /// </summary>
      public ImageStream(Stream stream) {
        streamData = new byte[stream.Length];
        stream.Position = 0;
        int total = 0, read;
        while (total < streamData.Length &&
          (read = stream.Read(streamData, total, streamData.Length - total)) > 0) {
          total += read;
        }
        position = 0;
      }

      public int Read(IntPtr buf, int len) {
        if (buf == IntPtr.Zero) {
          throw new COMException(String.Empty, STG_E_INVALIDPOINTER);
        }

        // Requests past the end are clamped: at position 90 of 100 bytes, a request for 20 copies
        // 10 and returns 10. At the end the result is 0.
        if (position + len > streamData.Length) {
          len = (int)(streamData.Length - position);
        }

        if (len <= 0) {
          return 0;
        }
        
        try {
          System.Runtime.InteropServices.Marshal.Copy(streamData, (int)position, buf, len);
          position += len;
        }
        catch {
          throw new COMException(String.Empty, S_FALSE);
        }
        
        return len;
      }

      public int Write(IntPtr buf, int len) {
        // Nothing is stored, and zero bytes are reported written.
        return 0;
      }

      public long Seek(long dlibMove, int dwOrigin) {
        // The new position must stay between 0 and the array length inclusive; otherwise, and for
        // an unknown origin, a COMException is thrown and the position is kept. From the end of
        // 100 bytes, -10 gives 90 and +1 is refused.
        switch (dwOrigin) {
          case 0: // STREAM_SEEK_SET
            if (dlibMove > streamData.Length || dlibMove < 0) {
              throw new COMException(String.Empty, S_FALSE);
            }

            position = dlibMove;
            break;
          case 1: // STREAM_SEEK_CUR
            if (dlibMove + position > streamData.Length || dlibMove + position < 0) {
              throw new COMException(String.Empty, S_FALSE);
            }

            position += dlibMove;
            break;
          case 2: // STREAM_SEEK_END
            if (dlibMove > 0 || dlibMove < -streamData.Length) {
              throw new COMException(String.Empty, S_FALSE);
            }

            position = streamData.Length + dlibMove;
            break;
          default:
            throw new COMException(String.Empty, S_FALSE);
        }
          
        return position;
      }

      public void SetSize(long libNewSize) {
      }

      public long CopyTo(NativeMethods.IStream pstm, long cb, long[] pcbRead) {
        // Copies cb bytes from the current position into an unmanaged buffer, hands them to the
        // target stream's Write and reports cb as read. The return value is the count the target
        // accepted, and the buffer is freed in finally whatever happens.
        int len = (int)cb;
        int written;
        IntPtr buf = IntPtr.Zero;
        
        try {
          buf = Marshal.AllocHGlobal(len);
          Marshal.Copy(streamData, (int)position, buf, len);
          written = pstm.Write(buf, len);

          if (pcbRead != null && pcbRead.Length > 0) {
            pcbRead[0] = len;
          }
        }
        catch {
          throw new COMException(String.Empty, S_FALSE);
        }
        finally {
          if (buf != IntPtr.Zero) {
            Marshal.FreeHGlobal(buf);
          }
        }

        return written;
      }

      public void Commit(int grfCommitFlags) {
      }

      public void Revert() {
      }

      public void LockRegion(long libOffset, long cb, int dwLockType) {
      }

      public void UnlockRegion(long libOffset, long cb, int dwLockType) {
      }

      public unsafe void Stat(IntPtr pstatstg, int grfStatFlag) {
        try {
          STATSTG stat = new STATSTG();
          // Only the size is set, and every other STATSTG field stays zero; the caller's pointer
          // must address a STATSTG-sized block.
          stat.cbSize = streamData.Length;
          
          *(STATSTG*)(void*)pstatstg = stat;
        }
        catch {
          throw new COMException(String.Empty, S_FALSE);
        }
      }

      public NativeMethods.IStream Clone() {
        // The clone shares the same byte array but starts again at position 0.
        return new ImageStream(streamData);
      }
    }

    /// <summary>
    /// Native GDI+ image handle owned by this instance; it becomes IntPtr.Zero once disposed.
    /// </summary>
    private IntPtr gdiImage;

    internal static ImageStorage FromFile(String fileName, ImageFormat imageFormat) {
      // The FileStream is opened in both branches, even when GDI+ loads by path, because it is
      // handed to the storage as its Stream with disposable true.
      FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
      IntPtr gdiImage;
      int status;

      // Under Mono, GDI+ opens the file by name itself; elsewhere the file is first read fully
      // into an ImageStream.
      if (loadFromFile) {
        status = NativeMethods.GdipLoadImageFromFile(fileName, out gdiImage);
      }
      else {
      status = NativeMethods.GdipLoadImageFromStream(
        new ImageStream(fileStream), out gdiImage);
      }

      // Any GDI+ status other than Ok becomes an InvalidOperationException, and no image handle is
      // kept.
      if (status != NativeMethods.Ok) {
        throw new InvalidOperationException();
      }

      return new GdiPlusImageStorage(fileName, fileStream, imageFormat, gdiImage, true);
    }

    internal static ImageStorage FromStream(Stream stream, ImageFormat imageFormat, bool disposable) {
      IntPtr gdiImage;
      int status;

      if (loadFromFile) {
        status = LoadFromTemporaryFile(stream, out gdiImage);
      }
      else {
      status = NativeMethods.GdipLoadImageFromStream(
        new ImageStream(stream), out gdiImage);
      }

      if (status != NativeMethods.Ok) {
        throw new InvalidOperationException();
      }

      // Unlike FromFile, the caller decides disposable here, and the storage gets no file name.
      return new GdiPlusImageStorage(null, stream, imageFormat, gdiImage, disposable);
    }

    /// <summary>
    /// Mono cannot hand a managed IStream to libgdiplus, so there images are loaded from a file.
    /// </summary>
    private static readonly bool loadFromFile = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Under Mono the stream's bytes reach libgdiplus through a temporary file.
    /// </summary>
    private static int LoadFromTemporaryFile(Stream stream, out IntPtr gdiImage) {
      // The bytes are copied from position 0 in 64 KiB chunks, and the using block closes the file
      // before GDI+ opens it by name.
      string tempFile = Path.GetTempFileName();

      try {
        using (FileStream file = new FileStream(tempFile, FileMode.Create, FileAccess.Write)) {
          byte[] buffer = new byte[65536];
          int read;

          stream.Position = 0;
          while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) {
            file.Write(buffer, 0, read);
          }
        }

        return NativeMethods.GdipLoadImageFromFile(tempFile, out gdiImage);
      }
      finally {
        try {
          // Deletion runs whether or not the load succeeded; an IOException here is ignored,
          // leaving the file behind, so the load status still reaches the caller.
          File.Delete(tempFile);
        }
        catch (IOException) {
        }
      }
    }

    internal GdiPlusImageStorage(String fileName, Stream stream,
      ImageFormat imageFormat, IntPtr gdiImage, bool disposable) : base(
      fileName, stream, imageFormat, disposable) {

      this.gdiImage = gdiImage;

      int width, height;

      // Width and height come from the native image, and the bounds are set at origin 0,0 with
      // that pixel size.
      NativeMethods.GdipGetImageWidth(gdiImage, out width);

      NativeMethods.GdipGetImageHeight(gdiImage, out height);

      SetBounds(new Rectangle(0, 0, width, height));
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The field is cleared before the native call, so a second Dispose finds IntPtr.Zero and
        // frees nothing. The handle is released only on the disposing path.
        IntPtr temp = gdiImage;
        gdiImage = IntPtr.Zero;

        if (temp != IntPtr.Zero) {
          NativeMethods.GdipDisposeImage(temp);
        }
      }

      base.Dispose(disposing);
    }

    internal override void LoadPropertyItems(out PropertyItem[] items, out Type tagType) {
      tagType = typeof(IfdPropertyTag);

      int total;
      int size;
      int status;
        
      // GDI+ needs three calls: first the count, then the byte size of all items together, then a
      // single copy of every item into one block of that size.
      status = NativeMethods.GdipGetPropertyCount(new HandleRef(this, gdiImage),
        out total);

      if (status != NativeMethods.Ok) {
        throw new InvalidOperationException();
      }
        
      status = NativeMethods.GdipGetPropertySize(new HandleRef(this, gdiImage),
        out size, ref total);

      if (status != NativeMethods.Ok) {
        throw new InvalidOperationException();
      }

      // No properties means an empty array and no unmanaged allocation.
      if (total == 0 || size == 0) {
        items = new PropertyItem[0];
        return;
      }

      IntPtr memory = Marshal.AllocHGlobal(size);

      try {
        status = NativeMethods.GdipGetAllPropertyItems(new HandleRef(this, gdiImage),
          size, total, memory);

        if (status != NativeMethods.Ok) {
          throw new InvalidOperationException();
        }

        // The items are converted with the EXIF byte order while the block is still allocated, and
        // finally frees it whether or not the conversion succeeds.
        items = IfdPropertyItem.ConvertFromMemory(memory, total, GetExifByteOrder());
      }
      finally { 
        Marshal.FreeHGlobal(memory);
      }
    }

    /// <summary>
    /// libgdiplus hands a JPEG's EXIF values in the file's byte order, where GDI+ gives them
    /// little-endian: under Mono the order is read from the EXIF header ("Exif\0\0", "II" or "MM")
    /// in the APPn segments after the start of image.
    /// </summary>
    private Gardatra.Binary.ByteOrder GetExifByteOrder() {
      // The first four bytes read hold the marker and the segment length. For APP1, the next eight
      // should be "Exif", two zero bytes and the byte-order mark, which ends at index 11.
      byte[] data = new byte[12];

      if (loadFromFile && ImageFormat == ImageFormat.Jpeg) {
        // Position 2 skips the start-of-image marker. Each segment length is big-endian and counts
        // its own two bytes: a length of 16 read at position 2 leaves the stream at 6, so the next
        // marker sits at 6 + 16 - 2 = 20. The walk stops at the first marker outside FFE0 to FFEF.
        Stream.Position = 2;

        while (Stream.Read(data, 0, 4) == 4 && data[0] == 0xFF && data[1] >= 0xE0 && data[1] <= 0xEF) {
          long next = Stream.Position + Gardatra.Binary.BinaryUtility.ReadUInt16(data, 2, Gardatra.Binary.ByteOrder.BigEndian) - 2;

          if (data[1] == 0xE1 && Stream.Read(data, 4, 8) == 8 && Gardatra.Binary.BinaryUtility.ReadString(data, 4, 4) == "Exif") {
            // The byte-order mark is at data[10]; "MM" means big-endian, and anything else means
            // little-endian.
            return data[10] == 'M' ? Gardatra.Binary.ByteOrder.BigEndian : Gardatra.Binary.ByteOrder.LittleEndian;
          }

          Stream.Position = next;
        }
      }

      // Off Mono, for other formats, or when no EXIF segment is found, little-endian is assumed.
      return Gardatra.Binary.ByteOrder.LittleEndian;
    }

    public override System.Drawing.Image GetThumbnail(int preferredWidth, int preferredHeight,
      bool autoRotate, bool forceUseExifThumbnail) {
      Image image = null;
      // When the EXIF thumbnail is forced, GetExifThumbnail replaces this orientation with its
      // own.
      ImageRotation imageRotation = ImageRotation.FromProperty(
        ExifProperties[IfdPropertyTag.Orientation]);

      if (forceUseExifThumbnail) {
        image = GetExifThumbnail(out imageRotation);
      }

      int width, height;

      // Fits the image into the preferred box, keeping its aspect ratio and never enlarging it. A
      // 3000x4000 image into 160x160 has ia 0.75 <= 1, giving height 160 and width 120. A
      // 4000x3000 image has ia 1.33, giving width 160 and height (int)(160 / 1.33) = 120, and a
      // 100x80 image stays as it is. A zero preferred side or a found EXIF thumbnail leaves 0 by
      // 0.
      if (image == null && preferredWidth != 0 && preferredHeight != 0) {
        double iw = (double)preferredWidth / preferredHeight;
        double ia = (double)Width / Height;

        if (ia <= iw && Height > preferredHeight) {
          height = preferredHeight;
          width = (int)(height * ia);
        }
        else if (Width > preferredWidth) {
          width = preferredWidth;
          height = (int)(width / ia);
        }
        else {
          width = Width;
          height = Height;
        }
      }
      else {
        width = 0;
        height = 0;
      }

      // A Photoshop thumbnail is tried only while no image exists and the property is present;
      // with 0 by 0, any embedded thumbnail is large enough.
      if (image == null && ExifProperties.Contains(IfdPropertyTag.PhotoshopResourceBlocks)) {
        image = LoadPhotoshopThumbnail(width, height);
      }

      if (image == null) {
        IntPtr gdiImage;
        int status;
      
        // GDI+ scales into a new native image of the computed size, which is disposed in finally
        // after its pixels are copied out.
        status = NativeMethods.GdipGetImageThumbnail(this.gdiImage, width, height,
          out gdiImage, null, IntPtr.Zero);

        if (status != NativeMethods.Ok) {
          throw new InvalidOperationException();
        }

        try {
          NativeMethods.GdiPlusRECT rect = new NativeMethods.GdiPlusRECT();
          status = NativeMethods.GdipGetImageWidth(gdiImage, out rect.Width);

          if (status != NativeMethods.Ok) {
            throw new InvalidOperationException();
          }

          status = NativeMethods.GdipGetImageHeight(gdiImage, out rect.Height);

          if (status != NativeMethods.Ok) {
            throw new InvalidOperationException();
          }

          PixelFormat pixelFormat;
          status = NativeMethods.GdipGetImagePixelFormat(gdiImage, out pixelFormat);

          if (status != NativeMethods.Ok) {
            throw new InvalidOperationException();
          }

          BitmapData bitmapData = new BitmapData();
          // The whole thumbnail is locked read-only in its own pixel format. The Bitmap over Scan0
          // only borrows that memory, so it is copied into an independent Bitmap before the bits
          // are unlocked and the native image is freed.
          status = NativeMethods.GdipBitmapLockBits(gdiImage, ref rect,
            ImageLockMode.ReadOnly, pixelFormat, bitmapData);

          if (status != NativeMethods.Ok) {
            throw new InvalidOperationException();
          }

          using (Bitmap bitmap = new Bitmap(bitmapData.Width, bitmapData.Height,
            bitmapData.Stride, bitmapData.PixelFormat, bitmapData.Scan0)) {
            image = new System.Drawing.Bitmap(bitmap);
          }

          NativeMethods.GdipBitmapUnlockBits(gdiImage, bitmapData);
        }
        finally {
          NativeMethods.GdipDisposeImage(gdiImage);
        }
      }

      if (autoRotate) {
        // With autoRotate, the thumbnail from any of the three sources is turned by the opposite
        // of the orientation in effect, which is the EXIF thumbnail's own when that was forced.
        imageRotation.Opposite.ApplyTo(image);
      }

      return image;
    }

    private Image LoadPhotoshopThumbnail(int preferredWidth, int preferredHeight) {
      ExifProperty property = ExifProperties[IfdPropertyTag.PhotoshopResourceBlocks];

      if (property == null) {
        return null;
      }

      byte[] data = property.Value as byte[];

      if (data == null) {
        return null;
      }

      // Walks the resource blocks one by one; a wrong signature, an out-of-range size, or any
      // exception while reading ends the search with null.
      int offset = 0;

      try {
        do {
          // Signature
          string signature = Gardatra.Binary.BinaryUtility.ReadString(data, offset, 4);

          if (signature != "8BIM") {
            return null;
          }

          // Resource Id
          int resourceId = Gardatra.Binary.BinaryUtility.ReadInt16(data, offset + 4, Gardatra.Binary.ByteOrder.BigEndian);

          // Pascal string name length
          int nameLength = data[offset + 6];

          // The Pascal name is padded to an even length that includes its length byte: a length of
          // 0 takes 2 bytes, and a length of 3 takes 4.
          int offset2 = nameLength + 1;

          if (nameLength % 2 == 0) {
            offset2++;
          }

          // Size of resource data
          int size = Gardatra.Binary.BinaryUtility.ReadInt32(data, offset + 6 + offset2, Gardatra.Binary.ByteOrder.BigEndian);

          // offset2 now points at the resource data: with offset 0 and an empty name, the size is
          // read at 8 and the data starts at 12.
          offset2 += offset + 10;

          if (size < 0 || size > data.Length - offset2) {
            return null;
          }

          if (resourceId == 1033 || resourceId == 1036) { // PhotoshopThumbnail
            // Width of thumbnail
            int width = Gardatra.Binary.BinaryUtility.ReadInt32(data, offset2 + 4, Gardatra.Binary.ByteOrder.BigEndian);

            // Height of thumbnail
            int height = Gardatra.Binary.BinaryUtility.ReadInt32(data, offset2 + 8, Gardatra.Binary.ByteOrder.BigEndian);

            // Length of compressed thumbnail data
            int length = Gardatra.Binary.BinaryUtility.ReadInt32(data, offset2 + 20, Gardatra.Binary.ByteOrder.BigEndian);

            // A thumbnail is used only if it is at least as large as requested in one dimension,
            // and its compressed bytes, starting 28 bytes into the resource, must lie inside the
            // array.
            if ((width >= preferredWidth || height >= preferredHeight) &&
              length >= 0 && length <= data.Length - (offset2 + 28)) {
              // A thumbnail that fails to decode is skipped, and the walk continues with the next
              // block.
              try {
                // Load thumbnail
                byte[] imageData = Gardatra.Binary.BinaryUtility.ReadByteArray(data, offset2 + 28, length);

                // The decoded image is copied into a new Bitmap before the MemoryStream is
                // disposed, so the result does not depend on it.
                using (MemoryStream stream = new MemoryStream(imageData)) {
                  using (Image image = Image.FromStream(stream)) {
                    // Check if RGB major color order is used
                    if (resourceId == 1033) {
                      // Swap R and B
                      Image clone = new Bitmap(image.Width, image.Height);

                      using (Graphics g = Graphics.FromImage(clone)) {
                        using (ImageAttributes attributes = new ImageAttributes()) {
                          // The rows act on row vectors: the first row sends source red to the
                          // blue output and the third sends blue to red, leaving green and alpha
                          // unchanged.
                          ColorMatrix cm = new ColorMatrix(new float[][] { new float[] {0, 0, 1, 0, 0},
                            new float[] {0, 1, 0, 0, 0}, new float[] {1, 0, 0, 0, 0},
                            new float[] {0, 0, 0, 1, 0}, new float[] {0, 0, 0, 0, 1} });

                          attributes.SetColorMatrix(cm);
                          g.DrawImage(image, new Rectangle(Point.Empty, image.Size), 0, 0,
                            image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                        }
                      }

                      return clone;
                    }

                    return new Bitmap(image);
                  }
                }
              }
              catch {
              }
            }
          }

          int resourceLength;

          // Resource data is padded to an even length, so a size of 5 advances 6 bytes.
          if (size % 2 == 0) {
            resourceLength = size;
          }
          else {
            resourceLength = size + 1;
          }

          offset = offset2 + resourceLength;
        }
        while (offset < data.Length);
      }
      catch {
      }

      return null;
    }
  }
}
