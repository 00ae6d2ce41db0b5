namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Specifies behavior of the up/down button during non-active state.
    /// </summary>
    public enum eUpDownButtonAutoChange
    {
        /// <summary>
        /// Buttons will be disabled when control does not have focus.
        /// </summary>
        None,
        /// <summary>
        /// Control will change the focused item on control when up/down button are clicked.
        /// </summary>
        FocusedItem,
        /// <summary>
        /// Control will change the previously focused item on control when up/down button are clicked.
        /// </summary>
        PreviousInputItem
    }
}
