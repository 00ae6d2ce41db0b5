namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// 2017878-30360391 - CP_RGSTONRMG
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_RGSTONRMG.ElementName, ProductFamily.ALL_DEVICES)]
    public class CpRgstonrmgConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // The packed flag is true only when CP_ARSPLUS is set to the system/site-change
            // choice. The field's own edited value is never read.
            IBoolField to = dlField.Cast<IBoolField>();
            to.CPValue = dlField.ListFieldEquals(BlElementsConst.CP_ARSPLUS.ElementName, CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key);
        }

        /// <summary>
        /// UnPack method is not implement. Because the expected value of CPValue depends on the value of field 'CP_ID_BLANK_VALUE'.
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            // Unpack leaves the field untouched, so the value on screen does not follow the
            // codeplug value. The XML summary above gives the reason.
            return;
        }
    }
}
