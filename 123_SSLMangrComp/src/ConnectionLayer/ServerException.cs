/*
 * Exception whose Message is the string given to its constructor, otherwise null.
 */
using System;

namespace SSLMangrComp.ConnectionLayer
{
    class ServerException : Exception
    {
        public ServerException() { }
        public ServerException(string message) { Message = message; }
        public override string Message { get; }
    }
}
