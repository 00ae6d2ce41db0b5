/*
 * Client-only UDP sender. Connect records the target and creates an IPv4 socket once, WriteData
 * sends each byte array as one datagram to that target, and ShutdownClient closes the socket so
 * that the next Connect makes a new one. Socket creation and send failures are rethrown as
 * SSLManagerException with their own error codes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using SSLManagerError;
using SSLMangrComp.Connectors;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
	public class UDPClientConnector : IClientWatcher
	{
		private UdpClient _udp;
		private IPAddress _ip;
		private int _port;

		private PresenceInfo_CallBack _presenceInfoCallBack;

		public ReportOnError_CallBack ErrorCallback { get; set; }

		public void SetTimeOutVal(int secsTime)
		{
		}

		public event PacketRecivedHandle PacketRecived;
		public event ErrorReceivedHandle ErrorReceived;

        public void Connect(PNConnectionInfo connInfo)
        {
            var hostIp = connInfo.PNConnectionConfig.PnIp;
            var hostPort = connInfo.PNConnectionConfig.PnPort;

            try
            {
                _ip = hostIp;
                _port = hostPort;

                // A repeat Connect only changes the target and keeps the socket.
                if (_udp == null)
                {
                    _udp = new UdpClient(AddressFamily.InterNetwork);
                }
            }
            catch (ArgumentException err)
            {
                throw new SSLManagerException(SSLManagerErrorCode.SSLError_LinkEstablishment_OutOfResourceExceptionError, err);
            }
            catch (SocketException err)
            {
                throw new SSLManagerException(SSLManagerErrorCode.SSLError_LinkEstablishment_OutOfResourceSocketError, err);
            }
		}

		public void WriteData(byte[] dataToWrite)
		{
			try
			{
				_udp.Send(dataToWrite, dataToWrite.Length, _ip.ToString(), _port);
			}
			catch (Exception ex)
			{
				throw new SSLManagerException(SSLManagerErrorCode.SSLDebug_UDPClientConnector_WriteError, ex);
			}
		}

		/// <summary>
		/// Returns the target port set by Connect, not a local port.
		/// </summary>
		public int GetPortNumber()
		{
			return _port;
		}

		public void ShutdownClient()
		{
			if (_udp != null)
			{
				_udp.Close();
				_udp = null;
			}
		}
	}


}
