/*
 * Recognizes and decodes camera raw images through RawImage, reporting either the shared DNG
 * format or a per-file OEM raw format named after the camera maker. The static probes swallow any
 * failure as ImageFormat.Unknown. Load raises Configure before decoding, forwards decoder progress
 * through Progress, and returns the decoded image. Saving and lossless queries throw, so the
 * format can only be read.
 */
using System;
using System.IO;
using System.Collections;

using System.Drawing;
using System.Globalization;
using System.Collections.Specialized;

using Gardatra.Collections;
using Gardatra.Drawing.Raw;

namespace Gardatra.Drawing {
	public class DigitalNegativeImageFormat : ImageFormat {

		#region Static Methods

		/// <summary>
		/// Any exception from opening or inspecting the file is swallowed, so the caller falls
		/// through to Unknown. The RawImage is disposed after the format is chosen.
		/// </summary>
		public static ImageFormat FromFile(string fileName) {
			try {
				using (RawImage rawImage = RawImage.FromFile(fileName))
					return GetDigitalNegativeFormat(rawImage, Path.GetExtension(fileName));
			}
			catch { }

			return ImageFormat.Unknown;
		}

		/// <summary>
		/// The finally block rewinds the stream after both success and failure, so the next reader
		/// starts at byte 0. This requires a seekable stream.
		/// </summary>
		public static ImageFormat FromStream(Stream stream) {
			try {
				using (RawImage rawImage = RawImage.FromStream(stream))
					return GetDigitalNegativeFormat(rawImage, null);
			}
			catch { }
			finally {
				stream.Position = 0;
			}
			return ImageFormat.Unknown;
		}
		/// <summary>
		/// DNG files get the shared Dng instance. Any other raw file gets a new instance with
		/// OemRawFormatId, so it compares equal to ImageFormat.OemRaw despite its own description
		/// and extensions.
		/// </summary>
		private static ImageFormat GetDigitalNegativeFormat(RawImage rawImage, string fileExtension) {
			if (rawImage.IsDng)
				return ImageFormat.Dng;

			// Manufacturer is lowered and then title-cased, e.g. "CANON" becomes "Canon Digital
			// Negative". A null Manufacturer throws here, and the callers' catch turns that into
			// Unknown.
			string description = String.Format("{0} Digital Negative", CultureInfo.InvariantCulture.TextInfo.ToTitleCase(rawImage.Manufacturer.ToLower()));
			string defaultExtension = ".raw";

			StringCollection extensions = new StringCollection();
			extensions.Add(defaultExtension);
			// The probed file's extension follows .raw, so shot.nef lists .raw and .nef, and a
			// .raw file lists .raw twice.
			if (fileExtension != null)
				extensions.Add(fileExtension);

			return new DigitalNegativeImageFormat(description, defaultExtension, extensions, OemRawFormatId);
		}

		#endregion

		#region Constants

		/// <summary>
		/// These ids double as keys in ImageFormat's shared table, so no other format may use them.
		/// </summary>
		internal const int DngFormatId = 5;
		internal const int OemRawFormatId = 6;

		#endregion

		#region Members

		private string defaultExtension;
		private ReadOnlyStringCollection supportedExtensions;
		private int formatId;

		private RawOperationProgressEventHandler progressEvent;
		private RawOperationConfigureEventHandler configureEvent;

		#endregion

		#region Constructor

		internal DigitalNegativeImageFormat(string description, string defaultExtension, StringCollection supportedExtensions, int formatId)
			: base(description) {

			this.defaultExtension = defaultExtension;
			this.supportedExtensions = new ReadOnlyStringCollection(supportedExtensions);
			this.formatId = formatId;
		}
		#endregion

		#region Properties

		public override ImageFormatType FormatType {
			get { return ImageFormatType.DigitalNegative; }
		}
		public override int FormatId {
			get { return formatId; }
		}
		public override bool ReadOnly {
			get { return true; }
		}

		public override string DefaultExtension {
			get { return defaultExtension; }
		}
		public override ReadOnlyStringCollection SupportedExtensions {
			get { return supportedExtensions; }
		}

		#endregion

		#region Methods

		public override Image Load(string fileName, bool forceUnlock) {
			using (RawImage rawImage = RawImage.FromFile(fileName)) {
				// Sidecar paths sit beside the file, e.g. shot.nef gives shot.badPixels. They are
				// set before handlers see the arguments, so handlers can replace them.
				RawOperationConfigureEventArgs configureArgs = new RawOperationConfigureEventArgs(rawImage);
				configureArgs.ExternalJpegFileName = Path.ChangeExtension(fileName, ImageFormat.Jpeg.DefaultExtension);
				configureArgs.BadPixelsFileName = Path.ChangeExtension(fileName, ".badPixels");

				// Handlers run before Decode, so settings they apply are in place when decoding
				// starts.
				OnConfigure(configureArgs);

				// The handler stays attached only around Decode.
				rawImage.Progress += new RawOperationProgressEventHandler(rawImage_Progress);
				rawImage.Decode();
				rawImage.Progress -= new RawOperationProgressEventHandler(rawImage_Progress);

				// The image is taken before the using block disposes rawImage.
				return rawImage.GetImage();
			}
		}
		/// <summary>
		/// A stream has no path, so no sidecar names are set before Configure.
		/// </summary>
		public override Image Load(Stream stream, bool forceUnlock) {
			using (RawImage rawImage = RawImage.FromStream(stream)) {
				RawOperationConfigureEventArgs configureArgs = new RawOperationConfigureEventArgs(rawImage);

				OnConfigure(configureArgs);

				rawImage.Progress += new RawOperationProgressEventHandler(rawImage_Progress);
				rawImage.Decode();
				rawImage.Progress -= new RawOperationProgressEventHandler(rawImage_Progress);

				return rawImage.GetImage();
			}
		}

		public override bool IsLossless(Size size) {
			throw new NotSupportedException();
		}

		public override void Save(Image image, string fileName) {
			throw new NotSupportedException();
		}
		public override void Save(Image image, Stream outputStream) {
			throw new NotSupportedException();
		}

		#endregion

		#region Events

		/// <summary>
		/// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe
		/// calls do not lose handlers.
		/// </summary>
		public event RawOperationProgressEventHandler Progress {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { progressEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { progressEvent -= value; }
		}

		public event RawOperationConfigureEventHandler Configure {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { configureEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { configureEvent -= value; }
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Builds two fixed entries, DNG under id 5 and OEM raw under id 6, each listing only its
		/// own extension.
		/// </summary>
		internal static Hashtable LoadFormats() {
			Hashtable formats = new Hashtable();
			string extension;
			StringCollection extensions;

			extension = ".dng";
			extensions = new StringCollection();
			extensions.AddRange(new string[] { extension });
			
			formats.Add(DngFormatId, new DigitalNegativeImageFormat(
				"Adobe Digital Negative",
				extension,
				extensions,
				DngFormatId
			));

			extension = ".raw";
			extensions = new StringCollection();
			extensions.AddRange(new string[] { extension });

			formats.Add(OemRawFormatId, new DigitalNegativeImageFormat(
				"OEM Raw Image File",
				extension,
				extensions,
				OemRawFormatId
			));

			return formats;
		}

		#endregion

		#region Event Methods

		private void OnConfigure(RawOperationConfigureEventArgs e) {
			if (configureEvent != null)
				configureEvent(this, e);
		}

		/// <summary>
		/// Re-raises decoder progress with this format, not the RawImage, as sender.
		/// </summary>
		private void rawImage_Progress(object sender, RawOperationProgressEventArgs e) {
			if (progressEvent != null)
				progressEvent(this, e);
		}

		#endregion
	}
}
