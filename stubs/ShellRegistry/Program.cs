// Stand-in for what Windows keeps in its registry for the logged-on user and for the shell, which
// Mono's registry lacks. Run once per user (before the setup), it writes into Mono's registry:
// - the user's profile under HKEY_USERS, the same key as HKEY_CURRENT_USER as on Windows (a link
//   from <machine registry>/Users/<user> to ~/.mono/registry/CurrentUser), holding the Explorer
//   "Shell Folders" values (the folders Mono gives for them) and an empty "Run" key;
// - the shell keys of HKEY_CLASSES_ROOT: Directory\shell, SystemFileAssociations\image\shell, each
//   image extension of the machine's MIME list (/etc/mime.types) with its file type, content type
//   and perceived type, and HTTP\shell; each "open" verb runs xdg-open.
// Usage: mono ShellRegistry.exe   (the machine registry is $MONO_REGISTRY_PATH, else
// /etc/mono/registry, as Mono has it)
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ShellRegistry
{
	public class Program
	{
		private const string CurrentVersion = @"Software\Microsoft\Windows\CurrentVersion";
		private const string MimeTypes = "/etc/mime.types";

		[DllImport("libc", SetLastError = true)]
		private static extern int symlink(string target, string link);

		[DllImport("libc", SetLastError = true)]
		private static extern int unlink(string path);

		public static int Main(string[] args)
		{
			string open = FindProgram("xdg-open");
			if (open == null)
			{
				Console.Error.WriteLine("xdg-open is missing (apt-get install xdg-utils).");
				return 1;
			}
			string command = open + " \"%1\"";

			WriteProfile();
			if (!LinkProfile(Environment.UserName.ToLowerInvariant()))
				return 1;

			WriteVerb("Directory", command);
			Registry.ClassesRoot.CreateSubKey(@"SystemFileAssociations\image\shell").Close();
			WriteImageTypes(command);
			WriteVerb("HTTP", command);
			return 0;
		}

		/// <summary>
		/// The current user's shell folders and Run key, under HKEY_CURRENT_USER.
		/// </summary>
		private static void WriteProfile()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CurrentVersion + @"\Explorer\Shell Folders"))
			{
				key.SetValue("Local AppData", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
				key.SetValue("AppData", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
				key.SetValue("Personal", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
				key.SetValue("My Pictures", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
				key.SetValue("Desktop", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
				key.Flush();
			}
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CurrentVersion + @"\Run"))
				key.Flush();
		}

		/// <summary>
		/// Makes HKEY_USERS\<paramref name="name"/> the user's HKEY_CURRENT_USER. A link of an
		/// earlier run is replaced; a key of that name that is no link is left alone.
		/// </summary>
		private static bool LinkProfile(string name)
		{
			string machine = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
			string users = Path.Combine(machine != null ? machine : "/etc/mono/registry", "Users");
			string currentUser = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono/registry/CurrentUser");
			string link = Path.Combine(users, name);

			Directory.CreateDirectory(users);
			if (Directory.Exists(link) || File.Exists(link))
			{
				if ((File.GetAttributes(link) & FileAttributes.ReparsePoint) == 0)
				{
					Console.Error.WriteLine("HKEY_USERS\\{0} already is a key of its own ({1}); it is left as it is.", name, link);
					return false;
				}
				unlink(link);
			}
			if (symlink(currentUser, link) != 0)
			{
				Console.Error.WriteLine("Cannot link {0} to {1} (error {2}).", link, currentUser, Marshal.GetLastWin32Error());
				return false;
			}
			Console.WriteLine("HKEY_USERS\\{0} is HKEY_CURRENT_USER ({1}).", name, currentUser);
			return true;
		}

		/// <summary>
		/// For each "image/..." line of the MIME list: the extensions, their file type
		/// ("&lt;subtype&gt;file") and its open verb.
		/// </summary>
		private static void WriteImageTypes(string command)
		{
			if (!File.Exists(MimeTypes))
			{
				Console.Error.WriteLine("{0} is missing: no image types are registered.", MimeTypes);
				return;
			}
			foreach (string line in File.ReadAllLines(MimeTypes))
			{
				string[] fields = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length < 2 || !fields[0].StartsWith("image/", StringComparison.Ordinal))
					continue;
				string type = fields[0].Substring("image/".Length) + "file";
				for (int i = 1; i < fields.Length; i++)
				{
					using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("." + fields[i]))
					{
						key.SetValue(null, type);
						key.SetValue("Content Type", fields[0]);
						key.SetValue("PerceivedType", "image");
					}
				}
				WriteVerb(type, command);
			}
		}

		private static void WriteVerb(string classKey, string command)
		{
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(classKey + @"\shell\open\command"))
				key.SetValue(null, command);
		}

		private static string FindProgram(string name)
		{
			foreach (string folder in Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator))
			{
				string path = Path.Combine(folder, name);
				if (folder.Length != 0 && File.Exists(path))
					return path;
			}
			return null;
		}
	}
}
