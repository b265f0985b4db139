namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Theme constants for the trackbar theme
    /// </summary>
    public sealed class TrackBarTheme
    {
        /// <summary>
        /// Constants only, so no instances are created.
        /// </summary>
        private TrackBarTheme() { }

        /// <summary>
        /// The name of the theme.
        /// </summary>
        public const string ThemeName = "TRACKBAR";

        /// <summary>
        /// Theme constants for the trackbar track part
        /// </summary>
        public sealed class Track
        {
            private Track() { }
            /// <summary>
            /// The trackbar track part.
            /// </summary>
            public const int PartId = 1;

            /// <summary>
            /// The trackbar track is in a normal state.
            /// </summary>
            public const int Normal = 1;
        }

        /// <summary>
        /// Theme constants for the trackbar trackvertical part
        /// </summary>
        public sealed class TrackVertical
        {
            private TrackVertical() { }
            /// <summary>
            /// The trackbar trackvertical part.
            /// </summary>
            public const int PartId = 2;

            /// <summary>
            /// The trackbar trackvertical is in a normal state.
            /// </summary>
            public const int Normal = 1;
        }

        /// <summary>
        /// Theme constants for the trackbar thumb part
        /// </summary>
        public sealed class Thumb
        {
            private Thumb() { }
            /// <summary>
            /// The trackbar thumb part.
            /// </summary>
            public const int PartId = 3;

            /// <summary>
            /// The trackbar thumb is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The trackbar thumb is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The trackbar thumb is in a pressed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The trackbar thumb is in a focused state.
            /// </summary>
            public const int Focused = 4;

            /// <summary>
            /// The trackbar thumb is in a disabled state.
            /// </summary>
            public const int Disabled = 5;
        }

        /// <summary>
        /// Theme constants for the trackbar thumbbottom part
        /// </summary>
        public sealed class ThumbBottom
        {
            private ThumbBottom() { }
            /// <summary>
            /// The trackbar thumbbottom part.
            /// </summary>
            public const int PartId = 4;

            /// <summary>
            /// The trackbar thumbbottom is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The trackbar thumbbottom is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The trackbar thumbbottom is in a pressed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The trackbar thumbbottom is in a focused state.
            /// </summary>
            public const int Focused = 4;

            /// <summary>
            /// The trackbar thumbbottom is in a disabled state.
            /// </summary>
            public const int Disabled = 5;
        }

        /// <summary>
        /// Theme constants for the trackbar thumbtop part
        /// </summary>
        public sealed class ThumbTop
        {
            private ThumbTop() { }
            /// <summary>
            /// The trackbar thumbtop part.
            /// </summary>
            public const int PartId = 5;

            /// <summary>
            /// The trackbar thumbtop is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The trackbar thumbtop is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The trackbar thumbtop is in a pressed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The trackbar thumbtop is in a focused state.
            /// </summary>
            public const int Focused = 4;

            /// <summary>
            /// The trackbar thumbtop is in a disabled state.
            /// </summary>
            public const int Disabled = 5;
        }

        /// <summary>
        /// Theme constants for the trackbar thumbvertical part
        /// </summary>
        public sealed class ThumbVertical
        {
            private ThumbVertical() { }
            /// <summary>
            /// The trackbar thumbvertical part.
            /// </summary>
            public const int PartId = 6;

            /// <summary>
            /// The trackbar thumbvertical is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The trackbar thumbvertical is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The trackbar thumbvertical is in a pressed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The trackbar thumbvertical is in a focused state.
            /// </summary>
            public const int Focused = 4;

            /// <summary>
            /// The trackbar thumbvertical is in a disabled state.
            /// </summary>
            public const int Disabled = 5;
        }

        /// <summary>
        /// Theme constants for the trackbar thumbleft part
        /// </summary>
        public sealed class ThumbLeft
        {
            private ThumbLeft() { }
            /// <summary>
            /// The trackbar thumbleft part.
            /// </summary>
            public const int PartId = 7;

            /// <summary>
            /// The trackbar thumbleft is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The trackbar thumbleft is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The trackbar thumbleft is in a pressed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The trackbar thumbleft is in a focused state.
            /// </summary>
            public const int Focused = 4;

            /// <summary>
            /// The trackbar thumbleft is in a disabled state.
            /// </summary>
            public const int Disabled = 5;
        }

        /// <summary>
        /// Theme constants for the trackbar thumbright part
        /// </summary>
        public sealed class ThumbRight
        {
            private ThumbRight() { }
            /// <summary>
            /// The trackbar thumbright part.
            /// </summary>
            public const int PartId = 8;

            /// <summary>
            /// The trackbar thumbright is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The trackbar thumbright is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The trackbar thumbright is in a pressed state.
            /// </summary>
            public const int Pressed = 3;

            /// <summary>
            /// The trackbar thumbright is in a focused state.
            /// </summary>
            public const int Focused = 4;

            /// <summary>
            /// The trackbar thumbright is in a disabled state.
            /// </summary>
            public const int Disabled = 5;
        }

        /// <summary>
        /// Theme constants for the trackbar tics part
        /// </summary>
        public sealed class Tics
        {
            private Tics() { }
            /// <summary>
            /// The trackbar tics part.
            /// </summary>
            public const int PartId = 9;

            /// <summary>
            /// The trackbar tics is in a normal state.
            /// </summary>
            public const int Normal = 1;
        }

        /// <summary>
        /// Theme constants for the trackbar ticsvertical part
        /// </summary>
        public sealed class TicsVertical
        {
            private TicsVertical() { }
            /// <summary>
            /// The trackbar ticsvertical part.
            /// </summary>
            public const int PartId = 10;

            /// <summary>
            /// The trackbar ticsvertical is in a normal state.
            /// </summary>
            public const int Normal = 1;
        }
    }
}
