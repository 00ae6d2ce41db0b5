/*
 * Packs two microphone AGC enable flags. On a model that DeviceRelatedUtil recognizes, with the
 * common mic AGC option on, the CP value is taken from RC_TXMICAGCENABLE. In every other case the
 * flag's own value is used. Unpacking always writes the CP value back into the flag itself.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_DGTLMICAGCEN", ProductFamily.MOTOTRBO_RADIO, "25.21.00")]
    [BLValueConverter("GeneralSettings", "RC_INTMICAGCEN", ProductFamily.MOTOTRBO_RADIO, "25.21.00")]
    internal class MicAgcConverter
        : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField boolField = dlField.Cast<IBoolField>();
            // The model check uses the first record of the VirtualRadioModel top-level set.
            bool isRajang = DeviceRelatedUtil.IsRajang(dlField.GetFirstRecordOfTopLevel("VirtualRadioModel"));
            bool useCommomMicAGC = dlField.GetSiblingNotNull<IBoolField>("RC_USECOMMONMICAGC").Value;
            // Both conditions must hold. With only one of them, the field keeps its own GUI value.
            if (isRajang && useCommomMicAGC)
            {
                bool txMicAGCEnable = dlField.GetSiblingNotNull<IBoolField>("RC_TXMICAGCENABLE").Value;
                boolField.CPValue = txMicAGCEnable;
            }
            else
            {
                boolField.CPValue = boolField.Value;                
            }
        }

        public override void UnPack(IField dlField)
        {
            // This does not depend on the model, so in the shared case the TX AGC setting read
            // from the radio ends up in this field.
            dlField.Cast<IBoolField>().Value = Convert.ToBoolean(dlField.CPValue);
        }
    }
}
