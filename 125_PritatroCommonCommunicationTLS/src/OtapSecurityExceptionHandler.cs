/*
 * Maps TlsException failures to device and key identity errors. HandleInnerException translates an
 * inner CommonCommunicationException. SelectErrorCode translates alerts and keeps the TlsException
 * as the inner exception. The two tables agree: a handshake_failure alert and an inner PSK_MISSING
 * both end as INVALID_KEY_ID, and a bad_record_mac alert and an inner HANDSHAKE_FAILURE both end
 * as INVALID_DEVICE_ID.
 */
using CommonCommunicationError;
using Org.BouncyCastle.Crypto.Tls;
using System;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// OtapSecurityExceptionHandler class
    /// </summary>
    /// 
    public class OtapSecurityExceptionHandler : ISecurityExceptionHandler
    {
        #region Public Methods
        /// <summary>
        /// This function is used to handle common exception
        /// while creating OTAP pipe
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public Exception HandleException(TlsException ex)
        {
            // This check runs before the alert is read, so an inner error code wins over whatever
            // alert the TlsException holds.
            if (ex.InnerException is CommonCommunicationException comComException)
            {
                return HandleInnerException(comComException);
            }

            var alertDescription = new ExceptionAlertDescription(ex);

            if (alertDescription.Value == null)
            {
                return new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
            }
            return SelectErrorCode(alertDescription, ex);

        }


        #endregion

        #region Private Methods
        private static Exception HandleInnerException(CommonCommunicationException innerException)
        {
            // The original exception is kept as the inner exception of the new one, and codes not
            // listed pass through unchanged.
            switch (innerException.ErrorCode)
            {
                case (int)CommonCommunicationErrorCode.HANDSHAKE_FAILURE:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.INVALID_DEVICE_ID, innerException);
                case (int)CommonCommunicationErrorCode.PSK_MISSING:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.INVALID_KEY_ID, innerException);
                default:
                    return innerException;
            }

        }

        /// <summary>
        /// Unlike the other handlers, this one receives the whole TlsException so that the two
        /// identity codes can wrap it.
        /// </summary>
        private Exception SelectErrorCode(ExceptionAlertDescription alertDescription, Exception oldException)
        {
            switch (alertDescription.Value)
            {
                case (byte)AlertDescription.handshake_failure:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.INVALID_KEY_ID, oldException);

                case (byte)AlertDescription.bad_record_mac:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.INVALID_DEVICE_ID, oldException);

                case (byte)AlertDescription.internal_error:
                    // Here the TlsException's own inner exception is surfaced, not the
                    // TlsException itself.
                    if (oldException.InnerException != null)
                    {
                        return oldException.InnerException;
                    }
                    else
                    {
                        return new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
                    }

                // Other alerts, like a missing one, give UNDEFINED_ERR without an inner exception.
                default:
                    return new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);

            }
        }
        #endregion


    }
}
