/*
 * Packs CP_TXFREQ through MhzFrequencyConverter. For a channel record that IsCapmaxChannel
 * accepts, the frequency comes from DMR3CHAN_TXFREQ of the record selected in its CP_DMR3Channels
 * reference. In every other case the plain base packing runs.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_TXFREQ",
        ProductFamily.RS_MCD5000)]
    public class CpTxfreqConverter : MhzFrequencyConverter
    {
        public override void Pack(IField dlField) 
        {
            IRecord chnSelRecord = dlField.Parent.Cast<IRecord>();
            IRecord dmrSelRecord = null;
            // The CP_DMR3Channels reference is read only for Capmax channels, and other channels
            // leave dmrSelRecord null.
            if (chnSelRecord.IsCapmaxChannel())
            {
                dmrSelRecord = chnSelRecord.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }
            // dmrSelRecord is null for non-Capmax channels and for Capmax channels with nothing
            // selected, so both use the base packing.
            if (dmrSelRecord != null)
            {
                decimal dmr3ChanTxFreq = dmrSelRecord.GetFieldNotNull<IDecimalField>("DMR3CHAN_TXFREQ").Value;
                var fd_txfreq = dlField.Cast<IDecimalField>();
                base.Pack(fd_txfreq, dmr3ChanTxFreq);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
