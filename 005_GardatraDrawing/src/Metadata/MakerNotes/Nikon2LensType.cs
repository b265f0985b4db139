/*
 * Maps the lens type codes 0, 1, 2, 6, 10 and 14 to names.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2LensType 
    {
        AF_NonD = 0,
        Manual = 1,
        AF_D_S = 2,
        AF_DG = 6,
        AF_DVR = 10,
        AF_G = 14
    }
}
