using System;
using System.Reflection;
using Wab32;

namespace Gardatra.Net.WindowsAddressBook
{
	/// <summary>
	/// Reads, saves and deletes contacts in the Windows Address Book. Every Contact property with
	/// a WABMapping attribute is stored under its property tag.
	/// </summary>
	internal static class WAB
	{
		/// <summary>
		/// Reads every entry of the address book into a new collection.
		/// </summary>
		public static ContactCollection GetContacts()
		{
			ContactCollection contacts = new ContactCollection();
			foreach (WabEntry entry in WabStore.Open().Entries)
			{
				Contact contact = new Contact();
				foreach (PropertyInfo property in typeof(Contact).GetProperties())
				{
					uint tag = GetMapping(property);
					object value = tag == 0 ? null : entry[tag];
					if (value == null)
						continue;

					if (property.PropertyType == typeof(EmailAddressCollection))
					{
						foreach (string email in (string[])value)
							contact.EmailAddresses.Add(email);
					}
					else if (property.PropertyType == typeof(Gender))
						contact.Gender = (Gender)(short)value;
					else
						property.SetValue(contact, value, null);
				}
				contact.IsNew = false;
				Remember(contact);
				contacts.Add(contact);
			}
			return contacts;
		}

		/// <summary>
		/// Creates the entry of a new contact, or rewrites the entry it was read from.
		/// </summary>
		/// <returns>false if the contact's entry is no longer in the address book</returns>
		public static bool SaveContact(Contact contact)
		{
			WabStore store = WabStore.Open();
			WabEntry entry = contact.IsNew ? store.CreateEntry() : Find(store, contact);
			if (entry == null)
				return false;

			foreach (PropertyInfo property in typeof(Contact).GetProperties())
			{
				uint tag = GetMapping(property);
				if (tag == 0)
					continue;

				object value = property.GetValue(contact, null);
				if (value is EmailAddressCollection)
				{
					EmailAddressCollection emails = (EmailAddressCollection)value;
					string[] list = new string[emails.Count];
					for (int i = 0; i < list.Length; i++)
						list[i] = emails[i];
					value = list.Length == 0 ? null : list;
				}
				else if (value is Gender)
					value = (short)(Gender)value;
				else if (value is DateTime && (DateTime)value == DateTime.MinValue)
					value = null;
				entry[tag] = value;
			}
			store.SaveChanges();

			contact.IsNew = false;
			Remember(contact);
			return true;
		}

		/// <summary>
		/// Deletes the entry the contact was read from or saved to.
		/// </summary>
		/// <returns>false if the contact is not in the address book</returns>
		public static bool DeleteContact(Contact contact)
		{
			if (contact.IsNew)
				return false;

			WabStore store = WabStore.Open();
			WabEntry entry = Find(store, contact);
			if (entry == null)
				return false;

			store.DeleteEntry(entry);
			store.SaveChanges();
			contact.IsNew = true;
			return true;
		}

		/// <summary>
		/// Keeps the display name and primary address under which the contact's entry is found.
		/// </summary>
		private static void Remember(Contact contact)
		{
			contact.CachedDisplayName = contact.DisplayName;
			contact.CachedPrimaryEmail = contact.EmailAddresses.Count > 0 ? contact.EmailAddresses[0] : null;
		}

		private static WabEntry Find(WabStore store, Contact contact)
		{
			uint nameTag = (uint)MAPIGetPropArrayFlags.PR_DISPLAY_NAME;
			uint emailTag = (uint)MAPIGetPropArrayFlags.PR_E_MAIL_ADDRESS;
			foreach (WabEntry entry in store.Entries)
			{
				string[] emails = (string[])entry[emailTag];
				string primary = emails == null ? null : emails[0];
				if (StringHelpers.StringsMatch((string)entry[nameTag], contact.CachedDisplayName) && StringHelpers.StringsMatch(primary, contact.CachedPrimaryEmail))
					return entry;
			}
			return null;
		}

		private static uint GetMapping(PropertyInfo property)
		{
			WABMappingAttribute[] mappings = (WABMappingAttribute[])property.GetCustomAttributes(typeof(WABMappingAttribute), false);
			return mappings.Length == 0 ? 0 : mappings[0].mapping;
		}
	}

	public partial class AddressBook
	{
		private ContactCollection GetContacts()
		{
			return WAB.GetContacts();
		}
	}
}
