using System.Text;

namespace BL.Operations.Utility
{
    /// <summary>
    /// The error messages of the BL operations kept in memory for the current process.
    /// </summary>
    public class MemoryErrorLog
    {
        private readonly StringBuilder messages = new StringBuilder();

        public static MemoryErrorLog Instance { get; } = new MemoryErrorLog();

        public string RetrieveErrorMessage()
        {
            return messages.ToString();
        }
    }
}
