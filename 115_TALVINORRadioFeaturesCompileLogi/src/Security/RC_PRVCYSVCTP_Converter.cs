/*
 * Packs the privacy service type. It falls back to NONE when the first Radios record has the
 * matching privacy feature flag turned off.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    /// <summary>
    /// BL value converter for privacy service type
    /// </summary>
	[BLValueConverter("Security", "RC_PRVCYSVCTP", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.KIRIN, "")]
	public class RC_PRVCYSVCTP_Converter : CPListConverter
	{
        public override void Pack(IField dlField)
        {
            IListField field = ConvertTo<IListField>(dlField);
            
            var rcRadios = ((INodePath)field).GetRecSetOfTopLevel("Radios");
            var fdPrcyPB = (IBoolField)((INode)rcRadios[0]).GetChild("FD_PRVCPB");
            var fdEnhPrvcyPB = (IBoolField)((INode)rcRadios[0]).GetChild("FD_ENHPRVCPB");
            
            // Example: ENHPRVCY selected while FD_ENHPRVCPB is false packs the CP value of NONE.
            // BASICPRVCY with FD_PRVCPB true goes through the base list conversion.
            if ((!fdPrcyPB.Value && field.Value == Consts.RC_PRVCYSVCTP_Lov.BASICPRVCY.Key) || (!fdEnhPrvcyPB.Value && field.Value == Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key))
            {
                // Only CPValue changes here; the field's Value keeps the user's original choice.
                field.CPValue = field.ValueChoiceMap.FindCPValueByStringValue(Consts.RC_PRVCYSVCTP_Lov.NONE.Key);
                return;
            }

            base.Pack(dlField);
        }
    }
}
