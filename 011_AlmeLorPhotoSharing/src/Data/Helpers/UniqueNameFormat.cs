/*
 * Integer codes for a unique-name record and its fields, held as constants in a class with only a
 * private constructor.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers {
	internal sealed class UniqueNameFormat {
		public const int UniqueName = 1;
		public const int Guid = 1;
		public const int Name = 2;
		public const int Hash = 3;
		public const int Overrule = 4;

		private UniqueNameFormat() { }
	}
}
