/*
 * Validates the EID in the radio license dialog, then queries its details on a worker thread while
 * the dialog shows a waiting indicator and disables its main view. The worker stores any failure
 * in _cmdError instead of throwing. The completion callback restores the view, reports an error or
 * appends the returned EIDDetails, and then runs FilterAvailableDevicesCommand for the feature
 * type passed as the second argument. Only a successful query records the EID in EIDHistory.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows;
    using CommonServiceLocator;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using Pritatro.CommonCPS.Common.CommonUtility;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    class QueryEidCommand : CommandBase
    {
        /// <summary>
        /// Written by the worker task and read by the completion callback. It is reset at the start
        /// of each execution so an earlier failure is not reported again.
        /// </summary>
        CommonException _cmdError;

        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            var context = paras[0] as RegisterRadioLicenseContext;

            if (context == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(context.EIDString) &&
                !string.IsNullOrEmpty(context.EIDString.Trim()))
            {
                return true;
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this._cmdError = null;
            // Needs both the context and a feature type; with fewer arguments nothing happens.
            if (paras.Length < 2)
            {
                return null;
            }

            // Unboxing cast: the second argument must be a boxed int, or this throws.
            var featureType = (int)paras[1];
            var lisenceContext = paras[0] as RegisterRadioLicenseContext;
            if (lisenceContext == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(lisenceContext.EIDString))
            {
                lisenceContext.EIDString = lisenceContext.EIDString.Trim();
            }
            else
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            // An EID already in history is ignored, so a repeated query adds no duplicate details.
            if (lisenceContext.EIDHistory.Contains(lisenceContext.EIDString))
            {
                return null;
            }

            if (!string.IsNullOrEmpty(lisenceContext.ExceptionMessage))
            {
                lisenceContext.ExceptionMessage = string.Empty;
            }

            // Unanchored pattern plus the 36-character limit: the trimmed EID must be exactly the
            // 8-4-4-4-12 hyphenated form.
            var reg = new Regex("[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}");
            if (!reg.IsMatch(lisenceContext.EIDString) || lisenceContext.EIDString.Length > 36)
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }
            this.QuearyEIDWithWaitingIndicator(lisenceContext, featureType);
            return null;
        }

        void AfterQuearyEID(IReadOnlyList<EIDDetail> quearyDetailList, RegisterRadioLicenseContext lisenceContext, int featureType)
        {
            // A stored error takes priority over any result.
            if (this._cmdError != null)
            {
                SetErrorMessage(lisenceContext, this._cmdError);
            }
            else if (quearyDetailList == null || !quearyDetailList.Any())
            {
                // A null or empty reply is reported as an EID invalid for this registration, not
                // as a service failure.
                var te = new LegacyCommonException(
                    Resources.Licenses_Invalid_EID_ForotherRegOrRepeater);
                SetErrorMessage(lisenceContext, te);
            }
            else
            {
                // Only successful lookups enter history, so an EID that failed can be queried
                // again.
                lisenceContext.EIDHistory.Add(lisenceContext.EIDString);

                var originalCount = lisenceContext.EIDDetails.Count;
                foreach (var eidDetail in quearyDetailList)
                {
                    lisenceContext.EIDDetails.Add(eidDetail);
                }

                // Auto-selects only when this is the first EID and it yields one detail with stock
                // left. For example, an empty list plus one detail with AvailableCount 2 selects
                // it, while two details, or a second EID, select nothing.
                if (originalCount == 0 && quearyDetailList.Count == 1 && quearyDetailList[0].AvailableCount > 0)
                {
                    lisenceContext.EIDDetails[0].IsSelected = true;
                    lisenceContext.SelectChangeSource = lisenceContext.EIDDetails[0];
                }
                else
                {
                    lisenceContext.SelectChangeSource = null;
                }

                // Re-filters the available radios against the updated details and the same feature
                // type.
                new FilterAvailableDevicesCommand().Execute(lisenceContext, featureType);
            }
        }
        void QuearyEIDWithWaitingIndicator(RegisterRadioLicenseContext lisenceContext, int featureType)
        {
            // Set by the worker and read in the callback; it stays null when the query threw.
            List<EIDDetail> quearyDetailList = null;
            // Any exception is kept as the command error, and the callback reports it.
            Task.Run(() =>
            {
                try
                {
                    using (PerformanceMeasure.StartNewAutomatic(
                        new OperationInfo(OperationType.QueryEID, "Query EID ").AddOrUpdateParameter("EID", lisenceContext.EIDString), null))
                    {
                        var service =
                                    ServiceContainer.Instance.ManageRadioLicenseService;
                                quearyDetailList = service.GetEIDDetailList(
                                    lisenceContext.EIDString);
                    }
                }
                catch (CommonException ce)
                {
                    // On failure the worker hides Interaction's indicator itself, before the
                    // callback runs.
                    Interaction.HideWaitingIndicator();
                    this._cmdError = ce;
                }
                catch (Exception ex)
                {
                    Interaction.HideWaitingIndicator();
                    this._cmdError = new LegacyCommonException(ex.Message);
                }
            }).GetAwaiter().OnCompleted(() =>
            {
                // TaskAwaiter.OnCompleted resumes on the captured synchronization context, so when
                // started from the UI thread these context updates run there.
                lisenceContext.WaitingIndicatorVisibility = Visibility.Hidden;
                lisenceContext.MainViewEnable = true;
                this.AfterQuearyEID(quearyDetailList, lisenceContext, featureType);
                // IsCompleted is set last, after the results and device filtering are in place.
                lisenceContext.IsCompleted = true;
            });
            // These run on the calling thread right after the task is scheduled; the callback
            // reverses them.
            lisenceContext.WaitingIndicatorVisibility = Visibility.Visible;
            lisenceContext.MainViewEnable = false;
        }

        static void SetErrorMessage(ContextBase lisenceContext, CommonException commonException)
        {
            // Three error codes carry their own message text; every other code is looked up as a
            // resource by ErrorId.
            string errMsg =
                commonException.ErrorCode == (int)CommonErrorCode.ArgumentEmpty
                || commonException.ErrorCode == (int)CommonErrorCode.FEATURE_PORT_MIS_MATCH
                || commonException.ErrorCode == (int)CommonErrorCode.EID_NOT_VALIDATED_AGAINST_RADIO
                ? commonException.Message
                : ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            lisenceContext.ExceptionMessage = errMsg;
            Logger.Error(commonException, commonException.ErrorId, errMsg);
        }
    }
}
