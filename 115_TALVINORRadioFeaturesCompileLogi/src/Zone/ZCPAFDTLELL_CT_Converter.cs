/*
 * Pack-only converter that writes into the CT field the alias of the personality referenced by
 * sibling ZP_PERSIT. The field it reads the alias from depends on the referenced set type.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Zone
{
    [BLValueConverterAttribute("ZoneItems", "ZCPAFDTLELL_CT", ProductFamily.APXC4)]
    public class ZCPAFDTLELL_CT_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField ctField = dlField as IStrField;
            IRefField perSetRef = ctField.GetSibling("ZP_PERSIT") as IRefField;
            // If the reference is a prepend value or selects no record, the CP value is left
            // unchanged.
            if (!perSetRef.IsValuePrepend && perSetRef.SelRecord != null)
            {
                IRecord perSet = perSetRef.SelRecord;
                // Set types other than the two names checked here also leave the CP value
                // unchanged.
                if (perSetRef.CurReferSetType == "ConventionalPersonality")
                {
                    IStrField perAliasSField = perSet.GetChild("CP_CNVPERSALIAS") as IStrField;
                    ctField.CPValue = perAliasSField.Value;
                }
                else if (perSetRef.CurReferSetType == "CommonTypeIITrunkingPersonality")
                {
                    IStrField perAliasSField = perSet.GetChild("TrkPerGeneralTrunkingPersonalityName_A12659") as IStrField;
                    ctField.CPValue = perAliasSField.Value;
                }
            }
        }
    }
}
