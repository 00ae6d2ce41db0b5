namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the animation type.
    /// </summary>
    public enum eStateAnimationType
    {
        /// <summary>
        /// Animates scrolling of the tab from right-to-left.
        /// </summary>
        ScrollFromRightToLeft = 0,
        /// <summary>
        /// Animates scrolling of the tab from left-to-right.
        /// </summary>
        ScrollFromLeftToRight = 1,
        /// <summary>
        /// Animates sliding and reveal of the tab from bottom, moving upwards.
        /// </summary>
        ScrollUpwards = 2,
        /// <summary>
        /// Animates sliding and reveal of the tabs from top, moving downwards.
        /// </summary>
        ScrollDownards = 3,
        /// <summary>
        /// Animates content sliding from its current position towards the right side
        /// where the new content is slided in.
        /// </summary>
        SlideFromRightToLeft = 4,
        /// <summary>
        /// Animates contnet sliding from its current position towards the left side
        /// where the new content is slided in.
        /// </summary>
        SlideFromLeftToRight = 5,
        /// <summary>
        /// Animates content fading from one to another.
        /// </summary>
        FadeIn = 6
    }
}
