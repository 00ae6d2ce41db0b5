using System.IO;

namespace Pritatro.Common.Communication.CommunicationPipe
{
    /// <summary>
    /// The transport below the protocols: a serial port, a socket or an HTTP connection to a
    /// device.
    /// </summary>
    public interface ICommunicationPipe
    {
        bool IsOpen { get; }

        /// <summary>
        /// Milliseconds ReceiveData waits for data.
        /// </summary>
        int ReceiveTimeout { get; set; }

        bool OpenPort(int timeout);

        void ClosePort();

        /// <summary>
        /// Returns the number of bytes sent.
        /// </summary>
        int SendData(byte[] buffer, int offset, int count);

        /// <summary>
        /// The bytes that arrived, or null when the pipe is closed.
        /// </summary>
        byte[] ReceiveData();

        /// <summary>
        /// The pipe as a stream, or null when the pipe has none.
        /// </summary>
        Stream GetStream();
    }
}
