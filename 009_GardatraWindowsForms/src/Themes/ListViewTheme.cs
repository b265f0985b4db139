/*
 * Gives the list view theme class name and, in each nested class, a part id with the state values
 * that part takes. Only list items have more than Normal: they add Hot, Selected, Disabled and
 * SelectedNotFocus as 2 to 5.
 */
namespace Gardatra.Windows.Forms.Themes {
	public sealed class ListViewTheme {
		public const string ThemeName = "LISTVIEW";

		/// <summary>
		/// The private constructor keeps the class from being created, so it only groups constants.
		/// </summary>
		private ListViewTheme() {
			// Nothing
		}

		public sealed class ListItem {
			public const int PartId = 1;
			public const int Normal = 1;
			public const int Hot = 2;
			public const int Selected = 3;
			public const int Disabled = 4;
			public const int SelectedNotFocus = 5;

			private ListItem() {
				// Nothing
			}
		}

		public sealed class ListGroup {
			public const int PartId = 2;
			public const int Normal = 1;

			private ListGroup() {
				// Nothing
			}
		}

		public sealed class ListDetail {
			public const int PartId = 3;
			public const int Normal = 1;

			private ListDetail() {
				// Nothing
			}
		}

		public sealed class ListSortedDetail {
			public const int PartId = 4;
			public const int Normal = 1;

			private ListSortedDetail() {
				// Nothing
			}
		}

		public sealed class EmptyText {
			public const int PartId = 5;
			public const int Normal = 1;

			private EmptyText() {
				// Nothing
			}
		}
	}
}
