/*
 * Exposes every decode setting of one RawImage to event handlers. There is no copy: each getter
 * and setter goes straight to the wrapped image, so a handler's change is the image's own setting
 * and is used by the next Decode. Only assembly code can create it, and it gives no access to
 * metadata, pixels or the file name.
 */
using System;

namespace Gardatra.Drawing.Raw
{
	public class RawOperationConfigureEventArgs : EventArgs
	{
		/// <summary>
		/// Set once by the constructor. A null image makes every property throw
		/// NullReferenceException.
		/// </summary>
		private RawImage image;
		
		internal RawOperationConfigureEventArgs(RawImage image)
		{
			this.image = image;
		}
		
		public bool AutoWhiteBalance
		{
			get { return this.image.AutoWhiteBalance; }
			set { this.image.AutoWhiteBalance = value; }
		}
		
		public bool UseCameraWhiteBalance
		{
			get { return this.image.UseCameraWhiteBalance; }
			set { this.image.UseCameraWhiteBalance = value; }
		}
		
		public float RedMultiplier
		{
			get { return this.image.RedMultiplier; }
			set { this.image.RedMultiplier = value; }
		}
		
		public float BlueMultiplier
		{
			get { return this.image.BlueMultiplier; }
			set { this.image.BlueMultiplier = value; }
		}
		
		public float Brightness
		{
			get { return this.image.Brightness; }
			set { this.image.Brightness = value; }
		}
		
		public float Gamma
		{
			get { return this.image.Gamma; }
			set { this.image.Gamma = value; }
		}
		
		public bool CheckColors
		{
			get { return this.image.CheckColors; }
			set { this.image.CheckColors = value; }
		}
		
		/// <summary>
		/// Decode passes this value negated to native code.
		/// </summary>
		public bool ClipColors
		{
			get { return this.image.ClipColors; }
			set { this.image.ClipColors = value; }
		}
		
		/// <summary>
		/// Also passed negated by Decode.
		/// </summary>
		public bool ConvertColors
		{
			get { return this.image.ConvertColors; }
			set { this.image.ConvertColors = value; }
		}
		
		/// <summary>
		/// Defaults to -1 on the image.
		/// </summary>
		public int BlackPoint
		{
			get { return this.image.BlackPoint; }
			set { this.image.BlackPoint = value; }
		}
		
		public bool RenderBlackWhite
		{
			get { return this.image.RenderBlackWhite; }
			set { this.image.RenderBlackWhite = value; }
		}
		
		public int QualityLevel
		{
			get { return this.image.QualityLevel; }
			set { this.image.QualityLevel = value; }
		}
		
		public bool QuarterSize
		{
			get { return this.image.QuarterSize; }
			set { this.image.QuarterSize = value; }
		}
		
		/// <summary>
		/// Noise reduction is on only when this and NoiseReductionRange are both positive, as
		/// RawImage.UseNoiseReduction computes. That derived flag is not exposed here.
		/// </summary>
		public float NoiseReductionDomain
		{
			get { return this.image.NoiseReductionDomain; }
			set { this.image.NoiseReductionDomain = value; }
		}
		
		public float NoiseReductionRange
		{
			get { return this.image.NoiseReductionRange; }
			set { this.image.NoiseReductionRange = value; }
		}
		
		public bool InterpolateRggb
		{
			get { return this.image.InterpolateRggb; }
			set { this.image.InterpolateRggb = value; }
		}
		
		public bool Rotate45degrees
		{
			get { return this.image.Rotate45degrees; }
			set { this.image.Rotate45degrees = value; }
		}
		
		public bool UseSecondaryPixels
		{
			get { return this.image.UseSecondaryPixels; }
			set { this.image.UseSecondaryPixels = value; }
		}
		
		/// <summary>
		/// Decode maps this file only if it exists, so a wrong name quietly decodes without it.
		/// </summary>
		public string ExternalJpegFileName
		{
			get { return this.image.ExternalJpegFileName; }
			set { this.image.ExternalJpegFileName = value; }
		}
		
		/// <summary>
		/// As with the JPEG, a missing file is passed to native code as no bad-pixel data. The text
		/// format is the one BadPixelsFile writes.
		/// </summary>
		public string BadPixelsFileName
		{
			get { return this.image.BadPixelsFileName; }
			set { this.image.BadPixelsFileName = value; }
		}
		
		/// <summary>
		/// GetHistogram reads the data that Decode built when this was set.
		/// </summary>
		public bool BuildHistogram
		{
			get { return this.image.BuildHistogram; }
			set { this.image.BuildHistogram = value; }
		}
	}
}
