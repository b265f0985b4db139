using System.Drawing;

namespace AlmeLor.Client.Resource
{
	/// <summary>
	/// Menu images that the designer code of the context menus names. The images are missing:
	/// each is a blank 12x12 placeholder.
	/// </summary>
	internal sealed class Images
	{
		private Images()
		{
		}

		internal static Bitmap Blank_12x12
		{
			get { return new Bitmap(12, 12); }
		}

		internal static Bitmap Play_PlayIcon12x12
		{
			get { return new Bitmap(12, 12); }
		}

		internal static Bitmap Properties_12x12
		{
			get { return new Bitmap(12, 12); }
		}
	}
}
