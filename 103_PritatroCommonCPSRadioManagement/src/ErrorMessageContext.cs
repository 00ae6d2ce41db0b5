/*
 * Holds one error message for a dialog to bind to, raising a change notice when it is replaced.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ErrorMessageContext : ContextBase
    {
        #region Constructor

        /// <summary>
        /// Sets the field directly, so construction raises no change notice.
        /// </summary>
        public ErrorMessageContext(string message)
        {
            errorMessage = message;
        }

        #endregion

        #region Public Property

        private string errorMessage;

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                if (value != errorMessage)
                {
                    errorMessage = value;
                    RaisePropertyChanged(nameof(ErrorMessage));
                }
            }
        }

        #endregion
    }
}
