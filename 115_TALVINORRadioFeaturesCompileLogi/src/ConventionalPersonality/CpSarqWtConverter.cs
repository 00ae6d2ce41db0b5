/*
 * Converts CP_SARQ_WT for ProductFamily.APX_4000Q, APX_6500, APX_7000 and APX_N70 by offsetting
 * the value by 300 and scaling it by the field's Step.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using System;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// CP_SARQ_WT converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SARQ_WT.ElementName, ProductFamily.APX_4000Q | ProductFamily.APX_6500 | ProductFamily.APX_7000 | ProductFamily.APX_N70)]
    public class CpSarqWtConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack CP_SARQ_WT.
        /// </summary>
        /// <param name="dlField">what value read from UI</param>
        public override void Pack(IField dlField)
        {
            var to = dlField.Cast<IIntegerField>();
            // Example with a Step of 100: a value of 200 packs to (200+300)/100 = 5, and a value
            // of -300 packs to 0.
            to.CPValue = Convert.ToInt32((to.Value + 300) / to.Step);
        }

        /// <summary>
        /// Unpack CP_SARQ_WT.
        /// </summary>
        /// <param name="dlField">what value read from UI</param>
        public override void UnPack(IField dlField)
        {
            var to = dlField.Cast<IIntegerField>();
            // Inverse of Pack with the same Step: 5 unpacks to 5*100-300 = 200.
            to.Value = Convert.ToInt32(to.CPValue, NumberFormatInfo.InvariantInfo) * to.Step - 300;
        }
    }
}
