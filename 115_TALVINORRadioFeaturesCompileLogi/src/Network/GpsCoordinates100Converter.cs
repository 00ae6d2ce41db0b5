/*
 * Converts the two repeater GPS decimals in both directions using hundredths stored as a 16-bit
 * two's-complement raw value. Pack and UnPack mirror each other around the field's Max.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "GPS_LOCATIONREPEATERLATITUDE", ProductFamily.MtsProducts | ProductFamily.MtsNet4_7)]
    [BLValueConverter("Network", "GPS_LOCATIONREPEATERLONGITUDE", ProductFamily.MtsProducts | ProductFamily.MtsNet4_7)]
    public class GpsCoordinates100Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField decField = dlField.Cast<IDecimalField>();
            if (decField.Value >= Convert.ToDecimal(0))
            {
                // Non-negative values are scaled by 100 and cast, which truncates any further
                // fraction.
                decField.CPValue = (long)(decField.Value * 100);
            }
            else
            {
                // Negatives wrap into 16 bits. For example, -12.34 becomes 65536 - 1234 = 64302.
                decField.CPValue = 0x10000 + Convert.ToInt64(decField.Value * 100);
            }
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField decField = dlField.Cast<IDecimalField>();
            int cpValue = Convert.ToInt32(decField.CPValue, NumberFormatInfo.InvariantInfo);
            // Raw values from 0 up to Max times 100 are read as positive. Anything above that is
            // treated as a wrapped negative.
            if (cpValue >= 0 && cpValue <= (decField.Max * 100))
            {
                decField.Value = Convert.ToDecimal(cpValue / 100.0);
            }
            else
            {
                // Undoes the wrap. For example, 64302 gives (64302 - 65536) / 100 = -12.34,
                // provided 64302 is above Max times 100.
                decField.Value = Convert.ToDecimal((cpValue - 0x10000) / 100.0);
            }
        }
    }
}
