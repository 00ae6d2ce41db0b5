/*
 * Computes NETSET_USBINDTRTDESTRADIOID on unpack from octets 1 to 3 of the sibling
 * NETSET_USBINDTRTIPADDR fields, leaving octet 0 out.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_USBINDTRTDESTRADIOID", ProductFamily.MtsProducts | ProductFamily.DM7000)]
    public class DestinationradioidNetsetUsbindtrtdestradioidConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField ip3 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_USBINDTRTIPADDR3");
            IIntegerField ip2 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_USBINDTRTIPADDR2");
            IIntegerField ip1 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_USBINDTRTIPADDR1");

            // Octet 3 is the low byte, octet 2 is shifted by 8 and octet 1 by 16. For example, 0,
            // 1 and 255 give 255 + 256 + 0 = 511.
            dlField.Cast<IIntegerField>().Value =
                Convert.ToInt32(ip3.CPValue, NumberFormatInfo.InvariantInfo) +
               (Convert.ToInt32(ip2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
               (Convert.ToInt32(ip1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
