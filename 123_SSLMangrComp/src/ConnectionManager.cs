/*
 * Runs one presence subscription and blocks until a notify message arrives, an error is reported
 * or the timeout passes, then returns the presence state. InitiateConnection resets the local
 * fields and the shared PresenceInfo and ErrorReporter singletons, subscribes through LinkManager,
 * and waits on an AutoResetEvent. On a notify message, LinkManager events call HandlePacket on
 * another thread. HandlePacket copies the notification into the public fields through the presence
 * callback, detaches handlers and signals the event. The waiting thread then converts those fields
 * into the return value and the caller's PresenceNotification.
 */
using System;
using System.Threading;
using SSLMangrComp.Packets;
using SSLMangrComp.ConnectionLayer;
using SSLManagerError;

namespace SSLMangrComp
{
    public class ConnectionManager
    {
		private readonly PresenceInfo _mPi = PresenceInfo.Instance;

        private readonly ErrorReporter _mEr = ErrorReporter.Instance;
        
        private readonly LinkManager _linkManager;
		public PresenceInfo_CallBack PresenceInfoCallBack;
		public ReportOnError_CallBack ErrorCallBack;
		public uint PsPresenceState;
		public int NErrorCategory;
        public SSLManagerErrorCode NErrorId;
        public string StrRadIp = string.Empty;
        public string StrSubState = string.Empty;
        public string StrDeviceId = string.Empty;
        public string StrEntityType = string.Empty;
        public uint ReEventValue = 2;
        private readonly bool _isDisconnectFromClient;

        public event PacketRecivedHandle PacketReceived;
        public event ErrorReceivedHandle HandleError;
		
        public delegate void ErrorReceivedHandle(ErrorReport report);
		/// <summary>
		/// Wires both callbacks to this instance and subscribes to LinkManager events before any
		/// configuration is set; the public constructor chains here.
		/// </summary>
		private ConnectionManager()
		{
			PresenceInfoCallBack = SetParentDataObjects;
			ErrorCallBack = SetErrorDataObjects;

			_linkManager = new LinkManager();
	       
            if (_linkManager != null)
            {
                _linkManager.PacketSentOrRecived += HandlePacket;
				_linkManager.ErrorReceived += ErrorReceived;
            }
			
		}

		public ConnectionManager(PNConnectionInfo pnConnectionInfo, bool disconnectFromClient) : this()
		{
			ConnConfig = pnConnectionInfo.PNConnectionConfig;
			SecureClientConfig = pnConnectionInfo.TLSClientConfig;
			SecureServerConfig = pnConnectionInfo.TLSServerConfig;
			_isDisconnectFromClient = disconnectFromClient;
			Mode = pnConnectionInfo.PNConnectionConfig.SubscriptionMode;
			// Stored as text and parsed again on every wait, so the config value must be a whole
			// number of seconds.
			Timeout = pnConnectionInfo.PNConnectionConfig.ConnectionAttemptTimeout.ToString();
            _signalPacket = new AutoResetEvent(false);           
        }

        public SubscriptionType Mode { get; set; }
        public int Expire { get; set; }
        public EntitiesTypes EntityType { get; set; } = EntitiesTypes.DeviceID;
        public string Entity { get; set; } = "0";
        public string SubEvents { get; set; } = "12";
        public string Timeout { get; set; }
		public ConnectionConfig ConnConfig { get; set; }
		public SecureClientConfiguration SecureClientConfig { get; set; }
		public SecureServerConfiguration SecureServerConfig { get; set; }
        private AutoResetEvent _signalPacket = new AutoResetEvent(false);
        private void ErrorReceived(ErrorReport errorReport)
		{
	        // Recording the error before RemoveHandles lets the waiting thread see a nonzero
	        // category and throw it.
	        NErrorCategory = (int) errorReport.ErrCat;
	        NErrorId = errorReport.ErrorID;
	        RemoveHandles();
		}

        private void HandlePacket(PacketBase packet)
        {

            var messageDescription = packet.getPacketDescription();
            // Only notify messages end the wait; any other packet is ignored.
            if (messageDescription == "Reliable Notify Message" || messageDescription == "Unreliable Notify Message")
            {
	            PresenceInfo pInfo = PresenceInfo.Instance;
	            PresenceNotification pNotification = pInfo.SendPresenceNotification(packet);

                PacketReceived?.Invoke(packet);
	            // The instance callback is handed to the shared PresenceInfo before that object is
	            // asked to run its callback with the notification.
	            pInfo.SendPresenceInfo(PresenceInfoCallBack);
	            pInfo.CallPresenceInfoCallback(ref pNotification);
	            RemoveHandles();
	            // Set comes last, so the thread woken in WaitUntilResultReturnsOrTimout reads
	            // fields that are already filled.
	            _signalPacket.Set();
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

        public void SetParentDataObjects(ref PresenceNotification pn)
        {
            StrRadIp = pn.IPAddr;
            StrSubState = pn.SubscriptionState;
            StrDeviceId = pn.DeviceId;
            StrEntityType = pn.EntityType;
            ReEventValue = (uint)pn.EventValue;
            PsPresenceState = (uint)pn.PresenceState;
            NErrorCategory = (int)_mEr.ReportCategory;
            NErrorId = _mEr.ReportId;

        }

        public void ResetParentDataObjects()
        {
            StrRadIp = string.Empty;
            StrSubState = string.Empty;
            StrDeviceId = string.Empty;
            StrEntityType = string.Empty;
            // Value 2 matches the field initializer, so a reset restores the same default event
            // value as a new instance.
            ReEventValue = 2;
            PsPresenceState = 0;
            NErrorCategory = 0;
            NErrorId = 0;
        }

        public void SetErrorDataObjects(ref ErrorReport errorRep)
        {
            NErrorCategory = (int)errorRep.ErrCat;
            NErrorId = errorRep.ErrorID;
        }

        public int InitiateConnection(ref PresenceNotification presNot)
        {
            int retVal = 0;

            try
            {
	            PrepareForConnection();
            }
            catch (SSLManagerException)
            {
                throw;
            }
            catch (Exception)
            {
                // Any failure during preparation, except an SSLManagerException, is reported as a
                // data-structure preparation error.
                throw new SSLManagerException(SSLManagerErrorCode.PN_FAILURE_TO_PREPARE_PN_DATA_STRUCTURES);
            }
            try
            {
	            PacketReceived += ConnectionManager_PacketReceived;
	            HandleError += ErrorReceived;
                // Only Secure mode passes the disconnect flag and the TLS client and server
                // configurations to LinkManager.
                if (Mode == SubscriptionType.Secure)
                {
	                _linkManager.Subscribe(ConnConfig.Expiration, ConnConfig.EntityType, ConnConfig.EntityValue, SubEvents, ConnConfig.SubscriptionMode, ConnConfig.PnIp, ConnConfig.PnPort, _isDisconnectFromClient, SecureClientConfig, SecureServerConfig);
                }
                else
                {
	                _linkManager.Subscribe(ConnConfig.Expiration, ConnConfig.EntityType, ConnConfig.EntityValue, SubEvents, ConnConfig.SubscriptionMode, ConnConfig.PnIp, ConnConfig.PnPort);
                }

                retVal = WaitUntilResultReturnsOrTimout(ref presNot);

            }
            catch (Exception ex)
            {
                if(ex is SSLManagerException)
                {
                    throw;
                }
                else if (ex is System.TimeoutException)
				{
					throw new SSLManagerException(SSLManagerErrorCode.PN_CONNECTION_TIMEOUT, ex);
				}
				else if (_mEr.ReportCategory == 0)
                {
					throw new SSLManagerException(SSLManagerErrorCode.PN_ERR_STATE_WITHOUT_CALLBACK, ex);
                }
                else
                {
                    throw new SSLManagerException(_mEr.ReportId, ex);
                }
            }

            return retVal;
        }

        public void StopListener()
        {
            _linkManager.ShutDownListen(Mode);
        }

        private void PrepareForConnection()
        {
            ResetParentDataObjects();
            _linkManager.SetTimeOut(ConnConfig.ConnectionAttemptTimeout, ErrorCallBack);
            _mPi.ResetPresenceNotification();
            _mEr.ResetErrorReport();
        }

        private void ConnectionManager_PacketReceived(PacketBase packet)
        {
        }

        private void ConnectionManager_ErrorReceived(ErrorReport report)
        {
        }

        private int WaitUntilResultReturnsOrTimout(ref PresenceNotification myReturnPn)
        {
            int retVal = -7;
	        int timeout = Int32.Parse(Timeout);
            // The result of WaitOne is not checked. After a timeout the code falls through to the
            // same field checks, which decide the result.
            _signalPacket.WaitOne(timeout * 1000);

            // Results are read only when one of the events no longer has any handler, which
            // RemoveHandles can cause after a notify or an error. Otherwise retVal stays -7.
            if (PacketReceived == null || HandleError == null)
            {
                // Only states 0, 1 and 2 map to a return value. For example, PsPresenceState 1
                // returns 1, while any other state leaves -7.
                if (PsPresenceState == 2)
                {
                    retVal = 2;
                }
                if (PsPresenceState == 1)
                {
                    retVal = 1;
                }
                if (PsPresenceState == 0)
                {
                    retVal = 0;
                }

                myReturnPn.DeviceId = StrDeviceId;
                myReturnPn.EntityType = StrEntityType;
                myReturnPn.EventValue = (RequestEvent)ReEventValue;
                myReturnPn.IPAddr = StrRadIp;
                myReturnPn.PresenceState = (PresenceState)PsPresenceState;
                myReturnPn.SubscriptionState = StrSubState;

                // The caller's notification is filled in before an error is thrown, so it holds
                // whatever data arrived.
                if (NErrorCategory != 0)
                {
                    throw new SSLManagerException(NErrorId);
                }
            }

            // Value -7 means no usable result. Listening is shut down and handlers are detached
            // before -7 goes back to InitiateConnection.
            if (retVal == -7)
            {
                _linkManager.ShutDownListen(Mode);
                RemoveHandles();
            }

            return retVal;
        }
    }
}
