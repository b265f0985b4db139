using System;

namespace Gardatra
{
  /// <summary>
  /// Time interval
  /// </summary>
  [Serializable]
  public struct TimeRange : IFormattable
  {
    /// <summary>
    /// Get the empty time range
    /// </summary>
    public static readonly TimeRange Empty;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="begin">Beginning</param>
    /// <param name="end">End</param>
    /// <param name="beginOpened">Beginning is opened</param>
    /// <param name="endOpened">End is opened</param>
    public TimeRange(DateTime begin, DateTime end, bool beginOpened, bool endOpened)
    {
      // Nothing requires begin <= end; a reversed range is kept as given, and Contains then
      // returns false for every date.
      this.begin = begin;
      this.end = end;
      this.beginOpened = beginOpened;
      this.endOpened = endOpened;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="begin">Beginning</param>
    /// <param name="end">End</param>
    public TimeRange(DateTime begin, DateTime end)
      : this(begin, end, false, false)
    {
    }
    /// <summary>
    /// Constructor based on the beginning and the length
    /// </summary>
    /// <param name="begin">Beginning</param>
    /// <param name="length">Length</param>
    public TimeRange(DateTime begin, TimeSpan length)
      : this(begin, begin + length, false, false)
    {
    }
    /// <summary>
    /// Constructor based on the beginning and the length
    /// </summary>
    /// <param name="begin">Beginning</param>
    /// <param name="length">Length</param>
    /// <param name="beginOpened">Beginning is opened</param>
    /// <param name="endOpened">End is opened</param>
    public TimeRange(DateTime begin, TimeSpan length, bool beginOpened, bool endOpened)
      : this(begin, begin + length, beginOpened, endOpened)
    {
    }
    /// <summary>
    /// Constructor by copy
    /// </summary>
    /// <param name="interval">Time range to copy</param>
    public TimeRange(TimeRange interval)
      : this(interval.begin, interval.end, interval.beginOpened, interval.endOpened)
    {
    }

    /// <summary>
    /// Get or set the beginning
    /// </summary>
    public DateTime Begin
    {
      get { return begin; }
      set { begin = value; }
    }
    /// <summary>
    /// Get or set the end
    /// </summary>
    public DateTime End
    {
      get { return end; }
      set { end = value; }
    }

    /// <summary>
    /// Get or set whether the beginning is opened
    /// </summary>
    public bool BeginOpened
    {
      get { return beginOpened; }
      set { beginOpened = value; }
    }
    /// <summary>
    /// Get or set whether the end is opened
    /// </summary>
    public bool EndOpened
    {
      get { return endOpened; }
      set { endOpened = value; }
    }

    /// <summary>
    /// Get or set the time range length
    /// </summary>
    public TimeSpan Length
    {
      get { return end - begin; }
      // Setting Length moves End and leaves Begin fixed.
      set { end = begin + value; }
    }

    /// <summary>
    /// Get whether the current date range intersects the other one
    /// </summary>
    /// <param name="interval">Other time range</param>
    /// <returns>True if the two time ranges intersect</returns>
    public bool IntersectWith(TimeRange interval)
    {
      // Each bound is strict when either touching end is open, so [a,b] and (b,c] do not
      // intersect, while [a,b] and [b,c] do.
      return (beginOpened || interval.endOpened ? begin < interval.end : begin <= interval.end)
          && (endOpened || interval.beginOpened ? end > interval.begin : end >= interval.begin);
    }

    /// <summary>
    /// Get whether a date is in the current time range
    /// </summary>
    /// <param name="date">Date to test</param>
    /// <returns>True if the date is in the time range</returns>
    [Obsolete]
    public bool IsInRange(DateTime date)
    {
      return Contains(date);
    }
    /// <summary>
    /// Get whether a date is in the current time range
    /// </summary>
    /// <param name="date">Date to test</param>
    /// <returns>True if the date is in the time range</returns>
    public bool Contains(DateTime date)
    {
      return (beginOpened ? date > begin : date >= begin) && (endOpened ? date < end : date <= end);
    }

    /// <summary>
    /// Overloads the == operator
    /// </summary>
    /// <param name="range1">One time range</param>
    /// <param name="range2">Other time range</param>
    /// <returns>True if the two time ranges are the same</returns>
    public static bool operator ==(TimeRange range1, TimeRange range2)
    {
      // Two ranges are equal only when all four fields match; ranges covering the same instants
      // but with different open flags are not equal.
      return range1.begin == range2.begin && range1.end == range2.end && range1.beginOpened == range2.beginOpened && range1.endOpened == range2.endOpened;
    }
    /// <summary>
    /// Overloads the != operator
    /// </summary>
    /// <param name="range1">One time range</param>
    /// <param name="range2">Other time range</param>
    /// <returns>True if the two time ranges are different</returns>
    public static bool operator !=(TimeRange range1, TimeRange range2)
    {
      return range1.begin != range2.begin || range1.end != range2.end || range1.beginOpened != range2.beginOpened || range1.endOpened != range2.endOpened;
    }

    /// <summary>
    /// Determines whether the specified time range is equal to the time range
    /// </summary>
    /// <param name="obj">Object to check for equality with the time range</param>
    /// <returns>true if the object is considered equal to the time range</returns>
    public override bool Equals(object obj)
    {
      if (!(obj is TimeRange))
        return false;
      TimeRange interval = (TimeRange) obj;
      return begin == interval.begin && end == interval.end && beginOpened == interval.beginOpened && endOpened == interval.endOpened;
    }

    /// <summary>
    /// Serves as a hash function for a particular type
    /// </summary>
    /// <returns>A hash code for the current time range</returns>
    public override int GetHashCode()
    {
      // XOR of the two bools: when both flags are equal they cancel out, so flag changes often
      // leave the hash unchanged. This only makes collisions more likely.
      return begin.GetHashCode() ^ end.GetHashCode() ^ beginOpened.GetHashCode() ^ endOpened.GetHashCode();
    }

    /// <summary>
    /// Convert this instance to the equivalent string representation, using the current culture
    /// </summary>
    /// <returns>Converted string</returns>
    public override string ToString()
    {
      // Only the beginning is formatted; the end and the open flags do not appear in the text.
      return begin.ToString();
    }
    
    /// <summary>
    /// Convert this instance to the equivalent string representation using the specified format and culture
    /// </summary>
    /// <param name="format">Format string</param>
    /// <param name="formatProvider">Format provider</param>
    /// <returns>Converted string</returns>
    public string ToString(string format, IFormatProvider formatProvider)
    {
      return begin.ToString(format, formatProvider);
    }

    private DateTime begin;
    private DateTime end;
    private bool beginOpened;
    private bool endOpened;
  }
}
