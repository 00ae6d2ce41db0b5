/*
 * Unpacks the CP_RASDATAITEM reference for VIDEO. A reference that was resolved but points at no
 * record is first turned into an unresolved one.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality",
        "CP_RASDATAITEM",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VIDEO, "")]
    public class RasAliasRefConverter : BLRefFieldConverter
    {
        public RasAliasRefConverter()
        {
            // Clears the base flag checkCPValueForUnpack for every instance.
            checkCPValueForUnpack = false;
        }
        public override void UnPack(IField dlField)
        {
            if(dlField.Cast<IRefField>().CPValue is ReferenceValue cpValue)
            {
                // A value that is already Unresolved, or one whose field does not exist in CP, is
                // passed on unchanged.
                if(cpValue.ResolveStatus != ResolvedStatus.Unresolved
                    && !cpValue.FieldNotExistInCP
                    && cpValue.ReferRecord == null)
                {
                    dlField.CPValue = new ReferenceValue()
                    {
                        IshItemName = new IshItemName(0),
                        ResolveStatus = ResolvedStatus.Unresolved
                    };
                }
            }
            base.UnPack(dlField);
        }
    }
}
