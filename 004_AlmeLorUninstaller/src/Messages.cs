/*
 * Exposes one shared Gardatra message table, created once per process, through which the
 * uninstaller looks up its localized strings.
 */
using System.Configuration.Assemblies;

using Gardatra.Resources;

namespace AlmeLor.Uninstaller
{
	/// <summary>
	/// A class to provide messages.
	/// </summary>
	class Messages
	{
		private Messages()
		{
		}

		static Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages("Messages", "AlmeLor.Uninstaller");
		public static Gardatra.Resources.Messages Message
		{
			get
			{
				return messages;
			}
		}
	}
}
