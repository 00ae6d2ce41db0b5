/*
 * Packs the indoor location state from the sibling enable flag: 1 when the flag is true and 0
 * otherwise. The state field's own value plays no part in the packed result.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.IndoorLocations
{
    /// <summary>
    /// Converter to convert boolean for indoor locations count to meaningful data.
    /// </summary>
    [BLValueConverter("IndoorLocations", "INDOORLOCATIONDLH_INDOORLOCATIONSTATE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PPC8572, "")]
    public class Indoor_Location_State_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField field = dlField.GetSibling("INDOORLOCATIONDLH_INDOORLOCATIONENABLE") as IBoolField;
            if (field.Value == true)
                dlField.CPValue = 1; //Enabled
            else
                dlField.CPValue = 0; //Disabled
        }

    }
}
