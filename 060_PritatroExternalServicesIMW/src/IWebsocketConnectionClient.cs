/*
 * Contract for the presence client: register headers, connect and listen, receive, and close. The
 * implementing class's test connect, half-close and events are reachable only through the concrete
 * type.
 */
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace Pritatro.ExternalServices.IMW
{
    public interface IWebsocketConnectionClient
    {

        bool AddWebSocketOptionsRequestHeaderParameters(string headerName, string headerValue);

        Task<WebSocketState> RegisterForPresenceNotificationAsync(string uri, string accessToken);
        Task<WebSocketReceiveResult> ClientWebSocketReceiveDataAsync(WebSocketState socketState);
        Task<WebSocketState> CloseWebSocketAsync(WebSocketDataReceiveEventArgs args);
    }
}
