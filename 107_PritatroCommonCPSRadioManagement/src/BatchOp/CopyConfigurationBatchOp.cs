/*
 * Copies each selected configuration on the server under a new name, optionally as a deep copy
 * with a set-name suffix, and adds each returned copy to the view cache. The constructor fixes the
 * name and the copy mode, and OnDoWork processes the list in order while reporting a running
 * count. Cancellation stops before the next configuration, and exceptions are not caught, so a
 * failing copy ends the job.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class CopyConfigurationBatchOp : AbstractBatchOp<Configuration>
    {
        #region Construction

        /// <summary>
        /// configName is trimmed here, so a null name throws at construction.
        /// </summary>
        public CopyConfigurationBatchOp(IList<Configuration> configList, string configName, bool isDeep = false, string setSuffix = null) : base(null)
        {
            this.SelectedItems = configList;
            _newConfigName = configName.Trim();
            _isDeepCopy = isDeep;
            _newSetSuffix = setSuffix;

            // An empty list leaves _isCopyMultiple at its default of false.
            if (configList.Count == 1)
            {
                _isCopyMultiple = false;
            }
            else if (configList.Count > 1)
            {
                _isCopyMultiple = true;
            }
        }

        #endregion Construction

        #region Other
        private readonly string _newConfigName;

        private readonly bool _isDeepCopy;

        private readonly string _newSetSuffix;

        private readonly bool _isCopyMultiple;

        #endregion Other

        #region Override members

        public override JobType Type
        {
            get
            {
                return JobType.CopyConfiguration;
            }
        }

        public override string JobName
        {
            get { return Resources.RMC_Title_CopyConfiguration; }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            int opCount = 0;
            foreach (Configuration config in this.SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }

                var configEntity = config.ToEntity();
                string newName = _newConfigName;

                // Sync flow would download mutiple configurations to target radio and use different names for those downloaded
                // When 'Deep copy' configuration, creating a new set would fail if the original config has muliple sets
                // The reason: The new config name is the same and used for the new set, which fails due to primary key constraints
                // Build a new set name from new config name + a sequence number
                if (_isCopyMultiple)
                {
                    // When several configurations are copied, each copy gets a numbered name:
                    // "Fleet" with sequence number 3 gives "Fleet(3)". That name is passed with
                    // the source name and 120 to GetProperCopiedName, which produces the final
                    // name.
                    string name = string.Format(CultureInfo.CurrentCulture, "{0}({1})", _newConfigName, ConfigEditorUtility.GetConfigurationSequenceNumber());
                    newName = ConfigEditorUtility.GetProperCopiedName(configEntity.Name, name, 120);
                }

                // The source configuration's shareable set names are passed to the copy as the set
                // names already in use.
                HashSet<string> ExistedUniqueSetNames = new HashSet<string>(ConfigEditorService.GetShareableSets(config));
                ConfigurationViewSummary copiedConfigSummaryEntity =
                    ServiceContainer.Instance.ConfigurationService.CopyConfiguration(JobContainerGuid, configEntity, newName, _isDeepCopy, _newSetSuffix, ExistedUniqueSetNames);

                // notify view change
                if (copiedConfigSummaryEntity != null)
                {
                    // Only a non-null copy result is added to the view, but progress advances
                    // either way.
                    ViewCacheNotifier.NotifyViewCacheAddItems<Configuration>(new List<Configuration>() { ModelConverter.ToUiModel(copiedConfigSummaryEntity) });
                }

                opCount++;
                ReportProgress(opCount);
            }
        }
        #endregion Override members
    }
}
