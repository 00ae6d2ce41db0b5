/*
 * Packs ERS_CALLMONAPP3UDPPORT by copying CALL_MONITOR_APPLICATION3_UDPPORT from the record
 * selected in the sibling CP_DMR3SYSTEM reference. When nothing is selected, it uses normal
 * CPIntegerConverter packing.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "ERS_CALLMONAPP3UDPPORT",
        ProductFamily.RS_MCD5000)]
    public class ErsCallmonapp3UdpportConverter :  CPIntegerConverter
    {
        public override void Pack(IField dlField) 
        {
            // This is null when GetSibling or SelRecord gives null.
            IRecord dmr3ErsSelRecord = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM")?.SelRecord;
            if (dmr3ErsSelRecord != null)
            {
                IIntegerField fd_MonPort = dmr3ErsSelRecord.GetFieldNotNull<IIntegerField>("CALL_MONITOR_APPLICATION3_UDPPORT");
                // The integer is written straight to CPValue without going through base.Pack.
                dlField.CPValue = fd_MonPort.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
