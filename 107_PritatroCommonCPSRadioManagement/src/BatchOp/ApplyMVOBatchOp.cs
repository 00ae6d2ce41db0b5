/*
 * Applies one shared radio/codeplug pair to each selected radio in turn through the radio service,
 * as a batch job that can be cancelled between radios. When the runtime identifies as APX, the
 * codeplug's four IP address fields are set to fixed values once, before the loop, so every radio
 * gets the same values. Each returned summary is converted to a UI model and pushed to the view
 * cache, and progress is reported after every radio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using TorlalioResources = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ApplyMVOBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// The same pair goes to the service for every radio, so a change made to its codeplug
        /// applies to all of them.
        /// </summary>
        private readonly KeyValuePair<Radio, Codeplug> defaultRadioCpPairFromBLL;

        public ApplyMVOBatchOp(KeyValuePair<Radio, Codeplug> radioCpPairFromBll, List<RadioBase> applyingRadios)
            : base(null)
        {
            SelectedItems = applyingRadios;
            defaultRadioCpPairFromBLL = radioCpPairFromBll;
        }

        public override JobType Type => JobType.ApplyMVO;

        public override string JobName => TorlalioResources.ApplyMVO;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var index = 0;
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Apx)
            {
                // The cast throws InvalidCastException if the pair's codeplug is not an
                // APXCodeplug.
                var apxCodeplug = (APXCodeplug)defaultRadioCpPairFromBLL.Value;
                apxCodeplug.SubscriberIP = "192.168.128.1";
                apxCodeplug.PeerIP = "192.168.128.2";
                apxCodeplug.BluetoothDUNSubscriberIP = "192.168.130.1";
                apxCodeplug.BluetoothDUNPeerIP = "192.168.130.2";
            }
                        
            foreach (var rm in SelectedItems)
            {
                if (CancellationPending)
                {
                    break;
                }

                using (var measurer = Measurer?.StartAutomaticSubMeasurer(new Pritatro.Common.LogUtility.PerformanceMeasurement.OperationInfo("Apply MVO").AddOrUpdateParameter("Serial Number", rm.SerialNumber)))
                {
                    RadioSummaryDTO radioSummaryDTO;
                    using (measurer?.StartAutomaticSubMeasurer("Apply MVO Service"))
                    {
                        radioSummaryDTO = ServiceContainer.Instance.RadioService.ApplyMVO(JobContainerGuid, rm, defaultRadioCpPairFromBLL);
                    }

                    // A null summary skips the cache update, but the radio still counts toward
                    // progress below.
                    if (radioSummaryDTO != null)
                    {
                        var rmBase = ModelConverter.ToUiModel(radioSummaryDTO, true, false);
                        using (measurer?.StartAutomaticSubMeasurer("Notify Cache"))
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { rmBase });
                        }
                    }

                    // index counts radios processed, not radios updated: with three radios where
                    // the second returns null, progress still goes 1, 2, 3.
                    ++index;
                    ReportProgress(index);
                }
            }
        }
    }
}
