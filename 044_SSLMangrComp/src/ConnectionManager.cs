using System;
using SSLMangrComp.ConnectionLayer;
using System.Threading;
using System.Net.Sockets;
using SSLMangrComp.Packets;
namespace SSLMangrComp
{
    /// <summary>
    /// Singleton that turns the event-driven link layer into one blocking call: subscribe, wait for
    /// a notify packet or the timeout, then copy the result out.
    /// </summary>
    public class ConnectionManager:SSLMangrComp
    {
      
   
        #region declare member variables


        /// <summary>
        /// These are the values InitiateConnection returns to the COM host.
        /// </summary>
        private readonly int RADIO_STATUS_PRESENT = 1;
        private readonly int RADIO_STATUS_ABSENT = 2;
        private readonly int RADIO_STATUS_UNKNOWN = 0;
        private readonly int RADIO_STATUS_TIMEOUT = -7;

        public LinkManager m_linkManager;
        
        public PresenceInfo_CallBack m_pCB = null;
        public ReportOnError_CallBack m_eCB = null;

        public delegate void ErrorReceivedHandle(ErrorReport report);
        public event PacketRecivedHandle PacketReceived;
        public event ErrorReceivedHandle HandleError;
        
        private PresenceInfo m_PI = PresenceInfo.Instance;
        private ErrorReporter m_ER = ErrorReporter.Instance;
        

        public static ConnectionManager Instance
        {
            get
            {
                return CMInstance;
            }
        }
        private static readonly ConnectionManager CMInstance = new ConnectionManager();
        /// <summary>
        /// Static and auto-resetting. A Set with no waiter stays pending and would release the next
        /// WaitOne at once.
        /// </summary>
        private static AutoResetEvent signalPacket = new AutoResetEvent(false);
        
        #endregion  // declare member variables

        #region properties/attributes

        EntitiesTypes mEntityType = EntitiesTypes.DeviceID;
		
		string mEntity = "0"; // Use this as the default deviceID when Patriarch is first installed.

        string mEvents = "12"; // the value for Reliability is 2, and 1st event is Presence, 2nd event is Invalidate in Binary.
        string mTimeout = string.Empty;

        int mExpire;
        SubscriptionType mMode;

        public string strRadIP = string.Empty;
        public string strSubState = string.Empty;
        public string strDeviceId = string.Empty; 
        public string strEntityType = string.Empty;
        public UInt32 reEventValue = 2; //1 for Presence, 0 for Acknowledge, 2 for any other event.
        public UInt32 psPresenceState = (uint)PresenceState_en.UNKNOWN_EN; // 0 for UNKNOWN, 1 for Present & 2 for Absent.
        public int nErrorCategory = 0;
        public int nErrorId = 0;

        public int Expire
        {
            get { return mExpire; }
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

        public SubscriptionType Mode
        {
            get { return mMode; }
        }
        #endregion // properties/attributes
        #region constructor/member functions
        private ConnectionManager()
        {
            m_pCB =  new PresenceInfo_CallBack(SetParentDataObjects);
            m_eCB = new ReportOnError_CallBack(SetErrorDataObjects);

            m_linkManager = new LinkManager();
            if (m_linkManager != null)
            {
                m_linkManager.PacketSentOrRecived += new LinkManager.PacketSendOrRecievedHandle(this.HandlePacket);
                m_linkManager.ErrorReceived += new LinkManager.ErrorRecievedHandle(this.ErrorReceived);
            }
        }

        /// <summary>
        /// This is to reset the COnnection Manager Object whenever the radio disconnects and connects again
        /// </summary>
        public void resetConnectionManagerObject()
        {
            m_pCB = new PresenceInfo_CallBack(SetParentDataObjects);
            m_eCB = new ReportOnError_CallBack(SetErrorDataObjects);
            
            // Dropping all handlers leaves PacketReceived null, the same state RemoveHandles
            // leaves after a completed exchange.
            PacketReceived = null;
            HandleError = null;

            // A fresh LinkManager brings new connectors and an empty subscription list, so dialog
            // IDs start again at 1.
            m_linkManager = new LinkManager();
            if (m_linkManager != null)
            {
                m_linkManager.PacketSentOrRecived += new LinkManager.PacketSendOrRecievedHandle(this.HandlePacket);
                m_linkManager.ErrorReceived += new LinkManager.ErrorRecievedHandle(this.ErrorReceived);
            }

            // reset packet recived event
            signalPacket = new AutoResetEvent(false); 
        }

        //lint -e{715,818}
        private void ErrorReceived(ErrorReport errorReport)
        {
            // Records the error, clears the pending marker and sets signalPacket, so a waiting
            // call wakes and copies the error out.
            nErrorCategory = (int)errorReport.ErrCat;
            nErrorId = (int)errorReport.ErrorID;
            RemoveHandles();
            signalPacket.Set();
        }
        //lint -e{715}
        private void HandlePacket(PacketBase packet)
        {
            string[] receivedMessageParameters = { (packet as PacketBase).PacketDataTime.ToLongTimeString(), (packet as PacketBase).DialogID.ToString(), (packet as PacketBase).getPacketDescription() };
            string packetDescription = (packet as PacketBase).getPacketDescription();

                // Only notify packets finish a wait. Echoes of sent packets and other replies pass
                // through without effect. The match is on the exact text from
                // getPacketDescription.
                if ((packetDescription == "Reliable Notify Message") ||
                     packetDescription == "Unreliable Notify Message")
                {
                    PresenceInfo PI = PresenceInfo.Instance;
                    PresenceNotification PNData = PresenceNotification.Instance;
                    // Parsing yields a copy filled from the packet's parameters.
                    PresenceNotification PN = PI.SendPresenceNotification(packet);

                    if(PacketReceived != null)
                    {
                       //lint -e{534}
                       this.PacketReceived(packet); 
                    }

                    // Registering m_pCB and then invoking it runs SetParentDataObjects, which
                    // copies the notification into the fields read after the wait.
                    PI.SendPresenceInfo(m_pCB);
                    PI.CallPresenceInfoCallback(ref PN);

                    // Order matters: the pending marker must be cleared and the fields filled
                    // before Set, because the waiter reads both as soon as it wakes.
                    RemoveHandles();
                    signalPacket.Set();
                }
        }

        private void RemoveHandles()
        {
            if (PacketReceived != null)
            {
                // Delegates compare by target and method, so this new instance removes the one
                // added in InitiateConnection.
                PacketReceived -= new PacketRecivedHandle(ConnectionManager_PacketReceived);
            }
            if (HandleError != null)
            {
                HandleError -= new ErrorReceivedHandle(ConnectionManager_ErrorReceived);
            }
        }
        
        public void SetParentDataObjects(ref PresenceNotification Pn)
        {
            strRadIP = Pn.IPAddr; 
            strSubState = Pn.SubscriptionState; 
            strDeviceId = Pn.DeviceId; 
            strEntityType = Pn.EntityType; 
            reEventValue = Pn.EventValue; 
            psPresenceState = Pn.PresenceState;

            // Error fields come from the shared ErrorReporter, not from the packet.
            nErrorCategory = (int)m_ER.ReportCategory;
            nErrorId = (int)m_ER.ReportId;
        }
        
        /// <summary>
        /// This ResetParentDataObjects function is called in PrepareForConnection function, 
        /// to reset the values in the class members
        /// </summary>
        public void ResetParentDataObjects()
        {
            // Restores what a caller sees when no notification arrives (event 2, presence UNKNOWN,
            // no error), so nothing from an earlier call leaks into this one.
            strRadIP = string.Empty;
            strSubState = string.Empty;
            strDeviceId = string.Empty;
            strEntityType = string.Empty;
            reEventValue = 2;
            psPresenceState = (uint) PresenceState_en.UNKNOWN_EN; 
            nErrorCategory = 0;
            nErrorId = 0;
        }
        
        public void SetErrorDataObjects(ref ErrorReport ErrorRep)
        {
            nErrorCategory = (int)ErrorRep.ErrCat;
            nErrorId = (int)ErrorRep.ErrorID;
        }
        /// These function provides a synchronous interface to the LinkLayer/ConnectionLayer logic to connect 
        /// to the remote endpoint and receive the subscription response, i.e. the "active/not active" message.
        /// The connection message logic is given below.
        /// 1. Subscribe to the connection manager events, PacketReceived, HandleError
        /// 2. Call Subscribe on the linkManager
        /// 3. Wait for the notification using signalPacket.WaitOne(timeout)
        /// 3a. If the timeout occurs before a message is received call m_linkManager.shutDownListen()
        /// 3b. Else if any exception is raised handle the problem
        /// 
        /// 0 = Unknown
        /// 1 = Present
        /// 2 = Absent
        /// -7 = Timeout

        public int InitiateConnection(ref PresenceNotification presNot, ref ErrorReport err)
        {
            //lint -e{(748,745)}
            int iConRetValue = RADIO_STATUS_UNKNOWN; 
            // Set when preparation fails. The subscription is then skipped and the call returns
            // Unknown (0) with err filled.
            bool errorFlag = false;
            try
            {
                PrepareForConnection();
            }
            catch 
            {
                err.ErrCat = m_ER.ReportCategory;
                err.ErrorID = m_ER.ReportId;
                ErrorReceived(err);
                errorFlag = true;
            }
            if (!errorFlag)
            {

                try
                {

                    // A non-null PacketReceived marks a subscription as pending. HandlePacket
                    // clears it through RemoveHandles.
                    PacketReceived +=
                            new PacketRecivedHandle(ConnectionManager_PacketReceived);

                    HandleError +=
                        new ErrorReceivedHandle(ErrorReceived);

                    // Drop any signal left from an earlier exchange before the new request goes out.
                    signalPacket.Reset();

                    // sends subscriptionrequest
                    m_linkManager.Subscribe(mExpire,mEntityType,mEntity,mEvents,mMode);

                    //Upon receiving the response from the remote device, parse the cirect answer
                    //and return to the caller.
                    iConRetValue = WaitUntilResultReturnsOrTimout(ref presNot, ref err);
                    
                    // On timeout the listener started by Subscribe is stopped so it does not
                    // outlive this call.
                    if(iConRetValue == RADIO_STATUS_TIMEOUT)
                    {
                        m_linkManager.shutDownListen(mMode);
                    }
                }
                catch (Exception ex)
                {
                    // A TimeoutException is reported as a package timeout. Other exceptions keep
                    // any error already recorded and fall back to an internal link-manager error
                    // only when none was.
                    if (ex is TimeoutException)
                    {
                        m_ER.SetErrorReportCategory(ErrorCategory.ProtocolError);
                        m_ER.SetErrorReportId(ErrorID.PackageTimeout);
                    }
                    else if (m_ER.ReportCategory == (uint)ErrorCategory.Ok)
                    {
                        m_ER.SetErrorReportCategory(ErrorCategory.InternalError);
                        m_ER.SetErrorReportId(ErrorID.UnhandledLinkMgrException);
                    }
                    err.ErrCat = m_ER.ReportCategory;
                    err.ErrorID = m_ER.ReportId;
                    ErrorReceived(err);
                }
            }
            return iConRetValue;
        }

        /// <summary>
        /// Empty handler used to mark a pending subscription.
        /// </summary>
        /// <param name="packet"></param>
        //lint -e{715}
        private void ConnectionManager_PacketReceived(PacketBase packet)
        {
        }

        /// <summary>
        /// Empty handler.
        /// </summary>
        /// <param name="report"></param>
        //lint -e{715}
        private void ConnectionManager_ErrorReceived(ErrorReport report)
        {
        }


        /// <summary>
        /// This procedure prepares the TLSServerConnector and LinkManager to connect to
        /// a remote endpoint and send the subscription
        /// </summary>
        private void PrepareForConnection()
        {
            // Modified to obtain the Connection Cerdentials from the UI
            ResetParentDataObjects(); 
            // Reads the shared ConnectionConfig, which the COM entry point sets just before this
            // call.
            mMode = mConnConfig.ConCfgMode;
            mEntityType = mConnConfig.ConCfEntityTypes;
            mEntity = mConnConfig.ConCfEntityValue;
            mTimeout = mConnConfig.ConCfTimeout;
            
            // Hands the same timeout text to the UDP connector.
            m_linkManager.SetTimeOut(mTimeout);

            m_PI.ResetPresenceNotification();
            
            m_ER.ResetErrorReport();
        }

        /// <summary>
        /// This function returns the decoded value of the Response/Notification packet or Error
        /// </summary>
        /// <param name="myReturnPn"></param>
        /// <param name="myReturnErr"></param>
        /// <returns>Return either the reesponse value of the decoded Resposne/Notification packet or the timeout value</returns>
        private int WaitUntilResultReturnsOrTimout(ref PresenceNotification myReturnPn, ref ErrorReport myReturnErr)
        {
            int retValue = RADIO_STATUS_TIMEOUT; // Default to Timeout

            // The timeout text is whole seconds, so "30" waits 30000 ms. Non-numeric text throws
            // here, after the subscription has been sent, and lands in InitiateConnection's
            // generic catch.
            if (signalPacket.WaitOne(Convert.ToInt32(mTimeout) * 1000))
            {
                // if we received te response
                if (PacketReceived == null || HandleError == null)
                {
                    if (psPresenceState == (uint)PresenceState_en.ABSENT_EN)
                    {
                        retValue = RADIO_STATUS_ABSENT;
                    }
                       
                    if (psPresenceState == (uint)PresenceState_en.PRESENT_EN)
                    {
                        retValue = RADIO_STATUS_PRESENT;
                    }

                    if (psPresenceState == (uint)PresenceState_en.UNKNOWN_EN)
                    {
                        retValue = RADIO_STATUS_UNKNOWN;
                    }

                    // Copied only when a notification was handled. On timeout presNot and err are
                    // left as the caller passed them.
                    myReturnPn.DeviceId = strDeviceId;
                    myReturnPn.EntityType = strEntityType;
                    myReturnPn.EventValue = reEventValue;
                    myReturnPn.IPAddr = strRadIP;
                    myReturnPn.PresenceState = psPresenceState;
                    myReturnPn.SubscriptionState = strSubState;

                    // These may still carry an error recorded during the exchange even when a
                    // presence state is returned.
                    myReturnErr.ErrCat = (uint)nErrorCategory;
                    myReturnErr.ErrorID = (uint)nErrorId;
                }
            }
            return retValue;

        }

        #endregion // constructor/member functions

    }
}
