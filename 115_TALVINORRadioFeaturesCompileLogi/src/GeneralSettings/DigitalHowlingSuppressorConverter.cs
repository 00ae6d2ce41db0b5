/*
 * Packs the boolean RC_DIGITALHOWLINGSUPPRESSORENABLED from the sibling list
 * RC_DIGITALHOWLINGSUPPRESSORMODE. The flag is true for the STANDARD and LEGACY modes and false
 * for every other mode. Only packing is supported.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_DIGITALHOWLINGSUPPRESSORENABLED", ProductFamily.MOTOTRBO_RADIO, "")]
    public class DigitalHowlingSuppressorConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField ListField = dlField.GetSiblingNotNull<IListField>("RC_DIGITALHOWLINGSUPPRESSORMODE");
            // Both keys enable the feature. A mode added later counts as disabled unless it is
            // added to this condition.
            if ((ListField.Value == RC_DIGITALHOWLINGSUPPRESSORMODE_Lov.STANDARD.Key || ListField.Value == RC_DIGITALHOWLINGSUPPRESSORMODE_Lov.LEGACY.Key))
            {
              dlField.Cast<IBoolField>().CPValue = true;
              // The early return stops the false assignment below from overwriting the true just
              // set.
              return; 
            }
            dlField.Cast<IBoolField>().CPValue = false;
        }
    }
}
