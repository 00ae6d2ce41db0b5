/*
 * Server-side contract used by the TCP and TLS listeners: start from a port or from connection
 * info, stop, and register handlers.
 */
namespace SSLMangrComp.ConnectionLayer
{
    internal interface IServerWatcher
    {
        void StartListener(int port);

        void StartListener(PNConnectionInfo connInfo);

        void ShutdownServer();

        void SignalCloseStream();

        bool IsServerRunning();

        int getPortNumber();

        void RegisterIncomingPacketHandler(PacketRecivedHandle hdl);

        void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl);
    }
}
