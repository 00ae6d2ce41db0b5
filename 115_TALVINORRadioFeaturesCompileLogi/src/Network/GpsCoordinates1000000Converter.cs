/*
 * Packs the two Mototrbo GPS decimal fields into an unsigned 32-bit raw value scaled by one
 * million. There is no unpack step.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("DMR3Sites", "SLIST_GPSLATITUDE", ProductFamily.Mototrbo)]
    [BLValueConverter("DMR3Sites", "SLIST_GPSLONGITUDE", ProductFamily.Mototrbo)]
    public class GpsCoordinates1000000Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField decField = dlField.Cast<IDecimalField>();
            if (decField.Value >= Convert.ToDecimal(0))
            {
                // Non-negative values are scaled and cast; the cast truncates toward zero.
                decField.CPValue = (long)(decField.Value * 1000000);
            }
            else
            {
                // Negatives are stored as 2^32 plus the scaled value, which is their 32-bit two's
                // complement. For example, -1.5 gives 4294967296 - 1500000 = 4293467296.
                decField.CPValue = (0xFFFFFFFF + 1L) + Convert.ToInt64(decField.Value * 1000000);
            }
        }
    }
}
