/*
 * Packs CP_ARSEN as true whenever the sibling list CP_ARSPLUS holds anything but DISABLED, and
 * ignores it on UnPack.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL converter for ARS enable: CP_ARSEN.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_ARSEN", (ProductFamily)11958, "")]
    public class CpArsenConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var convField = dlField.Cast<IBoolField>();
            // Derived only from CP_ARSPLUS; this field's own value is never read here.
            convField.CPValue = dlField.ListFieldNotEquals("CP_ARSPLUS", CP_ARSPLUS_Lov.DISABLED.Key);
        }


        /// <summary>
        /// Left empty; CP_ARSPLUS rebuilds its own value from this field's CP value instead.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }
}
