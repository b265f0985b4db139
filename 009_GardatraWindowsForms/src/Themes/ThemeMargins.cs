namespace Gardatra.Windows.Forms.Themes
{
    /// <summary>
    /// The types of margins that are possible.
    /// </summary>
    public sealed class ThemeMargins
    {
        /// <summary>
        /// Sizing margins
        /// </summary>
        public const int SizingMargins = 3601;

        /// <summary>
        /// Content margins
        /// </summary>
        public const int ContentMargins = 3602;

        /// <summary>
        /// Caption margins
        /// </summary>
        public const int CaptionMargins = 3603;

        /// <summary>
        /// Holds only constants, so no instances are created.
        /// </summary>
        private ThemeMargins() { }
    }
}
