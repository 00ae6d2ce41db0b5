/*
 * Converts RC_BEACONDUR between a UI value and a codeplug step count, with 360 stored as the
 * special code 0.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using System.Globalization;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    [BLValueConverter("LinkEstablishment", "RC_BEACONDUR", ProductFamily.MTK, "")]
    public class RC_BEACONINT_Pack_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField currentField = dlField as IIntegerField;
            IIntegerField factorField = currentField.GetSibling("RC_BEACONDUR") as IIntegerField;
            if (factorField != null)
            {
                // 360 is packed as 0 instead of 360 / Step, and UnPack maps 0 back to 360, so the
                // pair round-trips.
                if (factorField.Value == 360)
                {
                    currentField.CPValue = 0;
                }
                else
                {
                    // Example: with Step 30, a Value of 120 packs as 4; integer division drops
                    // remainders, so 125 also packs as 4.
                    currentField.CPValue = factorField.Value / factorField.Step;
                }
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField currentField = dlField as IIntegerField;
            int sourceValue = 0;
            IIntegerField factorField = currentField.GetSibling("RC_BEACONDUR") as IIntegerField;
            if (factorField == null)
            {
                throw new System.ArgumentNullException("RC_BEACONDUR");
            }
            sourceValue = System.Convert.ToInt32(factorField.CPValue, NumberFormatInfo.InvariantInfo);

            // A stored 0 always reads back as 360, never as 0 * Step.
            if (sourceValue == 0)
            {
                currentField.Value = 360;
            }
            else
            {
                // Example: a stored 4 with Step 30 gives 120.
                currentField.Value = sourceValue * factorField.Step;
            }
        }
    }
}
