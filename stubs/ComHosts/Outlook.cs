// Stand-in for the Outlook mail client (Outlook.Application): its contacts folder, read from
// outlook.txt. A "contact" line holds full name, first name, last name, nickname and up to three
// e-mail addresses; a "list" line holds a distribution list's name, then name and address of each
// member.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ComHosts
{
	[ProgId("Outlook.Application")]
	public class OutlookApplication
	{
		/// <summary>
		/// The type argument is ignored here; Outlook supports only "MAPI" as a namespace type.
		/// </summary>
		public OutlookNamespace GetNamespace(string type)
		{
			return new OutlookNamespace();
		}
	}

	public class OutlookNamespace
	{
		private const int ContactsFolder = 10;

		/// <summary>
		/// Does nothing here, while Outlook's Namespace.Logon logs on to a MAPI profile.
		/// </summary>
		public void Logon(object profile, object password, object showDialog, object newSession)
		{
		}

		public OutlookFolder GetDefaultFolder(int folderType)
		{
			if (folderType != ContactsFolder)
				throw new COMException("No such folder", unchecked((int) 0x80004005));
			return new OutlookFolder();
		}
	}

	public class OutlookFolder
	{
		public OutlookItems Folders
		{
			get { return new OutlookItems(new ArrayList()); }
		}

		public OutlookItems Items
		{
			get
			{
				ArrayList items = new ArrayList();
				foreach (string[] record in HostFile.Read("outlook.txt"))
				{
					if (record[0] == "contact")
						items.Add(new OutlookContact(record));
					else
						items.Add(new OutlookDistList(record));
				}
				return new OutlookItems(items);
			}
		}
	}

	/// <summary>
	/// Items or subfolders, walked with GetFirst and GetNext.
	/// </summary>
	public class OutlookItems
	{
		private ArrayList items;
		private int position;

		internal OutlookItems(ArrayList items)
		{
			this.items = items;
		}

		public object GetFirst()
		{
			position = 0;
			return GetNext();
		}

		public object GetNext()
		{
			return position < items.Count ? items[position++] : null;
		}
	}

	[Guid("00063021-0000-0000-C000-000000000046")]
	public class OutlookContact
	{
		private string[] record;

		internal OutlookContact(string[] record)
		{
			this.record = record;
		}

		public string FullName { get { return Field(1); } }
		public string FirstName { get { return Field(2); } }
		public string LastName { get { return Field(3); } }
		public string NickName { get { return Field(4); } }
		public string Email1Address { get { return Field(5); } }
		public string Email2Address { get { return Field(6); } }
		public string Email3Address { get { return Field(7); } }
		/// <summary>
		/// Gives SMTP for any address that is present; Outlook can also report other types, such as
		/// EX for Exchange addresses.
		/// </summary>
		public string Email1AddressType { get { return AddressType(5); } }
		public string Email2AddressType { get { return AddressType(6); } }
		public string Email3AddressType { get { return AddressType(7); } }

		private string Field(int index)
		{
			return index < record.Length && record[index].Length != 0 ? record[index] : null;
		}

		private string AddressType(int index)
		{
			return Field(index) != null ? "SMTP" : null;
		}
	}

	[Guid("00063081-0000-0000-C000-000000000046")]
	public class OutlookDistList
	{
		private string[] record;

		internal OutlookDistList(string[] record)
		{
			this.record = record;
		}

		public int MemberCount
		{
			get { return (record.Length - 2) / 2; }
		}

		/// <summary>
		/// Members are numbered from 1.
		/// </summary>
		public OutlookRecipient GetMember(int index)
		{
			return new OutlookRecipient(record[2 * index], record[2 * index + 1]);
		}
	}

	public class OutlookRecipient
	{
		private string name;
		private string address;

		internal OutlookRecipient(string name, string address)
		{
			this.name = name;
			this.address = address;
		}

		public string Name { get { return name; } }
		public string Address { get { return address; } }
	}
}
