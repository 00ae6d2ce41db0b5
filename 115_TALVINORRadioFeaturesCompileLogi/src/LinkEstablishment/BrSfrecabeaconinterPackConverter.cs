using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]727193
    * [CMP_ID]725972
    * *************************************
    * CURRENT USAGE:
    * Used by oir LinkEstablishment.BR_SFRECABEACONINTER field (i.e. in orm LinkEstablishment)
    * 
    * Converter is no longer needed for currently supported featuresets (Stingray II, Sahara II), and
    * is not used anywhere in the Sahara or Stingray oir and orm files.  This value converter is ONLY used by
    * platforms the CP spec describes as having "Utilitarian Fixups", which are a way to support legacy
    * v7.21 behavior (where the CPS used to not read the codeplug into pco directly, and would instead just copy
    * binary blobs).
    * 
    * PURPOSE OF THIS CONVERTER (based on legacy behavior):
    * BR_SFRECABEACONINTER : divide by 40
    * Gen 9 (not currently supported, but once it is supported, it will share this behavior):
    * BR_SFRECABEACONDUR: divide by 8
    * BR_SFRECABEACONINTER: divide by 10
    * 
    * NOTE: We deliberatly do not reference Sahara, as Sahara is not in the feature set implied by this codeplug.
    * */
    [BLValueConverter("LinkEstablishment", "BR_SFRECABEACONINTER", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)32, "")]      // Note: Sahara 2 has identical behavior to Stingray 2
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "This code is VERY clear, in its original format.  No need for formatting changes just to please the StyleCop algorithm.")]
    public class BrSfrecabeaconinterPackConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// The interval is stored divided by the field's Step. Example: a value of 800 with Step 40
        /// packs as 20.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var myField = dlField.Cast<IIntegerField>();
            // The sibling looked up here has the same name as this field, so both names refer to
            // the BR_SFRECABEACONINTER value.
            var bpsToSFIDPeriodField = myField.GetSiblingNotNull<IIntegerField>("BR_SFRECABEACONINTER");

            // Divide to get the proper packed bp value.  Safe to do now, because the field has already been validated
            myField.CPValue = bpsToSFIDPeriodField.Value/bpsToSFIDPeriodField.Step;
        }

        /// <summary>
        /// Unpack multiplies by Step, so any remainder lost in integer division during pack does
        /// not come back. Example: 830 with Step 40 packs 20 and returns 800.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            var myField = dlField.Cast<IIntegerField>();
            var bpsToSFIDPeriodField = myField.GetSiblingNotNull<IIntegerField>("BR_SFRECABEACONINTER");

            // The CP value is parsed as a decimal integer using the invariant culture.
            int packedValue = Convert.ToInt32(bpsToSFIDPeriodField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo); // packed Ms value is decimal
            myField.Value = packedValue * bpsToSFIDPeriodField.Step;
        }
    }
}
