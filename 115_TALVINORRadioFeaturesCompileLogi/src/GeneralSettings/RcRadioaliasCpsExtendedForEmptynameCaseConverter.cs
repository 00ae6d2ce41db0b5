/*
 * Acts as the CPS-side copy of the radio alias. Unpacking reads RC_RADIOALIAS from the first
 * Radios record, runs it through the inherited UnpackField and stores the result as this field's
 * text. The sealed, empty Pack means nothing is packed for this field.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    #region Copycat
    [BLValueConverter("GeneralSettings", "RC_RADIOALIAS_CPS", ProductFamily.DMR | ProductFamily.PMR, "", EnabledInRM = false)]
    public class RcRadioaliasCpsExtendedForEmptynameCaseConverter : RcRadioaliasExtendedForEmptynameCaseConverter
    {
        public RcRadioaliasCpsExtendedForEmptynameCaseConverter()
        {
            // The inherited flag is switched off, and UnPack below never reads this field's own CP
            // value.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IStrField radioAliasField = dlField.GetRecSetOfTopLevel(DbConsts.Entity_Radios)[0]
                                                    .GetChildNotNull<IStrField>("RC_RADIOALIAS");

            dlField.Cast<IStrField>().Value = UnpackField(radioAliasField);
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
