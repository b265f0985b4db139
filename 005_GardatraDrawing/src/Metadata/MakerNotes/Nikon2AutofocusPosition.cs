/*
 * Packs positions into fields. Bits 24 and up select SingleArea (0), DynamicArea (1) or
 * ClosestSubject (2), bits 16 to 23 hold a position index 0 to 4, and the low byte holds one bit
 * for each position. For example, DynamicAreaLeft 0x1030008 is 1, 3 and 0x08. Top through Right
 * use bits 8 to 15 instead.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum Nikon2AutofocusPosition
    {
        Center = 0x0,
        SingleAreaCenter = 0x1,
        Top = 0x100,
        Bottom = 0x200,
        Left = 0x300,
        Right = 0x400,
        SingleAreaTop = 0x10002,
        SingleAreaBottom = 0x20004,
        SingleAreaLeft = 0x30008,
        SingleAreaRight = 0x40010,
        DynamicAreaCenter = 0x1000001,
        DynamicAreaTop = 0x1010002,
        DynamicAreaBottom = 0x1020004,
        DynamicAreaLeft = 0x1030008,
        DynamicAreaRight = 0x1040010,
        ClosestSubjectCenter = 0x2000001,
        ClosestSubjectTop = 0x2010002,
        ClosestSubjectBottom = 0x2020004,
        ClosestSubjectLeft = 0x2030008,
        ClosestSubjectRight = 0x2040010
    }
}
