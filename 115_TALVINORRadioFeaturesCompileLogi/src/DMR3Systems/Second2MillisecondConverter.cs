/*
 * Converts timer fields entered in seconds to milliseconds for the codeplug by multiplying by
 * 1000, for integer and decimal fields alike. The attributes register it for several DMR3Systems
 * timers and one MNISSystem field, each scoped by product family and version string. Only the
 * packing direction is handled, and UnPack throws NotImplementedException.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Multiply 1000
    /// 0x0244
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_TP_TIMER", ProductFamily.MNIS | ProductFamily.DMR3, "")]
    [BLValueConverter("DMR3Systems", "DMR3SYS_TNP_TIMER", ProductFamily.MNIS | ProductFamily.DMR3, "")]
    [BLValueConverter("MNISSystem", "MNISSYS_TRANSMISSION_TOT", ProductFamily.MNIS | ProductFamily.DMR3, "")]
    [BLValueConverter("DMR3Systems", "DMR3SYS_TDENREG", ProductFamily.Wolverine, "03.00.00")]
    [BLValueConverter("DMR3Systems", "DMR3SYS_COMPREHENSIVEHUNTINGTIMER", ProductFamily.DMR3, "03.00.00")]
    [BLValueConverter("DMR3Systems", "ERS_EMERALDGROUPVOICECALLHANG", ProductFamily.Wolverine, "03.00.00")]
    [BLValueConverter("DMR3Systems", "ERS_EMERALDINDIVIDUALVOICECALLHANG", ProductFamily.Wolverine, "03.00.00")]
    [BLValueConverter("DMR3Systems", "ERS_EMERALDEMERGENCYVOICECALLHANG", ProductFamily.Wolverine, "03.00.00")]
    [BLValueConverter("DMR3Systems", "DMR3SYS_TNOSIG", ProductFamily.DMR3, "03.00.00")]
    [BLValueConverter("DMR3Systems", "DMR3SYS_TRECONNECT", ProductFamily.DMR3, "03.00.00")]
    [BLValueConverter("DMR3Systems", "DMR3SYS_TFWPAYLOAD", ProductFamily.DMR3, "03.00.00")]
    public class Second2MillisecondConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // The integer case is tested first; a field that is neither integer nor decimal throws
            // ArgumentException naming the field.
            if (dlField is IIntegerField)
            {
                var valueField = dlField.Cast<IIntegerField>();
                // Example: 30 seconds packs as 30000.
                dlField.CPValue = valueField.Value*1000;
            }
            else if (dlField is IDecimalField)
            {
                var valueField = dlField.Cast<IDecimalField>();
                // Decimal fields keep their fractions: 2.5 seconds packs as 2500, and 0.0005 packs
                // as 0.5, since nothing rounds here.
                valueField.CPValue = valueField.Value * 1000;
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "unexpected type {0}", dlField != null ? dlField.FullName : null));
            }
        }

        public override void UnPack(IField dlField)
        {
            throw new NotImplementedException();
        }
    }
}
