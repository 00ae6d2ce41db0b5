namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the SuperTabItem State.
    /// </summary>
    public enum eTabItemState
    {
        /// <summary>
        /// Normal state.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Normal and mouse is over the tab item.
        /// </summary>
        NormalMouseOver = 1,
        /// <summary>
        /// Tab item is selected.
        /// </summary>
        Selected = 2,
        /// <summary>
        /// Tab item is selected and mouse is over the tab item.
        /// </summary>
        SelectedMouseOver = 3
    }
}
