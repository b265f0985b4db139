using System.Xml;
using System.Drawing;
using System.Reflection;
using System.IO;
using Gardatra;
using Gardatra.Resources;

namespace Gardatra.Security.Licensing
{
	/// <summary>
	/// Helper class to parse licenses.
	/// </summary>
	public sealed class LicenseHelper
	{
		/// <summary>
		/// Private constructor: the class only holds static members and is never instantiated.
		/// </summary>
		private LicenseHelper()
		{
		}

		/// <summary>
		/// Generates an <see cref="ILicense"/> based on a Xmp document.
		/// </summary>
		/// <param name="xmpDocument">Xmp document to parse.</param>
		/// <returns>License.</returns>
		public static ILicense FromXmp(XmlDocument xmpDocument)
		{
			// Parsers are tried in order, Creative Commons first; any exception from a parser is
			// swallowed and the next one is tried.
			ILicense license = null;
			try
			{
				license = CreativeCommonsLicense.FromXmp(xmpDocument);
			}
			catch
			{
			}
			try
			{
				// Only falls back to the generic parser when the Creative Commons parser gave
				// nothing or threw.
				if (license == null)
				{
					license = GenericLicense.FromXmp(xmpDocument);
				}
			}
			catch
			{
			}
			// Never returns null: when no parser succeeds, the caller gets the empty license from
			// None.
			if (license == null)
			{
				license = None;
			}
			return license;
		}

		/// <summary>
		/// No license.
		/// </summary>
		public static ILicense None
		{
			get
			{
				// A new instance on every call, so callers may change the returned object without
				// affecting others.
				return new GenericLicense();
			}
		}

		/// <summary>
		/// Gets the attribution comment.
		/// </summary>
		/// <value>The Attribution comment.</value>
		/// <remarks>
		/// Returns the standard attribution comment.
		/// </remarks>
		public static string CreativeCommonsAttributionComment
		{
			get
			{
				return Messages.Message[ResLicensing.CreativeCommonsAttributionComment];
			}
		}

		/// <summary>
		/// Gets the non commercial comment.
		/// </summary>
		/// <value>The non commercial comment.</value>
		/// <remarks>
		/// Returns the standard non commercial comment.
		/// </remarks>
		public static string CreativeCommonsNonCommercialComment
		{
			get
			{
				return Messages.Message[ResLicensing.CreativeCommonsNonCommercialComment];
			}
		}

		/// <summary>
		/// Gets the non derivative comment.
		/// </summary>
		/// <value>The non derivative comment.</value>
		/// <remarks>
		/// Returns the standard non derivative comment.
		/// </remarks>
		public static string CreativeCommonsNonDerivativeComment
		{
			get
			{
				return GetCreativeCommonsDerivativeComment(CreativeCommonsDerivative.NonDerivative);
			}
		}

		/// <summary>
		/// Gets the share alike comment.
		/// </summary>
		/// <value>The share alike comment.</value>
		/// <remarks>
		/// Returns the standard share alike comment.
		/// </remarks>
		public static string CreativeCommonsShareAlikeComment
		{
			get
			{
				return GetCreativeCommonsDerivativeComment(CreativeCommonsDerivative.ShareAlike);
			}
		}

		/// <summary>
		/// Gets the "some rights reserved" image stream.
		/// </summary>
		/// <value>The "some rights reserved" image stream.</value>
		/// <remarks>
		/// Returns the standard "some rights reserved" image stream.
		/// </remarks>
		public static Stream SomeRightsReservedStream
		{
			get
			{
				// Returns null if no resource of this manifest name is embedded; the name must
				// match the resource's namespace and file name exactly.
				return Assembly.GetExecutingAssembly().GetManifestResourceStream(
					"Gardatra.Security.Licensing.SomeRights.png");
			}
		}

		/// <summary>
		/// Gets the "some rights reserved" image.
		/// </summary>
		/// <value>The "some rights reserved" image.</value>
		/// <remarks>
		/// Returns the standard "some rights reserved" image.
		/// </remarks>
		public static Image SomeRightsReservedImage
		{
			get
			{
				using (Stream stream = SomeRightsReservedStream)
				{
					// The image is copied into a new Bitmap because an image read from a stream
					// needs that stream open for its lifetime; the copy outlives both disposals.
					using (Image image = Image.FromStream(stream))
					{
						return new Bitmap(image);
					}
				}
			}
		}

		/// <summary>
		/// Builds the resource key from the enum's type name and value, e.g. ShareAlike gives
		/// "CreativeCommonsDerivative.ShareAlike.Comment".
		/// </summary>
		private static string GetCreativeCommonsDerivativeComment(CreativeCommonsDerivative derivative)
		{
			// Return the string
			// CreativeCommonsDerivative.NonDerivative.Comment
			string name = string.Format("{0}.{1}.Comment", derivative.GetType().Name, derivative);
			return Messages.Message[name];
		}
	}
}
