namespace Gardatra
{
	using System.Resources;

	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	internal sealed class Messages
	{
		/// <summary>
		/// Private, so that no instance can be made; use only the static Message.
		/// </summary>
		private Messages()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		public static Resources.Messages Message
		{
			get
			{
				return messages;
			}
		}

		/// <summary>
		/// Created once, on first use of the type, and shared by all callers.
		/// </summary>
		private static readonly Gardatra.Resources.Messages messages = 
			new Gardatra.Resources.Messages("Messages", "Gardatra.Net.Resources");
	}
}
