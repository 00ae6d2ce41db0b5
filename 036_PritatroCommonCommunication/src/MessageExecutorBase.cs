/*
 * Sends messages to a device one at a time and decodes each reply. Setup opens the pipe before any
 * message is sent and TearDown closes it. In between, each SendAndReceiveMessage lets a subclass
 * prepare the message, has the message build its command into the shared sendBuffer, checks the
 * length, then sends and reads. Subclasses can change a step by overriding preSendMessage,
 * validateSendBuffer or Execute.
 */
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Runs a message over CommPipe: the command is built into sendBuffer, checked, sent, and a
    /// reply, when the message has one, is read and handed to the message to decode.
    /// </summary>
    public abstract class MessageExecutorBase : IMessageExecutor
    {
        /// <summary>
        /// Every message sent through this executor reuses this one buffer, so BuildCommandMessage
        /// can write at most Definitions.MaxTransportPacketSize bytes.
        /// </summary>
        protected byte[] sendBuffer = new byte[Definitions.MaxTransportPacketSize];

        public ICommunicationPipe CommPipe { get; set; }

        public virtual void Setup()
        {
            // The port opens with the pipe's current timeout; with no pipe set, nothing is opened.
            CommPipe?.OpenPort(CommPipe.ReceiveTimeout);
        }

        public virtual void TearDown()
        {
            CommPipe?.ClosePort();
        }

        public virtual void SendAndReceiveMessage(IMessage msg)
        {
            preSendMessage(msg);
            int length = msg.BuildCommandMessage(sendBuffer);
            // The length is checked before anything is sent: a negative length, or one longer than
            // the buffer, throws ErrSendBufferNullOrTooLarge.
            validateSendBuffer(sendBuffer, length);
            Execute(length, msg);
        }

        protected virtual void preSendMessage(IMessage msg)
        {
        }

        protected virtual void validateSendBuffer(byte[] sendBuffer, int length)
        {
            if (sendBuffer == null || length < 0 || length > sendBuffer.Length)
            {
                throw new LegacyCommonException(CommonErrorCode.ErrSendBufferNullOrTooLarge);
            }
        }

        protected virtual void Execute(int sendLength, IMessage msg)
        {
            // A length of 0 sends nothing, so a message with no command can still read a reply.
            if (sendLength > 0)
            {
                CommPipe.SendData(sendBuffer, 0, sendLength);
            }

            if (msg.hasReply)
            {
                if (msg.ReadTimeout > 0)
                {
                    // This timeout stays on the pipe, so later messages whose ReadTimeout is 0
                    // keep it.
                    CommPipe.ReceiveTimeout = msg.ReadTimeout;
                }

                byte[] reply = CommPipe.ReceiveData();
                // A null reply is decoded with a length of 0.
                msg.DecodeReplyMessage(reply, 0, reply?.Length ?? 0);
            }
        }
    }
}
