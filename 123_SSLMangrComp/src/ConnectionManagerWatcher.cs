/*
 * Registers this program as a watcher for a list of radios and reports presence changes for them
 * through the RadioFound event. RegisterAsWatcher and DeregisterAsWatcher open a client session on
 * LinkManagerWatcher, cancel earlier subscriptions and, for registration, subscribe to each radio
 * in turn, with fixed sleeps between steps. HandlePacket runs from LinkManagerWatcher events. It
 * turns notify, cancel or message-255 packets into a PresenceNotification, fills the public fields
 * through the presence callback and raises RadioFound. ServerInfo must be set before registering,
 * because both the link manager and the per-radio entity value are read from it.
 */
using SSLMangrComp.ConnectionLayer;
using SSLMangrComp.Packets;
using SSLManagerError;
using System;
using System.Collections.Generic;
using System.Threading;

namespace SSLMangrComp
{
    public class ConnectionManagerWatcher
    {
        private readonly PresenceInfo m_PI = PresenceInfo.Instance;

        private readonly ErrorReporter m_ER = ErrorReporter.Instance;
        private EntitiesTypes mEntityType = EntitiesTypes.DeviceID;
        private string mEntity = "0";
        private string mEvents = "12";
        public PresenceInfo_CallBack m_pCB;
        public ReportOnError_CallBack m_eCB;
        private int mExpire;
        private SubscriptionType mMode;
        private string mTimeout = String.Empty;
        public uint psPresenceState;
        public int nErrorCategory;
        public SSLManagerErrorCode nErrorId;
        public string strRadIP = String.Empty;
        public string strSubState = String.Empty;
        public string strDeviceId = String.Empty;
        public string strEntityType = String.Empty;
        public uint reEventValue = 2;

        private PNConnectionInfo _PNServerInfo;

        private readonly LinkManagerWatcher _linkManager;
        private LinkManagerWatcher terminationWatcher;
        /// <summary>
        /// Kept private so that only the RadioFound accessors below can change it.
        /// </summary>
        private event RadioPresenceNotify radioFound;
        public event PacketRecivedHandle PacketReceived;
        public event ErrorReceivedHandle HandleError;
        private bool isDisconnectFromClient = false;
        public delegate void ErrorReceivedHandle(ErrorReport report);
        private bool m_PacketArrived = false;
        public ConnectionManagerWatcher()
        {
            m_pCB = SetParentDataObjects;
            m_eCB = SetErrorDataObjects;

           _linkManager = new LinkManagerWatcher();
           terminationWatcher = new LinkManagerWatcher(); 

            PacketReceived += ConnectionManager_PacketReceived;
            HandleError += ErrorReceived;

            if (_linkManager != null)
            {
                _linkManager.PacketSentOrRecived += HandlePacket;
                _linkManager.ErrorReceived += ErrorReceived;
            }

        }

        private void ErrorReceived(ErrorReport errorReport)
        {
            nErrorCategory = (int)errorReport.ErrCat;
            nErrorId = errorReport.ErrorID;           
            // An error sets the same arrival flag as a packet does.
            m_PacketArrived = true;
        }

        private void HandlePacket(PacketBase packet)
        {
            // A message id of 255 while exactly one subscription is active produces a synthesized
            // Absent notification for the configured entity, rather than one parsed from the
            // packet.
            if (_linkManager.ActiveSubscriptionList.Count == 1 && packet.MessageID == 255)
            {
                PresenceInfo pInfo = PresenceInfo.Instance;
                PresenceNotification pNotification = new PresenceNotification();
                pNotification.DeviceId = _PNServerInfo.PNConnectionConfig.EntityValue;
                pNotification.EntityType = _PNServerInfo.PNConnectionConfig.EntityType.ToString();
                pNotification.PresenceState = PresenceState.Absent;
                pNotification.EventValue = RequestEvent.Unknown;
                if (PacketReceived != null)
                    PacketReceived(packet);
                pInfo.SendPresenceInfo(m_pCB);
                pInfo.CallPresenceInfoCallback(ref pNotification);
                m_PacketArrived = true;
                if (radioFound != null)
                {
                    radioFound(pNotification);
                }
            }
            else
            {
                string[] arrMessage = { packet.PacketDataTime.ToLongTimeString(), packet.DialogID.ToString(), packet.getPacketDescription() };


                var messageDescription = packet.getPacketDescription();
                // Notify messages and any packet whose description contains "Cancel" are parsed
                // into a notification. All other packets are dropped.
                if (messageDescription == "Reliable Notify Message" || messageDescription == "Unreliable Notify Message" || messageDescription.Contains("Cancel"))
                {
                    PresenceInfo pInfo = PresenceInfo.Instance;
                    PresenceNotification pNotification = new PresenceNotification();
                    pNotification = pInfo.SendPresenceNotification(packet);
                    if (PacketReceived != null)
                        PacketReceived(packet);
                    pInfo.SendPresenceInfo(m_pCB);
                    pInfo.CallPresenceInfoCallback(ref pNotification);
                    m_PacketArrived = true;
                    if (radioFound != null)
                    {
                        // RadioFound is raised after the shared PresenceInfo has run its callback,
                        // so handlers see this instance's fields already updated.
                        radioFound(pNotification);
                    }
                }
            }
        }

        private void RemoveHandles()
        {
            if (PacketReceived != null)
            {
                PacketReceived -= ConnectionManager_PacketReceived;
            }

            if (HandleError != null)
            {
                HandleError -= ConnectionManager_ErrorReceived;
            }
        }
  
        public int Expire
        {
            get { return mExpire; }
            set { mExpire = value; }
        }
        public SubscriptionType Mode
        {
            get { return mMode; }
            set { mMode = value; }
        }
        public EntitiesTypes EntityType
        {
            get { return mEntityType; }
            set { mEntityType = value; }
        }
        public string Entity
        {
            get { return mEntity; }
            set { mEntity = value; }
        }
        public string subEvents
        {
            get { return mEvents; }
            set { mEvents = value; }
        }
        public string Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }
        public PNConnectionInfo ServerInfo
        {
            get
            {
                return _PNServerInfo;
            }
            // Setting ServerInfo also pushes the value to the link manager and copies the
            // subscription mode and timeout from its connection config, when that config is
            // present.
            set
            {
                _PNServerInfo = value;
                if (_linkManager != null)
                {
                    _linkManager.ServerInfo = value;
                }
                if (value.PNConnectionConfig != null)
                {
                    mMode = _PNServerInfo.PNConnectionConfig.SubscriptionMode;
                    mTimeout = _PNServerInfo.PNConnectionConfig.ConnectionAttemptTimeout.ToString();
                }
            }
        }

        public void SetParentDataObjects(ref PresenceNotification Pn)
        {
            strRadIP = Pn.IPAddr;
            strSubState = Pn.SubscriptionState;
            strDeviceId = Pn.DeviceId;
            strEntityType = Pn.EntityType;
            reEventValue = (uint)Pn.EventValue;
            psPresenceState = (uint)Pn.PresenceState;
            nErrorCategory = (int)m_ER.ReportCategory;
            nErrorId = m_ER.ReportId;
        }

        public void ResetParentDataObjects()
        {
            strRadIP = String.Empty;
            strSubState = String.Empty;
            strDeviceId = String.Empty;
            strEntityType = String.Empty;
            reEventValue = 2;
            psPresenceState = 0;
            nErrorCategory = 0;
            nErrorId = 0;
        }

        public void SetErrorDataObjects(ref ErrorReport ErrorRep)
        {
            nErrorCategory = (int)ErrorRep.ErrCat;
            nErrorId = ErrorRep.ErrorID;
        }

        private void PrepareForConnection()
        {
            ResetParentDataObjects();
            m_PI.ResetPresenceNotification();
            m_ER.ResetErrorReport();
        }

        private void ConnectionManager_PacketReceived(PacketBase packet)
        {
        }

        private void ConnectionManager_ErrorReceived(ErrorReport report)
        {
        }

        public delegate void RadioPresenceNotify(PresenceNotification DeviceId);

        public event RadioPresenceNotify RadioFound
        {
            add
            {
                // Each add discards the previous handler, so at most one RadioFound subscriber is
                // kept. PrepareDelegate prepares the new handler's code ahead of time before it is
                // attached.
                radioFound = null;
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(value);
                radioFound += value;
            }
            remove
            {
                radioFound -= value;
            }
        }


        public void RegisterAsWatcher(List<string> RadioList)
        {
           
                _linkManager.ServerInfo = ServerInfo;
                _linkManager.StartListener();

                // Subscriptions already active are cancelled for the given radios first, followed
                // by a fixed 4-second pause, before new ones are sent.
                _linkManager.ClientConnect();
                if (_linkManager.ActiveSubscriptionList.Count > 0)
                {
                    _linkManager.CancelExistingSubscription(RadioList);
                    Thread.Sleep(4000);
                }
                foreach (var radio in RadioList)
                {
                    // The shared connection config is changed in place for each radio, so after
                    // the loop EntityValue holds the last radio in the list.
                    ServerInfo.PNConnectionConfig.EntityValue = radio;
                    PrepareForConnection();
                    SendNotifySubscription();
                    // Each radio adds a 1.75-second pause. For example, three radios with earlier
                    // subscriptions take at least 4000 + 3 × 1750 = 9250 ms before the client is
                    // closed.
                    Thread.Sleep(1750);
                }
                _linkManager.ClientClose();
           

        }
        public void closePN()
        {
            if (_PNServerInfo != null)
            {
                if (_linkManager.ServerInfo != null)
                {

                    // With active subscriptions, the client reconnects to cancel all of them. With
                    // none, listening is simply shut down.
                    if (_linkManager.ActiveSubscriptionList.Count > 0)
                    {
                        _linkManager.StartListener();
                        _linkManager.ClientConnect();
                        _linkManager.CancelAllSubscriptions();
                        _linkManager.ClientClose();
                    }
                    else
                    {
                        _linkManager.ShutDownListen();
                    }
                }

            }

        }

        public void DeregisterAsWatcher(List<string> RadioList)
        {
            // Nothing is sent when no subscription is active. Otherwise the cancel is followed by
            // the same 4-second pause before closing.
            if (_linkManager.ActiveSubscriptionList.Count > 0)
            {
                _linkManager.ServerInfo = ServerInfo;
                _linkManager.StartListener();
                _linkManager.ClientConnect();
                _linkManager.CancelExistingSubscription(RadioList);
                Thread.Sleep(4000);
                _linkManager.ClientClose();
            }
        }

        private void SendNotifySubscription()
        {
            // Only the event list is passed; the entity and connection details come from the
            // ServerInfo already set on the link manager.
            _linkManager.Subscribe(mEvents);
        }
    }
}
