/*
 * Packs the RANDOM choice of CP_AESPRVCYIT as a resolved reference with a fixed type and id 65535,
 * and on UnPack turns that same pair back into the RANDOM key; every other value goes through the
 * inherited converter.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Read/Write BL Value converter for mapping CP_AESPRVCYIT to PRIVACY_ALIAS.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_AESPRVCYIT", (ProductFamily)8196, "23.21.00")]
    public class CpAesprvcyitConverter : PrivacyaliasConverter
    {
        /// <summary>
        /// Type code that, paired with id 65535, marks RANDOM; Pack writes it and UnPack compares
        /// against it, so both sides must keep the same value.
        /// </summary>
        private int AESPRI_CMP_TYPE = 3962;
        public override void Pack(IField dlField)
        {
            var refField = dlField.Cast<IRefField>();
            // Only a prepended RANDOM value gets the fixed reference; any other value uses the
            // base Pack.
            if (refField.IsValuePrepend && refField.Value == "RANDOM")
            {
                var value = new ReferenceValue
                {
                    ResolveStatus = ResolvedStatus.Resolved,
                    IshItemName = new BL.Compile.Interface.IshItemName(
                        AESPRI_CMP_TYPE, 65535)
                };

                refField.CPValue = value;
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            var refField = dlField.Cast<IRefField>();
            var referenceValue = refField.CPValue as ReferenceValue;
            // Matches only the exact pair Pack writes; the same type with a different id still
            // falls through to the base.
            if(referenceValue.IshItemName.Type == AESPRI_CMP_TYPE)
            {
                if(referenceValue.IshItemName.Id == 65535)
                {
                    refField.Value = CP_AESPRVCYIT_Lov.RANDOM.Key;
                    return;
                }
            }

            base.UnPack(dlField);
        }
    }
}
