/*
 * Drives MnisService over a real socket against a fake gateway that the test serves from a
 * loopback TcpListener. Each test starts ServeAsync first, which accepts one connection and
 * answers each framed request by its opcode. The test then starts the service on the listener's
 * port, acts, stops the service and awaits the server, which finishes only when the connection
 * ends. The constructor writes the MNIS configuration file before any service exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Pritatro.Common.Communication.Mnis.Config;
using Pritatro.Common.Communication.Mnis.Exceptions;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Responses;
using Pritatro.Common.Communication.Mnis.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MnisService against an MNIS server that the test runs on 127.0.0.1 and that answers as a
    /// gateway of the given control interface version, echoing the data sent to a radio.
    /// </summary>
    public class MnisServiceTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Nothing listens here: the fake gateway answers for this radio address itself.
        /// </summary>
        private readonly IPEndPoint _radio = new IPEndPoint(IPAddress.Loopback, 4001);

        private class Configuration : IInternalMnisConfiguration
        {
            public bool EnableSerializationLogging => true;
        }

        public MnisServiceTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(MnisConfigParams.MnisConfigFilePath));
            // Sets WaitForTxResponseTimeout to 5000 and TxResponseRetryLimit to 2, written where
            // MnisConfigParams reads them, before any service is built.
            File.WriteAllText(MnisConfigParams.MnisConfigFilePath,
                "<MnisConfigParams><WaitForTxResponseTimeout>5000</WaitForTxResponseTimeout><TxResponseRetryLimit>2</TxResponseRetryLimit></MnisConfigParams>");
            _listener.Start();
        }

        public void Dispose() => _listener.Stop();

        private int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        private MnisService<MnisServiceTests> NewService() =>
            new MnisService<MnisServiceTests>(new MnisConnectionManager(null, null), new Configuration());

        [Fact]
        public async Task StartAsyncQueriesTheVersionAndSetsOptions()
        {
            // Left running: it waits until StartAsync connects, and it yields the keep-alive
            // interval only after Stop closes the connection.
            var server = ServeAsync(14);
            var service = NewService();

            await service.StartAsync("127.0.0.1", Port);

            Assert.True(service.TestConnection());
            service.Stop();
            Assert.Equal(5000u, await server);
        }

        [Fact]
        public async Task SendDataReachesTheRadioAndItsReplyIsReceived()
        {
            var server = ServeAsync(14);
            var service = NewService();
            await service.StartAsync("127.0.0.1", Port);
            // Subscribed before sending, because the fake gateway answers an accepted send at once
            // with a notification from this radio.
            service.SubscribeForDataRXReceived(_radio);

            await service.SendDataAsync(new byte[] { 1, 2, 3 }, _radio);

            // The gateway echoes the payload reversed, so {1, 2, 3} comes back as {3, 2, 1}.
            Assert.Equal(new byte[] { 3, 2, 1 }, service.Receive(_radio));
            service.Stop();
            await server;
        }

        [Fact]
        public async Task StartAsyncRefusesAGatewayOlderThanTheOldestSupportedVersion()
        {
            var server = ServeAsync(10);
            var service = NewService();

            await Assert.ThrowsAsync<MnisVersionNotSupportedException>(() => service.StartAsync("127.0.0.1", Port));
            Assert.False(service.TestConnection());
            // Completes only if the refused service closed its connection, as ServeAsync returns
            // only when the stream ends.
            await server;
        }

        [Fact]
        public async Task SendDataThatTheRadioRefusesThrowsTheReasonOfTheGateway()
        {
            var server = ServeAsync(14, nack: true);
            var service = NewService();
            await service.StartAsync("127.0.0.1", Port);

            await Assert.ThrowsAsync<MessageNotRecievedByRadioException>(() => service.SendDataAsync(new byte[] { 1, 2, 3 }, _radio));
            service.Stop();
            await server;
        }

        /// <summary>
        /// Answers the requests of one connection until it closes; returns the keep-alive interval
        /// the client set. With nack the gateway answers data for a radio with a NACK failure.
        /// </summary>
        private async Task<uint> ServeAsync(ushort version, bool nack = false)
        {
            // Stays 0 when no SetOptionsRequest arrives.
            uint keepAliveInterval = 0;
            using (var client = await _listener.AcceptTcpClientAsync())
            {
                var stream = client.GetStream();
                byte[] header;
                // A request is a two-byte big-endian length, then that many body bytes; a null
                // header means the connection closed, and that ends the loop.
                while ((header = await ReadAsync(stream, 2)) != null)
                {
                    var body = await ReadAsync(stream, header[0] << 8 | header[1]);
                    // Bytes 4 to 7, after the opcode and three reserved bytes, are the sequence
                    // number that each response echoes.
                    var sequenceNumber = body.Skip(4).Take(4).ToArray();
                    switch ((OpCodeEnum)body[0])
                    {
                        case OpCodeEnum.VersionQueryRequest:
                            await SendAsync(stream, OpCodeEnum.VersionQueryResponse, sequenceNumber, 0, (byte)version, 0x07, 0xE8, 1, 0);
                            break;
                        case OpCodeEnum.SetOptionsRequest:
                            // The first two bytes after the sequence number, read big-endian.
                            keepAliveInterval = (uint)(body[8] << 8 | body[9]);
                            await SendAsync(stream, OpCodeEnum.SetOptionsResponse, sequenceNumber, 0);
                            break;
                        case OpCodeEnum.KeepAliveRequest:
                            await SendAsync(stream, OpCodeEnum.KeepAliveResponse, sequenceNumber);
                            break;
                        case OpCodeEnum.DataTXRequest:
                            // flags (4), radio address (4) and port (2), payload length (2), payload
                            var radio = body.Skip(12).Take(6);
                            // Counted from the opcode, the radio address and port are bytes 12 to
                            // 17, the payload length is bytes 18 and 19, and the payload is the
                            // rest.
                            var payload = body.Skip(20).Reverse();
                            if (nack)
                            {
                                // A refused send gets this failure response and no notification.
                                await SendAsync(stream, OpCodeEnum.DataTXResponse, sequenceNumber, (byte)StatusType.Failure, (byte)StatusCode.NACK);
                                break;
                            }
                            await SendAsync(stream, OpCodeEnum.DataTXResponse, sequenceNumber, 0, 0);
                            // The notification has a zero sequence number; after one zero byte
                            // come the request's radio address and port, its length bytes and the
                            // reversed payload.
                            await SendAsync(stream, OpCodeEnum.DataRXNotification, new byte[4],
                                new byte[] { 0 }.Concat(radio).Concat(body.Skip(18).Take(2)).Concat(payload).ToArray());
                            break;
                    }
                }
            }

            return keepAliveInterval;
        }

        /// <summary>
        /// Reads exactly length bytes across partial reads. Returns null when the stream ends or
        /// throws IOException, so a closed or reset connection ends the serve loop instead of
        /// failing the test.
        /// </summary>
        private static async Task<byte[]> ReadAsync(Stream stream, int length)
        {
            var buffer = new byte[length];
            for (int read = 0, count; read < length; read += count)
            {
                try
                {
                    count = await stream.ReadAsync(buffer, read, length - read);
                }
                catch (IOException)
                {
                    count = 0;
                }

                if (count == 0) return null;
            }

            return buffer;
        }

        /// <summary>
        /// A message: two-byte length, opcode, three reserved bytes, sequence number, fields.
        /// </summary>
        private static Task SendAsync(Stream stream, OpCodeEnum opCode, byte[] sequenceNumber, params byte[] fields)
        {
            var body = new byte[] { (byte)opCode, 0, 0, 0 }.Concat(sequenceNumber).Concat(fields).ToArray();
            // Prefixes the big-endian body length: an 8-byte KeepAliveResponse body (opcode, three
            // reserved bytes, four sequence bytes) gets 0x00, 0x08.
            var message = new[] { (byte)(body.Length >> 8), (byte)body.Length }.Concat(body).ToArray();
            return stream.WriteAsync(message, 0, message.Length);
        }
    }
}
