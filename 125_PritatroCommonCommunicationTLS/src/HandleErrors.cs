using GeneralError;

namespace Pritatro.Common.Communication.TLS
{
    internal static class HandleErrors
    {
        /// <summary>
        /// Throws PARAM_ERROR unless buffer holds length bytes from start.
        /// </summary>
        public static void ValidateArrayStartLength(byte[] buffer, int start, int length)
        {
            if (buffer == null || start < 0 || length < 0 || start + length > buffer.Length)
            {
                throw new GeneralException(GeneralErrorCode.PARAM_ERROR);
            }
        }
    }
}
