using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]727101
    * [CMP_ID]725968
    * *************************************
    * CURRENT USAGE:
    * Used by oir LinkEstablishment.BR_SFRECACRSSITHRSHD field (i.e. in orm LinkEstablishment)
    * 
    * Converter is no longer needed for currently supported featuresets (Stingray II, Sahara II), and
    * is not used anywhere in the Sahara or Stingray oir and orm files.  This value converter is ONLY used by
    * platforms the CP spec describes as having "Utilitarian Fixups", which are a way to support legacy
    * v7.21 behavior (where the CPS used to not read the codeplug into pco directly, and would instead just copy
    * binary blobs).
    * 
    * PURPOSE OF THIS CONVERTER (based on legacy behavior):
    * BR_SFRECACRSSITHRSHD : add 130 to db value to get packed codeplug value, subtract 130 from
    *                        packed codeplug value to get db value.
    * 
    * NOTE: We deliberatly do not reference Sahara, as Sahara is not in the feature set implied by this codeplug.
    * */
    [BLValueConverter("LinkEstablishment", "BR_SFRECACRSSITHRSHD", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)32, "")]      // Note: Sahara 2 has identical behavior to Stingray 2
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "This code is VERY clear, in its original format.  No need for formatting changes just to please the StyleCop algorithm.")]
    public class BrSfrecacrssithrshdPackConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// The offset must match in pack and unpack, so changing it in one place breaks the round
        /// trip.
        /// </summary>
        private const int CodeplugToGUITranslation = 130;   // See TSB section 8.6.4.
                                                            // ASSUMPTION: “add 130" and  "subtract 130” will be declared as INT values from this COVERTER ONLY and in no other way in the full codeplug processing chain.
        public override void Pack(IField dlField)
        {
            // Example: a threshold of -100 packs as 30, and a CP value of 30 unpacks to -100.
            var myField = dlField.Cast<IIntegerField>();
            var bpsToDbField = myField.GetSiblingNotNull<IIntegerField>("BR_SFRECACRSSITHRSHD");

            // Add to get the proper packed value.  Safe to do now, because the field has already been validated
            myField.CPValue = bpsToDbField.Value + BrSfrecacrssithrshdPackConverter.CodeplugToGUITranslation;   // convert from db value to encoded 
        }

        /// <summary>
        /// Unpack subtracts the same offset that pack adds, so the two directions invert each
        /// other.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            var myField = dlField.Cast<IIntegerField>();
            var bpsToDbField = myField.GetSiblingNotNull<IIntegerField>("BR_SFRECACRSSITHRSHD");
            // The CP value is parsed as a decimal integer with the invariant culture before the
            // offset is removed.
            int packedValue = Convert.ToInt32(bpsToDbField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo); // packed Ms value is decimal
            myField.Value = packedValue - BrSfrecacrssithrshdPackConverter.CodeplugToGUITranslation;   // convert from packed codeplug value to db value
        }
    }
}
