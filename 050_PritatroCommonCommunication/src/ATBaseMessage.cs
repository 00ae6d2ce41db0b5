using System;
using System.Text;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Base for AT commands, sent by their own ATExecutor. A reply is handled as text in which CR
    /// and LF stand as the markers "&lt;CR&gt;" and "&lt;LF&gt;"; it is good when it ends with
    /// "OK&lt;CR&gt;&lt;LF&gt;". OperationResult stays RESULT_INTERNAL_FAILURE until an execution
    /// or parse sets it.
    /// </summary>
    public abstract class ATBaseMessage : IMessage
    {
        private const string CR = "<CR>";
        private const string LF = "<LF>";
        private const string OK_REPLY = "OK" + CR + LF;
        private const string ERROR_REPLY = "ERROR";

        private readonly ATExecutor _myExecutor = new ATExecutor();
        private int _readTimeout;
        protected byte[] _myReplyMessageBuffer;

        protected ATBaseMessage()
        {
            OperationResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;
            HasCommand = true;
            hasReply = true;
        }

        #region IMessage Members
        public abstract void ExecuteMessage();

        public virtual int BuildCommandMessage(byte[] sendBuffer)
        {
            if (BuildCommandMessageInternal() != TetraMsgOpResult.RESULT_SUCCESS || MyCommandBuffer == null)
            {
                return 0;
            }
            return MyCommandBuffer.Length;
        }

        public virtual void DecodeReplyMessage(byte[] replyBuffer, int offset, int length)
        {
            if (length <= 0 || offset < 0)
            {
                return;
            }
            _myReplyMessageBuffer = new byte[length];
            Array.Copy(replyBuffer, offset, _myReplyMessageBuffer, 0, length);
            OperationResult = ParseReplyMessage(_myReplyMessageBuffer);
        }

        public bool hasReply { get; set; }

        public int ReadTimeout
        {
            get { return _readTimeout; }
            set
            {
                _readTimeout = value;
                if (null != TransportPipe)
                {
                    TransportPipe.ReceiveTimeout = _readTimeout;
                }
            }
        }
        #endregion

        public TetraMsgOpResult OperationResult { get; set; }

        public ICommunicationPipe TransportPipe
        {
            get { return _myExecutor.CommPipe; }
            set { _myExecutor.CommPipe = value; }
        }

        public bool HasCommand { get; set; }

        protected ATExecutor Executor
        {
            get { return _myExecutor; }
        }

        protected byte[] MyCommandBuffer { get; set; }

        protected abstract TetraMsgOpResult BuildCommandMessageInternal();

        protected abstract TetraMsgOpResult ParseReplyMessage(byte[] buffer);

        /// <summary>
        /// The reply as text, CR and LF written as "&lt;CR&gt;" and "&lt;LF&gt;"; null gives "".
        /// </summary>
        protected static string MsgDataToString(byte[] buffer)
        {
            if (buffer == null)
            {
                return string.Empty;
            }
            return Encoding.ASCII.GetString(buffer).Replace("\r", CR).Replace("\n", LF);
        }

        protected static bool IsATCommandOK(string reply)
        {
            return reply != null && reply.EndsWith(OK_REPLY, StringComparison.Ordinal);
        }

        protected static bool IsATCommandOK(byte[] buffer)
        {
            return IsATCommandOK(MsgDataToString(buffer));
        }

        /// <summary>
        /// An empty reply gives RESULT_AT_NO_RESPONSE, an "ERROR" or "+CME ERROR: n" reply
        /// RESULT_AT_ERROR, anything else RESULT_INTERNAL_FAILURE.
        /// </summary>
        protected static TetraMsgOpResult GetErrorReason(string reply)
        {
            if (string.IsNullOrEmpty(reply))
            {
                return TetraMsgOpResult.RESULT_AT_NO_RESPONSE;
            }
            return reply.Contains(ERROR_REPLY) ? TetraMsgOpResult.RESULT_AT_ERROR : TetraMsgOpResult.RESULT_INTERNAL_FAILURE;
        }

        protected static TetraMsgOpResult GetErrorReason(byte[] buffer)
        {
            return GetErrorReason(MsgDataToString(buffer));
        }
    }
}
