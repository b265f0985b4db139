using Gardatra.Security.Licensing;
using Gardatra.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Header detail that names the Creative Commons license of a photo.
	/// </summary>
	public class LicenseDetail : StringDetail
	{
		public LicenseDetail(string name, CreativeCommonsLicense license) : base(name, license.LicenseName)
		{
		}
	}
}
