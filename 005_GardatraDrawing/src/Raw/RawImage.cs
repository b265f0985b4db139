/*
 * Wraps a native raw-image handle opened over an in-memory copy of a stream or a read-only mapping
 * of a file, and keeps ownership of that memory until Dispose. Settings are stored in plain fields
 * and read only when Decode hands them to native code. Decode is serialized with opening across
 * all instances by one static lock. Metadata, output size, pixels and histogram are read from the
 * handle on each access. Native progress callbacks come back through a kept delegate and are
 * raised as the Progress event.
 */
using System;
using Gardatra.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using Gardatra.IO;
using Gardatra.Drawing.Metadata;
using Gardatra.Drawing.Raw.Interop;

namespace Gardatra.Drawing.Raw
{
	public class RawImage : IDisposable
	{
		/// <summary>
		/// Copies a whole stream into unmanaged memory that the native handle reads from, and frees
		/// that memory on Dispose.
		/// </summary>
		private class MarshaledBuffer : IDisposable
		{
			private IntPtr source;
			private int length;
			
			public MarshaledBuffer(System.IO.Stream stream)
			{
				// A null stream leaves Source as IntPtr.Zero and Length as 0.
				if(stream != null)
				{
					// The cast to int limits the stream to Int32.MaxValue bytes.
					this.length = (int)stream.Length;
					
					// read all the bytes
					byte[] buffer = new byte[this.length];
					// Read repeats until the buffer is full or the stream ends.
					int offset = 0;
					while(offset < this.length)
					{
						int read = stream.Read(buffer, offset, this.length - offset);
						// If the stream ends early, the rest of the buffer stays zero and the full
						// Length is still copied.
						if(read <= 0)
							break;
						offset += read;
					}
					
					// write them to unmanaged memory
					this.source = Marshal.AllocHGlobal(this.length);
					Marshal.Copy(buffer, 0, this.source, this.length);
				}
			}
			
			/// <summary>
			/// Frees the memory once. A second call finds Zero and does nothing.
			/// </summary>
			public void Dispose()
			{
				if(this.source != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(this.source);
					this.source = IntPtr.Zero;
				}
			}
			
			public IntPtr Source
			{
				get { return this.source; }
			}
			
			public int Length
			{
				get { return this.length; }
			}
		}
		
		/// <summary>
		/// Owns several disposables and disposes them in reverse order of addition. For FromFile
		/// this releases the view before its mapping. The list is cleared first, so a repeated
		/// Dispose does nothing.
		/// </summary>
		private class DisposableContainer : CollectionBase, IDisposable
		{
			public void Add(params IDisposable[] disposables)
			{
				foreach(IDisposable disposable in disposables)
					this.InnerList.Add(disposable);
			}
			
			public void Dispose()
			{
				IDisposable[] disposables = new IDisposable[this.Count];
				this.InnerList.CopyTo(disposables);
				this.InnerList.Clear();
				
				for(int i = disposables.Length - 1; i >= 0; i--)
					disposables[i].Dispose();
			}
		}
		
		/// <summary>
		/// Static, so OpenRawHandle and Decode never run at the same time on two instances.
		/// </summary>
		private static object syncRoot = new object();
		
		/// <summary>
		/// The buffer becomes the image's dispose handler, so the unmanaged copy lives as long as
		/// the RawImage and is freed by its Dispose, or by the constructor if opening fails.
		/// </summary>
		public static RawImage FromStream(System.IO.Stream stream)
		{
			MarshaledBuffer buffer = new MarshaledBuffer(stream);
			return new RawImage(null, buffer, buffer.Source, buffer.Length);
		}
		
		/// <summary>
		/// The whole file is mapped read-only, and both the mapping and the view are handed to the
		/// RawImage to release.
		/// </summary>
		public static RawImage FromFile(string fileName)
		{
			DisposableContainer handler = new DisposableContainer();
			
			FileMapping fm = FileMapping.OpenRead(fileName);
			FileMappingView fv = fm.CreateView(0, (int)fm.Size, FileMappingViewAccess.Read);
			handler.Add(fm, fv);
			
			return new RawImage(fileName, handler, fv.BaseAddress, fv.Length);
		}
		
		private string fileName;
		private IntPtr handle;
		/// <summary>
		/// Kept in a field so the delegate passed to native code stays referenced, and is not
		/// collected, while the handle exists.
		/// </summary>
		private NativeMethods.ProgressDelegate progressDelegate;
		private IDisposable disposeHandler;
		
		/// <summary>
		/// These fields are read only by Decode, so a change takes effect at the next Decode.
		/// </summary>
		private bool autoWhiteBalance = false;
		private bool useCameraWhiteBalance = true;
		private float redMultiplier = 1;
		private float blueMultiplier = 1;
		private float brightness = 1;
		private float gamma = .45f;
		private int blackPoint = -1;
		private string badPixelsFileName;
		private string externalJpegFileName;
		private bool checkColors = false;
		private bool clipColors = true;
		private bool convertColors = true;
		private bool renderBlackWhite = false;
		private int qualityLevel = -1;
		private bool quarterSize = false;
		private float noiseReductionDomain = 0;
		private float noiseReductionRange = 0;
		private bool interpolateRGGB = false;
		private bool rotate45degrees = false;
		private bool useSecondaryPixels = true;
		private bool buildHistogram = false;
		
		/// <summary>
		/// Takes ownership of disposeHandler. If opening fails, it is disposed here before the
		/// exception is rethrown, so callers must not dispose it again.
		/// </summary>
		internal RawImage(string fileName, IDisposable disposeHandler, IntPtr fileSource, int fileLength)
		{
			this.fileName = fileName;
			this.disposeHandler = disposeHandler;
			
			try
			{
				this.progressDelegate = new NativeMethods.ProgressDelegate(this.Raw_Progress);
				lock(syncRoot)
					this.handle = NativeMethods.OpenRawHandle(fileSource, fileLength, this.progressDelegate);
				// A zero handle means the native side could not open the data.
				if(this.handle == IntPtr.Zero)
					throw new InvalidOperationException();
			}
			catch
			{
				if(disposeHandler != null)
					disposeHandler.Dispose();
				throw;
			}
		}
		
		/// <summary>
		/// The native handle is closed before the memory it was opened over is released. Both steps
		/// reset their fields, so repeated calls are harmless.
		/// </summary>
		public void Dispose()
		{
			if(this.handle != IntPtr.Zero)
			{
				NativeMethods.CloseRawHandle(this.handle);
				this.handle = IntPtr.Zero;
			}
			
			if(this.disposeHandler != null)
			{
				this.disposeHandler.Dispose();
				this.disposeHandler = null;
			}
		}
		
		private RawOperationProgressEventHandler progressEventHandler;
		
		public event RawOperationProgressEventHandler Progress
		{
			// Synchronized locks on this instance while the handler list is changed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.progressEventHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.progressEventHandler -= value; }
		}
		
		/// <summary>
		/// Called from native code through progressDelegate. It reports (current, total) as
		/// Progress(total, current) together with the running operation.
		/// </summary>
		private void Raw_Progress(RawImageOperation operation, int current, int total)
		{
			if(this.progressEventHandler != null)
				this.progressEventHandler(this, new RawOperationProgressEventArgs(operation, new Progress(total, current)));
		}
		
		public string FileName
		{
			get { return this.fileName; }
		}
		
		public string BadPixelsFileName
		{
			get { return this.badPixelsFileName; }
			set { this.badPixelsFileName = value; }
		}
		
		public string ExternalJpegFileName
		{
			get { return this.externalJpegFileName; }
			set { this.externalJpegFileName = value; }
		}
		
		public bool AutoWhiteBalance
		{
			get { return this.autoWhiteBalance; }
			set { this.autoWhiteBalance = value; }
		}
		
		public bool UseCameraWhiteBalance
		{
			get { return this.useCameraWhiteBalance; }
			set { this.useCameraWhiteBalance = value; }
		}
		
		public float RedMultiplier
		{
			get { return this.redMultiplier; }
			set { this.redMultiplier = value; }
		}
		
		public float BlueMultiplier
		{
			get { return this.blueMultiplier; }
			set { this.blueMultiplier = value; }
		}
		
		public float Brightness
		{
			get { return this.brightness; }
			set { this.brightness = value; }
		}
		
		public float Gamma
		{
			get { return this.gamma; }
			set { this.gamma = value; }
		}
		
		public int BlackPoint
		{
			get { return this.blackPoint; }
			set { this.blackPoint = value; }
		}
		
		public bool CheckColors
		{
			get { return this.checkColors; }
			set { this.checkColors = value; }
		}
		
		public bool ClipColors
		{
			get { return this.clipColors; }
			set { this.clipColors = value; }
		}
		
		public bool ConvertColors
		{
			get { return this.convertColors; }
			set { this.convertColors = value; }
		}
		
		public bool RenderBlackWhite
		{
			get { return this.renderBlackWhite; }
			set { this.renderBlackWhite = value; }
		}
		
		public int QualityLevel
		{
			get { return this.qualityLevel; }
			set { this.qualityLevel = value; }
		}
		
		public bool QuarterSize
		{
			get { return this.quarterSize; }
			set { this.quarterSize = value; }
		}
		
		public float NoiseReductionDomain
		{
			get { return this.noiseReductionDomain; }
			set { this.noiseReductionDomain = value; }
		}
		
		public float NoiseReductionRange
		{
			get { return this.noiseReductionRange; }
			set { this.noiseReductionRange = value; }
		}
		
		/// <summary>
		/// True only when both values are positive. For example, a domain of 0.5 with a range of 0
		/// gives false.
		/// </summary>
		public bool UseNoiseReduction
		{
			get { return this.noiseReductionDomain > 0 && this.noiseReductionRange > 0; }
		}
		
		public bool InterpolateRggb
		{
			get { return this.interpolateRGGB; }
			set { this.interpolateRGGB = value; }
		}
		
		public bool Rotate45degrees
		{
			get { return this.rotate45degrees; }
			set { this.rotate45degrees = value; }
		}
		
		public bool UseSecondaryPixels
		{
			get { return this.useSecondaryPixels; }
			set { this.useSecondaryPixels = value; }
		}
		
		public bool BuildHistogram
		{
			get { return this.buildHistogram; }
			set { this.buildHistogram = value; }
		}
		
		public float Aperture
		{
			get { return NativeMethods.GetAperture(this.handle); }
		}
		
		public float FocalLength
		{
			get { return NativeMethods.GetFocalLength(this.handle); }
		}
		
		public float ShutterSpeed
		{
			get { return NativeMethods.GetShutterSpeed(this.handle); }
		}
		
		public float IsoSpeed
		{
			get { return NativeMethods.GetIsoSpeed(this.handle); }
		}
		
		public ExifOrientation Orientation
		{
			get { return(ExifOrientation)NativeMethods.GetOrientation(this.handle); }
		}
		
		public string Manufacturer
		{
			get
			{
				// The native call fills at most sb.Capacity (128) characters.
				System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
				NativeMethods.GetManufacturer(this.handle, sb, sb.Capacity);
				return sb.ToString();
			}
		}
		
		public string Model
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
				NativeMethods.GetModel(this.handle, sb, sb.Capacity);
				return sb.ToString();
			}
		}
		
		public System.Drawing.Size Size
		{
			get { return new System.Drawing.Size(this.Width, this.Height); }
		}
		
		public int Width
		{
			get { return NativeMethods.GetOutputWidth(this.handle); }
		}
		
		public int Height
		{
			get { return NativeMethods.GetOutputHeight(this.handle); }
		}
		
		public DateTime DateTime
		{
			get
			{
				// Native time in Windows file-time ticks. Zero means the image has no time, and
				// this getter throws. FromFileTime returns local time.
				long ticks = NativeMethods.GetDateTime(this.handle);
				if(ticks == 0)
					throw new InvalidOperationException();
				return DateTime.FromFileTime(ticks);
			}
		}
		
		public bool IsDng
		{
			// True when any space-separated word of Model equals "DNG" ignoring case. "X DNG"
			// matches, but "XDNG" does not.
			get
			{
				bool result = false;
				string [] strings = this.Model.Split(' ');
				foreach(string s in strings)
				{
					if(String.Compare(s, "DNG", true) == 0)
						result = true;
				}
				return result;
			}
		}
		
		/// <summary>
		/// The external JPEG and the bad-pixels file are optional. A null name or a missing file is
		/// passed as IntPtr.Zero with length 0. Both mappings exist only for this call and are
		/// released in the finally block, after the native Decode has returned.
		/// </summary>
		public void Decode()
		{
			lock(syncRoot)
			{
				FileMapping jpegFileMapping = null;
				FileMappingView jpegFileView = null;
				IntPtr jpegBase;
				int jpegLength;
				
				// get a mapping of the jpeg file, if any
				if(this.externalJpegFileName != null && File.Exists(this.externalJpegFileName))
				{
					jpegFileMapping = FileMapping.OpenRead(this.externalJpegFileName);
					jpegFileView = jpegFileMapping.CreateView(0, (int)jpegFileMapping.Size, FileMappingViewAccess.Read);
					jpegBase = jpegFileView.BaseAddress;
					jpegLength = jpegFileView.Length;
				}
				else
				{
					jpegBase = IntPtr.Zero;
					jpegLength = 0;
				}
				
				FileMapping badPixelsFileMapping = null;
				FileMappingView badPixelsFileView = null;
				IntPtr badPixelsBase;
				int badPixelsLength;
				
				// get a mapping of the bad pixels file, if any
				if(this.badPixelsFileName != null && File.Exists(this.badPixelsFileName))
				{
					badPixelsFileMapping = FileMapping.OpenRead(this.badPixelsFileName);
					badPixelsFileView = badPixelsFileMapping.CreateView(0, (int)badPixelsFileMapping.Size, FileMappingViewAccess.Read);
					badPixelsBase = badPixelsFileView.BaseAddress;
					badPixelsLength = badPixelsFileView.Length;
				}
				else
				{
					badPixelsBase = IntPtr.Zero;
					badPixelsLength = 0;
				}
				
				try
				{
					// The sources are set on the handle before Decode reads them.
					NativeMethods.SetBadPixelsSource(this.handle, badPixelsBase, badPixelsLength);
					NativeMethods.SetExternalJpegSource(this.handle, jpegBase, jpegLength);
					
					if(!NativeMethods.Decode(
						this.handle,
						this.autoWhiteBalance,
						this.useCameraWhiteBalance,
						this.redMultiplier,
						this.blueMultiplier,
						this.brightness,
						this.gamma,
						this.blackPoint,
						this.checkColors,
						!this.clipColors,
						!this.convertColors,
						this.renderBlackWhite,
						this.qualityLevel,
						this.quarterSize,
						this.noiseReductionDomain,
						this.noiseReductionRange,
						this.interpolateRGGB,
						this.rotate45degrees,
						this.useSecondaryPixels,
						this.buildHistogram))
					{
						throw new InvalidOperationException();
					}
				}
				finally
				{
					// Each view is disposed before its mapping is closed.
					if(badPixelsFileView != null)
						badPixelsFileView.Dispose();
					if(badPixelsFileMapping != null)
						badPixelsFileMapping.Close();
					if(jpegFileView != null)
						jpegFileView.Dispose();
					if(jpegFileMapping != null)
						jpegFileMapping.Close();
				}
			}
		}
		
		/// <summary>
		/// Wraps the native pixel buffer in a temporary Bitmap without copying it. It then draws
		/// that bitmap scaled by the native X and Y factors into a new Bitmap, which the caller
		/// owns and must dispose.
		/// </summary>
		public System.Drawing.Image GetImage()
		{
			int depth = NativeMethods.GetOutputDepth(this.handle);
			int scaleX = NativeMethods.GetOutputScaleX(this.handle);
			int scaleY = NativeMethods.GetOutputScaleY(this.handle);
			
			int width = this.Width;
			// Bytes per row. A width of 3000 at a depth of 32 gives 12000.
			int stride = width * depth / 8;
			
			using(System.Drawing.Bitmap temp = new System.Drawing.Bitmap(width, this.Height, stride, System.Drawing.Imaging.PixelFormat.Format32bppRgb, NativeMethods.GetPixels(this.handle)))
			{
				// Scale factors of 2 and 1 turn a 1500×2000 buffer into a 3000×2000 result.
				System.Drawing.Size size = new System.Drawing.Size(temp.Width * scaleX, temp.Height * scaleY);
				System.Drawing.Bitmap result = new System.Drawing.Bitmap(size.Width, size.Height, temp.PixelFormat);
		
				using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(result))
				{
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
					g.DrawImage(temp, new System.Drawing.Rectangle(System.Drawing.Point.Empty, size), new System.Drawing.Rectangle(System.Drawing.Point.Empty, temp.Size), System.Drawing.GraphicsUnit.Pixel);
				}
		
				return result;
			}
		}
		
		public Histogram GetHistogram()
		{
			// The Histogram constructor copies the native data, so the returned object does not
			// depend on the handle afterward.
			return new Histogram(NativeMethods.GetHistogram(this.handle), NativeMethods.GetHistogramLength(this.handle));
		}
	}
}
