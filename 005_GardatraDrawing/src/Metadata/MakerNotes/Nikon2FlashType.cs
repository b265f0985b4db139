/*
 * Maps flash type codes; values 1 to 3 and 5 to 6 have no name.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2FlashType
    {
        NotFired = 0,
        Unknown = 4,
        External = 7,
        CommanderOnCamera = 8,
        TtlOnCamera = 9
    }
}
