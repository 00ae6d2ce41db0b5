/*
 * Packs the analog and digital RX leveling enable flags. When DeviceRelatedUtil.IsRajang holds for
 * the first virtual radio model record and the sibling RC_USECOMMONRXAUDIOLEVELING is set, both
 * flags take the common RC_RXAUDIOLEVELINGENABLE value. Otherwise each packs its own GUI value.
 * Unpacking copies the CP value back.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Converter for RC_ANALOGRXLEVELINGENABLED and RC_DIGITALRXLEVELINGENABLED
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.RC_ANALOGRXLEVELINGENABLED, ProductFamily.CPS, "25.21.00")]
    [BLValueConverter("GeneralSettings", EntityFields.RC_DIGITALRXLEVELINGENABLED, ProductFamily.CPS, "25.21.00")]
    class RxAudioLevelingConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var curField = dlField.Cast<IBoolField>();
            bool isRajang =
                DeviceRelatedUtil.IsRajang(dlField.GetFirstRecordOfTopLevel(BL.RFHooksInterfaces.Constants.Entity_VirtualRadioModel));
            bool useCPCommon = dlField.GetSiblingNotNull<IBoolField>("RC_USECOMMONRXAUDIOLEVELING").Value;
            // Both conditions are needed, so a set common flag on any other model is ignored.
            if (isRajang && useCPCommon)
            {
                var val = dlField.GetSiblingNotNull<IBoolField>("RC_RXAUDIOLEVELINGENABLE").Value;
                curField.CPValue = val;
            }
            else
            {
                curField.CPValue = curField.Value;
            }
        }

        public override void UnPack(IField dlField)
        {
            // Convert.ToBoolean gives false for a null CP value and throws FormatException for a
            // string other than "True" or "False".
            dlField.Cast<IBoolField>().Value = Convert.ToBoolean(dlField.CPValue);
        }
    }
}
