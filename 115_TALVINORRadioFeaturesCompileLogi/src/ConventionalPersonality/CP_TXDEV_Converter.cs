/*
 * Packs the CM200 transmit deviation list, overriding the user's choice for some personality
 * types. For analog conventional, 6.25 digital conventional and Select 5, the deviation follows
 * sibling CP_CHNLBWDTH. Every other type packs the field's own choice through the base list
 * converter. Unpacking is left to the base converter.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_TXDEV", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    public class CP_TXDEV_Converter : CPListConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IListField thisListField = this.ConvertTo<IListField>(dlField);
            IListField channelBandwidthField = dlField.GetSibling("CP_CHNLBWDTH") as IListField;
            IListField typeField = dlField.GetSibling("CP_PERSTYPE") as IListField;
            if (typeField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key || typeField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || typeField.Value == CP_PERSTYPE_Lov.SELECT5.Key)
            {
                // The 12.5 kHz and 12.5/15 kHz bandwidths pick ID2PT5, 20 kHz picks ID4, and 25
                // kHz and 25/30 kHz pick ID5.
                if (channelBandwidthField.Value == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key
                    || channelBandwidthField.Value == CP_CHNLBWDTH_Lov.STR_12PT5_15_KHZ.Key)
                {
                    base.Pack(thisListField, CP_TXDEV_Lov.ID2PT5.Key);
                }
                else if (channelBandwidthField.Value == CP_CHNLBWDTH_Lov.STR_20KHZ.Key)
                {
                    base.Pack(thisListField, CP_TXDEV_Lov.ID4.Key);
                }
                else if (channelBandwidthField.Value == CP_CHNLBWDTH_Lov.STR_25KHZ.Key
                    || channelBandwidthField.Value == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key)
                {
                    
                    // Under these three types, a bandwidth outside the listed branches reaches no
                    // Pack call, so the codeplug value keeps whatever it held.
                    base.Pack(thisListField, CP_TXDEV_Lov.ID5.Key);
                }
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
}
