/*
 * Turns a BouncyCastle TlsException into the exception handed back to the caller. A
 * CommonCommunicationException already carried as the inner exception passes through untouched.
 * Otherwise the alert read by ExceptionAlertDescription picks a code in SelectErrorCode, where
 * only handshake_failure gets a code of its own.
 */
using CommonCommunicationError;
using Org.BouncyCastle.Crypto.Tls;
using System;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// This class decodes alert to error code supported by MKZ's Pipe Manager transport layer
    /// </summary>
    public class MkzSecurityExceptionHandler : ISecurityExceptionHandler
    {
        #region Public region
        /// <summary>
        /// Returns exception supported by Mkz's Pipe Manager
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public Exception HandleException(TlsException ex)
        {
            // An error raised below the TLS layer keeps its own code and is not reclassified by
            // the alert.
            if(ex.InnerException is CommonCommunicationException comComException)
            {
                return comComException;
            }
           
            var alertDescription = new ExceptionAlertDescription(ex);

            // With no alert value there is nothing to map, so the generic code is returned.
            if (alertDescription.Value == null)
            {
                return new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
            }

            // Only the inner exception is passed on, so no result here wraps the TlsException.
            return SelectErrorCode(alertDescription, ex.InnerException);
        }
        #endregion 

        #region Private region
        private Exception SelectErrorCode(ExceptionAlertDescription alertDescription, Exception innerException)
        {
            switch (alertDescription.Value)
            {
                case (byte)AlertDescription.handshake_failure:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.HANDSHAKE_FAILURE);

                case (byte)AlertDescription.internal_error:
                    // internal_error has no code of its own, so the underlying cause is returned
                    // as is and may be of any exception type.
                    if (innerException != null)
                    {
                        return innerException;
                    }
                    else
                    {
                        return new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
                    }

                default:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
            }
        }
        #endregion 
    }
}
