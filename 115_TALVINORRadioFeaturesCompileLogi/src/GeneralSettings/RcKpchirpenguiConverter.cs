/*
 * On unpack, mirrors the RC_KPCHIRPEN flag of the first Radios record into this GUI-only boolean;
 * packing writes nothing.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Core.Interface;

    /// <summary>
    /// Get value of RC_KPCHIRPEN field
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_KPCHIRPENGUI",
        ProductFamily.PremierRs)]
    internal class RcKpchirpenguiConverter : AbstractBLValueConverter
    {
        public RcKpchirpenguiConverter()
        {
            // The flag is cleared; UnPack reads another record's CP value, never this field's own.
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
        }

        /// <summary>
        /// Get value of RC_KPCHIRPEN field
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            // Fields that are not an IBoolField are left untouched.
            var rc_kpchirpen = dlField as IBoolField;
            if (rc_kpchirpen != null)
            {
                var rcKpChirpEn = dlField.GetRecSetOfTopLevel("Radios")[0]
                    .GetFieldNotNull<IBoolField>("RC_KPCHIRPEN");

                // The unboxing cast requires the source CP value to hold a bool.
                rc_kpchirpen.Value = (bool)rcKpChirpEn.CPValue;
            }
        }
    }
}
