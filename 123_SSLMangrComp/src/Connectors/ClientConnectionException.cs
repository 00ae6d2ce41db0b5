/*
 * Exception carrying a caller-supplied Message; the parameterless constructor leaves Message null.
 */
using System;

namespace SSLMangrComp.Connectors
{
    class ClientConnectionException : Exception
    {
        public ClientConnectionException() { }
        public ClientConnectionException(string message) { Message = message; }
        public override string Message { get; }
    }
}
