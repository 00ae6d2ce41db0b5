/*
 * Upgrades the language pack on a set of radios in one server call, then turns the per-radio
 * results into batch operation jobs and refreshes the successfully updated radios in the view
 * cache. Progress is reported once, at the end, against a single placeholder item.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
#endregion

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class UpgradeLanguageInRadiosBatchOp : AbstractBatchOp<object>
    {
        #region property

        /// <summary>
        /// Property BatchOpType
        /// </summary>
        public override JobType Type
        {
            get { return JobType.UpgradeLanguageInRadio; }
        }

        public List<RadioBase> SelectedRadios { get; set; }

        /// <summary>
        /// Override SubJobName
        /// </summary>
        public override string JobName
        {
            get { return Resources.UpgradeLanguagePackJobName; }
        }

        #endregion

        #region construction method

        /// <summary>
        /// Passes null to the base; the radios to process are kept in SelectedRadios, apart from
        /// SelectedItems.
        /// </summary>
        public UpgradeLanguageInRadiosBatchOp(List<RadioBase> selectedRadios)
            : base(null)
        {
            // Fake a selected item here which is just for progress calculation
            SelectedItems = new List<object>() { new object() };
            SelectedRadios = selectedRadios;
        }

        #endregion

        #region override method

        /// <summary>
        /// Upgrades the language pack on the selected radios.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            List<RadioSummaryDTO> selectedRadioDtos = new List<RadioSummaryDTO>();
            List<Guid> selectedRadioUuids = new List<Guid>();
            // Only the radios' Uuids are sent to the server; each radio is converted with ToEntity
            // to obtain them.
            foreach (RadioBase selecte in SelectedRadios)
            {
                RadioSummaryDTO selectedRadioDto = selecte.ToEntity();
                selectedRadioDtos.Add(selectedRadioDto);
                selectedRadioUuids.Add(selecte.ToEntity().Uuid);
            }

            // The result maps each radio's summary to a code, where 0 means success and any other
            // value is the error code stored on that radio's failure job.
            Dictionary<RadioSummaryDTO, int> operetionSummary = ServerAccessor.GetInstance(true).UpdateLanguagePackOnRadios(selectedRadioUuids);
            GenerateSummary(operetionSummary);
            ReloadRadiosInRadioView(operetionSummary);
            // SelectedItems holds one placeholder, so this reports 1, the full count, once the
            // server call and summaries are done.
            ReportProgress(SelectedItems.Count);
        }

        private void ReloadRadiosInRadioView(Dictionary<RadioSummaryDTO, int> operetionSummary)
        {
            // Only radios with code 0 are converted and pushed as view cache updates; failed
            // radios keep their cached state.
            ViewCacheNotifier.NotifyViewCacheUpdateItems(ModelConverter.ToUiModels(operetionSummary.Where(n => n.Value == 0).Select(n => n.Key).ToList(), true));
        }

        private void GenerateSummary(Dictionary<RadioSummaryDTO, int> operetionSummary)
        {
            int? resultForOneOperdation = null;
            foreach (var operetion in operetionSummary)
            {
                // One job per returned radio: a success gets a null error code from
                // resultForOneOperdation, and any nonzero code is marked FailureNoRetry; for
                // example, a value of 5 gives ErrorCode 5 with FailureNoRetry.
                var job = new BatchOperationJob
                {
                    JobDescription = operetion.Key.SerialNumber,
                    ErrorCode = operetion.Value == 0 ? resultForOneOperdation : operetion.Value,
                    JobStatus = operetion.Value == 0 ? JobStatus.Success : JobStatus.FailureNoRetry,
                    JobContainerUuid = JobContainerGuid
                };
                ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
            }
        }
        #endregion
    }
}
