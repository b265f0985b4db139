/*
 * Round-trips a contact through the Windows Address Book: saves it, finds it by a unique email,
 * changes and saves it again, then deletes it.
 */
using System;
using Gardatra.Net.WindowsAddressBook;
using Xunit;

namespace Gardatra.Net.WindowsAddressBook.Tests
{
	public class WindowsAddressBookTests
	{
		[Fact]
		public void SaveReadBackDelete()
		{
			// The Guid keeps each run's contact apart from any other entry.
			string email = "wab-" + Guid.NewGuid().ToString("N") + "@example.com";
			Contact contact = new Contact("Ada", "Lovelace", email);
			contact.DisplayName = "Ada Lovelace";
			contact.Gender = Gender.Female;
			contact.Birthday = new DateTime(1815, 12, 10);
			Assert.True(contact.Save());

			Contact read = new AddressBook().Contacts.FindByEmail(email);
			Assert.NotNull(read);
			Assert.Equal("Lovelace", read.Surname);
			Assert.Equal(Gender.Female, read.Gender);
			Assert.Equal(new DateTime(1815, 12, 10), read.Birthday);

			read.CompanyName = "Analytical Engines";
			Assert.True(read.Save());
			Assert.Equal("Analytical Engines", new AddressBook().Contacts.FindByEmail(email).CompanyName);

			Assert.True(read.Delete());
			Assert.Null(new AddressBook().Contacts.FindByEmail(email));
			// The original object refers to the contact already deleted, so Delete returns false.
			Assert.False(contact.Delete());
		}
	}
}
