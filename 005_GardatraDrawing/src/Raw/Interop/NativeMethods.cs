using System;
using System.Runtime.InteropServices;
using System.Text;


namespace Gardatra.Drawing.Raw.Interop
{
	/// <summary>
	/// P/Invoke class for native Gardatra.Drawing function calls.
	/// NOTE for library Authors: Do not publicly expose this class or
	/// it's methods in any part of your library.
	/// </summary>
	/// <remarks>
	/// Encapsulates the native implementation and calls to the native lirbrairy.
	/// </remarks>
	internal sealed class NativeMethods
	{
		/// <summary>
		/// Only static extern declarations; instances are never created.
		/// </summary>
		private NativeMethods()
		{
		}

		/// <summary>
		/// Raw image monitoring callback.
		/// </summary>
		/// <param name="operation">The operation being performed.</param>
		/// <param name="current">Current operation.</param>
		/// <param name="total">Total operations.</param>
		public delegate void ProgressDelegate( RawImageOperation operation, int current, int total );

		#region OpenRawHandle
		/// <summary>
		/// Opens a native handle based on an IFile from a I/O stream.
		/// </summary>
		/// <param name="rawStream">The array containing the raw file stream.</param>
		/// <param name="rawSize">The actual maximum size of the stream populated in rawStream.</param>
		/// <param name="progressDelegate">Pointer to a progress delegate callback method.</param>
		/// <returns>A valid native pointer indicating the data is ready for use.</returns>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="OpenRawHandle" )]
		public static extern IntPtr OpenRawHandle( IntPtr rawStream, int rawSize, [MarshalAs( UnmanagedType.FunctionPtr )]ProgressDelegate progressDelegate );
		#endregion

		#region SetBadPixelsSource
		/// <summary>
		/// Sets the file location of the bad pixels map.
		/// </summary>
		/// <param name="handle">Native handle.</param>
		/// <param name="badPixelsStream">Pointer to the bad point file.</param>
		/// <param name="badPixelsSize">Size of the bad pixels map.</param>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="SetBadPixelsSource" )]
		public static extern void SetBadPixelsSource( IntPtr handle, IntPtr badPixelsStream, int badPixelsSize );
		#endregion

		#region SetExternalJpegSource
		/// <summary>
		/// Sets the file location of an external JPEG versio nof the RAW file.
		/// </summary>
		/// <param name="handle">Native handle.</param>
		/// <param name="externalJpegStream">Pointer to an external JPEG file.</param>
		/// <param name="externalJpegSize">Size of the JPEG file.</param>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="SetExternalJpegSource" )]
		public static extern void SetExternalJpegSource( IntPtr handle, IntPtr externalJpegStream, int externalJpegSize );
		#endregion

		#region Decode image
		/// <summary>
		/// All decode options travel positionally, so the order and types here must match the
		/// native signature exactly.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="Decode" )]
		public static extern bool Decode( IntPtr handle, bool autoWhiteBalance, bool cameraWhiteBalance, float redMultiplier, float blueMultiplier, float brightness,
			float gamma, int blackPoint, bool colorCheck, bool noColorClip, bool noColorConvert, bool documentMode, int quality, bool halfSize, float noiseDomain, float noiseRange,
			bool interpolateRGGB, bool rotate45degrees, bool useSecondaryPixels, bool buildHistogram );

		/// <summary>
		/// The returned pointer refers to native memory owned by the handle and is not valid after
		/// CloseRawHandle.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetPixels" )]
		public static extern IntPtr GetPixels( IntPtr handle );
		#endregion

		#region Image properties
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetImageWidth" )]
		public static extern int GetImageWidth( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetImageHeight" )]
		public static extern int GetImageHeight( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetRawWidth" )]
		public static extern int GetRawWidth( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetRawHeight" )]
		public static extern int GetRawHeight( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetRawColors" )]
		public static extern int GetRawColors( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetOutputWidth" )]
		public static extern int GetOutputWidth( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetOutputHeight" )]
		public static extern int GetOutputHeight( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetOutputDepth" )]
		public static extern int GetOutputDepth( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetOutputScaleX" )]
		public static extern int GetOutputScaleX( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetOutputScaleY" )]
		public static extern int GetOutputScaleY( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetIsoSpeed" )]
		public static extern float GetIsoSpeed( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetShutterSpeed" )]
		public static extern float GetShutterSpeed( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetAperture" )]
		public static extern float GetAperture( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetFocalLength" )]
		public static extern float GetFocalLength( IntPtr handle );

		/// <summary>
		/// The date is returned as a 64-bit integer.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetDateTime" )]
		public static extern long GetDateTime( IntPtr handle );

		/// <summary>
		/// bool is marshalled as a 4-byte Win32 BOOL by default, which the native export must
		/// match.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="IsDng" )]
		public static extern bool IsDng( IntPtr handle );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetOrientation" )]
		public static extern int GetOrientation( IntPtr handle );

		/// <summary>
		/// Fills up to itemCount values into the caller's buffer and returns an int count.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetDaylightMultipliers" )]
		public static extern int GetDaylightMultipliers( IntPtr handle, IntPtr buffer, int itemCount );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetCameraMultipliers" )]
		public static extern int GetCameraMultipliers( IntPtr handle, IntPtr buffer, int itemCount );

		/// <summary>
		/// The StringBuilder capacity must be at least bufferSize, or native writes could run past
		/// it.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetFilterPattern" )]
		public static extern int GetFilterPattern( IntPtr handle,
			StringBuilder manufacturer, int bufferSize );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetManufacturer" )]
		public static extern int GetManufacturer( IntPtr handle,
			StringBuilder manufacturer, int bufferSize );

		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetModel" )]
		public static extern int GetModel( IntPtr handle,
			StringBuilder manufacturer, int bufferSize );
		#endregion

		#region Histogram
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetHistogramLength" )]
		public static extern int GetHistogramLength( IntPtr handle );

		/// <summary>
		/// Its length comes from GetHistogramLength; the memory stays owned by the handle.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="GetHistogram" )]
		public static extern IntPtr GetHistogram( IntPtr handle );
		#endregion

		#region CloseRawHandle
		/// <summary>
		/// Frees the handle; no other call may use the handle afterwards.
		/// </summary>
		[DllImport( "Gardatra.Drawing.Raw.DCRaw.dll", EntryPoint="CloseRawHandle" )]
		public static extern void CloseRawHandle( IntPtr handle );
		#endregion
	}
}
