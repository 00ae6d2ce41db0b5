/*
 * Carries the details of one websocket event to PresenceDataReceived and WebSocketConnectionClosed
 * handlers: received text, connection state, close status and error details. It is a plain
 * property bag with no checks, and the client fills only the fields that fit each situation,
 * leaving the rest at their defaults.
 */
using System;
using System.Net.WebSockets;

namespace Pritatro.ExternalServices.IMW
{
    public class WebSocketDataReceiveEventArgs : EventArgs
    {
        /// <summary>
        /// Data received from server over websocket
        /// </summary>
        string receivedData = "";
        /// <summary>
        /// Holds the whole assembled message when raised for presence data, or the text gathered
        /// before a normal close; it is an empty string, not null, when unset.
        /// </summary>
        public string ReceivedData
        {
            get
            {
                return receivedData;
            }

            set
            {
                receivedData = value;
            }
        }

        /// <summary>
        /// Server response for error condition
        /// </summary>
        string serverResponseError = "";
        public string ServerResponseError
        {
            get
            {
                return serverResponseError;
            }

            set
            {
                serverResponseError = value;
            }
        }
        /// <summary>
        /// Websocket connection state
        /// </summary>
        WebSocketState webSocketConnectionState;
        /// <summary>
        /// Not set on the exception paths, where it stays at WebSocketState.None, the enum's zero
        /// value.
        /// </summary>
        public WebSocketState ConnectionState
        {
            get
            {
                return webSocketConnectionState;
            }

            set
            {
                webSocketConnectionState = value;
            }
        }
        /// <summary>
        /// Websocket connection error code
        /// </summary>
        WebSocketError webSocketErrorCode;
        /// <summary>
        /// Stays at WebSocketError.Success, the zero value, unless a WebSocketException was caught.
        /// </summary>
        public WebSocketError WebSocketErrorCode
        {
            get
            {
                return webSocketErrorCode;
            }

            set
            {
                webSocketErrorCode = value;
            }
        }
        /// <summary>
        /// Socket error infornation in case of Websocket exception
        /// </summary>
        string socketErrorCode = "";
        /// <summary>
        /// Holds the exception's integer ErrorCode as text, not as a number.
        /// </summary>
        public string SocketErrorCode
        {
            get
            {
                return socketErrorCode;
            }

            set
            {
                socketErrorCode = value;
            }
        }
        /// <summary>
        /// Websocket error description in case of Websocket exception
        /// </summary>
        string webSocketErrorDescription = "";
        public string WebSocketErrorDescription
        {
            get
            {
                return webSocketErrorDescription;
            }

            set
            {
                webSocketErrorDescription = value;
            }
        }
        /// <summary>
        /// WebSocketCloseStatus has no named zero member, so args for which no close frame was
        /// received hold the unnamed value 0.
        /// </summary>
        WebSocketCloseStatus receiveResultCloseStatus;
        public WebSocketCloseStatus ReceiveResultCloseStatus
        {
            get
            {
                return receiveResultCloseStatus;
            }
            set
            {
                receiveResultCloseStatus = value;
            }
        }

    }
}
