/*
 * Packs CP_STSRCHLSTIT from the combined sibling reference CP_SCNROAMLISTIT. When that reference
 * points into the RoamList set, its selected record is packed; otherwise the none choice is
 * packed. UnPack is empty because the combined field is rebuilt from this one and
 * CP_SCANPERSLISTIT by its own converter.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_STSRCHLSTIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.SUBSCRIBERGROUP)]
    public class CP_STSRCHLSTIT_Converter : BLRefFieldConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField thisField = dlField as IRefField;
            IRefField ScanRoamList = dlField.GetSibling("CP_SCNROAMLISTIT") as IRefField;
            if (ScanRoamList.CurReferSetType == "RoamList")
            {
                base.Pack(thisField, ScanRoamList.SelRecord);
            }
            else
            {
                base.Pack(thisField, CP_STSRCHLSTIT_Lov.ID_NONE.Key);
            }
        }

        public override void UnPack(IField dlField)
        {
        }
    }

}
