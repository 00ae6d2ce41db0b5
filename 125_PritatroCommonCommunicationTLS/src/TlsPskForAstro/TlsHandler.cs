/*
 * Runs a PSK-authenticated TLS client over a communication pipe and moves application data through
 * it in two shapes: framed packets that carry a two-byte big-endian length header, and raw byte
 * runs of a length the caller supplies. Connect must come first: it opens the pipe, builds the
 * client protocol from the factory over the pipe's stream, sets IsSecurityLayerInitialized and
 * then runs the handshake. Every send and receive checks that flag first, then uses the protocol's
 * stream of decrypted data. All receives go through ReceiveDataFromBaseStream, which loops until
 * the requested count has arrived. Uninitialize closes the protocol and clears the flag whether or
 * not the close succeeds.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;
using Org.BouncyCastle.Crypto.Tls;
using TraceLogger = Pritatro.Common.Communication.CommonUtil.TraceLogger;

namespace Pritatro.Common.Communication.TLS.TlsPskForAstro
{
    public class TlsHandler : ITlsHandler
    {
        /// <summary>
        /// Created anew by Initialize on each Connect; every read and write goes through its
        /// Stream, which carries the decrypted application data.
        /// </summary>
        internal TlsClientProtocol _tlsProtocol;
        protected BasicTlsPskIdentity _identity;
        /// <summary>
        /// Staging buffer shared by all framed sends and guarded by its SyncRoot lock; its
        /// 25000-byte size caps a framed payload at 24998 bytes once the two header bytes are
        /// added.
        /// </summary>
        private readonly byte[] _sendDataBuffer = new byte[MaxPacketSize];
        private const int PacketHeaderSize = 2;
        private const int MaxPacketSize = 25000;
        private readonly ITlsConnectClientFactory _connectClientFactory;


        #region Constructor

        public TlsHandler(CommunicationPipe.ICommunicationPipe pipe, BasicTlsPskIdentity identity, ITlsConnectClientFactory connectClientFactory)
        {
            Pipe = pipe;
            _identity = identity;
            _connectClientFactory = connectClientFactory;
            TraceLogger.Instance.WriteInfo("Tls with identity {0}", _identity.GetPskIdentity());

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Set to true by Initialize before the handshake runs and cleared by Uninitialize;
        /// ValidateIsInitialized checks it before any send or receive, and callers can also set it
        /// through the public setter.
        /// </summary>
        public bool IsSecurityLayerInitialized { get; set; }
        public CommunicationPipe.ICommunicationPipe Pipe { get;}

        /**
        * Connection function, creates an encryption overlay over the communication pipe.
        * In order - Open link to unit, create security layer, and connect.
        *
        * @param timeout Input parameter holding the timeout used to open the link to unit.
         **/
        public void Connect(int timeout = -1)
        {
            // The pipe must be open before its stream can be wrapped; the timeout is passed only
            // to OpenPort.
            Pipe.OpenPort(timeout);
            Initialize();
            try
            {
                TlsPskClient client = new TlsPskClient(_identity);
                // Runs the TLS handshake with a client that offers only TLS 1.2 and a single PSK
                // cipher suite; any TlsException from it is passed through
                // SecurityExceptionHandler.
                _tlsProtocol.Connect(client);
                TraceLogger.Instance.WriteInfo("Tls created connection");
            }
            catch (TlsException e)
            {
                TraceLogger.Instance.WriteError("Connection failured with message: {0}", e.Message);
                throw SecurityExceptionHandler(e);
            }
        }

        /**
         * Initializes the module
         * Creates the TLS protocol.
         */
        private void Initialize()
        {
            try
            {
                // Any failure from GetStream or the factory is replaced by
                // COMMUNICATION_CONNECTION_FAILURE, and the flag is then left unchanged.
                _tlsProtocol = _connectClientFactory.Create(Pipe.GetStream());
                TraceLogger.Instance.WriteInfo("Tls Client Protocol has been initialized");
                IsSecurityLayerInitialized = true;
            }
            catch
            {
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_CONNECTION_FAILURE);
                TraceLogger.Instance.WriteError(exception.Message);
                throw exception;
            }
        }

        /**
        * Receiving function. Reads data from the secure connection.
        * In order - Read the packet size header, then read the packet data.
        * Function waits to receive the entire message before returning.
        *
        * @param buffer   Output-parameter holding the received message.
        * @param start    Input-parameter holding the start position in the buffer.
        * @param timeout  Input-parameter holding the timeout setting.
        * @returns received data length, 0 if no packet size was received.
        */
        public int ReceiveData(byte[] buffer, int start, int timeout) {
            ValidateIsInitialized();
            // ReadTimeout changes only when the stream supports timeouts and the timeout is
            // positive; otherwise any value set by an earlier call stays in force.
            if (_tlsProtocol.Stream.CanTimeout && timeout > 0)
            {
                _tlsProtocol.Stream.ReadTimeout = timeout;
            }
            // Framed read: header bytes 0x01 0x2C give 300, and exactly 300 payload bytes are then
            // read into buffer starting at start; a header of zero returns 0 and reads nothing
            // more.
            int lengthReceived = ReceivePacketDataSize();
            if (lengthReceived <= 0)
            {
                return 0;
            }
            return ReceiveDataFromBaseStream(buffer, start, lengthReceived);
        }

        /// <summary>
        /// Receive data overload to keep the contract of ITlsHandler and avoid breaking changes
        /// </summary>
        public virtual int ReceiveData(byte[] buffer, int length)
        {
            // Reads exactly length unframed bytes at offset 0; passing -1 leaves ReadTimeout
            // unchanged because it is not positive.
            return ReceiveData(buffer, 0, -1, length);
        }

        public int ReceiveData(byte[] buffer, int start, int timeout, int expectedLength)
        {
            ValidateIsInitialized();

            if (_tlsProtocol.Stream.CanTimeout && timeout > 0)
            {
                _tlsProtocol.Stream.ReadTimeout = timeout;
            }

            // bypass packet size receiving as it is not a packet, but a message or a part of a message
            if (expectedLength <= 0)
            {
                // A non-positive length returns 0 without any Read, so ReceiveDataFromBaseStream
                // is never asked for nothing.
                return 0;
            }
            return ReceiveDataFromBaseStream(buffer, start, expectedLength);

        }

        /**
                * Sending function. Encrypts and sends data via secure connection.
                *
                * @param buffer Input-parameter holding the data.
                * @param len    Input-parameter holding the data size.
                * @returns sent data length.
                */
        public int SendData(byte[] buffer, int len)
        {
            ValidateIsInitialized();

            try
            {
                // Writes the bytes as given, with no size header, so the peer must know the length
                // in advance; any exception becomes COMMUNICATION_SEND_ERROR.
                _tlsProtocol.Stream.Write(buffer, 0, len);
                TraceLogger.Instance.WriteInfo("Data sent. Length: {0}", len);
                return len;
            }
            catch
            {
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_SEND_ERROR);
                TraceLogger.Instance.WriteError("Tried to send data with length {0}. Exception message: {1}", len, exception.Message);
                throw exception;
            }
        }

        public void SendData(byte[] buffer, int offset, int length) {
            ValidateIsInitialized();
            // This check runs outside the try, so an oversized length reaches the caller as
            // PARAM_ERROR rather than as a send error.
            if (_sendDataBuffer.Length < length + PacketHeaderSize)
            {
                throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.PARAM_ERROR);
            }
            try
            {
                // The lock stops concurrent framed sends from overwriting each other's header and
                // payload in the shared buffer, and the header and payload go out together in one
                // Write.
                lock (_sendDataBuffer.SyncRoot) {
                    // Big-endian length: 300 is stored as 0x01 then 0x2C, which is how
                    // ReceivePacketDataSize decodes it.
                    _sendDataBuffer[0] = (byte) (length >> 8);
                    _sendDataBuffer[1] = (byte) (length & 0xff);

                    Buffer.BlockCopy(buffer, offset, _sendDataBuffer, PacketHeaderSize, length);
                    _tlsProtocol.Stream.Write(_sendDataBuffer, 0, length + PacketHeaderSize);
                }
                TraceLogger.Instance.WriteInfo("Data sent. Length: {0}", length);
            }
            catch (Exception )
            {
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_SEND_ERROR);
                TraceLogger.Instance.WriteError("Tried to send data with length {0}. Exception message: {1}",length, exception.Message);
                throw exception;
            }
        }

        public void Uninitialize()
        {
            try
            {
                // Only a TlsException from Close becomes COMMUNICATION_SECURITY_TEAR_DOWN_FAIL;
                // other exceptions pass through unchanged.
                _tlsProtocol.Close();
                TraceLogger.Instance.WriteInfo("Closing connection successfully completed");

            }
            catch (TlsException)
            {
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_SECURITY_TEAR_DOWN_FAIL);
                TraceLogger.Instance.WriteError("Close tls protocol failed with message: {0}", exception.Message);
                throw exception;
            }
            finally
            {
                // Runs whether or not Close succeeded, so every later send or receive fails
                // validation until Connect runs again.
                IsSecurityLayerInitialized = false;
            }
        }
        #endregion


        #region Protected methods

        protected int ReceivePacketDataSize()
        {
            var packetSize = new byte[PacketHeaderSize];
            const int start = 0;
            if (ReceiveDataFromBaseStream(packetSize, start, PacketHeaderSize) <= 0)
            {
                return 0;
            }
            // Joins the two header bytes big-endian into a value from 0 to 65535, for example
            // 0x01, 0x2C gives 256 + 44 = 300.
            return (packetSize[0] << 8) + packetSize[1];
        }

        protected int ReceiveDataFromBaseStream(byte[] buffer, int start, int length)
        {
            // Validation runs outside the try, so its exceptions reach the caller exactly as
            // thrown.
            HandleErrors.ValidateArrayStartLength(buffer, start, length);

            int index = start;
            try
            {
                do
                {
                    // Stream.Read may return fewer bytes than requested, so the loop keeps reading
                    // into the next free position until length bytes have arrived; asking for 300
                    // and getting 120 then 180 ends with index - start equal to 300.
                    int bytesLeftToRead = length - (index - start);
                    var read = _tlsProtocol.Stream.Read(buffer, index, bytesLeftToRead);
                    if (read > 0)
                    {
                        index += read;
                    }
                    else
                    {
                        // A zero-byte read means no more data is coming; this exception is thrown
                        // inside the try, so the catch clauses below decide what the caller
                        // finally sees.
                        throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_RESOURCE_TEMPORARILY_UNAVAILABLE);
                    }

                } while (index - start < length);

                TraceLogger.Instance.WriteInfo("Data received. Length: {0}", index - start);
                return index - start;

            }
            catch (System.IO.IOException ex)
            {
                // An IOException keeps the original as its inner exception, an
                // ArgumentOutOfRangeException becomes PARAM_ERROR, and anything else becomes
                // COMMUNICATION_READ_FAILURE without the original attached.
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_RECEIVE_ERROR, ex);
                TraceLogger.Instance.WriteError("Tried to receive data with length {0}. Exception message: {1}", length, exception.Message);
                throw exception;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                var exception = new GeneralError.GeneralException(GeneralError.GeneralErrorCode.PARAM_ERROR, ex);
                TraceLogger.Instance.WriteError("Tried to receive data with length {0}. Exception message: {1}", length, exception.Message);
                throw exception;
            }
            catch
            {
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_READ_FAILURE);
                TraceLogger.Instance.WriteError("Tried to receive data with length {0}. Exception message: {1}",length, exception.Message);
                throw exception;
            }
        }

        protected void ValidateIsInitialized()
        {
            if (!IsSecurityLayerInitialized)
            {
                // Thrown whenever the flag is false, both before the first Connect and after
                // Uninitialize, and it carries COMMUNICATION_SECURITY_TEAR_DOWN_FAIL in both
                // cases.
                var exception = new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_SECURITY_TEAR_DOWN_FAIL, "Security layer was null");
                TraceLogger.Instance.WriteError(exception.Message);
                throw exception;
            }
        }


        private static Exception SecurityExceptionHandler(TlsException ex)
        {
            // Returns the inner exception when it is a CommonException, so that its own error code
            // survives; otherwise wraps the TlsException as
            // COMMUNICATION_SECURE_CONNECTION_FAILURE.
            return ex.InnerException is Common.CustomException.CommonException ? ex.InnerException : new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.COMMUNICATION_SECURE_CONNECTION_FAILURE, ex);
            
        }

#endregion
    }
}
