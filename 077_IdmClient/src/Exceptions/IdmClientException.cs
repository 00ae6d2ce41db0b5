/*
 * Exception raised by the IDM client when a token request fails, optionally wrapping the
 * underlying cause.
 */
using System;

namespace IdmClient.Exceptions
{
    public class IdmClientException : Exception
    {
        public IdmClientException(string message) : base(message)
        {

        }
        public IdmClientException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
