/*
 * Lists focus modes 0 to 5; 4 has no name.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxFocusMode
    {
        Normal = 0,
        Macro = 1,
        Infinity = 2,
        Manual = 3,
        PanFocus = 5
    }
}
