/*
 * Contract for a client connection that layers TLS over a communication pipe. Connect must run
 * first. Receives are either framed with a size header or of a caller-given length, and sends are
 * either raw or framed.
 */
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication.TLS.TlsPskForAstro
{
    public interface ITlsHandler
    {
        bool IsSecurityLayerInitialized { get; set; }
        ICommunicationPipe Pipe { get; }

        void Connect(int timeout = -1);
        int ReceiveData(byte[] buffer, int length);
        int ReceiveData(byte[] buffer, int start, int timeout);
        int ReceiveData(byte[] buffer, int start, int timeout, int expectedLength);
        int SendData(byte[] buffer, int len);
        void SendData(byte[] buffer, int offset, int length);
        void Uninitialize();
    }
}
