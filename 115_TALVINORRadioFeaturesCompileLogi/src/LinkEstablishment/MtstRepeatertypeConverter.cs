using System;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]727136
    * [CMP_ID]725967
    * *************************************
    * CURRENT USAGE:
    * Used by oir LinkEstablishment.MTST_REPEATERTYPE field (i.e. in orm LinkEstablishment)
    * 
    * Converter is no longer needed for currently supported featuresets (Stingray II, Sahara II), and
    * is not used anywhere in the Sahara or Stingray oir and orm files.  This value converter is ONLY used by
    * platforms the CP spec describes as having "Utilitarian Fixups", which are a way to support legacy
    * v7.21 behavior (where the CPS used to not read the codeplug into pco directly, and would instead just copy
    * binary blobs).
    * 
    * PURPOSE OF THIS CONVERTER (based on legacy behavior):
    * This converter unpacks the MTST_MTSTSTKEN AND MTST_MTSTITRMDRYEN bools as the double bit MTST_REPEATERTYPE field.
    * 
    * Gen 9 behavior is identical to legacy v7.22 behavior.
    * 
    * NOTE: We deliberatly do not reference Sahara, as Sahara is not in the feature set implied by this codeplug.
    * */
    [BLValueConverter("LinkEstablishment", "MTST_REPEATERTYPE", (ProductFamily.Stingray|ProductFamily.Limitation), "")]      // Note: Sahara 2 has identical behavior to Stingray 2
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "This code is VERY clear, in its original format.  No need for formatting changes just to please the StyleCop algorithm.")]
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotUseUnderscore", Justification = "Field name must use underscore to exactly match the codeplug attribute name from the oir/orm XML files.")]
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1025:CodeMustNotContainMultipleWhitespaceInARow", Justification = "Assignment statements read better when the tabs are properly aligned.")]
    public class MtstRepeatertypeConverter : AbstractBLValueConverter
    {
        public MtstRepeatertypeConverter()
        {
            // CP-value checking is switched off because this field is decoded from its siblings'
            // CP values, not its own.
            checkCPValueForUnpack = false;
        }

        /// <summary>
        /// Pack is empty; the sibling bool converters write the codeplug bits.
        /// </summary>
        public override void Pack(IField dlField)
        {
            // no packing logic.
        }

        public override void UnPack(IField dlField)
        {
            //VALUE field : MTST_REPEATERTYPE
            //Gui properties: MTST_MTSTSTKEN and MTST_MTSTITRMDRYEN
            //For MTST_MTSTSTKEN, the converter sets the field to 1 if
            //MTST_REPEATERTYPE is MSCONTROLLER/MULTISITE/MULTISITE_DIRECT/MULTISITE_ETHERNET, or 0 if MTST_REPEATERTYPE is SSFALLBACK/SSSIMULCAST/SSWMI/SSNOWMI.
            //For MTST_MTSTITRMDRYEN, the converter sets the field 1 if both
            //MTST_MTSTSTKEN, MTSTRC_MTSTSTKEN ,MTST_MTSTITRMDRYEN and MTSTRC_MTSTITRMDRYEN
            //are display, or 0 otherwise.
            bool mtstMtststken = Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("MTST_MTSTSTKEN").CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);
            // Both sibling CP values must already be present and convertible to bool before this
            // runs.
            bool mtstMtstitrmdryen = Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("MTST_MTSTITRMDRYEN").CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);

            // all removed fields auto get packed with default value OFF.
            int repeaterType = 0;
            // Decoding table: STKEN false gives 0; STKEN true with ITRMDRYEN false gives 1; both
            // true gives 2. ITRMDRYEN is ignored when STKEN is false.
            if (mtstMtststken == false)
            {
                // GUI value = Single Site Link (otherwise known as MOTOTRBO_LINK_AFFILIATION)
                repeaterType = 0;    // SSFALLBACK/SSSIMULCAST/SSWMI/SSNOWMI
            }
            else
            {
                if (mtstMtstitrmdryen) 
                {
                    // GUI value = Multi-Site w/ Direct (otherwise known as MULTISITE_DIRECT)
                    repeaterType = 2;    // MULTISITE_DIRECT/MULTISITE_ETHERNET
                }
                else
                {
                    // GUI value = Multi-Site w/o Direct  (otherwise known as MULTISITE)
                    repeaterType = 1;    // MSCONTROLLER/MULTISITE
                }
            }

            IListField listField = dlField.Cast<IListField>();
            // The 0, 1 or 2 code is mapped back to a string through the list's choice map, so the
            // map must define CP values 0 to 2.
            listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(repeaterType);
        }
    }
}
