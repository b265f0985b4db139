using Gardatra.Resources;

namespace AlmeLor.Client
{
	/// <summary>
	/// Contains all messages that are used in this assembly.
	/// </summary>
	internal class Messages
	{
        #region Fields

		/// <summary>
		/// Loaded once for the whole assembly from the "Messages" resources.
		/// </summary>
		private static Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages("Messages", "AlmeLor.Client.Resources");

		public static Gardatra.Resources.Messages Message
		{
			get { return messages; }
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// A private constructor prevents instances; only the static member is used.
		/// </summary>
		private Messages() { }
		#endregion
	}
}
