/*
 * Per-connection reader: Read runs the receive loop and Close ends it.
 */
namespace SSLMangrComp.ConnectionLayer
{
    public interface IServerWorker
    {
        void Close();

        void Read();
    }
}
