/*
 * Exception whose Message returns the text passed to its constructor, or null when built without
 * one.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;
using System.Runtime.Remoting;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using SSLMangrComp;

namespace SSLMangrComp.Connectors
{
	class ClientConnectionException : Exception 
	{		
		private string m_message; 

		public ClientConnectionException() {}

		public ClientConnectionException(string message) 
		{
			m_message = message;		
		}
		public override string Message
		{
			get
			{
				return m_message;
			}
		}
        
	}
}
