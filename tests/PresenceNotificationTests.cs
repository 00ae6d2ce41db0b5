/*
 * Runs a minimal web socket server on the loopback interface that answers one handshake, sends
 * fixed text frames and closes. Each presence notification the client raises is collected, and the
 * test expects only the list notification, with the ack kept out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Pritatro.ExternalServices.IMW;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The presence notifications of the IMW web socket client (060), from a local server.
    /// </summary>
    public class PresenceNotificationTests
    {
        [Fact]
        public async Task AMessageWithoutTheMarkerStaysOutOfTheNextNotification()
        {
            // Port 0 lets the operating system pick a free port, which is then read back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task server = Task.Run(() => Serve(listener, "w-presenceAck", "w-presenceListNotification:1"));
            var client = new WebsocketConnectionClient(new ClientWebSocketHandler());
            var received = new List<string>();
            client.PresenceDataReceived += (s, e) => received.Add(e.ReceivedData);

            await client.RegisterForPresenceNotificationAsync("ws://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/", "tok");
            // Awaiting the server makes sure the close exchange is over before the assertion, and
            // it surfaces any server error.
            await server;

            Assert.Equal(new[] { "w-presenceListNotification:1" }, received);
        }

        /// <summary>Accepts one web socket, sends each message as a text frame, then closes.</summary>
        private static void Serve(TcpListener listener, params string[] messages)
        {
            using (TcpClient tcp = listener.AcceptTcpClient())
            {
                NetworkStream stream = tcp.GetStream();
                var request = new StringBuilder();
                // Reads one byte at a time until the blank line that ends the request headers.
                while (!request.ToString().EndsWith("\r\n\r\n"))
                {
                    request.Append((char)stream.ReadByte());
                }

                // Substring(18) skips "Sec-WebSocket-Key:", which is 18 characters long.
                string key = request.ToString().Split('\n').First(h => h.StartsWith("Sec-WebSocket-Key:")).Substring(18).Trim();
                // The handshake's accept value is the Base64 of the SHA-1 of the key joined with
                // the protocol's fixed GUID.
                string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                var frames = new List<byte>(Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n"));
                foreach (string message in messages)
                {
                    // 0x81 marks a final, unmasked text frame. The single length byte only holds
                    // payloads up to 125 bytes.
                    frames.Add(0x81);
                    frames.Add((byte)message.Length);
                    frames.AddRange(Encoding.ASCII.GetBytes(message));
                }

                // A close frame whose 2-byte payload is status 1000, normal closure.
                frames.AddRange(new byte[] { 0x88, 2, 0x03, 0xE8 });
                stream.Write(frames.ToArray(), 0, frames.Count);
                // Waits for the client's close frame.
                stream.ReadByte();
                listener.Stop();
            }
        }
    }
}
