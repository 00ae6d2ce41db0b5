namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Core.Interface;

    /// <summary>
    /// Convert SURC_ALIASNAME in first record of Radios to Label
    /// </summary>
    [BLValueConverter("GeneralSettings", "SURC_ALIASNAME_CPS",
        ProductFamily.DMR | ProductFamily.IP | ProductFamily.Mtp | ProductFamily.Mxx | ProductFamily.Lxx | ProductFamily.PremierRs,
        EnabledInRM = false)]
    public class RcCallerAliasCpsConverter : RcCallerAliasConverter
    {
        public RcCallerAliasCpsConverter()
        {
            // Unpack runs even with no CP value of its own, because the label comes from the first
            // Radios record.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var radioAlias = dlField.GetRecSetOfTopLevel("Radios")[0].GetChildNotNull<IStrField>("SURC_ALIASNAME");
            var rcRadioalias = dlField.Cast<IStrField>();

            this.Unpack(
                       rcRadioalias, //This field used to return Label+String
                       radioAlias.CPValue == null? string.Empty: radioAlias.CPValue);
        }
        /// <summary>
        /// Read-only display field, so pack never writes anything back.
        /// </summary>
        public override sealed void Pack(IField dlField)
        {
            //This field is read only, it only displays name and does not write back
        }
    }
}
