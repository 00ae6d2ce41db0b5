/*
 * Wraps one ClientWebSocket, created in the constructor and used by every call, behind methods
 * that set request headers, connect, receive and close it. Headers therefore have to be set before
 * connecting, and both close methods leave that socket aborted. Connect and close report the
 * socket's State, which WebsocketConnectionClient uses to decide whether to listen, retry or raise
 * its closed event.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.ExternalServices.IMW
{
    public class ClientWebSocketHandler : IClientWebSocketHandler
    {
        ClientWebSocket handlerClientWebSocket;
        public ClientWebSocketHandler()
        {
            handlerClientWebSocket = new ClientWebSocket();
        }

        /// <summary>
        /// Any exception from SetRequestHeader becomes false, which lets the caller stop applying
        /// further headers.
        /// </summary>
        public bool SetWebSocketRequestHeaderOptions(string headerName,string headerValue)
        {
            try
            {
                handlerClientWebSocket.Options.SetRequestHeader(headerName, headerValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// State is read right after ConnectAsync completes; failures surface as exceptions, not as
        /// a returned state.
        /// </summary>
        public async Task<WebSocketState> WebSocketConnectAsync(string uri, CancellationToken token)
        {
            try
            {
                await handlerClientWebSocket.ConnectAsync(new Uri(uri), token);
                return handlerClientWebSocket.State;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<WebSocketReceiveResult> WebSocketReceiveAsync(ArraySegment<byte> receivedDataBuffer, CancellationToken token)
        {
            try
            {
                return await handlerClientWebSocket.ReceiveAsync(receivedDataBuffer, token);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When the socket is already Closed, the handshake is skipped and the state read here is
        /// returned as is.
        /// </summary>
        public async Task<WebSocketState> WebSocketCloseAsync(WebSocketCloseStatus closeStatus, string closeDescription)
        {
            WebSocketState socketState = handlerClientWebSocket.State;
            try
            {
                if (handlerClientWebSocket.State != WebSocketState.Closed)
                {
                    await handlerClientWebSocket.CloseAsync(closeStatus, closeDescription, CancellationToken.None);
                    socketState = handlerClientWebSocket.State;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs whether the close succeeded or threw; the returned state was read before
                // this abort.
                handlerClientWebSocket.Abort();
            }

            return socketState;
        }
        /// <summary>
        /// Sends only this side's close frame without waiting for the server's reply, and otherwise
        /// follows WebSocketCloseAsync, abort included.
        /// </summary>
        public async Task<WebSocketState> WebSocketCloseOutputAsync(WebSocketCloseStatus closeStatus, string closeDescription)
        {

            WebSocketState socketState = handlerClientWebSocket.State;
            try
            {
                if (handlerClientWebSocket.State != WebSocketState.Closed)
                {

                    await handlerClientWebSocket.CloseOutputAsync(closeStatus, closeDescription, CancellationToken.None);
                    socketState = handlerClientWebSocket.State;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                handlerClientWebSocket.Abort();
            }

            return socketState;
        }
        public ClientWebSocket GetHandlerWebSocket()
        {
            return handlerClientWebSocket;
        }
    }
}
