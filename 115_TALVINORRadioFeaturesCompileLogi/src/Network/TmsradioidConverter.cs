/*
 * Unpacks the TMS radio ID for APXNEXT and ASTRO25 from the sibling TMS gateway address parts.
 * Part 3 is the low byte, part 2 is shifted 8 bits and part 1 is shifted 16 bits, while part 0 is
 * ignored; there is no pack step.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_TMSRADIOID", ProductFamily.APXNEXT | ProductFamily.ASTRO25)]
    public class TmsradioidConverter : UnpackOnlyConverter
    {
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            var IPAddress = dlField.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("NETSET_TMSGWIPADDR3");
            var IPAddress2 = dlField.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("NETSET_TMSGWIPADDR2");
            var IPAddress1 = dlField.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("NETSET_TMSGWIPADDR1");
            // Example: parts 1, 2 and 3 holding 10, 0 and 5 give 5 + 0 + 655360 = 655365. Each
            // part goes through invariant-culture integer conversion.
            dlField.Cast<BL.Core.Interface.IIntegerField>().Value = Convert.ToInt32(IPAddress.CPValue, NumberFormatInfo.InvariantInfo) +
                (Convert.ToInt32(IPAddress2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
                (Convert.ToInt32(IPAddress1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
