namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Element ids of the structured stream the service answers with.
	/// </summary>
	internal sealed class Tag
	{
		public const int Submissions = 1;
		public const int Submission = 41;
		public const int Event = 43;
		public const int Photo = 45;

		private Tag()
		{
		}
	}

	/// <summary>
	/// Attribute ids of the structured stream the service answers with.
	/// </summary>
	internal sealed class Attribute
	{
		public const int Id = 1;
		public const int Date = 2;
		public const int Name = 3;
		public const int Flags = 106;
		public const int Owner = 300;
		public const int LastChange = 303;
		public const int AccessRightsChange = 306;
		public const int Utc = 320;

		private Attribute()
		{
		}
	}
}
