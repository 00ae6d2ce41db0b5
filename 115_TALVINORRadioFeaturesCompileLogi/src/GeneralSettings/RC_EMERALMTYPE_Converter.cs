/*
 * Maps the RC_EMERALMTYPE list onto two integer flag fields and back. Pack on RC_EMERSLALM sets 1
 * only for SILENT, and pack on RC_SLTEMERUNM sets 1 only for SILENTWTHVCE, so these converters
 * never set both. UnPack rebuilds the list choice from the flags' CPValues, which have to be
 * loaded first.
 */
using BL.Compile.Interface;
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_EMERALMTYPE", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RC_EMERALMTYPE_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField sibling_RC_EMERSLALM = dlField.GetSibling("RC_EMERSLALM") as IIntegerField;
            IIntegerField sibling_RC_SLTEMERUNM = dlField.GetSibling("RC_SLTEMERUNM") as IIntegerField;
            // RC_SLTEMERUNM is bit 1 and RC_EMERSLALM is bit 0. SILENT packs to 0 + 1 = 1,
            // SILENTWTHVCE to 2 + 0 = 2, and any other choice to 0, and each number is looked up
            // in the list's ValueChoiceMap.
            int value = (Convert.ToInt32(sibling_RC_SLTEMERUNM.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) << 1) +
                            Convert.ToInt32(sibling_RC_EMERSLALM.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);
            (dlField as IListField).Value = (dlField as IListField).ValueChoiceMap.FindStringValueByCPValue(value);
        }
    }

    //D-6660 
    [BLValueConverter("GeneralSettings", "RC_EMERSLALM", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RC_EMERSLALM_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField sibling_RC_EMERALMTYPE = dlField.GetSibling("RC_EMERALMTYPE") as IListField;
            // Reads the sibling list's Value, so the alarm-type choice must be set before this
            // field is packed.
            if (sibling_RC_EMERALMTYPE.Value == RC_EMERALMTYPE_Lov.SILENT.Key)
            {
                (dlField as IIntegerField).CPValue = 1;
            }
            else
            {
                (dlField as IIntegerField).CPValue = 0;
            }

        }
    }

    //D-6522
    [BLValueConverter("GeneralSettings", "RC_SLTEMERUNM", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RC_SLTEMERUNM_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField sibling_RC_EMERALMTYPE = dlField.GetSibling("RC_EMERALMTYPE") as IListField;
            if (sibling_RC_EMERALMTYPE.Value == RC_EMERALMTYPE_Lov.SILENTWTHVCE.Key)
            {
                (dlField as IIntegerField).CPValue = 1;
            }
            else
            {
                (dlField as IIntegerField).CPValue = 0;
            }
        }
    }
}
