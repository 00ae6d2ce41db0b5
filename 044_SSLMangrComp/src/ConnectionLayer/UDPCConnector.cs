/*
 * Implements the combined connector over UDP: Connect stores a destination and creates a socket,
 * WriteData sends datagrams to it, and StartListner binds a port and receives on a background
 * thread. Received datagrams are parsed by PacketFactory and raised through PacketRecived, while
 * socket, parse, send and timeout failures become ErrorReport events on ErrorReceived. The udp
 * field serves both roles, so Connect reuses a socket that Listen opened, and ShutdownServer
 * closes it for sending too.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.Remoting;

using SSLMangrComp.Connectors;
using SSLMangrComp.Packets;



namespace SSLMangrComp.ConnectionLayer
{
	public class UDPCConnector : IClientServerConnector
	{
		UdpClient udp;
		IPAddress ip;
		int port, myPort;
		bool stop;
		Thread lsnrThread;
		/// <summary>
		/// Stays zero until SetTimeOutVal runs; then the elapsed-time check is always met and the
		/// first datagram is followed by PackageTimeout.
		/// </summary>
		private TimeSpan  m_TimeOutSpan;
		private PresenceInfo_CallBack m_pCB;
		private ReportOnError_CallBack m_eCB;

		
		public void SetTimeOutVal(string strTime)
		{
			// int.Parse throws on non-numeric text; the value is seconds, so "30" gives a
			// 30-second span.
			int theTime=int.Parse(strTime);
			m_TimeOutSpan= new TimeSpan(0,0,theTime);
			m_eCB=ConnectionManager.Instance.m_eCB;
		}

		public event PacketRecivedHandle PacketRecived;
		public event ErrorReceivedHandle ErrorReceived;

        public void ShutdownServer()
        {
            // Set before closing so the loop sees it when the closed socket makes Receive throw.
            stop = true;
            if(udp != null)
                udp.Close();
            lsnrThread = null;
        }
		public void StartListner(IPAddress pnIPAddress, string CACertificateFilename,
			string ClientKeyFilename, 
			string DHParamFileName,
			string ClientKeyPassphrase, string CipherSuite, SubscriptionType mode)
		{
			throw new NotImplementedException();
		}
		public void StartListner(int portNo)
		{
			stop = false;
			myPort = portNo;
			lsnrThread = new Thread(new ThreadStart(Listen));
			lsnrThread.Start();
			lsnrThread.Name = "UDPPacketListenerThread";

			// Blocks the caller for 2 s so the thread has normally bound the socket before the
			// caller continues.
			Thread.Sleep(2000);
		}


		/// <summary>
		/// Parses one datagram with type code 0, the value of SubscriptionType.Secure, and raises
		/// PacketRecived; nothing is parsed without a handler, and parse or handler exceptions
		/// become UDPPackageError.
		/// </summary>
		public void HandlePackage(Object o) 
		{
			ErrorReport report = new ErrorReport();
			try 
			{
				byte[] buffer = (byte[])o;

				if (this.PacketRecived != null)
				{
					PacketBase packet = PacketFactory.GetPacket(buffer,0);

					packet.IsPacketRecived = true;
					

					PacketRecived(packet);
				}
			} 
			catch 
			{
                report.ErrCat = (uint)ErrorCategory.ProtocolError;
				report.ErrorID = (uint)ErrorID.UDPPackageError;
				if (this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
			}
		}
		
		private  void Listen()
		{
			ErrorReport report = new ErrorReport();
			byte[] arr;
			// Timeout is measured from thread start, not from the last datagram.
			DateTime startTime = DateTime.Now;

			try
			{
				// ArgumentException covers a port outside the valid range; SocketException covers
				// a port that cannot be bound.
				udp = new UdpClient(myPort);
			}
			catch(ArgumentException)
			{
				report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.UDPArgumentException;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
				stop = true;
				return;
			}
			catch(System.Net.Sockets.SocketException)
			{
				report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.UnableToOpenSocket;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
				stop = true;
				return;
			}
			// Receive overwrites this with the sender's endpoint.
			IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any,0);

			while(!stop) 
			{
				try 
				{
					arr = udp.Receive(ref localEndPoint);
							
					HandlePackage(arr);

					// Checked only after a datagram is handled: with a 30-second span and a
					// datagram at 45 seconds, the packet is delivered and then PackageTimeout is
					// reported.
					if (DateTime.Now.Subtract(startTime) >= m_TimeOutSpan) 
					{
						throw(new TimeoutException());
					}

					ShutdownServer();
				}
				catch(TimeoutException)
				{
					report.ErrCat = (uint)ErrorCategory.ProtocolError;
					report.ErrorID = (uint)ErrorID.PackageTimeout;
					if(this.ErrorReceived != null)
					{
						ErrorReceived(report);
					}
				}
				catch
				{
					report.ErrCat = (uint)ErrorCategory.ProtocolError;
					report.ErrorID = (uint)ErrorID.UDPPackageError;
					if(this.ErrorReceived != null)
					{
						ErrorReceived(report);
					}
				}
				finally
				{
					// Runs after every pass, so the loop ends after one Receive attempt whether it
					// delivered a packet or failed.
					ShutdownServer();
				}
			}
		}
		/// <summary>
		/// Ignores the certificate and cipher arguments and delegates to the two-argument overload.
		/// </summary>
		public void Connect(System.Net.IPAddress pnIPAddress, int portNumber, string CACertificateFilename, string ClientKeyFilename, string ClientKeyPassphrase, string CpiherSuite)
		{
			ErrorReport report = new ErrorReport();
			try
			{
				Connect(pnIPAddress, portNumber);
			}
			catch (ArgumentException)
			{
                report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.UDPArgumentException;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
			}
			catch(System.Net.Sockets.SocketException )
			{
                report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.UnableToOpenSocket;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
			}
		}

		public void Connect(System.Net.IPAddress pnIPAddress, int portNumber) 
		{
			ErrorReport report = new ErrorReport();
			try 
			{
				ip = pnIPAddress;
				port = portNumber;
				
				// Reuses an existing socket, including one bound by Listen.
				if(udp == null) 
					udp = new UdpClient(AddressFamily.InterNetwork);
			} 
			catch (ArgumentException)
			{
                report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.UDPArgumentException;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
			}
			catch(System.Net.Sockets.SocketException)
			{
                report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.UnableToOpenSocket;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
			}
		}
		
		
		public void WriteData(byte[] dataToWrite)
		{
			try 
			{
			// Needs Connect first; if udp or ip is still null the exception is reported as
			// UDPDataSendFail.
			udp.Send(dataToWrite, dataToWrite.Length, ip.ToString(), port);
			} 
			catch {
				ErrorReport report=new ErrorReport();
				report.ErrCat = (uint)ErrorCategory.ProtocolError;
				report.ErrorID = (uint)ErrorID.UDPDataSendFail;
				if(this.ErrorReceived != null)
				{
					ErrorReceived(report);
				}
			}

		}
		

		public bool IsServerRunning()
		{
			return !this.stop;
		}

		public int getPortNumber()
		{
			// Returns the requested port even when binding failed.
			return myPort;
		}

		public void ShutdownClient() {
		}
		public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl)
		{
			this.PacketRecived+=hdl;
		}

		public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl)
		{
			this.ErrorReceived+=hdl;
		}
	}
}
