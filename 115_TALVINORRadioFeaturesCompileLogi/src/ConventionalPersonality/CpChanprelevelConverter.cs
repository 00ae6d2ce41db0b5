using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL Value converter for confirmed channel preference level: CP_CHANPRELEVEL.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_CHANPRELEVEL", ProductFamily.PCR, "17.00.00")] //[Capacity Max
    [BLValueConverter("ConventionalPersonality", "CP_CHANPRELEVEL", ProductFamily.PCR5_0, "03.00.00")] //[Virtual Capacity Max ]
    public class CpChanprelevelConverter : CPListConverter
    {
        /// <summary>
        /// Copy data from Local channel to this CP_CHANPRELEVEL field.
        /// </summary>
        /// <param name="dlField">CP_CHANPRELEVEL field.</param>
        public override void Pack(IField dlField)
        {
            // The level comes from the referenced DMR3 channel's DMR3CHAN_VOICECHPRELEVEL when
            // there is one.
            var selRec = (dlField.Parent as IRecord)?.GetField<IRefField>("CP_DMR3Channels")?.SelRecord;
            if (selRec != null)
            {
                var sourceField = selRec.GetFieldNotNull<IListField>("DMR3CHAN_VOICECHPRELEVEL");   // This should not be null.
                dlField.CPValue = sourceField.ValueChoiceMap.FindCPValueByStringValue(sourceField.Value);
            }
            else
            {
                var dlListField = dlField.Cast<IListField>();
                // The culture-insensitive string is used so the lookup matches the choice map's
                // keys.
                dlField.CPValue = dlListField.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }
        }
    }
}
