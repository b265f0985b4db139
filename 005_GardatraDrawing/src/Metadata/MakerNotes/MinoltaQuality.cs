namespace Gardatra.Drawing.Metadata.MakerNotes
{
    /// <summary>
    /// Values are shared by ImageQuality and ImageQualityEx. Raw is 0, so a zero default reads as
    /// Raw.
    /// </summary>
    public enum MinoltaQuality
    {
        Raw = 0,
        SuperFine = 1,
        Fine = 2,
        Standard = 3,
        Economy = 4,
        ExtraFine = 5
    }
}
