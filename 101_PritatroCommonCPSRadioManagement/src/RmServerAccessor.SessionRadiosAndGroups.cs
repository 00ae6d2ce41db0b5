using System.Diagnostics;
using System.ServiceModel;
using System;
using System.Collections.Generic;
using System.Security;
using System.ComponentModel.Composition;
using System.Security.Authentication;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.ResourceRepository;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Pritatro.Security.SamlTokenComponent;
using System.Globalization;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using ASK.Interface;
using RMCBLL;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using Pritatro.Common.LegacyCustomException;
using LogManager = Pritatro.Common.LogUtility.LogManager;
using LoggingLevel = Pritatro.Common.LogUtility.LoggingLevel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        #region Public Members

        public void UpdateSession()
        {
            // A fresh client id is used for every session, so the reopened session is never tied
            // to the one closed below.
            this.RMCInfo.ClientId = Guid.NewGuid().ToString();
            // Any PAC value without a case here leaves RMCInfo.Pac as it was before this call.
            switch (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.PACIdentifier)
            {
                case PACIdentifier.CPS:
                    RMCInfo.Pac = PacIdentifier.Cps;
                    break;
                case PACIdentifier.WPM:
                    RMCInfo.Pac = PacIdentifier.Wpm;
                    break;
                case PACIdentifier.MUR:
                    RMCInfo.Pac = PacIdentifier.MUR;
                    break;
                default:
                    break;
            }

            try
            {
                // The current session is closed before a new one is opened under the new client
                // id. If CloseSession throws, OpenSession is skipped and the failure is handled by
                // the catch blocks below.
                rmServer.CloseSession();
                rmServer.OpenSession(RMCInfo.ClientId, RMCInfo, true);
            }
            catch (Pritatro.Common.CustomException.CommonException ltsexception)
            {
                if (ltsexception.InnerException != null)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ltsexception.InnerException, LoggingLevel.Error);

                    if (ltsexception.InnerException.InnerException != null)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ltsexception.InnerException.InnerException, LoggingLevel.Error);
                    }
                }

                // The raw error code is kept for callers even when it is then mapped to a failure
                // reason below.
                CompatibilityErrorCode = ltsexception.ErrorCode;
                // Codes 2005, 2006 and 2007 are mapped to a failure reason by the current
                // authentication method. Any other method throws NotSupportedException from inside
                // this catch, which the later catch clauses of this try do not handle, so it
                // leaves UpdateSession.
                if (ltsexception.ErrorCode == 2007
                    || ltsexception.ErrorCode == 2005
                    || ltsexception.ErrorCode == 2006)
                {
                    if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.AuthenticationMethodType == AuthMethod.NtmltsUserPassword.ToString())
                        Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.NTMLTSPasswordMismatchClient;
                    else if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.AuthenticationMethodType == AuthMethod.NtmltsUserPasswordOneRandom.ToString())
                        Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.NTMLTSOneRandomPasswordMismatchClient;
                    else if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.AuthenticationMethodType == AuthMethod.ServerAuthorization.ToString())
                        Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ServerAuthorization;
                    else
                        throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Not supported: {0}", RuntimeInfo.AuthenticationMethodType));
                }
                else if (ltsexception.ErrorCode == 2011)
                {
                    // Code 2011 is reported as an unsupported client version regardless of the
                    // authentication method.
                    Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.UnsupportedWPMVersionClient;
                }
                else
                {
                    // Every remaining code is treated the same as the authentication-mismatch
                    // codes above.
                    if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.AuthenticationMethodType.Equals(AuthMethod.NtmltsUserPassword.ToString()))
                        Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.NTMLTSPasswordMismatchClient;
                    else if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.AuthenticationMethodType.Equals(AuthMethod.NtmltsUserPasswordOneRandom.ToString()))
                        Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.NTMLTSOneRandomPasswordMismatchClient;
                    else if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.AuthenticationMethodType == AuthMethod.ServerAuthorization.ToString())
                        Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ServerAuthorization;
                    else
                        throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Not supported: {0}", RuntimeInfo.AuthenticationMethodType));
                }
            }
            catch (FaultException fe)
            {
                // Faults and all other failures are reported as a connection exception rather than
                // rethrown, so callers must read ConnectionFailureReason to learn the outcome.
                LogManager.GetLogger(
                            LoggerName.RMCLoggerName).WriteEventEntry(fe, LoggingLevel.Error);
                Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ConnectionException;
            }
            catch (Exception e)
            {
                LogManager.GetLogger(
                            LoggerName.RMCLoggerName).WriteEventEntry(e, LoggingLevel.Error);
                Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ConnectionFailureReason = ConnectionFailureReasonID.ConnectionException;
            }
            finally
            {
                // Runs on every path, including the NotSupportedException thrown above, so
                // IsConnecting never stays set after an attempt.
                RuntimeInfo.IsConnecting = false;
            }
        }
        /// <summary>
        /// Updates language pack on radios.
        /// </summary>
        /// <param name="radioUuids">uuids of the radios to update</param>
        /// <returns>result per radio summary</returns>
        public Dictionary<RadioSummaryDTO, int> UpdateLanguagePackOnRadios(List<Guid> radioUuids)
        {
            return rmServer.UpdateLanguagePackOnRadios(radioUuids);
        }

        #region change password

        /// <summary>
        /// A separate channel is built through the discovery service for this one call, and its
        /// result is stored in the channel field. Any failure is replaced by a
        /// LegacyCommonException carrying only an error code, and the original exception is
        /// dropped.
        /// </summary>
        public int ChangePassword(string oldPassword, string newPassword, string currentUserType, string authType,
            string discoveryHost, int discoveryPort, string svcType, string pac = "", string userName = null,
            SecureString pswd = null, bool activating = false)
        {
            IRMServiceManagement serMngr = null;
            int result = -1;

            try
            {
                #region create ChangePassword request

                // svcType is not passed on; the service name is fixed to "RMDiscoveryServer".
                channel = SamlTokenHelper.CreateClientChannelEx2<IRMServiceManagement>(currentUserType, authType, discoveryHost,
            discoveryPort, "RMDiscoveryServer", pac, userName, pswd, activating);
                serMngr = channel.CreateChannel();

                #endregion
            }
            catch
            {
                throw new LegacyCommonException(CommonErrorCode.CreateDiscoveryManagementObjectFailed);
            }

            try
            {
                result = serMngr.ChangePassword(oldPassword, newPassword);
            }
            catch
            {
                throw new LegacyCommonException(CommonErrorCode.ChangePasswordFailed);
            }

            return result;
        }
        #endregion

        #region system key management

        /// <summary>
        /// The discovery management object is created on first use and kept for later calls. It is
        /// built with the credentials of whichever caller comes first, and the credentials of later
        /// calls are ignored while it is kept.
        /// </summary>
        public List<SystemKeyOperationResult> UploadSystemKeys(List<SystemKeyPermissionData> syskeyPermissions, string currentUserType, string authType,
            string discoveryHost, int discoveryPort, string svcType, string pac, string userName = null,
            SecureString pswd = null, string jwtToken = null)
        {
            try
            {
                if (rmServiceManagement == null)
                {
                    try
                    {
                        this.rmServiceManagement = this.GetDiscoveryObject(currentUserType, authType, discoveryHost, discoveryPort, pac, userName, pswd, false, jwtToken);
                        // Closed and Faulted both go to the same handler, so a faulted channel is
                        // handled like a closed one.
                        var communicationObject = rmServiceManagement as ICommunicationObject;
                        communicationObject.Closed += ServiceManagement_ConnectionClosed;
                        communicationObject.Faulted += ServiceManagement_ConnectionClosed;
                    }
                    catch
                    {
                        throw new LegacyCommonException(CommonErrorCode.CreateDiscoveryManagementObjectFailed);
                    }
                }
                // If a cached object is already present, the upload reuses it without checking its
                // channel state; a failure falls through to the outer catch.
                return rmServiceManagement.UpLoadSystemKeys(syskeyPermissions);
            }
            catch (Exception e)
            {
                // This log, convert and throw sequence is the shared failure pattern of this
                // class. ConvertExceptiontAndThrow may rethrow a more specific exception. The
                // generic exception below is thrown only when it returns.
                Logger.Log("Method:UploadSystemKeys", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }
        #endregion
        #endregion

        #region Private Members

        /// <summary>
        /// Hanndler for when ever server arrives event
        /// </summary>
        /// <param name="e">client Event Info</param>
        private void rmServerCallback_ServerEventArrived(ClientEventInfo e)
        {
            ServerEventArrived?.Invoke(e);
        }

        /// <summary>
        /// Get DB space status
        /// </summary>
        /// <returns>returns one of three levels representing the db space status</returns>
        public DatabaseSpaceLevel GetDatabaseSpaceStatus()
        {
            // Normal is returned only when the call succeeds; on failure the method throws and
            // never returns this default.
            DatabaseSpaceLevel ret = DatabaseSpaceLevel.Normal;
            try
            {
                ret = rmServer.GetDatabaseSpaceLevel();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetDatabaseSpaceStatus", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
            return ret;
        }

        /// <summary>
        /// Check compatibility
        /// </summary>
        public void CheckCompatibility()
        {
            try
            {
                // The client id here is the machine name and not the per-session GUID set in
                // UpdateSession.
                ClientInfo clientInfo = new ClientInfo
                {
                    ClientType = ClientType.RMCMonitor,
                    ClientVersion = CommonBase.Global.RMClientVersion,
                    ClientId = Environment.MachineName,
                };

                // Only CPS and WPM are mapped here, while UpdateSession also maps MUR.
                switch (RuntimeInfo.PACIdentifier)
                {
                    case PACIdentifier.CPS:
                        clientInfo.Pac = PacIdentifier.Cps;
                        break;
                    case PACIdentifier.WPM:
                        clientInfo.Pac = PacIdentifier.Wpm;
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckCompatibility", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Get Server Version
        /// </summary>
        /// <returns>version</returns>
        public Version GetServerVersion()
        {
            try
            {
                // Returns the cached RMServerVersion and makes no server call.
                return RMServerVersion;
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetServerVersion", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        public EventHandler ServerConnectedEventHandler { get; set; }

        /// <summary>
        /// Subscribers are notified first. The timers are started only for hosted deployments, so
        /// other deployments get no keep-alive or token renewal from this class.
        /// </summary>
        private void OnServerConnected(string jwtToken)
        {
            ServerConnectedEventHandler?.Invoke(this, EventArgs.Empty);

            // Only do these actions if it's a hosted deployment
            if (RuntimeInfo.IsHostedDeployment)
            {
                SetTimers(jwtToken);
            }
        }

        /// <summary>
        /// Starts the keep-alive, session-refresh and token-refresh timers. Disconnect stops all
        /// three again, so each new connection re-arms them here.
        /// </summary>
        private void SetTimers(string jwt)
        {
            // Keep-alive pings start ten minutes after connecting and repeat every ten minutes.
            _keepAliveTimer.Change(TimeSpan.FromMinutes(10), TimeSpan.FromMinutes(10));
            // Fires at once and then every minute; RefreshSession reopens the session only while
            // IsConnected is false, so this is a cheap poll rather than a reconnect every minute.
            _refreshSessionTimer.Change(TimeSpan.Zero, TimeSpan.FromMinutes(1));


            // With a null or empty token the JWT refresh timer is left unchanged, while the
            // keep-alive and session timers above still start.
            if (!string.IsNullOrEmpty(jwt))
            {
                var handler = new JwtSecurityTokenHandler();
                // ReadJwtToken only parses the token and does not check its signature; ValidTo is
                // taken from the token's exp claim in UTC, so it is compared with DateTime.UtcNow.
                var token = handler.ReadJwtToken(jwt);
                var expire = token.ValidTo - DateTime.UtcNow;
                var checkInterval = TimeSpan.FromMinutes(10);
                var tokeRefreshExpired = TimeSpan.FromMinutes(1);
                // 50 min call the function
                var refreshToken = TimeSpan.FromMinutes(50);
                // With under ten minutes of validity left, including a token that has already
                // expired and gives a negative span, the refresh is requested at once instead of
                // at a computed, possibly negative, due time.
                if (expire < checkInterval)
                {
                    _refreshJWTTimer.Change(TimeSpan.Zero, refreshToken);
                    return;
                }

                // Fires one minute after the point where ten minutes of validity remain. Example:
                // a token valid for 60 more minutes gives 60 - 10 + 1 = 51 minutes, after which
                // the timer repeats every 50 minutes.
                var dueTime = expire - checkInterval + tokeRefreshExpired;
                _refreshJWTTimer.Change(dueTime, refreshToken);
            }
        }

        /// <summary>
        /// Timer callback that pings the server to keep the connection open. A failed ping is
        /// logged only and does not change IsConnected.
        /// </summary>
        private void KeepAlive(object o)
        {
            try
            {
                RMServer.Ping();
            }
            catch (Exception e)
            {
                CommonBase.Utility.Utility.LogInfoToFilenEvent(string.Format("***KeepAlive StackTrace: '{0}'", Environment.StackTrace), LoggingLevel.Debug);
                Logger.Log($"Unable to ping the server.", e);
            }
        }

        /// <summary>
        /// Timer callback. It does not renew the token itself and only asks subscribers of
        /// InvalidJwtTokenDetected to do so.
        /// </summary>
        private void RefreshToken(object o)
        {
            // BeginInvoke raises the event on a thread-pool thread, so this timer callback does
            // not wait for the handlers. Handler exceptions are not seen here because EndInvoke is
            // never called.
            InvalidJwtTokenDetected?.BeginInvoke(this, null, null, null);
        }

        /// <summary>
        /// Timer callback, also called on the timer's thread. Exceptions are logged and swallowed
        /// because an exception escaping a timer callback would end the process.
        /// </summary>
        private void RefreshSession(object o)
        {
            try
            {
                if (!IsConnected)
                {
                    Logger.Log($"RM Server was disconnected, refreshing session.", null);
                    UpdateSession();
                }
            }
            catch (Exception e)
            {
                Logger.Log("Unable to refresh session.", e);
            }
        }

        /// <summary>
        /// Disconnect the Rm server
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Both flags are cleared before any call that can throw, so the client reads as
                // disconnected even if closing fails.
                IsConnected = false;
                RuntimeInfo.IsConnected = false;

                // A dueTime and period of -1 (Timeout.Infinite) stop the timers without disposing
                // them, so SetTimers can start them again later.
                _keepAliveTimer.Change(-1, -1);
                _refreshJWTTimer.Change(-1, -1);
                _refreshSessionTimer.Change(-1, -1);

                if (rmServer != null)
                {
                    // If CloseSession throws, the channel is not aborted and rmServer keeps its
                    // reference. The exception is only logged.
                    rmServer.CloseSession();
                    (rmServer as ICommunicationObject).Abort();

                    rmServer = null;
                }
            }
            catch (Exception e)
            {
                Logger.Log("Method:Disconnect", e);
            }
        }

        /// <summary>
        /// Use this method to get a collection of Radios summaries (RadioSummaryDTO)
        /// </summary>
        /// <param name="startIndex">start index of the Paging calculation.</param>
        /// <param name="length">end index or the amount of records to retrieve</param>
        /// <returns>
        /// A collection of Radios summaries (RadioSummaryDTO)
        /// </returns>
        public IList<RadioSummaryDTO> GetRadioSummaries(global::System.Int32 startIndex, global::System.Int32 length, global::System.Guid? groupId, WorkMode workMode)
        {
            try
            {
                // The server returns the list zipped and serialized; it is unpacked here into a
                // list of RadioSummaryDTO.
                return ConfigurationDataModelUtils.DeserializeAndUnzip<List<RadioSummaryDTO>>(rmServer.ListRadioSummary(startIndex, length, groupId, workMode, false));
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioSummaries", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Use this method to get the RadioSummaries of associated Radios for the provided RadioSummary Ids
        /// </summary>
        /// <param name="radioSummaryIds">list of RadioSummary Ids wanted</param>
        /// <returns>
        /// A collection of RadioSummaries (RadioSummaryDTO)
        /// </returns>
        public IList<RadioSummaryDTO> ListRadioSummaryByIds(List<Guid> radioSummaryIds)
        {
            try
            {
                return ConfigurationDataModelUtils.DeserializeAndUnzip<List<RadioSummaryDTO>>(RMServer.ListRadioSummaryByIds(radioSummaryIds));
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListRadioSummaryByIds", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Use this method to get a Radio Summary of the associated Radio of provided radio ID.
        /// </summary>
        /// <param name="radioId">The id of the radio to retrive.</param>
        /// <returns>
        /// A Radio Summary of the requested Radio
        /// </returns>
        public RadioSummaryDTO GetRadioSummary(Guid radioId)
        {
            try
            {
                return RMServer.GetRadioSummary(radioId);

            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioSummary", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Use this method to get a radio by RadioId
        /// </summary>
        /// <param name="radioID">Device's UUID to get</param>
        /// <param name="deepLoad">true: load full radio</param>
        /// <returns>
        /// The requested Radio, or null if not found
        /// </returns>
        public Radio GetRadioByDeviceUuid(Guid radioID, bool deepLoad = true)
        {
            try
            {
                // A one-element id list is sent, and FirstOrDefault returns null when no radio
                // matches.
                return RMServer.GetRadioList(new List<Guid> { radioID }, deepLoad).FirstOrDefault();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioByDeviceUuid", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Use this method to get a radio by Device's ID.
        /// </summary>
        /// <param name="deviceID">Device's Id to get</param>
        /// <param name="isDeep">true: load full radio</param>
        /// <returns>
        /// The requested Radio
        /// </returns>
        public Radio GetRadioByDeviceID(string deviceID, bool isDeep = false)
        {
            try
            {
                return RMServer.GetRadioByDeviceId(deviceID, isDeep);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioBySerialNumber", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Use this method to get the total number of Radios.
        /// </summary>
        /// <returns>
        /// Total number of Radios
        /// </returns>
        public int GetRadioCount(Guid? groupUuid, WorkMode workMode, bool includeSubGroups)
        {
            try
            {
                return RMServer.GetRadioCount(groupUuid, workMode, includeSubGroups);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioCount", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Use this method to get a collection of Radios summaries (RadioSummaryDTO) for the query
        /// </summary>
        /// <param name="configUuid">Config uuid</param>
        /// <param name="startIndex">start index of the Paging calculation.</param>
        /// <param name="count">the amount of records to retrieve</param>
        /// <returns>
        /// A collection of Radios summaries (RadioSummaryDTO)
        /// </returns>
        public List<RadioSummaryDTO> GetRadioListUsingConfig(Guid configUuid, int startIndex, int count)
        {
            try
            {
                return RMServer.GetRadioListUsingConfig(configUuid, startIndex, count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioListUsingConfig", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Get count of number of radios with a given config Uuid
        /// </summary>
        /// <param name="configUuid">Config uuid</param>
        /// <returns>number of radios</returns>
        public int GetRadiosCountUsingConfig(Guid configUuid)
        {
            try
            {
                return RMServer.GetRadiosCountUsingConfig(configUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadiosCountUsingConfig", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }


        /// <summary>
        /// Use this method to get a collection of Radios summaries (RadioSummaryDTO) that have been updated with working codeplug for the query
        /// </summary>
        /// <param name="configUuid">Config uuid</param>
        /// <param name="startIndex">start index of the Paging calculation.</param>
        /// <param name="count">the amount of records to retrieve</param>
        /// <returns>
        /// A collection of Radios summaries (RadioSummaryDTO)
        /// </returns>
        public List<RadioSummaryDTO> GetRadioListUsingConfigWithWorkingCodeplug(Guid configUuid, int startIndex, int count)
        {
            try
            {
                return RMServer.GetRadioListUsingConfigByWrkCp(configUuid, startIndex, count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioListUsingConfig", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Get count of number of radios with a given config Uuid that are updated with working codeplug
        /// </summary>
        /// <param name="configUuid">Config uuid</param>
        /// <returns>number of radios</returns>
        public int GetRadiosCountUsingConfigWithWorkingCodeplug(Guid configUuid)
        {
            try
            {
                return RMServer.GetRadiosCountUsingConfigByWrkCp(configUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadiosCountUsingConfig", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Determine if a firmware upgrade is need provided with a list of radio serial numbers
        /// </summary>
        /// <param name="radioSerialNumbers">serial numbers of the radios to check</param>
        /// <returns>agree or disagree to firmware version change</returns>
        public bool IsFirmwareVersionModified(List<string> radioSerialNumbers)
        {
            try
            {
                return RMServer.IsFirmwareVersionModified(radioSerialNumbers);
            }
            catch (Exception e)
            {
                Logger.Log("Method:IsFirmwareVersionModified", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, Resources.RMC_Generic_Error);
            }
        }

        /// <summary>
        /// Get the a collection of Groups 
        /// which contains the list of all groups.
        /// </summary>
        /// <returns>the list of all groups</returns>
        public IList<Group> GetGroups()
        {
            try
            {
                return RMServer.ListGroups();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetGroups", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }


        /// <summary>
        /// Add a group as a sub group of the group with the provided parentGroupUuid
        /// </summary>
        /// <param name="parentGroupUuid">The id of the parent of the group to add</param>
        /// <returns>the added group</returns>
        public Group AddGroup(Guid? parentGroupUuid = null)
        {
            try
            {
                return RMServer.AddGroup(parentGroupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:AddGroup", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Delete the group with the specified uuid
        /// </summary>
        /// <param name="groupUuid">Group id of the group to delete</param>
        public void DeleteGroup(Guid groupUuid)
        {
            try
            {
                RMServer.DeleteGroup(groupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:DeleteGroup", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Update the properties for the selected Group
        /// </summary>
        /// <param name="group">The Group to update</param>
        /// <returns>Returns the new max timestamp</returns>
        public byte[] UpdateGroup(Group group)
        {
            try
            {
                return RMServer.UpdateGroup(group);
            }
            catch (Exception e)
            {
                Logger.Log("Method:UpdateGroup", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Move the provided device to the provided group
        /// </summary>
        /// <param name="groupUuidTo">id of the group to move the device to</param>
        /// <param name="deviceUuid">id of the device to move</param>
        public RadioSummaryDTO MoveDeviceFromGroup(Guid? groupUuidTo, Guid deviceUuid, ValidateEntitySet entitySet)
        {
            try
            {
                return RMServer.MoveDevice(groupUuidTo, deviceUuid, entitySet);
            }
            catch (Exception e)
            {
                Logger.Log("Method:MoveDeviceFromGroup", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Batch job operation that move the provided device to the provided group
        /// </summary>
        /// <param name="groupUuidTo">id of the group to move the device to</param>
        /// <param name="radioUuid">id of the device to move</param>
        public RadioSummaryDTO MoveDevicesBatchOp(Guid batchJobContainerUuid, Guid? groupUuidTo, Guid radioUuid, ValidateEntitySet entitySet)
        {
            try
            {
                return RMServer.MoveDevicesBatchOp(batchJobContainerUuid, groupUuidTo, radioUuid, entitySet);
            }
            catch (Exception e)
            {
                Logger.Log("Method:MoveDeviceFromGroup", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Get query count from provided group
        /// </summary>
        /// <param name="querygGroupUuid">id of the group to get queries from</param>
        public int GetQueryCount(Guid? querygGroupUuid)
        {
            try
            {
                return RMServer.GetQueryCount(querygGroupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetQueryCount", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Get query summaries from provided group
        /// </summary>
        /// <param name="queryGroupId">id of the group to get queries from</param>
        public IList<QuerySummary> GetQuerySummaries(int startIndex, int length, Guid? queryGroupId)
        {
            try
            {
                return RMServer.GetQuerySummaries(startIndex, length, queryGroupId);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetQuerySummaries", e);

                CommonExceptionHelper.ConvertExceptiontAndThrow(e);

                throw new LegacyCommonException(CommonErrorCode.RMCGenericError, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Unlike the methods above, any failure here reaches the caller unlogged and unconverted.
        /// </summary>
        public bool DeleteQueryBatchOp(Guid batchJobContainerId, Guid queryUuid, string jobName, ValidateEntitySet set)
        {
            var deleteQueryBatchJobParameter = new Pritatro.CommonCPS.Server.EntityModel.GenericModel.BatchOperationJobParameter.DeleteQueryBatchJobParameter(batchJobContainerId)
            {
                queryId = queryUuid,
                EntitySet = set,
                JobDescription = jobName
            };
            return RMServer.DeleteDataMiningQueryBatchOp(deleteQueryBatchJobParameter);
        }
        #endregion
    }
}
