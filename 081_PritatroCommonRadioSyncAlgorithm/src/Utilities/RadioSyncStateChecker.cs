/*
 * Compares a codeplug's two version stamps with those on a configuration's extension. Check throws
 * an error exception when the codeplug, the configuration or its extension is null, and throws a
 * warning exception when either pair of stamps differs. It returns normally only when both pairs
 * match.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using System.Runtime.CompilerServices;

namespace Pritatro.Common.RadioSyncAlgorithm.Utilities
{
    /// <summary>
    /// Radio sync state check class.
    /// </summary>
    public static class RadioSyncStateChecker
    {
        /// <summary>
        /// Check and set return status information in packet
        /// </summary>
        /// <param name="cp">Codeplug</param>
        /// <param name="configuration">Configuration</param>
        public static void Check(Codeplug cp, Configuration configuration)
        {
            if( cp != null && configuration != null && configuration.ConfigurationExt != null)
            {                
                // A true result means at least one stamp differs, and that raises the
                // CodeplugAndRadioInSyncWarning code.
                if (CheckIsNeedSync(configuration.ConfigurationExt, cp))
                {
                    throw new LegacyCustomException.LegacyCommonException(LegacyCustomException.CommonErrorCode.CodeplugAndRadioInSyncWarning);
                }
            }
            else
            {
                // The message reports which of the three values was null.
                throw new LegacyCustomException.LegacyCommonException(LegacyCustomException.CommonErrorCode.CommonErrorFromDll, FormattableString.Invariant(
                        $"Codeplug and configuration cannot be null in check process: cp is null <{cp == null}>, configuration is null <{configuration == null}>, configuration.ConfigurationExt is null <{configuration?.ConfigurationExt == null}>"));
            }
        }

        /// <summary>
        /// Check If Need Sync
        /// </summary>
        /// <param name="configurationExt">Configuration Extention</param>
        /// <param name="codeplug">Codeplug</param>
        /// <returns></returns>
        public static bool CheckIsNeedSync(ConfigurationExtention configurationExt, Codeplug codeplug)
        {
            // Both arguments are dereferenced, so both must be non-null; Check makes sure of this
            // first. For example, sync stamps 5 and 5 with H-option stamps 2 and 3 give true.
            return (codeplug.BLLSyncDataVersionStamp != configurationExt.SyncDataVersionStamp) || (codeplug.HOptionVersionStamp != configurationExt.HOptionVersionStamp);
        }
    }
}
