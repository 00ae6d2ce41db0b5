/*
 * Shifts BR_SFRECACRSSITHRSHD by a fixed offset between UI and codeplug: Pack adds 130 and UnPack
 * subtracts it, so the two are exact inverses.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using System.Globalization;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;

    [BLValueConverter("LinkEstablishment", "BR_SFRECACRSSITHRSHD", ProductFamily.CAPACITYMAX, "")]
    public class BR_SFRECACRSSITHRSHD_Pack_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Example: a UI value of -90 is stored as 40, and a stored 40 reads back as -90.
        /// </summary>
        private const int CodeplugToGUITranslation = 130;

        public override void Pack(IField dlField)
        {
            IIntegerField currentField = dlField as IIntegerField;
            IIntegerField factorField = currentField.GetSibling("BR_SFRECACRSSITHRSHD") as IIntegerField;
            if (factorField != null)
            {
                // Nothing is written when the sibling is absent or not an integer field.
                currentField.CPValue = factorField.Value + CodeplugToGUITranslation;
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField currentField = dlField as IIntegerField;
            int sourceValue = 0;
            IIntegerField factorField = currentField.GetSibling("BR_SFRECACRSSITHRSHD") as IIntegerField;
            if (factorField == null)
            {
                // A missing sibling on unpack throws instead of leaving the value unchanged.
                throw new System.ArgumentNullException("BR_SFRECACRSSITHRSHD");
            }
            sourceValue = System.Convert.ToInt32(factorField.CPValue, NumberFormatInfo.InvariantInfo);
            currentField.Value = sourceValue - CodeplugToGUITranslation;
        }
    }
}
