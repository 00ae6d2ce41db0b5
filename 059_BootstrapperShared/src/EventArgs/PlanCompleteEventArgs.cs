/*
 * Event data for the end of planning: a success flag plus an optional error message.
 */
namespace Bootstrapper.Shared.EventArgs
{
    public class PlanCompleteEventArgs(bool success, string errorMessage = "") : System.EventArgs
    {
        public bool Success { get; } = success;

        public string ErrorMessage { get; } = errorMessage;
    }
}
