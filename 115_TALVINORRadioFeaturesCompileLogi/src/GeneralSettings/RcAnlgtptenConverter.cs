using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Transformation for RC_ANLGTPTEN (BoolField)
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_ANLGTPTEN",
        ProductFamily.PremierRs | ProductFamily.IPXB | ProductFamily.Mtp | ProductFamily.Mxx)]
    public class RcAnlgtptenConverter : PackOnlyConverter
    {
        /// <summary>
        /// Convert GUI level value and write to CP level.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // RC_GUITPT packs into two flags. This one is false for None and DigitalChoice and
            // true for every other choice, such as AnalogChoice.
            var nodeRc_Guitpt = dlField.GetSiblingNotNull<IListField>("RC_GUITPT");
            //Convert for TPT(None) and TPT(DigitalChoice)
            if (nodeRc_Guitpt.Value == RC_GUITPT_Lov.NONE.Key || nodeRc_Guitpt.Value == RC_GUITPT_Lov.DIGITALCHOICE.Key)
            {
                dlField.Cast<IBoolField>().CPValue = false;
            }
            //process TPT(AnalogChoice)
            else
            {
                dlField.Cast<IBoolField>().CPValue = true;
            }
        }
    }
}
