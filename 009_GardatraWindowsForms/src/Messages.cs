/*
 * Holds one shared resource message set, created once on first use of the class and exposed
 * through a static property.
 */
using Gardatra.Resources;

namespace Gardatra.Windows.Forms
{
    internal class Messages
    {
		private static readonly Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages("Messages","Gardatra.Windows.Forms.Resources");

		private Messages() {}

        public static Gardatra.Resources.Messages Message
		{
			get
			{
				return messages;
			}
		}
    }
}
