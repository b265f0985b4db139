/*
 * Exposes contacts through a property that calls GetContacts on every read, caching nothing.
 */
namespace Gardatra.Net.WindowsAddressBook
{
    public partial class AddressBook
    {
        public ContactCollection Contacts
        {
            get
            {
                return GetContacts();
            }
        }

        public AddressBook()
        {
        }
    }
}
