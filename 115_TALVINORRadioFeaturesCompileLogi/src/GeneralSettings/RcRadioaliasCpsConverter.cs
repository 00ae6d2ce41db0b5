namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Core.Interface;

    /// <summary>
    /// Convert DL.common.RC_RADIOALIAS in range [0,16] to Label in first record
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_RADIOALIAS_CPS",
        ProductFamily.DMR | ProductFamily.IP | ProductFamily.Mtp,
        EnabledInRM = false)]
    public class RcRadioaliasCpsConverter : RcRadioaliasConverter
    {
        public RcRadioaliasCpsConverter()
        {
            // Unpack reads RC_RADIOALIAS from the first Radios record, so this field's own CP
            // value is not checked.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var radioAlias = dlField.GetRecSetOfTopLevel("Radios")[0].GetChildNotNull<IStrField>("RC_RADIOALIAS");
            var rcRadioalias = dlField.Cast<IStrField>();

            this.Unpack(
                       rcRadioalias, //This field used to return Label+String
                        radioAlias.CPValue);
        }
        public override sealed void Pack(IField dlField)
        {
            //This field is read only, it only displays name and does not write back
        }
    }
}
