/*
 * Provides server lookups that the compare and navigate commands use before they touch radios and
 * configurations. Each existence check fetches the item through the shared ServerAccessor and
 * throws a LegacyCommonException with a deleted-radio or deleted-configuration code when the
 * server returns null. The list overloads check items in order and stop at the first missing one.
 * The class also recognises the special radio sets by name and reads codeplug file IDs.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using LegacyCustomException = Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal static class CompareUtility
    {
        #region CompareSetCategoryData Additional Logic

        private static readonly string _pcrRadioInfo = "PCRRadioInformation";
        private static readonly string _astroRadioInfo = "ASTRORadioInformation";
        private static readonly string _root = "Root";  // SubSet(Lolo/AnaP/etc.) is also named "Root"....
        /// <summary>
        /// The category name is matched exactly and case-sensitively against the three names above,
        /// so every category named Root qualifies, subsets included.
        /// </summary>
        internal static bool IsRadioSpecialSet(SetCategory setCategory)
        {
            if (setCategory.Name == _pcrRadioInfo ||
                setCategory.Name == _astroRadioInfo ||
                setCategory.Name == _root)
            {
                return true;
            }

            return false;
        }
        #endregion

        internal static Guid? GetCodeplugFileIDByRadio(RadioBase radio)
        {
            // Fetches the radio from the server and returns the file ID of its current codeplug,
            // which may be null.
            var radioDTO = ServerAccessor.GetInstance(true).GetRadioByDeviceUuid(new Guid(radio.ID.ToString()), true);
            return radioDTO.CurrentCodeplug.FileUuid;
        }

        internal static Guid? GetCodeplugFileIDByJobHistory(HistoricalJob historyJob)
        {
            return historyJob.RawData.Codeplug.FileUuid;
        }

        internal static void MakeSureRadioExist(IList<RadioBase> radioList)
        {
            foreach (var radio in radioList)
            {
                // Each ID must hold a value; its string form is parsed back into a Guid by the
                // private overload.
                MakeSureRadioExist(radio.ID.Value.ToString());
            }
        }

        internal static void MakeSureConfigurationExist(IList<Configuration> configList)
        {
            foreach (var config in configList)
            {
                MakeSureConfigurationExist(config.ID.Value.ToString());
            }
        }

        internal static void MakeSureNavigateDataExist(CompareResultViewInfoItem navigateItem)
        {
            // The compare mode decides what is verified: the configuration for DISTINCT_CONFIG,
            // the radio for DISTINCT_RADIO, and for the two equivalent modes the configuration
            // only when the cache holds a configuration ID. Other modes are not checked.
            switch (navigateItem.Mode)
            {
                case CompareMode.DISTINCT_CONFIG:
                    MakeSureConfigurationExist(navigateItem.Cache.ConfigID);
                    break;
                case CompareMode.DISTINCT_RADIO:
                    MakeSureRadioExist(navigateItem.Cache.RadioID);
                    break;
                case CompareMode.EQUIVALENT_CONFIG_JOB:
                case CompareMode.EQUIVALENT_CONFIG_RO:
                    var configId = navigateItem.Cache.ConfigID;
                    if (!string.IsNullOrEmpty(configId))
                    {
                        MakeSureConfigurationExist(configId);
                    }
                    break;
            }
        }

        private static void MakeSureRadioExist(string radioID)
        {
            // new Guid throws a FormatException for a malformed ID string before the server is
            // called.
            if (ServerAccessor.GetInstance(true).GetRadioByDeviceUuid(new Guid(radioID), true) == null)
            {
                throw new LegacyCustomException.LegacyCommonException(LegacyCustomException.CommonErrorCode.RMCRadioDeleted, "radio has been deleted");
            }
        }

        private static void MakeSureConfigurationExist(string configID)
        {
            if (ServerAccessor.GetInstance(true).GetConfigurationSummaryById(new Guid(configID)) == null)
            {
                throw new LegacyCustomException.LegacyCommonException(LegacyCustomException.CommonErrorCode.RMCConfigurationDeleted, "configuration has been deleted");
            }
        }
    }
}
