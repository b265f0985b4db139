namespace Gardatra.Binary
{
  /// <summary>Specifies the relative byte ordering of multi-byte data ranges.</summary>
  public enum ByteOrder
  {
    /// <summary>Specifies unspecified ordering.</summary>
    Unknown,
    /// <summary>Specifies the least significant byte of the data range is stored at the lowest address.</summary>
    LittleEndian, Intel = LittleEndian,
    /// <summary>Specifies the most significant byte of the data range is stored at the lowest address.</summary>
    BigEndian, Motorola = BigEndian,
  }
}
