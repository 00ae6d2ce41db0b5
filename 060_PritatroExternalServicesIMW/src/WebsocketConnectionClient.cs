/*
 * Connects to a presence server over a websocket and turns its incoming messages into events.
 * Callers register request headers first. Each connection attempt reapplies them to the handler
 * and connects to the uri with the access token appended as a query parameter. When the socket
 * comes up Open, RegisterForPresenceNotificationAsync stays in ClientWebSocketReceiveDataAsync
 * until the socket leaves Open. Messages are assembled from fixed-size chunks, and those carrying
 * the presence marker raise PresenceDataReceived; each close performed by CloseWebSocketAsync
 * raises WebSocketConnectionClosed. The webSocketConnectionState field is shared by all these
 * paths and is overwritten by each connect and close.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.ExternalServices.IMW
{
    public class WebsocketConnectionClient : IWebsocketConnectionClient
    {
        Dictionary<string, string> requestHeaderParameters;
        IClientWebSocketHandler clientWebSocketHandler;
        /// <summary>
        /// Starts as Closed and is exposed through websocketState; connect and close steps
        /// overwrite it, so it reflects the latest of those steps, not the live socket.
        /// </summary>
        WebSocketState webSocketConnectionState;
        /// <summary>
        /// Size in bytes of the single receive buffer reused for every chunk; a longer message
        /// arrives over several receives.
        /// </summary>
        const int receiveMessageSize = 2048;
        /// <summary>
        ///  Event on Data received from server
        /// </summary>
        public event EventHandler<WebSocketDataReceiveEventArgs> PresenceDataReceived;
        ASCIIEncoding asciiEncoder = new ASCIIEncoding();

        /// <summary>
        /// Event on WebsocketConnection Closed
        /// </summary>
        public event EventHandler<WebSocketDataReceiveEventArgs> WebSocketConnectionClosed;

        /// <summary>
        /// Appended directly after the caller's uri: a uri U and a token T become U?access_token=T.
        /// </summary>
        string queryParameter = "?access_token=";

        /// <summary>
        /// Total connection attempts in RegisterForPresenceNotificationAsync, counting the first.
        /// </summary>
        int maxConnRetries = 3;
        /// <summary>
        /// Only stores the handler; no connection is made until a register or test call.
        /// </summary>
        public WebsocketConnectionClient(IClientWebSocketHandler webSockethandler)
        {
            clientWebSocketHandler = webSockethandler;
            webSocketConnectionState = WebSocketState.Closed;
            requestHeaderParameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// To get websocket connection state
        /// </summary>
        public WebSocketState websocketState
        {
            get { return webSocketConnectionState; }
        }

        /// <summary>
        /// Register header name and values that will be sent to server when websocket connection is established
        /// </summary>
        /// <param name="headerName"></param>
        /// <param name="headerValue"></param>
        public bool AddWebSocketOptionsRequestHeaderParameters(string headerName, string headerValue)
        {

            bool isAdded = false;
            // Lookup is case-sensitive and the first value wins: a repeated name returns false and
            // keeps the earlier value, while names that differ only in case are both stored.
            if (!requestHeaderParameters.ContainsKey(headerName))
            {
                requestHeaderParameters.Add(headerName, headerValue);
                isAdded = true;
            }
            return isAdded;
        }

        /// <summary>
        /// Creates websocket connection options with required header parameters
        /// </summary>
        internal bool SetClientHandlerRequestHeader()
        {
            // Starts true, so an empty header set counts as success and the connect still
            // proceeds.
            bool result = true;
            foreach (var entry in requestHeaderParameters)
            {
                result = clientWebSocketHandler.SetWebSocketRequestHeaderOptions(entry.Key, entry.Value);
                // Stops at the first header the handler rejects; headers already applied stay set
                // on the socket options.
                if (!result)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Client websocket to connect and receive data from remote server
        /// </summary>
        public async Task<WebSocketState> RegisterForPresenceNotificationAsync(string uri, string accessToken)
        {
      

            string uriAndQueryParameter = uri + queryParameter + accessToken;
            WebSocketDataReceiveEventArgs args = new WebSocketDataReceiveEventArgs();
            //Do Websocket connection with retry attempts
            int retries = 0;
            // With maxConnRetries at 3, attempts run with retries at 0, 1 and 2. A non-Open
            // connect or a rejected header set just uses up an attempt; after the third, the loop
            // ends and the last stored state is returned.
            while (retries < maxConnRetries)
            {
                try
                {
                    // Headers are reapplied on every attempt; if the handler rejects one, the
                    // attempt is counted without connecting.
                    if (SetClientHandlerRequestHeader())
                    {
                        WebSocketState socketState = await clientWebSocketHandler.WebSocketConnectAsync(uriAndQueryParameter, CancellationToken.None);

                        webSocketConnectionState = socketState;
                        //Receive data until websocket connection is Opened or until retries completed
                        if (webSocketConnectionState == WebSocketState.Open)
                        {
                            // Awaited, so this method does not return until the receive loop ends;
                            // the break then skips further attempts, and the returned state is
                            // whatever the close inside the loop stored.
                            await ClientWebSocketReceiveDataAsync(webSocketConnectionState);
                            break;
                        }
                        // Records the non-Open state for WebSocketConnectionClosed handlers before
                        // the socket is closed ahead of the next attempt.
                        args.ConnectionState = webSocketConnectionState;
                        WebSocketState closeState = await CloseWebSocketAsync(args);
                        webSocketConnectionState = closeState;

                        retries++;
                    }
                    else
                        retries++;
                }
                catch (System.Net.Http.HttpRequestException ex)
                {
                    // These failures are retried: at retries 0 and 1 the tests 0 < 2 and 1 < 2
                    // hold and the loop continues; on the third attempt (retries 2) the exception
                    // is rethrown without a close.
                    if (retries < maxConnRetries - 1)
                    {
                        retries++;
                        continue;
                    }
                    throw ex;
                }
                catch (TaskCanceledException ex)
                {
                    if (retries < maxConnRetries - 1)
                    {
                        retries++;
                        continue;
                    }
                    throw ex;
                }
                catch (WebSocketException ex)
                {
                    // A WebSocketException is never retried. Its codes and a description,
                    // preferring the inner exception's message when that is non-empty, are copied
                    // into args so closed-event handlers can see them, and the socket is closed
                    // before rethrowing.
                    args.SocketErrorCode = ex.ErrorCode.ToString();

                    args.WebSocketErrorCode = ex.WebSocketErrorCode;
                    if ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message)))
                    {
                       args.WebSocketErrorDescription = ex.InnerException.Message;
                    }
                    else
                    {
                        args.WebSocketErrorDescription = ex.Message;
                    }
                    await CloseWebSocketAsync(args);
                    throw ex;
                }
                catch (Exception ex)
                {

                    // Any other exception is also final: only its message is recorded before the
                    // close and rethrow.
                    args.WebSocketErrorDescription = ex.Message;

                    await CloseWebSocketAsync(args);
                    throw ex;
                }

            }
            // Reached when all attempts are spent or after the receive loop has ended.
            return webSocketConnectionState;
        }
        /// <summary>
        /// Makes a single connect attempt, with no retries and no receive loop. An Open socket is
        /// left open and Open is returned; any other state is closed, raising
        /// WebSocketConnectionClosed. If a header is rejected, nothing is attempted and the
        /// previously stored state is returned.
        /// </summary>
        public async Task<WebSocketState> TestWebsocketConnectionAsync(string uri, string accessToken)
        {
            string uriAndQueryParameter = uri + queryParameter + accessToken;
            WebSocketDataReceiveEventArgs args = new WebSocketDataReceiveEventArgs();
                try
                {
                    if (SetClientHandlerRequestHeader())
                    {
                        WebSocketState socketState = await clientWebSocketHandler.WebSocketConnectAsync(uriAndQueryParameter, CancellationToken.None);

                        webSocketConnectionState = socketState;
                        if (webSocketConnectionState != WebSocketState.Open)
                        {
                            args.ConnectionState = webSocketConnectionState;
                            WebSocketState closeState = await CloseWebSocketAsync(args); 
                            webSocketConnectionState = closeState;
                            
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception type is handled alike here: its message is recorded, the
                    // socket is closed and the exception is rethrown.
                    args.WebSocketErrorDescription = ex.Message;
                    await CloseWebSocketAsync(args);
                    throw ex;
                }

            return webSocketConnectionState;
        }
        /// <summary>
        /// Receive data from websocket until the state is connection is closed or Close/Abort message is received
        /// </summary>
        /// <param name="socketState"></param>
        public async Task<WebSocketReceiveResult> ClientWebSocketReceiveDataAsync(WebSocketState socketState)
        {

            // This placeholder is returned unchanged when socketState is not Open on entry and the
            // loop never runs: zero bytes, Close type, Empty status.
            WebSocketReceiveResult receiveResult = new WebSocketReceiveResult(0, WebSocketMessageType.Close, true, WebSocketCloseStatus.Empty, string.Empty);
            ClientWebSocket webSocket = clientWebSocketHandler.GetHandlerWebSocket();

            // One buffer serves every receive; each chunk is decoded from its start up to
            // receiveResult.Count, so bytes left over from a longer earlier chunk are ignored.
            ArraySegment<byte> receivedDataBuffer = new ArraySegment<byte>(new Byte[receiveMessageSize]);
            StringBuilder responseData = new StringBuilder();
            // This one args object is reused for every presence event and for the final close in
            // this loop, so a handler that keeps a reference sees later overwrites.
            WebSocketDataReceiveEventArgs args = new WebSocketDataReceiveEventArgs();
            while (socketState == WebSocketState.Open)
            {

                receiveResult = await clientWebSocketHandler.WebSocketReceiveAsync(receivedDataBuffer, CancellationToken.None);
                // The loop condition comes from the live socket after each receive; once a Close
                // frame arrives the socket is no longer Open, and the loop ends after this pass.
                socketState = webSocket.State;

                // For a NormalClosure frame, the accumulated text is handed over in ReceivedData;
                // for other statuses ReceivedData stays empty. In both cases the status and live
                // state are recorded and the connection is closed, which raises
                // WebSocketConnectionClosed.
                if (receiveResult.MessageType == WebSocketMessageType.Close)
                {
                    //Handle close socket state
                    switch (receiveResult.CloseStatus)
                    {
                        case WebSocketCloseStatus.NormalClosure:
                        {
                            responseData.Append(asciiEncoder.GetString(receivedDataBuffer.Array, 0, receiveResult.Count));
                            args.ReceivedData = responseData.ToString();
                        }
                            break;
                    }
                    args.ConnectionState = webSocket.State;
                    args.ReceiveResultCloseStatus = receiveResult.CloseStatus.Value;
                    await CloseWebSocketAsync(args);

                }
                else
                {
                    // Text and binary frames are both decoded as ASCII. A 5000-byte message needs
                    // at least three receives of up to 2048 bytes each, all appended here before
                    // EndOfMessage is seen.
                    responseData.Append(asciiEncoder.GetString(receivedDataBuffer.Array, 0, receiveResult.Count));
                    // Chunks are appended until EndOfMessage; a complete message is cleared
                    // whether or not it carries the marker.
                    if (receiveResult.EndOfMessage)
                    {
                        /// If received data is end of message
                        /// Check if message data is as expected w-presenceListNotification and call PresenceDataReceived event with data
                        if (responseData.ToString().Contains("w-presenceListNotification"))
                        {
                            // The marker match is a case-sensitive substring test over the full
                            // message. Handlers run synchronously here, so the next receive waits
                            // until they return.
                            args.ReceivedData = responseData.ToString();

                            OnPresenceDataReceived(args);
                        }
                        responseData.Clear();
                    }
                }
            }

            return receiveResult;
        }

        /// <summary>
        /// To close websocket connection
        /// </summary>
        /// <param name="args"></param>
        public async Task<WebSocketState> CloseWebSocketAsync(WebSocketDataReceiveEventArgs args)
        {
            // The state is read from the live socket, not from the stored field. None means no
            // connection was ever attempted, so nothing is closed, no event is raised and None is
            // returned.
            WebSocketState resultState = clientWebSocketHandler.GetHandlerWebSocket().State;
            string closeDescription = "Closing websocket connection.";
            if (resultState != WebSocketState.None )
            {
                // The handler aborts the socket after closing; its returned state becomes the
                // stored state before the event is raised.
                resultState = await clientWebSocketHandler.WebSocketCloseAsync(WebSocketCloseStatus.NormalClosure, closeDescription);
                webSocketConnectionState = resultState;
                OnWebSocketClosed(args);
            }

            return resultState;
        }
        /// <summary>
        /// To close websocket connection output
        /// </summary>
        /// <param name="args"></param>
        public async Task<WebSocketState> CloseWebSocketOutputAsync(WebSocketDataReceiveEventArgs args)
        {
            // Half-close counterpart of CloseWebSocketAsync with the same None check, but it
            // raises no event and never reads its args parameter.
            WebSocketState resultState =clientWebSocketHandler.GetHandlerWebSocket().State;
            string closeDescription = "Closing websocket connection.";
            if (resultState != WebSocketState.None)
            {
                resultState = await clientWebSocketHandler.WebSocketCloseOutputAsync(WebSocketCloseStatus.NormalClosure, closeDescription);
                webSocketConnectionState = resultState;
            }

            return resultState;
        }

        /// <summary>
        /// Event raised if data is received from websocket
        /// </summary>
        /// <param name="e"></param>
        public void OnPresenceDataReceived(WebSocketDataReceiveEventArgs e)
        {
            // The null-conditional call makes this a no-op when nobody has subscribed.
            PresenceDataReceived?.Invoke(this, e);  
        }
        /// <summary>
        /// Event raised if websocket connection is closed
        /// </summary>
        /// <param name="e"></param>
        public void OnWebSocketClosed(WebSocketDataReceiveEventArgs e)
        {
            // Raised by CloseWebSocketAsync after the stored state is updated, so handlers reading
            // websocketState see the post-close value.
            WebSocketConnectionClosed?.Invoke(this, e);
        }

    }
}
