/*
 * Packs a boolean gated by two radio-level flags. When the first Radios record has neither
 * FD_PRVCPB nor FD_ENHPRVCPB set, the field's default is packed. Otherwise normal CPBoolConverter
 * packing applies.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_VOICEPRIVACYEN", ProductFamily.Subscriber, "")]
    public class CP_VOICEPRIVACYEN_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField boolField = ConvertTo<IBoolField>(dlField);
            IRecord radio = (dlField.GetRecSetOfTopLevel("Radios")[0] as IRecord);
            IBoolField privacyField = radio.GetField("FD_PRVCPB") as IBoolField;       //Radio.xml
            IBoolField enhprivacyField = radio.GetField("FD_ENHPRVCPB") as IBoolField;   //Radio.xml
            // Both flags must be false to force the default. For example, FD_PRVCPB false with
            // FD_ENHPRVCPB true still takes the base path.
            if (!privacyField.Value &&
                 !enhprivacyField.Value)
            {
                Pack(boolField, boolField.Default);
            }
            else
            {
                base.Pack(boolField);
            }
        }
    }
}
