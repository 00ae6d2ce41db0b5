/*
 * Serves as the CPS-side copy of eight Sel5 radio ID fields, numbered 0 to 7. UnPack drops the
 * "_CPS" suffix from the field's name to find the matching field on the first Radios record. It
 * converts that field with the inherited UnpackField and stores the text on this field. Pack is
 * sealed and empty, so these copies are never packed.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    #region Copycat
    /// <summary>
    /// Each attribute registers this converter for one of the eight copies. A copy added here also
    /// needs a matching case in UnPack, or unpacking it throws.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID0_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID1_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID2_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID3_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID4_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID5_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID6_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID7_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    public class RcSel5RadioIdCpsConverter : RcSel5RadioidConverter
    {
        public RcSel5RadioIdCpsConverter()
        {
            // The inherited flag is switched off, and UnPack below never reads this field's own CP
            // value.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            string firedId = string.Empty;
            // The field name picks the source field: for example, RC_SEL5RADIOID3_CPS reads
            // RC_SEL5RADIOID3.
            switch (dlField.Name)
            {
                case "RC_SEL5RADIOID0_CPS":
                    firedId = "RC_SEL5RADIOID0";
                    break;
                case "RC_SEL5RADIOID1_CPS":
                    firedId = "RC_SEL5RADIOID1";
                    break;
                case "RC_SEL5RADIOID2_CPS":
                    firedId = "RC_SEL5RADIOID2";
                    break;
                case "RC_SEL5RADIOID3_CPS":
                    firedId = "RC_SEL5RADIOID3";
                    break;
                case "RC_SEL5RADIOID4_CPS":
                    firedId = "RC_SEL5RADIOID4";
                    break;
                case "RC_SEL5RADIOID5_CPS":
                    firedId = "RC_SEL5RADIOID5";
                    break;
                case "RC_SEL5RADIOID6_CPS":
                    firedId = "RC_SEL5RADIOID6";
                    break;
                case "RC_SEL5RADIOID7_CPS":
                    firedId = "RC_SEL5RADIOID7";
                    break;
                default:
                    // Any name outside the eight listed cases raises ArgumentException carrying
                    // the field's full name.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Un-handled Field : {0}", dlField?.FullName));
            }
            // The source field is looked up on the first record of the top-level Radios set.
            IField targetField = dlField.GetRecSetOfTopLevel(DbConsts.Entity_Radios)[0]
                .GetChildNotNull<IField>(firedId);

            dlField.Cast<IStrField>().Value = UnpackField(targetField);
        }

        /// <summary>
        /// Disables CPS(Rajang) Pack.
        /// </summary>
        public sealed override void Pack(IField dlField)
        {
        }
    }
    #endregion
}
