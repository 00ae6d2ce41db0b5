/*
 * Provides the shared state and request flow for SBEP messages: each instance owns its own
 * SbepMessageExecutor, and TransportPipe reads and writes that executor's pipe. Subclasses
 * override BaseBuildCommandMessage to fill MyCommandBuffer and ParseReplyMessage to decode a reply
 * by opcode; the base versions only return TETRA_ERR_EXCEPTION. Callers either run ExecuteMessage
 * or use BuildCommandMessage and DecodeReplyMessage so an outside executor carries the bytes.
 * LogStatusInformation lets subclasses report the device status after a failed reply.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;

namespace Pritatro.Common.Communication
{
    public abstract class SBEPBaseMessage : IMessage
    {
        private TetraMsgOpResult _myOpResult;
        private UInt32 _myOpFlag;
        private SbepMessageExecutor _myExecutor;
        private Int32 _readTimeout;
        private bool _bHasReply;
        private bool _bAddCheckSum;
        private byte[] _myCommandBuffer;
        private byte[] _myWriteDataBuffer;
        protected byte[] _myReplyMessageBuffer;
        #region Ctor

        protected SBEPBaseMessage()
        {
            _myOpResult = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            // New messages default to the explicit flash form, an appended checksum and an
            // expected reply. The result stays TETRA_ERR_EXCEPTION until an operation sets it.
            _myOpFlag = SBEPOperationFlag.SBEP_FLASH_EXPLICIT_MANIPULATION_SEPCIFY;
            _bAddCheckSum = true;
            _myExecutor = new SbepMessageExecutor();
            _bHasReply = true;
            Disposed = false;
        }
        #endregion
        #region IMessage Members
        public abstract void ExecuteMessage();

        public virtual int BuildCommandMessage(byte[] sendBuffer)
        {
            // Builds through the subclass override and throws CommonException with
            // TETRA_PARAMETER_BAD when the build fails or yields no bytes.
            if ((BaseBuildCommandMessage() != TetraMsgOpResult.TETRA_SUCCESS) ||
                (null == _myCommandBuffer) || 0 == _myCommandBuffer.Length)
            {
                throw new CommonException(CommonErrorCode.TETRA_PARAMETER_BAD);
            }
            if (null == sendBuffer || sendBuffer.Length < _myCommandBuffer.Length)
            {
                sendBuffer = new byte[_myCommandBuffer.Length];
            }
            Array.Copy(_myCommandBuffer, sendBuffer, _myCommandBuffer.Length);
            // Returns the command length so the caller can trim its buffer, as
            // RPExecutor.SendAndReceiveMessage does.
            return _myCommandBuffer.Length;
        }

        public virtual void DecodeReplyMessage(byte[] replyBuffer, int offset, int length)
        {
            // A non-positive length or a negative offset returns without touching the stored
            // reply.
            if (length <= 0 || offset < 0)
            {
                return;
            }
            _myReplyMessageBuffer = new byte[length];
            Array.Copy(replyBuffer, offset, _myReplyMessageBuffer, 0, length);
            //not use the imp operation for decode
            UInt16 usUopCode = 0;
            // The reply is parsed only when an opcode can be read; the outcome reaches callers
            // through OperationResult, which the subclass parsers set once their length check
            // passes.
            if (TetraMsgOpResult.TETRA_SUCCESS == SBEPCommon.Get_uOpCode(_myReplyMessageBuffer, out usUopCode))
            {
                ParseReplyMessage(_myReplyMessageBuffer, usUopCode);
            }
        }

        public TetraMsgOpResult OperationResult
        {
            get { return _myOpResult; }
            set { _myOpResult = value; }
        }

        public ICommunicationPipe TransportPipe
        {
            get
            {
                return _myExecutor.CommPipe;
            }
            set
            {
                _myExecutor.CommPipe = value;
            }
        }

        public bool AddCheckSum
        {
            get
            {
                return _bAddCheckSum;
            }
            set { _bAddCheckSum = value; }
        }

        public bool hasReply
        {
            get
            {
                return _bHasReply;
            }
            set
            {
                _bHasReply = value;
            }
        }

        public UInt32 OperationFlag
        {
            get { return _myOpFlag; }
            set { _myOpFlag = value; }
        }

        public int ReadTimeout
        {
            get { return _readTimeout; }
            set
            {
                _readTimeout = value;
                // A timeout set before a pipe is attached is only stored; it isn't applied when a
                // pipe is assigned later.
                if (null != TransportPipe)
                {
                    TransportPipe.ReceiveTimeout = _readTimeout;
                }
            }
        }
        #endregion

        #region Protected Properties
        protected SbepMessageExecutor Executor
        {
            get { return _myExecutor; }
        }

        protected byte[] MyCommandBuffer
        {
            get
            {
                return _myCommandBuffer;
            }
            set
            {
                _myCommandBuffer = value;
            }
        }

        protected byte[] InternalDataToWrite
        {
            get { return _myWriteDataBuffer; }
            set { _myWriteDataBuffer = value; }
        }

        protected bool Disposed { get; set; }
        #endregion

        #region protected Method Imp
        protected virtual TetraMsgOpResult BaseBuildCommandMessage()
        {
            return TetraMsgOpResult.TETRA_ERR_EXCEPTION;
        }

        protected virtual TetraMsgOpResult ParseReplyMessage(byte[] buffer, UInt16 uOpCode)
        {
            return TetraMsgOpResult.TETRA_ERR_EXCEPTION;
        }
        protected void LogStatusInformation(string moduleName)
        {
            // Runs a separate SBEPStatus exchange on this message's pipe, so a failing reply costs
            // a second round trip. The status is logged as a two-digit hex value under the port
            // name only when that query succeeds.
            SBEPStatus status = new SBEPStatus();
            status.TransportPipe = TransportPipe;
            status.ExecuteMessage();
            if (status.OperationResult == TetraMsgOpResult.TETRA_SUCCESS)
            {
                string message = moduleName + string.Format(" got failed result, the current status code of the device is: 0x{0:x2}", status.Status);
                TransportLogger.WriteInfo((Executor.CommPipe as TetraCommPipe).PortName, message);
            }
        }


        #endregion

    }
}
