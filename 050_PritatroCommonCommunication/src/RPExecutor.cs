/*
 * Sends request buffers over a TetraCommPipe and reads back length-prefixed replies, turning
 * transport failures and device rejections into TetraMsgOpResult codes. A pipe is attached through
 * the constructor, CommPipe or TransportPipe, and _bHaveTransport records that one is present.
 * Every port, timeout and send operation checks that flag first; when it is clear, they do
 * nothing, return 0, false or null, or report an error. SendRequest is the core path: it purges
 * the pipe, writes the command through SendMessage, then reads a reply through ReceiveMessage.
 * ReceiveMessage checks the header type, reads the body by its declared length and maps rejection
 * reasons to result codes. The two SendAndReceiveMessage overloads wrap SendRequest, one for
 * IMessage objects and one for caller-supplied buffers.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class RPExecutor : IMessageExecutor, IDisposable
    {
        private TetraCommPipe _myCommPipe;
        //for setup the port to determin whether use the given port
        private bool _bHaveTransport;
        /// <summary>
        /// Expected value of the first header byte of every reply; ReceiveMessage rejects a reply
        /// whose first byte differs.
        /// </summary>
        private readonly byte RP_MESSAGE_TYPE;

        public RPExecutor(ICommunicationPipe commPipe)
        {
            // Goes through the CommPipe setter, so a pipe that isn't a TetraCommPipe leaves the
            // executor without a transport.
            CommPipe = commPipe;
        }

        public RPExecutor()
        {
            CommPipe = null;
        }

        ~RPExecutor()
        {
            Dispose(false);
        }


        #region IDisposable Members
        private bool _disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both the Dispose and finalizer paths only mark the instance disposed, and any later call
        /// returns early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
            }
            finally
            {
                _disposed = true;
            }
        }
        #endregion
        #region IMessageExecutor Members

        public ICommunicationPipe CommPipe
        {

            get
            {
                return _bHaveTransport ? _myCommPipe : null;
            }
            set
            {
                // Only a TetraCommPipe is accepted; null or any other pipe type is ignored, and
                // the previous pipe, if any, stays in use.
                if (value is TetraCommPipe)
                {
                    _myCommPipe = value as TetraCommPipe;
                    _bHaveTransport = true;
                }
            }
        }

        /// <summary>
        /// Setup and TearDown open and close the port only when a pipe is attached; otherwise they
        /// do nothing.
        /// </summary>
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

        public void SendAndReceiveMessage(IMessage msg)
        {
            // The message writes into a buffer of the largest transport packet size, and the
            // buffer is then trimmed to the returned length so only the command bytes are sent. A
            // length of zero means no command is written, and the call only waits for a reply if
            // msg.hasReply is set.
            byte[] sendMsgBuffer = new byte[Definitions.MaxTransportPacketSize];
            byte[] recMsgBuffer = null;

            int length = msg.BuildCommandMessage(sendMsgBuffer);
            bool haveCommand = length > 0;
            Array.Resize(ref sendMsgBuffer, length);

            // The reply is decoded only on success with a non-null buffer; failures leave the
            // message untouched, and this void method reports nothing to the caller.
            if (SendRequest(haveCommand, sendMsgBuffer, msg.hasReply, out recMsgBuffer) == TetraMsgOpResult.TETRA_RP_SUCCESS && recMsgBuffer != null)
            {
                msg.DecodeReplyMessage(recMsgBuffer, 0, recMsgBuffer.Length);
            }
        }
        #endregion
        /// <summary>
        /// Sets the same pipe read timeout as the ReadTimeout property.
        /// </summary>
        public void SetRxTimeoutTimer(Int32 timeout)
        {
            if (_bHaveTransport)
            {
                _myCommPipe.ReadTimeout = timeout;
            }

        }

        /// <summary>
        /// Both timeout properties read as 0 and ignore assignments while no transport is attached.
        /// </summary>
        public Int32 WriteTimeout
        {
            get
            {
                if (_bHaveTransport)
                {
                    return _myCommPipe.WriteTimeout;
                }
                return 0;
            }
            set
            {
                if (_bHaveTransport)
                {
                    _myCommPipe.WriteTimeout = value;
                }
            }
        }

        public Int32 ReadTimeout
        {
            get
            {
                if (_bHaveTransport)
                {
                    return _myCommPipe.ReadTimeout;
                }
                return 0;
            }
            set
            {
                if (_bHaveTransport)
                {
                    _myCommPipe.ReadTimeout = value;
                }
            }
        }

        public bool OpenPort()
        {
            // Returns false without a transport; otherwise returns whatever the pipe's OpenPort
            // returns.
            return _bHaveTransport ? _myCommPipe.OpenPort() : false;
        }

        public void ClosePort()
        {
            if (_bHaveTransport)
            {
                _myCommPipe.ClosePort();
            }
        }

        public TetraCommPipe TransportPipe
        {
            get
            {
                //there may exist multi ways to acquire the transportPipe
                //if not setup the tetracomPipe or setup from the interface method
                //we need acquire the transport layer by the called interface method
                return _bHaveTransport ? _myCommPipe : null;
            }
            set
            {
                // Unlike CommPipe, this setter stores any value including null, and only a
                // non-null value marks the transport as present.
                _myCommPipe = value;
                if (value != null)
                {
                    _bHaveTransport = true;
                }
            }
        }

        public TetraMsgOpResult SendAndReceiveMessage(bool bHaveCommand, byte[] sendMsgBuffer, bool bHaveReply, byte[] receiveMsgBuffer)
        {
            byte[] replyMessage;
            TetraMsgOpResult result = SendRequest(bHaveCommand, sendMsgBuffer, bHaveReply, out replyMessage);
            if (replyMessage != null && receiveMsgBuffer != null)
            {
                // Copies at most the caller's buffer length, so a 20-byte reply into a 16-byte
                // buffer keeps the first 16 bytes. The result code is returned even when nothing
                // was copied.
                Array.Copy(replyMessage, receiveMsgBuffer, Math.Min(replyMessage.Length, receiveMsgBuffer.Length));
            }
            return result;
        }

        public TetraMsgOpResult SendRequest(bool bHaveCommand, byte[] msgBuffer, bool bHaveReply, out byte[] replyMessage)
        {
            LoggerUtil.SetTimeStampLabel("RPProtocol.Executor.SendRequest");
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_RP_SUCCESS;
            replyMessage = null;
            //check whether the initializing the rp executor have transport layer pipe
            if (!_bHaveTransport)
            {
                // Without a transport the send is skipped, but a null command buffer still
                // replaces the result with TETRA_INVALID_DATA_BUFFER.
                result = TetraMsgOpResult.TETRA_NO_TRANSPORT_LAYER;
                bCanGo = false;
            }

            if (bHaveCommand)
            {
                if (bHaveCommand && null == msgBuffer)
                {
                    result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
                    bCanGo = false;
                }

                if (bCanGo)
                {
                    // Both directions are purged before writing, so bytes left from an earlier
                    // exchange are neither read as this request's reply nor sent along with it.
                    _myCommPipe.PurgeInputBuffer();
                    _myCommPipe.PurgeOutputBuffer();
                }

                if (bCanGo)
                {
                    //if the method isn't thread safe the result get from the rx device may not get correctly.
                    result = SendMessage(msgBuffer, msgBuffer.Length);
                    if (result != TetraMsgOpResult.TETRA_RP_SUCCESS)
                    {
                        bCanGo = false;
                    }
                }
            }

            // Receiving runs only when nothing has failed and a reply is expected. With
            // bHaveCommand false this is a receive-only call. With both flags false the call
            // returns TETRA_RP_SUCCESS without touching the pipe.
            if (bCanGo & bHaveReply)
            {
                result = ReceiveMessage(out replyMessage);
            }

            // Logged on every path, including failures.
            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("RPProtocol.Executor.SendRequest", "");
            return result;
        }


        private TetraMsgOpResult IsCommandRejected(byte[] data, out bool bRejected, out byte rejectReason)
        {
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            bool bCanGo = true;
            int nIndex = 0;
            bRejected = false;
            rejectReason = 0;

            if (null == data)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }

            // A reply shorter than 13 bytes can't hold the reason byte at index 12 and is refused.
            if (data.Length < 13)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }

            if (bCanGo)
            {
                nIndex = 3;
                // A message type of 0x05 in byte 3 marks a rejection, with the reason in byte 12.
                // Both outcomes return TETRA_RP_SUCCESS, so callers must look at bRejected.
                if (0x05 == data[nIndex])
                {
                    nIndex = 12;
                    rejectReason = data[nIndex];
                    bRejected = true;
                    result = TetraMsgOpResult.TETRA_RP_SUCCESS;
                }
                else
                {
                    result = TetraMsgOpResult.TETRA_RP_SUCCESS;
                }
            }
            return result;
        }

        private TetraMsgOpResult SendMessage(byte[] data, Int32 nLength)
        {
            Int32 nReturned = 0;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            bool bCanGo = true;

            if (null == data)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }
            if (nLength > data.Length)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }
            if (!_bHaveTransport)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_TL_INVALID_PORT;
            }
            if (bCanGo)
            {
                if (bCanGo)
                {
                    nReturned = _myCommPipe.SendData(data, 0, nLength);
                    if (nReturned != nLength)
                    {
                        // A negative count from SendData is a send failure; a non-negative count
                        // different from nLength is reported as an invalid send length.
                        result = nReturned < 0 ? TetraMsgOpResult.TETRA_TL_SEND_CMD_FAILED : TetraMsgOpResult.TETRA_TL_INVALID_SEND_LENGTH;
                    }
                    else
                    {
                        result = TetraMsgOpResult.TETRA_RP_SUCCESS;
                    }
                }
            }

            return result;
        }

        private TetraMsgOpResult ReceiveMessage(out byte[] msgBuffer)
        {
            Int32 nReturned = 0;
            //short as the byte length of the message.
            UInt16 usMessageLen = 0;
            int nTotalLen = 0;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_RP_SUCCESS;
            bool bCanGo = true;
            msgBuffer = null;
            bool bRejected = false;
            byte rejectReason = RPRejectReason.RP_NO_REJECTION;
            // 1 byte for MessageType and 2 byte for the length of the message follow[2byte]
            byte[] headData = new byte[3];
            if (!_bHaveTransport)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_TL_INVALID_PORT;
            }
            if (bCanGo)
            {
                // The three header bytes are read first: the message type followed by the two-byte
                // body length. Zero bytes read is reported as TETRA_TL_RECEIVE_FAILED, any other
                // short read as TETRA_TL_RECEIVE_ERROR.
                nReturned = _myCommPipe.ReceiveData(headData, 0, 3);
                if (nReturned != 3)
                {
                    bCanGo = false;
                    if (nReturned == 0)
                    {
                        result = TetraMsgOpResult.TETRA_TL_RECEIVE_FAILED;
                    }
                    else
                    {
                        result = TetraMsgOpResult.TETRA_TL_RECEIVE_ERROR;
                    }
                }
                if (bCanGo)
                {
                    nTotalLen += 3;
                }
                if (bCanGo && (RP_MESSAGE_TYPE != headData[0]))
                {
                    bCanGo = false;
                    result = TetraMsgOpResult.TETRA_WRONG_MESSAGE_TYPE;
                }
                if (bCanGo)
                {
                    byte[] values = new byte[2];
                    // The two length bytes go through SBEPCommon.ReverseBytesAndCopy before
                    // BitConverter.ToUInt16 reads them.
                    result = SBEPCommon.ReverseBytesAndCopy(values, 0, headData, 1, 2);
                    if (result == TetraMsgOpResult.TETRA_SUCCESS)
                    {
                        //put the valid byte of length to the msg body
                        usMessageLen = BitConverter.ToUInt16(values, 0);
                        // The returned buffer holds the header followed by the body, so a declared
                        // length of 10 gives a 13-byte buffer with the body read into offsets 3 to
                        // 12.
                        msgBuffer = new byte[nTotalLen + usMessageLen];
                        Array.Copy(headData, msgBuffer, nTotalLen);
                        nReturned = (CommPipe as TetraCommPipe).ReceiveData(msgBuffer, nTotalLen, usMessageLen);
                        // This success covers only the header; the body read count is checked
                        // next.
                        result = TetraMsgOpResult.TETRA_RP_SUCCESS;
                    }
                    else
                    {
                        result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
                        bCanGo = false;
                    }
                }
                if (bCanGo && (nReturned != usMessageLen))
                {
                    // A body count of 0 is reported as TETRA_TL_RECEIVE_FAILED and any other
                    // mismatch as TETRA_TL_RECEIVE_ERROR. msgBuffer is still returned, holding the
                    // header and whatever body bytes arrived.
                    bCanGo = false;
                    //need the length of the returned message is 0, normally it is called the returned value zero the communication channel is closed
                    if (nReturned == 0)
                    {
                        result = TetraMsgOpResult.TETRA_TL_RECEIVE_FAILED;
                        bCanGo = false;
                    }
                    else
                    {
                        //when receive the unexcepted value
                        result = TetraMsgOpResult.TETRA_TL_RECEIVE_ERROR;
                        bCanGo = false;
                    }
                }
                // Only messages of at least 13 bytes are checked for rejection. A rejection for
                // bad battery or emergency becomes its own result code; any other reject reason
                // keeps the TETRA_RP_SUCCESS returned by IsCommandRejected.
                if (bCanGo && (msgBuffer.Length >= 13))
                {
                    result = IsCommandRejected(msgBuffer, out bRejected, out rejectReason);
                    if (result != TetraMsgOpResult.TETRA_RP_SUCCESS)
                    {
                        bCanGo = false;
                    }
                    if (bCanGo & bRejected)
                    {
                        if (rejectReason == RPRejectReason.RP_BAD_BATTERY)
                        {
                            result = TetraMsgOpResult.TETRA_RP_CMD_REJECT_BAD_BATTERY;
                        }
                        else if (rejectReason == RPRejectReason.RP_EMERGENCY)
                        {
                            result = TetraMsgOpResult.TETRA_RP_CMD_REJECT_EMERGENCY;
                        }
                    }
                }
            }
            return result;
        }
    }
}
