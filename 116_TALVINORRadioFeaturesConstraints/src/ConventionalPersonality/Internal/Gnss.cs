/*
 * Decides, for a radio's conventional personality, whether GNSS-related channel fields may be
 * edited, are valid, or must be cleared, using the GNSS-enabled flag and the channel type. Each
 * public method is bound through HostNode to one field event (Editable, Valid or
 * PassiveValueSetter) and reads sibling fields through the node helpers. The methods share no
 * state, so the host can call them in any order.
 */
using Pritatro.CommonCPS.Server.EntityModel;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using static TALVINOR.RadioFeatures.Utility.ChannelTypeOfFieldIFieldExtensions;

using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// Listener of event 'CP_GPSRVRTPERSIT.Editable':
    /// 1. Dependency on GPS Private Call RX. (Part of GPS Private Call RX)
    /// </summary>
    /// <param name="self"></param>
    [ConstraintSettingClass(nameof(RFConstants.ConstraintSettingConstants.ConventionalPersonality), ConstraintLevel.SystemWide)]
    public static class Gnss
    {
        /// <summary>
        /// Dependency on GPS Private Call RX. (Part of GPS Private Call RX)
        /// </summary>
        /// <param name="self"></param>
        [HostNode("Editable", NodeNames.CP_GPSRVRTPERSIT)]
        [HostNode("Editable", NodeNames.CP_GPSRVRTPERSIT_Zone)]
        public static bool CP_GPSRVRTPERSIT_DualSlotDataOpValidDep(INode self)
        {
            // Editable only when Dual Slot Data Operation is unset or set to anything other than
            // GPS. A GPS setting locks the field.
            return self.ListFieldIsNullOrNotEquals(NodeNames.CP_DUALSLOTDATAOPERATION,
                CP_DUALSLOTDATAOPERATION_Lov.GPS.Key);
        }

        [HostNode("Valid", NodeNames.CP_TRTEN)]
        public static bool EnhancedChannelAccess_Valid(INode self)
        {
            // Only an enabled GNSS flag can make Enhanced Channel Access invalid. With GNSS off,
            // any value passes.
            bool schg_SCHGPSEN = self.IsBoolFieldEnabled(NodeNames.CP_SCHGPSEN);
            if (schg_SCHGPSEN)
            {
                //If the "GNSS Enabled in Channel" is enabled, then disable "Enhanced Channel Access".
                if (self.Cast<IBoolField>().Value)
                {
                    // The error is sent before returning false so the host can show why the
                    // checked value was rejected.
                    self.SendInvalidError(CPSErrorCodes.EnhanceChanAccessDisabledForGNSS);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Editable", NodeNames.CP_DEVMEDFORINDDATACALL)]
        public static bool DataCallConfirmed_Editable(INode self)
        {
            bool isEditable = true;

            var field = self.Cast<IBoolField>();
            // GNSS in a channel of any data-capable type locks the field. This is checked before
            // the RxTx fallback, so GNSS wins even on an RxTx channel.
            if (self.IsBoolFieldEnabled(NodeNames.CP_SCHGPSEN) && field.IsInChannel(ChannelTypes.AllFeaturesForData))
            {
                isEditable = false;
            }
            else
            {
                isEditable = self.IsRxTx();
            }

            return isEditable;
        }

        [HostNode("PassiveValueSetter", NodeNames.CP_DEVMEDFORINDDATACALL)]
        public static void DataCallConfirmed_ValueSetter(INode self)
        {
            var field = self.Cast<IBoolField>();
            // This test uses ChannelTypes.ForData, not the AllFeaturesForData set that the
            // Editable handler checks.
            var isTierIDigitalOr5Tone = field.IsInChannel(ChannelTypes.ForData);
            var SCHGPSEN = self.IsBoolFieldEnabled(NodeNames.CP_SCHGPSEN);
            if (isTierIDigitalOr5Tone && SCHGPSEN)
            {
                // Forcing false means a GNSS-enabled ForData channel never keeps data call
                // confirmation set.
                field.Value = false;
            }
        }
        [HostNode("Editable", NodeNames.CP_TRTEN)]
        public static bool EnhancedChannelAccess_Editable(INode self)
        {
            bool isEditable = true;
            bool schg_SCHGPSEN = self.IsBoolFieldEnabled(NodeNames.CP_SCHGPSEN);
            // Any one of these locks the field: receive-only, Admit Criteria set to ALWAYS, or
            // GNSS enabled.
            if (self.IsRxOnly() || self.ListFieldEquals(NodeNames.CP_TXINHXPLEN, CP_TXINHXPLEN_Lov.ALWAYS.Key) || schg_SCHGPSEN)
            {
                isEditable = false;
            }
            return isEditable;
        }
    }
}
