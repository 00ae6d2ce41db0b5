/*
 * Client contract for sending bytes to an address and port; one Connect overload also takes a
 * secure client configuration.
 */
using System.Net;
using System.Net.Sockets;
using SSLMangrComp.ConnectionLayer;

namespace SSLMangrComp.Connectors
{
    internal interface IClientConnector
    {
        void Connect(IPAddress pnIpAddress, int portNumber, SecureClientConfiguration clientConfig);

        void Connect(IPAddress pnIpAddress, int portNumber);

        void ShutdownClient();

        void WriteData(byte[] dataToWrite);
    }

}
