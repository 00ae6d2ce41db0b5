/*
 * Packs the RAS key as a hash of the entered text, or as a fixed constant when the text is ∅. It
 * always unpacks to ∅, so unpacking never restores the entered text.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    /// <summary>
    /// BL value converter for RAS key
    /// </summary>
    [BLValueConverter("RASKeys", "RASDATA_RASKEY", ProductFamily.KIRIN, "")]
    public class RASDATA_RASKEY_Converter : AbstractBLValueConverter
    {
        public RASDATA_RASKEY_Converter()
            : base()
        {
            checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
            IStrField strField = ConvertTo<IStrField>(dlField);
            
            if (strField.Value.Equals("∅"))
			{
	            // ∅ is stored as a fixed unsigned 64-bit constant instead of as a hash of the
	            // symbol.
	            strField.CPValue = 72057594037927935ul;
			}
            else
            {
                // Any other text, including an empty string, is hashed by
                // CompileUtility.GetHashValue.
                strField.CPValue = CompileUtility.GetHashValue(strField.Value);
            }
        }

        public override void UnPack(IField dlField)
        {
            IStrField strField = ConvertTo<IStrField>(dlField);
            
            strField.Value = "∅";
        }
    }
}
