/*
 * Lists quality settings: Normal is 0, then Fine, then Basic.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon2Quality
	{
		Normal = 0,
		Fine = 1,
		Basic = 2
	}
}
