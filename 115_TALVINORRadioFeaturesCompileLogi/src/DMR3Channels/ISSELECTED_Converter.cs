/*
 * Marks each DM5 DMR3 site as selected on unpack, regardless of what was stored.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    [BLValueConverter("DMR3Sites", "ISSELECTED", ProductFamily.DM5)]
    public class ISSELECTED_Converter: UnpackOnlyConverter
    {
        public ISSELECTED_Converter()
        {
            // Disables the base CP-value check for unpack, because this converter sets the value
            // without reading any CP value.
            checkCPValueForUnpack = false;
        }
        
        public override void UnPack(IField dlField)
        {
            IBoolField tgtField = ConvertTo<IBoolField>(dlField);
            tgtField.Value = true;    
        }
    } 
}
