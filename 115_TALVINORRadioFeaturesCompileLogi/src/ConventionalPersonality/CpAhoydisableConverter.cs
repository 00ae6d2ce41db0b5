using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL Value converter for hey you disable CP_AHOYDISABLE.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_AHOYDISABLE", (ProductFamily)8196, "")]
    public class CpAhoydisableConverter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            // Packs true only when CP_OTARMODE is AHOY_DISABLED. The field is derived from that
            // list, so unpacking does nothing.
            var convField = dlField.Cast<IBoolField>();
            base.Pack(convField, dlField.ListFieldEquals("CP_OTARMODE", CP_OTARMODE_Lov.AHOY_DISABLED.Key));
        }

        /// <summary>
        /// Do nothing on unpack.
        /// </summary>
        /// <param name="dlField">CP_AHOYDISABLE field.</param>
        public sealed override void UnPack(IField dlField)
        {
        }
    }
}
