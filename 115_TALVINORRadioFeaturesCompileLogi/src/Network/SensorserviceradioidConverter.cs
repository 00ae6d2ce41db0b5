/*
 * Unpacks the APX sensor service radio ID by combining three sibling sensor-server address parts
 * into one integer. Part 3 is the low byte, part 2 is shifted left 8 bits and part 1 is shifted 16
 * bits; part 0 is not read.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_SENSORSERVICERADIOID", ProductFamily.APX)]
    public class SensorserviceradioidConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            var IPAddress = dlField.GetSiblingNotNull<IIntegerField>("NETSET_SENSORSERVERIPADDRESS3");
            var IPAddress2 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_SENSORSERVERIPADDRESS2");
            var IPAddress1 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_SENSORSERVERIPADDRESS1");
            // Example: parts 1, 2 and 3 holding 1, 2 and 3 give 3 + 512 + 65536 = 66051. Parts
            // above 255 overlap the next byte.
            dlField.Cast<IIntegerField>().Value = Convert.ToInt32(IPAddress.CPValue, NumberFormatInfo.InvariantInfo) +
                (Convert.ToInt32(IPAddress2.CPValue, NumberFormatInfo.InvariantInfo) << 8) +
                (Convert.ToInt32(IPAddress1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
}
