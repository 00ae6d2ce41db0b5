/*
 * Converts CP_S1SCHGPSSLBRDKTOT and CP_S2SCHGPSSLBRDKTOT for ProductFamily.APX_4000Q and ION. The
 * value is stored as a count of steps of 5, starting from 5.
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
    /// S1SCHGPSSLBRDKTOT, S2SCHGPSSLBRDKTOT converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, "CP_S1SCHGPSSLBRDKTOT", ProductFamily.APX_4000Q | ProductFamily.ION)]
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, "CP_S2SCHGPSSLBRDKTOT", ProductFamily.APX_4000Q | ProductFamily.ION)]
    public class CpS1Schgpsslbrdktotconverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack converter
        /// </summary>
        /// <param name="dlField">Cp field</param>
        public override void Pack(IField dlField)
        {
            var to = dlField.Cast<IIntegerField>();
            // This uses integer division: 30 packs to 30/5-1 = 5, 32 also packs to 5, and the
            // values 0 to 4 pack to -1.
            to.CPValue = to.Value / 5 - 1;
        }

        /// <summary>
        /// UnPack converter
        /// </summary>
        /// <param name="dlField">Cp field</param>
        public override void UnPack(IField dlField)
        {
            var to = dlField.Cast<IIntegerField>();
            // Inverse of Pack: 5 unpacks to (5+1)*5 = 30. Only multiples of 5 from 5 upward come
            // back unchanged after a round trip.
            to.Value = (Convert.ToInt32(to.CPValue, NumberFormatInfo.InvariantInfo) + 1) * 5;
        }
    }
}
