/*
 * Exception whose Message returns only the string passed to its constructor, so an instance built
 * with no arguments reports a null message.
 */
using System;

namespace SSLMangrComp.ConnectionLayer
{
    class ServerException : Exception
    {
        string m_message; 
        public ServerException(){}

        public ServerException(string message)
        {
            this.m_message = message; 
        }

        public override string Message
        {
            get
            {
                return this.m_message; 
            }
        }
    }
}
