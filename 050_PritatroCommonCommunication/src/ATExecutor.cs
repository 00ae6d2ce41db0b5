using System;
using System.Collections.Generic;
using System.Text;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Sends AT command lines over a TetraCommPipe and reads the reply up to its final result line
    /// ("OK", "ERROR" or "+CME ERROR: n", each ended by CR LF). Any other pipe type is ignored, and
    /// every operation then reports that no port is open.
    /// </summary>
    public class ATExecutor : IMessageExecutor
    {
        private const int DEFAULT_WAIT_TIME = 500;
        private const int SMALL_BUFFER_SIZE = 4096;
        private const int LARGE_BUFFER_SIZE = 1024 * 1024;

        private TetraCommPipe _myCommPipe;
        private bool _bHaveTransport;

        public ATExecutor()
        {
        }

        public ATExecutor(ICommunicationPipe commPipe)
        {
            CommPipe = commPipe;
        }

        #region IMessageExecutor Members
        public ICommunicationPipe CommPipe
        {
            get { return _bHaveTransport ? _myCommPipe : null; }
            set
            {
                if (value is TetraCommPipe)
                {
                    _myCommPipe = value as TetraCommPipe;
                    _bHaveTransport = true;
                }
            }
        }

        public virtual void Setup()
        {
            if (_bHaveTransport)
            {
                _myCommPipe.OpenPort();
            }
        }

        public virtual void TearDown()
        {
            if (_bHaveTransport)
            {
                _myCommPipe.ClosePort();
            }
        }

        /// <summary>
        /// Runs an AT message over this executor's pipe.
        /// </summary>
        public void SendAndReceiveMessage(IMessage msg)
        {
            ATBaseMessage atMessage = msg as ATBaseMessage;
            if (atMessage != null && _bHaveTransport)
            {
                atMessage.TransportPipe = _myCommPipe;
            }
            msg.ExecuteMessage();
        }
        #endregion

        /// <summary>
        /// Lets a reply grow to 1 MB (a DMS dump) instead of 4 KB.
        /// </summary>
        public bool UseLargeBuffer { get; set; }

        public bool OpenPort()
        {
            return _bHaveTransport && _myCommPipe.OpenPort();
        }

        public void ClosePort()
        {
            if (_bHaveTransport)
            {
                _myCommPipe.ClosePort();
            }
        }

        public TetraMsgOpResult SendRequest(bool bHaveCommand, byte[] msgBuffer, bool bHaveReply, out byte[] replyMessage)
        {
            return SendRequest(bHaveCommand, msgBuffer, bHaveReply, out replyMessage, DEFAULT_WAIT_TIME);
        }

        /// <summary>
        /// Sends the command line (when bHaveCommand) and reads the reply (when bHaveReply), each
        /// byte waited for at most waitTime ms. A reply with no final result line gives
        /// MSG_OPTIMEOUT, with the bytes read so far in replyMessage.
        /// </summary>
        public TetraMsgOpResult SendRequest(bool bHaveCommand, byte[] msgBuffer, bool bHaveReply, out byte[] replyMessage, int waitTime)
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.Executor.SendRequest");
            replyMessage = null;
            TetraMsgOpResult result = TetraMsgOpResult.RESULT_SUCCESS;

            if (!_bHaveTransport || !_myCommPipe.OpenPort())
            {
                result = TetraMsgOpResult.MSG_PORTNOTOPENED;
            }

            if (result == TetraMsgOpResult.RESULT_SUCCESS && bHaveCommand)
            {
                if (msgBuffer == null)
                {
                    result = TetraMsgOpResult.MSG_OPNULLBUFFER;
                }
                else
                {
                    _myCommPipe.PurgeInputBuffer();
                    _myCommPipe.PurgeOutputBuffer();
                    int sent = _myCommPipe.SendData(msgBuffer, 0, msgBuffer.Length);
                    if (sent != msgBuffer.Length)
                    {
                        result = sent < 0 ? TetraMsgOpResult.MSG_OPWRITEERROR : TetraMsgOpResult.MSG_OPWRITEINCOMPLETE;
                    }
                }
            }

            if (result == TetraMsgOpResult.RESULT_SUCCESS && bHaveReply)
            {
                result = ReceiveReply(waitTime, out replyMessage);
            }

            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.Executor.SendRequest", "");
            return result;
        }

        private TetraMsgOpResult ReceiveReply(int waitTime, out byte[] replyMessage)
        {
            int maxLength = UseLargeBuffer ? LARGE_BUFFER_SIZE : SMALL_BUFFER_SIZE;
            int oldTimeout = _myCommPipe.ReadTimeout;
            List<byte> reply = new List<byte>();
            byte[] oneByte = new byte[1];
            TetraMsgOpResult result = TetraMsgOpResult.MSG_OPTIMEOUT;

            _myCommPipe.ReadTimeout = waitTime;
            try
            {
                while (reply.Count < maxLength)
                {
                    int read = _myCommPipe.ReceiveData(oneByte, 0, 1);
                    if (read < 0)
                    {
                        result = TetraMsgOpResult.MSG_OPREADERROR;
                        break;
                    }
                    if (read == 0)
                    {
                        break;
                    }
                    reply.Add(oneByte[0]);
                    if (oneByte[0] == (byte)'\n' && IsFinalLine(reply))
                    {
                        result = TetraMsgOpResult.RESULT_SUCCESS;
                        break;
                    }
                }
            }
            finally
            {
                _myCommPipe.ReadTimeout = oldTimeout;
            }

            replyMessage = reply.ToArray();
            if (result != TetraMsgOpResult.RESULT_SUCCESS)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("AT reply incomplete ({0}): {1}", result.ToString(), Encoding.ASCII.GetString(replyMessage));
            }
            return result;
        }

        /// <summary>
        /// True when the reply's last line (ended by CR LF) is a final result line. Only that line
        /// is decoded: the reply may grow to a large buffer and this runs at every line end.
        /// </summary>
        private static bool IsFinalLine(List<byte> reply)
        {
            int end = reply.Count;
            while (end > 0 && (reply[end - 1] == (byte)'\r' || reply[end - 1] == (byte)'\n'))
            {
                end--;
            }
            int start = end;
            while (start > 0 && reply[start - 1] != (byte)'\r' && reply[start - 1] != (byte)'\n')
            {
                start--;
            }
            string line = Encoding.ASCII.GetString(reply.GetRange(start, end - start).ToArray());
            return line == "OK" || line == "ERROR" || line.StartsWith("+CME ERROR", StringComparison.Ordinal);
        }
    }
}
