/*
 * Packs CP_RXFREQ for EMERALD_DEVICES through MhzFrequencyConverter. For a record where
 * IsCapmaxChannel holds and whose DMR3_CHANNELS reference selects a channel, the source is that
 * channel's DMR3CHAN_RXFREQ decimal. Otherwise the base Pack uses the field's own value.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// 2017878-26733308 - CP_RXFREQ
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_RXFREQ.ElementName, ProductFamily.EMERALD_DEVICES)]
    public class CpRxfreqConverter : MhzFrequencyConverter
    {
        /// <summary>
        /// Pack
        /// For capacity max channels, the RX frequency is read from the DMR3 channel.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            var parent = dlField.Parent.Cast<IRecord>();
            IRecord sitesetchann = null;
            if (parent.IsCapmaxChannel())
            {
                // A null SelRecord leaves sitesetchann null, so the plain base packing at the end
                // applies.
                sitesetchann = parent.GetFieldNotNull<IRefField>(BlElementsConst.DMR3_CHANNELS.ElementName).SelRecord;
            }

            if (sitesetchann != null)
            {
                var rxCfgFreq = sitesetchann.GetFieldNotNull<IDecimalField>(BlElementsConst.DMR3Channel.DMR3CHAN_RXFREQ).Value;

                // The decimal overload of base.Pack packs the channel frequency into this field in
                // place of the field's own value.
                var refactorDlField = dlField.Cast<IDecimalField>();
                base.Pack(refactorDlField, rxCfgFreq);
                return;
            }

            // This path is taken both for records where IsCapmaxChannel is false and for those
            // with no channel selected.
            base.Pack(dlField);
            return;
        }
    }
}
