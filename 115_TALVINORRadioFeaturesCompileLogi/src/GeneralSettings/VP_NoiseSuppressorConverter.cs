/*
 * Splits the noise suppressor choice into two packed bits and rebuilds the choice from them on
 * unpack. From 09.00.00, RC_NOISESUPPRESSORSINCPLUS packs true for any choice other than DISABLED
 * or BASIC. RC_DVSINSEN, packed by its own converter, is true for any choice other than DISABLED
 * or ENHANCED. RC_NOISESUPPRESSOR packs nothing itself and unpacks as DVSINSEN + 2 × SINCPLUS,
 * which is then looked up in its choice map. The legacy converter, for older XPR versions and the
 * 12.5 conventional family, reads only the DVSINSEN bit. Unpacking depends on the sibling bits'
 * CPValues already being loaded.
 */
using BL.Compile.Interface.Converters;
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    // RC_NOISESUPPRESSORSINCPLUS_Converter (09.00.00 - future) sets the field ‘RC_NOISESUPPRESSORSINCPLUS’ based on the value in ‘RC_NOISESUPPRESSOR’ field
    /// </summary>
    [BLValueConverter(
        "GeneralSettings",
        "RC_NOISESUPPRESSORSINCPLUS", 
        ProductFamily.XPR_Family,
        "09.00.00"
    )]
    class RC_NOISESUPPRESSORSINCPLUS_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // Only CPValue is set; the choice is read from the sibling list, not from this field.
            IBoolField gui = ConvertTo<IBoolField>(dlField);

            IListField noc = dlField.GetSibling("RC_NOISESUPPRESSOR") as IListField;
            if (noc.Value == Consts.RC_NOISESUPPRESSOR_Lov.DISABLED.Key ||
                noc.Value == Consts.RC_NOISESUPPRESSOR_Lov.BASIC.Key)
            {
                gui.CPValue = false;
            }
            else
            {
                gui.CPValue = true;
            }
        }

        public override void UnPack(IField dlField)
        {
           
        }
    }

    /// <summary>
    // RC_NOISESUPPRESSOR_Converter (09.00.00 - future)
    // This converter sets the value of the field ‘RC_NOISESUPPRESSOR’ based on the values in ‘RC_NOISESUPPRESSORSINCPLUS’ and
    // ‘RC_DVSINSEN’ fields.
    /// </summary>
    [BLValueConverter(
        "GeneralSettings", 
        "RC_NOISESUPPRESSOR", 
        ProductFamily.XPR_Family, 
        "09.00.00"
    )]
    class RC_NOISESUPPRESSOR_Converter : AbstractBLValueConverter
    {
        public RC_NOISESUPPRESSOR_Converter()
            : base()
        {
            // Its own CPValue is not used, so the check is off to let UnPack run from the sibling
            // bits alone.
            checkCPValueForUnpack = false;
        }
        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
            IListField noc = ConvertTo<IListField>(dlField);

            Int32 zero_or_one = Convert.ToBoolean((dlField.GetSibling("RC_DVSINSEN") as IBoolField).CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) ? 1 : 0;
            Int32 two_or_zero = Convert.ToBoolean((dlField.GetSibling("RC_NOISESUPPRESSORSINCPLUS") as IBoolField).CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) ? 1 : 0;
            // Tracing Pack gives these codes: DISABLED packs both bits false, giving 0; BASIC
            // gives 1; ENHANCED gives 2; any other choice gives 3. The choice map must hold these
            // codes for a choice to survive a round trip.
            Int32 dataVal = zero_or_one + (two_or_zero * 2);

            IListField noc_convert = ConvertTo<IListField>(dlField);
            // The code becomes the field's value through the choice map, not by indexing the list.
            noc_convert.Value = noc_convert.ValueChoiceMap.FindStringValueByCPValue(dataVal);
        }
    }

    [BLValueConverter(
        "GeneralSettings", 
        "RC_NOISESUPPRESSOR", 
        ProductFamily.XPR_Family, 
        "02.00.00-08.99.00"
    )]
    [BLValueConverter(
        "GeneralSettings", 
        "RC_NOISESUPPRESSOR", 
        ProductFamily.MOTOTRBO_12_5_Conventional, 
        ""
    )]
    class RC_NOISESUPPRESSOR_Converter_Legacy : AbstractBLValueConverter
    {
        public RC_NOISESUPPRESSOR_Converter_Legacy()
            : base()
        {
            // Unpacking uses only the sibling RC_DVSINSEN bit, so the check on this field's own
            // CPValue is disabled.
            checkCPValueForUnpack = false;
        }
        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
            ConvertTo<IListField>(dlField);

            Int32 zero = Convert.ToBoolean((dlField.GetSibling("RC_DVSINSEN") as IBoolField).CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) ? 1 : 0;
            IListField noc_convert = ConvertTo<IListField>(dlField);
            // Only codes 0 and 1 can occur here, because the SINCPLUS bit is not consulted.
            noc_convert.Value = noc_convert.ValueChoiceMap.FindStringValueByCPValue(zero);
        }
    }
}
