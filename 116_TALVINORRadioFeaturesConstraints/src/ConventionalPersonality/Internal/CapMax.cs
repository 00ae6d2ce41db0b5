/*
 * Constraint hooks for ConventionalPersonality nodes, mostly turning on whether the field sits in
 * a Capmax channel according to IsInCapmaxChannel. Visibility and applicability hooks hide the
 * frequency, color code and per-slot GPS and SCF nodes inside Capmax channels, while DMR3 site and
 * channel nodes are always hidden for TRBO. Validators reject specific list keys, sending an error
 * code and then returning false. ProductCPVersion attributes tie hooks to product families, so the
 * same node, such as CP_TXFREQ, has separate TRBO and ASTRO visibility hooks with the same rule.
 */
namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class CapMax
    {
        /// <summary>
        /// Both Applicable and Visible for the two DMR3 nodes are answered by one method, so they
        /// stay hidden and inapplicable together.
        /// </summary>
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_DMR3Sites)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_DMR3Channels)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_DMR3Sites)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_DMR3Channels)]
        [ProductCPVersion(Product = ProductFamily.TRBO)]
        public static bool DMR3Site_Par_Visible(INode self)
        {
            // The result is constant for TRBO and ignores the channel type.
            return false;
        }
        
        [HostNode("Valid_ItemValue", ConventionalPersonalityXPath.CP_INTRPTMSGDLY_RPTR)]
        [ProductCPVersion(Product = ProductFamily.ASTRO)]
        public static bool MessagingDelayMs_Rep_Valid(INode self, string value)
        {
            // Every branch below reassigns result, so the initial true value is never returned as
            // is.
            bool result = true;
            // Only three keys pass: STR_90 and STR_60 in any channel, and STR_150 only in a Capmax
            // channel. For example, STR_150 outside Capmax gives false and sends the error, and
            // any other key is rejected in every channel.
            if (value == CP_INTRPTMSGDLY_RPTR_Lov.STR_150.Key)
            {
                result = self.Cast<IField>().IsInCapmaxChannel();
            }
            else if (value == CP_INTRPTMSGDLY_RPTR_Lov.STR_90.Key || value == CP_INTRPTMSGDLY_RPTR_Lov.STR_60.Key)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            // Both rejection paths report the same error code, so it does not say which rule
            // failed.
            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.CP_MESSAGING_DELAY_NOT_ALLOWED);
            }
            return result;
        }

        /// <summary>
        /// The method is registered as an item-value check even though its name says prepend.
        /// </summary>
        [HostNode("Valid_ItemValue", ConventionalPersonalityXPath.CP_TXCOMPUDPIPHEADEN)]
        public static bool CompressedUDPDataHeader_Par_ValidPrepend(INode self, string value)
        {
            // MSI_UDP_HEADER is rejected only in Capmax channels; elsewhere every value passes.
            if (self.Cast<IField>().IsInCapmaxChannel() && value == CP_TXCOMPUDPIPHEADEN_Lov.MSI_UDP_HEADER.Key)
            {
                self.SendInvalidError(CPSErrorCodes.CP_TXCOMPUDPIPHEADEN_MOTOTRBO_HEADER_NOT_ALLOWED);
                return false;
            }
            return true;
        }

        /// <summary>
        /// One check covers the DMR3 system, sites and channels prepend values.
        /// </summary>
        [HostNode("Valid_PrependValue", "CP_DMR3SYSTEM")]
        [HostNode("Valid_PrependValue", ConventionalPersonalityXPath.CP_DMR3Sites)]
        [HostNode("Valid_PrependValue", ConventionalPersonalityXPath.CP_DMR3Channels)]
        public static bool Dmr3_ValidPrepend(INode self, string item)
        {
            // The item is compared with the NONE key of the CP_ENHCPRVCYIT list, and only inside a
            // Capmax channel.
            if (self.Cast<IField>().IsInCapmaxChannel() && item == CP_ENHCPRVCYIT_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.CP_DMR3_IGNORE_SELECTION_NOT_ALLOWED);
                return false;
            }
            return true;
        }      
        
        [HostNode("Valid_ItemValue", ConventionalPersonalityXPath.CP_LOCATIONDATADELIVERYMODE)]
        public static bool CP_LOCATIONDATADELIVERYMODE_ValidItemValue(INode self, string value)
        {
            // The channel test is negated here: PERIODIC_LOCATION_DATA_NOT_ALLOWED is rejected
            // outside Capmax channels and accepted inside them.
            if (!self.Cast<IField>().IsInCapmaxChannel() && CP_LOCATIONDATADELIVERYMODE_Lov.PERIODIC_LOCATION_DATA_NOT_ALLOWED.Key.EqualsOrdinal(value))
            {
                self.SendInvalidError(CPSErrorCodes.PERIODIC_LOCATION_DATA_NOT_ALLOWED_ERROR);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Registered for APX at version 11.00 and for Mototrbo3_9.
        /// </summary>
        [HostNode("Valid_ItemValue", ConventionalPersonalityXPath.CP_OTARMODE)]
        [ProductCPVersion(Product = ProductFamily.APX, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.Mototrbo3_9)]
        public static bool OTARMode_Par_ValidChoice(INode self, string value)
        {
            // AHOY_DISABLED is rejected only in Capmax channels.
            if (self.Cast<IField>().IsInCapmaxChannel() && CP_OTARMODE_Lov.AHOY_DISABLED.Key == value)
            {
                self.SendInvalidError(CPSErrorCodes.CP_OTARMODE_AHOY_DISABLED_NOT_ALLOWED);
                return false;
            }
            return true;
        }

        /// <summary>
        /// TRBO hook for the four frequency nodes, answering both Visible and Applicable.
        /// </summary>
        [HostNode("Visible", ConventionalPersonalityXPath.CP_RXREFFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_RXREFFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_TXREFFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_TXREFFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_TXFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_TXFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_RXFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_RXFREQ)]
        [ProductCPVersion(Product = ProductFamily.TRBO)]
        public static bool RefFrequency_MHz_ChannelType_Par_Visible(INode self)
        {
            // The nodes are shown and applicable only outside Capmax channels.
            return !(self.Cast<IField>().IsInCapmaxChannel());
        }

        /// <summary>
        /// TRBO hook for color code, with the same Capmax rule as the frequency hook above.
        /// </summary>
        [HostNode("Visible", ConventionalPersonalityXPath.CP_COLORCODE)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_COLORCODE)]
        [ProductCPVersion(Product = ProductFamily.TRBO)]
        public static bool ColorCode_ChannelType_Par_Visible(INode self)
        {
            return !(self.Cast<IField>().IsInCapmaxChannel());
        }

        /// <summary>
        /// ASTRO hook for the frequency and color code nodes plus the slot 1 and slot 2 GPS and SCF
        /// nodes, all governed by one rule.
        /// </summary>
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_TXFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_TXFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_RXFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_RXFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_COLORCODE)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_COLORCODE)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_RXREFFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_RXREFFREQ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_TXREFFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_TXREFFREQ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S1SCHGPSSLTEN)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S1SCHGPSSLTEN)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S2SCHGPSSLTEN)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S2SCHGPSSLTEN)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S1SCHGPSWDSZ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S1SCHGPSWDSZ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S2SCHGPSWDSZ)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S2SCHGPSWDSZ)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S1SCHGPSPRWDRSV)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S1SCHGPSPRWDRSV)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S2SCHGPSPRWDRSV)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S2SCHGPSPRWDRSV)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S1SCF)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S1SCF)]
        [HostNode("Visible", ConventionalPersonalityXPath.CP_S2SCF)]
        [HostNode("Applicable", ConventionalPersonalityXPath.CP_S2SCF)]
        [ProductCPVersion(Product = ProductFamily.ASTRO)]
        public static bool DMR3Trunking_Visible(INode self)
        {
            // Every listed node is hidden and inapplicable in a Capmax channel and shown
            // elsewhere.
            return !(self.Cast<IField>().IsInCapmaxChannel());
        }
    }
}
