/// <summary>
/// Wraps one DateTime in a mutable object whose Value starts at DateTime.MinValue.
/// </summary>
internal class BoxedDateTime {
   public System.DateTime Value = default(System.DateTime);

   public BoxedDateTime() {
   }
}
