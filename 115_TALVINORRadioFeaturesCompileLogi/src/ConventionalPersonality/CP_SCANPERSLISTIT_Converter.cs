/*
 * Packs CP_SCANPERSLISTIT from the combined sibling reference CP_SCNROAMLISTIT. When that
 * reference currently points into the ScanItems set, its selected record is packed here; otherwise
 * the none choice is packed. UnPack is empty because the combined field is rebuilt from this one
 * by its own converter.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SCANPERSLISTIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Subscriber)]
    public class CP_SCANPERSLISTIT_Converter : BLRefFieldConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField thisField = dlField as IRefField;
            IRefField ScanRoamList = dlField.GetSibling("CP_SCNROAMLISTIT") as IRefField;
            if (ScanRoamList.CurReferSetType == "ScanItems")
            {
                base.Pack(thisField, ScanRoamList.SelRecord);
            }
            else
            {
                base.Pack(thisField, CP_SCANPERSLISTIT_Lov.ID_NONE.Key);
            }
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
