#region ***************************** COMMENT HEADER ****************************
/*   DESCRIPTION

    This file contains LinkManager class
    It is core of SSLManager Comp

*/

/*   Required USINGs */

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using SSLManagerError;

using SSLMangrComp.ConnectionLayer;
using SSLMangrComp.Packets;
using SSLMangrComp.Connectors;

#endregion

namespace SSLMangrComp
{
    /// <summary>
    /// LinkManager is active agent for consumer.
    /// Challange here is to provide asynchronus communicating with TPE
    /// </summary>
    /// <remarks>
    /// LinkManager instance is passive is nature.
    /// Consumer calls its methods for Listening and Send Subscription
    /// </remarks>
    public class LinkManager
    {
        /// <summary>
        /// Subscriptions are added here before they are sent, and this class never removes them.
        /// Their DialogIDs therefore stay reserved for CreateNewDialogId.
        /// </summary>
        private readonly List<PacketBase> _activeSubscriptionList = new List<PacketBase>();

        #region Public Data
        /// <summary>
        /// Holds list of active subscription at client
        /// </summary>
        public List<PacketBase> ActiveSubscriptionList
        {
            // Returns the live list, not a copy. Anything a caller adds or removes changes which
            // dialog IDs are handed out next.
            get { return _activeSubscriptionList; }
        }
        #endregion

        #region Private/Internal data

        private readonly IClientConnector _tlsClientConnector = new TlsClientConnector();
        private readonly IServerListener _tlsServerListener = new TLSServerListener();
        private readonly IClientServerConnector _udpConnector = new UDPCConnector();

        /// <summary>
        /// Loopback until a secure Subscribe overwrites it. Only the first secure Subscribe, which
        /// starts the listener, uses it.
        /// </summary>
        private IPAddress _inboundIpAddress = IPAddress.Parse("127.0.0.1");
        /// <summary>
        /// Zero until StartConnection reads the listener's port. Reliable subscription packets
        /// advertise this value to the PN.
        /// </summary>
        private int _securePortNumber;
        #endregion


        #region Public Functions

        /// <summary>
        /// Constructor for LinkManager class
        /// </summary>
        public LinkManager()
        {
            // The UDP connector and the TLS listener feed the same two handlers. Subscribers see
            // incoming packets from both transports on one event.
            _udpConnector.RegisterIncomingPacketHandler(HandleIncomingPacket);
            _udpConnector.RegisterIncomingErrorHandler(HandleIncomingError);
            _tlsServerListener.RegisterIncomingPacketHandler(HandleIncomingPacket);
            _tlsServerListener.RegisterIncomingErrorHandler(HandleIncomingError);
            
        }

        /// <summary>
        /// The cast holds because _udpConnector is always constructed as a UDPCConnector in this
        /// class.
        /// </summary>
        public void SetTimeOut(int timeoutDurationInSeconds, ReportOnError_CallBack errorCallBack)
        {
            ((UDPCConnector) _udpConnector).ErrorCallback = errorCallBack;
            _udpConnector.SetTimeOutVal(timeoutDurationInSeconds);
        }

         #region Public Events


        /// <summary>
        /// Event is Raised for whenever packet/message is recived
        /// </summary>
        /// <param name="packet"></param>
        public delegate void PacketSendOrRecievedHandle(PacketBase packet);

        /// <summary>
        /// Even is raised for when there is some parsing error of recived packet
        /// </summary>
        /// <param name="errorReport"></param>
        public delegate void ErrorRecievedHandle(ErrorReport errorReport);

        /// <summary>
        /// Iternal event Object
        /// This event is registered within SSLMgr comp
        /// </summary>
        public event PacketSendOrRecievedHandle PacketSentOrRecived;

        /// <summary>
        /// Iternal event Object for Errors
        /// This event is registered within SSLMgr comp
        /// </summary>
        public event ErrorRecievedHandle ErrorReceived;
        #endregion
#pragma warning disable 1591
        /// <summary>
        /// This functions in required to send Subscription message to TPE for agent mode
        /// </summary>
        /// <param name="expiry"></param>
        /// <param name="entitiesType"></param>
        /// <param name="entitieValues"></param>
        /// <param name="events"></param>
        /// <param name="type"></param>
        /// <param name="ipAddress"></param>
        /// <param name="udpPort"></param>
        public void Subscribe(int expiry, EntitiesTypes entitiesType, string entitieValues, string events,SubscriptionType type, IPAddress ipAddress, int udpPort)
        {
            SubscriptionPacket subscription = null;
            // This overload accepts only Unreliable. Any other type throws before a dialog ID is
            // taken or the list is touched.
            if (type == SubscriptionType.Unreliable)
            {
                ((IServerListener)_udpConnector).StartListner(0);

                // The dialog ID is chosen before the packet joins the list, so it differs from
                // every entry currently held.
                subscription = new UnreliableSubscriptionPacket(CreateNewDialogId(), expiry, entitiesType,
                                                                entitieValues, events);
            }
            else
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerInvalidSubMode);
            }

            subscription.Type = type;
            // Added before sending, so the subscription stays listed even when the send below
            // throws.
            _activeSubscriptionList.Add(subscription);

            // The UDP SendSubscription already turns ArgumentException and SocketException into
            // SSLManagerException. Those reach the general catch here and come out as
            // LinkManagerOtherException, with the original kept as inner exception.
            try
            {
                SendSubscription(subscription, ipAddress, udpPort);
            }
            catch (ArgumentException e)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerInvalidArgument, e);
            }
            catch (SocketException ee)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerSocketException, ee);
            }
            catch (Exception f)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerOtherException, f);
            }
        }

        /// <summary>
        /// Shutdown listen
        /// </summary>
        /// <param name="type"></param>
        public void ShutDownListen(SubscriptionType type)
        {
            // Any other subscription type is ignored.
            if (type == SubscriptionType.Secure)
            {
                _tlsServerListener.ShutdownServer();
            }
            else if (type == SubscriptionType.Unreliable)
            {
                _udpConnector.ShutdownServer();
            }
        }
        
        /// <summary>
        /// This functions in required to send Subscription message to TPE for agent mode
        /// </summary>
        /// <param name="expiry"></param>
        /// <param name="entitiesType"></param>
        /// <param name="entitieValues"></param>
        /// <param name="events"></param>
        /// <param name="type"></param>
        /// <param name="ipAddress"></param>
        /// <param name="port"></param>
        /// <param name="isDisconnectClient"></param>
        /// <param name="secureClientConfig"></param>
        /// <param name="secureServerConfig"></param>
        public void Subscribe(int expiry, EntitiesTypes entitiesType, string entitieValues, string events, SubscriptionType type, IPAddress ipAddress, int port, 
            bool isDisconnectClient, SecureClientConfiguration secureClientConfig, SecureServerConfiguration secureServerConfig)
        {

            string exOrigin = GetType() + ":Subscribe";
            SubscriptionPacket subscription = null;

            if (type == SubscriptionType.Secure)
            {
                // The same address is used as target for the send and as bind address for the
                // listener.
                _inboundIpAddress = ipAddress;
                // The listener is started once. Later secure subscriptions reuse it and its port,
                // whatever ipAddress they pass.
                if (!_tlsServerListener.IsServerRunning())
                {
                    StartConnection( type, secureServerConfig);
                }
                // _securePortNumber is read only after StartConnection, so the packet carries the
                // port the listener actually got.
                subscription = new ReliableSubscriptionPacket(CreateNewDialogId(), _securePortNumber, expiry, entitiesType, entitieValues, events);
            }
            else
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerInvalidSubMode);
            }
            subscription.Type = type;
            _activeSubscriptionList.Add(subscription);

            // The secure SendSubscription rethrows every failure as LinkManagerOtherException, so
            // that code is what callers normally see. These rethrows carry no inner exception;
            // Source names this method.
            try
            {
                SendSubscription(subscription, ipAddress, port, secureClientConfig, isDisconnectClient);
            }
            catch (ArgumentException)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerInvalidArgument) { Source = exOrigin };
            }
            catch (SocketException)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerSocketException) { Source = exOrigin };
            }
            catch (Exception)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerOtherException) { Source = exOrigin };
            }

        }
#pragma warning restore 1591
        #endregion

        #region Private Functions

        /// <summary>
        /// Worker function to sent the UDP Notify request
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="pnIp"> </param>
        /// <param name="pnPort"> </param>
        private void SendSubscription(SubscriptionPacket packet, IPAddress pnIp, int pnPort)
        {
            string exOrigin = GetType() + ":SendSubscription";

            // Each subscription opens its own client connection, and the finally block closes it
            // whether or not the write succeeds.
            try
            {
                ((IClientConnector)_udpConnector).Connect(pnIp, pnPort);
                _udpConnector.WriteData(packet.getData());
            }
            catch (ArgumentException)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerInvalidArgument) { Source = exOrigin };
            }
            catch (SocketException)
            {
                throw new SSLManagerException(SSLManagerErrorCode.LinkManagerSocketException) { Source = exOrigin };
            }
            finally
            {
                _udpConnector.ShutdownClient();
            }

            // Outbound packets are marked false here. Received packets keep the PacketBase default
            // of true, which is how listeners of the shared event tell the two apart.
            packet.IsPacketRecived = false;
            if (PacketSentOrRecived != null)
                PacketSentOrRecived(packet);
        }

        /// <summary>
        /// Worker function to sent the TCP Notify request via TLS config
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="pnIp"></param>
        /// <param name="pnPort"></param>
        /// <param name="secureClientConfig"></param>
        /// <param name="disconnectSecureConnection"></param>
        private void SendSubscription(SubscriptionPacket packet, IPAddress pnIp, int pnPort, SecureClientConfiguration secureClientConfig, bool disconnectSecureConnection)
        {


            string exOrigin = GetType()+":SendSubscription";
            // Without a client configuration the connect and write are skipped. The sent event
            // below fires either way.
            if (packet.Type == SubscriptionType.Secure && secureClientConfig!=null)
            {
                try
                {
                    _tlsClientConnector.Connect(pnIp, pnPort, secureClientConfig);

                    _tlsClientConnector.WriteData(packet.getData());
                }
                catch (Exception)
                {
                    throw new SSLManagerException(SSLManagerErrorCode.LinkManagerOtherException) { Source = exOrigin };
                }
                finally
                {
                    _tlsClientConnector.ShutdownClient();
                }
            }
            packet.IsPacketRecived = false;

            if (null != PacketSentOrRecived)
                PacketSentOrRecived(packet);
        }

        /// <summary>
        /// This function is registerd within ConnectionManager which will do packet parsing
        /// will call this function to notify SSLManagerComp for incoming packet
        /// </summary>
        /// <param name="pb"></param>
        private void HandleIncomingPacket(PacketBase pb)
        {
            if (null != PacketSentOrRecived)
                PacketSentOrRecived(pb);
        }

        /// <summary>
        /// This function is registerd within ConnectionManager which will do packet parsing
        /// will call this function to notify SSLManagerComp for incoming errors
        /// </summary>
        /// <param name="er"></param>
        private void HandleIncomingError(ErrorReport er)
        {
            if (null != ErrorReceived)
                ErrorReceived(er);
        }

        private void StartConnection(SubscriptionType lmMode, SecureServerConfiguration secureServerConfig )
        {
            // With no server configuration the listener is not started, but its port is still read
            // below.
            if(secureServerConfig!=null)
            {
                _tlsServerListener.StartListner(_inboundIpAddress, secureServerConfig, lmMode);
            }
            
            _securePortNumber = _tlsServerListener.getPortNumber();
        }

        /// <summary>
        /// Create New Dialog ID agains perculiar concurrent subscriptions
        /// </summary>
        /// <returns></returns>
        private ushort CreateNewDialogId()
        {
            // Returns the smallest ID from 1 upward not used in the list. Example: IDs {1, 2, 4}
            // give 3. The search costs one list scan per candidate.
            ushort dialog = 1;
            while (dialog < ushort.MaxValue)
            {
                int found;
                for (found = 0; found < _activeSubscriptionList.Count; found++)
                {
                    if (_activeSubscriptionList[found].DialogID == dialog)
                        break;
                }
                // The scan ran off the end without a match, so this ID is free.
                if (found >= _activeSubscriptionList.Count)
                    return dialog;

                dialog++;
            }
            // Reached only when 1 to 65534 are all taken. 65535 is never handed out, and 0 means
            // no ID is free.
            return 0;
        }

        #endregion
    }
}
