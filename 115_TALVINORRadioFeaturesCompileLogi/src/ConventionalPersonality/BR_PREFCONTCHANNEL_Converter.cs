/*
 * Packs the boolean BR_PREFCONTCHANNEL from the DMR3CHAN_PREFEREDCC flag of the channel selected
 * in the parent's CP_DMR3Channels reference; with no channel selected the CPBoolConverter base
 * packs the field's own value.
 */
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Registered once per product family, each with its own version string, unlike the single
    /// combined-family registrations in the neighbouring converters.
    /// </summary>
    [BLValueConverter(nameof(ConventionalPersonality), "BR_PREFCONTCHANNEL", ProductFamily.MCS5K, "17.00.00")]

    [BLValueConverter(nameof(ConventionalPersonality), "BR_PREFCONTCHANNEL", ProductFamily.CDM, "03.00.00")]
    public class BR_PREFCONTCHANNEL_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField field = (((INode)dlField).Parent as IRecord).GetField("CP_DMR3Channels") as IRefField;
            IRecord cpEmerald = field.SelRecord;
            if (field.SelRecord != null)
            {
                IBoolField type = cpEmerald.GetField("DMR3CHAN_PREFEREDCC") as IBoolField;
                dlField.CPValue = type.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
