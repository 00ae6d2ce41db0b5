/*
 * Adds the request that asks the shell to close the query editor.
 */
namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial interface IInteraction
    {
        void CloseQueryEditor();
    }
}
