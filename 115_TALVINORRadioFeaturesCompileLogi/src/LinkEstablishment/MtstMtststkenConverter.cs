using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]727131
    * [CMP_ID]725966
    * *************************************
    * CURRENT USAGE:
    * Used by oir LinkEstablishment.MTST_MTSTSTKEN field (i.e. in orm LinkEstablishment)
    * 
    * Converter is no longer needed for currently supported featuresets (Stingray II, Sahara II), and
    * is not used anywhere in the Sahara or Stingray oir and orm files.  This value converter is ONLY used by
    * platforms the CP spec describes as having "Utilitarian Fixups", which are a way to support legacy
    * v7.21 behavior (where the CPS used to not read the codeplug into pco directly, and would instead just copy
    * binary blobs).
    * 
    * PURPOSE OF THIS CONVERTER (based on legacy behavior):
    * This is the BOOL field to help pack the double_bit MTST_REPEATERTYPE field.
    * Single Site Link = 0
    * Multi Site Link w/o Direct = 1
    * Multi Site Link w/ Direct = 1 
    * 
    * Gen 9 behavior is identical to legacy v7.22 behavior.
    * 
    * NOTE: We deliberatly do not reference Sahara, as Sahara is not in the feature set implied by this codeplug.
    * */
    [BLValueConverter("LinkEstablishment", "MTST_MTSTSTKEN", (ProductFamily.Stingray|ProductFamily.Limitation), "")]      // Note: Sahara 2 has identical behavior to Stingray 2
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "This code is VERY clear, in its original format.  No need for formatting changes just to please the StyleCop algorithm.")]
    public class MtstMtststkenConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Single-site types pack false and every other repeater type packs true, which together
        /// with MTST_MTSTITRMDRYEN encodes the repeater type.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var myField = dlField.Cast<IBoolField>();
            var radioTypeField = dlField.GetSiblingNotNull<IListField>("MTST_REPEATERTYPE");

            if (FieldValueRelatedUtil.IsSingleSiteLinkType(radioTypeField))
            { myField.CPValue = false; }
            else  // Multi-Site w/wo direct
            { myField.CPValue = true; }
        }

        /// <summary>
        /// Unpack is empty; the repeater type converter decodes this bit.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // no unpacking logic.
        }
    }
}
