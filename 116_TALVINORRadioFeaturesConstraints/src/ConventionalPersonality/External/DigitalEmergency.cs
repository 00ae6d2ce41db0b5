/*
 * Decides whether emergency-related channel fields are shown and applicable. Each method is tagged
 * for both Applicable and Visible, so one answer serves both. The PCR methods branch on the radio
 * model: IsTahiti radios depend on the region, and IsAnyTonga radios depend on the channel type
 * and the digital emergency option. The PAR, ASTRO, R5Family and FRS methods share one helper,
 * which shows the field when DigitalEmergencyEnabled is on or the channel is not digital. Fields
 * such as CP_EMACKEN are tagged in both groups, and the ProductCPVersion attributes separate the
 * two.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Record)]
    public static class DigitalEmergency
    {

        /////////////////////////////////////////
        [HostNode("Applicable", ChannelModel.CP_EMACKEN)]
        [HostNode("Applicable", ChannelModel.CP_EMALRMINDEN)]
        [HostNode("Visible", ChannelModel.CP_EMACKEN)]
        [HostNode("Visible", ChannelModel.CP_EMALRMINDEN)]
        [ReferSet(RootModel.VirtualRadioModel)]
        [ProductCPVersion(Product = ProductFamily.PCR)]
        public static bool EmergencyAlarmAck_ParLgt_Visible(INode self)
        {
            IField field = self.Cast<IField>();
            IRecord rdSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            // Tahiti is tested before Tonga, so a model matching both follows the Tahiti rules.
            var isTahiti = DeviceRelatedUtil.IsTahiti(rdSet);
            var isTonga = DeviceRelatedUtil.IsAnyTonga(rdSet);
            var region = DeviceRelatedUtil.GetRegion(rdSet);

            if (isTahiti)
            {
                bool isInChannel = field.IsInChannel(ChannelTypes.AnalogTranspond);
                // For Tahiti, only AnalogTranspond channels outside EMEA hide the fields. EMEA
                // radios, other channel types and models that are neither Tahiti nor Tonga all
                // reach the final true.
                if (region != RS_RGNID_Lov.EMEA.Key && isInChannel)
                {
                    return false;
                }
            }
            else if (isTonga)
            {
                // Tonga radios show the fields only in Conventional channel types, whatever their
                // region.
                return field.IsInChannel(ChannelTypes.Conventional);
            }

            return true;
        }

        //////////////////////////////////////////////////////////////////////////////////////
        [HostNode("Applicable", ChannelModel.CP_EMCALINDEN)]
        [HostNode("Visible", ChannelModel.CP_EMCALINDEN)]
        [ReferSet(RootModel.VirtualRadioModel)]
        [ReferSet(RootModel.VirtualRadioOptions)]
        [ProductCPVersion(Product = ProductFamily.PCR)]
        public static bool EmergencyCallIndication_ParLgt_Visible(INode self)
        {
            IField field = self.Cast<IField>();
            IRecord rdSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            var region = DeviceRelatedUtil.GetRegion(rdSet);
            // The option is read once and handed to both model helpers.
            var digitalEmergencyCFS = self.CreateVirtualOptionsFields().DigitalEmergencyEnabled;

            // Unlike the alarm method, this is not an else-if chain: both blocks can run, and the
            // field shows only if every helper that applies returns true. Models that are neither
            // Tahiti nor Tonga always show it.
            if (DeviceRelatedUtil.IsTahiti(rdSet))
            {
                if (!EmergencyCallIndication_ParLgt_Visible_Tahiti(region, field, digitalEmergencyCFS))
                {
                    return false;
                }
            }

            if (DeviceRelatedUtil.IsAnyTonga(rdSet))
            {
                if (!EmergencyCallIndication_ParLgt_Visible_Tonga(field, digitalEmergencyCFS))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool EmergencyCallIndication_ParLgt_Visible_Tahiti(string region, IField field,
            bool digitalEmergencyCFS)
        {
            // On EMEA Tahiti radios, digital channels need the digital emergency option, while
            // non-digital channels show the field only if AnalogRepeaterOrTrunking holds. Outside
            // EMEA, the result is simply IsInAnalogChannel, and the option plays no part.
            if (region == RS_RGNID_Lov.EMEA.Key)
            {
                if (field.IsInDigitalChannel())
                {
                    if (!digitalEmergencyCFS)
                    {
                        return false;
                    }
                }
                else
                {
                    return field.IsInChannel(ChannelTypes.AnalogRepeaterOrTrunking);
                }
            }
            else
            {
                return field.IsInAnalogChannel();
            }

            return true;
        }

        private static bool EmergencyCallIndication_ParLgt_Visible_Tonga(IField field, bool digitalEmergencyCFS)
        {
            // Follows the EMEA Tahiti rule but without any region test.
            if (field.IsInDigitalChannel())
            {
                if (!digitalEmergencyCFS)
                {
                    return false;
                }
            }
            else
            {
                return field.IsInChannel(ChannelTypes.AnalogRepeaterOrTrunking);
            }

            return true;
        }

        //////////////////////////
        // for 12+ConvUnit3.0
        [HostNode("Applicable", ChannelModel.CP_EMSYSIT)]
        [HostNode("Visible", ChannelModel.CP_EMSYSIT)]
        [HostNode("Applicable", ChannelModel.CP_EMACKEN)]
        [HostNode("Visible", ChannelModel.CP_EMACKEN)]
        [HostNode("Applicable", ChannelModel.CP_EMALRMINDEN)]
        [HostNode("Visible", ChannelModel.CP_EMALRMINDEN)]
        [HostNode("Applicable", ChannelModel.CP_EMCALINDEN)]
        [HostNode("Visible", ChannelModel.CP_EMCALINDEN)]
        [HostNode("Applicable", ChannelModel.CP_LONEWORKEN)]
        [HostNode("Visible", ChannelModel.CP_LONEWORKEN)]

        [ReferSet(RootModel.VirtualRadioOptions)]
        [ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ASTRO | ProductFamily.R5Family)]
        public static bool EmergencySystem_Visible(INode self)
        {
            // This rule applies to every field listed above for PAR, ASTRO and R5Family, with no
            // model or region branching.
            return DigitalEmergencyEnabledOrNotInDigitalChannel(self);
        }

        /////////////////////////////////////////
        // only applicable to tonga mainly for FRS Programing Tool
        [HostNode("Applicable", ChannelModel.CP_EMERGENCY_CALL_DECODE_TONE_ENABLE)]
        [HostNode("Visible", ChannelModel.CP_EMERGENCY_CALL_DECODE_TONE_ENABLE)]
        [ReferSet(RootModel.VirtualRadioOptions)]
        [ProductCPVersion(Product = ProductFamily.FRS)]
        public static bool EmergencyCallDecodeToneEnable_Visible(INode self)
        {
            // Uses the same helper as the other non-PCR methods, but only for the FRS family and
            // the decode-tone field.
            return DigitalEmergencyEnabledOrNotInDigitalChannel(self);
        }

        /////////////////////////////////////////
        //// For MD
        [HostNode("Applicable", ChannelModel.CP_MANDOWNPROFILEITEM)]
        [HostNode("Visible", ChannelModel.CP_MANDOWNPROFILEITEM)]
        [ReferSet(RootModel.VirtualRadioOptions)]
        [ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ASTRO | ProductFamily.R5Family)]
        public static bool EmergencySystem_MD_Visible(INode self)
        {
            return DigitalEmergencyEnabledOrNotInDigitalChannel(self);
        }
        /// <summary>
        /// Example: with DigitalEmergencyEnabled off, the field is hidden on a digital channel but
        /// stays visible on any channel IsInDigitalChannel rejects. With the option on, every
        /// channel shows it.
        /// </summary>
        private static bool DigitalEmergencyEnabledOrNotInDigitalChannel(INode self)
        {
            return self.CreateVirtualOptionsFields().DigitalEmergencyEnabled
                   || !self.Cast<IField>().IsInDigitalChannel();
        }

    }
}
