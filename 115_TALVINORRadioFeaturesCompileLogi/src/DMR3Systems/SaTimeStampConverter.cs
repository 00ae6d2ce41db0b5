/*
 * Stamps the SA_TIME_STAMP and TC_TIME_STAMP fields at pack time with the current UTC time as
 * DateTime ticks, counted in 100-nanosecond units. As a result, every pack writes a new value, and
 * two compiles of the same data differ in these fields. UnPack is not supported and throws.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Converter for 3 DMR3 SA_TIME_STAMPs and 1 Mantis TC_TIME_STAMPs (which should be overridden individually)
    /// 0x0244
    /// </summary>
    [BLValueConverter("DMR3Systems", "SA_TIME_STAMP", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    [BLValueConverter("DMR3Systems", "TC_TIME_STAMP", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class SaTimeStampConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            long timeStamp = DateTime.UtcNow.Ticks;
            dlField.CPValue = timeStamp;
        }

        public override void UnPack(IField dlField)
        {
            throw new NotImplementedException();
        }
    }
}
