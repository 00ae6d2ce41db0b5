using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The clipboard could not be read or written (reported with ClipboardWarningResultItem).
    /// </summary>
    public class DefaultClipboardException : Exception
    {
        public DefaultClipboardException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
