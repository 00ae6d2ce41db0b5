/*
 * Acts as the CPS-side copy of the subscriber ID. UnPack reads RC_SUBSCRIBERID from the first
 * Radios record, converts it with the inherited UnpackField and stores the result as this field's
 * integer value. Pack is sealed and empty.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    #region Copycat
    /// <summary>
    /// Converter for RC_SUBSCRIBERID_CPS field from RadioOnly list applet.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_SUBSCRIBERID_CPS", (ProductFamily)11958, "", EnabledInRM = false)]
    public class RcSubscriberIdCpsConverter : RcSubscriberIdConverter
    {
        public RcSubscriberIdCpsConverter()
        {
            // The inherited flag is switched off, and UnPack below never reads this field's own CP
            // value.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            // Only the first Radios record is read.
            IField targetField = dlField.GetRecSetOfTopLevel(DbConsts.Entity_Radios)[0]
                                        .GetChildNotNull<IField>("RC_SUBSCRIBERID");

            dlField.Cast<IIntegerField>().Value = UnpackField(targetField);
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
