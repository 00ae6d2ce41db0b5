/*
 * Decodes a channel bandwidth CP code into a list key for two product families, and both
 * converters inherit Pack. The StudentLpgr converter maps the 12.5 kHz and 25 kHz codes to the
 * combined wider choices when the radio model is one of four device types on the VHF band. The
 * Subscriber converter maps the same codes to the plain choices. Any other code is decoded by the
 * base list converter.
 */
using TALVINOR.RadioFeatures.Consts;
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using System.Globalization;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_CHNLBWDTH", ProductFamily.StudentLpgr, "")]
    public class CP_CHNLBWDTH_Rep_Converter : CPListConverter
    {
        /// <summary>
        /// Returns true only when the first VirtualRadioModel record is a Bandit, Abaco, Andros or
        /// Inagua device, as judged by DeviceRelatedUtil, and its Band value is the VHF key. It
        /// indexes record 0, so the set must hold at least one record.
        /// </summary>
        bool IsVHFBanditBahama(IField dlField, bool byCPValue )
        {
            IRecord VirtualRadioModel = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IListField VirtualRadioModel_Band = (VirtualRadioModel.GetField("Band") as IListField);
            bool isBandit = DeviceRelatedUtil.IsBandit(VirtualRadioModel);
            bool isAbaco = DeviceRelatedUtil.IsAbaco(VirtualRadioModel);
            bool isAndros = DeviceRelatedUtil.IsAndros(VirtualRadioModel);
            bool isInagua = DeviceRelatedUtil.IsInagua(VirtualRadioModel);

            if ((isBandit || isAbaco || isAndros || isInagua) && VirtualRadioModel_Band.Value == Band_Lov.BAND_VHF.Key)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        public override void UnPack(IField dlField)
        {
            IListField chnlbwdth = ConvertTo<IListField>(dlField);
            // The field's CP value is parsed with the invariant culture and compared with the
            // numeric Value of the list entry, not with its key.
            if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Value)
            {
                if (IsVHFBanditBahama(dlField,true))
                {
                    // The same 12.5 kHz CP code becomes the combined 12.5/15 kHz key on qualifying
                    // VHF radios.
                    chnlbwdth.Value = CP_CHNLBWDTH_Lov.STR_12PT5_15_KHZ.Key;
                }
                else
                {
                    chnlbwdth.Value = CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key;
                }                    
            }
            else if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_25KHZ.Value)
            {
                // The 25 kHz code follows the same rule and becomes the 25/30 kHz key on
                // qualifying VHF radios.
                if (IsVHFBanditBahama(dlField, true))
                {
                    chnlbwdth.Value = CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key;
                }
                else
                {
                    chnlbwdth.Value = CP_CHNLBWDTH_Lov.STR_25KHZ.Key;
                }                    
            }
            else
            {
                // Any code other than these two is handed to the CPListConverter decoding.
                base.UnPack(dlField);
            }
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "CP_CHNLBWDTH", ProductFamily.Subscriber, "")]
    public class CP_CHNLBWDTH_Sub_Converter : CPListConverter
    {
        /// <summary>
        /// Same mapping as the StudentLpgr converter, but with no device or band check.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IListField chnlbwdth = ConvertTo<IListField>(dlField);
            if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Value)
            {
                chnlbwdth.Value = CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key;
            }
            else if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == CP_CHNLBWDTH_Lov.STR_25KHZ.Value)
            {
                chnlbwdth.Value = CP_CHNLBWDTH_Lov.STR_25KHZ.Key;
            }
            else
            {
                base.UnPack(dlField);
            }            
        }

    }

}
