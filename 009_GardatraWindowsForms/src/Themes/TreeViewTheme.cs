namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Theme constants for the treeview theme
    /// </summary>
    public sealed class TreeViewTheme
    {
        /// <summary>
        /// The private constructor means no instances are created.
        /// </summary>
        TreeViewTheme() { }

        /// <summary>
        /// The name of the theme.
        /// </summary>
        public const string ThemeName = "TREEVIEW";

        /// <summary>
        /// Theme constants for the treeview item part
        /// </summary>
        public sealed class TreeItem
        {
            private TreeItem() { }
            /// <summary>
            /// The treeview item part.
            /// </summary>
            public const int PartId = 1;

            /// <summary>
            /// The treeview item is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The treeview item is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The treeview item is in a selected state.
            /// </summary>
            public const int Selected = 3;

            /// <summary>
            /// The treeview item is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The treeview item is in a selectednotfocus state.
            /// </summary>
            public const int SelectedNotFocus = 5;
        }

        /// <summary>
        /// Theme constants for the treeview glyph part
        /// </summary>
        public sealed class Glyph
        {
            private Glyph() { }
            /// <summary>
            /// The treeview glyph part.
            /// </summary>
            public const int PartId = 2;

            /// <summary>
            /// The treeview glyph is in a closed state.
            /// </summary>
            public const int Closed = 1;

            /// <summary>
            /// The treeview glyph is in a opened state.
            /// </summary>
            public const int Opened = 2;
        }

        /// <summary>
        /// Theme constants for the treeview branch part
        /// </summary>
        public sealed class Branch
        {
            private Branch() { }
            /// <summary>
            /// The treeview branch part.
            /// </summary>
            public const int PartId = 3;

            /// <summary>
            /// The treeview branch is in a normal state.
            /// </summary>
            public const int Normal = 1;
        }
    }
}
