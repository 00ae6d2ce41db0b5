/*
 * Holds two fixed lists of CFS feature codes and answers questions about them, either by enum
 * value or by enum name. One list names features that are hidden when set to the disabled value;
 * the other names features that may be shown as the display parent of another option.
 * GetDisplayParentFeature joins the second list with the option dependence data: for a feature, it
 * returns the first minimal parent option that applies to the product family and is on the
 * display-parent list, or an empty or null result when there is none. AvailableOptionsFetcher uses
 * the name-based overloads to set visibility and parent IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Holds only static lookups. Both lists are built once, when the type is first used, and this
    /// code never changes them.
    /// </summary>
    public static class FeatureSpecial
    {
        //These features will be hidden when they are set to disable, and the parent feature will be hidden:
        private static readonly List<PCR_CFSFeatureCode> _hiddenFeaturesWhenDisable = new List<PCR_CFSFeatureCode>()
        {
            PCR_CFSFeatureCode.CFS_TX_POWER_OPTIONS,
            PCR_CFSFeatureCode.CFS_SP_GPS,
            PCR_CFSFeatureCode.CFS_SP_MDC1200,
            PCR_CFSFeatureCode.CFS_AES256_ADVANCE_ENCRYPTION,
            PCR_CFSFeatureCode.CFS_MOTOTRBO_OVER_THE_AIR_REKEY,
            PCR_CFSFeatureCode.CFS_OTAR_REKEY_INITIATE,
            PCR_CFSFeatureCode.CFS_OTAR_REKEY_PASS_THRU_REPEATER,
            PCR_CFSFeatureCode.CFS_POWER_OVER_ETHERNET,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_SCHEDULING,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_WITH_BUTTON,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_START,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_MODE,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_ANGLE,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_DISTANCE,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_RPT_TIMEOUT,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_RX_CH_FREQ,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_TX_CH_FREQ,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_TIMEOUT,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_ANGLE,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_DISTANCE,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_RPT_TIMEOUT,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_RX_CH_FREQ,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_TX_CH_FREQ,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_TIMEOUT,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHNAGE_CTE_MODE,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_ANGLE1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_DISTANCE1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_RPT_TIMEOUT1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_RX_CH_FREQ1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_TX_CH_FREQ1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_TIMEOUT1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_SCHEDULING1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_ANGLE1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_DISTANCE1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_RPT_TIMEOUT1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_RX_CH_FREQ1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_TX_CH_FREQ1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_TIMEOUT1,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_START,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_WITH_BUTTON,
            PCR_CFSFeatureCode.CFS_MDT_CHANNEL_CHANGE_CTE_MODE,
            PCR_CFSFeatureCode.CFS_ADVANCED_RSSI_ASSESSMENT_,
            PCR_CFSFeatureCode.CFS_ADVANCED_RSSI_ASSESSMENT_TAILGATING_ADJUSTMENT,
            PCR_CFSFeatureCode.CFS_ADVANCED_RSSI_ASSESSMENT_REVERLING_ADJUSTMENT,
            PCR_CFSFeatureCode.CFS_ADVANCED_RSSI_ASSESSMENT_ADVANCED_RSSI_ASSESSMENT_MEASUREMENT_PERIOD,
            PCR_CFSFeatureCode.CFS_ADVANCED_RSSI_ASSESSMENT_ADVANCED_RSSI_ASSESSMENT_CYCLE_TIME,
            PCR_CFSFeatureCode.CFS_OUTBOUND_SIGNALING_VOCODER,
            PCR_CFSFeatureCode.CFS_OUTBOUND_SIGNALING_VOCODER_ADVANCED,
            PCR_CFSFeatureCode.CFS_XPT_LARGE_EMAIL,
            PCR_CFSFeatureCode.CFS_STUN_AND_DISABLE,
            PCR_CFSFeatureCode.CFS_GLOBAL_RADIO_DISABLE_PASSWORD,
            PCR_CFSFeatureCode.CFS_TYTERA_OVER_THE_AIR_REKEY,
            PCR_CFSFeatureCode.CFS_TYTERA_OVER_THE_AIR_REKEY_MULTI_KEY,
            PCR_CFSFeatureCode.CFS_TYTERA_OVER_THE_AIR_REKEY_OTAR_WITH_CONFIRMATION,
            PCR_CFSFeatureCode.CFS_MOTOTRBO_ENHANCED_KEY_MANAGEMENT_200k_ONLY,
            PCR_CFSFeatureCode.CFS_MOTOTRBO_ENHANCED_KEY_MANAGEMENT_12_5k_ONLY,
            PCR_CFSFeatureCode.CFS_MOTOTRBO_ENHANCED_KEY_MANAGEMENT_PRIVATE_20k_12_5k_ONLY,
            PCR_CFSFeatureCode.UHF_MAXIMUM_TX_POWER,
            PCR_CFSFeatureCode.VHF_MAXIMUM_TX_POWER,
            PCR_CFSFeatureCode.OPTION_ONLY_CAN_BE_CHANGED_FROM_240_256,
            PCR_CFSFeatureCode.BLUETOOTH_ACCESSORY_SETTING,
            PCR_CFSFeatureCode.BLUETOOTH_STATUS_INDICATION,
            PCR_CFSFeatureCode.MOPTION_UPDATE_RADIO_DISABLING_WEBCONFIG,
            PCR_CFSFeatureCode.REVERSE_DISMISS_INDIVIDUAL_CALL_ALERT,
            PCR_CFSFeatureCode.STANDALONE_ENHANCED_PRIVACY_WITH_ENHANCED_KEY_MANAGEMENT_200k_ONLY,
            PCR_CFSFeatureCode.BLUETOOTH_WEARABLE_DEVICE_ACCCESSORY_SETTING,
            PCR_CFSFeatureCode.SHOW_CHANNEL_FREQ,
            PCR_CFSFeatureCode.PASS_PHRASE_CHANGE,
            PCR_CFSFeatureCode.CONSOLIDATED_ID_MANAGEMENT_SYSTEM_SUPPORT,
            PCR_CFSFeatureCode.CFS_WORK_ALONE_LONE_WORKER,
            PCR_CFSFeatureCode.TEAM_ID,
            PCR_CFSFeatureCode.EMBEDDED_SCRAMBLER_BASIC_VERSION,
            PCR_CFSFeatureCode.EMBEDDED_SCRAMBLER_ADVANCED_VERSION,
            PCR_CFSFeatureCode.IDENTIFY_BLUETOOTH_SOUND_OUTPUT,
            PCR_CFSFeatureCode.INDOOR_AUTO_LOCATION,
            PCR_CFSFeatureCode.OSLINK_OVER_CONSOLIDATED_BLUETOOTH,
            PCR_CFSFeatureCode.OUTDOOR_AUTO_LOCATION,
            PCR_CFSFeatureCode.PERIODIC_PTT,
            PCR_CFSFeatureCode.START_TIMER,
            PCR_CFSFeatureCode.STOP_TIMER,
            PCR_CFSFeatureCode.SWITCH_TO_THE_CLUSTERED_CHANNEL_COI_CONFIG,
            PCR_CFSFeatureCode.SWITCH_TO_THE_CLUSTERED_CHANNEL_COI_OPERATOR,
            PCR_CFSFeatureCode.SWITCH_TO_THE_CLUSTERED_CHANNEL_OFF_CONFIG,
            PCR_CFSFeatureCode.SWITCH_TO_THE_CLUSTERED_CHANNEL_OFF_OPERATOR,
            PCR_CFSFeatureCode.CLUSTERED_CHANNEL_ID_CONFIG,
            PCR_CFSFeatureCode.SWITCH_TO_THE_CLUSTERED_CHANNEL_OPERATOR
        };

        //Display the parent feature that be hidden when enable 'FeaturesWhenDisable':
        private static readonly List<PCR_CFSFeatureCode> displayParentFeature = new List<PCR_CFSFeatureCode>()
        {
            PCR_CFSFeatureCode.HMD_UI_TWO_STEP_TX_INHIBIT,
        };

        /// <summary>
        /// Matches on the numeric value of each listed code, so passing a raw integer code gives
        /// the same answer as passing its enum name to the string overload.
        /// </summary>
        public static bool ShallHiddenWhenDisable(int featureCode)
        {
            return _hiddenFeaturesWhenDisable.Any(x => (int)x == featureCode);
        }

        public static bool ShallHiddenWhenDisable(string featureCode)
        {
            // Compares against each member name with exact, case-sensitive string equality, so a
            // name that differs only in case, or a numeric string, is not matched.
            return _hiddenFeaturesWhenDisable.Any(x => x.ToString() == featureCode);
        }
        
        /// <summary>
        /// True only for names on the display-parent list, which holds a single code,
        /// HMD_UI_TWO_STEP_TX_INHIBIT.
        /// </summary>
        public static bool IsDisplayParentFeature(string featureCode)
        {
            return displayParentFeature.Any(x => x.ToString() == featureCode);
        }

        /// <summary>
        /// Returns a parent option name or an empty string, never null. An empty string means the
        /// feature either has no dependence entry or none of its minimal options qualify.
        /// </summary>
        public static string GetDisplayParentFeature(string featureName, ProductFamily productFamily)
        {
            // The dependence lookup is keyed by feature name, and a missing entry ends the search
            // with an empty string.
            var mo = OptionsDependenceAccessor.Instance.GetOptionDependence(featureName);
            if (mo == null)
                return string.Empty;
            //some features(eg HMD_UI_TWO_STEP_TX_INHIBIT), if their dependency option is disabled, they will also be enabled，
            //in this case, we need the rfm to set the dependency option to 'f' and set the hmd to enable.
            foreach (var parentOption in mo.MinimalOptions)
            {
                // The bitwise AND accepts a parent whose Family shares at least one flag with the
                // requested family; for example, a parent marked for two families matches a
                // request for either one. The first qualifying parent in MinimalOptions order
                // wins, so reordering that data can change the result.
                if ((parentOption.Family & productFamily) != 0 && IsDisplayParentFeature(parentOption.Option))
                {
                    return parentOption.Option;
                }
            }

            return string.Empty;
        }
       
        /// <summary>
        /// Integer form of the lookup for callers that work with numeric codes. The code is turned
        /// into its enum name and passed to the string overload, and the returned name is parsed
        /// back.
        /// </summary>
        public static int? GetDisplayParentFeature(int featureCode, ProductFamily productFamily)
        {
            var parent = GetDisplayParentFeature(((PCR_CFSFeatureCode)featureCode).ToString(), productFamily);
            // Null, rather than an empty value, signals that no display parent applies.
            if (string.IsNullOrEmpty(parent))
            {
                return null;
            }

            // The parent name has already matched a member name on the display-parent list, so
            // parsing is expected to succeed; a failed parse still returns null instead of
            // throwing.
            if (Enum.TryParse(parent, out PCR_CFSFeatureCode pcrCfsFeature))
            {
                return (int)pcrCfsFeature;
            }

            return null;
        }

        
    }
}
