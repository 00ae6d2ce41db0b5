/*
 * Looks up the EID details for the EID held in a license context on a BackgroundWorker, then hands
 * the CPS-filtered result back to the context. ExecuteCmd validates the EID string, starts the
 * query and returns null before the query finishes. The worker stores either a detail list or an
 * error in _cmdError. The completion handler passes both to AfterQuearyEid, which chooses an error
 * message and calls UpdateContextWithEid. _cmdError is instance state shared by these steps and is
 * cleared at the start of each execution.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.CustomException;
using System.ComponentModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using system = System;


namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    internal class QueryCpsFeaturesCommand : CpsCommandBase
    {
        /// <summary>
        /// Holds the error from the latest background query; the worker sets it and the completion
        /// handler reads it. Null means the query did not throw.
        /// </summary>
        private CommonException _cmdError;

        public override bool CanExecute(params object[] paras)
        {
            if (!paras.IsAny())
                return false;
            var cpsLicenseContext = paras[0] as ICpsLicenseContextManager;
            // An EID made only of whitespace trims to empty and disables the command.
            var eid = cpsLicenseContext?.GetEid()?.Trim();
            return !string.IsNullOrEmpty(eid);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            _cmdError = null;//clear previous error while executing
            if (paras.Length < 1) return null;
            var cpsLicenseContext = paras[0] as ICpsLicenseContextManager;
            if (cpsLicenseContext != null && cpsLicenseContext.ValidateEidString())
            {
                QueryEidWithWaitingIndicator(cpsLicenseContext);
            }
            return null;
        }

        private void AfterQuearyEid(List<EIDDetail> quearyDetailList, ICpsLicenseContextManager cpsLicenseContext)
        {
            //Add features only if is allowed for CPS
            ObservableCollection<EIDDetail> eids =
                new ObservableCollection<EIDDetail>();
            string errorMessage = string.Empty;
            // Errors are ranked: a query error wins, then a null or empty result. Only a
            // successful result is filtered.
            if (_cmdError != null)
            {
                errorMessage = ExceptionService.Receive(_cmdError, false, false);
            }
            else if (quearyDetailList == null || !quearyDetailList.Any())
            {
                string invalidMessage = string.Format(system.Globalization.CultureInfo.InvariantCulture, "The {0} is invalid.", "quearyDetailList");
                errorMessage = ExceptionService.Receive(new Cps2Exception(PcrCps2ErrorCodes.GET_MULTIPLE_EIDS_FAILED, invalidMessage), false, false);
            }
            else
            {
                // Allowed details are still added when others are excluded. Any exclusion sets the
                // filter message, so the context receives a partial list together with that
                // message.
                for (var i = 0; i < quearyDetailList.Count; i++)
                {
                    if (IsFeatureAllowedForCps(quearyDetailList[i]))
                        eids.Add(quearyDetailList[i]);
                    else
                        errorMessage = ResourceRepository.Resources.CPS2_Register_Filter_CapMax_Msg;
                }
            }
            // This runs in every branch. On error the context receives an empty collection plus
            // the message; on full success it receives an empty message.
            cpsLicenseContext.UpdateContextWithEid(eids, errorMessage);
        }

        private bool IsFeatureAllowedForCps(EIDDetail eidDetail)
        {
            // Only PCREIDDetail items can be excluded; any other detail type passes.
            var pcrEidDetail = eidDetail as PCREIDDetail;
            if (pcrEidDetail == null)
                return true;
            // A new exclusion set is built on each call, and the first entry found in
            // FeatureNameTag rejects the detail.
            foreach (var pcrExcludedFeature in new CpsPcrExcludedFeatures())
            {
                if (pcrEidDetail.FeatureNameTag.Contains(pcrExcludedFeature))
                    return false;
            }
            return true;
        }

        private void QueryEidWithWaitingIndicator(ICpsLicenseContextManager cpsLicenseContext)
        {
            BackgroundWorker bw = new BackgroundWorker();

            List<EIDDetail> quearyDetailList = null;

            bw.DoWork += (sender, e) =>
            {
                try
                {
                    IManageRadioLicenseService manager = this.CpsInternalInstances.ServiceContainer.ManageRadioLicenseService;
                    quearyDetailList = manager.GetEIDDetailList(cpsLicenseContext.GetEid());
                }
                catch (CommonException ce)
                {

                    // A CommonException is kept as it is; any other exception becomes a generic
                    // error below, so AfterQuearyEid reports both.
                    _cmdError = ce;
                }
                catch (Exception ex)
                {
                    _cmdError = new LegacyCommonException(ex.Message);
                }

            };

            // RunWorkerCompleted follows DoWork even when DoWork caught an exception, so
            // AfterQuearyEid always runs and the worker is disposed here.
            bw.RunWorkerCompleted += (sender, e) =>
            {
                AfterQuearyEid(quearyDetailList, cpsLicenseContext);
                bw.Dispose();
            };
            bw.RunWorkerAsync();
        }

    }
}
