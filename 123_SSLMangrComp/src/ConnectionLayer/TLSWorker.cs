/*
 * Serves one accepted TCP client as a TLS server. Read wraps the socket and runs the handshake
 * with the shared certificate, key and DH parameters. It then reads decrypted data into a
 * MessageBuffer and raises ReadPacketReceived for each message. Any failure, the handshake
 * included, is reported as a packet rather than an error event: a Notify built from
 * ErrNotifyPacket with MessageID 255. The finally block closes the TCP client whether the session
 * ends normally or fails.
 */
using System;
using System.Net.Sockets;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
	internal class TLSWorker : IServerWorker
	{
		public byte[] ErrNotifyPacket = { 0x1c, 0x00, 0x04, 0x01, 0x00, 0x03, 0x01, 0x02, 0x01, 0x04, 0x00, 0xae, 0xd1,
			0x7f, 0x0a, 0x06, 0x31, 0x00, 0x31, 0x00, 0x31, 0x00, 0x02, 0x02, 0x30, 0x00, 0x0e, 0x02, 0x30, 0x00 };

		private readonly Org.BouncyCastle.Crypto.Tls.Certificate _cert;
		private readonly Org.BouncyCastle.Crypto.Tls.Certificate _caCert;
		private readonly AsymmetricKeyParameter _key;
		private readonly DHParameters _dhParameters;
		private readonly SecureRandom _sRandom;
		private readonly TcpClient _tcpClient;
		private bool _signalClose;

		public event PacketRecivedHandle ReadPacketReceived;
		public event ErrorReceivedHandle ErrorReceived;

		public TLSWorker(Org.BouncyCastle.Crypto.Tls.Certificate certificate, Org.BouncyCastle.Crypto.Tls.Certificate caCert, DHParameters dhParameters,
			AsymmetricKeyParameter key, SecureRandom sRandom, TcpClient client)
		{
			_cert = certificate;
			_caCert = caCert;
			_key = key;
			_dhParameters = dhParameters;

			_sRandom = sRandom;
			_tcpClient = client;
		}

		public void Read()
		{
			System.IO.Stream networkStream = new OpenSslCompatibleNetworkStream(_tcpClient.GetStream(), false);
			try
			{
				var serverTls = new BcTlsServer(_cert, _caCert, _key,
					_dhParameters);

				var tlsProtocol = new BcTlsServerProtocol(networkStream,
						_sRandom);
				tlsProtocol.Accept(serverTls);
				var serverStream = tlsProtocol.Stream;

				ProcessIncomingData(serverStream);
				// Reached only when the read loop ends without an exception.
				tlsProtocol.Close();
			}
			catch (Exception ex)
			{
				var packet = new Notify(ErrNotifyPacket, 2)
				{
					MessageID = 255,
					IsPacketRecived = true
				};

				ReadPacketReceived?.Invoke(packet);
			}
			finally
			{
				_tcpClient.Close();
			}
		}

		private void ProcessIncomingData(System.IO.Stream clientStream)
        {
	        int bytesRead;
	        var readBuf = new byte[1024];
	        var mb = new MessageBuffer(2048);

	        // Any positive seed enters the loop.
	        bytesRead = 10000; // Temporary value to start while
	        while ((bytesRead > 0) && (!_signalClose))
	        {
		        try
		        {
			        // A failed read, such as after Close closes the socket, ends the loop the same
			        // way as end of stream, with no report.
			        bytesRead = clientStream.Read(readBuf, 0, readBuf.Length);
		        }
		        catch
		        {
			        break;
		        }

		        if (bytesRead <= 0)
		        {
			        break;
		        }

		        mb.Add(readBuf, bytesRead);

		        byte[] msg;
		        // Drains every message the buffer returns, until it returns null; without a
		        // subscriber, the messages are discarded.
		        while ((msg = mb.GetReliableNotifyMessage()) != null)
		        {
			        if (ReadPacketReceived != null)
			        {
				        var packet = PacketFactory.GetPacket(msg, 2);
				        packet.IsPacketRecived = true;
				        ReadPacketReceived(packet);
			        }
		        }
	        }
        }

		public void Close()
		{
			if (_tcpClient != null)
			{
				// With unread data waiting, only the flag is set, and the loop stops after it
				// handles its current read; otherwise, closing the stream makes a blocked read
				// fail.
				if (_tcpClient.Connected && (_tcpClient.Available > 0))
				{
					_signalClose = true;
				}
				else
				{
					if (_tcpClient.Connected)
					{
						_tcpClient.GetStream().Close();
					}
				}
			}
		}
	}
}
