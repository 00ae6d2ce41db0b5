/*
 * Derives NETSET_BMAID on unpack from octets 1 to 3 of the sibling NETSET_BMAIPADDRESS fields. It
 * is registered twice: once for MtsNet4_7 with a version string, and once for MtsProducts.
 */
using System;
using System.Globalization;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BMAID", ProductFamily.MtsNet4_7, "07.07.00")]
    [BLValueConverter("Network", "NETSET_BMAID", ProductFamily.MtsProducts)]
    public class BatteryManagementServerIdConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField ip3 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BMAIPADDRESS3");
            IIntegerField ip2 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BMAIPADDRESS2");
            IIntegerField ip1 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BMAIPADDRESS1");

            // Octet 3 fills the low byte, octet 2 the next byte and octet 1 bits 16 to 23. For
            // example, 10, 20 and 30 give 30 + (20 << 8) + (10 << 16) = 660510.
            dlField.Cast<IIntegerField>().Value =
                Convert.ToInt32(ip3.CPValue, NumberFormatInfo.InvariantInfo) +
               (Convert.ToInt32(ip2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
               (Convert.ToInt32(ip1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
