/*
 * Listener contract that starts from a port alone, or from an address, a secure configuration and
 * a subscription mode; registered handlers receive parsed packets and error reports.
 */
using System.Net;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    public interface IServerListener
    {
        void StartListner(IPAddress pnIpAddress, SecureServerConfiguration secureServerConfiguration, SubscriptionType lMode);

        void StartListner(int port);

        void ShutdownServer();

        bool IsServerRunning();

        int getPortNumber();

        void RegisterIncomingPacketHandler(PacketRecivedHandle hdl);

        void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl);
    }
}
