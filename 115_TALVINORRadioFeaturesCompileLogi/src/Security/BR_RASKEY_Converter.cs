/*
 * Packs BR_RASKEY for BPLUS from the sibling RASDATA_RASKEY, choosing a hash or a constant by mode
 * and value.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

using System;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
	[BLValueConverter("RASKeys", "BR_RASKEY", productFamily: ProductFamily.BPLUS, Version = "")]
	public class BR_RASKEY_Converter : PackOnlyConverter
	{
        public override void Pack(IField dlField)
		{
			IStrField dlField_converted = ConvertTo<IStrField>(dlField.GetSibling("RASDATA_RASKEY") as IField);
            
            // The mode is read from BR_RASMODE in the first Security record. When it equals the
            // disabled key, the default is hashed and the entered value, even "∅", is ignored,
            // because this check comes first.
            if(ConvertTo<IListField>(((INodePath)dlField.GetRecSetOfTopLevel("Security")[0]).GetField("BR_RASMODE")).Value== BR_RASMODE_Lov.STR_DISABLED.Key)
            {
                dlField.CPValue = CompileUtility.GetHashValue(dlField_converted.Default);
            }
            else if(dlField_converted.Value.Equals("∅"))
            {
                // Only when the mode is not disabled and the value is exactly "∅" is this fixed
                // constant stored instead of a hash.
                dlField.CPValue = 72057594037927935ul;
            }
            else
                dlField.CPValue = CompileUtility.GetHashValue(dlField_converted.Value);
		}
	}
}
