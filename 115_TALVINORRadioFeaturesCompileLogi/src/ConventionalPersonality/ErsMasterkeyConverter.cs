using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality {
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_MASTERKEY", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsMasterkeyConverter : CPStringConverter {
        /// <summary>
        /// The master key string is copied straight from the linked system's MASTERKEY when a
        /// system is selected. Otherwise the base string packing applies.
        /// </summary>
        public override void Pack(IField dlField) {

            //Get DMR3System, use ref value since master key is not always needed and to improve performance
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                //sys controller exists, directly use its value 
                IStrField sysConField = sysConRecord.GetFieldNotNull<IStrField>("MASTERKEY");
                dlField.CPValue = sysConField.Value;
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
}
