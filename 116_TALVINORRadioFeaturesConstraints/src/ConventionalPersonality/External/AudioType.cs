using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Field)]
    public static class AudioType
    {
        /// <summary>
        ///  Valid constraint for Voice Emphasis depending on Audio Type.
        ///  In an analog channel, when flat audio is selected, only None is valid for CP_EMPHASEL.
        /// </summary>
        /// <param name="self"> field enhancement</param>
        /// <param name="itemvalue"> select to change enhancement </param>
        /// <returns>
        ///  true: itemvalue is valid
        ///  false: itemvalue is not vaild, and will give a warning to cps user
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.RDX4551)]
        [ReferSet("Accessories")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Valid_ItemValue", "CP_EMPHASEL")]
        public static bool VoiceEmphasis_Rep_Valid(INode self, string itemvalue)
        {
            var audioType = self.CreateAccessoriesFields().GetAudioType();
            var curField = self.Cast<IListField>();
            var virDevice = RadioFeatures.Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            // Only analog channels are checked; digital channels accept any emphasis value
            // regardless of audio type.
            if (curField.IsInAnalogChannel())
            {
                // Repeaters and Bandit radios use different flat-audio keys: FLATUA for repeaters,
                // RXTXFLAT for Bandit. Other device types are not restricted here.
                if (DeviceRelatedUtil.IsRepeater(virDevice))
                {
                    if (audioType.EqualsOrdinal(BR_RPTRAUDIOTYPE_Lov.FLATUA.Key))
                    {
                        // With flat audio, NONE is the only accepted emphasis; every other value
                        // is rejected with a device-specific error.
                        if (itemvalue.NotEqualsOrdinal(CP_EMPHASEL_Lov.NONE.Key))
                        {
                            self.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_EMPHASEL_SELFLAT_INVALID);
                            return false;
                        }
                    }
                }
                else if (DeviceRelatedUtil.IsBandit(virDevice))
                {
                    if (audioType.EqualsOrdinal(BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key))
                    {
                        if (itemvalue.NotEqualsOrdinal(CP_EMPHASEL_Lov.NONE.Key))
                        {
                            self.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_EMPHASEL_SELFLAT_INVALID_BANDIT);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Editable constraint
        /// </summary>
        /// <param name="self"> field enhancement</param>
        /// <returns>
        ///  true: refresh editable of CP_EMPHASEL
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.RDX4551)]
        [ReferSet("Accessories")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Editable", "CP_EMPHASEL")]
        public static bool VoiceEmphasis_Rep_Editable(INode self)
        {
            var audioType = self.CreateAccessoriesFields().GetAudioType();
            var curField = self.Cast<IListField>();
            var virDevice = RadioFeatures.Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            // Mirrors the branch structure of VoiceEmphasis_Rep_Valid so the field is locked in
            // exactly the cases where a non-NONE value would be invalid.
            if (curField.IsInAnalogChannel())
            {
                if (DeviceRelatedUtil.IsRepeater(virDevice))
                {
                    if (audioType.EqualsOrdinal(BR_RPTRAUDIOTYPE_Lov.FLATUA.Key))
                    {
                        // Returning false locks the field; the stored value is not changed here,
                        // so validation still reports an existing non-NONE value.
                        return false;
                    }
                }
                else if (DeviceRelatedUtil.IsBandit(virDevice))
                {
                    if (audioType.EqualsOrdinal(BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Validation for CP_HCS(Audio Enhancement) field when flat audio is selected.
        /// Binary Companding and Enhanced HearClear are not allowed then.
        /// </summary>
        /// <param name="self"> field (CP_HCS)Audio Enhancement</param>
        /// <param name="value"> value </param>
        /// <returns>
        /// False: valid error.
        /// true: valid current value.
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.RDX4551)]
        [ReferSet("Accessories")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Valid_ItemValue", "CP_HCS")]
        public static bool AudioEnhancement_Rep_ValidItem(INode self, string value)
        {
            var virRecord = RadioFeatures.Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            var isBandit = DeviceRelatedUtil.IsBandit(virRecord);
            var isAndros = DeviceRelatedUtil.IsAndros(virRecord);
            var audioType = self.CreateAccessoriesFields().GetAudioType();
            // Bandit and Andros share the RXTXFLAT key and their own error code; every other
            // device, repeater or not, is checked against FLATUA.
            if (isBandit || isAndros)
            {
                if (audioType.EqualsOrdinal(BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key))
                {
                    // Plain == on the value string; a null value never matches a key, so it
                    // passes.
                    if (value == (CP_HCS_Lov.COMPANDING.Key) || value == (CP_HCS_Lov.HEARCLEAR.Key))
                    {
                        self.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_HCS_SELFLAT_INVALID_BANDIT);
                        return false;
                    }
                }
            }
            else
            {
                if (audioType.EqualsOrdinal(BR_RPTRAUDIOTYPE_Lov.FLATUA.Key))
                {
                    if (value == (CP_HCS_Lov.COMPANDING.Key) || value == (CP_HCS_Lov.HEARCLEAR.Key))
                    {
                        self.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_HCS_SELFLAT_INVALID);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Valid constraint for Audio Enhancement depending on RX Audio Type.
        /// On a mobile subscriber with flat RX audio, Binary Companding and Enhanced HearClear are not allowed.
        /// </summary>
        /// <param name="self">field (CP_HCS)Audio Enhancement</param>
        /// <param name="value">value </param>
        /// <returns></returns>
        [ProductCPVersion(Product = ProductFamily.PROXM)]
        [ReferSet("Accessories")]
        [ReferSet("VirtualRadioModel")]
        [HostNode("Valid_ItemValue", "CP_HCS")]
        public static bool AudioEnhancement_MatPar_ValidItem(INode self, string value)
        {
            var virRecord = RadioFeatures.Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Only mobile subscribers are restricted, and they use the RX audio type from
            // AC_RXAUDTYP rather than the repeater audio type.
            if (virRecord.IsMobileSubscriber())
            {
                var rxAudioType = self.CreateAccessoriesFields().GetRxAudioType();

                if (rxAudioType.EqualsOrdinal(AC_RXAUDTYP_Lov.FLATUA.Key))
                {
                    if (value == (CP_HCS_Lov.COMPANDING.Key) || value == (CP_HCS_Lov.HEARCLEAR.Key))
                    {
                        self.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_HCS_SELFLAT_INVALID_MOBILE);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
