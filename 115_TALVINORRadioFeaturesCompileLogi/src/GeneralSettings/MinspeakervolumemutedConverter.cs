/*
 * Unpacks RC_MINVOL_MUTED only. The flag is true exactly when the sibling RC_MINVOL has the CP
 * value 128, the marker written by MinSpeakerVolumeLevelDbConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter(
        "GeneralSettings",
        "RC_MINVOL_MUTED",
        ProductFamily.APEX_NXN,
        "")]
    class MinspeakervolumemutedConverter : UnpackOnlyConverter
    {
        public MinspeakervolumemutedConverter()
            : base()
        {
            // This is set to false in the constructor. UnPack reads the sibling's CP value and
            // never this field's own.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IBoolField mutedField = dlField.Cast<IBoolField>();
            IIntegerField lMinSpeakerVolumeLevelDb = dlField.GetSiblingNotNull<IIntegerField>("RC_MINVOL");
            int intValue = Convert.ToInt32(lMinSpeakerVolumeLevelDb.CPValue, NumberFormatInfo.InvariantInfo);
            // Any other CP value, including 127 or 0, gives false.
            mutedField.Value = 128 == intValue;
        }
    }
}
