/*
 * Declares the listener contract and the two delegate types a listener uses to pass parsed packets
 * and error reports to handlers registered through it.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Security.Cryptography.X509Certificates;

using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
	public delegate void PacketRecivedHandle(PacketBase packet);
	/// <summary>
	/// Takes the report by value, unlike ReportOnError_CallBack.
	/// </summary>
	public delegate void ErrorReceivedHandle(ErrorReport error);

	internal interface IServerListener
	{
		void StartListner(IPAddress pnIPAddress, string CACertificateFile, string ClientKeyFile, string DHParamFilePath, string ClientKeyPassphrase, string CipherSuite, SubscriptionType LMode);
		void StartListner(int port);
		void ShutdownServer();
		bool IsServerRunning();
        int getPortNumber();
		void RegisterIncomingPacketHandler(PacketRecivedHandle hdl);
		void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl);
	}
}
