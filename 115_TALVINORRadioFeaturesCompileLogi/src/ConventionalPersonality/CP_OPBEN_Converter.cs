/*
 * Packs a boolean that depends on the radio-level flag FD_OBCPB. When the flag is off, the field's
 * default is packed whatever the user chose. When it is on, normal CPBoolConverter packing
 * applies.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_OPBEN", ProductFamily.Subscriber | ProductFamily.StudentLpgr, "")]
    public class CP_OPBEN_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField boolField = ConvertTo<IBoolField>(dlField);
            // Only the first Radios record is consulted.
            IRecord radio = dlField.GetRecSetOfTopLevel("Radios")[0];//Radio.xml

            bool isEnabled = (radio.GetField("FD_OBCPB") as IBoolField).Value;
            if (!isEnabled)
            {//only set default value to disabled OPBEN when radio doesn't have Open Breath Calls feature
                // The stored user value is ignored here, and only Default is packed.
                Pack(boolField, boolField.Default);
            }
            else
            {
                base.Pack(boolField);
            }
        }
    }
}
