/*
 * Manages the client's WCF duplex session with the RM server: it decides an authentication method,
 * builds a channel through SamlTokenHelper, opens a session and records the outcome in RuntimeInfo
 * for the rest of the client. Connect(bool) is the entry point; foreground mode picks the method
 * and connects on the calling thread, while background mode reuses the working method and connects
 * on a pool thread. Both routes end in the full Connect overload, which is gated by
 * RuntimeInfo.IsConnecting and connectLock and either swaps in the new channel or maps the failure
 * to a ConnectionFailureReason. Service calls go through the RMServer property, which tries a
 * reconnect when IsConnected is false and otherwise turns the recorded reason into an exception.
 */
#define CODE_ANALYSIS

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.Security.SamlTokenComponent;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Security;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Export(typeof(IServerAccessor))]
    public partial class RmServerAccessor : IServerAccessor
    {
        #region Constructors

        internal RmServerAccessor(bool needConnect = true)
        {
            // Each timer starts dormant: Timeout.Infinite for both due time and period means
            // RefreshToken, KeepAlive and RefreshSession do not run until the timer is rescheduled
            // with Change.
            this._refreshJWTTimer = new System.Threading.Timer(this.RefreshToken, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            this._keepAliveTimer = new System.Threading.Timer(this.KeepAlive, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            this._refreshSessionTimer = new System.Threading.Timer(this.RefreshSession, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

            // With needConnect false the instance is built without touching the network; the
            // default makes a foreground connection, so the authentication method is chosen and
            // the connection is made synchronously inside the constructor.
            if (needConnect)
            {
                Connect(false);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The RMServer getter only tries to reconnect while this is false; the full Connect
        /// overload sets it to true once the new channel is installed.
        /// </summary>
        public bool IsConnected { get; set; }
        public int CompatibilityErrorCode { get; set; }

        #endregion

        #region Public Event

        public ServerEventHandler ServerEventArrived { get; set; }
        /// <summary>
        /// Raised by the RMServer getter just before it throws, with the same error code that goes
        /// into the exception.
        /// </summary>
        public IncompatibilityHandler IncompatiblityDetected { get; set; }
        /// <summary>
        /// Raised asynchronously by a background connection attempt that fails with JwtTokenExpired
        /// while no token refresh is running.
        /// </summary>
        public EventHandler InvalidJwtTokenDetected { get; set; }
        public EventHandler TokenExpired { get; set; }
        public ConnectionClosedFaulted ConnectionClosedFaulted { get; set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// CPS GUID
        /// </summary>
        private const string CLIENT_TOKEN = "{8442AEE9-C610-4FEB-8577-2977C98C6DE2}";
        private const int KEEP_ALIVE_TIMER_INTERVAL = 10;               //10 Second
        private const int JWT_TOKEN_REFRESH_TIMER_INTERVAL = 50;        //50 Seconds
        private const int REFRESH_SESSION_TIMER_INTERVAL = 1;           //60 Second
        private const int JwtTokenRefreshMinRemainingMinutes = 10;      //10 Minutes
        private const int JwtTokenRefreshOffset = 1;                    //1 minute

        private IRMServer rmServer = null;
        /// <summary>
        /// Gate for every service call. When not connected it asks Connect(true), which only queues
        /// a background attempt and returns false, so the caller gets an exception while the
        /// reconnect runs on its own. The failure reason left in RuntimeInfo picks which exception
        /// that is.
        /// </summary>
        private IRMServer RMServer
        {
            get
            {
                if (!IsConnected)
                {
                    if (Connect(true))
                        return rmServer;

                    // ProtocolComparisonFailed is set by the AutoUpdate branch of Connect, so a
                    // version mismatch is reported as ServerClientIncompatible; any other reason,
                    // including NoFailure, is reported as a request timeout.
                    if (RuntimeInfo.ConnectionFailureReason == ConnectionFailureReasonID.ProtocolComparisonFailed)
                    {
                        IncompatiblityDetected?.Invoke(CommonErrorCode.ServerClientIncompatible);
                        throw new LegacyCommonException(CommonErrorCode.ServerClientIncompatible, Resources.SERVER_CLIENT_VERSION_INCOMPATIBLE);
                    }
                    else
                    {
                        Utility.LogInfoToFilenEvent(string.Format("***RMServer StackTrace: '{0}'", System.Environment.StackTrace), LoggingLevel.Info);

                        IncompatiblityDetected?.Invoke(CommonErrorCode.RequestTimeout);
                        throw new LegacyCommonException(CommonErrorCode.RequestTimeout, genericErrorMessage);
                    }
                }
                return rmServer;
            }
        }

        /// <summary>
        /// Generated once per accessor and sent as RMCInfo.ClientId to OpenSession on every
        /// attempt, so all reconnections of this instance present the same client id.
        /// </summary>
        private readonly string clientId = Guid.NewGuid().ToString();

        /// <summary>
        /// Resolved once when the instance is built and reused as the fallback message for all
        /// generic failures.
        /// </summary>
        private readonly string genericErrorMessage = ResourceHelper.GetCommonErrorMessageByID("RMC_Generic_Error", null);

        private DuplexChannelFactory<IRMServer> duplexChannelFactory;

        private ChannelFactory<IRMServiceManagement> channel = null;
        private IRMServiceManagement rmServiceManagement = null;
        /// <summary>
        /// Parsed from the session reply on each successful OpenSession; a malformed version string
        /// makes the Version constructor throw, which the general catch turns into
        /// ServerUnavailable.
        /// </summary>
        private Version RMServerVersion;

        private readonly System.Threading.Timer _refreshJWTTimer, _keepAliveTimer, _refreshSessionTimer;

        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilt from RuntimeInfo at the start of every connection attempt, so it reflects the
        /// agency and PAC current at that time.
        /// </summary>
        public RMCInfo RMCInfo { get; set; }

        /// <summary>
        /// Goes through the RMServer getter, so a disconnected accessor throws from the getter and
        /// that exception is also handled by this catch.
        /// </summary>
        public IList<string> GetSystemKeyPermissions()
        {
            try
            {
                return RMServer.GetSystemKeyPermissions();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetSystemKeyPermissions", ex);
                // The helper is expected to throw a converted exception; if it returns instead,
                // the generic CommonError below is raised with the original exception kept as
                // inner.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                //if not set default comms prompt "Operation failed"
                throw new LegacyCommonException(CommonErrorCode.CommonError, genericErrorMessage, ex);
            }
        }
        
        /// <summary>
        /// Returns the outcome only in foreground mode. In background mode the attempt runs on a
        /// pool thread and the result shows up later through IsConnected and the RuntimeInfo flags.
        /// </summary>
        public bool Connect(bool backgroundconnection = false)
        {
            // Runs once per settings store: ServerPort is read before Upgrade and written back
            // after it, so the upgrade cannot change the configured port, and SettingUpgraded is
            // saved as true so later calls skip this block.
            if (!UserConfig.Settings.SettingUpgraded)
            {
                int serverPort = UserConfig.Settings.ServerPort;
                UserConfig.Settings.Upgrade();
                UserConfig.Settings.SettingUpgraded = true;
                UserConfig.Settings.ServerPort = serverPort;
                UserConfig.Settings.Save();

                Utility.LogInfoToFilenEvent(string.Format("*** inside Connect, StackTrace: '{0}'", System.Environment.StackTrace), LoggingLevel.Info);
            }

            // Only foreground connections choose the authentication method again; the value stored
            // in RuntimeInfo.AuthenticationMethodType is later used by the full Connect overload
            // to map login failures to a reason.
            if (!backgroundconnection)
            {
                // Priority order: a hosted deployment always uses JwtToken, then a local host or
                // Active Directory environment uses Windows, and everything else falls back to
                // UserName.
                if (RuntimeInfo.IsHostedDeployment)
                {
                    RuntimeInfo.AuthenticationMethodType = AuthMethod.JwtToken.ToString();
                }
                else if (Utility.CheckIfLocalHost(UserConfig.Settings.ServerAddress) || Utility.CheckIfActiveDirectory())
                {
                    RuntimeInfo.AuthenticationMethodType = AuthMethod.Windows.ToString();
                }
                else
                {
                    RuntimeInfo.AuthenticationMethodType = AuthMethod.UserName.ToString();
                }
                Utility.LogInfoToFilenEvent(string.Format("***RMServerAccesor, First connection - authMethod: {0}  address:{1}  port:{2} UserName:{3} JwtToken:{4}", RuntimeInfo.AuthenticationMethodType, UserConfig.Settings.ServerAddress, UserConfig.Settings.ServerPort, RuntimeInfo.WorkingUserName, string.IsNullOrEmpty(RuntimeInfo.WorkingJwtToken) ? "<none>" : "<hidden>"), LoggingLevel.Info);

                Utility.LogInfoToFilenEvent(string.Format("***RMServerAccesor StackTrace: '{0}'", System.Environment.StackTrace), LoggingLevel.Info);

                return Connect(UserConfig.Settings.ServerAddress, UserConfig.Settings.ServerPort, UserConfig.Settings.ServerAddress, RuntimeInfo.AuthenticationMethodType,
                    SynchronizationContext.Current, RuntimeInfo.WorkingUserName, RuntimeInfo.WorkingSecurePassword, backgroundconnection, RuntimeInfo.WorkingJwtToken);
            }
            else if (!RuntimeInfo.IsConnecting)
            {
                // The context must be captured here on the calling thread; inside Task.Run the
                // code runs on a thread-pool thread, where SynchronizationContext.Current is
                // normally null.
                SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

                Utility.LogInfoToFilenEvent(string.Format("***RMServerAccesor Connect - authMethod: {0}  address:{1}  port:{2} UserName:{3} JwtToken:{4}", RuntimeInfo.WorkingAuthenticationMethodType, UserConfig.Settings.ServerAddress, UserConfig.Settings.ServerPort, RuntimeInfo.WorkingUserName, string.IsNullOrEmpty(RuntimeInfo.WorkingJwtToken) ? "<none>" : "<hidden>"), LoggingLevel.Info);
                Utility.LogInfoToFilenEvent(string.Format("***RMServerAccesor Connect StackTrace: '{0}'", System.Environment.StackTrace), LoggingLevel.Info);
                // The task's result is discarded; background mode reuses
                // WorkingAuthenticationMethodType instead of picking a new method.
                Task.Run(() =>
                {
                    return Connect(UserConfig.Settings.ServerAddress, UserConfig.Settings.ServerPort, UserConfig.Settings.ServerAddress, RuntimeInfo.WorkingAuthenticationMethodType,
                        _synchronizationContext, RuntimeInfo.WorkingUserName, RuntimeInfo.WorkingSecurePassword, backgroundconnection, RuntimeInfo.WorkingJwtToken);
                });
            }

            // Reached by every background call and by any call that arrives while a connection is
            // in progress, so false here does not mean the connection failed.
            return false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])")]
        public bool Connect(string address, int port, string authAddress, string authMethod, SynchronizationContext synchronizationContext, string userName = "", SecureString password = null, bool backgroundconnection = false, string jwtToken = null)
        {
            // Check-then-set flag that lets a second attempt return at once instead of queuing on
            // connectLock; the finally block clears it on every exit from the try, including
            // exceptions thrown from the catch blocks.
            if (RuntimeInfo.IsConnecting)
            {
                return false;
            }
            RuntimeInfo.IsConnecting = true;

            // Serializes the body for this instance so two attempts never build channels or
            // replace rmServer at the same time.
            lock (connectLock)
            {
                {
                    CompatibilityErrorCode = 0;
                    RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.NoFailure;
                    // Background and foreground attempts track separate flags,
                    // RuntimeInfo.IsConnected and IsCurrentSessionConnected; the success path sets
                    // the same flag that was cleared here.
                    if (backgroundconnection)
                        RuntimeInfo.IsConnected = false;
                    else
                        RuntimeInfo.IsCurrentSessionConnected = false;

                    AutoUpdateHelper.DeleteAutoUpdateOutdatedFiles(UserConfig.Settings.OffsetHoursToDelete);

                    try
                    {
                        RMCInfo = new RMCInfo()
                        {
                            AgencyId = RuntimeInfo.AgencyId,
                            ClientType = Pritatro.CommonCPS.Server.CommonDBConstants.ClientType.RMC,
                            ClientVersion = Pritatro.CommonCPS.RadioManagement.CommonBase.Global.RMClientVersion,
                            ClientId = this.clientId
                        };

                        // PAC values outside the three cases leave RMCInfo.Pac at its default.
                        switch (RuntimeInfo.PACIdentifier)
                        {
                            case PACIdentifier.PAC1:
                                RMCInfo.Pac = PacIdentifier.Pac1;
                                break;
                            case PACIdentifier.PAC2:
                                RMCInfo.Pac = PacIdentifier.Pac2;
                                break;
                            case PACIdentifier.PAC3:
                                RMCInfo.Pac = PacIdentifier.Pac3;
                                break;
                            default:
                                break;
                        }
                        // The callback is bound to the caller's synchronization context, and its
                        // server events are forwarded to this accessor's
                        // rmServerCallback_ServerEventArrived handler.
                        RmServerCallback rmServerCallback = new RmServerCallback(synchronizationContext);
                        rmServerCallback.ServerEventArrived += new ServerEventHandler(this.rmServerCallback_ServerEventArrived);

                        InstanceContext instanceContext = new InstanceContext(rmServerCallback);

                        // Resolves "Default" into a concrete method only for this call;
                        // RuntimeInfo.AuthenticationMethodType keeps its earlier value, and that
                        // earlier value is what the failure mapping below reads.
                        if (authMethod == "Default")
                        {
                            authMethod = SamlTokenHelper.GetDefaultAuthenticationMethod(RmServerAccessor.CLIENT_TOKEN);

                            Utility.LogInfoToFilenEvent(String.Format("***Authentication method: {0} ", authMethod), LoggingLevel.Info);
                        }

                        // The client certificate is deployed before the channel factory is
                        // created, so it is already in place when the factory is built.
                        if (authMethod == AuthMethod.ClientCertificate.ToString())
                        {
                            CheckAndDeployClientCertificate();
                        }

                        var logger = LogManager.GetLogger("RMC_Performance_Logger");

                        logger.Performance("Discover Service", "Begin Connect: Discover");
                        string pacIdString = RuntimeInfo.PACIdentifier.ToString();
                        string performanceInfo = string.Format("authMethod: {0}  address:{1}  port:{2}  pac:{3}  UserName:{4} JwtToken: {5}", authMethod, address, port, pacIdString, userName, string.IsNullOrEmpty(jwtToken) ? "<none>" : "<hidden>");
                        logger.Performance("Connect", performanceInfo);

                        Utility.LogInfoToFilenEvent(String.Format("***Connect: {0}", performanceInfo), LoggingLevel.Info);

                        Utility.LogInfoToFilenEvent(String.Format("***StackTrace: '{0}'", System.Environment.StackTrace), LoggingLevel.Info);

                        // A new factory is created on every attempt. The Discover performance
                        // entries bracket this call, and all connection parameters, including the
                        // JWT token and agency id, are passed straight through.
                        this.duplexChannelFactory =
                            SamlTokenHelper.CreateClientChannelEx<IRMServer>(RmServerAccessor.CLIENT_TOKEN,
                                authMethod,
                                instanceContext, address, port, "RMServer", pacIdString, userName, password, externalCA: false,
                                startPort: 5, endPort: 2000, targetIdentity: null, jwtToken: jwtToken, agencyId: RuntimeInfo.AgencyId);
                        logger.Performance("Discover Service", "End Connect: Discover");

                        logger.Performance("IRMServer", "Begin Connect: IRMServer");
                        // The new channel opens its session before the old channel is touched, so
                        // if OpenSession or the version parse throws, the existing rmServer is
                        // left as it was.
                        IRMServer opRMServer = this.duplexChannelFactory.CreateChannel();
                        ServerInfo serverInfo = opRMServer.OpenSession(RMCInfo.ClientId, RMCInfo, true);
                        this.RMServerVersion = new Version(serverInfo.ServerVersion.RMVersion);
                        logger.Performance("IRMServer", "End Connect: IRMServer");

                        //close the old one if it one be
                        if (this.rmServer != null)
                        {
                            // Called while this.rmServer still refers to the old channel, which is
                            // replaced only on the next line.
                            Disconnect();
                        }

                        this.rmServer = opRMServer;
                        ICommunicationObject serverChannel = this.rmServer as ICommunicationObject;
                        // Closed and Faulted share one handler, so a normal close and a broken
                        // channel are both reported the same way.
                        serverChannel.Closed += new EventHandler(this.ServerAccessor_ConnectionClosed);
                        serverChannel.Faulted += new EventHandler(this.ServerAccessor_ConnectionClosed);
                        IsConnected = true;
                        //reset Host ID since it was changed since server was disconnected
                        RuntimeInfo.ServerHostID = string.Empty;

                        if (backgroundconnection)
                            RuntimeInfo.IsConnected = true;
                        else
                            RuntimeInfo.IsCurrentSessionConnected = true;

                        // A migration record from the server is copied into RuntimeInfo; a missing
                        // record clears any migration state left from a previous connection.
                        if (serverInfo.MigrationRecord != null)
                        {
                            RuntimeInfo.DBMigrationInfo = new DBMigrationInfo()
                            {
                                LegacyDBVersion = serverInfo.MigrationRecord.Version,
                                CurrentProgress = serverInfo.MigrationRecord.MigrationStatus
                            };
                        }
                        else
                        {
                            RuntimeInfo.DBMigrationInfo = null;
                        }

                        RuntimeInfo.DBUpgradeVersionInfo = serverInfo.DBUpgradeVersionInfo;

                        // Called only after the channel, the flags and the migration info are all
                        // set, so its work sees a fully connected state.
                        OnServerConnected(jwtToken);

                        return true;
                    }
                    catch (Pritatro.Common.CustomException.CommonException ex)
                    {
                        // Logs up to two levels of inner exceptions, which carry the underlying
                        // transport or security error.
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Debug(ex);

                        if (ex.InnerException != null)
                        {
                            LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex.InnerException, LoggingLevel.Warn);
                            if (ex.InnerException.InnerException != null)
                            {
                                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex.InnerException.InnerException, LoggingLevel.Warn);
                            }
                        }

                        // Background failures set no ConnectionFailureReason and no
                        // CompatibilityErrorCode; the only side effect is the token-expiry
                        // notification.
                        if (backgroundconnection)
                        {
                            if (ex.ErrorCode == (int)ConnectionResult.JwtTokenExpired && !RuntimeInfo.IsJwtTokenRefreshing)
                            {
                                // BeginInvoke raises the event on a pool thread and does not wait
                                // for it, so the lock and the IsConnecting flag are released
                                // without depending on the handlers.
                                this.InvalidJwtTokenDetected?.BeginInvoke(this, null, null, null);
                            }

                            return false;
                        }

                        // Stores the server's raw code for foreground callers; the branches below
                        // turn the same code into a ConnectionFailureReason.
                        CompatibilityErrorCode = ex.ErrorCode;

                        // The same credential error is reported differently by authentication
                        // method. For example, a JwtToken session that gets InvalidUserPassword
                        // matches no branch and throws NotSupportedException out of Connect.
                        if (ex.ErrorCode == (int)ConnectionResult.InvalidUserPassword)
                        {
                            if (RuntimeInfo.AuthenticationMethodType == AuthMethod.UserName.ToString())
                                RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.InvalidUserPassword;
                            else if (RuntimeInfo.AuthenticationMethodType == AuthMethod.Windows.ToString())
                                RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ActiveDirectory;
                            else if (RuntimeInfo.AuthenticationMethodType == AuthMethod.ClientCertificate.ToString())
                                RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ClientCertificate;
                            else
                                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Not supported {0}", RuntimeInfo.AuthenticationMethodType));
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.DownlevelVersion)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.DownlevelVersion;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.AutoUpdate)
                        {
                            //raise exception to block cps from openning.
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ProtocolComparisonFailed;
                            // The upgrade path is queried with the same connection parameters. The
                            // reason is set both before and after this call, so it already reads
                            // ProtocolComparisonFailed even if the query throws.
                            RuntimeInfo.AutoUpdate = SamlTokenHelper.GetUpgradePathInfo(RmServerAccessor.CLIENT_TOKEN, authMethod, address, port,
                                RuntimeInfo.PACIdentifier.ToString(), userName, password, false, "", jwtToken, RuntimeInfo.AgencyId).AutoUpdate;
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ProtocolComparisonFailed;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.MigrationFailed ||
                                 ex.ErrorCode == (int)ConnectionResult.MigrationFailedDbExists)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.DBMigration;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.UnlicensedLicenseMode)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.NonMSPServer;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.WrongLicenseMode)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.WrongLicenseMode;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.JwtTokenExpired)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.JwtTokenExpired;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.CertificateExpired)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.CertificateExpired;
                        }
                        else if (ex.ErrorCode == (int)ConnectionResult.ServiceUnavailable)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ServerUnavailable;
                        }
                        else if (RuntimeInfo.AuthenticationMethodType.Equals(AuthMethod.UserName.ToString()))
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.InvalidUserPassword;
                        }
                        else if (RuntimeInfo.AuthenticationMethodType.Equals(AuthMethod.Windows.ToString()))
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ActiveDirectory;
                        }
                        else if (RuntimeInfo.AuthenticationMethodType == AuthMethod.ClientCertificate.ToString())
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ClientCertificate;
                        }
                        else
                        {
                            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Not supported: {0}", RuntimeInfo.AuthenticationMethodType));
                        }
                        return false;
                    }
                    catch (FaultException<CommonExceptionData> fe)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(fe, LoggingLevel.Error);
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Error(fe);
                        // As with CommonException, a background attempt records no reason here.
                        if (backgroundconnection)
                        {
                            return false;
                        }

                        // Detail is checked for null before its code is read; a missing detail or
                        // an unlisted code is reported as ServerUnavailable.
                        if (fe.Detail != null && fe.Detail.ErrorCode == (int)CommonErrorCode.KekPassphraseExpired)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.KekPassphrase;
                        }
                        else if (fe.Detail != null && fe.Detail.ErrorCode == (int)CommonErrorCode.UserPasswordExpired)
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.UserPasswordExpired;
                        }
                        else
                        {
                            RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ServerUnavailable;
                        }
                        return false;
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Warn);
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Debug(ex);
                        if (backgroundconnection)
                        {
                            return false;
                        }
                        RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ServerUnavailable;
                        return false;
                    }
                    finally
                    {
                        // Cleared inside the lock, so a waiting caller that gets the lock next
                        // sees IsConnecting already false.
                        RuntimeInfo.IsConnecting = false;
                    }
                }
            }
        }
        #endregion

      
    }
}
