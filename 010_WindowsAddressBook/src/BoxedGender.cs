/// <summary>
/// Wraps one Gender in a mutable object whose Value starts at zero.
/// </summary>
internal class BoxedGender {
   public Gardatra.Net.WindowsAddressBook.Gender Value = default(Gardatra.Net.WindowsAddressBook.Gender);
}
