/*
 * Static holder, with a private constructor, for the shared resource object that is indexed by an
 * Errors value to get exception text.
 */
namespace Gardatra.AlmeLor.P2P
{
    internal class Messages
    {
        private Messages()
		{
		}
        
		static Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages( "Messages", "Gardatra.AlmeLor.P2P" );

		public static Gardatra.Resources.Messages Message
		{
			get
			{
				return messages;
			}
		}
    }
}
