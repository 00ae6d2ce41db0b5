/*
 * Event data pairing an error code with a message; a null message is replaced by fixed fallback
 * text.
 */
namespace Bootstrapper.Shared.EventArgs
{
    public class ErrorEventArgs(int errorCode, string errorMessage) : System.EventArgs
    {
        public int ErrorCode { get; } = errorCode;

        public string ErrorMessage { get; } = errorMessage ?? "Unknown error occured.";
    }
}
