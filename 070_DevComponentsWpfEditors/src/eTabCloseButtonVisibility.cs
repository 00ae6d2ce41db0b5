namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the Close button visibility.
    /// </summary>
    public enum eTabCloseButtonVisibility
    {
        /// <summary>
        /// Value is inherited from parent.
        /// </summary>
        Inherit,
        /// <summary>
        /// Close button is hidden.
        /// </summary>
        Hidden,
        /// <summary>
        /// Close button is visible.
        /// </summary>
        Visible,
        /// <summary>
        /// Close button is visible only on mouse over the tab item.
        /// </summary>
        VisibleOnMouseOver
    }
}
