/*
 * Derives the NETSET_ARSRADIOID integer on unpack from three sibling address-octet fields. There
 * is no pack step, so values only flow from the octets into this field, and octet 0 takes no part.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ARSRADIOID", (ProductFamily)8374)]
    public class ArsRadioIdConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField arsSrvrIpAddr3 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_ARSSVRIPADDR3");
            IIntegerField arsSrvrIpAddr2 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_ARSSVRIPADDR2");
            IIntegerField arsSrvrIpAddr1 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_ARSSVRIPADDR1");

            // Octet 3 is the low byte, octet 2 is shifted 8 bits and octet 1 is shifted 16 bits.
            // For example, octets 1, 2 and 3 holding 10, 20 and 30 give 30 + 5120 + 655360 =
            // 660510.
            dlField.Cast<IIntegerField>().Value =
                   Convert.ToInt32(arsSrvrIpAddr3.CPValue, NumberFormatInfo.InvariantInfo) +
                  (Convert.ToInt32(arsSrvrIpAddr2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
                  (Convert.ToInt32(arsSrvrIpAddr1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
