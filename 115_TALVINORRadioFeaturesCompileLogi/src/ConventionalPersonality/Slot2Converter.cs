/*
 * Packs the slot 2 boolean from the linked DMR3 channel's S2SCF when IsCapmaxChannel holds and a
 * DMR3 channel is selected. Otherwise, the base converter packs the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_S2SCF", ProductFamily.APX_SERIES)]
    public class Slot2Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord currentSycset = dlField.Parent.Cast<IRecord>();
            IRecord dmr3Channel = null;
            if (currentSycset.IsCapmaxChannel())
            {
                dmr3Channel = currentSycset.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }

            // A personality where IsCapmaxChannel holds but no DMR3 channel is selected also falls
            // back to the base Pack.
            if (dmr3Channel != null)
            {
                dlField.CPValue = dmr3Channel.GetFieldNotNull<IBoolField>("S2SCF").Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
