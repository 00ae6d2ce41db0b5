namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Determines the layout type of the SuperTabControl.
    /// </summary>
    public enum eSuperTabControlLayoutType
    {
        /// <summary>
        /// Items are layed on single line.
        /// </summary>
        SingleLine,
        /// <summary>
        /// Items are layed on single line with highest priority to item fit into a width of control at
        /// expense of hiding groups.
        /// </summary>
        SingleLineFit,
        /// <summary>
        /// Items are layed on multiple lines if needed to fit all tabs.
        /// </summary>
        Multiline
    }
}
