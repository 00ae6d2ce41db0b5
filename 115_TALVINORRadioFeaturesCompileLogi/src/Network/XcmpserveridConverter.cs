/*
 * Unpacks the APX XCMP server ID from the sibling XCMP server address parts. Part 3 is the low
 * byte, part 2 is shifted 8 bits and part 1 is shifted 16 bits, while part 0 is not used; there is
 * no pack step.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_XCMPSERVERID", ProductFamily.APX)]
    public class XcmpserveridConverter : UnpackOnlyConverter
    {
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            var ipAddress3 = dlField.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("NETSET_XCMPSERVERIPADDRESS3");
            var ipAddress2 = dlField.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("NETSET_XCMPSERVERIPADDRESS2");
            var ipAddress1 = dlField.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("NETSET_XCMPSERVERIPADDRESS1");
            // Example: parts 1, 2 and 3 holding 0, 1 and 2 give 2 + 256 + 0 = 258. This uses the
            // same layout as the sensor and TMS radio IDs.
            dlField.Cast<BL.Core.Interface.IIntegerField>().Value = Convert.ToInt32(ipAddress3.CPValue, NumberFormatInfo.InvariantInfo) +
                (Convert.ToInt32(ipAddress2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
                (Convert.ToInt32(ipAddress1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
