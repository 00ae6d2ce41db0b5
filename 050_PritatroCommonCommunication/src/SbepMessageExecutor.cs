/*
 * Moves SBEP frames over a TetraCommPipe. A command is sent, with an acknowledge-and-retry loop on
 * pipes that are not marked reliable. A reply frame is then read by parsing a length header and
 * checking a byte-sum checksum. SendAndReceiveMessage(IMessage) builds the command from the
 * message, calls SendRequest and passes the reply to DecodeReplyMessage only on MSG_OPOK; the
 * byte-array overload copies the reply into the caller's buffer instead. SendRequest adds a
 * recovery path for read timeouts: it reopens the port and rereads, then drains and logs stale
 * input, and finally resends once.
 */
using System;
using System.Text;

using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;
using System.Threading;

namespace Pritatro.Common.Communication
{
    public class SbepMessageExecutor : IMessageExecutor
    {
        /// <summary>
        /// Becomes true the first time a TetraCommPipe is assigned and is never cleared. Every
        /// transport call checks this flag rather than testing the pipe for null.
        /// </summary>
        bool _bHaveTransport = false;

        private TetraCommPipe InternalCommPipe { get; set; }

        /// <summary>
        /// Starting value of the acknowledge loop counter in SendMessage. The loop continues while
        /// the decremented counter is still at least zero, so it allows up to four sends in total.
        /// </summary>
        private readonly int RETRY_COUNTER = 3;

        public SbepMessageExecutor(ICommunicationPipe commPipe)
        {
             CommPipe = commPipe;
        }

        public SbepMessageExecutor()
        {
            // The setter ignores null, so this instance has no transport until a TetraCommPipe is
            // assigned.
            CommPipe  = null;
        }

        public ICommunicationPipe CommPipe
        {
            get
            {
                return _bHaveTransport ? InternalCommPipe : null;
            }
            set
            {
                // Any other ICommunicationPipe type, and null, is ignored without error, and the
                // previously assigned pipe stays in use.
                if ((value as TetraCommPipe) != null)
                {
                    InternalCommPipe = value as TetraCommPipe;
                    _bHaveTransport = true;
                }
            }
        }

        public virtual void Setup()
        {
            if (_bHaveTransport)
                InternalCommPipe.OpenPort();
        }
        public virtual void TearDown() 
        {
            if (_bHaveTransport)
                InternalCommPipe.ClosePort();
        }

        public void SendAndReceiveMessage(IMessage msg)
        {
            // The message writes into a maximum-size packet buffer, which is then trimmed to the
            // returned length. A length of zero gives an empty buffer and bHaveCommand false, so a
            // reply is only awaited if msg.hasReply is set.
            byte[] sendBuffer = new byte[Definitions.MaxTransportPacketSize];
            byte[] receiveBuffer = null;

            int length = msg.BuildCommandMessage(sendBuffer);
            bool bHaveCommand = length > 0;
            Array.Resize(ref sendBuffer, length);

            // A reply with a bad checksum, or any other non-OK result, is not decoded;
            // DecodeReplyMessage is simply not called.
            if (SendRequest(bHaveCommand, sendBuffer, msg.hasReply, out receiveBuffer) == TetraMsgOpResult.MSG_OPOK && receiveBuffer != null)
                msg.DecodeReplyMessage(receiveBuffer, 0, receiveBuffer.Length);
        }

        public void SetRxTimeoutTimer(int timeout)
        {
            // SendRequest compares this value with SHORT_WAIT_TIME_OUT to decide whether a timeout
            // triggers the reopen-and-resend recovery.
            if (_bHaveTransport)
                InternalCommPipe.ReadTimeout = timeout;
        }

        /// <summary>
        /// Returns false without a transport instead of touching the null pipe.
        /// </summary>
        public bool OpenPort() {  return (_bHaveTransport && InternalCommPipe.OpenPort()); }
        public void ClosePort() 
        { 
            if (_bHaveTransport)
                InternalCommPipe.ClosePort();
        }

        public TetraMsgOpResult SendAndReceiveMessage(bool bHaveCommand, byte[] sendMsgBuffer, bool bHaveReply, byte[] receiveMsgBuffer) 
        {
            byte[] reply;
            TetraMsgOpResult result = SendRequest(bHaveCommand, sendMsgBuffer, bHaveReply, out reply);
            // The reply is copied even when the result is not MSG_OPOK, for example after a
            // checksum failure. Copying stops at the shorter array, so a 10-byte reply into a
            // 6-byte buffer loses its last four bytes.
            if (reply != null && receiveMsgBuffer != null)
                Array.Copy(reply, receiveMsgBuffer, Math.Min(reply.Length, receiveMsgBuffer.Length));
            return result;
        }

        public TetraMsgOpResult SendRequest(bool bHaveCommand,
                                                    byte[] msgBuffer,
                                                    bool bHaveReply,
                                                    out byte[] replyMessage)
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.Executor.SendRequest");

            TetraMsgOpResult nOperationResult = TetraMsgOpResult.MSG_OPOK;
            bool bRetValue = true;
            replyMessage = null;

            // Later steps only consult bRetValue, so a missing transport skips both send and
            // receive. A null command buffer, checked next, overwrites this result with
            // MSG_OPNULLBUFFER.
            if (!_bHaveTransport)
            {
                nOperationResult = TetraMsgOpResult.MSG_OPNOTOPENED;
                bRetValue = false;
            }

            if (bHaveCommand)
            {
                if (msgBuffer == null)
                {
                    nOperationResult = TetraMsgOpResult.MSG_OPNULLBUFFER;
                    bRetValue = false;
                }

                if (bRetValue)
                {
                    // Stale bytes from earlier exchanges are discarded before sending, so the
                    // reply read that follows starts at a fresh frame header.
                    InternalCommPipe.PurgeInputBuffer();
                    InternalCommPipe.PurgeOutputBuffer();

                }

                if (bRetValue)
                {
                    nOperationResult = SendMessage(msgBuffer, msgBuffer.Length);

                    if (nOperationResult != TetraMsgOpResult.MSG_OPOK)
                    {
                        bRetValue = false;
                    }
                }
            }

            // The bitwise & on bools evaluates both operands. A receive happens only when the send
            // succeeded, or there was nothing to send, and a reply is expected.
            if (bRetValue & bHaveReply)
            {
                nOperationResult = ReceiveMessage(out replyMessage);
            }

            // Recovery runs only for a read timeout, and only when the pipe is not set to the
            // short wait; with the short wait, MSG_OPTIMEOUT is returned unchanged.
            if ((nOperationResult == TetraMsgOpResult.MSG_OPTIMEOUT)
               && ((InternalCommPipe.ReadTimeout != TetraCommConstants.SHORT_WAIT_TIME_OUT)))
            {
                TetraMsgOpResult nReadAfterReReadResult = TetraMsgOpResult.MSG_OPOK;

                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!!Get SBEP Reply timeout, will try to close and re-open port");

                if (msgBuffer != null)
                    LogCommand(msgBuffer);

                InternalCommPipe.ClosePort();

                // Recovery adds fixed delays: 500 ms after closing and 500 ms after reopening, and
                // later 1000 ms before draining. A fully failed recovery therefore blocks for at
                // least two seconds plus the read timeouts.
                Thread.Sleep(500);

                InternalCommPipe.OpenPort();

                Thread.Sleep(500);

                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Re-Open port done, try to read reply...");

                byte[] replyAfterReopen = null;

                nReadAfterReReadResult = ReceiveMessage(out replyAfterReopen);

                if (nReadAfterReReadResult == TetraMsgOpResult.MSG_OPOK)
                {
                    StringBuilder s = new StringBuilder();
                    s.Append("!!!!!! Read reply after re-open port Successful: ");

                    foreach (byte readback in replyAfterReopen)
                    {
                        s.Append(" ");
                        s.Append(readback.ToString("X2"));
                    }
                    LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error(s.ToString());

                    LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Set the command reply to data gotten after reopen...");
                    // A reply read after reopening replaces the timed-out result, so the caller
                    // sees MSG_OPOK as if the first read had succeeded.
                    replyMessage = replyAfterReopen;
                    nOperationResult = TetraMsgOpResult.MSG_OPOK;
                }
                else
                {
                    LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Read reply after re-open port fail: {0}", nReadAfterReReadResult.ToString());

                    LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Try to read out all buffers...");
 
                    Thread.Sleep(1000);

                    byte[] buffer = new byte[1000];

                    // Up to 1000 waiting bytes are read here and only logged. They are discarded
                    // before the resend, so the next reply read starts after them.
                    int bytesRead = InternalCommPipe.ReceiveData(buffer, 0, 1000);

                    StringBuilder sb = new StringBuilder();
                    sb.Append("!!!!!! Buffer data size: {0}, Buffer data: " );
                    for (int readIndex = 0; readIndex < bytesRead; readIndex++)
                    {
                        sb.Append(" ");
                        sb.Append(buffer[readIndex].ToString("X2"));
                    }
                    LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error(sb.ToString(), bytesRead);

                    LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Re-send last command to radio...");
                    TetraMsgOpResult nReSendLastCommandResult = TetraMsgOpResult.MSG_OPOK;

                    // A reply-only request has no command buffer, so nothing is resent and the
                    // result stays MSG_OPTIMEOUT.
                    nReSendLastCommandResult = (msgBuffer != null) ? SendMessage(msgBuffer, msgBuffer.Length) : TetraMsgOpResult.MSG_OPNULLBUFFER;

                    if (nReSendLastCommandResult == TetraMsgOpResult.MSG_OPOK)
                    {
                        LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Re-send last command successful, try to get reply...");

                        byte[] replyAfterReSend = null;

                        nReSendLastCommandResult = ReceiveMessage(out replyAfterReSend);

                        if (nReSendLastCommandResult == TetraMsgOpResult.MSG_OPOK)
                        {
                            StringBuilder replyText = new StringBuilder();
                            replyText.Append("!!!!!! Read reply after re-send last command Successful: ");

                            foreach (byte readback in replyAfterReSend)
                            {
                                replyText.Append(" ");
                                replyText.Append(readback.ToString("X2"));
                            }
                            LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error(replyText.ToString());
                            LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Set the command reply to data gotten after re-send last command...");
                            replyMessage = replyAfterReSend;
                            nOperationResult = TetraMsgOpResult.MSG_OPOK;
                        }
                        else
                        {
                            // When every recovery step fails, nOperationResult still holds the
                            // original MSG_OPTIMEOUT.
                            LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Read reply after re-send last command fail: {0}", nReSendLastCommandResult.ToString());
                        }
                    }
                    else
                    {
                        LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("!!!!!! Re-send last command fail: {0}", nReSendLastCommandResult.ToString());
                    }
                }
            }
            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                                "SBEPProtocol.Executor.SendRequest", "");
            return nOperationResult;
        }

        internal TetraMsgOpResult SendMessage(byte[] data, int nLength)
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.Executor.SendMessage");

            int nDataSent = 0;
            TetraMsgOpResult nOperationResult = TetraMsgOpResult.MSG_SENDERROR;
            bool bRetValue = true;

            if (data == null)
            {
                bRetValue = false;
                nOperationResult = TetraMsgOpResult.MSG_OPNULLBUFFER;
            }

            // A requested length longer than the array is reported as MSG_OPNULLBUFFER, the same
            // code used for a null array.
            if (data != null && nLength > data.Length)
            {
                bRetValue = false;
                nOperationResult = TetraMsgOpResult.MSG_OPNULLBUFFER;
            }

            if (!_bHaveTransport)
            {
                bRetValue = false;
                nOperationResult = TetraMsgOpResult.MSG_PORTNOTOPENED;
            }

            if (bRetValue)
            {
                // Reliable pipes get one send with no acknowledge. A negative count maps to
                // MSG_OPWRITEERROR and a short count to MSG_OPWRITEINCOMPLETE.
                if (InternalCommPipe.Reliable)
                {
                    nDataSent = InternalCommPipe.SendData(data, 0, nLength);

                    if (nDataSent != nLength)
                    {
                        nOperationResult = (nDataSent < 0) ? TetraMsgOpResult.MSG_OPWRITEERROR : TetraMsgOpResult.MSG_OPWRITEINCOMPLETE;
                    }
                    else
                    {
                        nOperationResult = TetraMsgOpResult.MSG_OPOK;
                    }
                }
                else 
                {
                    int nRetryCounter = RETRY_COUNTER;

                    do
                    {
                        // Input is purged before each attempt so that the one-byte acknowledge
                        // read next belongs to this send.
                        InternalCommPipe.PurgeInputBuffer();
                        nDataSent = InternalCommPipe.SendData(data, 0, nLength);
                        if (nDataSent != nLength)
                        {
                            nOperationResult = (nDataSent < 0) ? TetraMsgOpResult.MSG_OPWRITEERROR : TetraMsgOpResult.MSG_OPWRITEINCOMPLETE;
                            break;
                        }

                        byte[] group_ack_buffer = new byte[1];
                        // Acknowledge mapping: no byte or an unknown byte gives MSG_SENDTIMEOUT,
                        // 0x50 gives MSG_OPOK, and 0x60 gives MSG_SENDPARTIALERROR, the only
                        // result that repeats the loop.
                        if (InternalCommPipe.ReceiveData(group_ack_buffer, 0, 1) == 0)
                        {
                            nOperationResult = TetraMsgOpResult.MSG_SENDTIMEOUT;
                        }
                        else if (group_ack_buffer[0] == 0x50)
                        {
                            nOperationResult = TetraMsgOpResult.MSG_OPOK;
                        }
                        else if (group_ack_buffer[0] == 0x60)
                        {
                            nOperationResult = TetraMsgOpResult.MSG_SENDPARTIALERROR;
                        }
                        else
                        {
                            nOperationResult = TetraMsgOpResult.MSG_SENDTIMEOUT;
                        }
                        // Trace: the counter goes from 3 to 2, 1, 0 and -1 over four attempts, so
                        // four 0x60 replies in a row end the loop with MSG_SENDPARTIALERROR.
                        nRetryCounter--;

                    } while ((nRetryCounter >= 0) && (nOperationResult == TetraMsgOpResult.MSG_SENDPARTIALERROR));
                }

            }
            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                                "SBEPProtocol.Executor.SendMessage", "");
            return nOperationResult;
        }

        private TetraMsgOpResult ReceiveMessage(out byte[] msgBuffer)
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.Executor.ReceiveMessage");
            int nBytesRead = 0;
            int nChecksum = 0;
            int nLength = 0;
            int nLengthForHeader = 0;
            TetraMsgOpResult nOperationResult = TetraMsgOpResult.MSG_OPOK;

            bool bRetValue = true;
            msgBuffer = null;
            byte[] temp_buffer = new byte[4];

            if (!_bHaveTransport)
            {
                bRetValue = false;
                nOperationResult = TetraMsgOpResult.MSG_PORTNOTOPENED;
            }

            if (bRetValue)
            {
                // The frame header is two bytes. Reading zero bytes counts as a timeout; reading
                // one byte counts as a read error.
                nBytesRead = InternalCommPipe.ReceiveData(temp_buffer, 0, 2);

                if (nBytesRead != 2)
                {
                    bRetValue = false;
                    if (nBytesRead == 0)
                    {
                        nOperationResult = TetraMsgOpResult.MSG_OPTIMEOUT;
                    }
                    else
                    {
                        nOperationResult = TetraMsgOpResult.MSG_OPREADERROR;
                    }
                }
            }

            if (bRetValue)
            {
                // Header length
                nLengthForHeader += 2;

            }

            // Did we get header?
            if (bRetValue && ((temp_buffer[0] & 0xF0) != 0xF0))
            {
                // The high nibble of the first header byte must be 0xF. A first byte of 0x3A fails
                // here, and MSG_SBEPINVALIDMESSAGE is returned without reading further.
                bRetValue = false;
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error(
                    "Invalid message header in SBEPExecutor.ReceiveMessage: {0}, {1}",
                    temp_buffer[0].ToString(),
                    temp_buffer[1].ToString());
                nOperationResult = TetraMsgOpResult.MSG_SBEPINVALIDMESSAGE;
            }

            // Get rest of bytes
            if (bRetValue)
            {
                // For short frames the low nibble is the payload length, 0 to 14. A low nibble of
                // 0xF means the real length follows as two big-endian bytes, so FF xx 01 00
                // announces a 256-byte payload after a 4-byte header.
                nLength = (byte)(temp_buffer[0] & 0x0F);

                if ((nLength & 0x0F) == 0x0F)
                {
                    nBytesRead = InternalCommPipe.ReceiveData(temp_buffer, 2, 2);

                    if (nBytesRead != 2)
                    {
                        bRetValue = false;
                        if (nBytesRead == 0)
                        {
                            nOperationResult = TetraMsgOpResult.MSG_OPTIMEOUT;
                        }
                        else
                        {
                            nOperationResult = TetraMsgOpResult.MSG_OPREADERROR;
                        }
                    }
                    if (bRetValue)
                    {
                        nLengthForHeader += 2;
                        nLength = (temp_buffer[2] << 8 | temp_buffer[3]);
                    }
                }

                if (bRetValue)
                {
                    // The returned buffer holds header plus payload. It is allocated before the
                    // payload read, so a short read still returns a partly filled buffer along
                    // with MSG_OPTIMEOUT or MSG_OPREADERROR.
                    msgBuffer = new byte[nLengthForHeader + nLength];
                    Array.Copy(temp_buffer, msgBuffer, nLengthForHeader);

                    nBytesRead = InternalCommPipe.ReceiveData(msgBuffer, nLengthForHeader, nLength);
                }
            }

            if (bRetValue && (nBytesRead != nLength))
            {
                // Bad packet
                bRetValue = false;

                if (nBytesRead == 0)
                {
                    nOperationResult = TetraMsgOpResult.MSG_OPTIMEOUT;
                }
                else
                {
                    nOperationResult = TetraMsgOpResult.MSG_OPREADERROR;
                }
            }

            if (bRetValue)
            {
                // Check the checksum
                for (int nIndex = 0; nIndex < msgBuffer.Length; nIndex++)
                {
                    // The checksum covers every byte including the header, and the low byte of the
                    // sum must be 0xFF. F1 0E 00 sums to 0xFF and passes.
                    nChecksum += msgBuffer[nIndex];
                }
                if ((nChecksum & 0xFF) != 0xFF)
                {
                    // A checksum failure still returns the filled msgBuffer; only the result code
                    // changes.
                    nOperationResult = TetraMsgOpResult.MSG_CHECKSUMINVALID;
                }
            }

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                                "SBEPProtocol.Executor.ReceiveMessage", "");
            return nOperationResult;
        }

        void LogCommand(byte[] msgBuffer)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("!!!!!!! The SBEP Command is: ");

            for (int i = 0; i < msgBuffer.Length; i++)
            {
                sb.Append(" ");
                sb.Append(msgBuffer[i].ToString("X2"));

                // The break test follows the append, so bytes 0 to 21 (22 bytes) are logged, and "
                // ..." is added whenever the command has more than 21 bytes.
                if (i > 20)
                {
                    sb.Append(" ...");
                    break;
                }
            }

            LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error(sb.ToString());
        }

    }
}
