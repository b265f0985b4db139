// Stand-in COM hosts: where they keep their state. Each host keeps one tab-separated text file
// in the ComHosts folder of the user's application data folder.
using System;
using System.Collections;
using System.IO;

namespace ComHosts
{
	internal sealed class HostFile
	{
		private HostFile()
		{
		}

		internal static string GetPath(string name)
		{
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ComHosts"), name);
		}

		/// <summary>
		/// The lines of the file split at tabs; none when the file does not exist.
		/// </summary>
		internal static ArrayList Read(string name)
		{
			ArrayList records = new ArrayList();
			string path = GetPath(name);
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					if (line.Length != 0)
						records.Add(line.Split('\t'));
				}
			}
			return records;
		}

		internal static void Write(string name, ArrayList lines)
		{
			string path = GetPath(name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, (string[]) lines.ToArray(typeof(string)));
		}
	}
}
