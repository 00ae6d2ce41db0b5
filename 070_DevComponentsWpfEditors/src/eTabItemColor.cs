namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the predefined tab item colors.
    /// </summary>
    public enum eTabItemColor
    {
        /// <summary>
        /// Default or no color.
        /// </summary>
        Default,
        /// <summary>
        /// Use custom tab colors.
        /// </summary>
        Custom,
        /// <summary>
        /// Yellow tab item color.
        /// </summary>
        Yellow,
        /// <summary>
        /// Green tab item color.
        /// </summary>
        Green,
        /// <summary>
        /// Red tab item color.
        /// </summary>
        Red,
        /// <summary>
        /// Purple tab item color.
        /// </summary>
        Purple,
        /// <summary>
        /// Cyan tab item color.
        /// </summary>
        Cyan,
        /// <summary>
        /// Orange tab item color.
        /// </summary>
        Orange,
        /// <summary>
        /// Magenta tab item color.
        /// </summary>
        Magenta,
        /// <summary>
        /// Blue Mist tab item color.
        /// </summary>
        BlueMist,
        /// <summary>
        /// Purple Mist tab item color.
        /// </summary>
        PurpleMist,
        /// <summary>
        /// Tan tab item color.
        /// </summary>
        Tan,
        /// <summary>
        /// Lemon tab item color.
        /// </summary>
        Lemon,
        /// <summary>
        /// Apple tab item color.
        /// </summary>
        Apple,
        /// <summary>
        /// Silver tab item color.
        /// </summary>
        Silver
    }
}
