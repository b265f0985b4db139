// Stand-in for the instant messenger (Messenger.UIAutomation.1): the signed-in user's contact
// list, read from messenger.txt. Each line holds sign-in name, friendly name, status (the
// messenger's MISTATUS code, e.g. 2 online, 1 offline) and, for the user's own entry, "self".
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ComHosts
{
	[ProgId("Messenger.UIAutomation.1")]
	public class Messenger
	{
		public MessengerContacts MyContacts
		{
			get
			{
				MessengerContacts contacts = new MessengerContacts();
				foreach (string[] record in HostFile.Read("messenger.txt"))
					contacts.Add(new MessengerContact(record));
				return contacts;
			}
		}
	}

	[Guid("E7479A0D-BB19-44A5-968F-6F41D93EE0BC")]
	public class MessengerContacts : ArrayList
	{
	}

	[Guid("E7479A0F-BB19-44A5-968F-6F41D93EE0BC")]
	public class MessengerContact
	{
		private string[] record;

		internal MessengerContact(string[] record)
		{
			this.record = record;
		}

		public string SigninName { get { return record[0]; } }
		public string FriendlyName { get { return record.Length > 1 ? record[1] : record[0]; } }
		public int Status { get { return record.Length > 2 ? Int32.Parse(record[2]) : 0; } }
		public bool IsSelf { get { return record.Length > 3 && record[3] == "self"; } }
	}
}
