/*
 * Computes NETSET_DTRTDESTRADIOID on unpack from octets 1 to 3 of the sibling NETSET_BTDTRTIPADDR
 * fields. Octet 0 is ignored.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_DTRTDESTRADIOID", ProductFamily.MtsProducts | ProductFamily.DM7000)]
    public class DestinationradioidConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField ip3 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BTDTRTIPADDR3");
            IIntegerField ip2 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BTDTRTIPADDR2");
            IIntegerField ip1 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BTDTRTIPADDR1");

            // The 24-bit result keeps octet 3 low and octet 1 high. For example, 1, 2 and 3 give 3
            // + 512 + 65536 = 66051.
            dlField.Cast<IIntegerField>().Value =
                Convert.ToInt32(ip3.CPValue, NumberFormatInfo.InvariantInfo) +
               (Convert.ToInt32(ip2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
               (Convert.ToInt32(ip1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
