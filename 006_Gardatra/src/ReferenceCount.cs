namespace Gardatra
{
  /// <summary>
  /// Reference-counting
  /// </summary>
  public class ReferenceCount
  {
    /// <summary>
    /// This is a plain int with no locking, so concurrent Increment or Decrement calls are not
    /// atomic.
    /// </summary>
    private int reference = 0;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="hasReference">true if the count must be incremented</param>
    public ReferenceCount(bool hasReference)
    {
      if (hasReference)
        this.reference = 1;
    }

    /// <summary>
    /// Increment the count
    /// </summary>
    /// <returns>true if the former count was 0</returns>
    public bool Increment()
    {
      // Increment returns true only on the 0 to 1 step, so the caller can set up the shared
      // resource on first use.
      bool wasNull = this.reference == 0;
      ++this.reference;
      return wasNull;
    }

    /// <summary>
    /// Decrement the count
    /// </summary>
    /// <returns>true if the current count is 0</returns>
    public bool Decrement()
    {
      // The count is not clamped, so extra decrements take it below zero, and later returns stay
      // false until it climbs back to 0.
      return --this.reference == 0;
    }
  }
}
