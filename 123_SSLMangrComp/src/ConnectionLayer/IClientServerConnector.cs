/*
 * Combines client sending with server listening, and adds a timeout setter.
 */
using SSLMangrComp.Connectors;

namespace SSLMangrComp.ConnectionLayer
{
    internal interface IClientServerConnector : IClientConnector, IServerListener
    {
        void SetTimeOutVal(int secsTime);
    }
}
