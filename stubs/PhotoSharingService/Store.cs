// Stand-in for the photo-sharing web service: what it keeps. Accounts, contacts, groups,
// invitations, events, submissions, photos and cameras live in memory and are written to
// state.bin in the data folder after each change; thumbnails and user icons are files there.
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace PhotoSharingService
{
	[Serializable]
	public class User
	{
		public Guid Id;
		public string Email;
		public string Password;
		public string FirstName;
		public string LastName;
		public string Nickname;
		public string Country;
		public int Number;
		public int Flags;
		public Guid ContactListId;
		public int IconVersion;
		public ArrayList Contacts = new ArrayList();
		public ArrayList Groups = new ArrayList();
		public ArrayList Cameras = new ArrayList();

		public Group FindGroup(Guid id)
		{
			foreach (Group group in Groups)
			{
				if (group.Id == id)
					return group;
			}
			return null;
		}
	}

	[Serializable]
	public class Group
	{
		public Guid Id;
		public string Name;
		public ArrayList Members = new ArrayList();
	}

	/// <summary>An invitation to become contacts; Email is set while the invited person has no account.</summary>
	[Serializable]
	public class Invitation
	{
		public Guid MessageId;
		public Guid From;
		public Guid To;
		public string Email;
		public string Text;
		public ArrayList Groups = new ArrayList();
		public ArrayList Contacts = new ArrayList();
	}

	[Serializable]
	public class EventInfo
	{
		public Guid Id;
		public string Name;
		public DateTime Date;
		/// <summary>Number of days of the event.</summary>
		public int Length;
	}

	[Serializable]
	public class Photo
	{
		public Guid Id;
		public DateTime Date;
	}

	[Serializable]
	public class Submission
	{
		public Guid Id;
		public Guid Author;
		public Guid Event;
		public long LastChange;
		public long AccessRightsChange;
		public int Flags;
		/// <summary>Ids of the entities (everyone, groups, contacts) the submission is shared with.</summary>
		public ArrayList Granted = new ArrayList();
		public ArrayList Photos = new ArrayList();
	}

	[Serializable]
	public class Camera
	{
		public Guid Id;
		public string Model;
		public string Manufacturer;
	}

	[Serializable]
	public class Store
	{
		public Hashtable Users = new Hashtable();
		public Hashtable Invitations = new Hashtable();
		public Hashtable Events = new Hashtable();
		public Hashtable Submissions = new Hashtable();
		public Hashtable Cameras = new Hashtable();
		public int LastNumber;
		/// <summary>The service's RSA key pair (XML), whose public part clients encrypt with.</summary>
		public string Key;

		[NonSerialized]
		private string folder;

		public static Store Load(string folder)
		{
			Directory.CreateDirectory(folder);
			Store store;
			string path = Path.Combine(folder, "state.bin");
			if (File.Exists(path))
			{
				using (FileStream stream = File.OpenRead(path))
					store = (Store)new BinaryFormatter().Deserialize(stream);
			}
			else
			{
				store = new Store();
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048);
				store.Key = rsa.ToXmlString(true);
			}
			store.folder = folder;
			store.Save();
			return store;
		}

		public void Save()
		{
			string path = Path.Combine(folder, "state.bin");
			using (FileStream stream = File.Create(path + ".tmp"))
				new BinaryFormatter().Serialize(stream, this);
			File.Copy(path + ".tmp", path, true);
			File.Delete(path + ".tmp");
		}

		public User FindUser(string email)
		{
			foreach (User user in Users.Values)
			{
				if (string.Compare(user.Email, email, true) == 0)
					return user;
			}
			return null;
		}

		public string FilePath(string kind, Guid id)
		{
			string path = Path.Combine(folder, kind);
			Directory.CreateDirectory(path);
			return Path.Combine(path, id.ToString("N") + ".jpg");
		}

		/// <summary>True when the viewer may see the submission: its author, or a contact it is shared with.</summary>
		public bool CanSee(Submission submission, Guid viewer)
		{
			if (submission.Author == viewer)
				return true;
			User author = (User)Users[submission.Author];
			if (author == null || !author.Contacts.Contains(viewer))
				return false;
			foreach (Guid entity in submission.Granted)
			{
				if (entity == author.ContactListId || entity == viewer)
					return true;
				Group group = author.FindGroup(entity);
				if (group != null && group.Members.Contains(viewer))
					return true;
			}
			return false;
		}
	}
}
