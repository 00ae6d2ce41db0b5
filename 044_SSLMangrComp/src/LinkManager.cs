/*
 * Runs the link layer for subscriptions. A subscription packet is sent over a TLS client
 * connection (Reliable) or over UDP (Unreliable), and replies are received through a TLS server
 * listener or the UDP connector; packets and errors are then passed up through the two events.
 * Subscribe picks the transport, starts the matching listener, builds the packet with a free
 * dialog ID, records it in the active list and then sends it. Addresses, certificate paths, the
 * passphrase and the cipher suite come from the mConnConfig and mPathConfig fields of the
 * SSLMangrComp base. Send failures are mostly turned into ErrorReport values raised through
 * ErrorReceived instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using SSLMangrComp.Connectors;
using SSLMangrComp.ConnectionLayer;
using SSLMangrComp.Packets;

namespace SSLMangrComp
{
    /// <summary>
    /// This is a class that manage link layer things. 
    /// Non-specified abilities is implemented here as well. e.g. store the subscriptionlist.
    /// </summary>
    public class LinkManager : SSLMangrComp
    {
        #region delegates
        public delegate void ErrorRecievedHandle(ErrorReport errorReport);
        public delegate void PacketSendOrRecievedHandle(PacketBase packet);
        #endregion delegates

        #region events
        /// <summary>
        /// this event handles (passthrough) Packetsent Event and PacketReceived event in tlsconnector, udpconnector. but not the ones in tlsserverlistener.
        /// </summary>
        public event PacketSendOrRecievedHandle PacketSentOrRecived;

        /// <summary>
        /// this event handles ErrorReceived Event in tlsconnector, udpconnector, tlsserverlistener
        /// </summary>
        public event ErrorRecievedHandle ErrorReceived;

        //lint -esym(526,ErrorReceived, PacketSentOrRecived)
        #endregion events

        #region variables
        private int m_securePortNumber;

        /// <summary>
        /// Every Subscribe call adds its packet here, even when the send then fails. This class
        /// never removes an entry, so each later call gets a new dialog ID.
        /// </summary>
        private List<PacketBase> m_activeSubscriptionList = new List<PacketBase>();
        public List<PacketBase> ActiveSubscriptionList
        {
            get { return m_activeSubscriptionList; }
        }

        /// <summary>
        /// The TLS client is used here only to connect, write and shut down, and it reports trouble
        /// by throwing. The TLS listener and the UDP connector instead deliver incoming packets and
        /// errors through the handlers registered in the constructor.
        /// </summary>
        private IClientConnector m_TLSclientConnector = new TLSClientConnector();
        private IServerListener m_TLSServerListener = new TLSServerListener();
        private IClientServerConnector m_UDPConnector = new UDPCConnector();

        private List<UInt16> m_dialogIDList = new List<UInt16>();
        #endregion // variables

        #region constructor
        public LinkManager()
        {
           
            // Both listening connectors feed the same two handlers, which forward to
            // PacketSentOrRecived and ErrorReceived. No handler is registered on the TLS client
            // connector.
            m_UDPConnector.RegisterIncomingPacketHandler(new PacketRecivedHandle(this.handleIncomingPacket));
            m_UDPConnector.RegisterIncomingErrorHandler(new ErrorReceivedHandle(this.handleIncomingError));

            m_TLSServerListener.RegisterIncomingPacketHandler(new PacketRecivedHandle(this.handleIncomingPacket));
            m_TLSServerListener.RegisterIncomingErrorHandler(new ErrorReceivedHandle(this.handleIncomingError));
        }
        #endregion // constructor


        #region methods
        public void SetTimeOut(string TimeoutDurationInSeconds)
        {
            // The timeout text is passed unchanged to the UDP connector only.
            m_UDPConnector.SetTimeOutVal(TimeoutDurationInSeconds);
        }

        public void SendUDPPacket(PacketBase pb)
        {
            // Connects to the configured address before every write. IsPacketRecived is set to
            // false, just before the packet is raised as sent, only when the event has
            // subscribers.
            m_UDPConnector.Connect(mConnConfig.ConCfgIP, mConnConfig.ConCfgPort);
            m_UDPConnector.WriteData(pb.getData());
            if (PacketSentOrRecived != null)
            {
                pb.IsPacketRecived = false;
                PacketSentOrRecived(pb);
            }
        }

        //lint -e{830}
        public void Subscribe(int expiry, EntitiesTypes entitiesType, string entitieValues, string events, SubscriptionType type)
        {
            ErrorReport ErrRep = new ErrorReport();
            SubscriptionPacket sp = null;
            // Any type other than Unreliable, not just Reliable, takes the TLS branch below.
            if (type == SubscriptionType.Unreliable)
            {
                //lint -e{534} we ignore port number aka return value.
                m_UDPConnector.StartListner(0);
                sp = new UnreliableSubscriptionPacket(CreateNewDialogID(), expiry, entitiesType, entitieValues, events);
            }
            else
            {
                // The TLS listener is started only when it is not running. Otherwise
                // m_securePortNumber keeps the port read at the earlier start, and that port goes
                // into the packet. An exception from this start, or from building the packet,
                // reaches the caller of Subscribe.
                if (m_TLSServerListener.IsServerRunning() == false) StartConnection(type);
                sp = new ReliableSubscriptionPacket(CreateNewDialogID(), m_securePortNumber, expiry, entitiesType, entitieValues, events);
            }
            sp.Type = type;
            m_activeSubscriptionList.Add(sp);
           
                try
                {
                    SendSubscription(sp); //TLS client connector connects and send.
                }
                catch (ArgumentException)
                {
                    // These catches see exceptions that escape SendSubscription, including ones
                    // thrown by event handlers, because those handlers run on this thread. Each
                    // catch maps the exception type to a category and an ID and raises
                    // ErrorReceived if anyone subscribed.
                    ErrRep.ErrCat = (uint)ErrorCategory.TransportError;
                    ErrRep.ErrorID = (uint)ErrorID.ErrorCodeV;
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(ErrRep);
                    }
                }
                catch (SocketException)
                {
                    ErrRep.ErrCat = (uint)ErrorCategory.TransportError;
                    ErrRep.ErrorID = (uint)ErrorID.NoNetworkConnection;
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(ErrRep);
                    }
                }
                //lint -e{1296} 
                catch (Exception)
                {
                    // Also catches UDP send failures other than argument and socket errors, which
                    // SendSubscription lets through, and reports them as internal errors.
                    ErrRep.ErrCat = (uint)ErrorCategory.InternalError;
                    ErrRep.ErrorID = (uint)ErrorID.UnhandledLinkMgrException;
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(ErrRep);
                    }
                }
           
            

        }

        public void shutDownListen(SubscriptionType type)
        {
            if (type == SubscriptionType.Reliable)
            {
                m_TLSServerListener.ShutdownServer();
            }
            else if (type == SubscriptionType.Unreliable)
            {
                m_UDPConnector.ShutdownServer();
            }
        }

        //lint -e{715}
        private void handleIncomingPacket(PacketBase pb)
        {
            // Incoming packets are passed on unchanged, and dropped when nothing subscribes.
            if (PacketSentOrRecived != null)
            {
                PacketSentOrRecived(pb);
            }
        }

        private void handleIncomingError(ErrorReport Er)
        {
            if (ErrorReceived != null)
            {
                ErrorReceived(Er);
            }
        }

        private void SendSubscription(SubscriptionPacket packet)
        {
            ErrorReport ErrRep = new ErrorReport();
            if (packet.Type == SubscriptionType.Reliable)
            {
                try
                {
                    // A fresh TLS connection is made for every subscription. The finally block
                    // always shuts the client afterwards, whether or not the write worked.
                    m_TLSclientConnector.Connect(mConnConfig.ConCfgIP, mConnConfig.ConCfgPort, mPathConfig.PathCfgCACertFile, mPathConfig.PathCgClientCertFile, mPathConfig.PathCfgPasswordPhrase, mConnConfig.ConCfgCipherSuite);
                    m_TLSclientConnector.WriteData(packet.getData());
                }
                catch
                {
                    // Any failure here also stops the TLS listener, and the failure is reported
                    // rather than rethrown.
                    m_TLSServerListener.ShutdownServer();
                    ErrRep.ErrCat = (uint)ErrorCategory.InternalError;
                    ErrRep.ErrorID = (uint)ErrorID.UnhandledLinkMgrException;
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(ErrRep);
                    }
                }
                finally
                { m_TLSclientConnector.ShutdownClient(); }
            }
            else
            {
                try
                {
                    m_UDPConnector.Connect(mConnConfig.ConCfgIP, mConnConfig.ConCfgPort);
                    m_UDPConnector.WriteData(packet.getData());
                }
                catch (ArgumentException)
                {
                    // Only argument and socket errors are caught here; each one stops the UDP
                    // listener. Any other exception skips the code after this block.
                    m_UDPConnector.ShutdownServer();
                    ErrRep.ErrCat = (uint)ErrorCategory.TransportError;
                    ErrRep.ErrorID = (uint)ErrorID.ErrorCodeV;
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(ErrRep);
                    }
                }
                catch (SocketException)
                {
                    m_UDPConnector.ShutdownServer();
                    ErrRep.ErrCat = (uint)ErrorCategory.TransportError;
                    ErrRep.ErrorID = (uint)ErrorID.NoNetworkConnection;
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(ErrRep);
                    }
                }
                finally
                { m_UDPConnector.ShutdownClient(); }
            }
            // Reached after a good send and also after a caught failure, so a packet can be raised
            // as sent right after ErrorReceived reported the failure.
            packet.IsPacketRecived = false;
            if (PacketSentOrRecived != null)
            {
                PacketSentOrRecived(packet);
            }
        }

        private void StartConnection(SubscriptionType LMMode)
        {
            m_TLSServerListener.StartListner(mConnConfig.ConCfgIP, mPathConfig.PathCfgCACertFile, mPathConfig.PathCgClientCertFile, mPathConfig.DHkeyPath, mPathConfig.PathCfgPasswordPhrase, mConnConfig.ConCfgCipherSuite, LMMode);
            // Must follow StartListner, because the port is read from the started listener. Until
            // the first call the field is 0.
            m_securePortNumber = m_TLSServerListener.getPortNumber();
        }

        private UInt16 CreateNewDialogID()
            {
            /// new dialog id is the smallest number between 1 and 2^16 that does not exist in the active subscription list.
            /// 0 is reserved, so it starts at 1
            /// essentially we look for an empty spot in a range is 1 ~ 2^16
            /// when we find one we return it. otherwise return 0.
            UInt16 n = 1;
            int i = 0;

            // n runs from 1 through 65534, because the loop stops at UInt16.MaxValue. An empty
            // list returns 1. With IDs 1, 2 and 4 in the list, the inner loop ends with i equal to
            // Count at n = 3, so 3 is returned.
            for(;n<UInt16.MaxValue;n++)
            {
                for (i = 0; i < m_activeSubscriptionList.Count; i++)
                {
                    // compare to all items in our list
                    if (m_activeSubscriptionList[i].DialogID == n)
                    {
                        // if we find a match this number is already taken
                        break;
                    }
                }

                // if we checked all items in our list without a match
                if (i >= m_activeSubscriptionList.Count) 
                {
                    //we got a non-colliding number and return it
                    return n; 
                }
            }

            // Reached only when every ID from 1 through 65534 is taken; 0 then becomes the new
            // packet's dialog ID.
            return 0; // no free dialog id
        }


        #endregion //methods

    }

}
