using System;
using System.IO;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Sends RCMP/XCMP messages to an ASTRO radio over the air. Each message travels in a frame
    /// of its length (two bytes, high byte first) and its bytes, and the reply comes back the
    /// same way. The executor sums the bytes of every request sent since ResetChecksum, which the
    /// sequence managers hand to the radio when they leave program mode. A reply that does not
    /// come fails with error code 304 and a request that cannot be sent with 306, the codes the
    /// sequence managers take as a communication timeout.
    /// </summary>
    public class AstroOtapRcmpMessageExecutor : MessageExecutorBase
    {
        private const int ReplyTimeoutErrorCode = 304;
        private const int SendFailedErrorCode = 306;

        public AstroOtapRcmpMessageExecutor(ICommunicationPipe commPipe)
        {
            CommPipe = commPipe;
        }

        /// <summary>
        /// Sum of the request bytes sent since ResetChecksum, modulo 65536.
        /// </summary>
        public ushort Checksum { get; private set; }

        public void ResetChecksum()
        {
            Checksum = 0;
        }

        protected override void Execute(int sendLength, IMessage msg)
        {
            var frame = new byte[sendLength + 2];
            frame[0] = (byte)(sendLength >> 8);
            frame[1] = (byte)sendLength;
            Array.Copy(sendBuffer, 0, frame, 2, sendLength);
            try
            {
                CommPipe.SendData(frame, 0, frame.Length);
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is InvalidOperationException)
            {
                throw new LegacyCommonException(SendFailedErrorCode, "RcmpSendFailed", ex);
            }

            int sum = Checksum;
            for (int i = 0; i < sendLength; i++)
            {
                sum += sendBuffer[i];
            }
            Checksum = (ushort)sum;

            if (!msg.hasReply)
            {
                return;
            }
            if (msg.ReadTimeout > 0)
            {
                CommPipe.ReceiveTimeout = msg.ReadTimeout;
            }
            byte[] reply = ReceiveFrame();
            msg.DecodeReplyMessage(reply, 0, reply.Length);
        }

        private byte[] ReceiveFrame()
        {
            var received = new MemoryStream();
            int expected = -1;
            while (expected < 0 || received.Length < expected + 2)
            {
                byte[] chunk;
                try
                {
                    chunk = CommPipe.ReceiveData();
                }
                catch (Exception ex) when (ex is IOException || ex is TimeoutException)
                {
                    throw new LegacyCommonException(ReplyTimeoutErrorCode, "RcmpReplyTimeout", ex);
                }
                if (chunk == null || chunk.Length == 0)
                {
                    throw new LegacyCommonException(ReplyTimeoutErrorCode, "RcmpReplyTimeout");
                }
                received.Write(chunk, 0, chunk.Length);
                if (expected < 0 && received.Length >= 2)
                {
                    byte[] head = received.ToArray();
                    expected = (head[0] << 8) | head[1];
                }
            }
            byte[] all = received.ToArray();
            var reply = new byte[expected];
            Array.Copy(all, 2, reply, 0, expected);
            return reply;
        }
    }
}
