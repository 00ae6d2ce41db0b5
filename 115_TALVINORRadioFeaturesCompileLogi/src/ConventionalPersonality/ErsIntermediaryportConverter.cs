/*
 * Packs the intermediary UDP port for LIMA, taking the integer DMR3SYS_CONTROLLER_UDPPORT from the
 * selected DMR3 system record.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDINTERMEDIARYPORT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsIntermediaryportConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {

            //Get DMR3System, use ref value to improve performance
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
            // This reads the same system record as the intermediary IP converters, so address and
            // port come from the same controller.
            if(sysConRecord != null)
            {
                //sys controller exists, directly use its value 
                IIntegerField sysConField = sysConRecord.GetFieldNotNull<IIntegerField>("DMR3SYS_CONTROLLER_UDPPORT");
                dlField.CPValue = sysConField.Value;
            }
            else
            {
                // With no system selected, the inherited integer packing handles the field's own
                // value.
                base.Pack(dlField);
            }

        }
    }
}
