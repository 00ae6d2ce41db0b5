/*
 * Converts BR_SFRECABEACONDUR between a UI value and a codeplug count of steps: Pack divides by
 * the field's Step and UnPack multiplies back.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using System.Globalization;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;

    [BLValueConverter("LinkEstablishment", "BR_SFRECABEACONDUR", ProductFamily.CAPACITYMAX, "")]
    public class BR_SFRECABEACONDUR_Pack_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField currentField = dlField as IIntegerField;
            IIntegerField factorField = currentField.GetSibling("BR_SFRECABEACONDUR") as IIntegerField;
            if (factorField != null)
            {
                // Integer division drops any remainder: with Step 10, a Value of 65 packs as 6 and
                // unpacks as 60.
                currentField.CPValue = factorField.Value / factorField.Step;
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField currentField = dlField as IIntegerField;
            int sourceValue = 0;
            IIntegerField factorField = currentField.GetSibling("BR_SFRECABEACONDUR") as IIntegerField;
            if (factorField == null)
            {
                // Pack does nothing when the sibling is missing, but UnPack treats that as an
                // error.
                throw new System.ArgumentNullException("BR_SFRECABEACONDUR");
            }
            sourceValue = System.Convert.ToInt32(factorField.CPValue, NumberFormatInfo.InvariantInfo);
            // Example: a CP value of 6 with Step 10 gives 60.
            currentField.Value = sourceValue * factorField.Step;
        }
    }
}
