/*
 * Lists quality settings; no names exist for 7 through 9.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1Quality
	{
		VgaBasic = 1,
		VgaNormal = 2,
		VgaFine = 3,
		SxgaBasic = 4,
		SxgaNormal = 5,
		SxgaFine = 6,
		UxgaBasic = 10,
		UxgaNormal = 11,
		UxgaFine = 12
	}
}
