/*
 * Navigates from one side of a compare result to the matching field in the configuration editor.
 * ExecuteCmd takes the Source item of a CompareResultViewInfo, confirms on the server that its
 * radio or configuration still exists, and hands it to DoNavigate. DoNavigate is shared with the
 * target command. For the equivalent modes it may first offer to save a temporary configuration.
 * It then either navigates inside the configuration already open in the editor or loads the right
 * configuration before navigating.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class NavigateToSourceByCompareResultCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (!CanExecute(paras))
            {
                return false;
            }
            bool isSource = true;
            CompareResultViewInfo compareResultViewInfo = paras[0] as CompareResultViewInfo;
            if (compareResultViewInfo == null)
            {
                return false;
            }

            // isSource is fixed to true, so this command always works on the Source item.
            CompareResultViewInfoItem navigateItem = isSource ? compareResultViewInfo.Source : compareResultViewInfo.Target;
            if (navigateItem == null)
            {
                return false;
            }
            // The existence check throws for a deleted radio or configuration, so no navigation is
            // attempted.
            CompareUtility.MakeSureNavigateDataExist(navigateItem);
            return DoNavigate(navigateItem);
        }

        internal static bool CanNavigate(params object[] paras)
        {
            // Navigation needs exactly one CompareResultViewInfo that has a non-empty Path and
            // whose CanNavigate flag is set.
            if (paras == null ||
                paras.Length != 1 ||
                paras[0] == null ||
                !(paras[0] is CompareResultViewInfo))
            {
                return false;
            }

            CompareResultViewInfo compareResultViewInfo = paras[0] as CompareResultViewInfo;
            if (compareResultViewInfo == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(compareResultViewInfo.Path))
            {
                return false;
            }
            if (!compareResultViewInfo.CanNavigate)
            {
                return false;
            }
            return true;
        }


        internal static bool DoNavigate(CompareResultViewInfoItem resultItem)
        {
            if (resultItem.Mode == CompareMode.EQUIVALENT_CONFIG_JOB || resultItem.Mode == CompareMode.EQUIVALENT_CONFIG_RO)
            {
                // When the user declines or the save dialog fails, navigation stops and false is
                // returned.
                if (!SaveTempConfig(resultItem))
                {
                    return false;
                }
            }
            if (NeedReloadConfiguration(resultItem))
            {
                return ReOpenAndNavigate(resultItem);
            }
            else
            {
                return ConfigEditorUtility.NavigateToFieldInConfigEditor(resultItem);
            }
        }


        private static bool SaveTempConfig(CompareResultViewInfoItem resultItem)
        {
            var cache = resultItem.Cache;
            // With no temporary original configuration in the cache there is nothing to save, and
            // navigation continues.
            if (cache.TempOrgConfiguration == null)
            {
                return true;
            }
            SaveTempConfigurationContext context = new SaveTempConfigurationContext(cache, cache.TempOrgConfiguration.Name);

            // The dialog's result decides whether navigation goes on.
            return InteractionFactory.GetInstance().ShowSaveTempConfigurationDialog(context);
        }

        private static bool NeedReloadConfiguration(CompareResultViewInfoItem resultItem)
        {
            // When the editor's active data context is not a Configuration, the target
            // configuration always has to be loaded.
            var configuration = RuntimeInfo.ActiveDataContext as Configuration;

            if (configuration == null)
            {
                return true;
            }

            // Example: in DISTINCT_RADIO mode, an open configuration that was loaded by radio and
            // whose ID and RadioID equal the cache values gives isMatch true, so navigation
            // happens in place without reloading.
            bool isMatch = true;
            var cache = resultItem.Cache;
            switch (resultItem.Mode)
            {
                case CompareMode.DISTINCT_CONFIG:
                    isMatch = (configuration.ID.ToString() == cache.ConfigID) &&
                                !configuration.IsLoadedByRadio;
                    break;
                case CompareMode.DISTINCT_RADIO:
                    isMatch = (configuration.ID.ToString() == cache.ConfigID) &&
                                configuration.RadioID == cache.RadioID &&
                                configuration.IsLoadedByRadio;
                    break;
                case CompareMode.EQUIVALENT_CONFIG_RO:
                case CompareMode.EQUIVALENT_CONFIG_JOB:
                    isMatch = (configuration.ID.ToString() == cache.ConfigID) &&
                                configuration.RadioID == cache.RadioID &&
                                !configuration.IsLoadedByRadio;
                    break;
            }

            // Any mode not listed keeps isMatch true and therefore never forces a reload.
            return !isMatch;
        }

        private static bool ReOpenAndNavigate(CompareResultViewInfoItem resultItem)
        {
            var service = ConfigEditorServiceFactory.Instance;
            var cache = resultItem.Cache;

            bool result = false;

            switch (resultItem.Mode)
            {
                case CompareMode.DISTINCT_CONFIG:
                    var cfg = service.LoadConfigurationByID(cache.ConfigID);
                    result = ConfigEditorUtility.NavigateToFieldInConfigEditor(cfg, resultItem);
                    break;
                case CompareMode.DISTINCT_RADIO:
                    // The radio summary is converted to a UI radio so the editor opens that
                    // radio's configuration before navigating.
                    var radio = ServerAccessor.GetInstance(true).GetRadioSummary(new Guid(cache.RadioID));
                    result = ConfigEditorUtility.NavigateToFieldInConfigEditor(ModelConverter.ToUiModel(radio, true, false), resultItem);
                    break;
                case CompareMode.EQUIVALENT_CONFIG_JOB:
                case CompareMode.EQUIVALENT_CONFIG_RO:
                    // The equivalent modes navigate using the item alone, because their
                    // configuration is prepared by the compare rather than loaded here.
                    result = ConfigEditorUtility.NavigateToFieldInConfigEditor(resultItem);
                    break;
            }
            return result;
        }
    }
}
