namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the style of the tab.
    /// </summary>
    public enum eTabStyle
    {
        /// <summary>
        /// Gets the Office 2007 OneNote 2007 style tabs
        /// </summary>
        OneNote2007,
        /// <summary>
        /// Gets the Visual Studio 2008 (and 2010) Dock style tabs.
        /// </summary>
        VisualStudio2008Dock,
        /// <summary>
        /// Gets the Visual Studio 2008 (and 2010) Document style tabs.
        /// </summary>
        VisualStudio2008Document,
        /// <summary>
        /// Office 2007 Normal style tabs with rounded corners.
        /// </summary>
        Office2007,
        /// <summary>
        /// Office 2010 Blue Backstage tabs, used on SuperTabControl with default TabStyle.
        /// </summary>
        Office2010BackstageBlue,
        /// <summary>
        /// Windows Media Player 12 Library tabs.
        /// </summary>
        WinMediaPlayer12
    }
}
