// Stand-in for the Windows Address Book store (wab32.dll), which these machines lack.
// It keeps the user's address book in one file: a list of entries, each a set of property
// tags (the PR_* values of Gardatra.Net.WindowsAddressBook) with their values. It offers only
// what that part calls: open the store, list, create and delete entries, save the changes.
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Wab32
{
	/// <summary>
	/// One address book entry: property tag to value (string, string[], DateTime or short).
	/// </summary>
	[Serializable]
	public class WabEntry
	{
		private Hashtable props = new Hashtable();

		/// <summary>
		/// The value stored under a tag, or null; setting null removes the property.
		/// </summary>
		public object this[uint tag]
		{
			get { return props[tag]; }
			set
			{
				if (value == null)
					props.Remove(tag);
				else
					props[tag] = value;
			}
		}
	}

	/// <summary>
	/// The address book file of the current user.
	/// </summary>
	public class WabStore
	{
		private string fileName;
		private ArrayList entries;

		private WabStore(string fileName, ArrayList entries)
		{
			this.fileName = fileName;
			this.entries = entries;
		}

		/// <summary>
		/// The user's address book file: Microsoft/Address Book/&lt;user&gt;.wab under the
		/// application data folder.
		/// </summary>
		public static string DefaultFileName
		{
			get
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("Microsoft", "Address Book"));
				return Path.Combine(folder, Environment.UserName + ".wab");
			}
		}

		/// <summary>
		/// Opens the user's address book; a missing file is an empty book.
		/// </summary>
		public static WabStore Open()
		{
			string fileName = DefaultFileName;
			ArrayList entries = new ArrayList();
			if (File.Exists(fileName))
			{
				using (FileStream stream = File.OpenRead(fileName))
				{
					entries = (ArrayList)new BinaryFormatter().Deserialize(stream);
				}
			}
			return new WabStore(fileName, entries);
		}

		public WabEntry[] Entries
		{
			get { return (WabEntry[])entries.ToArray(typeof(WabEntry)); }
		}

		public WabEntry CreateEntry()
		{
			WabEntry entry = new WabEntry();
			entries.Add(entry);
			return entry;
		}

		public void DeleteEntry(WabEntry entry)
		{
			entries.Remove(entry);
		}

		/// <summary>
		/// Writes all entries back to the file.
		/// </summary>
		public void SaveChanges()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			using (FileStream stream = File.Create(fileName))
			{
				new BinaryFormatter().Serialize(stream, entries);
			}
		}
	}
}
