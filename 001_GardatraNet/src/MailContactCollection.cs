using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Threading;

using Gardatra.Net.Interop;
using Gardatra.Net.WindowsAddressBook;

namespace Gardatra.Net
{
	/// <summary>
	/// A collection of <see typeref="MailContact"/> objects.
	/// </summary>
	public class MailContactCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// These settings are fixed by Load or by the internal constructor and never change after
		/// that.
		/// </summary>
		private MailContactSortOrder sortOrder;
		private MailContactTypes contactTypes;
		private bool allowDuplicates;
		private bool loaded;

		#region constuction

		/// <summary>
		/// Initializes an empty instance of a <see typeref="MailContactCollection"/> class.
		/// </summary>
		public MailContactCollection()
		{
			// Do nothing
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Gets a new instance of <see typeref="AllContacts"/> containing all contacts.
		/// </summary>
		/// <returns>An instance of <see typeref="MailContactCollection"/> containing all contacts.</returns>
		public static MailContactCollection AllContacts
		{
			// Each read loads all sources again, with duplicates kept and no sorting.
			get 
			{
				MailContactCollection collection = new MailContactCollection();
				collection.Load(MailContactTypes.All, MailContactSortOrder.None, true);
				return collection;
			}
		}

		#endregion

		#region Properties and indexer
		/// <summary>
		/// Gets whether the contact collection was loaded.
		/// </summary>
		public bool Loaded
		{
			get { return this.loaded; }
		}

		/// <summary>
		/// Gets a combination of <see cref="MailContactType"/> item flags.
		/// </summary>
		/// <remarks>
		/// See <see cref="MailContactType"/>.
		/// </remarks>
		public MailContactTypes ContactTypes
		{
			get { return this.contactTypes; }
		}

		/// <summary>
		/// Gets a <see cref="MailContactSortOrder"/> value.
		/// </summary>
		/// <remarks>
		/// See <see cref="MailContactSortOrder"/>.
		/// </remarks>
		public MailContactSortOrder SortOrder
		{
			get
			{ return this.sortOrder; }
		}

		/// <summary>
		/// Gets a value indicating if the collection contains duplicate contact information.
		/// </summary>
		public bool AllowDuplicates
		{
			get { return this.allowDuplicates; }
		}

		/// <summary>
		/// Returns an object that can be used to synchronize access to the collection.
		/// </summary>
		public object SyncRoot
		{
			get { return InnerList.SyncRoot; }
		}

		/// <summary>
		/// Gets the <see typeref="MailContact"/> item at a specified index.
		/// </summary>
		/// <param name="index">The index at which to retrieve the item.</param>
		/// <returns>An instance of the <see typeref="MailContact"/> class.</returns>
		public MailContact this[int index]
		{
			get { return (MailContact)InnerList[index]; }
		}

		/// <summary>
		/// Gets the <see cref="MailContactTypes"/> collection.
		/// </summary>
		/// <remarks>
		/// The value indicates the sort order of the items in the collection. Set this object to None to leave the collection unsorted.
		/// </remarks>
		public MailContactCollection this[MailContactTypes contactTypes]
		{
			get { return this[contactTypes, sortOrder, allowDuplicates]; }
		}

		/// <summary>
		/// Gets <see cref="MailContactSortOrder"/> collection.
		/// </summary>
		/// <remarks>
		/// The value indicates the sort order of the items in the collection. Set this object to None to leave the collection unsorted.
		/// </remarks>
		public MailContactCollection this[MailContactSortOrder sortOrder]
		{
			get { return this[contactTypes, sortOrder, allowDuplicates]; }
		}

		/// <summary>
		/// Gets the mail contact collection where duplicate mailaddresses are omitted.
		/// </summary>
		/// <remarks>
		/// A contaim whether the collection can contain multiple entries containing the same mailaddress. Set this parameter to true to prevent the collection to contain multiple entries for mailaddresses.
		/// </remarks>
		public MailContactCollection this[bool allowDuplicates]
		{
			get { return this[contactTypes, sortOrder, allowDuplicates]; }
		}

		/// <summary>
		/// Gets the <see cref="MailContactTypes"/> collection.
		/// </summary>
		public MailContactCollection this[MailContactTypes contactTypes, MailContactSortOrder sortOrder]
		{
			get { return this[contactTypes, sortOrder, allowDuplicates]; }
		}

		/// <summary>
		/// Gets the <see cref="MailContactTypes"/> collection.
		/// </summary>
		public MailContactCollection this[MailContactTypes contactTypes, bool allowDuplicates]
		{
			get { return this[contactTypes, sortOrder, allowDuplicates]; }
		}

		/// <summary>
		/// Gets the <see cref="MailContactTypes"/> collection.
		/// </summary>
		public MailContactCollection this[MailContactTypes contactTypes, MailContactSortOrder sortOrder, bool allowDuplicates]
		{
			get
			{
				// A filter may only narrow the loaded sources; asking for a source that was not
				// loaded throws.
				if((this.contactTypes & contactTypes) != contactTypes)
					throw new ArgumentException();

				// A collection without duplicates cannot produce one with them, since they were
				// already dropped.
				if(!this.allowDuplicates)
				{
					if(allowDuplicates)
						throw new ArgumentException();
				}

				MailContactCollection result = new MailContactCollection(contactTypes, sortOrder, allowDuplicates);
				MailContact contact;
				
				// Thread safety
				lock(this.SyncRoot)
				{
					// Each contact goes through result.Add, so the new sort order and duplicate
					// rule are applied again.
					foreach(object current in this)
					{
						contact = (MailContact)current;
						if(contact.Match(contactTypes))
							result.Add(contact);
					}
				}
				// End thread safety

				return result;
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Loads the <see cref="MailContactCollection"/> with contact information from all services.
		/// </summary>
		/// <param name="contactTypes">Mask flags indicating the contact registers to load the information from.</param>
		/// <param name="sortOrder">The sort order of the member of the collection.</param>
		/// <param name="allowDuplicates">Specifies whether multiple</param>
		/// <remarks>
		/// Specify the enumeration element <typeref name="MailContactType.None"/> for the sortOrder in order to achieve best performance. In this case, the order in which the elements are added to the collection is arbitrary.
		/// </remarks>
		public void Load(MailContactTypes contactTypes, MailContactSortOrder sortOrder, bool allowDuplicates)
		{
			// Load runs at most once for each instance.
			if(this.loaded)
				throw new InvalidOperationException();

			this.sortOrder = sortOrder;
			this.allowDuplicates = allowDuplicates;
			this.contactTypes = contactTypes;

			// The sources load in a fixed order, Messenger then Outlook then Outlook Express. With
			// duplicates off, the first source to add an address wins.
			if((contactTypes & MailContactTypes.MsnMessenger) != 0)
			{
				LoadFromMsnMessenger(this);
			}

			if((contactTypes & MailContactTypes.Outlook) != 0)
			{
				LoadFromOutlook(this);
			}

			if((contactTypes & MailContactTypes.OutlookExpress) != 0)
			{
				LoadFromOutlookExpress(this);
			}

			loaded = true;
		}

		public bool Contains(string contactEmail)
		{
			foreach(MailContact contact in this)
			{
				// Addresses are compared without regard to case, using the invariant culture.
				if(String.Compare(contactEmail, contact.Email, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true as soon as every requested source has been seen. With None this is true
		/// only if there is at least one contact.
		/// </summary>
		public bool Contains(MailContactTypes types)
		{
			MailContactTypes current = MailContactTypes.None;
			foreach(MailContact contact in this)
			{
				// Check if it is a new information source type
				switch(contact.Type)
				{
					case MailContactType.MsnMessenger:
						current |= MailContactTypes.MsnMessenger;
						break;

					case MailContactType.Outlook:
						current |= MailContactTypes.Outlook;
						break;

					case MailContactType.OutlookExpress:
						current |= MailContactTypes.OutlookExpress;
						break;
				}

				// The check runs inside the loop, so an empty collection always returns false.
				if((current & types) == types)
					return true;
			}

			return false;
		}

		public bool Contains(MailContact contact)
		{
			return InnerList.Contains(contact);
		}

		/// <summary>
		/// Copies the elements of the <see typeref="MailAddressCollection"/> to an array, starting at a particular array index.
		/// </summary>
		/// <param name="array">The zero-based array that is the destination of the elements copied from the <see typeref="MailAddressCollection"/>. The array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(MailContact[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}

		#endregion

		#region Internal methods

		internal MailContactCollection(MailContactTypes contactTypes, MailContactSortOrder sortOrder, bool allowDuplicates)
		{
			this.sortOrder = sortOrder;
			this.allowDuplicates = allowDuplicates;
			this.contactTypes = contactTypes;
		}

		internal void Add(MailContact contact)
		{
			// The duplicate test is a linear scan, so loading n contacts this way costs O(n²).
			if(!this.allowDuplicates)
				if(Contains(contact.Email))
					return;

			if(this.sortOrder == MailContactSortOrder.None)
			{
				// Thread safety
				lock(this.SyncRoot)
				{
					InnerList.Add(contact);
				}
				// End Thread safety
			}
			else
			{
				// The contact is inserted into arbitrary position so we use the original count as dummy value
				int position = InnerList.Count;
				MailContact current;
				for(int i = 0; i < InnerList.Count && position == InnerList.Count; i++)
				{
					current = this[i];
					switch(this.sortOrder)
					{
						case MailContactSortOrder.Name:
							// Names compare by the current culture and ignore case; any other sort
							// order compares emails by the invariant culture.
							if(String.Compare(contact.Name, current.Name, true, System.Globalization.CultureInfo.CurrentCulture) < 0)
								position = i;
							break;

						default:
							if(String.Compare(contact.Email, current.Email, true, CultureInfo.InvariantCulture) < 0)
								position = i;
							break;
					}
				}

				// Thread safety
				lock(this.SyncRoot)
				{
					InnerList.Insert(position, contact);
				}
				// End Thread safety
			}
		}

		#endregion

		#region Retrieve information from different sources

		private static void LoadFromOutlook(MailContactCollection collection)
		{
			// Any failure, such as Outlook being absent, a COM error or a logon refusal, leaves
			// the collection as it was without reporting it.
			try
			{
				// Create instance of the Outlook Application object
				OutlookApplication application = (OutlookApplication)new OutlookApplicationCreator();

				// Get MAPI namespace
				NameSpace mapiNamespace = application.GetNamespace("mapi");
				// The "Outlook" profile is used with no dialog and no new session.
				mapiNamespace.Logon("Outlook", Missing.Value, false, false);

				// Get contact folder.
				MAPIFolder contactRoot	= mapiNamespace.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
				ProcessMapiFolder(collection, contactRoot);
			}
			catch
			{
				// Outlook does not exists or some other error occurred.
			}
		}

		private static void LoadFromOutlookExpress(MailContactCollection collection)
		{
			try
			{
				AddressBook book = new AddressBook();
				foreach(Contact contact in book.Contacts)
				{
					EmailAddressCollection emails = contact.EmailAddresses;
					for(int i = 0; i < emails.Count; i++)
					{
						if(UrlUtility.IsEmailValid(emails[i]))
							collection.Add(new OutlookExpressMailContact(contact.DisplayName, emails[i], contact.FirstName, contact.Surname, contact.NickName));
					}
				}
			}
			catch
			{
				// Pass silently
			}
		}

		/// <summary>
		/// A failure on one contact skips only that contact; a failure creating Messenger skips the
		/// whole source.
		/// </summary>
		private static void LoadFromMsnMessenger(MailContactCollection collection)
		{
			try
			{
				// Create instance of the Messenger object
				IMessenger messenger				= (IMessenger)new MessengerCreator();
				IMessengerContacts messengerContacts= (IMessengerContacts)messenger.MyContacts;

				string email;
				bool online;
				foreach(IMessengerContact messengerContact in messengerContacts)
				{
					try
					{
						email = messengerContact.SigninName;
						if(!UrlUtility.IsEmailValid(email))
							continue;

						// All connecting, local and unknown states count as offline; every other
						// status counts as online.
						switch(messengerContact.Status)
						{
							case MISTATUS.MISTATUS_LOCAL_CONNECTING_TO_SERVER:
							case MISTATUS.MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER:
							case MISTATUS.MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER:
							case MISTATUS.MISTATUS_LOCAL_FINDING_SERVER:
							case MISTATUS.MISTATUS_OFFLINE:
							case MISTATUS.MISTATUS_UNKNOWN:
								online = false;
								break;

							default:
								online = true;
								break;
						}
						
						collection.Add(new MsnMessengerMailContact(messengerContact.FriendlyName, email, online, messengerContact.IsSelf));
					}
					catch
					{
						// Pass silently
					}
				}
			}
			catch
			{
				// Pass silently
			}
		}

		/// <summary>
		/// Subfolders are walked first, depth-first, before this folder's own items. Each level
		/// swallows its own errors, so one bad folder does not stop the others.
		/// </summary>
		private static void ProcessMapiFolder(MailContactCollection contactCollection, MAPIFolder folder)
		{
			try
			{
				// Check for sub folders
				Folders subFolders = folder.Folders;
				MAPIFolder iterator = subFolders.GetFirst();
				while(iterator != null)
				{
					try
					{
						ProcessMapiFolder(contactCollection, iterator);
					}
					catch
					{
						// Pass silently
					}
					iterator = subFolders.GetNext();
				}
			}
			catch
			{
				// Pass silently
			}

			try
			{
				// Process contacts
				// The Items collection is a mix of contact and distribution lists.
				Items contactFolder = folder.Items;
				object itemObject = contactFolder.GetFirst();
						
				while(itemObject != null)
				{
					try
					{
						ContactItem contactItem= itemObject as ContactItem;
						DistListItem distList	= itemObject as DistListItem;

						if(contactItem != null)
						{
							// Only SMTP-type addresses are kept, which skips Exchange-style
							// entries even when they look valid.
							if(contactItem.Email1Address != null && UrlUtility.IsEmailValid(contactItem.Email1Address) && String.Compare(contactItem.Email1AddressType, "smtp", true) == 0)
							{
								contactCollection.Add(new OutlookMailContact(contactItem.FullName, contactItem.Email1Address, contactItem.FirstName, contactItem.LastName, contactItem.NickName));
							}

							if(contactItem.Email2Address != null && UrlUtility.IsEmailValid(contactItem.Email2Address) && String.Compare(contactItem.Email2AddressType, "smtp", true) == 0)
							{
								contactCollection.Add(new OutlookMailContact(contactItem.FullName, contactItem.Email2Address, contactItem.FirstName, contactItem.LastName, contactItem.NickName));
							}

							if(contactItem.Email3Address != null && UrlUtility.IsEmailValid(contactItem.Email3Address) && String.Compare(contactItem.Email3AddressType, "smtp", true) == 0)
							{
								contactCollection.Add(new OutlookMailContact(contactItem.FullName, contactItem.Email3Address, contactItem.FirstName, contactItem.LastName, contactItem.NickName));
							}
						}
						else if(distList != null && distList.MemberCount != 0)
						{
							ProcessAddressEntry(contactCollection, distList);
						}
					}
					catch
					{
						// Pass silently
					}
					itemObject	= contactFolder.GetNext();
				}
			}
			catch
			{
				// Pass silently
			}
		}

		private static void ProcessAddressEntry(MailContactCollection contactCollection, DistListItem distList)
		{
			for(int i = 0; i < distList.MemberCount; i++)
			{
				// The member index is 1-based in Outlook, so i+1 runs from 1 to MemberCount.
				Recipient member = distList.GetMember(i+1);
				if(member != null && UrlUtility.IsEmailValid(member.Address))
				{
					// Distribution list members have no name parts, so empty strings are stored
					// for them.
					contactCollection.Add(new OutlookMailContact(member.Name, member.Address, String.Empty, String.Empty, String.Empty));
				}
			}
		}

		#endregion
	}
}
