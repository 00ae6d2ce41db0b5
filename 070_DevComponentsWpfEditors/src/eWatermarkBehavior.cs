namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies watermark behavior for the TextBoxX control.
    /// </summary>
    public enum eWatermarkBehavior
    {
        /// <summary>
        /// Specifies that watermark will be hidden when control receives focus and the
        /// "NoTextBorder" state will be set.
        /// </summary>
        HideOnFocus,
        /// <summary>
        /// Specifies that watermark will be hidden if text is not empty and control is in
        /// "NoTextBorder" state.
        /// </summary>
        HideNonEmpty
    }
}
