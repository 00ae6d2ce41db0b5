using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL Value converter for preferred control channel: BR_PREFCONTCHANNEL
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "BR_PREFCONTCHANNEL", ProductFamily.PCR, "17.00.00")] //[Capacity Max
    [BLValueConverter("ConventionalPersonality", "BR_PREFCONTCHANNEL", ProductFamily.PCR5_0, "03.00.00")] //[Virtual Capacity Max ]
    public class BrPrefcontchannelConverter : CPBoolConverter
    {

        /// <summary>
        /// Copy data from Local channel to this BR_PREFCONTCHANNEL field.
        /// </summary>
        /// <param name="dlField">BR_PREFCONTCHANNEL field.</param>
        public override void Pack(IField dlField)
        {
            // The preference comes from the referenced DMR3 channel when there is one. Otherwise
            // this field's own value is packed.
            var selRec = (dlField.Parent as IRecord)?.GetField<IRefField>("CP_DMR3Channels")?.SelRecord;
            if (selRec != null)
            {
                var sourceField = selRec.GetFieldNotNull<IBoolField>("DMR3CHAN_PREFEREDCC");   // This should not be null.
                dlField.CPValue = sourceField.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
