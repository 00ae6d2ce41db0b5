/*
 * When IsCapmaxChannel holds and a DMR3 channel is selected, packs this list field from the
 * channel's S1SCHGPSPRWDRSV choice. All other cases use the field's own value through the base
 * list converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_S1SCHGPSPRWDRSV", ProductFamily.APX_SERIES)]
    public class Slot1CpS1SchgpsprwdrsvConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord currentSycset = dlField.Parent.Cast<IRecord>();
            IRecord dmr3Channel = null;
            if (currentSycset.IsCapmaxChannel())
            {
                dmr3Channel = currentSycset.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }

            if (dmr3Channel != null)
            {
                IListField rsv = dmr3Channel.GetFieldNotNull<IListField>("S1SCHGPSPRWDRSV");
                // The channel's field and value are passed to the choice-map lookup, so the CP
                // value follows the channel's choice rather than this field's.
                dlField.CPValue = this.GetCPValueFromChoiceMap(rsv, rsv.Value);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
