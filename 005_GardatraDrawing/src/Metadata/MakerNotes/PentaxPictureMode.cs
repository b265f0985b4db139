/*
 * Maps picture mode codes and skips many numbers. Decimal and hex literals mix, so Soft 0xb is 11,
 * Fireworks 0x11 is 17, Museum 0x25 is 37 and LightPet 50 is 0x32; the values stay in ascending
 * order.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
    public enum PentaxPictureMode
    {
        Program = 0,
        Portrait = 0x5,
        Landscape = 0x6,
        Sport = 0x8,
        NightScene = 0x9,
        Soft = 0xb,
        SurfAndSnow = 12,
        Sunset = 13,
        Autumn = 14,
        Flower = 15,
        Fireworks = 0x11,
        Text = 0x12,
        Panorama = 0x13,
        SelfPortrait = 30,
        Museum = 0x25,
        Food = 0x26,
        GreenMode = 40,
        DarkPet = 0x31,
        LightPet = 50,
        MediumPet = 0x33,
        Underwater = 0x35,
        Candlelight = 0x36,
        NaturalSkinTone = 0x37,
        SynchroSoundRecord = 0x38
    }
}
