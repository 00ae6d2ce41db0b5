/*
 * Serves both UDP roles through one UdpClient field. StartListner starts a thread that binds to
 * the given port and parses each datagram into a packet for the registered handlers, while Connect
 * records the target that WriteData sends to. Failures are not thrown; they are reported through
 * ErrorReceived with a category and an error code. ShutdownServer stops the loop by setting _stop
 * and closing the socket, which also drops the socket the client side uses.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SSLMangrComp.Connectors;
using SSLManagerError;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
	public class UDPCConnector : IClientServerConnector
	{
		private UdpClient _udp;
		private IPAddress _ip;
		private int _port;
		private int _myPort;
		private bool _stop;
		private Thread _lsnrThread;

		public ReportOnError_CallBack ErrorCallback { get; set; }

		private TimeSpan _timeOutSpan;

		/// <summary>
		/// Whole seconds only; the connection manager waits this long and then stops the listener,
		/// so the listener itself keeps no timeout.
		/// </summary>
		public void SetTimeOutVal(int secsTime)
		{
			// TimeSpan carries seconds past 59 into minutes, so 90 gives 1 minute 30 seconds.
			_timeOutSpan = new TimeSpan(0, 0, secsTime);
		}

		public event PacketRecivedHandle PacketRecived;
		public event ErrorReceivedHandle ErrorReceived;

		public void ShutdownServer()
		{
			// Set before the socket is closed, so that Listen sees the receive failure caused by
			// this close as a stop.
			_stop = true;
			if (_udp != null)
			{
				_udp.Close();
				_udp = null;
			}
			_lsnrThread = null;
		}

		public void StartListner(IPAddress pnIpAddress, SecureServerConfiguration secureServerConfiguration, SubscriptionType mode)
		{
			throw new NotSupportedException();
		}

		public void StartListner(int portNo)
		{
			// Cleared before the thread starts, so IsServerRunning reports true until Listen fails
			// to bind and sets the flag again.
			_stop = false;
			_myPort = portNo;
			_lsnrThread = new Thread(Listen);
			_lsnrThread.Start();
			_lsnrThread.Name = "UDPPacketListenerThread";

			// Gives the thread two seconds to bind; a bind failure is reported through
			// ErrorReceived from that thread, not thrown here.
			Thread.Sleep(2000); // let thread start
		}

		public void HandlePackage(Object o)
		{
			ErrorReport errRpt = new ErrorReport();

			try
			{
				var data = (byte[]) o;
				if (PacketRecived != null)
				{
					var packet = PacketFactory.GetPacket(data, 0);
					packet.IsPacketRecived = true;
					PacketRecived(packet);
				}
			}
			catch
			{
				// Any parse or handler failure lands here and is reported, so one bad datagram
				// does not end the receive loop.
				errRpt.ErrCat = (uint) ErrorCategory.ProtocolError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLError_InternalError_UnknownLibraryException;
				ErrorReceived?.Invoke(errRpt);
			}
		}

		private void Listen()
		{
			ErrorReport errRpt = new ErrorReport();
			try
			{
				// Replaces any socket Connect created with one bound to _myPort.
				_udp = new UdpClient(_myPort);
			}
			catch (ArgumentException)
			{
				errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_UDPConnector_ExceptionCreatingSocket;
				ErrorReceived?.Invoke(errRpt);
				_stop = true;
				return;
			}
			catch (SocketException)
			{
				errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_UDPConnector_SocketConnectionError;
				ErrorReceived?.Invoke(errRpt);
				_stop = true;
				return;
			}
			IPEndPoint remoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

			while (!_stop)
			{
				try
				{
					var receiveBytes = _udp.Receive(ref remoteIpEndPoint);
					HandlePackage(receiveBytes);
				}
				catch(SSLManagerException rex)
				{
					errRpt.ErrCat = (uint)ErrorCategory.ProtocolError;
					errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_TCPWkr_SocketReadTimeOut;
					ErrorReceived?.Invoke(errRpt);
				}
				catch (Exception ee)
				{
					// ShutdownServer closed the socket: a stop, not an error.
					if (_stop)
						break;
					errRpt.ErrCat = (uint)ErrorCategory.ProtocolError;
					errRpt.ErrorID = SSLManagerErrorCode.SSLError_InternalError_UnknownLibraryException;
					ErrorReceived?.Invoke(errRpt);
				}
			}
		}

		/// <summary>
		/// clientConfig is not used; the call forwards to the two-argument overload.
		/// </summary>
		public void Connect(IPAddress pnIpAddress, int portNumber, SecureClientConfiguration clientConfig)
		{
			ErrorReport errRpt = new ErrorReport();

			try
			{
				Connect(pnIpAddress, portNumber);
			} 
			catch (ArgumentException alx)
			{
				errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_UDPConnector_ExceptionCreatingSocket;
				ErrorReceived?.Invoke(errRpt);
			}
			catch (SocketException sex)
			{
				errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_UDPConnector_SocketConnectionError;
				ErrorReceived?.Invoke(errRpt);
			}
		}

		public void Connect(IPAddress pnIpAddress, int portNumber)
		{
			ErrorReport errRpt = new ErrorReport();

			try
			{
				_ip = pnIpAddress;
				_port = portNumber;

				// An existing socket is kept, so if the listener bound it first, sends leave from
				// the listening port.
				if (_udp == null)
				{
					// An unbound IPv4 socket; the system assigns its local port on the first send.
					_udp = new UdpClient(AddressFamily.InterNetwork);
				}
			}
			catch (ArgumentException alx)
			{
				errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_UDPConnector_ExceptionCreatingSocket;
				ErrorReceived?.Invoke(errRpt);
			}
			catch (SocketException sex)
			{
				errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				errRpt.ErrorID = SSLManagerErrorCode.SSLDebug_UDPConnector_SocketConnectionError;
				ErrorReceived?.Invoke(errRpt);
			}
		}

		public void WriteData(byte[] dataToWrite)
		{
			try
			{
				// Before Connect, or after ShutdownServer nulls the socket, this fails inside the
				// try and is reported as a write error.
				_udp.Send(dataToWrite, dataToWrite.Length, _ip.ToString(), _port);
			}
			catch
			{
				ErrorReport errRep = new ErrorReport
				{
					ErrCat = (uint)ErrorCategory.ProtocolError, 
					ErrorID = SSLManagerErrorCode.SSLDebug_UDPClientConnector_WriteError
				};

				ErrorReceived?.Invoke(errRep);
			}
		}

		public bool IsServerRunning()
		{
			return (!_stop);
		}

		public int getPortNumber()
		{
			// Returns the port given to StartListner, not one read back from the socket.
			return _myPort;
		}

		public void ShutdownClient()
		{}

		public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl)
		{
			PacketRecived += hdl;
		}

		public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl)
		{
			ErrorReceived += hdl;
		}
	}
}
