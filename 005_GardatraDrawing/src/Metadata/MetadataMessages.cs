/*
 * Holds one shared Messages table, built once from the "Messages" resource name and this class's
 * namespace.
 */
using Gardatra.Resources;

namespace Gardatra.Drawing.Metadata
{
	internal sealed class MetadataMessages
	{
		private MetadataMessages()
		{
		}

		public static Gardatra.Resources.Messages Message
		{
			get { return messages; }
		}

		private static readonly Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages( "Messages", typeof( MetadataMessages ).Namespace );
	}
}
