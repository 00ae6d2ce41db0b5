/*
 * Declares the client role: connecting to an address and port with or without certificate
 * material, writing raw bytes, and shutting down.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting;

namespace SSLMangrComp.Connectors
{
	internal interface IClientConnector
	{
		void Connect(IPAddress pnIPAddress, int portNumber, string CACertificate, string ClientKey, string ClientKeyPassphrase, string CpiherSuite);
		void Connect(IPAddress pnIPAddress, int portNumber);
		void ShutdownClient();

		void WriteData(byte[] dataToWrite);
	}
}
