using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]727122
    * [CMP_ID]725969
    * *************************************
    * CURRENT USAGE:
    * Used by oir LinkEstablishment.MTST_MTSTITRMDRYEN field (i.e. in orm LinkEstablishment)
    * 
    * Converter is no longer needed for currently supported featuresets (Stingray II, Sahara II), and
    * is not used anywhere in the Sahara or Stingray oir and orm files.  This value converter is ONLY used by
    * platforms the CP spec describes as having "Utilitarian Fixups", which are a way to support legacy
    * v7.21 behavior (where the CPS used to not read the codeplug into pco directly, and would instead just copy
    * binary blobs).
    *
    * PURPOSE OF THIS CONVERTER (based on legacy behavior):
    * This is a double bit.
    * Single Site Link = 0
    * Multi Site Link w/o Direct = 0
    * Multi Site Link w/ Direct = 1
    * 
    * Legacy behavior was not to files for multiple site if internet repeater is off.
    * Gen 9 behavior is to always pack the field with same behavior, regardless of internet repeater.
    * 
    * NOTE: We deliberatly do not reference Sahara, as Sahara is not in the feature set implied by this codeplug.
    * */
    [BLValueConverter("LinkEstablishment", "MTST_MTSTITRMDRYEN", (ProductFamily.Stingray|ProductFamily.Limitation), "")]      // Note: Sahara 2 has identical behavior to Stingray 2
    public class MtstMtstitrmdryenConverter : AbstractBLValueConverter
    {
        [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "This code is VERY clear, in its original format.  No need for formatting changes just to please the StyleCop algorithm.")]
        public override void Pack(IField dlField)
        {
            var myField = dlField.Cast<IBoolField>();
            // The bit depends only on the repeater type list, so this field's own value is ignored
            // when packing.
            string repeaterType = dlField.GetSiblingNotNull<IListField>("MTST_REPEATERTYPE").Value;

            // Only MSCONTROLLER packs true. Example: MULTISITE packs false.
            if (repeaterType == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                // right now, only the MSCONTROLLER or Multi-Site type will pack 1, everything else packs 0.
                // If a new field/lov controls this feature, the "if" statement should be updated to check
                // for the exact value.
                myField.CPValue = true;
            }
            else
            {
                myField.CPValue = false;
            }
        }

        /// <summary>
        /// Unpack is intentionally empty; MtstRepeatertypeConverter rebuilds the GUI value from
        /// this bit.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // no unpacking logic.
        }
    }
}
