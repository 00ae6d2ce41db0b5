using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// A protocol message: it builds its command, decodes its reply and can run itself over its
    /// executor's pipe.
    /// </summary>
    public interface IMessage
    {
        bool hasReply { get; }

        /// <summary>
        /// Milliseconds to wait for the reply; 0 leaves the executor's default.
        /// </summary>
        int ReadTimeout { get; set; }

        void ExecuteMessage();

        /// <summary>
        /// Writes the command into sendBuffer and returns its length (0 for no command).
        /// </summary>
        int BuildCommandMessage(byte[] sendBuffer);

        void DecodeReplyMessage(byte[] replyBuffer, int offset, int length);
    }

    /// <summary>
    /// Sends messages to a device over a communication pipe.
    /// </summary>
    public interface IMessageExecutor
    {
        ICommunicationPipe CommPipe { get; set; }

        void Setup();

        void TearDown();

        void SendAndReceiveMessage(IMessage msg);
    }
}
