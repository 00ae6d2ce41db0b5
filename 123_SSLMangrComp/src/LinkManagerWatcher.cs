#region ***************************** COMMENT HEADER ****************************
/*   DESCRIPTION

    This file contains LinkManagerWatcher class
    It is core of SSLManager Comp for Watcher mode

*/

/*   Required USINGs */

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

using SSLManagerError;

using SSLMangrComp.ConnectionLayer;
using SSLMangrComp.Packets;
using SSLMangrComp.Connectors;

#endregion

namespace SSLMangrComp
{
    /// <summary>
    /// LinkManager for Watcher operation
    /// </summary>
    /// <remarks>
    /// LinkManagerWatcher instance is passive is nature.
    /// Consumer calls its methods for Listening and Send Subscription
    /// </remarks>
    public class LinkManagerWatcher
    {
        #region Association End Names
        /// <summary>
        /// Holds every subscription created by CreateSubscription until a cancel or ShutDownListen
        /// removes it. Dialog IDs are allocated against it.
        /// </summary>
        private readonly List<PacketBase> _activeSubscriptionList = new List<PacketBase>();
        #endregion
        #region Public Data
        /// <summary>
        /// Holds list of active subscription at client
        /// </summary>
        public List<PacketBase> ActiveSubscriptionList
        {
            get
            {
                return _activeSubscriptionList;
            }
        }
        /// <summary>
        /// PN Connection configuration for Watcher mode
        /// </summary>
        public PNConnectionInfo ServerInfo { get; set; }

        #endregion
        #region Private/Internal data

        /// <summary>
        /// Pause after each cancel. Cancelling N subscriptions blocks the caller for about N × 1.75
        /// s, for example 4 → 7 s.
        /// </summary>
        private const int CANCELSUBSCRIPTIONMILISLEEP = 1750;

        private IClientWatcher _clientConnector;
        /// <summary>
        /// Static, so one listener is shared by all LinkManagerWatcher instances. Its packet and
        /// error handlers belong to whichever instance created it.
        /// </summary>
        private static IServerWatcher _serverListener;

        /// <summary>
        /// Zero until StartListener reads the listener's port. Subscriptions created before that
        /// advertise port 0.
        /// </summary>
        private int _pcPortNumber; // dynamic
        #endregion

        #region Private Functions

        /// <summary>
        /// Subscription mode taken from the connection configuration
        /// </summary>
        private SubscriptionType Mode
        {
            get
            {
                // ServerInfo and its PNConnectionConfig must be set before StartListener or
                // Subscribe, otherwise this throws NullReferenceException.
                return ServerInfo.PNConnectionConfig.SubscriptionMode;
            }
        }

        #endregion

        #region Public Functions
        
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
        /// This event is registered with in SSLMgr
        /// </summary>
        public event PacketSendOrRecievedHandle PacketSentOrRecived;

        /// <summary>
        /// Iternal event Object for Errors
        /// This event is registered within SSLMgr
        /// </summary>
        public event ErrorRecievedHandle ErrorReceived;
        #endregion

        
        /// <summary>
        /// Shutdown listen
        /// </summary>
        public void ShutDownListen()
        {
            // Only drops local bookkeeping; no cancel messages are sent to the PN.
            _activeSubscriptionList.Clear();
            if (_serverListener!=null && _serverListener.IsServerRunning())
            {
                _serverListener.ShutdownServer();
            }
        }

        /// <summary>
        /// Send subscription for requested events
        /// </summary>
        public void Subscribe(String events)
        {
            // Failures are reported through ErrorReceived with category 200 rather than thrown.
            // With no handler attached they go unreported.
            var er = new ErrorReport();

            // The subscription is listed even if the send fails. Before StartListener,
            // _clientConnector is null, and the failure surfaces as LinkManagerOtherException.
            var subscription = CreateSubscription(ServerInfo.PNConnectionConfig, events);

            try
            {
                SendSubscription(subscription);
            }
            catch (ArgumentException)
            {
                er.ErrCat = 200;
                er.ErrorID = SSLManagerErrorCode.LinkManagerInvalidArgument;
                if (ErrorReceived != null)
                    ErrorReceived(er);
            }
            catch (SocketException)
            {
                er.ErrCat = 200;
                er.ErrorID = SSLManagerErrorCode.LinkManagerSocketException;
                if (ErrorReceived != null)
                    ErrorReceived(er);
            }
            catch (Exception)
            {
                er.ErrCat = 200;
                er.ErrorID = SSLManagerErrorCode.LinkManagerOtherException;
                if (ErrorReceived != null)
                    ErrorReceived(er);
            }
        }


        private SubscriptionPacket CreateSubscription(ConnectionConfig pnInfo, string events)
        {
            // Always a reliable packet; only its Type follows the configured mode.
            SubscriptionPacket subscription = new ReliableSubscriptionPacket(CreateNewDialogId(), _pcPortNumber, pnInfo.Expiration, pnInfo.EntityType,
                pnInfo.EntityValue, events) { Type = pnInfo.SubscriptionMode };
            _activeSubscriptionList.Add(subscription);
            return subscription;
        }

        /// <summary>
        /// Cancel All Existing Subscription
        /// </summary>
        public void CancelAllSubscriptions()
        {
            var toBeRemove = new List<PacketBase>();
            // Removal is deferred to the second loop, because removing while enumerating the list
            // throws InvalidOperationException. A send exception escapes here and leaves every
            // entry still listed.
            foreach (var subscription in _activeSubscriptionList.OfType<SubscriptionPacket>())
            {
                var cancelSubscription = subscription.CreateCancelSubscription();
                SendSubscription(cancelSubscription);
                Thread.Sleep(CANCELSUBSCRIPTIONMILISLEEP);
                toBeRemove.Add(subscription);
            }
            foreach (SubscriptionPacket cancelled in toBeRemove.OfType<SubscriptionPacket>())
            {
                _activeSubscriptionList.Remove(cancelled);
            }
        }

        /// <summary>
        /// Cancel specific Existing Subscription
        /// </summary>
        /// <param name="radioList"></param>
        public void CancelExistingSubscription(List<String> radioList)
        {
            var toBeRemove = new List<PacketBase>();

            foreach (SubscriptionPacket subs in _activeSubscriptionList.OfType<SubscriptionPacket>())
            {
                // Exact, case-sensitive match of the entity value against each requested entry.
                if (radioList.Contains(subs.EntityValue))
                {
                    // Every listed entry comes from CreateSubscription, which only builds
                    // ReliableSubscriptionPacket, so this cast holds.
                    var subscription = (ReliableSubscriptionPacket)subs;
                    var cancelSubscription = subscription.CreateCancelSubscription();
                    SendSubscription(cancelSubscription);
                        
                    Thread.Sleep(CANCELSUBSCRIPTIONMILISLEEP);
                    toBeRemove.Add(subscription);
                }
            }
            foreach (SubscriptionPacket cancelled in toBeRemove.OfType<SubscriptionPacket>())
            {
                _activeSubscriptionList.Remove(cancelled);
            }
        }
        /// <summary>
        /// Connect client channel
        /// </summary>
        public void ClientConnect()
        {
            _clientConnector.Connect(ServerInfo);
        }

        /// <summary>
        /// Shutdown client channel
        /// </summary>
        public void ClientClose()
        {
            _clientConnector.ShutdownClient();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Worker function to send subscription packet over client channel
        /// </summary>
        /// <param name="packet"></param>
        private void SendSubscription(SubscriptionPacket packet)
        {
            _clientConnector.WriteData(packet.getData());

            packet.IsPacketRecived = false;
            if (PacketSentOrRecived != null)
                PacketSentOrRecived(packet);
        }


        /// <summary>
        /// This function is registerd with in ConnectionManager which will do packet parsing
        /// will call this function to notify SSLManagerWatcher for incoming packet
        /// </summary>
        /// <param name="pb"></param>
        private void HandleIncomingPacket(PacketBase pb)
        {
            if (null != PacketSentOrRecived)
                PacketSentOrRecived(pb);
        }

        /// <summary>
        /// This function is registerd with in ConnectionManager which will do packet parsing
        /// will call this function to notify SSLManagerWatcher for incoming errors
        /// </summary>
        /// <param name="er"></param>
        private void HandleIncomingError(ErrorReport er)
        {
            if (null != ErrorReceived)
                ErrorReceived(er);
        }

        /// <summary>
        /// This functions starts a TCP/IP listner on requested port
        /// </summary>
        public void StartListener()
        {
            // For a mode other than Secure or Reliable nothing is created. A first call then fails
            // at the IsServerRunning check below.
            if (Mode == SubscriptionType.Secure)
            {
                _clientConnector = new TLSClientWatcher();
                // A running shared listener is reused even if another instance, or another mode,
                // created it.
                if (_serverListener == null || !_serverListener.IsServerRunning())
                {
                    _serverListener = new TLSServerWatcher();
                    _serverListener.RegisterIncomingPacketHandler(HandleIncomingPacket);
                    _serverListener.RegisterIncomingErrorHandler(HandleIncomingError);
                }
            }
            else if (Mode == SubscriptionType.Reliable)
            {
                // Reliable mode sends over a UDP client but receives on a TCP listener.
                _clientConnector = new UDPClientConnector();
                if (_serverListener == null || !_serverListener.IsServerRunning())
                {
                    _serverListener = new TCPServerListener();
                    _serverListener.RegisterIncomingPacketHandler(HandleIncomingPacket);
                    _serverListener.RegisterIncomingErrorHandler(HandleIncomingError);
                }
            }
            if (!_serverListener.IsServerRunning())
            {
                _serverListener.StartListener(ServerInfo);
            }
            // Read on every call, so subscriptions created afterwards advertise the current
            // listener port.
            _pcPortNumber = _serverListener.getPortNumber(); 
        }

        /// <summary>
        /// Create New Dialog ID agains perculiar concurrent subscriptions
        /// </summary>
        /// <returns></returns>
        private ushort CreateNewDialogId()
        {
            // Same allocation as LinkManager: smallest free ID from 1, 0 when 1 to 65534 are
            // taken.
            ushort dialog = 1;
            while (dialog < ushort.MaxValue)
            {
                var found = 0;

                while (found < _activeSubscriptionList.Count &&
                       _activeSubscriptionList[found].DialogID != dialog)
                {
                    found++;
                }
                if (found >= _activeSubscriptionList.Count)
                    return dialog;
                dialog++;
            }
            return 0;
        }

        #endregion
    }
}
