namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Theme constants for the toolbar theme
    /// </summary>
    public sealed class ToolBarTheme
    {
        /// <summary>
        /// A constants container only, so no instances are created.
        /// </summary>
        private ToolBarTheme() { }

        /// <summary>
        /// The name of the theme.
        /// </summary>
        public const string ThemeName = "TOOLBAR";
        
        /// <summary>
        /// Theme constants for the toolbar button part
        /// </summary>
        public sealed class Button
        {
            private Button() { }
            /// <summary>
            /// The toolbar button part.
            /// </summary>
            public const int PartId = 1;

            /// <summary>
            /// The toolbar button is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The toolbar button is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The toolbar button is in a pushed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The toolbar button is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The toolbar button is in a checked state.
            /// </summary>
            public const int Checked = 5;

            /// <summary>
            /// The toolbar button is in a hot and checked state.
            /// </summary>
            public const int HotChecked = 6;
        }

        /// <summary>
        /// Theme constants for the toolbar dropdown button part
        /// </summary>
        public sealed class DropDownButton
        {
            private DropDownButton() { }

            /// <summary>
            /// The toolbar dropdown button part.
            /// </summary>
            public const int PartId = 2;

            /// <summary>
            /// The toolbar dropdown button is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The toolbar dropdown button is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The toolbar dropdown button is in a pushed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The toolbar dropdown button is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The toolbar dropdown button is in a checked state.
            /// </summary>
            public const int Checked = 5;

            /// <summary>
            /// The toolbar dropdown button is in a hot and checked state.
            /// </summary>
            public const int HotChecked = 6;
        }

        /// <summary>
        /// Theme constants for the toolbar split button part
        /// </summary>
        public sealed class SplitButton
        {
            private SplitButton() { }

            /// <summary>
            /// The toolbar split button part.
            /// </summary>
            public const int PartId = 3;

            /// <summary>
            /// The toolbar split button is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The toolbar split button is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The toolbar split button is in a pushed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The toolbar split button is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The toolbar split button is in a checked state.
            /// </summary>
            public const int Checked = 5;

            /// <summary>
            /// The toolbar split button is in a hot and checked state.
            /// </summary>
            public const int HotChecked = 6;
        }

        /// <summary>
        /// Theme constants for the toolbar split button dropdown part
        /// </summary>
        public sealed class SplitButtonDropDown
        {
            private SplitButtonDropDown() { }

            /// <summary>
            /// The toolbar split button dropdown part.
            /// </summary>
            public const int PartId = 4;

            /// <summary>
            /// The toolbar split button dropdown is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The toolbar split button dropdown is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The toolbar split button dropdown is in a pushed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The toolbar split button dropdown is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The toolbar split button dropdown is in a checked state.
            /// </summary>
            public const int Checked = 5;

            /// <summary>
            /// The toolbar split button dropdown is in a hot and checked state.
            /// </summary>
            public const int HotChecked = 6;
        }

        /// <summary>
        /// Theme constants for the toolbar separator part
        /// </summary>
        public sealed class Separator
        {
            private Separator() { }

            /// <summary>
            /// The toolbar separator part.
            /// </summary>
            public const int PartId = 5;

            /// <summary>
            /// The toolbar separator is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The toolbar separator is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The toolbar separator is in a pushed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The toolbar separator is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The toolbar separator is in a checked state.
            /// </summary>
            public const int Checked = 5;

            /// <summary>
            /// The toolbar separator is in a hot and checked state.
            /// </summary>
            public const int HotChecked = 6;
        }

        /// <summary>
        /// Theme constants for the toolbar separator vertical part
        /// </summary>
        public sealed class SeparatorVertical
        {
            private SeparatorVertical() { }

            /// <summary>
            /// The toolbar separator vertical part.
            /// </summary>
            public const int PartId = 6;

            /// <summary>
            /// The toolbar separator vertical is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The toolbar separator vertical is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The toolbar separator vertical is in a pushed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The toolbar separator vertical is in a disabled state.
            /// </summary>
            public const int Disabled = 4;

            /// <summary>
            /// The toolbar separator vertical is in a checked state.
            /// </summary>
            public const int Checked = 5;

            /// <summary>
            /// The toolbar separator vertical is in a hot and checked state.
            /// </summary>
            public const int HotChecked = 6;
        }
    }
}
