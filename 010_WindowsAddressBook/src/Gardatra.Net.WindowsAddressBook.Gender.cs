/// <summary>
/// Wraps a Gender in a reference type; the field starts at default, which is Unspecified.
/// </summary>
internal class __boxed_Gardatra_Net_WindowsAddressBook_Gender {
   public Gardatra.Net.WindowsAddressBook.Gender mt = default(Gardatra.Net.WindowsAddressBook.Gender);
}
