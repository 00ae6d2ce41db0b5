/*
 * Packs ERS_AUTHREQUIRED from the DMR3 system selected in the sibling CP_DMR3SYSTEM reference when
 * one is selected, and through normal CPBoolConverter packing otherwise.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "ERS_AUTHREQUIRED",
        ProductFamily.RS_SLR8000)]
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "ERS_AUTHREQUIRED",
        ProductFamily.RS_QUANTAR_BASE,
        "03.00.00")]
    public class ErsAuthrequiredConverter : CPBoolConverter 
    {
        public override void Pack(IField dlField) 
        {
            // A null from either GetSibling or SelRecord sends the pack to the base converter.
            IRecord dmrErsSysSelRecord = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM")?.SelRecord;
            if (dmrErsSysSelRecord != null)
            {
                IBoolField fd_dmr3_authrequired = dmrErsSysSelRecord.GetFieldNotNull<IBoolField>("DMR3SYS_AUTHREQUIRED");
                // The selected system's DMR3SYS_AUTHREQUIRED value is written straight to CPValue,
                // taking precedence over this field's own value.
                dlField.CPValue = fd_dmr3_authrequired.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
