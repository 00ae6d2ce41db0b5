using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Read/Write BL Value converter CP_CALLBUTTON1KEYUPTEL, CP_CALLBUTTON2KEYUPTEL ... CP_CALLBUTTON6KEYUPTEL.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON1KEYUPTEL", (ProductFamily)8324, "")]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON2KEYUPTEL", (ProductFamily)8324, "")]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON3KEYUPTEL", (ProductFamily)8324, "")]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON4KEYUPTEL", (ProductFamily)8324, "")]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON5KEYUPTEL", (ProductFamily)8324, "")]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON6KEYUPTEL", (ProductFamily)8324, "")]
    public class CallConverter : BLRefFieldConverter
    {
        /// <summary>
        /// If the field is not in a 5-Tone channel, set None value for this button, otherwise, unpack this button data from the CP value.
        /// </summary>
        /// <param name="dlField">CP_CALLBUTTON1KEYUPTEL...CP_CALLBUTTON6KEYUPTEL</param>
        public override void UnPack(IField dlField)
        {
            // Outside a 5-Tone channel the button is always set to NONE, whatever value is stored.
            var refField = dlField.Cast<IRefField>();
            if (!refField.IsIn5ToneChannel())
            {
                refField.Value = CP_CALLBUTTON1KEYUPTEL_Lov.NONE.Key;
            }
            else
            {
                // Only inside a 5-Tone channel is the stored reference resolved.
                Unpack(refField, refField.CPValue);
            }
        }
    }
}
