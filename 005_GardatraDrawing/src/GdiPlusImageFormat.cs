/*
 * Exposes the GDI+ image decoders installed on the machine as ImageFormat entries and uses them to
 * detect, load and save images. LoadFormats walks ImageCodecInfo.GetImageDecoders, keeps the five
 * MIME types it knows and builds one instance per decoder, keyed by format id. Each constructor
 * then asks the decoder list again, by MIME type, for its signature patterns, masks and file
 * extensions. FromFile tries the file extension first and only falls back to FromStream, which
 * matches the stream's leading bytes against the signatures of every registered GDI+ format. Load
 * and Save go through System.Drawing, and Save selects the encoder by the decoder's Guid.
 */
namespace Gardatra.Drawing {
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Drawing.Imaging;
  using System.Globalization;
  using System.IO;
  using System.Security.Permissions;
  using Gardatra.Collections;

  public class GdiPlusImageFormat : ImageFormat {
    /// <summary>
    /// Format ids double as the Hashtable keys in LoadFormats; the default branch there also yields
    /// 0, but such decoders are skipped before the key is used.
    /// </summary>
    internal const int JpegFormatId = 0;
    internal const int TiffFormatId = 1;
    internal const int BitmapFormatId = 2;
    internal const int GifFormatId = 3;
    internal const int PngFormatId = 4;

    private Guid guid;
    private String mimeType;
    private String defaultExtension;
    private ReadOnlyStringCollection supportedExtensions;
    /// <summary>
    /// Parallel to signatureMasks: pattern i is checked with mask i. Both stay null when no
    /// installed decoder has this MIME type.
    /// </summary>
    private byte[][] signaturePatterns;
    private byte[][] signatureMasks;
    private int formatId;

    internal GdiPlusImageFormat(int formatId, String mimeType, String extension,
      Guid guid, String description) : base(description) {
      
      this.formatId = formatId;
      this.mimeType = mimeType;
      this.guid = guid;

      signaturePatterns = GetSignaturePatterns(mimeType);
      signatureMasks = GetSignatureMasks(mimeType);
      supportedExtensions = GetSupportedExtensions(mimeType);

      // A null or empty extension falls back to the first one the decoder lists, so a decoder for
      // mimeType that lists at least one extension must be installed.
      if (extension == null || extension.Length == 0) {
        defaultExtension = supportedExtensions[0];
      }
      else {
        defaultExtension = extension;
      }
    }

    public override bool ReadOnly {
      get {
        return false;
      }
    }

    public override ImageFormatType FormatType {
      get {
        return ImageFormatType.GdiPlus;
      }
    }

    public override string DefaultExtension {
      get {
        return defaultExtension;
      }
    }

    public override ReadOnlyStringCollection SupportedExtensions {
      get {
        return supportedExtensions;
      }
    }

    public override int FormatId {
      get {
        return formatId;
      }
    }

    [ CLSCompliant(false) ]
    public virtual byte[][] SignaturePatterns {
      get {
        return signaturePatterns;
      }
    }

    [ CLSCompliant(false) ]
    public virtual byte[][] SignatureMasks {
      get {
        return signatureMasks;
      }
    }

    public virtual String MimeType {
      get {
        return mimeType;
      }
    }

    public virtual Guid Guid {
      get {
        return guid;
      }
    }

    public static ImageFormat FromFile(String fileName) {
      // The extension lookup needs no file access; only an extension that no format claims leads
      // to opening and sniffing the file.
      ImageFormat imageFormat = ImageFormat.FromExtension(Path.GetExtension(fileName));

      if (imageFormat != ImageFormat.Unknown) {
        return imageFormat;
      }

      // Any failure while opening or reading, such as a missing or locked file, yields Unknown
      // instead of an exception.
      try {
        using (Stream fileStream = File.OpenRead(fileName)) {
          return FromStream(fileStream);
        }
      }
      catch {
        return ImageFormat.Unknown;
      }
    }

    public static ImageFormat FromStream(Stream stream) {
      // Non-GDI+ formats are skipped. The first format whose pattern matches wins, so when two
      // formats match, the enumeration order of ImageFormats.Values decides.
      foreach (ImageFormat imageFormat in ImageFormat.ImageFormats.Values) {
        // An exception while probing one format, such as a null signature array, is swallowed and
        // abandons that format's remaining patterns; the loop then goes on with the next format.
        try {
          GdiPlusImageFormat gdiPlusImageFormat = imageFormat as GdiPlusImageFormat;

          if (gdiPlusImageFormat != null) {
            for (int i = 0; i < gdiPlusImageFormat.SignaturePatterns.Length; i++) {
              byte[] sp = gdiPlusImageFormat.SignaturePatterns[i];
              byte[] sm = gdiPlusImageFormat.SignatureMasks[i];
              byte[] buffer = new byte[sp.Length];
              
              // Every probe reads from the start, so the stream must be seekable. Reads repeat
              // until the pattern's length is read; a shorter stream leaves the tail zero.
              stream.Position = 0;
              int total = 0, read;
              while (total < sp.Length && (read = stream.Read(buffer, total, sp.Length - total)) > 0) {
                total += read;
              }
              // The bytes read are combined with the pattern's mask by MaskBuffer and only then
              // compared with the pattern itself.
              buffer = Gardatra.Binary.BinaryUtility.MaskBuffer(buffer, sm);

              if (Gardatra.Binary.BinaryUtility.BufferEquals(sp, buffer)) {
                return imageFormat;
              }
            }
          }
        }
        catch {
        }
        finally {
          // Runs after every format, matched or not, so the stream is left at position 0 for the
          // caller's next read.
          stream.Position = 0;
        }
      }

      return ImageFormat.Unknown;
    }

    public override System.Drawing.Image Load(String fileName, bool forceUnlock) {
      // With forceUnlock the image is copied out so nothing keeps the file or stream in use;
      // otherwise Image.FromFile holds the file open for the image's lifetime.
      if (forceUnlock) {
        return SafeLoadBitmap(fileName);
      }

      return System.Drawing.Image.FromFile(fileName);
    }

    public override System.Drawing.Image Load(Stream stream, bool forceUnlock) {
      if (forceUnlock) {
        return SafeLoadBitmap(stream);
      }

      return System.Drawing.Image.FromStream(stream);
    }

    public override bool IsLossless(System.Drawing.Size size) {
      // A JPEG counts as lossless only when both sides are multiples of 16: 640x480 passes,
      // 650x480 fails. TIFF never does, and every other format always does.
      if (this == ImageFormat.Jpeg) {
        return size.Width % 16 == 0 && size.Height % 16 == 0;
      }

      return this != ImageFormat.Tiff;
    }

    public override void Save(System.Drawing.Image image, String fileName) {
      // A System.Drawing ImageFormat built from the decoder's Guid makes Image.Save pick the
      // encoder for that same format.
      image.Save(fileName, new System.Drawing.Imaging.ImageFormat(guid));
    }

    public override void Save(System.Drawing.Image image, Stream outputStream) {
      image.Save(outputStream, new System.Drawing.Imaging.ImageFormat(guid));
    }

    internal static System.Drawing.Bitmap SafeLoadBitmap(String fileName) {
      using (System.Drawing.Image temp = System.Drawing.Image.FromFile(fileName)) {
        // The Bitmap copy gets the pixels but not the metadata, so each property item is copied
        // over before temp, and with it the source, is disposed.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(temp);

        foreach (System.Drawing.Imaging.PropertyItem propertyItem in temp.PropertyItems) {
          bitmap.SetPropertyItem(propertyItem);
        }

        return bitmap;
      }
    }

    internal static System.Drawing.Bitmap SafeLoadBitmap(Stream stream) {
      // Same copy as the file overload, so the returned bitmap no longer depends on the stream
      // once this returns.
      using (System.Drawing.Image temp = System.Drawing.Image.FromStream(stream)) {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(temp);

        foreach (System.Drawing.Imaging.PropertyItem propertyItem in temp.PropertyItems) {
          bitmap.SetPropertyItem(propertyItem);
        }

        return bitmap;
      }
    }

    internal static byte[][] GetSignaturePatterns(String mimeType) {
      ImageCodecInfo[] imageCodecInfos = ImageCodecInfo.GetImageDecoders();

      foreach (ImageCodecInfo imageCodecInfo in imageCodecInfos) {
        // Only the first decoder whose MIME type matches exactly counts; null means no decoder has
        // it.
        if (imageCodecInfo.MimeType == mimeType) {
          return imageCodecInfo.SignaturePatterns;
        }
      }

      return null;
    }

    internal static byte[][] GetSignatureMasks(String mimeType) {
      ImageCodecInfo[] imageCodecInfos = ImageCodecInfo.GetImageDecoders();

      foreach (ImageCodecInfo imageCodecInfo in imageCodecInfos) {
        if (imageCodecInfo.MimeType == mimeType) {
          return imageCodecInfo.SignatureMasks;
        }
      }

      return null;
    }

    internal static ReadOnlyStringCollection GetSupportedExtensions(String mimeType) {
      StringCollection formats = new StringCollection();
      ImageCodecInfo[] imageCodecInfos = ImageCodecInfo.GetImageDecoders();

      foreach (ImageCodecInfo imageCodecInfo in imageCodecInfos) {
        if (imageCodecInfo.MimeType == mimeType) {
          // FilenameExtension holds semicolon-separated wildcards, so "*.JPG;*.JPEG" becomes
          // ".jpg" and ".jpeg". Every matching decoder adds its list, and duplicates are not
          // removed.
          String[] extensions = imageCodecInfo.FilenameExtension.Split(';');

          foreach (String extension in extensions) {
            formats.Add(Path.GetExtension(extension).ToLower(CultureInfo.InvariantCulture));
          }
        }
      }

      return new ReadOnlyStringCollection(formats);
    }

    internal static Hashtable LoadFormats() {
      ImageCodecInfo[] imageCodecInfos = ImageCodecInfo.GetImageDecoders();
      Hashtable formats = new Hashtable();
      
      foreach (ImageCodecInfo imageCodecInfo in imageCodecInfos) {
        String ext;
        int formatId;

        // Only these five MIME types become formats; any other decoder falls to the default branch
        // with a null extension and is left out.
        switch (imageCodecInfo.MimeType) {
          case "image/jpeg":
            ext = ".jpg";
            formatId = GdiPlusImageFormat.JpegFormatId;
            break;
          case "image/tiff":
            ext = ".tif";
            formatId = GdiPlusImageFormat.TiffFormatId;
            break;
          case "image/bmp":
            ext = ".bmp";
            formatId = GdiPlusImageFormat.BitmapFormatId;
            break;
          case "image/gif":
            ext = ".gif";
            formatId = GdiPlusImageFormat.GifFormatId;
            break;
          case "image/png":
            ext = ".png";
            formatId = GdiPlusImageFormat.PngFormatId;
            break;
          default:
            ext = null;
            formatId = 0;
            break;
        }

        if (ext != null && ext.Length > 0) {
          // Hashtable.Add throws ArgumentException if a format id is already present, so two
          // installed decoders with one of these MIME types stop the load. The description is
          // lowercased and then title-cased, turning a description such as "JPEG" into "Jpeg".
          formats.Add(formatId, new GdiPlusImageFormat(
            formatId, imageCodecInfo.MimeType, ext,
            imageCodecInfo.FormatID, CultureInfo.CurrentCulture.TextInfo.ToTitleCase(
            imageCodecInfo.FormatDescription.ToLower())));
        }
      }
      
      return formats;
    }
  }
}
