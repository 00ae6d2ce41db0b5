using System.Runtime.InteropServices;
using SSLManagerError;

namespace SSLMangrComp
{
    [ComVisible(true)]
    public struct ErrorReport
    {
        /// <summary>
        /// Error category that defines what is the main responsibility for this error
        /// </summary>
        public uint  ErrCat;      //ErrorCategory = offer more details about the responsibility for the error
        public SSLManagerErrorCode ErrorID;      // Offer more details as to the root cause of the error.
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errCat">Category that main responsibility for this error</param>
        /// <param name="errId">Reason for the error</param>
        public ErrorReport(ErrorCategory errCat, SSLManagerErrorCode errId)
        {
            // The category is stored as its uint value; 0 means no category, which is the value
            // ErrorReporter resets to.
            ErrCat = (uint)errCat;
            ErrorID = errId;
        }
    }
}
