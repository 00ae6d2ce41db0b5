/*
 * Abstraction over one client websocket, which WebsocketConnectionClient receives through its
 * constructor and drives for every connect, receive and close; ClientWebSocketHandler implements
 * it. GetHandlerWebSocket exposes the concrete socket so callers can read its live State directly.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.ExternalServices.IMW
{
    public interface IClientWebSocketHandler
    {
        Task<WebSocketState> WebSocketConnectAsync(string uri, CancellationToken token);
        Task<WebSocketReceiveResult> WebSocketReceiveAsync(ArraySegment<byte> receivedDataBuffer, CancellationToken token);
        Task<WebSocketState> WebSocketCloseAsync(WebSocketCloseStatus closeStatus, string description);
        Task<WebSocketState> WebSocketCloseOutputAsync(WebSocketCloseStatus closeStatus, string description);

        bool SetWebSocketRequestHeaderOptions(string headerName, string headerValue);
        ClientWebSocket GetHandlerWebSocket();
    }
}
