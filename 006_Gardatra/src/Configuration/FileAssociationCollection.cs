/*
 * Gathers a file type's actions from HKEY_CLASSES_ROOT: Create and FromFile walk the program id,
 * the extension and the perceived type, and FromClass walks a single class. Each source goes
 * through AddVerbs, which reads the "shell" subkey and adds one association per verb that has a
 * command. A verb already added is skipped, so an earlier source keeps it. Once the list is
 * filled, Create picks the default association.
 */
namespace Gardatra.Configuration
{
	using System;
	using System.Collections;
	using System.IO;
	using Microsoft.Win32;

	/// <summary>
	/// The actions registered for a file extension: the verbs of its program id and those of its
	/// perceived type (HKEY_CLASSES_ROOT\SystemFileAssociations\&lt;type&gt;), each with its command.
	/// </summary>
	public class FileAssociationCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Null only when the collection has no actions or a caller sets it to null.
		/// </summary>
		private FileAssociation defaultAssociation;
		private EventHandler defaultAssociationChanged;

		protected FileAssociationCollection()
		{
		}

		public event EventHandler DefaultAssociationChanged
		{
			add { defaultAssociationChanged += value; }
			remove { defaultAssociationChanged -= value; }
		}

		public FileAssociation this[int index]
		{
			get { return (FileAssociation)InnerList[index]; }
		}

		/// <summary>
		/// The association of the verb, or null.
		/// </summary>
		public FileAssociation this[string verb]
		{
			get
			{
				foreach (FileAssociation association in InnerList)
				{
					if (string.Compare(association.Verb, verb, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						return association;
				}
				return null;
			}
		}

		/// <summary>
		/// The action run by <see cref="ExecuteDefault"/>; setting another one raises
		/// <see cref="DefaultAssociationChanged"/>.
		/// </summary>
		public FileAssociation DefaultAssociation
		{
			get { return defaultAssociation; }
			set
			{
				// The event is raised only on a real change; setting the same association again
				// stays silent.
				if (defaultAssociation == value)
					return;
				defaultAssociation = value;
				if (defaultAssociationChanged != null)
					defaultAssociationChanged(this, EventArgs.Empty);
			}
		}

		public void ExecuteDefault(string fileName)
		{
			// An empty collection has no default, so running it here throws instead of doing
			// nothing.
			if (defaultAssociation == null)
				throw new InvalidOperationException(Messages.Message[ResConfiguration.NoAssociation]);
			defaultAssociation.Execute(fileName);
		}

		public static FileAssociationCollection FromFile(string fileName)
		{
			// Path.GetExtension keeps the leading dot (".jpg"), so the registry key name can be
			// used as it is.
			string extension = Path.GetExtension(fileName);
			string perceivedType = null;
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
			{
				if (key != null)
					perceivedType = key.GetValue("PerceivedType") as string;
			}
			return Create(extension, perceivedType, null, null);
		}

		/// <summary>
		/// The actions for the extension and the perceived type, less the excluded verbs;
		/// <paramref name="defaultVerb"/> (when registered) is the default, else the registered
		/// default verb, else the first.
		/// </summary>
		public static FileAssociationCollection Create(string extension, string perceivedType, string defaultVerb, string[] excludedVerbs)
		{
			FileAssociationCollection result = new FileAssociationCollection();
			if (extension != null && extension.Length != 0)
			{
				// Accepts "jpg" as well as ".jpg", since the extension keys under
				// HKEY_CLASSES_ROOT start with a dot.
				if (extension[0] != '.')
					extension = "." + extension;
				string programId = null;
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
				{
					if (key != null)
						programId = key.GetValue("") as string;
				}
				// The program id goes first, so its verbs win over the same verbs found later
				// under the extension or the perceived type.
				if (programId != null)
					result.AddVerbs(programId, excludedVerbs);
				result.AddVerbs(extension, excludedVerbs);
			}
			if (perceivedType != null)
				result.AddVerbs("SystemFileAssociations\\" + perceivedType, excludedVerbs);

			// An unknown defaultVerb leaves the default null, and the fallbacks below take over.
			if (defaultVerb != null)
				result.defaultAssociation = result[defaultVerb];
			// For example, if "open" is not the registered default but the second action "edit"
			// is, the loop stops at index 1 with "edit".
			for (int i = 0; i < result.Count && result.defaultAssociation == null; i++)
			{
				if (result[i].RegisteredDefault)
					result.defaultAssociation = result[i];
			}
			// Assigned to the field directly, so no DefaultAssociationChanged event is raised
			// while the collection is being built.
			if (result.defaultAssociation == null && result.Count != 0)
				result.defaultAssociation = result[0];
			return result;
		}

		/// <summary>
		/// The actions of a class of HKEY_CLASSES_ROOT, such as a URL scheme ("HTTP").
		/// </summary>
		internal static FileAssociationCollection FromClass(string classKey)
		{
			FileAssociationCollection result = new FileAssociationCollection();
			result.AddVerbs(classKey, null);
			return result;
		}

		private void AddVerbs(string classKey, string[] excludedVerbs)
		{
			using (RegistryKey shell = Registry.ClassesRoot.OpenSubKey(classKey + "\\shell"))
			{
				if (shell == null)
					return;
				// A shell key with no default value counts "open" as its registered default.
				string registeredDefault = shell.GetValue("") as string;
				if (registeredDefault == null || registeredDefault.Length == 0)
					registeredDefault = "open";
				foreach (string verb in shell.GetSubKeyNames())
				{
					// The duplicate check ignores case, but the match against excludedVerbs is
					// exact, so "Print" is not excluded by "print".
					if (this[verb] != null || (excludedVerbs != null && Array.IndexOf(excludedVerbs, verb) >= 0))
						continue;
					using (RegistryKey verbKey = shell.OpenSubKey(verb))
					using (RegistryKey commandKey = verbKey.OpenSubKey("command"))
					{
						// A verb with no command subkey, or an empty command, cannot run and is
						// left out.
						string command = commandKey == null ? null : commandKey.GetValue("") as string;
						if (command == null || command.Length == 0)
							continue;
						string name = verbKey.GetValue("") as string;
						if (name == null || name.Length == 0)
							name = GetVerbName(verb);
						// Ampersands are menu accelerator marks, so "&Open" shows as "Open";
						// environment variables in the command, such as %SystemRoot%, are expanded
						// now.
						InnerList.Add(new PerceivedTypeFileAssociation(this, name.Replace("&", ""), verb,
							string.Compare(verb, registeredDefault, true, System.Globalization.CultureInfo.InvariantCulture) == 0,
							Environment.ExpandEnvironmentVariables(command)));
					}
				}
			}
		}

		/// <summary>
		/// Display name of a standard verb; other verbs show as they are.
		/// </summary>
		private static string GetVerbName(string verb)
		{
			// Lower-casing with the invariant culture makes "Open" and "OPEN" both match "open".
			switch (verb.ToLower(System.Globalization.CultureInfo.InvariantCulture))
			{
				case "open": return Messages.Message[ResConfiguration.Open];
				case "openas": return Messages.Message[ResConfiguration.OpenWith];
				case "edit": return Messages.Message[ResConfiguration.Edit];
				case "play": return Messages.Message[ResConfiguration.Play];
				case "print": return Messages.Message[ResConfiguration.Print];
				case "preview": return Messages.Message[ResConfiguration.Preview];
				// "find" and "explore" share the same display name.
				case "find":
				case "explore": return Messages.Message[ResConfiguration.BrowseFolder];
				case "printto": return Messages.Message[ResConfiguration.PrintTo];
				case "runas": return Messages.Message[ResConfiguration.RunAs];
				default: return verb;
			}
		}
	}
}
