/*
 * Converts the enhanced privacy key string. The field's Default is packed unless the Security
 * record's privacy type is ENHPRVCY. The symbol ∅ is packed as FFFFFFFFFF and unpacked back from
 * it.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("EnhancedPrivacyKeys", "ENHPRI_PKEY", ProductFamily.KIRIN,"")]
    public class ENHPRI_PKEY_Converter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField strField = ConvertTo<IStrField>(dlField);
            var rcPrcySVCType = ((INodePath)((INodePath)dlField).GetRecSetOfTopLevel("Security")[0]).GetField("RC_PRVCYSVCTP") as IListField;
            // This compares the list Value, so the user's choice decides, even where
            // RC_PRVCYSVCTP_Converter packs NONE.
            if (rcPrcySVCType.Value != RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                strField.CPValue = strField.Default;
                return;
            }
            if (strField.Value.Equals("∅"))
			{
                Pack(strField, "FFFFFFFFFF");
            }
			else
			{
				base.Pack(dlField);
			}
        }
        public override void UnPack(IField dlField)
        {
			base.UnPack(dlField);

            IStrField strField = ConvertTo<IStrField>(dlField);
            // Example: 00FFFFFFFFFF trims to FFFFFFFFFF and is shown as ∅.
            strField.Value = strField.Value.TrimStart('0');
			if (strField.Value.Equals("FFFFFFFFFF"))
			{
				strField.Value = "∅";
			}
		}
    }
}
