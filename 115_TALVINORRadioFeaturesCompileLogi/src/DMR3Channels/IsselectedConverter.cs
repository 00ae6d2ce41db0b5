using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    /// <summary>
    /// Converter for DMR3 Channel Plan IsSelected.
    /// MGNIS-2305
    /// FlexWan CPS : Channel plan and source list not supported as CustomVirtualRadio
    /// 0x0044
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("DMR3Sites", "ISSELECTED", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class IsselectedConverter : UnpackOnlyConverter
    {
        public IsselectedConverter()
        {
            // The stored value is never read, so its absence is not treated as an error.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var val = dlField.Cast<IBoolField>();
            // Every unpacked site comes back selected, whatever the image holds.
            val.Value = true;
        }
    }
}
