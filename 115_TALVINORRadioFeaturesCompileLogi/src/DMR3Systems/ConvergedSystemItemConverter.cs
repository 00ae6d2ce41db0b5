/*
 * Packs the DMR3SYS_CONVERGEDSYSTEMIT reference field through the inherited reference-field
 * packing, passing the NONE key of ConvergedSystemItem_Lov as the second argument. Unpacking is
 * left to BLRefFieldConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    [BLValueConverter("DMR3Systems", "DMR3SYS_CONVERGEDSYSTEMIT", ProductFamily.CPS, "21.24.00")]
    public class ConvergedSystemItemConverter : BLRefFieldConverter
    {
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IRefField>();
            base.Pack(field, ConvergedSystemItem_Lov.NONE.Key);
        }


    }
}
