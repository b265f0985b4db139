namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// Theme constants for the tooltip theme
    /// </summary>
    public sealed class TooltipTheme
    {
        /// <summary>
        /// Constants only, so no instances are created.
        /// </summary>
        private TooltipTheme() { }

        /// <summary>
        /// The name of the theme.
        /// </summary>
        public const string ThemeName = "TOOLTIP";

        /// <summary>
        /// Theme constants for the tooltip standard part
        /// </summary>
        public sealed class Standard
        {
            private Standard() { }
            /// <summary>
            /// The tooltip standard part.
            /// </summary>
            public const int PartId = 1;

            /// <summary>
            /// The tooltip standard is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The tooltip standard is in a link state.
            /// </summary>
            public const int Link = 2;
        }

        /// <summary>
        /// Theme constants for the tooltip standardtitle part
        /// </summary>
        public sealed class StandardTitle
        {
            private StandardTitle() { }
            /// <summary>
            /// The tooltip standardtitle part.
            /// </summary>
            public const int PartId = 2;

            /// <summary>
            /// The tooltip standardtitle is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The tooltip standardtitle is in a link state.
            /// </summary>
            public const int Link = 2;
        }

        /// <summary>
        /// Theme constants for the tooltip balloon part
        /// </summary>
        public sealed class Balloon
        {
            private Balloon() { }
            /// <summary>
            /// The tooltip balloon part.
            /// </summary>
            public const int PartId = 3;

            /// <summary>
            /// The tooltip balloon is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The tooltip balloon is in a link state.
            /// </summary>
            public const int Link = 2;
        }

        /// <summary>
        /// Theme constants for the tooltip balloontitle part
        /// </summary>
        public sealed class BalloonTitle
        {
            private BalloonTitle() { }
            /// <summary>
            /// The tooltip balloontitle part.
            /// </summary>
            public const int PartId = 4;

            /// <summary>
            /// The tooltip balloontitle is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The tooltip balloontitle is in a link state.
            /// </summary>
            public const int Link = 2;
        }

        /// <summary>
        /// Theme constants for the tooltip close part
        /// </summary>
        public sealed class Close
        {
            private Close() { }
            /// <summary>
            /// The tooltip close part.
            /// </summary>
            public const int PartId = 5;

            /// <summary>
            /// The tooltip close is in a normal state.
            /// </summary>
            public const int Normal = 1;

            /// <summary>
            /// The tooltip close is in a hot state.
            /// </summary>
            public const int Hot = 2;

            /// <summary>
            /// The tooltip close is in a pressed state.
            /// </summary>
            public const int Pressed = 3;
        }
    }
}
