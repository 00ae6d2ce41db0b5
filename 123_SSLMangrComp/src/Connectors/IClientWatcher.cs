/*
 * Client contract configured from connection info rather than from a raw address and port.
 */
namespace SSLMangrComp.Connectors
{
    internal interface IClientWatcher
    {
        void Connect(PNConnectionInfo connInfo);

        void ShutdownClient();

        void WriteData(byte[] dataToWrite);
    }
}
