using System;
using System.Text;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Base for RP requests, sent by their own RPExecutor. OperationResult stays
    /// TETRA_ERR_EXCEPTION until an execution or parse sets it.
    /// </summary>
    public abstract class RPBaseMessage : IMessage
    {
        private const int ID_LENGTH = 8;
        private readonly RPExecutor _myExecutor = new RPExecutor();
        private int _readTimeout;
        protected byte[] _myReplyMessageBuffer;

        protected RPBaseMessage()
        {
            OperationResult = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            HasCommand = true;
            hasReply = true;
        }

        #region IMessage Members
        public abstract void ExecuteMessage();

        public virtual int BuildCommandMessage(byte[] sendBuffer)
        {
            if (BuildCommandMessageInternal() != TetraMsgOpResult.TETRA_RP_SUCCESS || MyCommandBuffer == null)
            {
                return 0;
            }
            Array.Copy(MyCommandBuffer, sendBuffer, MyCommandBuffer.Length);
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
                _myExecutor.ReadTimeout = value;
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

        protected RPExecutor Executor
        {
            get { return _myExecutor; }
        }

        protected byte[] MyCommandBuffer { get; set; }

        protected abstract TetraMsgOpResult BuildCommandMessageInternal();

        protected abstract TetraMsgOpResult ParseReplyMessage(byte[] buffer);

        /// <summary>
        /// An ID is 8 bytes; it holds a value when the valid bit of its first byte is set.
        /// </summary>
        protected TetraMsgOpResult IsVaildID(byte[] data, int offset, out bool bValid)
        {
            bValid = false;
            if (data == null || offset < 0 || offset + ID_LENGTH > data.Length)
            {
                return TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }
            bValid = (data[offset] & RPIDMask.RP_ID_VALID_MASK) != 0;
            return TetraMsgOpResult.TETRA_RP_SUCCESS;
        }

        /// <summary>
        /// The die ID as 16 hex digits of the ID's value (the flag bits of its first byte cleared).
        /// </summary>
        protected TetraMsgOpResult GetDieIDFromIndicationID(byte[] data, int offset, out string dieID)
        {
            return IndicationIDToHex(data, offset, out dieID);
        }

        /// <summary>
        /// The serial number as 16 hex digits of the ID's value (the flag bits of its first byte
        /// cleared).
        /// </summary>
        protected TetraMsgOpResult GetSNFromIndicationID(byte[] data, int offset, out string serialNumber)
        {
            return IndicationIDToHex(data, offset, out serialNumber);
        }

        private static TetraMsgOpResult IndicationIDToHex(byte[] data, int offset, out string value)
        {
            value = string.Empty;
            if (data == null || offset < 0 || offset + ID_LENGTH > data.Length)
            {
                return TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:X2}", data[offset] & RPIDMask.RP_ID_VALUE_MASK);
            for (int i = offset + 1; i < offset + ID_LENGTH; i++)
            {
                sb.AppendFormat("{0:X2}", data[i]);
            }
            value = sb.ToString();
            return TetraMsgOpResult.TETRA_RP_SUCCESS;
        }
    }
}
