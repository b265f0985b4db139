/*
 * Holds one shared resource message table, built once by name, which ImageUtility indexes for
 * exception texts.
 */
namespace Gardatra.Drawing
{
    internal sealed class Messages
    {
        private static readonly Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages("Messages");

        private Messages() { }

        public static Gardatra.Resources.Messages Message { get { return messages; } }
    }
}
