using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// The client's requests to its views to show a dialog.
    /// </summary>
    public interface IInteraction
    {
        /// <summary>
        /// Shows the progress dialog of a CPS run; the dialog follows the context as it changes.
        /// </summary>
        void ShowCpsProgressDialog(CpsProgressContext progressContext);
    }
}
