namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies SuperTabItem color part.
    /// </summary>
    public enum eSuperTabItemColorPart
    {
        /// <summary>
        /// Background color.
        /// </summary>
        Background,
        /// <summary>
        /// Border color.
        /// </summary>
        Border,
        /// <summary>
        /// Border inner color.
        /// </summary>
        BorderInner,
        /// <summary>
        /// Foreground color.
        /// </summary>
        Foreground,
        /// <summary>
        /// Content background color.
        /// </summary>
        ContentBackground,
        /// <summary>
        /// Content border color.
        /// </summary>
        ContentBorder,
        /// <summary>
        /// Content inner border color (may not apply based on the visual style).
        /// </summary>
        ContentInnerBorder
    }
}
