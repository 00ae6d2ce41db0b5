/*
 * Derives NETSET_LIPSERVERID on unpack from octets 1 to 3 of the sibling NETSET_LIPSERVERIPADDRESS
 * fields. It is registered for DM7000 with a version string and for MtsProducts.
 */
using System;
using System.Globalization;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_LIPSERVERID", ProductFamily.DM7000, "16.00.00")]
    [BLValueConverter("Network", "NETSET_LIPSERVERID", ProductFamily.MtsProducts)]
    public class LipServerIdConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField ip3 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_LIPSERVERIPADDRESS3");
            IIntegerField ip2 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_LIPSERVERIPADDRESS2");
            IIntegerField ip1 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_LIPSERVERIPADDRESS1");

            // Octet 3 is the low byte, octet 2 is shifted 8 bits and octet 1 is shifted 16 bits.
            // For example, 0, 0 and 7 give 7, and 1, 0 and 0 give 65536.
            dlField.Cast<IIntegerField>().Value =
                Convert.ToInt32(ip3.CPValue, NumberFormatInfo.InvariantInfo) +
               (Convert.ToInt32(ip2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
               (Convert.ToInt32(ip1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
