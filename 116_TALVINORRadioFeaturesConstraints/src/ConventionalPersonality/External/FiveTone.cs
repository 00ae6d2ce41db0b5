/*
 * Constraint rules for the lone-worker and man-down profile fields on a channel. Each rule asks
 * whether the channel is a 5-tone channel and, if so, whether the signaling system's 5-tone
 * emergency alarm type is set to disabled. The Editable rules return false in that case.
 * LoneWorker_Valid reuses LoneWorker_Edit, so the validity check and the editability check cannot
 * disagree. The class attributes tag it for the conventional personality document at channel
 * level, and each method's HostNode attribute names the field and action it answers.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Constraints.SignalingSystems.Assist;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    /// <summary>
    /// For 5 Tone
    /// </summary>
    [ConstraintSettingClass(ConstraintDocumentType.ConventionalPersonality, ConstraintLevel.Channel)]
    public static class FiveTone
    {
        /// <summary>
        /// CP5T_CP_LONEWORKEN
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Editable, "CP_LONEWORKEN"), ReferSet(REF_SET.SignalingSystems)]
        public static bool LoneWorker_Edit(INode self)
        {
            // Channels that are not 5-tone are always editable; the signaling systems set is
            // consulted only for a 5-tone channel.
            if (self.Cast<IField>().IsIn5ToneChannel())
            {
                ISignalingSystemsFields systemFields = self.CreateSignalingSystemsFields();
                if (systemFields.FiveToneEmergencyAlarmTypeEquals(RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CP2Tone_LoneWorkerEnabled_Valid
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Valid, "CP_LONEWORKEN"), ReferSet(REF_SET.SignalingSystems)]
        public static bool LoneWorker_Valid(INode self)
        {
            // A locked field is an error only when it is switched on: a non-editable field holding
            // false passes, so disabling the alarm type does not fail a channel whose lone-worker
            // flag is already clear.
            if (!LoneWorker_Edit(self))
            {
                var fieldValue = self.Cast<IBoolField>().Value;
                if (fieldValue)
                {
                    self.SendInvalidError(CPSErrorCodes.EC_CP_LONEWORKER);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mandown_profile_editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Editable, "CP_MANDOWNPROFILEITEM"), ReferSet(REF_SET.SignalingSystems), ReferSet(REF_SET.VirtualRadioOptions)]
        public static bool MandownProfile_Editable(INode self)
        {
            if (self.Cast<IField>().IsIn5ToneChannel())
            {
                ISignalingSystemsFields systemFields = self.CreateSignalingSystemsFields();
                if (systemFields.FiveToneEmergencyAlarmTypeEquals(RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mandown_profile_valid
        /// </summary>
        /// <param name="self"></param>
        /// <param name="refRecord"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Valid_Record, "CP_MANDOWNPROFILEITEM"), ReferSet(REF_SET.SignalingSystems)]
        public static bool MandownProfile_valid(INode self, IRecord refRecord)
        {
            // Unlike LoneWorker_Valid, this rule fails on the channel condition alone, without
            // reading the selected profile record or the field's value.
            if (self.Cast<IField>().IsIn5ToneChannel())
            {
                ISignalingSystemsFields systemFields = self.CreateSignalingSystemsFields();
                if (systemFields.FiveToneEmergencyAlarmTypeEquals(RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.EC_CP_INVALIDMANDOWNPROFILE);
                    return false;
                }
            }
            return true;
        }
    }
}
