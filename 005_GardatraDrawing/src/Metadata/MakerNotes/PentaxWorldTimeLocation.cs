/*
 * Names two locations: Hometown (0) and Destination (1).
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxWorldTimeLocation
    {
        Hometown = 0,
        Destination = 1
    }
}
