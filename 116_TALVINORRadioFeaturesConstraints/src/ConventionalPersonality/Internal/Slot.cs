/*
 * Channel-level rules for the "ConventionalPersonality" slot settings, each tagged with a HostNode
 * role (Editable, Valid_ItemValue, PassiveValueSetter, Default, Max, Min) and a field key, and
 * each reading the field it serves and its siblings through the INode passed as self. Slot 1 and
 * slot 2 use mirrored rules. The flag CP_SxSCHGPSSLTEN gates the window size and
 * CP_SxSCHGPSPRWDRSV, and CP_SxSCHGPSPRWDRSV in turn gates CP_SxSCF once it is not NONE. The
 * item-value validators decide whether NONE is allowed from the kind of channel and report a
 * matching error code. The slot channel-number rules derive or reset slot 2 and adjust slot 1's
 * default and limits by channel type.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.ConstraintChannelLevel)]
    public static class Slot
    {

        [HostNode("Editable", "CP_S1SCHGPSWDSZ")]
        public static bool Slot1WindowsSize_Editable(INode self)
        {
            // The window size follows only the slot's enable flag, not the CP_S1SCHGPSPRWDRSV
            // choice that Slot1_Editable also checks.
            return self.IsBoolFieldNullOrEnabled("CP_S1SCHGPSSLTEN");
        }

        [HostNode("Editable", "CP_S2SCHGPSWDSZ")]
        public static bool Slot2WindowsSize_Editable(INode self)
        {
            return self.IsBoolFieldNullOrEnabled("CP_S2SCHGPSSLTEN");
        }
        [HostNode("Editable", "CP_S1SCF")]
        public static bool Slot1_Editable(INode self)
        {
            // Starts false so that a failed enable-flag check locks CP_S1SCF whatever
            // CP_S1SCHGPSPRWDRSV holds; both conditions must pass for it to become editable.
            var result = false;

            if (self.IsBoolFieldNullOrEnabled("CP_S1SCHGPSSLTEN"))
            {
                result = self.ListFieldNotEquals("CP_S1SCHGPSPRWDRSV", CP_S1SCHGPSPRWDRSV_Lov.NONE.Key);
            }

            return result;
        }

        [HostNode("Editable", "CP_S2SCF")]
        public static bool Slot2_Editable(INode self)
        {
            var result = false;

            if (self.IsBoolFieldNullOrEnabled("CP_S2SCHGPSSLTEN"))
            {
                result = self.ListFieldNotEquals("CP_S2SCHGPSPRWDRSV", CP_S2SCHGPSPRWDRSV_Lov.NONE.Key);
            }

            return result;
        }

        [HostNode("Editable", "CP_S1SCHGPSPRWDRSV")]
        public static bool Slot1_CP_S1SCHGPSPRWDRSV_Editable(INode self)
        {
            return self.IsBoolFieldNullOrEnabled("CP_S1SCHGPSSLTEN");
        }

        [HostNode("Editable", "CP_S2SCHGPSPRWDRSV")]
        public static bool Slot2_CP_S2SCHGPSPRWDRSV_Editable(INode self)
        {
            return self.IsBoolFieldNullOrEnabled("CP_S2SCHGPSSLTEN");
        }

        [HostNode("Valid_ItemValue", "CP_S1SCHGPSPRWDRSV")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CPEX_MAT_PAR)]
        public static bool Slot1_CP_S1SCHGPSPRWDRSV_ValidItemValue(INode self, string value)
        {
            // The branches are tried in order, so a field that IsInLcpDataChannel reports as LCP
            // data never reaches the digital or the fallback check.
            var field = self.Cast<IField>();
            bool isValid = true;
            if (field.IsInLcpDataChannel())
            {
                // In an LCP data channel, NONE is rejected only while CP_LCPRPTDRWACEN is not
                // enabled. This branch returns at once, where the others set isValid, with the
                // same result.
                if (!self.IsBoolFieldEnabled("CP_LCPRPTDRWACEN") && value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.CP_S1SCHGPSPRWDRSV_INVALID_LCP_ERROR);
                    return false;
                }
            }
            else if (field.IsInDigitalChannel())
            {
                // In a digital channel, NONE is rejected when CP_MLTSTSLTEN is NONE or
                // MULTISITESLOT2; for any other multisite value NONE passes. Slot 2 uses
                // MULTISITESLOT1 in its place.
                if (value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key && self.ListFieldEquals("CP_MLTSTSLTEN", new string[] { CP_MLTSTSLTEN_Lov.NONE.Key, CP_MLTSTSLTEN_Lov.MULTISITESLOT2.Key }))
                {
                    self.SendInvalidError(CPSErrorCodes.CP_S1SCHGPSPRWDRSV_INVALID_TDMA_ERROR);
                    isValid = false;
                }
            }
            else
            {
                if (value == CP_S1SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    // Any other channel rejects NONE outright, and the error text is filled with
                    // the resource string looked up by the channel type.
                    var channelType = field.GetChannelType();
                    self.SendInvalidError(CPSErrorCodes.CP_S1SCHGPSPRWDRSV_INVALID_ANALOG_ERROR, RFResourceRepository.PCRResourceHelper.Instance().GetRFResourceByID(channelType));
                    isValid = false;
                }
            }
            // Any value other than NONE passes every branch unchanged.
            return isValid;
        }

        [HostNode("Valid_ItemValue", "CP_S2SCHGPSPRWDRSV")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CPEX_MAT_PAR)]
        public static bool Slot2_CP_S2SCHGPSPRWDRSV_ValidItemValue(INode self, string value)
        {
            // Same three-way split as the slot 1 validator. In the digital branch the multisite
            // exception is MULTISITESLOT1, and the error codes are the slot 2 ones.
            var field = self.Cast<IField>();
            bool isValid = true;
            if (field.IsInLcpDataChannel())
            {
                if (!self.IsBoolFieldEnabled("CP_LCPRPTDRWACEN") && value == CP_S2SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.CP_S2SCHGPSPRWDRSV_INVALID_LCP_ERROR);
                    isValid = false;
                }
            }
            else if (field.IsInDigitalChannel())
            {
                if (self.ListFieldEquals("CP_MLTSTSLTEN", new string[] { CP_MLTSTSLTEN_Lov.NONE.Key, CP_MLTSTSLTEN_Lov.MULTISITESLOT1.Key }) && value == CP_S2SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.CP_S2SCHGPSPRWDRSV_INVALID_DIGITAL_ERROR);
                    isValid = false;
                }
            }
            else
            {
                if (value == CP_S2SCHGPSPRWDRSV_Lov.NONE.Key)
                {
                    var channelType = field.GetChannelType();
                    self.SendInvalidError(CPSErrorCodes.CP_S2SCHGPSPRWDRSV_INVALID_ANALOG_ERROR, RFResourceRepository.PCRResourceHelper.Instance().GetRFResourceByID(channelType));
                    isValid = false;
                }
            }
            return isValid;
        }

        [HostNode("PassiveValueSetter", "CP_CAPPLUSCHANNUMSLOT2")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CPEX_MAT_PAR)]
        public static void Slot2ChannelID_Rep_ValueSetter(INode self)
        {
            // Slot 2 follows slot 1 at one higher. For example, a slot 1 value of 33 gives 34.
            // GetSiblingNotNull supplies the CP_CAPPLUSCHANNUMSLOT1 field to read from.
            var chanID2 = self.Cast<IIntegerField>();
            var chanID1 = self.GetSiblingNotNull<IIntegerField>("CP_CAPPLUSCHANNUMSLOT1");
            chanID2.Value = chanID1.Value + 1;
        }
        [HostNode("PassiveValueSetter", "CP_CAPPLUSCHANNUMSLOT2")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CPEX)]
        public static void Slot2ChannelID_MatPar_ValueSetter(INode self)
        {
            var chanID2 = self.Cast<IIntegerField>();
            // For this product the slot 2 number is not derived from slot 1; the setter only calls
            // Reset on it.
            chanID2.Reset();
        }

        [HostNode("Default", "CP_CAPPLUSCHANNUMSLOT1")]
        public static int Slot1ChannelID_default(INode self)
        {
            var channelIdField = self.Cast<IIntegerField>();
            // An LCP data channel defaults to 33, matching Slot1ChannelID_Min, so the default sits
            // on the lower bound; other channels keep the field's own DefaultOriginal.
            return channelIdField.IsInLcpDataChannel() ? 33 : channelIdField.DefaultOriginal;
        }

        [HostNode("Max", "CP_CAPPLUSCHANNUMSLOT1")]
        public static int Slot1ChannelID_Max(INode self)
        {
            var channelIdField = self.Cast<IIntegerField>();
            // IMPRESS2 channels cap slot 1 at 15; the minimum is unaffected unless the channel is
            // also LCP data.
            if (channelIdField.IsInChannel(ChannelTypes.IMPRESS2))
                return 15;
            return channelIdField.MaxOriginal;
        }

        [HostNode("Min", "CP_CAPPLUSCHANNUMSLOT1")]
        public static int Slot1ChannelID_Min(INode self)
        {
            var channelIdField = self.Cast<IIntegerField>();
            // In LCP data channels, slot 1 cannot go below 33, the same value used as the default.
            return channelIdField.IsInLcpDataChannel() ? 33 : channelIdField.MinOriginal;
        }
    }
}
