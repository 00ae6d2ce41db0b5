using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Setup context for progress view
    /// </summary>
    public static class ContextUtility
    {
        /// <summary>
        /// Set up the progress dialog.
        /// </summary>
        /// <param name="warningMessage">
        /// The notification message assigned to the progress context.
        /// </param>
        /// <returns>The context referenced by the progress view.</returns>
        public static CpsProgressContext SetupProgressContext(string title, string description, bool isIndeterminate,
            UserOperationType operation,
            string warningMessage = null, bool isAutoClose = false, bool hideOption = true)
        {
            // Cancel is always turned off here, whatever the caller wants; hideOption is passed to
            // the constructor because it is not a settable property in this initializer.
            return new CpsProgressContext(hideOption)
            {
                Title = title,
                IsSupportCancel = false,
                ProgressDescription = description,
                IsIndeterminate = isIndeterminate,
                Operation = operation,
                NotificationMessage = warningMessage,
                IsAutoClose = isAutoClose
            };
        }

        /// <summary>
        /// Set up the progress dialog of a step that reports no percentage (indeterminate).
        /// </summary>
        public static CpsProgressContext SetupProgressContext(string title, string description, UserOperationType UserOpType)
        {
            return SetupProgressContext(title, description, true, UserOpType);
        }
    }
}
