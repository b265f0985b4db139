/*
 * Holds one resource message set, built once at type initialization and returned to every caller
 * through Message.
 */
using Gardatra.Resources;

namespace Gardatra
{
	internal sealed class Messages
	{
		private Messages()
		{
		}

		private static readonly Resources.Messages messages = new Resources.Messages("Messages", "Gardatra");

		public static Resources.Messages Message
		{
			get
			{
				return messages;
			}
		}
	}
}
