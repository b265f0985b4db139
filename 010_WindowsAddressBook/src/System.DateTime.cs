/// <summary>
/// Wraps a DateTime in a reference type whose field starts at default(DateTime).
/// </summary>
internal class __boxed_System_DateTime {
   public System.DateTime mu = default(System.DateTime);

   public __boxed_System_DateTime() {
   }
}
