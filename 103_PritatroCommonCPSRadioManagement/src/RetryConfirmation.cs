/*
 * Prism confirmation type that adds no members to the base Confirmation.
 */
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RetryConfirmation : Confirmation
    {
    }
}
