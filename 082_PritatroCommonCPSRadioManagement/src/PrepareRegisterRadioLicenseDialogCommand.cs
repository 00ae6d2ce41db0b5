/*
 * Builds the state for the radio license registration dialog and opens it, first fetching the
 * agency's entitlement IDs when running against a remote radio central server. ExecuteCmd creates
 * a fresh RegisterRadioLicenseContext and fills it from an optional single-radio selection, the
 * EID list, the group tree and the last-used group. It then hands the context to
 * Interaction.ShowRegisterRadioLicenseDialog. The EID fetch runs at most twice. An unauthorized
 * HTTP failure on the first try raises the token-expired event and retries; other failures end
 * with an error dialog, or with an empty list for a no-entitlement reply.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Events;
    using Pritatro.CommonCPS.ResourceRepository;
    using Microsoft.Practices.Prism.Events;
    using CommonServiceLocator;
    using System.Net.Http;
    using Pritatro.Security.SamlCommonUtility.Models;

    class PrepareRegisterRadioLicenseDialogCommand : CommandBase
    {
        /// <summary>
        /// Kept in a static field, so the aggregator is resolved once and shared by every instance
        /// of this command; see the EventAggregator property.
        /// </summary>
        private static IEventAggregator _eventAggregator;
        /// <summary>
        /// Returns false only when RadioCentralRoleMonitor reports radio central mode with a role
        /// not allowed for "Licenses"; otherwise the command is enabled.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Licenses"))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = new RegisterRadioLicenseContext();

            if (paras != null && paras.Any())
            {
                // A hard cast: a non-null first argument of another type throws
                // InvalidCastException. Null is accepted and leaves IsSingleRadioOperation false.
                var soContext = (SROSelectRadioContext)paras[0];
                context.SROAvailableRadioContext = soContext;
                // The selected side always starts empty and in single-select mode, whatever the
                // available context holds.
                context.SROSeletedRadioContext = new SROSelectRadioContext(string.Empty, SROOperationMode.SingleRadioSelect);

                if (soContext != null && soContext.Devices != null)
                {
                    // Single-radio mode is entered only when the caller supplied a context whose
                    // Devices collection is not null.
                    context.IsSingleRadioOperation = true;
                }
            }

            context.AvailableDevices = new ObservableCollection<RadioBase>();
            context.EIDDetails = new ObservableCollection<EIDDetail>();
            context.EIDHistory = new List<string>();
            context.EIDString = string.Empty;
            
            // The list is empty unless running radio central against a non-local server, in which
            // case SelectedItem falls back to an empty string below.
            context.EidList = InitializeEIDs();
            
            if (context.EidList != null && context.EidList.Any())
            {
                context.SelectedItem = context.EidList[0];
            }
            else
            {
                context.SelectedItem = string.Empty;
            }
            context.SelectChangeSource = null;
            context.SelectedDevices = new ObservableCollection<RadioBase>();
            context.Groups = ServiceContainer.Instance.GroupService.GetGroupsTree();

            // Restores the group last used, as stored in user settings.
            context.SelectedGroup = ServiceContainer.Instance.GroupService.FindGroup(
                UserConfig.Settings.LastGroup);

            // The dialog receives the fully built context; the command itself returns null.
            Interaction.ShowRegisterRadioLicenseDialog(context);

            return null;
        }
        public List<string> InitializeEIDs()
        {
            List<string> EidList = new List<string>();

            if (RuntimeInfo.RadioCentral)
            {
                // RuntimeInfo.ServerAddress is overwritten from user settings before the localhost
                // test and stays changed after this call.
                RuntimeInfo.ServerAddress = UserConfig.Settings.ServerAddress;

                // A local server skips the remote fetch and yields an empty list.
                if (!Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.CheckIfLocalHost(RuntimeInfo.ServerAddress))
                {
                    EidList = TryInitializeEIDsRemoteHost();
                }

            }
            return EidList;
        }
        private List<string> TryInitializeEIDsRemoteHost()
        {
            List<string> EidList = new List<string>();
            // Only the exception handler changes retryCount, raising it from 0 to 1 after an
            // unauthorized reply. The loop condition then allows exactly one more attempt.
            int retryCount = 0;
            while (retryCount >= 0 && retryCount <= 1)
            {
                try
                {
                    // True means the server returned no entitlements, and false means IDs were
                    // appended. Both end the loop with the same list.
                    if (InitializeEIDsRemoteHost(EidList))
                    {
                        return EidList;
                    }
                }
                catch (Exception ex)
                {
                    // Trace: a first 401 HttpRequestException returns (false, false) and sets
                    // retryCount to 1, so the loop continues, and a second 401 returns (true,
                    // false) and breaks. A no-entitlement message returns (false, true), and the
                    // empty list is returned at once.
                    var result = InitializeEIDsRemoteHostException(ref retryCount, ex);
                    bool retry = result.retry;
                    if (result.empty)
                    {
                        return EidList;
                    }
                    if (retry)
                    {
                        // A true retry flag ends the attempts; by this point an error dialog has
                        // already been published.
                        break;
                    }

                    continue;
                }
                break;
            }
            return EidList;
        }

        private static bool InitializeEIDsRemoteHost(List<string> eidList)
        {
            // Pairs passed to the client factory alongside the JWT: the current user's email as
            // ServiceAccountUser and RMClient as SourceApp.
            List<KeyValuePair<string, string>> serviceActSender = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ServiceAccountUser", RuntimeInfo.UserEmail),
                new KeyValuePair<string, string>("SourceApp", "RMClient")
            };
            // A new client is built on every attempt and reads RuntimeInfo.WorkingJwtToken each
            // time, so the retry uses whatever token is current then.
            var httpClient = DMHttpClientFactory.Create(RuntimeInfo.WorkingJwtToken, serviceActSender);
            var serverAccessorNew = new DmServiceAccessor(httpClient);
            EntitlementCollection entitlementCollection = serverAccessorNew.GetEIDListByAgencyId(RuntimeInfo.AgencyId);
            // True for an empty Docs list, so the caller stops without anything added.
            if (!entitlementCollection.Docs.Any())
            {
                return true;
            }

            foreach (var entitlement in entitlementCollection.Docs)
            {
                eidList.Add(entitlement.Id);
            }

            return false;
        }

        /// <summary>
        /// Classifies a failed fetch by the exception nested two levels down. The ref parameter
        /// lets the unauthorized path advance the caller's retry counter.
        /// </summary>
        private (bool retry, bool empty) InitializeEIDsRemoteHostException(ref int retryCount, Exception ex)
        {
            if (ex != null)
            {
                // HTTP failures go through the unauthorized/retry logic and are logged with the
                // current try number first.
                if (ex.InnerException.InnerException is HttpRequestException && (retryCount == 0 || retryCount == 1))
                {
                    LogLicenseErrorMsg(ex, retryCount);
                    if (InitializeEIDsRemoteHostExceptionInner(ref retryCount, ex))
                        return (true, false);
                }
                else if (ex.InnerException.InnerException.Message.Contains(noEntitlementFoundError))
                {
                    // A message containing noEntitlementFoundError is treated as an empty result,
                    // not an error, so no dialog is shown.
                    LogLicenseErrorMsg(ex, retryCount);
                    return (false,true);
                }
                else if (ex.InnerException != null)
                {
                    LogLicenseErrorMsg(ex, retryCount);
                    // Any other wrapped failure shows the no-EIDs dialog and ends the attempts.
                    EventAggregator.GetEvent<ShowErrorMessageDialogRequestedEvent>().Publish(new ErrorMessageContext(Resources.RMC_LicenseNoEIDsFoundMsg));
                    return (true, false);
                }
            }
            return (false, false);
        }

        private bool InitializeEIDsRemoteHostExceptionInner(ref int retryCount, Exception ex)
        {
            bool shouldBreakLoop =false;
            // Unauthorized is detected by finding "401" anywhere in the inner exception's text,
            // and only the first attempt may retry.
            if (ex.InnerException.InnerException.ToString().Contains(((int)System.Net.HttpStatusCode.Unauthorized).ToString()) && retryCount == 0)
            {

                IServerAccessor serverAccessor = ServerAccessor.GetInstance();
                // The token-expired event is skipped while a refresh is already running, but the
                // counter still advances, so one retry follows either way.
                if (!RuntimeInfo.IsJwtTokenRefreshing)
                {
                    serverAccessor.TokenExpired?.Invoke(this, EventArgs.Empty);
                }
                retryCount += 1;
            }
            else if (retryCount == 1 || !ex.InnerException.InnerException.ToString().Contains(((int)System.Net.HttpStatusCode.Unauthorized).ToString()))
            {
                // Reached on a second failure or on any non-401 HTTP error: the user sees the
                // no-EIDs dialog and the loop is told to stop.
                EventAggregator.GetEvent<ShowErrorMessageDialogRequestedEvent>().Publish(new ErrorMessageContext(Resources.RMC_LicenseNoEIDsFoundMsg));                    
                shouldBreakLoop = true;
            }
            return shouldBreakLoop;
        }

        private void LogLicenseErrorMsg(Exception ex,int retrie)
        {
            // Produces for example "<message>. Try:01" for retrie 0 and "Try:11" for retrie 1,
            // because the 1 is appended as text, not added.
            var inneException = new Exception(ex.InnerException.InnerException.Message + "." + space + "Try:" + retrie.ToString() + (1).ToString());
            Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Logger.Log("Method:initializeEIDs", inneException);
        }

        private static IEventAggregator EventAggregator
        {
            get
            {
                // Resolved lazily from the service locator on first use, so the locator must be
                // configured before any error path runs here.
                if (_eventAggregator == null)
                {
                    _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                }
                return _eventAggregator;
            }
        }
        #region private fields       
        private readonly string genericErrorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.AccountAPIFails.ToString());
        private readonly string space = ' '.ToString();
        /// <summary>
        /// Matched with Contains against the innermost exception message, so the server text must
        /// contain this exact substring to count as an empty result.
        /// </summary>
        private readonly string noEntitlementFoundError = "No Entitlements were found for Agency ID.";
        #endregion
    }

}
