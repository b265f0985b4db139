using System.ComponentModel;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// TypeConverter implementation for <see cref="AlphaImageList"/>.
	/// </summary>
	internal class AlphaImageListConverter : ComponentConverter {
		#region AlphaImageListConverter
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public AlphaImageListConverter() : base(typeof(AlphaImageList)) {
		}
		#endregion
		#region GetPropertiesSupported
		/// <summary>
		/// Lets the property grid expand a reference to this image list and show its properties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}
		#endregion
	}
}
