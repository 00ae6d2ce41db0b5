/*
 * Packs the CP_CONTROLCHANNELTYPE list field for two product families. When the parent record has
 * a selected DMR3 channel, the value comes from that channel's record; otherwise it comes from the
 * field's own value. Unpacking is left to CPListConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_CONTROLCHANNELTYPE
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_CONTROLCHANNELTYPE", ProductFamily.Linux_SLTR_E9000, "19.00.00")]
    [BLValueConverter("ConventionalPersonality", "CP_CONTROLCHANNELTYPE", ProductFamily.SLTR_E9000, "06.00.00")]
    public class CpControlChannelTypeConverter : CPListConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            // The null-conditional chain yields null in three cases: the parent is not a record,
            // the parent has no CP_DMR3Channels reference, or nothing is selected. All three cases
            // take the else branch.
            IRecord dmr3ChannelRecord = (dlField.Parent as IRecord)?.GetField<IRefField>("CP_DMR3Channels")?.SelRecord;

            if (dmr3ChannelRecord != null)
            {
                IListField dmr3CpChannelTypeIListField = dmr3ChannelRecord.GetFieldNotNull<IListField>("DMR3CHAN_MODEOFOPERATION");
                // The CP value is looked up in the choice map of DMR3CHAN_MODEOFOPERATION, not in
                // this field's own map.
                dlField.CPValue = dmr3CpChannelTypeIListField.ValueChoiceMap.FindCPValueByStringValue(dmr3CpChannelTypeIListField.Value);
            }
            else
            {
                IListField curCpChannelTypeIListField = dlField.Cast<IListField>();
                dlField.CPValue = curCpChannelTypeIListField.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }
        }
    }
}
